#pragma warning disable 1591

namespace PelmeTia {
	
	
	public partial class Resource {
		
		public class Array {
			
			// aapt resource value: 0x7f020000
			public const int notification_interval_entries = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int notification_interval_values = 2130837505;
			
			static Array() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array() {
			}
		}
		
		public class Color {
			
			// aapt resource value: 0x7f050000
			public const int accent_dark = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int collegeColorPrimary = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int colorPrimary = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int grey_300 = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int materialgrey_300 = 2131034116;
			
			// aapt resource value: 0x7f050005
			public const int side_nav_bar = 2131034117;
			
			// aapt resource value: 0x7f050006
			public const int websiteColor = 2131034118;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f070000
			public const int icon = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int ic_launcher = 2131165185;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f0b0000
			public const int abc_action_bar_title_item = 2131558400;
			
			// aapt resource value: 0x7f0b0001
			public const int abc_action_bar_up_container = 2131558401;
			
			// aapt resource value: 0x7f0b0002
			public const int abc_action_menu_item_layout = 2131558402;
			
			// aapt resource value: 0x7f0b0003
			public const int abc_action_menu_layout = 2131558403;
			
			// aapt resource value: 0x7f0b0004
			public const int abc_action_mode_bar = 2131558404;
			
			// aapt resource value: 0x7f0b0005
			public const int abc_action_mode_close_item_material = 2131558405;
			
			// aapt resource value: 0x7f0b0006
			public const int abc_activity_chooser_view = 2131558406;
			
			// aapt resource value: 0x7f0b0007
			public const int abc_activity_chooser_view_list_item = 2131558407;
			
			// aapt resource value: 0x7f0b0008
			public const int abc_alert_dialog_button_bar_material = 2131558408;
			
			// aapt resource value: 0x7f0b0009
			public const int abc_alert_dialog_material = 2131558409;
			
			// aapt resource value: 0x7f0b000a
			public const int abc_alert_dialog_title_material = 2131558410;
			
			// aapt resource value: 0x7f0b000b
			public const int abc_cascading_menu_item_layout = 2131558411;
			
			// aapt resource value: 0x7f0b000c
			public const int abc_dialog_title_material = 2131558412;
			
			// aapt resource value: 0x7f0b000d
			public const int abc_expanded_menu_layout = 2131558413;
			
			// aapt resource value: 0x7f0b000e
			public const int abc_list_menu_item_checkbox = 2131558414;
			
			// aapt resource value: 0x7f0b000f
			public const int abc_list_menu_item_icon = 2131558415;
			
			// aapt resource value: 0x7f0b0010
			public const int abc_list_menu_item_layout = 2131558416;
			
			// aapt resource value: 0x7f0b0011
			public const int abc_list_menu_item_radio = 2131558417;
			
			// aapt resource value: 0x7f0b0012
			public const int abc_popup_menu_header_item_layout = 2131558418;
			
			// aapt resource value: 0x7f0b0013
			public const int abc_popup_menu_item_layout = 2131558419;
			
			// aapt resource value: 0x7f0b0014
			public const int abc_screen_content_include = 2131558420;
			
			// aapt resource value: 0x7f0b0015
			public const int abc_screen_simple = 2131558421;
			
			// aapt resource value: 0x7f0b0016
			public const int abc_screen_simple_overlay_action_mode = 2131558422;
			
			// aapt resource value: 0x7f0b0017
			public const int abc_screen_toolbar = 2131558423;
			
			// aapt resource value: 0x7f0b0018
			public const int abc_search_dropdown_item_icons_2line = 2131558424;
			
			// aapt resource value: 0x7f0b0019
			public const int abc_search_view = 2131558425;
			
			// aapt resource value: 0x7f0b001a
			public const int abc_select_dialog_material = 2131558426;
			
			// aapt resource value: 0x7f0b001b
			public const int abc_tooltip = 2131558427;
			
			// aapt resource value: 0x7f0b001c
			public const int activity_main = 2131558428;
			
			// aapt resource value: 0x7f0d0094
			public const int activity_video_player = 2131558548;
			
			// aapt resource value: 0x7f0d0095
			public const int ad_messenger_update = 2131558549;
			
