/*
 * Launcher screen that prepares the shared quote list and restores the saved position, then builds
 * two tabs hosting the quote and about activities. The order matters because the quote activity
 * reads the current quote as soon as it is created.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content.PM;
using Android.Graphics;
using SQLite;
using QuotesApp.Entities;
using QuotesApp.Utilities;

namespace QuotesApp
{		
	[Activity(MainLauncher = true, Theme="@style/Theme.Splash", Icon="@drawable/appIcon")]
	public class MainActivity : TabActivity
	{		
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// Loads the local quotes, seeding defaults on first run, then tries to replace them
			// from the web service. Both run before the saved index is applied, and CurrentQuote
			// wraps an index that is too large back to 0.
			QuotesService.PopulateDefaultQuotes();
			QuotesService.CheckForQuotes();

			ISharedPreferences prefs = Application.Context.GetSharedPreferences("TeamBuildingQuotes", FileCreationMode.Private);
			int quoteIndex = prefs.GetInt("CurrentQuoteIndex", 0);
			QuotesService.InitializeCurrentQuoteIndex(quoteIndex);

			this.SetContentView(Resource.Layout.Main);

			// create an Intent to launch an Activity for the tab (to be reused)
            Intent intent = new Intent(this, typeof(QuotesActivity));
            intent.AddFlags(ActivityFlags.NewTask);
            // initialize the TabSpec for each tab
            TabHost.TabSpec tab = TabHost.NewTabSpec("Quotes");
            tab.SetIndicator("Quotes", Resources.GetDrawable(Resource.Drawable.quotetab_selector));
            tab.SetContent(intent);
			TabHost.AddTab(tab);

			intent = new Intent(this, typeof(AboutActivity));
            intent.AddFlags(ActivityFlags.NewTask);
			tab = TabHost.NewTabSpec("About");				
            tab.SetIndicator("About",Resources.GetDrawable(Resource.Drawable.abouttab_selector));
			tab.SetContent(intent);
			TabHost.AddTab(tab);				


			for(int i=0;i<TabHost.TabWidget.TabCount;i++)
                TabHost.TabWidget.GetChildAt(i).SetBackgroundColor(Color.Black);
			
			TabHost.CurrentTab = 0;
		}
	}
}
