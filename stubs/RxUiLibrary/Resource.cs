// Stand-in for the resource ids of the maker's UI library (rx.ui.library), which is not here:
// exactly the fields the app's Resource.designer.cs UpdateIdValues assigns; it sets them to the
// app's ids when the device starts the app.

namespace rx.ui.library
{
    public partial class Resource
    {
        public partial class Animation
        {
            public static int slide_in_right;
            public static int slide_out_right;
        }

        public partial class Color
        {
            public static int aqua;
            public static int black;
            public static int blue;
            public static int darkgray;
            public static int fuchsia;
            public static int gray;
            public static int green;
            public static int lightgray;
            public static int lightorange;
            public static int lime;
            public static int maroon;
            public static int navy;
            public static int olive;
            public static int orange;
            public static int purple;
            public static int red;
            public static int silver;
            public static int teal;
            public static int white;
            public static int yellow;
        }

        public partial class Drawable
        {
            public static int blase_klein;
            public static int blase_klein_oben;
            public static int default_actionbar_bg;
            public static int default_button_orange_selector;
            public static int ic_action_about_orange;
            public static int ic_action_about_white;
            public static int ic_action_attachmen_dark;
            public static int ic_action_attachment;
            public static int ic_action_attachment_dark;
            public static int ic_action_bestuhlung_orange;
            public static int ic_action_bestuhlung_white;
            public static int ic_action_call_dark;
            public static int ic_action_call_light;
            public static int ic_action_call_orange;
            public static int ic_action_call_orange2;
            public static int ic_action_call_white;
            public static int ic_action_chat_orange;
            public static int ic_action_chat_white;
            public static int ic_action_dock_orange;
            public static int ic_action_email_dark;
            public static int ic_action_email_light;
            public static int ic_action_event_dark;
            public static int ic_action_event_light;
            public static int ic_action_go_to_today;
            public static int ic_action_group;
            public static int ic_action_group_orange;
            public static int ic_action_group_white;
            public static int ic_action_labels_orange;
            public static int ic_action_labels_white;
            public static int ic_action_new;
            public static int ic_action_next_item;
            public static int ic_action_package;
            public static int ic_action_person_dark;
            public static int ic_action_person_light;
            public static int ic_action_person_orange;
            public static int ic_action_person_white;
            public static int ic_action_raeume_orange;
            public static int ic_action_raeume_white;
            public static int ic_action_refresh;
            public static int ic_action_refresh_light;
            public static int ic_action_ressourcen_orange;
            public static int ic_action_ressourcen_white;
            public static int ic_action_search_light;
            public static int ic_action_settings;
            public static int ic_action_storage_orange;
            public static int ic_action_web_site_dark;
            public static int ic_action_web_site_light;
            public static int ic_action_web_site_orange;
            public static int ic_action_web_site_white;
            public static int Icon;
            public static int layoutFrame;
            public static int listview_selection;
            public static int listview_selector;
            public static int listview_selector_transparent;
            public static int login_button_orange_selector;
            public static int login_field;
            public static int rounded_gray_background;
            public static int rounded_gray_background_no_padding;
            public static int tab_indicator;
            public static int tab_selected_example;
            public static int tab_selected_focused_example;
            public static int tab_selected_pressed_example;
            public static int tab_unselected_example;
            public static int tab_unselected_focused_example;
            public static int tab_unselected_pressed_example;
            public static int tapete;
        }

        public partial class Id
        {
            public static int layout_note;
            public static int layout_note_appointment;
            public static int no_connection_layout;
            public static int textView1;
            public static int tx_note;
            public static int tx_note_appointment;
        }

        public partial class Layout
        {
            public static int no_connection_layout;
            public static int rx_balloon_bottom;
            public static int rx_balloon_top;
            public static int rx_menu_listview_entry;
        }

        public partial class String
        {
            public static int ActionBarTitle;
            public static int ApplicationName;
            public static int no_connection;
            public static int saveLogin;
        }

        public partial class Style
        {
            public static int CutomDialog;
            public static int rxActionBar;
            public static int rxActionBar_Text;
            public static int rxActionBarTabs;
            public static int rxButton_Default;
            public static int rxButton_Default_Login;
            public static int rxButton_Default_Orange;
            public static int rxButton_Default_White;
            public static int rxCustomTabPageIndicator;
            public static int rxDefaultAlertDialog;
            public static int rxDetailViewHeader;
            public static int rxEditText;
            public static int rxEditText_Login;
            public static int rxH1;
            public static int rxH1_center;
            public static int rxH2;
            public static int rxH2_center;
            public static int rxH3;
            public static int rxH3_center;
            public static int rxListView;
            public static int rxOrangeListView;
            public static int rxOrangeRoundedListView;
            public static int rxOrangeRoundedListViewNoPadding;
            public static int rxRoundedGrayBackground;
            public static int rxRoundedGrayBackgroundNoPadding;
            public static int rxThemeMin;
            public static int rxTransparentListView;
            public static int rxTransparentRoundedListView;
            public static int rxtheme;
        }
    }
}
