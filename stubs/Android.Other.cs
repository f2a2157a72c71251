// Stand-ins for the small parts of the Android API that the app names: colours, typefaces,
// drawables, unit types, the clipboard, bundles and the resource id manager.
namespace Android.Graphics
{
	public struct Color
	{
		public byte A, R, G, B;

		public static Color Black {
			get { return Rgb(0, 0, 0); }
		}

		public static Color Transparent {
			get { return new Color(); }
		}

		public static Color Rgb(int red, int green, int blue)
		{
			return new Color { A = 255, R = (byte) red, G = (byte) green, B = (byte) blue };
		}
	}

	public enum TypefaceStyle
	{
		Normal = 0,
		Italic = 2
	}

	public class Typeface
	{
		public static Typeface Create(string familyName, TypefaceStyle style)
		{
			return new Typeface();
		}
	}
}

namespace Android.Graphics.Drawables
{
	public class Drawable
	{
	}
}

namespace Android.Util
{
	public enum ComplexUnitType
	{
		Dip = 1
	}
}

namespace Android.Text
{
	public class ClipboardManager
	{
		public string Text { get; set; }
	}
}

namespace Android.OS
{
	public class Bundle
	{
	}
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues()
		{
		}
	}
}