			// aapt resource value: 0x7f0b001d
			public const int apkupdate = 2131558429;
			
			// aapt resource value: 0x7f0d0096
			public const int author_popular_view = 2131558550;
			
			// aapt resource value: 0x7f0b001e
			public const int author_profile = 2131558430;
			
			// aapt resource value: 0x7f0b001f
			public const int bb_bottom_bar_item_container = 2131558431;
			
			// aapt resource value: 0x7f0b0020
			public const int bb_bottom_bar_item_container_tablet = 2131558432;
			
			// aapt resource value: 0x7f0b0021
			public const int bb_bottom_bar_item_fixed = 2131558433;
			
			// aapt resource value: 0x7f0b0022
			public const int bb_bottom_bar_item_fixed_tablet = 2131558434;
			
			// aapt resource value: 0x7f0b0023
			public const int bb_bottom_bar_item_shifting = 2131558435;
			
			// aapt resource value: 0x7f0d0097
			public const int BottomSheetArticle = 2131558551;
			
			// aapt resource value: 0x7f0b0024
			public const int browser_actions_context_menu_page = 2131558436;
			
			// aapt resource value: 0x7f0b0025
			public const int browser_actions_context_menu_row = 2131558437;
			
			// aapt resource value: 0x7f0b0026
			public const int carousel_item = 2131558438;
			
			// aapt resource value: 0x7f0d0098
			public const int CategoryWiseArticles = 2131558552;
			
			// aapt resource value: 0x7f0b0027
			public const int category_articles = 2131558439;
			
			// aapt resource value: 0x7f0d0099
			public const int ContentListSwipe = 2131558553;
			
			// aapt resource value: 0x7f0b0028
			public const int design_bottom_navigation_item = 2131558440;
			
			// aapt resource value: 0x7f0b0029
			public const int design_bottom_sheet_dialog = 2131558441;
			
			// aapt resource value: 0x7f0b002a
			public const int design_layout_snackbar = 2131558442;
			
			// aapt resource value: 0x7f0b002b
			public const int design_layout_snackbar_include = 2131558443;
			
			// aapt resource value: 0x7f0b002c
			public const int design_layout_tab_icon = 2131558444;
			
			// aapt resource value: 0x7f0b002d
			public const int design_layout_tab_text = 2131558445;
			
			// aapt resource value: 0x7f0b002e
			public const int design_menu_item_action_area = 2131558446;
			
			// aapt resource value: 0x7f0b002f
			public const int design_navigation_item = 2131558447;
			
			// aapt resource value: 0x7f0b0030
			public const int design_navigation_item_header = 2131558448;
			
			// aapt resource value: 0x7f0b0031
			public const int design_navigation_item_separator = 2131558449;
			
			// aapt resource value: 0x7f0b0032
			public const int design_navigation_item_subheader = 2131558450;
			
			// aapt resource value: 0x7f0b0033
			public const int design_navigation_menu = 2131558451;
			
			// aapt resource value: 0x7f0b0034
			public const int design_navigation_menu_item = 2131558452;
			
			// aapt resource value: 0x7f0b0035
			public const int design_text_input_password_icon = 2131558453;
			
			// aapt resource value: 0x7f0b0036
			public const int exo_playback_control_view = 2131558454;
			
			// aapt resource value: 0x7f0b0037
			public const int expand_button = 2131558455;
			
			// aapt resource value: 0x7f0b0038
			public const int feedback_dialog = 2131558456;
			
			// aapt resource value: 0x7f0d009a
			public const int footer_item = 2131558554;
			
			// aapt resource value: 0x7f0d009b
			public const int footer_view_progress = 2131558555;
			
			// aapt resource value: 0x7f0d009c
			public const int fragment_recent = 2131558556;
			
			// aapt resource value: 0x7f0b0039
			public const int general_webview = 2131558457;
			
			// aapt resource value: 0x7f0b003a
			public const int history_layout = 2131558458;
			
			// aapt resource value: 0x7f0d009d
			public const int HorizontalCreatorList = 2131558557;
			
			// aapt resource value: 0x7f0b003b
			public const int imageview_item = 2131558459;
			
