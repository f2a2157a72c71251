/*
 * Shows a web page in a WebView under a toolbar back button. A nested WebViewClient re-checks the
 * view's history after every page load, so the button is enabled only when there is a page to go
 * back to.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Webkit;
using Android.Util;

namespace QuotesApp
{
	[Activity (Label = "About")]			
	public class AboutActivity : Activity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.About);
			
			var back = FindViewById<ImageButton>(Resource.Id.backButton);
			var webView = this.FindViewById<WebView>(Resource.Id.webView);
			MyWebClient webViewClient = new MyWebClient(back, webView);
			webView.SetWebViewClient(webViewClient);
			webView.LoadUrl("http://www.quotecompany.example/about");

			back.Click += delegate {
				webView.GoBack();	
			};

			// Nothing has loaded yet, so there is no history and the button starts disabled;
			// OnPageFinished enables it later.
			back.Enabled = webView.CanGoBack ();

			LinearLayout toolbar = FindViewById<LinearLayout>(Resource.Id.toolbar);

			toolbar.SetBackgroundColor(Color.Rgb(17,65,104));
			back.SetBackgroundColor(Color.Transparent);
		}
		
		class MyWebClient : WebViewClient {
			ImageButton back;
			WebView view;

			public MyWebClient (ImageButton button, WebView view)
			{
				this.back = button;
				this.view = view;
			}

			public override void OnPageFinished (WebView view, string url)
			{
				base.OnPageFinished (view, url);
				back.Enabled = view.CanGoBack();
			}
		}
	}
}
