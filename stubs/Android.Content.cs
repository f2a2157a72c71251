// Stand-in for Android's Android.Content: contexts, intents, resources and shared preferences.
// The device's state (the clipboard, the intents started for it to show) is kept here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Content.Res;
using Android.Graphics.Drawables;

namespace Android.Content
{
	public class Context
	{
		public const string ClipboardService = "clipboard";

		static readonly Android.Text.ClipboardManager clipboard = new Android.Text.ClipboardManager();

		/// <summary>
		/// The intents started with no class (choosers, share screens), for the device to show.
		/// </summary>
		public static readonly List<Intent> StartedIntents = new List<Intent>();

		public Resources Resources {
			get { return new Resources(GetType().Assembly); }
		}

		public object GetSystemService(string name)
		{
			// Every name but the clipboard gives null here, unlike Android, which returns many
			// other system services.
			return name == ClipboardService ? clipboard : null;
		}

		public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
		{
			return new SharedPreferences(name);
		}

		/// <summary>
		/// Only records the intent, unlike Android, which launches the activity or screen it names.
		/// </summary>
		public void StartActivity(Intent intent)
		{
			StartedIntents.Add(intent);
		}
	}

	[Flags]
	public enum ActivityFlags
	{
		NewTask = 0x10000000
	}

	public enum FileCreationMode
	{
		Private = 0
	}

	public class Intent
	{
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraTitle = "android.intent.extra.TITLE";
		public const string ExtraIntent = "android.intent.extra.INTENT";

		public readonly Dictionary<string, object> Extras = new Dictionary<string, object>();

		public Intent(Context context, System.Type type)
		{
			Component = type;
		}

		public Intent(string action)
		{
			Action = action;
		}

		public string Action { get; private set; }
		public System.Type Component { get; private set; }
		public string Type { get; private set; }

		/// <summary>
		/// The flags are dropped and the intent is returned unchanged, unlike Android, which stores
		/// them on the intent.
		/// </summary>
		public Intent AddFlags(ActivityFlags flags)
		{
			return this;
		}

		public Intent SetType(string type)
		{
			Type = type;
			return this;
		}

		public Intent PutExtra(string name, string value)
		{
			Extras[name] = value;
			return this;
		}

		public static Intent CreateChooser(Intent target, string title)
		{
			var chooser = new Intent(ActionChooser).PutExtra(ExtraTitle, title);
			chooser.Extras[ExtraIntent] = target;
			return chooser;
		}
	}

	public interface ISharedPreferences
	{
		int GetInt(string key, int defValue);
		ISharedPreferencesEditor Edit();
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutInt(string key, int value);
		bool Commit();
	}

	/// <summary>
	/// Kept as "key=value" lines in &lt;name&gt;.prefs in the app's personal folder, so a restart
	/// reads what Commit wrote.
	/// </summary>
	class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
	{
		readonly string path;
		readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public SharedPreferences(string name)
		{
			path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), name + ".prefs");
			if (File.Exists(path)) {
				foreach (var line in File.ReadAllLines(path)) {
					var pair = line.Split('=');
					values[pair[0]] = int.Parse(pair[1]);
				}
			}
		}

		public int GetInt(string key, int defValue)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defValue;
		}

		public ISharedPreferencesEditor Edit()
		{
			return this;
		}

		public ISharedPreferencesEditor PutInt(string key, int value)
		{
			values[key] = value;
			return this;
		}

		public bool Commit()
		{
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
			return true;
		}
	}
}

namespace Android.Content.Res
{
	/// <summary>
	/// The app's resources: names and numbers from its Resource class, files from the
	/// Resources folder copied beside it.
	/// </summary>
	public class Resources
	{
		readonly Assembly app;

		public Resources(Assembly app)
		{
			this.app = app;
		}

		IEnumerable<FieldInfo> Fields(string type)
		{
			return app.GetTypes().Where(t => t.DeclaringType != null && t.DeclaringType.Name == "Resource" && (type == null || t.Name == type)).SelectMany(t => t.GetFields());
		}

		public string GetResourceEntryName(int resid)
		{
			return Fields(null).First(f => f.IsLiteral && (int) f.GetValue(null) == resid).Name;
		}

		public int GetIdentifier(string name, string defType, string defPackage)
		{
			var field = Fields(char.ToUpper(defType[0]) + defType.Substring(1)).FirstOrDefault(f => f.Name == name);
			return field == null ? 0 : (int) field.GetValue(null);
		}

		internal string GetFile(string folder, string name)
		{
			var files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", folder), name + ".*");
			if (files.Length == 0) {
				throw new FileNotFoundException("No resource " + folder + "/" + name);
			}
			return files[0];
		}

		public Drawable GetDrawable(int id)
		{
			GetFile("drawable", GetResourceEntryName(id));
			return new Drawable();
		}
	}
}

namespace Android.Content.PM
{
	public class PackageManager
	{
	}
}