			// aapt resource value: 0x7f0b003c
			public const int include_activity_main = 2131558460;
			
			// aapt resource value: 0x7f0b003d
			public const int input_method_extract_view = 2131558461;
			
			// aapt resource value: 0x7f0d009e
			public const int item_category = 2131558558;
			
			// aapt resource value: 0x7f0d009f
			public const int item_category_home = 2131558559;
			
			// aapt resource value: 0x7f0d00a0
			public const int item_creator_card = 2131558560;
			
			// aapt resource value: 0x7f0d00a1
			public const int item_end = 2131558561;
			
			// aapt resource value: 0x7f0d00a2
			public const int item_posts = 2131558562;
			
			// aapt resource value: 0x7f0d00a3
			public const int item_posts_with_author = 2131558563;
			
			// aapt resource value: 0x7f0d00a4
			public const int item_slider = 2131558564;
			
			// aapt resource value: 0x7f0d00a5
			public const int Last_HListViewDesign = 2131558565;
			
			// aapt resource value: 0x7f0d00a6
			public const int LayoutProgress = 2131558566;
			
			// aapt resource value: 0x7f0d00a7
			public const int Loading_Horizontal_List = 2131558567;
			
			// aapt resource value: 0x7f0b003e
			public const int mal_material_about_action_item = 2131558462;
			
			// aapt resource value: 0x7f0b003f
			public const int mal_material_about_activity = 2131558463;
			
			// aapt resource value: 0x7f0b0040
			public const int mal_material_about_fragment = 2131558464;
			
			// aapt resource value: 0x7f0b0041
			public const int mal_material_about_list_card = 2131558465;
			
			// aapt resource value: 0x7f0b0042
			public const int mal_material_about_title_item = 2131558466;
			
			// aapt resource value: 0x7f0b0043
			public const int mtrl_layout_snackbar = 2131558467;
			
			// aapt resource value: 0x7f0b0044
			public const int mtrl_layout_snackbar_include = 2131558468;
			
			// aapt resource value: 0x7f0b0045
			public const int nav_header = 2131558469;
			
			// aapt resource value: 0x7f0b0055
			public const int notifications_layout = 2131558485;
			
			// aapt resource value: 0x7f0b0046
			public const int notification_action = 2131558470;
			
			// aapt resource value: 0x7f0b0047
			public const int notification_action_tombstone = 2131558471;
			
			// aapt resource value: 0x7f0b0048
			public const int notification_media_action = 2131558472;
			
			// aapt resource value: 0x7f0b0049
			public const int notification_media_cancel_action = 2131558473;
			
			// aapt resource value: 0x7f0b004a
			public const int notification_template_big_media = 2131558474;
			
			// aapt resource value: 0x7f0b004b
			public const int notification_template_big_media_custom = 2131558475;
			
			// aapt resource value: 0x7f0b004c
			public const int notification_template_big_media_narrow = 2131558476;
			
			// aapt resource value: 0x7f0b004d
			public const int notification_template_big_media_narrow_custom = 2131558477;
			
			// aapt resource value: 0x7f0b004e
			public const int notification_template_custom_big = 2131558478;
			
			// aapt resource value: 0x7f0b004f
			public const int notification_template_icon_group = 2131558479;
			
			// aapt resource value: 0x7f0b0050
			public const int notification_template_lines_media = 2131558480;
			
			// aapt resource value: 0x7f0b0051
			public const int notification_template_media = 2131558481;
			
			// aapt resource value: 0x7f0b0052
			public const int notification_template_media_custom = 2131558482;
			
			// aapt resource value: 0x7f0b0053
			public const int notification_template_part_chronometer = 2131558483;
			
			// aapt resource value: 0x7f0b0054
			public const int notification_template_part_time = 2131558484;
			
			// aapt resource value: 0x7f0b0056
			public const int online_articleview = 2131558486;
			
			// aapt resource value: 0x7f0b0057
			public const int online_bottomsheet = 2131558487;
			
			// aapt resource value: 0x7f0b0058
			public const int online_category = 2131558488;
			
			// aapt resource value: 0x7f0b0059
			public const int online_favourite = 2131558489;
			
