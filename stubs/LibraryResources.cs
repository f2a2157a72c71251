// Stand-ins for the resource classes of the Android libraries (the Facebook binding and
// SQLite's) whose ids the app's Resource.UpdateIdValues assigns.
namespace FacebookMonoDroid
{
	public partial class Resource
	{
		public partial class String
		{
			public static int library_name;
		}
	}
}

namespace SQLite
{
	public partial class Resource
	{
		public partial class String
		{
			public static int ApplicationName;
			public static int Hello;
		}
	}
}
