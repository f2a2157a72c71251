// Stand-in for Xamarin.Social's Facebook and Twitter sharing. Sign-in and posting are not
// rebuilt: GetShareUI returns an Intent for the service's share screen, carrying the item.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;

namespace Xamarin.Social
{
	public class Item
	{
		public string Text { get; set; }
		public List<Uri> Links { get; set; }
	}

	public abstract class Service
	{
		/// <summary>
		/// The Intent's action is the service's name; its extras are the item's text and links.
		/// </summary>
		public Intent GetShareUI(Activity activity, Item item, Action<bool> completionHandler)
		{
			var intent = new Intent(GetType().Name.Replace("Service", "")).PutExtra(Intent.ExtraText, item.Text);
			if (item.Links != null) {
				intent.PutExtra("links", string.Join(" ", item.Links.Select(l => l.ToString())));
			}
			return intent;
		}
	}
}

namespace Xamarin.Social.Services
{
	public class FacebookService : Service
	{
		public string ClientId { get; set; }
	}

	public class TwitterService : Service
	{
		public string ConsumerKey { get; set; }
		public string ConsumerSecret { get; set; }
		public Uri CallbackUrl { get; set; }
	}
}