			// aapt resource value: 0x7f0b005a
			public const int online_mostviewed = 2131558490;
			
			// aapt resource value: 0x7f0b005b
			public const int online_recent = 2131558491;
			
			// aapt resource value: 0x7f0b005c
			public const int online_search = 2131558492;
			
			// aapt resource value: 0x7f0b005d
			public const int preference = 2131558493;
			
			// aapt resource value: 0x7f0b005e
			public const int preference_category = 2131558494;
			
			// aapt resource value: 0x7f0b005f
			public const int preference_category_material = 2131558495;
			
			// aapt resource value: 0x7f0b0060
			public const int preference_dialog_edittext = 2131558496;
			
			// aapt resource value: 0x7f0b0061
			public const int preference_dropdown = 2131558497;
			
			// aapt resource value: 0x7f0b0062
			public const int preference_dropdown_material = 2131558498;
			
			// aapt resource value: 0x7f0b0063
			public const int preference_information = 2131558499;
			
			// aapt resource value: 0x7f0b0064
			public const int preference_information_material = 2131558500;
			
			// aapt resource value: 0x7f0b0065
			public const int preference_list_fragment = 2131558501;
			
			// aapt resource value: 0x7f0b0066
			public const int preference_material = 2131558502;
			
			// aapt resource value: 0x7f0b0067
			public const int preference_recyclerview = 2131558503;
			
			// aapt resource value: 0x7f0b0068
			public const int preference_widget_checkbox = 2131558504;
			
			// aapt resource value: 0x7f0b0069
			public const int preference_widget_seekbar = 2131558505;
			
			// aapt resource value: 0x7f0b006a
			public const int preference_widget_seekbar_material = 2131558506;
			
			// aapt resource value: 0x7f0b006b
			public const int preference_widget_switch = 2131558507;
			
			// aapt resource value: 0x7f0b006c
			public const int preference_widget_switch_compat = 2131558508;
			
			// aapt resource value: 0x7f0b006d
			public const int rating_dialog = 2131558509;
			
			// aapt resource value: 0x7f0b006e
			public const int recyclerview_toolbar = 2131558510;
			
			// aapt resource value: 0x7f0d00a8
			public const int RecyclerWithProgress = 2131558568;
			
			// aapt resource value: 0x7f0b006f
			public const int row_app = 2131558511;
			
			// aapt resource value: 0x7f0b0070
			public const int row_category = 2131558512;
			
			// aapt resource value: 0x7f0b0071
			public const int row_creator = 2131558513;
			
			// aapt resource value: 0x7f0b0072
			public const int row_favorite_history = 2131558514;
			
			// aapt resource value: 0x7f0d00a9
			public const int row_history = 2131558569;
			
			// aapt resource value: 0x7f0b0073
			public const int row_notification = 2131558515;
			
			// aapt resource value: 0x7f0b0074
			public const int row_online = 2131558516;
			
			// aapt resource value: 0x7f0b0075
			public const int row_online_author = 2131558517;
			
			// aapt resource value: 0x7f0b0076
			public const int row_online_new = 2131558518;
			
			// aapt resource value: 0x7f0b0077
			public const int row_progress = 2131558519;
			
			// aapt resource value: 0x7f0b0078
			public const int row_recyclerview_standalone = 2131558520;
			
			// aapt resource value: 0x7f0b0079
			public const int row_recyclerview_with_card = 2131558521;
			
			// aapt resource value: 0x7f0b007a
			public const int row_video_large = 2131558522;
			
			// aapt resource value: 0x7f0b007b
			public const int row_viewpager = 2131558523;
			
			// aapt resource value: 0x7f0b007c
			public const int row_viewpager_enhanced = 2131558524;
			
			// aapt resource value: 0x7f0d00aa
			public const int SearchArticle = 2131558570;
			
			// aapt resource value: 0x7f0b007d
			public const int search_result_list_layout = 2131558525;
			
			// aapt resource value: 0x7f0d00ab
			public const int search_video = 2131558571;
			
			// aapt resource value: 0x7f0b007e
			public const int search_view = 2131558526;
			
			// aapt resource value: 0x7f0b007f
			public const int select_dialog_item_material = 2131558527;
			
