#pragma warning disable 1591

namespace Jaldara
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
			global::CalendarComponent.Droid.Resource.Animation.slide_in_right = global::Jaldara.Resource.Animation.slide_in_right;
			global::CalendarComponent.Droid.Resource.Animation.slide_out_right = global::Jaldara.Resource.Animation.slide_out_right;
			global::CalendarComponent.Droid.Resource.Array.weekdays = global::Jaldara.Resource.Array.weekdays;
			global::CalendarComponent.Droid.Resource.Color.LightGrey = global::Jaldara.Resource.Color.LightGrey;
			global::CalendarComponent.Droid.Resource.Color.LightOrange = global::Jaldara.Resource.Color.LightOrange;
			global::CalendarComponent.Droid.Resource.Color.aqua = global::Jaldara.Resource.Color.aqua;
			global::CalendarComponent.Droid.Resource.Color.black = global::Jaldara.Resource.Color.black;
			global::CalendarComponent.Droid.Resource.Color.blue = global::Jaldara.Resource.Color.blue;
			global::CalendarComponent.Droid.Resource.Color.fuchsia = global::Jaldara.Resource.Color.fuchsia;
			global::CalendarComponent.Droid.Resource.Color.gray = global::Jaldara.Resource.Color.gray;
			global::CalendarComponent.Droid.Resource.Color.green = global::Jaldara.Resource.Color.green;
			global::CalendarComponent.Droid.Resource.Color.lime = global::Jaldara.Resource.Color.lime;
			global::CalendarComponent.Droid.Resource.Color.maroon = global::Jaldara.Resource.Color.maroon;
			global::CalendarComponent.Droid.Resource.Color.navy = global::Jaldara.Resource.Color.navy;
			global::CalendarComponent.Droid.Resource.Color.olive = global::Jaldara.Resource.Color.olive;
			global::CalendarComponent.Droid.Resource.Color.orange = global::Jaldara.Resource.Color.orange;
			global::CalendarComponent.Droid.Resource.Color.purple = global::Jaldara.Resource.Color.purple;
			global::CalendarComponent.Droid.Resource.Color.red = global::Jaldara.Resource.Color.red;
			global::CalendarComponent.Droid.Resource.Color.silver = global::Jaldara.Resource.Color.silver;
			global::CalendarComponent.Droid.Resource.Color.teal = global::Jaldara.Resource.Color.teal;
			global::CalendarComponent.Droid.Resource.Color.white = global::Jaldara.Resource.Color.white;
			global::CalendarComponent.Droid.Resource.Color.yellow = global::Jaldara.Resource.Color.yellow;
			global::CalendarComponent.Droid.Resource.Drawable.AppointmentSelector = global::Jaldara.Resource.Drawable.AppointmentSelector;
			global::CalendarComponent.Droid.Resource.Drawable.circle = global::Jaldara.Resource.Drawable.circle;
			global::CalendarComponent.Droid.Resource.Drawable.headline_bg = global::Jaldara.Resource.Drawable.headline_bg;
			global::CalendarComponent.Droid.Resource.Drawable.ic_action_new = global::Jaldara.Resource.Drawable.ic_action_new;
			global::CalendarComponent.Droid.Resource.Drawable.ListGridSelector = global::Jaldara.Resource.Drawable.ListGridSelector;
			global::CalendarComponent.Droid.Resource.Drawable.rectangle = global::Jaldara.Resource.Drawable.rectangle;
			global::CalendarComponent.Droid.Resource.Drawable.tapete = global::Jaldara.Resource.Drawable.tapete;
			global::CalendarComponent.Droid.Resource.Id.linearLayout1 = global::Jaldara.Resource.Id.linearLayout1;
			global::CalendarComponent.Droid.Resource.Id.linearLayout_weekday = global::Jaldara.Resource.Id.linearLayout_weekday;
			global::CalendarComponent.Droid.Resource.Id.linear_circle = global::Jaldara.Resource.Id.linear_circle;
			global::CalendarComponent.Droid.Resource.Id.listView1 = global::Jaldara.Resource.Id.listView1;
			global::CalendarComponent.Droid.Resource.Id.textView1 = global::Jaldara.Resource.Id.textView1;
			global::CalendarComponent.Droid.Resource.Id.textView_listEntry = global::Jaldara.Resource.Id.textView_listEntry;
			global::CalendarComponent.Droid.Resource.Id.textView_weekday = global::Jaldara.Resource.Id.textView_weekday;
			global::CalendarComponent.Droid.Resource.Id.tv_status = global::Jaldara.Resource.Id.tv_status;
			global::CalendarComponent.Droid.Resource.Layout.AppointmentListEntry = global::Jaldara.Resource.Layout.AppointmentListEntry;
			global::CalendarComponent.Droid.Resource.Layout.AppointmentListView = global::Jaldara.Resource.Layout.AppointmentListView;
			global::CalendarComponent.Droid.Resource.Layout.CalendarEntryVertical = global::Jaldara.Resource.Layout.CalendarEntryVertical;
			global::CalendarComponent.Droid.Resource.Layout.WeekdayEntry = global::Jaldara.Resource.Layout.WeekdayEntry;
			global::CalendarComponent.Droid.Resource.String.ApplicationName = global::Jaldara.Resource.String.ApplicationName;
			global::CalendarComponent.Droid.Resource.String.Hello = global::Jaldara.Resource.String.Hello;
			global::rx.ui.library.Resource.Animation.slide_in_right = global::Jaldara.Resource.Animation.slide_in_right;
			global::rx.ui.library.Resource.Animation.slide_out_right = global::Jaldara.Resource.Animation.slide_out_right;
			global::rx.ui.library.Resource.Color.aqua = global::Jaldara.Resource.Color.aqua;
			global::rx.ui.library.Resource.Color.black = global::Jaldara.Resource.Color.black;
			global::rx.ui.library.Resource.Color.blue = global::Jaldara.Resource.Color.blue;
			global::rx.ui.library.Resource.Color.darkgray = global::Jaldara.Resource.Color.darkgray;
			global::rx.ui.library.Resource.Color.fuchsia = global::Jaldara.Resource.Color.fuchsia;
			global::rx.ui.library.Resource.Color.gray = global::Jaldara.Resource.Color.gray;
			global::rx.ui.library.Resource.Color.green = global::Jaldara.Resource.Color.green;
			global::rx.ui.library.Resource.Color.lightgray = global::Jaldara.Resource.Color.lightgray;
			global::rx.ui.library.Resource.Color.lightorange = global::Jaldara.Resource.Color.lightorange;
			global::rx.ui.library.Resource.Color.lime = global::Jaldara.Resource.Color.lime;
			global::rx.ui.library.Resource.Color.maroon = global::Jaldara.Resource.Color.maroon;
			global::rx.ui.library.Resource.Color.navy = global::Jaldara.Resource.Color.navy;
			global::rx.ui.library.Resource.Color.olive = global::Jaldara.Resource.Color.olive;
			global::rx.ui.library.Resource.Color.orange = global::Jaldara.Resource.Color.orange;
			global::rx.ui.library.Resource.Color.purple = global::Jaldara.Resource.Color.purple;
			global::rx.ui.library.Resource.Color.red = global::Jaldara.Resource.Color.red;
			global::rx.ui.library.Resource.Color.silver = global::Jaldara.Resource.Color.silver;
			global::rx.ui.library.Resource.Color.teal = global::Jaldara.Resource.Color.teal;
			global::rx.ui.library.Resource.Color.white = global::Jaldara.Resource.Color.white;
			global::rx.ui.library.Resource.Color.yellow = global::Jaldara.Resource.Color.yellow;
			global::rx.ui.library.Resource.Drawable.blase_klein = global::Jaldara.Resource.Drawable.blase_klein;
			global::rx.ui.library.Resource.Drawable.blase_klein_oben = global::Jaldara.Resource.Drawable.blase_klein_oben;
			global::rx.ui.library.Resource.Drawable.default_actionbar_bg = global::Jaldara.Resource.Drawable.default_actionbar_bg;
			global::rx.ui.library.Resource.Drawable.default_button_orange_selector = global::Jaldara.Resource.Drawable.default_button_orange_selector;
			global::rx.ui.library.Resource.Drawable.ic_action_about_orange = global::Jaldara.Resource.Drawable.ic_action_about_orange;
			global::rx.ui.library.Resource.Drawable.ic_action_about_white = global::Jaldara.Resource.Drawable.ic_action_about_white;
			global::rx.ui.library.Resource.Drawable.ic_action_attachmen_dark = global::Jaldara.Resource.Drawable.ic_action_attachmen_dark;
			global::rx.ui.library.Resource.Drawable.ic_action_attachment = global::Jaldara.Resource.Drawable.ic_action_attachment;
			global::rx.ui.library.Resource.Drawable.ic_action_attachment_dark = global::Jaldara.Resource.Drawable.ic_action_attachment_dark;
			global::rx.ui.library.Resource.Drawable.ic_action_bestuhlung_orange = global::Jaldara.Resource.Drawable.ic_action_bestuhlung_orange;
			global::rx.ui.library.Resource.Drawable.ic_action_bestuhlung_white = global::Jaldara.Resource.Drawable.ic_action_bestuhlung_white;
			global::rx.ui.library.Resource.Drawable.ic_action_call_dark = global::Jaldara.Resource.Drawable.ic_action_call_dark;
			global::rx.ui.library.Resource.Drawable.ic_action_call_light = global::Jaldara.Resource.Drawable.ic_action_call_light;
			global::rx.ui.library.Resource.Drawable.ic_action_call_orange = global::Jaldara.Resource.Drawable.ic_action_call_orange;
			global::rx.ui.library.Resource.Drawable.ic_action_call_orange2 = global::Jaldara.Resource.Drawable.ic_action_call_orange2;
			global::rx.ui.library.Resource.Drawable.ic_action_call_white = global::Jaldara.Resource.Drawable.ic_action_call_white;
			global::rx.ui.library.Resource.Drawable.ic_action_chat_orange = global::Jaldara.Resource.Drawable.ic_action_chat_orange;
			global::rx.ui.library.Resource.Drawable.ic_action_chat_white = global::Jaldara.Resource.Drawable.ic_action_chat_white;
			global::rx.ui.library.Resource.Drawable.ic_action_dock_orange = global::Jaldara.Resource.Drawable.ic_action_dock_orange;
			global::rx.ui.library.Resource.Drawable.ic_action_email_dark = global::Jaldara.Resource.Drawable.ic_action_email_dark;
			global::rx.ui.library.Resource.Drawable.ic_action_email_light = global::Jaldara.Resource.Drawable.ic_action_email_light;
			global::rx.ui.library.Resource.Drawable.ic_action_event_dark = global::Jaldara.Resource.Drawable.ic_action_event_dark;
			global::rx.ui.library.Resource.Drawable.ic_action_event_light = global::Jaldara.Resource.Drawable.ic_action_event_light;
			global::rx.ui.library.Resource.Drawable.ic_action_go_to_today = global::Jaldara.Resource.Drawable.ic_action_go_to_today;
			global::rx.ui.library.Resource.Drawable.ic_action_group = global::Jaldara.Resource.Drawable.ic_action_group;
			global::rx.ui.library.Resource.Drawable.ic_action_group_orange = global::Jaldara.Resource.Drawable.ic_action_group_orange;
			global::rx.ui.library.Resource.Drawable.ic_action_group_white = global::Jaldara.Resource.Drawable.ic_action_group_white;
			global::rx.ui.library.Resource.Drawable.ic_action_labels_orange = global::Jaldara.Resource.Drawable.ic_action_labels_orange;
			global::rx.ui.library.Resource.Drawable.ic_action_labels_white = global::Jaldara.Resource.Drawable.ic_action_labels_white;
			global::rx.ui.library.Resource.Drawable.ic_action_new = global::Jaldara.Resource.Drawable.ic_action_new;
			global::rx.ui.library.Resource.Drawable.ic_action_next_item = global::Jaldara.Resource.Drawable.ic_action_next_item;
			global::rx.ui.library.Resource.Drawable.ic_action_package = global::Jaldara.Resource.Drawable.ic_action_package;
			global::rx.ui.library.Resource.Drawable.ic_action_person_dark = global::Jaldara.Resource.Drawable.ic_action_person_dark;
			global::rx.ui.library.Resource.Drawable.ic_action_person_light = global::Jaldara.Resource.Drawable.ic_action_person_light;
			global::rx.ui.library.Resource.Drawable.ic_action_person_orange = global::Jaldara.Resource.Drawable.ic_action_person_orange;
			global::rx.ui.library.Resource.Drawable.ic_action_person_white = global::Jaldara.Resource.Drawable.ic_action_person_white;
			global::rx.ui.library.Resource.Drawable.ic_action_raeume_orange = global::Jaldara.Resource.Drawable.ic_action_raeume_orange;
			global::rx.ui.library.Resource.Drawable.ic_action_raeume_white = global::Jaldara.Resource.Drawable.ic_action_raeume_white;
			global::rx.ui.library.Resource.Drawable.ic_action_refresh = global::Jaldara.Resource.Drawable.ic_action_refresh;
			global::rx.ui.library.Resource.Drawable.ic_action_refresh_light = global::Jaldara.Resource.Drawable.ic_action_refresh_light;
			global::rx.ui.library.Resource.Drawable.ic_action_ressourcen_orange = global::Jaldara.Resource.Drawable.ic_action_ressourcen_orange;
			global::rx.ui.library.Resource.Drawable.ic_action_ressourcen_white = global::Jaldara.Resource.Drawable.ic_action_ressourcen_white;
			global::rx.ui.library.Resource.Drawable.ic_action_search_light = global::Jaldara.Resource.Drawable.ic_action_search_light;
			global::rx.ui.library.Resource.Drawable.ic_action_settings = global::Jaldara.Resource.Drawable.ic_action_settings;
			global::rx.ui.library.Resource.Drawable.ic_action_storage_orange = global::Jaldara.Resource.Drawable.ic_action_storage_orange;
			global::rx.ui.library.Resource.Drawable.ic_action_web_site_dark = global::Jaldara.Resource.Drawable.ic_action_web_site_dark;
			global::rx.ui.library.Resource.Drawable.ic_action_web_site_light = global::Jaldara.Resource.Drawable.ic_action_web_site_light;
			global::rx.ui.library.Resource.Drawable.ic_action_web_site_orange = global::Jaldara.Resource.Drawable.ic_action_web_site_orange;
			global::rx.ui.library.Resource.Drawable.ic_action_web_site_white = global::Jaldara.Resource.Drawable.ic_action_web_site_white;
			global::rx.ui.library.Resource.Drawable.Icon = global::Jaldara.Resource.Drawable.Icon;
			global::rx.ui.library.Resource.Drawable.layoutFrame = global::Jaldara.Resource.Drawable.layoutFrame;
			global::rx.ui.library.Resource.Drawable.listview_selection = global::Jaldara.Resource.Drawable.listview_selection;
			global::rx.ui.library.Resource.Drawable.listview_selector = global::Jaldara.Resource.Drawable.listview_selector;
			global::rx.ui.library.Resource.Drawable.listview_selector_transparent = global::Jaldara.Resource.Drawable.listview_selector_transparent;
			global::rx.ui.library.Resource.Drawable.login_button_orange_selector = global::Jaldara.Resource.Drawable.login_button_orange_selector;
			global::rx.ui.library.Resource.Drawable.login_field = global::Jaldara.Resource.Drawable.login_field;
			global::rx.ui.library.Resource.Drawable.rounded_gray_background = global::Jaldara.Resource.Drawable.rounded_gray_background;
			global::rx.ui.library.Resource.Drawable.rounded_gray_background_no_padding = global::Jaldara.Resource.Drawable.rounded_gray_background_no_padding;
			global::rx.ui.library.Resource.Drawable.tab_indicator = global::Jaldara.Resource.Drawable.tab_indicator;
			global::rx.ui.library.Resource.Drawable.tab_selected_example = global::Jaldara.Resource.Drawable.tab_selected_example;
			global::rx.ui.library.Resource.Drawable.tab_selected_focused_example = global::Jaldara.Resource.Drawable.tab_selected_focused_example;
			global::rx.ui.library.Resource.Drawable.tab_selected_pressed_example = global::Jaldara.Resource.Drawable.tab_selected_pressed_example;
			global::rx.ui.library.Resource.Drawable.tab_unselected_example = global::Jaldara.Resource.Drawable.tab_unselected_example;
			global::rx.ui.library.Resource.Drawable.tab_unselected_focused_example = global::Jaldara.Resource.Drawable.tab_unselected_focused_example;
			global::rx.ui.library.Resource.Drawable.tab_unselected_pressed_example = global::Jaldara.Resource.Drawable.tab_unselected_pressed_example;
			global::rx.ui.library.Resource.Drawable.tapete = global::Jaldara.Resource.Drawable.tapete;
			global::rx.ui.library.Resource.Id.layout_note = global::Jaldara.Resource.Id.layout_note;
			global::rx.ui.library.Resource.Id.layout_note_appointment = global::Jaldara.Resource.Id.layout_note_appointment;
			global::rx.ui.library.Resource.Id.no_connection_layout = global::Jaldara.Resource.Id.no_connection_layout;
			global::rx.ui.library.Resource.Id.textView1 = global::Jaldara.Resource.Id.textView1;
			global::rx.ui.library.Resource.Id.tx_note = global::Jaldara.Resource.Id.tx_note;
			global::rx.ui.library.Resource.Id.tx_note_appointment = global::Jaldara.Resource.Id.tx_note_appointment;
			global::rx.ui.library.Resource.Layout.no_connection_layout = global::Jaldara.Resource.Layout.no_connection_layout;
			global::rx.ui.library.Resource.Layout.rx_balloon_bottom = global::Jaldara.Resource.Layout.rx_balloon_bottom;
			global::rx.ui.library.Resource.Layout.rx_balloon_top = global::Jaldara.Resource.Layout.rx_balloon_top;
			global::rx.ui.library.Resource.Layout.rx_menu_listview_entry = global::Jaldara.Resource.Layout.rx_menu_listview_entry;
			global::rx.ui.library.Resource.String.ActionBarTitle = global::Jaldara.Resource.String.ActionBarTitle;
			global::rx.ui.library.Resource.String.ApplicationName = global::Jaldara.Resource.String.ApplicationName;
			global::rx.ui.library.Resource.String.no_connection = global::Jaldara.Resource.String.no_connection;
			global::rx.ui.library.Resource.String.saveLogin = global::Jaldara.Resource.String.saveLogin;
			global::rx.ui.library.Resource.Style.CutomDialog = global::Jaldara.Resource.Style.CutomDialog;
			global::rx.ui.library.Resource.Style.rxActionBar = global::Jaldara.Resource.Style.rxActionBar;
			global::rx.ui.library.Resource.Style.rxActionBar_Text = global::Jaldara.Resource.Style.rxActionBar_Text;
			global::rx.ui.library.Resource.Style.rxActionBarTabs = global::Jaldara.Resource.Style.rxActionBarTabs;
			global::rx.ui.library.Resource.Style.rxButton_Default = global::Jaldara.Resource.Style.rxButton_Default;
			global::rx.ui.library.Resource.Style.rxButton_Default_Login = global::Jaldara.Resource.Style.rxButton_Default_Login;
			global::rx.ui.library.Resource.Style.rxButton_Default_Orange = global::Jaldara.Resource.Style.rxButton_Default_Orange;
			global::rx.ui.library.Resource.Style.rxButton_Default_White = global::Jaldara.Resource.Style.rxButton_Default_White;
			global::rx.ui.library.Resource.Style.rxCustomTabPageIndicator = global::Jaldara.Resource.Style.rxCustomTabPageIndicator;
			global::rx.ui.library.Resource.Style.rxDefaultAlertDialog = global::Jaldara.Resource.Style.rxDefaultAlertDialog;
			global::rx.ui.library.Resource.Style.rxDetailViewHeader = global::Jaldara.Resource.Style.rxDetailViewHeader;
			global::rx.ui.library.Resource.Style.rxEditText = global::Jaldara.Resource.Style.rxEditText;
			global::rx.ui.library.Resource.Style.rxEditText_Login = global::Jaldara.Resource.Style.rxEditText_Login;
			global::rx.ui.library.Resource.Style.rxH1 = global::Jaldara.Resource.Style.rxH1;
			global::rx.ui.library.Resource.Style.rxH1_center = global::Jaldara.Resource.Style.rxH1_center;
			global::rx.ui.library.Resource.Style.rxH2 = global::Jaldara.Resource.Style.rxH2;
			global::rx.ui.library.Resource.Style.rxH2_center = global::Jaldara.Resource.Style.rxH2_center;
			global::rx.ui.library.Resource.Style.rxH3 = global::Jaldara.Resource.Style.rxH3;
			global::rx.ui.library.Resource.Style.rxH3_center = global::Jaldara.Resource.Style.rxH3_center;
			global::rx.ui.library.Resource.Style.rxListView = global::Jaldara.Resource.Style.rxListView;
			global::rx.ui.library.Resource.Style.rxOrangeListView = global::Jaldara.Resource.Style.rxOrangeListView;
			global::rx.ui.library.Resource.Style.rxOrangeRoundedListView = global::Jaldara.Resource.Style.rxOrangeRoundedListView;
			global::rx.ui.library.Resource.Style.rxOrangeRoundedListViewNoPadding = global::Jaldara.Resource.Style.rxOrangeRoundedListViewNoPadding;
			global::rx.ui.library.Resource.Style.rxRoundedGrayBackground = global::Jaldara.Resource.Style.rxRoundedGrayBackground;
			global::rx.ui.library.Resource.Style.rxRoundedGrayBackgroundNoPadding = global::Jaldara.Resource.Style.rxRoundedGrayBackgroundNoPadding;
			global::rx.ui.library.Resource.Style.rxThemeMin = global::Jaldara.Resource.Style.rxThemeMin;
			global::rx.ui.library.Resource.Style.rxTransparentListView = global::Jaldara.Resource.Style.rxTransparentListView;
			global::rx.ui.library.Resource.Style.rxTransparentRoundedListView = global::Jaldara.Resource.Style.rxTransparentRoundedListView;
			global::rx.ui.library.Resource.Style.rxtheme = global::Jaldara.Resource.Style.rxtheme;
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
		public partial class Animation
		{
			
			// aapt resource value: 0x7f040000
			public const int slide_in_right = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int slide_out_right = 2130968577;
			
			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation()
			{
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
		public partial class Array
		{
			
			// aapt resource value: 0x7f080000
			public const int weekdays = 2131230720;
			
			static Array()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array()
			{
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
		public partial class Attribute
		{
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
		public partial class Color
		{
			
			// aapt resource value: 0x7f050014
			public const int LightGrey = 2131034132;
			
			// aapt resource value: 0x7f050015
			public const int LightOrange = 2131034133;
			
			// aapt resource value: 0x7f050009
			public const int aqua = 2131034121;
			
			// aapt resource value: 0x7f05000f
			public const int black = 2131034127;
			
			// aapt resource value: 0x7f05000d
			public const int blue = 2131034125;
			
			// aapt resource value: 0x7f050011
			public const int darkgray = 2131034129;
			
			// aapt resource value: 0x7f050002
			public const int fuchsia = 2131034114;
			
			// aapt resource value: 0x7f050005
			public const int gray = 2131034117;
			
			// aapt resource value: 0x7f05000c
			public const int green = 2131034124;
			
			// aapt resource value: 0x7f050012
			public const int lightgray = 2131034130;
			
			// aapt resource value: 0x7f050013
			public const int lightorange = 2131034131;
			
			// aapt resource value: 0x7f05000a
			public const int lime = 2131034122;
			
			// aapt resource value: 0x7f050008
			public const int maroon = 2131034120;
			
			// aapt resource value: 0x7f05000e
			public const int navy = 2131034126;
			
			// aapt resource value: 0x7f050006
			public const int olive = 2131034118;
			
			// aapt resource value: 0x7f050010
			public const int orange = 2131034128;
			
			// aapt resource value: 0x7f050007
			public const int purple = 2131034119;
			
			// aapt resource value: 0x7f050003
			public const int red = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int silver = 2131034116;
			
			// aapt resource value: 0x7f05000b
			public const int teal = 2131034123;
			
			// aapt resource value: 0x7f050000
			public const int white = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int yellow = 2131034113;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int app_icon = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int AppointmentSelector = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int bg = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int blase_klein = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int blase_klein_oben = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int circle = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int default_actionbar_bg = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int default_button_orange_selector = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int header = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int headline_bg = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int ic_action_about_orange = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int ic_action_about_white = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int ic_action_attachmen_dark = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int ic_action_attachment = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int ic_action_attachment_dark = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int ic_action_bestuhlung_orange = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int ic_action_bestuhlung_white = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int ic_action_call_dark = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int ic_action_call_light = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int ic_action_call_orange = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int ic_action_call_orange2 = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int ic_action_call_white = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int ic_action_chat_orange = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int ic_action_chat_white = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int ic_action_dock_orange = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int ic_action_email_dark = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int ic_action_email_light = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int ic_action_event_dark = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int ic_action_event_light = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int ic_action_go_to_today = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int ic_action_group = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int ic_action_group_orange = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int ic_action_group_white = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int ic_action_labels_orange = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int ic_action_labels_white = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int ic_action_new = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int ic_action_next_item = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int ic_action_package = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int ic_action_person_dark = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int ic_action_person_light = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int ic_action_person_orange = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int ic_action_person_white = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int ic_action_raeume_orange = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int ic_action_raeume_white = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int ic_action_refresh = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int ic_action_refresh_light = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int ic_action_ressourcen_orange = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int ic_action_ressourcen_white = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int ic_action_search_light = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int ic_action_settings = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int ic_action_storage_orange = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int ic_action_web_site_dark = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int ic_action_web_site_light = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int ic_action_web_site_orange = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int ic_action_web_site_white = 2130837558;
			
			// aapt resource value: 0x7f02004f
			public const int ic_bricks_grey_48dp = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int ic_chair_grey600_48dp = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int ic_check_grey600_48dp = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int ic_contact = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int ic_detail_section_header_event = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int ic_email_gray600_48dp = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int ic_home_grey600_48dp = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int ic_mobile_grey600_48dp = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int ic_phone_grey600_48dp = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int ic_profile_grey600_48dp = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int ic_tag_grey600_48dp = 2130837593;
			
			// aapt resource value: 0x7f020037
			public const int Icon = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int IconCalendar = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int IconCalendarOrange = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int IconNote = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int IconNoteOrange = 2130837563;
			
			// aapt resource value: 0x7f02005a
			public const int img_green_arrow_eventdetail = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int kk_white = 2130837595;
			
			// aapt resource value: 0x7f02003c
			public const int layoutFrame = 2130837564;
			
			// aapt resource value: 0x7f02005c
			public const int list_item_background = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int list_item_background_noindicator = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int list_item_icon_background_depth = 2130837598;
			
			// aapt resource value: 0x7f02003d
			public const int ListGridSelector = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int listview_selection = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int listview_selector = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int listview_selector_transparent = 2130837568;
			
			// aapt resource value: 0x7f02005f
			public const int loading_background = 2130837599;
			
			// aapt resource value: 0x7f020041
			public const int login_button_orange_selector = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int login_field = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int rectangle = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int rounded_gray_background = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int rounded_gray_background_no_padding = 2130837573;
			
			// aapt resource value: 0x7f020060
			public const int Row_with_Arrow = 2130837600;
			
			// aapt resource value: 0x7f020046
			public const int rx_kutltuklick_background = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int tab_indicator = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int tab_selected_example = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int tab_selected_focused_example = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int tab_selected_pressed_example = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int tab_unselected_example = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int tab_unselected_focused_example = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int tab_unselected_pressed_example = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int tapete = 2130837582;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
		public partial class Id
		{
			
			// aapt resource value: 0x7f0a002d
			public const int FlyOutContainer = 2131361837;
			
			// aapt resource value: 0x7f0a002e
			public const int FlyOutContent = 2131361838;
			
			// aapt resource value: 0x7f0a0032
			public const int FlyOutMenu = 2131361842;
			
			// aapt resource value: 0x7f0a004c
			public const int action_calendar = 2131361868;
			
			// aapt resource value: 0x7f0a0049
			public const int action_call = 2131361865;
			
			// aapt resource value: 0x7f0a004a
			public const int action_email = 2131361866;
			
			// aapt resource value: 0x7f0a004d
			public const int action_update = 2131361869;
			
			// aapt resource value: 0x7f0a004b
			public const int action_website = 2131361867;
			
			// aapt resource value: 0x7f0a004e
			public const int actionbar_open_add = 2131361870;
			
			// aapt resource value: 0x7f0a004f
			public const int actionbar_open_search = 2131361871;
			
			// aapt resource value: 0x7f0a0000
			public const int allocationListView = 2131361792;
			
			// aapt resource value: 0x7f0a000d
			public const int bookingLinLayout = 2131361805;
			
			// aapt resource value: 0x7f0a0010
			public const int booking_details_pagerTabStrip = 2131361808;
			
			// aapt resource value: 0x7f0a000e
			public const int booking_details_progressBar = 2131361806;
			
			// aapt resource value: 0x7f0a000f
			public const int booking_details_viewPager = 2131361807;
			
			// aapt resource value: 0x7f0a0050
			public const int booking_progressBar = 2131361872;
			
			// aapt resource value: 0x7f0a0051
			public const int btn_date = 2131361873;
			
			// aapt resource value: 0x7f0a0038
			public const int btn_date_picker = 2131361848;
			
			// aapt resource value: 0x7f0a0045
			public const int btn_login = 2131361861;
			
			// aapt resource value: 0x7f0a0018
			public const int calendar_container = 2131361816;
			
			// aapt resource value: 0x7f0a0052
			public const int cb_savedLogin = 2131361874;
			
			// aapt resource value: 0x7f0a001f
			public const int contactListView = 2131361823;
			
			// aapt resource value: 0x7f0a001e
			public const int contactProgressBar = 2131361822;
			
			// aapt resource value: 0x7f0a0053
			public const int contact_listView = 2131361875;
			
			// aapt resource value: 0x7f0a0025
			public const int custom_dialog_listView = 2131361829;
			
			// aapt resource value: 0x7f0a0054
			public const int customer_filter_text_customer = 2131361876;
			
			// aapt resource value: 0x7f0a0055
			public const int date = 2131361877;
			
			// aapt resource value: 0x7f0a0056
			public const int detailListItemHeaderLayout = 2131361878;
			
			// aapt resource value: 0x7f0a0057
			public const int detailListItemIcon = 2131361879;
			
			// aapt resource value: 0x7f0a0058
			public const int detailListItemIndicatorImage = 2131361880;
			
			// aapt resource value: 0x7f0a0059
			public const int detailListItemLayout = 2131361881;
			
			// aapt resource value: 0x7f0a005a
			public const int detailListItemSectionHeader = 2131361882;
			
			// aapt resource value: 0x7f0a005b
			public const int detailListItemSectionHeaderIcon = 2131361883;
			
			// aapt resource value: 0x7f0a005c
			public const int detailListItemTextOneLine = 2131361884;
			
			// aapt resource value: 0x7f0a001a
			public const int detailListView = 2131361818;
			
			// aapt resource value: 0x7f0a0028
			public const int detailViewSectionHeader = 2131361832;
			
			// aapt resource value: 0x7f0a0027
			public const int detailViewSectionHeaderLayout = 2131361831;
			
			// aapt resource value: 0x7f0a0006
			public const int detailViewSectionHeaderLine = 2131361798;
			
			// aapt resource value: 0x7f0a005d
			public const int details_layout = 2131361885;
			
			// aapt resource value: 0x7f0a0001
			public const int details_progressBar = 2131361793;
			
			// aapt resource value: 0x7f0a001d
			public const int edit_search = 2131361821;
			
			// aapt resource value: 0x7f0a005e
			public const int event_detailActivity_listView = 2131361886;
			
			// aapt resource value: 0x7f0a005f
			public const int event_detail_progressBar = 2131361887;
			
			// aapt resource value: 0x7f0a0060
			public const int fragmentContainer_list_fragment = 2131361888;
			
			// aapt resource value: 0x7f0a002a
			public const int imageView_icon = 2131361834;
			
			// aapt resource value: 0x7f0a0004
			public const int imageView_icon_header = 2131361796;
			
			// aapt resource value: 0x7f0a0011
			public const int imageView_indicator = 2131361809;
			
			// aapt resource value: 0x7f0a0020
			public const int img_contact = 2131361824;
			
			// aapt resource value: 0x7f0a0003
			public const int layout = 2131361795;
			
			// aapt resource value: 0x7f0a003d
			public const int layout_note = 2131361853;
			
			// aapt resource value: 0x7f0a003e
			public const int layout_note_appointment = 2131361854;
			
			// aapt resource value: 0x7f0a0061
			public const int lin = 2131361889;
			
			// aapt resource value: 0x7f0a0007
			public const int linAllocLayout = 2131361799;
			
			// aapt resource value: 0x7f0a0002
			public const int linAllocSectionHeader = 2131361794;
			
			// aapt resource value: 0x7f0a0015
			public const int linearLayout1 = 2131361813;
			
			// aapt resource value: 0x7f0a0021
			public const int linearLayout2 = 2131361825;
			
			// aapt resource value: 0x7f0a0047
			public const int linearLayout_weekday = 2131361863;
			
			// aapt resource value: 0x7f0a0017
			public const int linear_circle = 2131361815;
			
			// aapt resource value: 0x7f0a0062
			public const int linear_note = 2131361890;
			
			// aapt resource value: 0x7f0a0063
			public const int list = 2131361891;
			
			// aapt resource value: 0x7f0a0064
			public const int listView = 2131361892;
			
			// aapt resource value: 0x7f0a000c
			public const int listView1 = 2131361804;
			
			// aapt resource value: 0x7f0a0065
			public const int listView_call = 2131361893;
			
			// aapt resource value: 0x7f0a0066
			public const int listView_event_detail = 2131361894;
			
			// aapt resource value: 0x7f0a0067
			public const int listview = 2131361895;
			
			// aapt resource value: 0x7f0a0068
			public const int listview_no_connection_relativeLayout = 2131361896;
			
			// aapt resource value: 0x7f0a0042
			public const int loginHeader = 2131361858;
			
			// aapt resource value: 0x7f0a0044
			public const int loginProgressBar = 2131361860;
			
			// aapt resource value: 0x7f0a0069
			public const int login_label = 2131361897;
			
			// aapt resource value: 0x7f0a0040
			public const int logoView = 2131361856;
			
			// aapt resource value: 0x7f0a0034
			public const int menuSpinner_calendarChoser = 2131361844;
			
			// aapt resource value: 0x7f0a0036
			public const int menuSpinner_colorChoser = 2131361846;
			
			// aapt resource value: 0x7f0a006a
			public const int mi_settings = 2131361898;
			
			// aapt resource value: 0x7f0a006b
			public const int no_connection = 2131361899;
			
			// aapt resource value: 0x7f0a003c
			public const int no_connection_layout = 2131361852;
			
			// aapt resource value: 0x7f0a006c
			public const int note = 2131361900;
			
			// aapt resource value: 0x7f0a006d
			public const int pager = 2131361901;
			
			// aapt resource value: 0x7f0a0031
			public const int pagerTabStrip = 2131361841;
			
			// aapt resource value: 0x7f0a006e
			public const int popup_note_text = 2131361902;
			
			// aapt resource value: 0x7f0a006f
			public const int progress = 2131361903;
			
			// aapt resource value: 0x7f0a003a
			public const int progressBar1 = 2131361850;
			
			// aapt resource value: 0x7f0a0019
			public const int progressBar_calendarFragment = 2131361817;
			
			// aapt resource value: 0x7f0a0070
			public const int progressBar_contact = 2131361904;
			
			// aapt resource value: 0x7f0a001c
			public const int progressBar_contactDetail = 2131361820;
			
			// aapt resource value: 0x7f0a0071
			public const int progressBar_event_detail = 2131361905;
			
			// aapt resource value: 0x7f0a0030
			public const int progressBar_loadCalendar = 2131361840;
			
			// aapt resource value: 0x7f0a0072
			public const int progress_bar = 2131361906;
			
			// aapt resource value: 0x7f0a0073
			public const int relativeLayout_no_connection = 2131361907;
			
			// aapt resource value: 0x7f0a0074
			public const int reload = 2131361908;
			
			// aapt resource value: 0x7f0a0029
			public const int rl_layout = 2131361833;
			
			// aapt resource value: 0x7f0a0046
			public const int saveLogin = 2131361862;
			
			// aapt resource value: 0x7f0a0005
			public const int sectionHeader = 2131361797;
			
			// aapt resource value: 0x7f0a0075
			public const int section_header = 2131361909;
			
			// aapt resource value: 0x7f0a0076
			public const int section_header_icon = 2131361910;
			
			// aapt resource value: 0x7f0a0077
			public const int settings_progressBar = 2131361911;
			
			// aapt resource value: 0x7f0a0078
			public const int sign_in_progress_bar = 2131361912;
			
			// aapt resource value: 0x7f0a0079
			public const int spinner_colorChoser = 2131361913;
			
			// aapt resource value: 0x7f0a007a
			public const int spinner_text = 2131361914;
			
			// aapt resource value: 0x7f0a007b
			public const int state = 2131361915;
			
			// aapt resource value: 0x7f0a001b
			public const int tableLayout = 2131361819;
			
			// aapt resource value: 0x7f0a002b
			public const int textOneLine = 2131361835;
			
			// aapt resource value: 0x7f0a0016
			public const int textView1 = 2131361814;
			
			// aapt resource value: 0x7f0a000b
			public const int textView_listEntry = 2131361803;
			
			// aapt resource value: 0x7f0a0048
			public const int textView_weekday = 2131361864;
			
			// aapt resource value: 0x7f0a0043
			public const int textfield_password = 2131361859;
			
			// aapt resource value: 0x7f0a0041
			public const int textfield_username = 2131361857;
			
			// aapt resource value: 0x7f0a007c
			public const int tickets_for_booking_listView = 2131361916;
			
			// aapt resource value: 0x7f0a007d
			public const int title = 2131361917;
			
			// aapt resource value: 0x7f0a000a
			public const int tv_status = 2131361802;
			
			// aapt resource value: 0x7f0a002c
			public const int twoLineListItemLayout = 2131361836;
			
			// aapt resource value: 0x7f0a0008
			public const int tx_allocation_count = 2131361800;
			
			// aapt resource value: 0x7f0a0009
			public const int tx_allocation_name = 2131361801;
			
			// aapt resource value: 0x7f0a0013
			public const int tx_booking_date = 2131361811;
			
			// aapt resource value: 0x7f0a0012
			public const int tx_booking_name = 2131361810;
			
			// aapt resource value: 0x7f0a0014
			public const int tx_booking_state = 2131361812;
			
			// aapt resource value: 0x7f0a007e
			public const int tx_calendarChoser = 2131361918;
			
			// aapt resource value: 0x7f0a0023
			public const int tx_contact_details = 2131361827;
			
			// aapt resource value: 0x7f0a0022
			public const int tx_contact_name = 2131361826;
			
			// aapt resource value: 0x7f0a007f
			public const int tx_count = 2131361919;
			
			// aapt resource value: 0x7f0a0026
			public const int tx_message = 2131361830;
			
			// aapt resource value: 0x7f0a0080
			public const int tx_name = 2131361920;
			
			// aapt resource value: 0x7f0a0024
			public const int tx_note = 2131361828;
			
			// aapt resource value: 0x7f0a003f
			public const int tx_note_appointment = 2131361855;
			
			// aapt resource value: 0x7f0a0081
			public const int tx_password = 2131361921;
			
			// aapt resource value: 0x7f0a0033
			public const int tx_title_cal = 2131361843;
			
			// aapt resource value: 0x7f0a0082
			public const int tx_title_calendar = 2131361922;
			
			// aapt resource value: 0x7f0a0035
			public const int tx_title_color = 2131361845;
			
			// aapt resource value: 0x7f0a0083
			public const int tx_title_date = 2131361923;
			
			// aapt resource value: 0x7f0a0037
			public const int tx_title_date_picker = 2131361847;
			
			// aapt resource value: 0x7f0a0039
			public const int tx_title_update_calendar = 2131361849;
			
			// aapt resource value: 0x7f0a0084
			public const int tx_username = 2131361924;
			
			// aapt resource value: 0x7f0a003b
			public const int tx_version = 2131361851;
			
			// aapt resource value: 0x7f0a0085
			public const int txt_eventNote = 2131361925;
			
			// aapt resource value: 0x7f0a002f
			public const int viewPager = 2131361839;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
		public partial class Layout
		{
			
			// aapt resource value: 0x7f03001b
			public const int _03_calendar_layout = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int _05_contact_layout = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int _08_event_detail_holder_layout = 2130903069;
			
			// aapt resource value: 0x7f030000
			public const int AllocationListLayout = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int AllocationListRow = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int AppointmentListEntry = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int AppointmentListView = 2130903043;
			
			// aapt resource value: 0x7f03001e
			public const int booking_holder = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int booking_list_item = 2130903071;
			
			// aapt resource value: 0x7f030004
			public const int BookingDetailsViewPagerLayout = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int BookingsOfEventListRow = 2130903045;
			
			// aapt resource value: 0x7f030020
			public const int CalendarChoserListRow = 2130903072;
			
			// aapt resource value: 0x7f030006
			public const int CalendarEntryVertical = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int CalendarFragmentLayout = 2130903047;
			
			// aapt resource value: 0x7f030021
			public const int call_dialog = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int contact_details = 2130903074;
			
			// aapt resource value: 0x7f030008
			public const int ContactDetailsLayout = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int ContactListLayout = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int ContactListRow = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int Custom_Note_Dialog = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int Custom_Phone_Dialog = 2130903052;
			
			// aapt resource value: 0x7f030023
			public const int detail_list_item = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int detail_list_item_no_arrow = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int detail_list_item_value_grey = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int detail_list_item_value_grey_old = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int detail_view = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int detail_view_item = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int detail_view_item_dark = 2130903081;
			
			// aapt resource value: 0x7f03000d
			public const int DetailListViewLayout = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int DetailViewListRow = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int DetailViewListRow_olderVersion = 2130903055;
			
			// aapt resource value: 0x7f03002a
			public const int DetailViewListRow_small = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int EventDetailActivity = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int EventNoteDialogFragment = 2130903084;
			
			// aapt resource value: 0x7f030010
			public const int flyout_container = 2130903056;
			
			// aapt resource value: 0x7f03002d
			public const int LoginActivity = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int MainFragmentHolderActivity = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int MainLayout = 2130903087;
			
			// aapt resource value: 0x7f030011
			public const int MainViewPagerLayout = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int MainViewPagerLayout_old_android = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int MenuLayout = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int no_connection_layout = 2130903060;
			
			// aapt resource value: 0x7f030030
			public const int note_dialog = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int person_list_prospector = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int popup_text_field = 2130903090;
			
			// aapt resource value: 0x7f030015
			public const int rx_balloon_bottom = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int rx_balloon_top = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int Rx_Login_Layout = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int rx_menu_listview_entry = 2130903064;
			
			// aapt resource value: 0x7f030033
			public const int settings_choser_element = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int settings_view = 2130903092;
			
			// aapt resource value: 0x7f030019
			public const int spinner = 2130903065;
			
			// aapt resource value: 0x7f030035
			public const int tickets_for_booking_list_item = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int tickets_for_booking_list_view = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int TwoLineListItem = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int TwoLineListItemLight = 2130903096;
			
			// aapt resource value: 0x7f03001a
			public const int WeekdayEntry = 2130903066;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
		public partial class Menu
		{
			
			// aapt resource value: 0x7f090003
			public const int contact_details_actions = 2131296259;
			
			// aapt resource value: 0x7f090004
			public const int main_fragment_holder_activity_menu = 2131296260;
			
			// aapt resource value: 0x7f090000
			public const int menu_contact = 2131296256;
			
			// aapt resource value: 0x7f090001
			public const int menu_contact_without_note = 2131296257;
			
			// aapt resource value: 0x7f090002
			public const int menu_search = 2131296258;
			
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu()
			{
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
		public partial class String
		{
			
			// aapt resource value: 0x7f070000
			public const int ActionBarTitle = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int ApplicationName = 2131165185;
			
			// aapt resource value: 0x7f070004
			public const int Hello = 2131165188;
			
			// aapt resource value: 0x7f070008
			public const int appointment = 2131165192;
			
			// aapt resource value: 0x7f07000c
			public const int call = 2131165196;
			
			// aapt resource value: 0x7f070007
			public const int contactDetails = 2131165191;
			
			// aapt resource value: 0x7f07000b
			public const int email = 2131165195;
			
			// aapt resource value: 0x7f070002
			public const int no_connection = 2131165186;
			
			// aapt resource value: 0x7f070009
			public const int note = 2131165193;
			
			// aapt resource value: 0x7f070003
			public const int saveLogin = 2131165187;
			
			// aapt resource value: 0x7f070005
			public const int settings = 2131165189;
			
			// aapt resource value: 0x7f070006
			public const int update = 2131165190;
			
			// aapt resource value: 0x7f07000a
			public const int website = 2131165194;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
		public partial class Style
		{
			
			// aapt resource value: 0x7f06001d
			public const int AppTheme = 2131099677;
			
			// aapt resource value: 0x7f06001e
			public const int AppTheme_Dialog = 2131099678;
			
			// aapt resource value: 0x7f06001f
			public const int AppTheme_Holo = 2131099679;
			
			// aapt resource value: 0x7f060020
			public const int AppTheme_Light = 2131099680;
			
			// aapt resource value: 0x7f060021
			public const int AppThemeLight = 2131099681;
			
			// aapt resource value: 0x7f060022
			public const int CustomDialog = 2131099682;
			
			// aapt resource value: 0x7f06001a
			public const int CutomDialog = 2131099674;
			
			// aapt resource value: 0x7f060023
			public const int Dialog = 2131099683;
			
			// aapt resource value: 0x7f060024
			public const int MyDialog_small = 2131099684;
			
			// aapt resource value: 0x7f060025
			public const int MyTheme = 2131099685;
			
			// aapt resource value: 0x7f060026
			public const int MyTheme_small = 2131099686;
			
			// aapt resource value: 0x7f060027
			public const int Widget_Sherlock_Light_ActionBar_Solid = 2131099687;
			
			// aapt resource value: 0x7f060028
			public const int Widget_Sherlock_Light_ActionBar_Solid_Inverse = 2131099688;
			
			// aapt resource value: 0x7f060017
			public const int rxActionBar = 2131099671;
			
			// aapt resource value: 0x7f060016
			public const int rxActionBar_Text = 2131099670;
			
			// aapt resource value: 0x7f060018
			public const int rxActionBarTabs = 2131099672;
			
			// aapt resource value: 0x7f060000
			public const int rxButton_Default = 2131099648;
			
			// aapt resource value: 0x7f060002
			public const int rxButton_Default_Login = 2131099650;
			
			// aapt resource value: 0x7f060001
			public const int rxButton_Default_Orange = 2131099649;
			
			// aapt resource value: 0x7f060003
			public const int rxButton_Default_White = 2131099651;
			
			// aapt resource value: 0x7f060015
			public const int rxCustomTabPageIndicator = 2131099669;
			
			// aapt resource value: 0x7f060014
			public const int rxDefaultAlertDialog = 2131099668;
			
			// aapt resource value: 0x7f060019
			public const int rxDetailViewHeader = 2131099673;
			
			// aapt resource value: 0x7f060004
			public const int rxEditText = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int rxEditText_Login = 2131099653;
			
			// aapt resource value: 0x7f060008
			public const int rxH1 = 2131099656;
			
			// aapt resource value: 0x7f060009
			public const int rxH1_center = 2131099657;
			
			// aapt resource value: 0x7f06000a
			public const int rxH2 = 2131099658;
			
			// aapt resource value: 0x7f06000b
			public const int rxH2_center = 2131099659;
			
			// aapt resource value: 0x7f06000c
			public const int rxH3 = 2131099660;
			
			// aapt resource value: 0x7f06000d
			public const int rxH3_center = 2131099661;
			
			// aapt resource value: 0x7f06000e
			public const int rxListView = 2131099662;
			
			// aapt resource value: 0x7f060010
			public const int rxOrangeListView = 2131099664;
			
			// aapt resource value: 0x7f060011
			public const int rxOrangeRoundedListView = 2131099665;
			
			// aapt resource value: 0x7f060012
			public const int rxOrangeRoundedListViewNoPadding = 2131099666;
			
			// aapt resource value: 0x7f060006
			public const int rxRoundedGrayBackground = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int rxRoundedGrayBackgroundNoPadding = 2131099655;
			
			// aapt resource value: 0x7f06001c
			public const int rxThemeMin = 2131099676;
			
			// aapt resource value: 0x7f06000f
			public const int rxTransparentListView = 2131099663;
			
			// aapt resource value: 0x7f060013
			public const int rxTransparentRoundedListView = 2131099667;
			
			// aapt resource value: 0x7f06001b
			public const int rxtheme = 2131099675;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591
