#pragma warning disable 1591

namespace QuotesApp {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		public partial class Attribute {
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Drawable {
			// aapt resource value: 0x7f020000
			public const int abouttab_selector = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int appIcon = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int apploading = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int ic_action_about = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int ic_action_about_unselected = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int ic_action_content_new_email = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int ic_action_content_new_email_unselected = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int ic_action_navigation_next_item = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int ic_action_navigation_next_item_unselected = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int ic_action_navigation_previous_item = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int ic_action_navigation_previous_item_unselected = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int ic_action_navigation_refresh = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int ic_action_navigation_refresh_unselected = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int ic_action_quote = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int ic_action_quote_unselected = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int ic_action_social_share = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int ic_action_social_share_unselected = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int quotetab_selector = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int tableBackground = 2130837522;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			// aapt resource value: 0x7f060006
			public const int authorRow = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int authorText = 2131099655;
			
			// aapt resource value: 0x7f060002
			public const int backButton = 2131099650;
			
			// aapt resource value: 0x7f060009
			public const int emailButton = 2131099657;
			
			// aapt resource value: 0x7f06000c
			public const int nextButton = 2131099660;
			
			// aapt resource value: 0x7f060008
			public const int previousButton = 2131099656;
			
			// aapt resource value: 0x7f060004
			public const int quoteRow = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int quoteText = 2131099653;
			
			// aapt resource value: 0x7f06000b
			public const int refreshButton = 2131099659;
			
			// aapt resource value: 0x7f06000a
			public const int shareButton = 2131099658;
			
			// aapt resource value: 0x7f060003
			public const int tableLayout = 2131099651;
			
			// aapt resource value: 0x7f060001
			public const int toolbar = 2131099649;
			
			// aapt resource value: 0x7f060000
			public const int webView = 2131099648;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			// aapt resource value: 0x7f030000
			public const int About = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int Main = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int Quotes = 2130903042;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			// aapt resource value: 0x7f040001
			public const int ApplicationName = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int Hello = 2130968576;
			
			// aapt resource value: 0x7f040002
			public const int library_name = 2130968578;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			// aapt resource value: 0x7f050000
			public const int Theme_Splash = 2131034112;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public static void UpdateIdValues() {
			global::FacebookMonoDroid.Resource.String.library_name = global::QuotesApp.Resource.String.library_name;
			global::SQLite.Resource.String.ApplicationName = global::QuotesApp.Resource.String.ApplicationName;
			global::SQLite.Resource.String.Hello = global::QuotesApp.Resource.String.Hello;
		}
	}
}
#pragma warning restore 1591
