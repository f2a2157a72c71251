// Stand-in for Android's WebView, not a browser engine: no page is fetched or drawn. It keeps
// the history of the pages loaded and tells its client when each one has finished.
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Webkit
{
	public class WebView : View
	{
		readonly List<string> history = new List<string>();
		WebViewClient client;

		public WebView(Context context) : base(context)
		{
		}

		public string Url {
			get { return history.Count == 0 ? null : history[history.Count - 1]; }
		}

		public void SetWebViewClient(WebViewClient client)
		{
			this.client = client;
		}

		public void LoadUrl(string url)
		{
			history.Add(url);
			if (client != null) {
				client.OnPageFinished(this, url);
			}
		}

		public bool CanGoBack()
		{
			return history.Count > 1;
		}

		public void GoBack()
		{
			if (CanGoBack()) {
				history.RemoveAt(history.Count - 1);
				if (client != null) {
					client.OnPageFinished(this, Url);
				}
			}
		}
	}

	public class WebViewClient
	{
		public virtual void OnPageFinished(WebView view, string url)
		{
		}
	}
}