			// aapt resource value: 0x7f0b0080
			public const int select_dialog_multichoice_material = 2131558528;
			
			// aapt resource value: 0x7f0b0081
			public const int select_dialog_singlechoice_material = 2131558529;
			
			// aapt resource value: 0x7f0b0082
			public const int settings = 2131558530;
			
			// aapt resource value: 0x7f0d00ac
			public const int shareapp = 2131558572;
			
			// aapt resource value: 0x7f0b0083
			public const int share_app_layout = 2131558531;
			
			// aapt resource value: 0x7f0b0084
			public const int snippet_card_brand = 2131558532;
			
			// aapt resource value: 0x7f0b0085
			public const int snippet_card_brand_activity = 2131558533;
			
			// aapt resource value: 0x7f0b0086
			public const int snippet_card_creator = 2131558534;
			
			// aapt resource value: 0x7f0b0087
			public const int snippet_card_feed = 2131558535;
			
			// aapt resource value: 0x7f0b0088
			public const int snippet_card_feed_compact = 2131558536;
			
			// aapt resource value: 0x7f0b0089
			public const int snippet_card_feed_wide = 2131558537;
			
			// aapt resource value: 0x7f0b008a
			public const int snippet_card_last = 2131558538;
			
			// aapt resource value: 0x7f0b008b
			public const int snippet_card_slide = 2131558539;
			
			// aapt resource value: 0x7f0b008c
			public const int snippet_card_video = 2131558540;
			
			// aapt resource value: 0x7f0b008d
			public const int snippet_card_video_compact = 2131558541;
			
			// aapt resource value: 0x7f0b008e
			public const int splash = 2131558542;
			
			// aapt resource value: 0x7f0b008f
			public const int suggest_item = 2131558543;
			
			// aapt resource value: 0x7f0b0090
			public const int support_simple_spinner_dropdown_item = 2131558544;
			
			// aapt resource value: 0x7f0b0091
			public const int t_layout = 2131558545;
			
			// aapt resource value: 0x7f0d00ad
			public const int videobottomsheet = 2131558573;
			
			// aapt resource value: 0x7f0b0092
			public const int video_bottomsheet = 2131558546;
			
