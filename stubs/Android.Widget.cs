// Stand-in for Android's Android.Widget: the layouts, text views, buttons and tabs that the
// app's layouts hold.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context)
		{
		}
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context)
		{
		}
	}

	public class TableLayout : LinearLayout
	{
		public TableLayout(Context context) : base(context)
		{
		}
	}

	public class TableRow : LinearLayout
	{
		public TableRow(Context context) : base(context)
		{
		}
	}

	public class ImageButton : View
	{
		public ImageButton(Context context) : base(context)
		{
		}
	}

	public class TextView : View
	{
		public TextView(Context context) : base(context)
		{
		}

		public string Text { get; set; }
		public Typeface Typeface { get; private set; }
		public float TextSize { get; private set; }
		public Color CurrentTextColor { get; private set; }

		public void SetTypeface(Typeface tf, TypefaceStyle style)
		{
			Typeface = tf;
		}

		/// <summary>
		/// The unit is ignored and the raw size is stored, unlike Android, where TextSize returns
		/// the size converted to pixels.
		/// </summary>
		public void SetTextSize(ComplexUnitType unit, float size)
		{
			TextSize = size;
		}

		public void SetTextColor(Color color)
		{
			CurrentTextColor = color;
		}
	}

	public class TabWidget : LinearLayout
	{
		public TabWidget(Context context) : base(context)
		{
		}

		public int TabCount {
			get { return ChildCount; }
		}
	}

	/// <summary>
	/// Holds a TabWidget for the indicators and a FrameLayout that shows the current tab's
	/// activity, started the first time its tab is shown.
	/// </summary>
	public class TabHost : FrameLayout
	{
		readonly List<TabSpec> tabs = new List<TabSpec>();
		internal readonly List<Activity> activities = new List<Activity>();
		int currentTab = -1;

		public TabHost(Context context) : base(context)
		{
		}

		public TabWidget TabWidget {
			get { return Descendants().OfType<TabWidget>().First(); }
		}

		public TabSpec NewTabSpec(string tag)
		{
			// The tag is dropped, unlike Android, whose TabSpec keeps it.
			return new TabSpec();
		}

		public void AddTab(TabSpec tabSpec)
		{
			int index = tabs.Count;
			var indicator = new TextView(Context) { Text = tabSpec.label };
			indicator.Click += delegate {
				CurrentTab = index;
			};
			TabWidget.AddView(indicator);
			tabs.Add(tabSpec);
			activities.Add(null);
			if (currentTab == -1) {
				CurrentTab = 0;
			}
		}

		public int CurrentTab {
			get { return currentTab; }
			set {
				currentTab = value;
				if (activities[value] == null) {
					activities[value] = new Instrumentation().StartActivitySync(tabs[value].content);
				}
				var frame = Descendants().OfType<FrameLayout>().First(v => v != this);
				frame.RemoveAllViews();
				frame.AddView(activities[value].content);
			}
		}

		public class TabSpec
		{
			internal string label;
			internal Intent content;

			public TabSpec SetIndicator(string label, Drawable icon)
			{
				this.label = label;
				return this;
			}

			public TabSpec SetContent(Intent intent)
			{
				content = intent;
				return this;
			}
		}
	}
}
