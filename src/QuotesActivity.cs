/*
 * Displays one quote at a time from the shared quote list. The user can step through it with
 * buttons or horizontal swipes, pick a random one, or send it by email, SMS, clipboard, Facebook
 * or Twitter. Every navigation path calls into QuotesService, which moves and saves the index, and
 * then rewrites both text views from CurrentQuote. Touches on the table are routed into a
 * GestureDetector whose fling callback decides the swipe direction. The email and share buttons
 * open context menus on a normal click, and the chosen item's text selects the action.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Util;
using Android.Graphics;
using QuotesApp.Utilities;
using Xamarin.Social.Services;
using Xamarin.Social;

namespace QuotesApp
{		
	[Activity (Label = "Quotes")]		
	public class QuotesActivity : Activity, GestureDetector.IOnGestureListener, Android.Views.View.IOnTouchListener
	{		
		/// <summary>
		/// Swipe limits in pixels: horizontal travel must exceed 120, vertical drift must not
		/// exceed 250, and horizontal speed must exceed 200 pixels per second.
		/// </summary>
		private const int SWIPE_MIN_DISTANCE = 120;
		private const int SWIPE_MAX_OFF_PATH = 250;
		private const int SWIPE_THRESHOLD_VELOCITY = 200;

		private TextView quoteText;
		private TextView authorText;
		private ImageButton emailButton;
		private ImageButton shareButton;
		private GestureDetector gestureDetector;

		/// <summary>
		/// Shared by every instance of this activity; they only build the share screens started
		/// from the context menu.
		/// </summary>
		private static readonly FacebookService Facebook = new FacebookService { ClientId = "YOUR_FACEBOOK_APP_ID" };
		private static readonly TwitterService Twitter = new TwitterService { ConsumerKey = "YOUR_TWITTER_CONSUMER_KEY", ConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET", CallbackUrl = new Uri ("http://www.quotecompany.example") };

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView(Resource.Layout.Quotes);

			// This activity is the listener, so OnFling receives the detected swipes.
			gestureDetector = new GestureDetector(this);
			
			var table = FindViewById<TableLayout>(Resource.Id.tableLayout);
			var toolbar = FindViewById<LinearLayout>(Resource.Id.toolbar);
			var previousButton = FindViewById<ImageButton>(Resource.Id.previousButton);
			emailButton = FindViewById<ImageButton>(Resource.Id.emailButton);
			shareButton = FindViewById<ImageButton>(Resource.Id.shareButton);
			var refreshButton = FindViewById<ImageButton>(Resource.Id.refreshButton);
			var nextButton = FindViewById<ImageButton>(Resource.Id.nextButton);
			quoteText = FindViewById<TextView>(Resource.Id.quoteText);
			authorText = FindViewById<TextView>(Resource.Id.authorText);

			// The quote is shown wrapped in double quotes and the author with a trailing space;
			// every navigation handler below repeats the same formatting.
			quoteText.Text = "\"" + QuotesService.CurrentQuote.QuoteText + "\"";
			quoteText.SetTypeface(Typeface.Create("Verdana", TypefaceStyle.Normal), TypefaceStyle.Normal);
			quoteText.SetTextSize(ComplexUnitType.Dip, 20);
			authorText.Text = QuotesService.CurrentQuote.Author + " ";
			authorText.SetTypeface(Typeface.Create("Verdana", TypefaceStyle.Italic), TypefaceStyle.Italic);
			authorText.SetTextSize(ComplexUnitType.Dip, 16);
			
			previousButton.SetBackgroundColor(Color.Transparent);
			emailButton.SetBackgroundColor(Color.Transparent);
			shareButton.SetBackgroundColor(Color.Transparent);
			refreshButton.SetBackgroundColor(Color.Transparent);
			nextButton.SetBackgroundColor(Color.Transparent);

			// Registering lets OnCreateContextMenu fill the menu, and the click handler opens it
			// on a short tap rather than only on a long press.
			RegisterForContextMenu(emailButton);				
			emailButton.Click += delegate {
				OpenContextMenu(emailButton);
			};
			
			RegisterForContextMenu(shareButton);				
			shareButton.Click += delegate {
				OpenContextMenu(shareButton);
			};

			toolbar.SetBackgroundColor(Color.Rgb(17,65,104));
			quoteText.SetTextColor(Color.Rgb(17,65,104));
			authorText.SetTextColor(Color.Rgb(17,65,104));
			
			previousButton.Click += delegate {
				QuotesService.PreviousQuote();
				quoteText.Text = "\"" + QuotesService.CurrentQuote.QuoteText + "\"";
				authorText.Text = QuotesService.CurrentQuote.Author + " ";
			};

			nextButton.Click += delegate {
				QuotesService.NextQuote();
				quoteText.Text = "\"" + QuotesService.CurrentQuote.QuoteText + "\"";
				authorText.Text = QuotesService.CurrentQuote.Author + " ";
			};

			refreshButton.Click += delegate {
				QuotesService.RandomQuote();
				quoteText.Text = "\"" + QuotesService.CurrentQuote.QuoteText + "\"";
				authorText.Text = QuotesService.CurrentQuote.Author + " ";
			};

			// The table's touches go to OnTouch, which feeds them to the gesture detector.
			table.SetOnTouchListener(this);
		}
		
		#region Context Menus
		/// <summary>
		/// Builds a different item list depending on which registered button was clicked; Cancel
		/// has no handler and just closes the menu.
		/// </summary>
		public override void OnCreateContextMenu (IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
		{
			base.OnCreateContextMenu (menu, v, menuInfo);
			
			if (v == emailButton) {
				menu.Add("Email");	
				menu.Add("SMS");			
				menu.Add("Copy");
				menu.Add("Cancel");				
			} else if (v == shareButton) {
				menu.Add("Facebook");
				menu.Add("Twitter");				
				menu.Add("Cancel");
			}
		}

		/// <summary>
		/// Items are matched by their text, so these titles must stay identical to those added in
		/// OnCreateContextMenu. Each branch builds the same "text" - author string. Email and SMS
		/// go through a chooser, while Copy writes the clipboard directly.
		/// </summary>
		public override bool OnContextItemSelected (IMenuItem item)
		{
			if (item.ToString() == "Email") {						
				Console.WriteLine("Email");
				Intent emailIntent = new Intent(Android.Content.Intent.ActionSend);
				emailIntent.SetType("message/rfc822");
				emailIntent.PutExtra(Android.Content.Intent.ExtraSubject, "Team Building Quote");
				emailIntent.PutExtra(Android.Content.Intent.ExtraText, "\"" + QuotesService.CurrentQuote.QuoteText + "\" - " + QuotesService.CurrentQuote.Author);
				StartActivity(Intent.CreateChooser(emailIntent, "Email"));

			} else if (item.ToString() == "SMS") {
				Console.WriteLine("SMS");
				Intent smsIntent = new Intent(Intent.ActionView);
				smsIntent.SetType("vnd.android-dir/mms-sms");
				smsIntent.PutExtra("sms_body", "\"" + QuotesService.CurrentQuote.QuoteText + "\" - " + QuotesService.CurrentQuote.Author);
				StartActivity(Intent.CreateChooser(smsIntent, "SMS"));
			} else if (item.ToString() == "Copy") {
				Console.WriteLine("Copy");
				Android.Text.ClipboardManager clipboard = (Android.Text.ClipboardManager)GetSystemService(Context.ClipboardService);
				clipboard.Text = "\"" + QuotesService.CurrentQuote.QuoteText + "\" - " + QuotesService.CurrentQuote.Author;
				Console.WriteLine(clipboard.Text);
			} else if (item.ToString() == "Facebook") {
				var shareItem = new Item {					
					Text = "\"" + QuotesService.CurrentQuote.QuoteText + "\" - " + QuotesService.CurrentQuote.Author,
					Links = new List<Uri> { new Uri ("http://www.quotecompany.example/services") },
				};

				var intent = Facebook.GetShareUI (this, shareItem, null);				
				StartActivity (intent);
			} else if (item.ToString() == "Twitter") {
				// The Twitter text gets an extra suffix and, unlike the Facebook item, carries no
				// link.
				var shareItem = new Item {
					Text = "\"" + QuotesService.CurrentQuote.QuoteText + "\" - " + QuotesService.CurrentQuote.Author + " via @quotecompany",
				};

				var intent = Twitter.GetShareUI (this, shareItem, null);				
				StartActivity (intent);		
			}
			
			return false;
			
		}
		#endregion

		/// <summary>
		/// Handles touches that no view consumed and passes them to the same detector.
		/// </summary>
		public override bool OnTouchEvent (MotionEvent e)
		{
			gestureDetector.OnTouchEvent(e);				
			return false;
		}

		public bool OnDown (MotionEvent e)
		{
			return false;			
		}
		
		/// <summary>
		/// Example: a fling from x=400 to x=200 with 30 pixels of vertical drift and velocityX -900
		/// passes every limit (200 &gt; 120, 900 &gt; 200) and shows the next quote; the mirror
		/// movement shows the previous one. Any exception is ignored, and the method returns false
		/// in every case.
		/// </summary>
		public bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
		{
			Console.WriteLine("OnFling");
			try {
				// Mostly vertical moves are rejected before the horizontal tests run.
				if (System.Math.Abs(e1.GetY() - e2.GetY()) > SWIPE_MAX_OFF_PATH) {
					return false;
				}

				if (e1.GetX() - e2.GetX() > SWIPE_MIN_DISTANCE && System.Math.Abs(velocityX) > SWIPE_THRESHOLD_VELOCITY) {
					Console.WriteLine("Right to left swipe");
					QuotesService.NextQuote();
					quoteText.Text = "\"" + QuotesService.CurrentQuote.QuoteText + "\"";
					authorText.Text = QuotesService.CurrentQuote.Author + " ";
				} else if (e2.GetX() - e1.GetX() > SWIPE_MIN_DISTANCE && System.Math.Abs(velocityX) > SWIPE_THRESHOLD_VELOCITY) {	
					Console.WriteLine("Left to right swipe");
					QuotesService.PreviousQuote();
					quoteText.Text = "\"" + QuotesService.CurrentQuote.QuoteText + "\"";
					authorText.Text = QuotesService.CurrentQuote.Author + " ";
				}
			} catch {
				// nothing
			}

			return false;
		}

		public void OnLongPress(MotionEvent e)
		{
			
		}
		
		public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
		{
			return false;
		}
		
		public void OnShowPress(MotionEvent e)
		{
			
		}
		
		public bool OnSingleTapUp(MotionEvent e)
		{
			return false;
		}

		/// <summary>
		/// Returning true claims the touch stream for the table, so the detector also receives the
		/// move and up events it needs to recognize a fling.
		/// </summary>
		public bool OnTouch (Android.Views.View v, MotionEvent e)
		{
			gestureDetector.OnTouchEvent(e);				
			return true;
		}
	}
}