			// aapt resource value: 0x7f0b0093
			public const int video_player = 2131558547;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Menu {
			
			// aapt resource value: 0x7f0e0000
			public const int article_view = 2131623936;
			
			// aapt resource value: 0x7f0e000a
			public const int bookmark_single_options_video = 2131623946;
			
			// aapt resource value: 0x7f0e0001
			public const int drawer_menu = 2131623937;
			
			// aapt resource value: 0x7f0e0002
			public const int fab_main = 2131623938;
			
			// aapt resource value: 0x7f0e0003
			public const int favorite_popup_menu = 2131623939;
			
			// aapt resource value: 0x7f0e0004
			public const int favorite_popup_menu_video = 2131623940;
			
			// aapt resource value: 0x7f0e0005
			public const int history_action = 2131623941;
			
			// aapt resource value: 0x7f0e0006
			public const int main_action = 2131623942;
			
			// aapt resource value: 0x7f0e0007
			public const int main_action_new = 2131623943;
			
			// aapt resource value: 0x7f0e000b
			public const int news_single_options = 2131623947;
			
			// aapt resource value: 0x7f0e0008
			public const int notifications_action = 2131623944;
			
			// aapt resource value: 0x7f0e0009
			public const int search_action = 2131623945;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public class Mipmap {
			
			// aapt resource value: 0x7f100000
			public const int ic_launcher = 2131689472;
			
			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f120000
			public const int abc_action_bar_home_description = 2131755008;
			
			// aapt resource value: 0x7f120001
			public const int abc_action_bar_up_description = 2131755009;
			
			// aapt resource value: 0x7f120002
			public const int abc_action_menu_overflow_description = 2131755010;
			
			// aapt resource value: 0x7f120003
			public const int abc_action_mode_done = 2131755011;
			
			// aapt resource value: 0x7f120005
			public const int abc_activitychooserview_choose_application = 2131755013;
			
			// aapt resource value: 0x7f120004
			public const int abc_activity_chooser_view_see_all = 2131755012;
			
			// aapt resource value: 0x7f120006
			public const int abc_capital_off = 2131755014;
			
			// aapt resource value: 0x7f120007
			public const int abc_capital_on = 2131755015;
			
			// aapt resource value: 0x7f120008
			public const int abc_font_family_body_1_material = 2131755016;
			
			// aapt resource value: 0x7f120009
			public const int abc_font_family_body_2_material = 2131755017;
			
			// aapt resource value: 0x7f12000a
			public const int abc_font_family_button_material = 2131755018;
			
			// aapt resource value: 0x7f12000b
			public const int abc_font_family_caption_material = 2131755019;
			
			// aapt resource value: 0x7f12000c
			public const int abc_font_family_display_1_material = 2131755020;
			
			// aapt resource value: 0x7f12000d
			public const int abc_font_family_display_2_material = 2131755021;
			
			// aapt resource value: 0x7f12000e
			public const int abc_font_family_display_3_material = 2131755022;
			
			// aapt resource value: 0x7f12000f
			public const int abc_font_family_display_4_material = 2131755023;
			
			// aapt resource value: 0x7f120010
			public const int abc_font_family_headline_material = 2131755024;
			
			// aapt resource value: 0x7f120011
			public const int abc_font_family_menu_material = 2131755025;
			
			// aapt resource value: 0x7f120012
			public const int abc_font_family_subhead_material = 2131755026;
			
			// aapt resource value: 0x7f120013
			public const int abc_font_family_title_material = 2131755027;
			
			// aapt resource value: 0x7f120014
			public const int abc_menu_alt_shortcut_label = 2131755028;
			
			// aapt resource value: 0x7f120015
			public const int abc_menu_ctrl_shortcut_label = 2131755029;
			
			// aapt resource value: 0x7f120016
			public const int abc_menu_delete_shortcut_label = 2131755030;
			
			// aapt resource value: 0x7f120017
			public const int abc_menu_enter_shortcut_label = 2131755031;
			
			// aapt resource value: 0x7f120018
			public const int abc_menu_function_shortcut_label = 2131755032;
			
			// aapt resource value: 0x7f120019
			public const int abc_menu_meta_shortcut_label = 2131755033;
			
			// aapt resource value: 0x7f12001a
			public const int abc_menu_shift_shortcut_label = 2131755034;
			
			// aapt resource value: 0x7f12001b
			public const int abc_menu_space_shortcut_label = 2131755035;
			
			// aapt resource value: 0x7f12001c
			public const int abc_menu_sym_shortcut_label = 2131755036;
			
			// aapt resource value: 0x7f12001d
			public const int abc_prepend_shortcut_label = 2131755037;
			
			// aapt resource value: 0x7f12001e
			public const int abc_search_hint = 2131755038;
			
			// aapt resource value: 0x7f12001f
			public const int abc_searchview_description_clear = 2131755039;
			
			// aapt resource value: 0x7f120020
			public const int abc_searchview_description_query = 2131755040;
			
			// aapt resource value: 0x7f120021
			public const int abc_searchview_description_search = 2131755041;
			
			// aapt resource value: 0x7f120022
			public const int abc_searchview_description_submit = 2131755042;
			
			// aapt resource value: 0x7f120023
			public const int abc_searchview_description_voice = 2131755043;
			
			// aapt resource value: 0x7f120024
			public const int abc_shareactionprovider_share_with = 2131755044;
			
			// aapt resource value: 0x7f120025
			public const int abc_shareactionprovider_share_with_application = 2131755045;
			
			// aapt resource value: 0x7f120026
			public const int abc_toolbar_collapse_description = 2131755046;
			
			// aapt resource value: 0x7f120027
			public const int action_settings = 2131755047;
			
			// aapt resource value: 0x7f120028
			public const int ads_app_id = 2131755048;
			
			// aapt resource value: 0x7f120029
			public const int ads_test_device_id = 2131755049;
			
			// aapt resource value: 0x7f10007b
			public const int api_base_url = 2131755131;
			
			// aapt resource value: 0x7f12002b
			public const int appbar_scrolling_view_behavior = 2131755051;
			
			// aapt resource value: 0x7f12002a
			public const int app_name = 2131755050;
			
			// aapt resource value: 0x7f12002c
			public const int articlebycategory_banner = 2131755052;
			
			// aapt resource value: 0x7f12002d
			public const int articleview_banner = 2131755053;
			
			// aapt resource value: 0x7f12002e
			public const int articleview_interstitial = 2131755054;
			
			// aapt resource value: 0x7f12002f
			public const int author_banner = 2131755055;
			
			// aapt resource value: 0x7f120030
			public const int bottom_sheet_behavior = 2131755056;
			
			// aapt resource value: 0x7f120031
			public const int categories_banner = 2131755057;
			
			// aapt resource value: 0x7f120032
			public const int character_counter_content_description = 2131755058;
			
			// aapt resource value: 0x7f120033
			public const int character_counter_pattern = 2131755059;
			
			// aapt resource value: 0x7f120035
			public const int common_google_play_services_enable_button = 2131755061;
			
			// aapt resource value: 0x7f120036
			public const int common_google_play_services_enable_text = 2131755062;
			
			// aapt resource value: 0x7f120037
			public const int common_google_play_services_enable_title = 2131755063;
			
			// aapt resource value: 0x7f120038
			public const int common_google_play_services_install_button = 2131755064;
			
			// aapt resource value: 0x7f120039
			public const int common_google_play_services_install_text = 2131755065;
			
			// aapt resource value: 0x7f12003a
			public const int common_google_play_services_install_title = 2131755066;
			
			// aapt resource value: 0x7f12003b
			public const int common_google_play_services_notification_ticker = 2131755067;
			
			// aapt resource value: 0x7f12003c
			public const int common_google_play_services_unknown_issue = 2131755068;
			
			// aapt resource value: 0x7f12003d
			public const int common_google_play_services_unsupported_text = 2131755069;
			
			// aapt resource value: 0x7f12003e
			public const int common_google_play_services_update_button = 2131755070;
			
			// aapt resource value: 0x7f12003f
			public const int common_google_play_services_update_text = 2131755071;
			
			// aapt resource value: 0x7f120040
			public const int common_google_play_services_update_title = 2131755072;
			
			// aapt resource value: 0x7f120041
			public const int common_google_play_services_updating_text = 2131755073;
			
			// aapt resource value: 0x7f120042
			public const int common_google_play_services_wear_update_text = 2131755074;
			
			// aapt resource value: 0x7f120043
			public const int common_open_on_phone = 2131755075;
			
			// aapt resource value: 0x7f120044
			public const int common_signin_button_text = 2131755076;
			
			// aapt resource value: 0x7f120045
			public const int common_signin_button_text_long = 2131755077;
			
			// aapt resource value: 0x7f10007c
			public const int company_initial = 2131755132;
			
			// aapt resource value: 0x7f120034
			public const int com_crashlytics_android_build_id = 2131755060;
			
			// aapt resource value: 0x7f10007d
			public const int defaulttext = 2131755133;
			
			// aapt resource value: 0x7f120046
			public const int default_web_client_id = 2131755078;
			
			// aapt resource value: 0x7f120047
			public const int email = 2131755079;
			
			// aapt resource value: 0x7f120048
			public const int expand_button_title = 2131755080;
			
			// aapt resource value: 0x7f120049
			public const int fab_transformation_scrim_behavior = 2131755081;
			
			// aapt resource value: 0x7f12004a
			public const int fab_transformation_sheet_behavior = 2131755082;
			
			// aapt resource value: 0x7f12004b
			public const int favorite_banner = 2131755083;
			
			// aapt resource value: 0x7f12004c
			public const int fcm_fallback_notification_channel_label = 2131755084;
			
			// aapt resource value: 0x7f12004d
			public const int firebase_database_url = 2131755085;
			
			// aapt resource value: 0x7f12004e
			public const int freeware_banner = 2131755086;
			
			// aapt resource value: 0x7f12004f
			public const int gcm_defaultSenderId = 2131755087;
			
			// aapt resource value: 0x7f120050
			public const int google_api_key = 2131755088;
			
			// aapt resource value: 0x7f120051
			public const int google_app_id = 2131755089;
			
			// aapt resource value: 0x7f120052
			public const int google_crash_reporting_api_key = 2131755090;
			
			// aapt resource value: 0x7f120053
			public const int google_storage_bucket = 2131755091;
			
			// aapt resource value: 0x7f120054
			public const int hide_bottom_view_on_scroll_behavior = 2131755092;
			
			// aapt resource value: 0x7f120055
			public const int history_banner = 2131755093;
			
			// aapt resource value: 0x7f120056
			public const int library_name = 2131755094;
			
			// aapt resource value: 0x7f120057
			public const int license_apache2 = 2131755095;
			
			// aapt resource value: 0x7f120058
			public const int license_bsd = 2131755096;
			
			// aapt resource value: 0x7f120059
			public const int license_gpl = 2131755097;
			
			// aapt resource value: 0x7f12005a
			public const int license_mit = 2131755098;
			
			// aapt resource value: 0x7f12005b
			public const int mal_activity_exception = 2131755099;
			
			// aapt resource value: 0x7f12005c
			public const int mal_close = 2131755100;
			
			// aapt resource value: 0x7f12005d
			public const int mal_send_email = 2131755101;
			
			// aapt resource value: 0x7f12005e
			public const int mal_title_about = 2131755102;
			
			// aapt resource value: 0x7f12005f
			public const int mal_title_licenses = 2131755103;
			
			// aapt resource value: 0x7f120060
			public const int more_apps_banner = 2131755104;
			
			// aapt resource value: 0x7f120061
			public const int mtrl_chip_close_icon_content_description = 2131755105;
			
			// aapt resource value: 0x7f120062
			public const int notification_banner = 2131755106;
			
			// aapt resource value: 0x7f120063
			public const int password_toggle_content_description = 2131755107;
			
			// aapt resource value: 0x7f120064
			public const int path_password_eye = 2131755108;
			
			// aapt resource value: 0x7f120065
			public const int path_password_eye_mask_strike_through = 2131755109;
			
			// aapt resource value: 0x7f120066
			public const int path_password_eye_mask_visible = 2131755110;
			
			// aapt resource value: 0x7f120067
			public const int path_password_strike_through = 2131755111;
			
			// aapt resource value: 0x7f120068
			public const int s1 = 2131755112;
			
			// aapt resource value: 0x7f120069
			public const int s2 = 2131755113;
			
			// aapt resource value: 0x7f12006a
			public const int s3 = 2131755114;
			
			// aapt resource value: 0x7f12006b
			public const int s4 = 2131755115;
			
			// aapt resource value: 0x7f12006c
			public const int s5 = 2131755116;
			
			// aapt resource value: 0x7f12006d
			public const int s6 = 2131755117;
			
			// aapt resource value: 0x7f12006e
			public const int search_banner = 2131755118;
			
			// aapt resource value: 0x7f12006f
			public const int search_hint = 2131755119;
			
			// aapt resource value: 0x7f120070
			public const int search_menu_title = 2131755120;
			
			// aapt resource value: 0x7f120071
			public const int smile_rating_bad = 2131755121;
			
			// aapt resource value: 0x7f120072
			public const int smile_rating_good = 2131755122;
			
			// aapt resource value: 0x7f120073
			public const int smile_rating_great = 2131755123;
			
			// aapt resource value: 0x7f120074
			public const int smile_rating_okay = 2131755124;
			
			// aapt resource value: 0x7f120075
			public const int smile_rating_terrible = 2131755125;
			
			// aapt resource value: 0x7f120076
			public const int status_bar_notification_info_overflow = 2131755126;
			
			// aapt resource value: 0x7f120077
			public const int summary_collapsed_preference_list = 2131755127;
			
			// aapt resource value: 0x7f120078
			public const int t_message = 2131755128;
			
			// aapt resource value: 0x7f120079
			public const int v7_preference_off = 2131755129;
			
			// aapt resource value: 0x7f12007a
			public const int v7_preference_on = 2131755130;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Xml {
			
			// aapt resource value: 0x7f130000
			public const int remote_config_defaults = 2131951616;
			
			// aapt resource value: 0x7f130001
			public const int settings = 2131951617;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
