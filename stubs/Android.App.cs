// Stand-in for Android's Android.App: the activities that the device creates and the
// application context. No device runs them here; the example plays its part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ActivityAttribute : Attribute
	{
		public bool MainLauncher { get; set; }
		public string Label { get; set; }
		public string Theme { get; set; }
		public string Icon { get; set; }
	}

	public class Application : Context
	{
		public static Context Context { get; } = new Application();
	}

	/// <summary>
	/// Starts an activity as the device does: creates the class the Intent names and calls
	/// OnCreate(null).
	/// </summary>
	public class Instrumentation
	{
		public Activity StartActivitySync(Intent intent)
		{
			var activity = (Activity) Activator.CreateInstance(intent.Component);
			activity.OnCreate(null);
			return activity;
		}
	}

	public class Activity : Context
	{
		internal View content;
		readonly HashSet<View> contextMenuViews = new HashSet<View>();

		/// <summary>
		/// The menu that OpenContextMenu opened, until CloseContextMenu.
		/// </summary>
		public ContextMenu OpenedContextMenu { get; private set; }

		protected internal virtual void OnCreate(Bundle bundle)
		{
		}

		/// <summary>
		/// Inflates Resources/layout/&lt;name&gt;.axml: a view of the stand-in class named by each
		/// element, "@+id/x" given the app's Resource.Id.x.
		/// </summary>
		public void SetContentView(int layoutResID)
		{
			string file = Resources.GetFile("layout", Resources.GetResourceEntryName(layoutResID));
			content = Inflate(XElement.Load(file));
		}

		View Inflate(XElement element)
		{
			var type = typeof(View).Assembly.GetTypes().First(t => t.Name == element.Name.LocalName && typeof(View).IsAssignableFrom(t));
			var view = (View) Activator.CreateInstance(type, this);
			var id = (string) element.Attribute(XName.Get("id", "http://schemas.android.com/apk/res/android"));
			if (id != null && id.StartsWith("@+id/")) {
				view.Id = Resources.GetIdentifier(id.Substring(5), "id", null);
			}
			foreach (var child in element.Elements()) {
				((ViewGroup) view).AddView(Inflate(child));
			}
			return view;
		}

		public T FindViewById<T>(int id) where T : View
		{
			return content.FindViewById<T>(id);
		}

		public virtual bool OnTouchEvent(MotionEvent e)
		{
			return false;
		}

		public void RegisterForContextMenu(View view)
		{
			contextMenuViews.Add(view);
		}

		public void OpenContextMenu(View view)
		{
			if (contextMenuViews.Contains(view)) {
				OpenedContextMenu = new ContextMenu();
				OnCreateContextMenu(OpenedContextMenu, view, null);
			}
		}

		public void CloseContextMenu()
		{
			OpenedContextMenu = null;
		}

		public virtual void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
		{
		}

		public virtual bool OnContextItemSelected(IMenuItem item)
		{
			return false;
		}
	}

	public class TabActivity : Activity
	{
		public TabHost TabHost {
			get { return content.Descendants().OfType<TabHost>().First(); }
		}

		public Activity CurrentActivity {
			get { return TabHost.activities[TabHost.CurrentTab]; }
		}
	}
}
