// The example plays the device: it starts the app's launcher activity and turns typed commands
// into touches on its views, printing the screen after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;

// Building the Device starts the launcher activity at once, so the first screen can be printed
// before any command is read.
var device = new Device();
Console.Write(device.Screen());
string line;
// The loop ends at the end of input or on "quit"; a command that throws prints its message and the
// loop goes on.
while ((line = Console.ReadLine()) != null && line != "quit") {
	try {
		Console.Write(device.Run(line));
	} catch (Exception e) {
		Console.WriteLine("error: " + e.Message);
	}
}

public class Device
{
	readonly TabActivity main;
	/// <summary>
	/// Maps each field value of the app's Resource.Id class to its field name by reflection;
	/// ToDictionary throws if two ids share a number.
	/// </summary>
	readonly Dictionary<int, string> idNames = typeof(QuotesApp.Resource.Id).GetFields().ToDictionary(f => (int) f.GetValue(null), f => f.Name);

	public Device()
	{
		// Picks the first type in the app's assembly whose Activity attribute sets MainLauncher;
		// First throws if there is none.
		var launcher = typeof(QuotesApp.Resource).Assembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
		// The launcher must be a TabActivity, or this cast throws.
		main = (TabActivity) new Instrumentation().StartActivitySync(new Intent(Application.Context, launcher));
	}

	View Find(string id)
	{
		// Reverses idNames to get the number for a name; an unknown name makes First throw, which
		// the command loop prints as an error.
		return main.FindViewById<View>(idNames.First(pair => pair.Value == id).Key);
	}

	/// <summary>
	/// tap ID, swipe ID X1 Y1 X2 Y2, menu TITLE, tab N, link URL; answers the screen after it.
	/// </summary>
	public string Run(string command)
	{
		// Splitting into at most two parts keeps spaces inside the argument, so a menu title or
		// the swipe's five words stay whole.
		var words = command.Split(' ', 2);
		// Taken before the command runs, so "menu" acts on the activity of the tab shown when it
		// was typed.
		var shown = main.CurrentActivity;
		switch (words[0]) {
		case "tap":
			Find(words[1]).PerformClick();
			break;
		case "swipe":
			var a = words[1].Split(' ');
			var view = Find(a[0]);
			// The down event is at time 0 and the up at 100, so a gesture detector sees 0.1 s:
			// "swipe v 400 300 100 310" gives -3000 pixels per second across.
			view.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, float.Parse(a[1]), float.Parse(a[2]), 0));
			view.DispatchTouchEvent(MotionEvent.Obtain(0, 100, MotionEventActions.Up, float.Parse(a[3]), float.Parse(a[4]), 0));
			break;
		case "menu":
			// Items are matched by their text; the menu is closed before the handler runs, so the
			// next screen shows a menu only if the handler opens another.
			var item = shown.OpenedContextMenu.Items.First(i => i.ToString() == words[1]);
			shown.CloseContextMenu();
			shown.OnContextItemSelected(item);
			break;
		case "tab":
			// "tab N" taps the Nth indicator in the tab widget, counting from 0.
			main.TabHost.TabWidget.GetChildAt(int.Parse(words[1])).PerformClick();
			break;
		case "link":
			main.FindViewById<WebView>(QuotesApp.Resource.Id.webView).LoadUrl(words[1]);
			break;
		default:
			return "unknown command: " + words[0] + "\n";
		}
		return Screen();
	}

	public string Screen()
	{
		var screen = new List<string>();
		var tabs = main.TabHost.TabWidget;
		// The current tab is marked with "*", for example "tabs: *Quotes | About".
		screen.Add("tabs: " + string.Join(" | ", Enumerable.Range(0, tabs.TabCount).Select(i => (i == main.TabHost.CurrentTab ? "*" : "") + ((TextView) tabs.GetChildAt(i)).Text)));
		Describe(main.TabHost, screen);
		var menu = main.CurrentActivity.OpenedContextMenu;
		if (menu != null) {
			screen.Add("menu: " + string.Join(" | ", menu.Items));
		}
		// Each started intent is printed once and then cleared, so a screen lists only the intents
		// started since the last one.
		screen.AddRange(Context.StartedIntents.Select(intent => "started: " + Describe(intent)));
		Context.StartedIntents.Clear();
		var clipboard = (Android.Text.ClipboardManager) Application.Context.GetSystemService(Context.ClipboardService);
		// The clipboard is printed whenever it holds text, so copied text keeps appearing on later
		// screens.
		if (clipboard.Text != null) {
			screen.Add("clipboard: " + clipboard.Text);
		}
		return string.Join("\n", screen) + "\n\n";
	}

	void Describe(View view, List<string> screen)
	{
		string id;
		// Only views whose id is known are printed; children are walked either way, so an unnamed
		// layout still shows its named children.
		if (idNames.TryGetValue(view.Id, out id)) {
			if (view is TextView) {
				screen.Add(id + ": " + ((TextView) view).Text);
			} else if (view is WebView) {
				screen.Add(id + ": " + ((WebView) view).Url);
			}
			if (!view.Enabled) {
				screen.Add(id + ": disabled");
			}
		}
		var group = view as ViewGroup;
		for (int i = 0; group != null && i < group.ChildCount; i++) {
			Describe(group.GetChildAt(i), screen);
		}
	}

	static string Describe(Intent intent)
	{
		// An extra that is itself an Intent is described recursively, as a chooser's target is.
		return intent.Action + " " + intent.Type + " {" + string.Join("; ", intent.Extras.Select(extra => extra.Key + "=" + (extra.Value is Intent ? Describe((Intent) extra.Value) : extra.Value))) + "}";
	}
}
