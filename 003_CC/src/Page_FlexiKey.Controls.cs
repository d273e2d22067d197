/*
 * Finds the page's named WPF controls once the control has been initialized, stores each one in a
 * field, and attaches the page's click, check, key, selection, slider and mouse handlers to it.
 * OnInitialized calls ConnectLayout. ConnectLayout goes through the names in a fixed order and
 * uses three helpers: Named for a plain lookup, Clickable for ButtonBase controls and Checkable
 * for radio buttons. KeyCodeBox routes each keyboard-key checkbox to one shared click handler. A
 * name that is missing or has the wrong type leaves its field null and attaches no handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;

namespace CC
{
	public partial class Page_FlexiKey : UserControl
	{
		#region === 介面元件 ===
		/// <summary>
		/// Holds a reference to the page itself; ConnectLayout sets it to this instead of looking
		/// it up by name, so it is never null once initialization has run.
		/// </summary>
		internal Page_FlexiKey userControl;
		/// <summary>
		/// Like most fields below, this stays null until ConnectLayout runs, and stays null
		/// afterwards if the markup has no element of this name and type, so code reading these
		/// fields must allow for null.
		/// </summary>
		internal Grid main;
		internal Rectangle bg_system_setting_tab_shadow_Copy;
		internal Rectangle bg_system_setting_tab;
		internal Rectangle bg_system_setting_tab_shadow;
		internal Grid grid_br;
		/// <summary>
		/// These Path fields are only looked up by name and get no handlers, so they can be read or
		/// restyled from code but never raise page logic.
		/// </summary>
		internal Path path_sw;
		internal Path path_sw2;
		internal Path path_sw3;
		internal Path path_sw4;
		internal Path path_sw5;
		internal Path path_sw2_Copy;
		internal Path path_sw6;
		internal Grid grid_description;
		internal Path path_sw_Copy;
		internal Path path_sw5_Copy;
		internal Image image;
		internal TextBlock T_FnBackspace;
		internal Grid grid_page_key_mouse;
		/// <summary>
		/// Panel holding the four action checkboxes; the checkboxes themselves, not this panel,
		/// carry the shared CB_Action_group_Click handler.
		/// </summary>
		internal StackPanel SP_ActionBTN;
		/// <summary>
		/// CB_Express, CB_ExpressText, CB_DisableKey and CB_Launch all run the same
		/// CB_Action_group_Click, so that handler can only tell them apart through its sender
		/// argument.
		/// </summary>
		internal CheckBox CB_Express;
		internal CheckBox CB_ExpressText;
		internal CheckBox CB_DisableKey;
		internal CheckBox CB_Launch;
		internal StackPanel SP_name_tips;
		/// <summary>
		/// These name and tooltip text blocks get no handlers; only their sibling TextBox
		/// TB_Tooltip is wired, to KeyUp.
		/// </summary>
		internal TextBlock T_Name;
		internal TextBlock T_KeyName;
		internal TextBlock T_Tooltip;
		internal Grid grid_TB_tooltip;
		/// <summary>
		/// Wired to TB_Tooltip_KeyUp, which runs once per released key. Keys that change no text,
		/// such as arrows, also trigger it, while a paste from the context menu with the mouse
		/// raises no KeyUp.
		/// </summary>
		internal TextBox TB_Tooltip;
		/// <summary>
		/// The action grids and images from here down are looked up only, with no events attached.
		/// </summary>
		internal Grid grid_Action_Normal;
		internal Image image2;
		internal Grid grid_Action_disable;
		internal Image image_KBDisable;
		internal Image image_MouseDisable;
		/// <summary>
		/// The restore buttons each get their own click handler, so every section resets
		/// independently through its own method.
		/// </summary>
		internal Button BTN_Restore_Disable;
		internal Grid grid_Action_Launch;
		internal Path path_sw_Copy2;
		internal Button BTN_Restore_launch;
		/// <summary>
		/// Browse button with its own click handler; T_AppPath and image_AppIcon next to it are
		/// plain lookups.
		/// </summary>
		internal Button BTN_launch_browse;
		internal TextBlock T_AppPath;
		internal Image image_AppIcon;
		internal Grid grid_Action_ExpressText;
		internal Grid grid_ExpressText_Start;
		internal Image Image_start_key;
		internal TextBlock T_startKey;
		internal Path path_sw_Copy5;
		/// <summary>
		/// The start and send checkboxes of the quick-text section each have a dedicated handler,
		/// unlike the grouped action and key checkboxes.
		/// </summary>
		internal CheckBox CB_ExpressText_Start;
		internal TextBlock T_ExpressText_start;
		internal Grid grid_ExpressText_content;
		internal Path path_sw_Copy3;
		internal TextBlock T_TextContent;
		/// <summary>
		/// Wired to KeyUp, not TextChanged, so only key releases reach the handler and text changed
		/// from code does not.
		/// </summary>
		internal TextBox TB_ExpressText_content;
		internal Grid grid_ExpressText_Send;
		internal Rectangle rectangle;
		internal Image Image_send_key;
		internal TextBlock T_SendKey;
		internal Path path_sw_Copy4;
		internal CheckBox CB_ExpressText_Send;
		internal TextBlock T_ExpressText_send;
		internal Button BTN_Restore_express_text;
		/// <summary>
		/// Save button for the quick-text section, wired to BTN_SAVE_ExpressText_Click.
		/// </summary>
		internal Button BTN_SAVE_ExpressText;
		internal Grid grid_Action_Express;
		/// <summary>
		/// Wired to SelectionChanged, which WPF also raises when the selection is set from code or
		/// cleared, so the handler can see no selected item.
		/// </summary>
		internal ListBox listBox_ExpressKey;
		internal TextBlock T_KeyName1;
		internal TextBlock T_KeyAction;
		internal TextBlock T_KeyDelayTime;
		/// <summary>
		/// Two checkboxes with separate handlers: CB_ExpressKey_Start_Click and
		/// CB_ExpressKey_EnableTime_Click.
		/// </summary>
		internal CheckBox CB_ExpressKey_Start;
		internal CheckBox CB_ExpressKey_EnableTime;
		internal Button BTN_Restore_expresss;
		internal Grid grid_mouse;
		internal Image Image_Page_FlexiKey_mouse_macro_mouse_png;
		internal Grid grid_mouse_BTN;
		/// <summary>
		/// The five mouse-button checkboxes share CB_MacroMouse_roup_Click; the sender is the only
		/// argument that tells which button was clicked.
		/// </summary>
		internal CheckBox CB_MouseMouse_Left;
		internal CheckBox CB_MouseMouse_Right;
		internal CheckBox CB_MouseMouse_Mid;
		internal CheckBox CB_MouseMouse_Backward;
		internal CheckBox CB_MouseMouse_Foward;
		internal Grid grid_Keyboard;
		/// <summary>
		/// Both canvases are plain lookups and get no events.
		/// </summary>
		internal Canvas canvas_KB_layout;
		internal Canvas canvas_kb;

		// 鍵盤按鍵
		internal CheckBox CB_keyCode_2, CB_keyCode_3, CB_keyCode_4, CB_keyCode_5, CB_keyCode_6, CB_keyCode_7,
			CB_keyCode_8, CB_keyCode_9, CB_keyCode_10, CB_keyCode_11, CB_keyCode_12, CB_keyCode_13,
			CB_keyCode_69, CB_keyCode_57397, CB_keyCode_55, CB_keyCode_74, CB_keyCode_16, CB_keyCode_17,
			CB_keyCode_18, CB_keyCode_19, CB_keyCode_20, CB_keyCode_21, CB_keyCode_22, CB_keyCode_23,
			CB_keyCode_24, CB_keyCode_25, CB_keyCode_26, CB_keyCode_27, CB_keyCode_71, CB_keyCode_72,
			CB_keyCode_73, CB_keyCode_30, CB_keyCode_31, CB_keyCode_32, CB_keyCode_33, CB_keyCode_34,
			CB_keyCode_35, CB_keyCode_36, CB_keyCode_37, CB_keyCode_38, CB_keyCode_39, CB_keyCode_40,
			CB_keyCode_75, CB_keyCode_76, CB_keyCode_77, CB_keyCode_44, CB_keyCode_45, CB_keyCode_46,
			CB_keyCode_47, CB_keyCode_48, CB_keyCode_49, CB_keyCode_50, CB_keyCode_51, CB_keyCode_52,
			CB_keyCode_53, CB_keyCode_57416, CB_keyCode_79, CB_keyCode_80, CB_keyCode_81, CB_keyCode_162,
			CB_keyCode_163, CB_keyCode_56, CB_keyCode_57400, CB_keyCode_57437, CB_keyCode_57419, CB_keyCode_57424,
			CB_keyCode_57421, CB_keyCode_82, CB_keyCode_83, CB_keyCode_58, CB_keyCode_15, CB_keyCode_41,
			CB_keyCode_42, CB_keyCode_29, CB_keyCode_57, CB_keyCode_57373, CB_keyCode_14, CB_keyCode_78,
			CB_keyCode_57372, CB_keyCode_54, CB_keyCode_1, CB_keyCode_59, CB_keyCode_60, CB_keyCode_61,
			CB_keyCode_62, CB_keyCode_63, CB_keyCode_64, CB_keyCode_65, CB_keyCode_66, CB_keyCode_67,
			CB_keyCode_68, CB_keyCode_87, CB_keyCode_88, CB_keyCode_57399, CB_keyCode_57426, CB_keyCode_57427,
			CB_keyCode_57415, CB_keyCode_57423, CB_keyCode_57417, CB_keyCode_57425, CB_keyCode_28, CB_keyCode_86,
			CB_keyCode_43;

		/// <summary>
		/// Checkboxes for one keyboard layout variant. Their numeric suffixes repeat numbers used
		/// in the main key group, so two checkboxes can stand for the same key number while being
		/// separate controls.
		/// </summary>
		internal CheckBox CB_keyCode_14Inch_54, CB_keyCode_14Inch_14, CB_keyCode_14Inch_28, CB_keyCode_14Inch_57427,
			CB_keyCode_14Inch_57629, CB_keyCode_14Inch_57426, CB_keyCode_14Inch_43, CB_keyCode_14Inch_57417,
			CB_keyCode_14Inch_57425, CB_keyCode_14Inch_57416, CB_keyCode_14Inch_57419, CB_keyCode_14Inch_57424,
			CB_keyCode_14Inch_57421, CB_keyCode_14Inch_57400;

		/// <summary>
		/// Another layout group. Like all the keyboard groups it is wired through KeyCodeBox, so it
		/// shares one click handler with the main key group.
		/// </summary>
		internal CheckBox CB_keyCode_UK_14Inch_54, CB_keyCode_UK_14Inch_57373, CB_keyCode_UK_14Inch_57417,
			CB_keyCode_UK_14Inch_57425, CB_keyCode_UK_14Inch_57416, CB_keyCode_UK_14Inch_57419,
			CB_keyCode_UK_14Inch_57424, CB_keyCode_UK_14Inch_57421;

		/// <summary>
		/// Layout group whose names carry both a JP and a 14Inch tag; it is wired the same way as
		/// the others.
		/// </summary>
		internal CheckBox CB_keyCode_JP_14Inch_57373, CB_keyCode_JP_14Inch_57417, CB_keyCode_JP_14Inch_57425,
			CB_keyCode_JP_14Inch_57416, CB_keyCode_JP_14Inch_57419, CB_keyCode_JP_14Inch_57424,
			CB_keyCode_JP_14Inch_57421, CB_keyCode_JP_14Inch_14, CB_keyCode_JP_14Inch_54,
			CB_keyCode_JP_14Inch_115, CB_keyCode_JP_14Inch_28, CB_keyCode_JP_14Inch_51,
			CB_keyCode_JP_14Inch_52, CB_keyCode_JP_14Inch_53, CB_keyCode_JP_14Inch_57427;

		/// <summary>
		/// Layout group tagged JA_EP and 14Inch, with the same shared click handler.
		/// </summary>
		internal CheckBox CB_keyCode_JA_EP_14Inch_57373, CB_keyCode_JA_EP_14Inch_57417, CB_keyCode_JA_EP_14Inch_57425,
			CB_keyCode_JA_EP_14Inch_57416, CB_keyCode_JA_EP_14Inch_57419, CB_keyCode_JA_EP_14Inch_57424,
			CB_keyCode_JA_EP_14Inch_57421, CB_keyCode_JA_EP_14Inch_54;

		/// <summary>
		/// Layout group tagged BR and 14Inch, wired through KeyCodeBox.
		/// </summary>
		internal CheckBox CB_keyCode_BR_14Inch_54, CB_keyCode_BR_14Inch_57373, CB_keyCode_BR_14Inch_57417,
			CB_keyCode_BR_14Inch_57425, CB_keyCode_BR_14Inch_57416, CB_keyCode_BR_14Inch_57419,
			CB_keyCode_BR_14Inch_57424, CB_keyCode_BR_14Inch_57421;

		/// <summary>
		/// Layout group tagged 3Col. Several suffixes here, such as 69, 71 and 81, also appear in
		/// the main group and in the other 3Col groups.
		/// </summary>
		internal CheckBox CB_keyCode_3Col_54, CB_keyCode_3Col_57416, CB_keyCode_3Col_57419, CB_keyCode_3Col_57424,
			CB_keyCode_3Col_57421, CB_keyCode_3Col_69, CB_keyCode_3Col_57397, CB_keyCode_3Col_55,
			CB_keyCode_3Col_74, CB_keyCode_3Col_78, CB_keyCode_3Col_71, CB_keyCode_3Col_72,
			CB_keyCode_3Col_73, CB_keyCode_3Col_75, CB_keyCode_3Col_76, CB_keyCode_3Col_77,
			CB_keyCode_3Col_79, CB_keyCode_3Col_80, CB_keyCode_3Col_81, CB_keyCode_3Col_57372,
			CB_keyCode_3Col_57417;

		/// <summary>
		/// Layout group tagged JP and 3Col; each checkbox still runs the shared keyboard handler.
		/// </summary>
		internal CheckBox CB_keyCode_JP_3Col_69, CB_keyCode_JP_3Col_57397, CB_keyCode_JP_3Col_55, CB_keyCode_JP_3Col_74,
			CB_keyCode_JP_3Col_78, CB_keyCode_JP_3Col_71, CB_keyCode_JP_3Col_72, CB_keyCode_JP_3Col_73,
			CB_keyCode_JP_3Col_75, CB_keyCode_JP_3Col_76, CB_keyCode_JP_3Col_77, CB_keyCode_JP_3Col_79,
			CB_keyCode_JP_3Col_80, CB_keyCode_JP_3Col_81, CB_keyCode_JP_3Col_57416, CB_keyCode_JP_3Col_57419,
			CB_keyCode_JP_3Col_57424, CB_keyCode_JP_3Col_57421, CB_keyCode_JP_3Col_57372, CB_keyCode_JP_3Col_57417,
			CB_keyCode_JP_3Col_14, CB_keyCode_JP_3Col_54, CB_keyCode_JP_3Col_115, CB_keyCode_JP_3Col_28,
			CB_keyCode_JP_3Col_51, CB_keyCode_JP_3Col_52, CB_keyCode_JP_3Col_53, CB_keyCode_JP_3Col_57427;

		/// <summary>
		/// Layout group tagged JA_EP and 3Col, wired the same way.
		/// </summary>
		internal CheckBox CB_keyCode_JA_EP_3Col_54, CB_keyCode_JA_EP_3Col_69, CB_keyCode_JA_EP_3Col_57397,
			CB_keyCode_JA_EP_3Col_55, CB_keyCode_JA_EP_3Col_74, CB_keyCode_JA_EP_3Col_78,
			CB_keyCode_JA_EP_3Col_71, CB_keyCode_JA_EP_3Col_72, CB_keyCode_JA_EP_3Col_73,
			CB_keyCode_JA_EP_3Col_75, CB_keyCode_JA_EP_3Col_76, CB_keyCode_JA_EP_3Col_77,
			CB_keyCode_JA_EP_3Col_57416, CB_keyCode_JA_EP_3Col_79, CB_keyCode_JA_EP_3Col_80,
			CB_keyCode_JA_EP_3Col_81, CB_keyCode_JA_EP_3Col_57419, CB_keyCode_JA_EP_3Col_57424,
			CB_keyCode_JA_EP_3Col_57421, CB_keyCode_JA_EP_3Col_57372, CB_keyCode_JA_EP_3Col_57417;

		/// <summary>
		/// Layout group tagged BR and 3Col, wired the same way.
		/// </summary>
		internal CheckBox CB_keyCode_BR_3Col_54, CB_keyCode_BR_3Col_57416, CB_keyCode_BR_3Col_57419, CB_keyCode_BR_3Col_57424,
			CB_keyCode_BR_3Col_57421, CB_keyCode_BR_3Col_69, CB_keyCode_BR_3Col_57397, CB_keyCode_BR_3Col_55,
			CB_keyCode_BR_3Col_74, CB_keyCode_BR_3Col_78, CB_keyCode_BR_3Col_71, CB_keyCode_BR_3Col_72,
			CB_keyCode_BR_3Col_73, CB_keyCode_BR_3Col_75, CB_keyCode_BR_3Col_76, CB_keyCode_BR_3Col_77,
			CB_keyCode_BR_3Col_79, CB_keyCode_BR_3Col_80, CB_keyCode_BR_3Col_81, CB_keyCode_BR_3Col_57372,
			CB_keyCode_BR_3Col_57417;

		/// <summary>
		/// Small group of UK-tagged checkboxes; their suffixes overlap the main group, for example
		/// 28 and 43.
		/// </summary>
		internal CheckBox CB_keyCode_UK_42, CB_keyCode_UK_40, CB_keyCode_UK_43, CB_keyCode_UK_28, CB_keyCode_UK_41;

		/// <summary>
		/// BR-tagged key checkboxes, sharing the keyboard handler with the other groups.
		/// </summary>
		internal CheckBox CB_keyCode_BR_28, CB_keyCode_BR_39, CB_keyCode_BR_40, CB_keyCode_BR_43, CB_keyCode_BR_27,
			CB_keyCode_BR_26, CB_keyCode_BR_51, CB_keyCode_BR_52, CB_keyCode_BR_115, CB_keyCode_BR_53,
			CB_keyCode_BR_42, CB_keyCode_BR_41;

		/// <summary>
		/// JP-tagged key checkboxes; some suffixes such as 112, 121, 123 and 125 appear in no other
		/// group.
		/// </summary>
		internal CheckBox CB_keyCode_JP_41, CB_keyCode_JP_14, CB_keyCode_JP_125, CB_keyCode_JP_12, CB_keyCode_JP_13,
			CB_keyCode_JP_54, CB_keyCode_JP_115, CB_keyCode_JP_123, CB_keyCode_JP_121, CB_keyCode_JP_112,
			CB_keyCode_JP_57373, CB_keyCode_JP_57437, CB_keyCode_JP_57, CB_keyCode_JP_57400, CB_keyCode_JP_43,
			CB_keyCode_JP_26, CB_keyCode_JP_27, CB_keyCode_JP_39, CB_keyCode_JP_40, CB_keyCode_JP_28,
			CB_keyCode_JP_42, CB_keyCode_JP_51, CB_keyCode_JP_52, CB_keyCode_JP_53;

		/// <summary>
		/// Plain lookup, no events.
		/// </summary>
		internal Grid grid_Disable_background;
		/// <summary>
		/// Both sliders are wired to ValueChanged. Unlike Click, this event also fires when the
		/// value is set from code or pulled back to the slider's range.
		/// </summary>
		internal Slider SL_FlexiKey_Mouse_status;
		internal Slider SL_FlexiKey_KB_status;
		/// <summary>
		/// Each of these radio buttons has its own Checked handler, so turning one on runs only
		/// that button's method.
		/// </summary>
		internal RadioButton RBTN_KBStatus_disable;
		internal RadioButton RBTN_KBStatus_Enable;
		internal RadioButton RBTN_MouseStatus_disable;
		internal RadioButton RBTN_MouseStatus_Enable;
		internal Grid grid_statistics;
		internal StackPanel SP_ActionBTN_Copy;
		/// <summary>
		/// Both checkboxes run CB_Action_group_Click, the same handler as the four action
		/// checkboxes in SP_ActionBTN, so that handler receives senders from two panels.
		/// </summary>
		internal CheckBox CB_Express1;
		internal CheckBox CB_ExpressText1;
		/// <summary>
		/// Looked up without Clickable, so no click handler from this class is attached to it.
		/// </summary>
		internal CheckBox CB_Statistics_DisableKey;
		internal Grid grid_statistics_time;
		internal TextBlock T_statistics_time;
		internal Grid grid_qick_disable;
		internal Rectangle rectangle1;
		/// <summary>
		/// These text blocks are plain lookups with no handlers.
		/// </summary>
		internal TextBlock T_1;
		internal TextBlock T_20;
		internal TextBlock T_PressesTimes;
		internal TextBlock T_0;
		internal TextBlock T_1_Copy;
		internal TextBlock T_8;
		internal TextBlock T_12;
		internal TextBlock T_16;
		internal Image Image_Page_FlexiKey_statistics_ic_qick_disable_png;
		internal TextBlock T_QuickDisable;
		/// <summary>
		/// Each quick-disable checkbox calls its own method, CB_Quick_DIS4_Click through
		/// CB_Quick_DIS0_Click, rather than one shared handler.
		/// </summary>
		internal CheckBox CB_Quick_DIS4;
		internal CheckBox CB_Quick_DIS8;
		internal CheckBox CB_Quick_DIS12;
		internal CheckBox CB_Quick_DIS16;
		internal CheckBox CB_Quick_DIS20;
		internal CheckBox CB_Quick_DIS0;
		/// <summary>
		/// Checkbox with its own handler, CB_Statistics_Start_Click.
		/// </summary>
		internal CheckBox CB_Statistics_Start;
		/// <summary>
		/// Save and restore buttons for the statistics section, each with its own handler.
		/// </summary>
		internal Button BTN_SAVE_Statistics;
		internal Button BTN_Restore_statistics;
		internal Grid grid_profile_BTN;
		internal Path path_sw_Copy1;
		internal Path path_sw5_Copy1;
		/// <summary>
		/// Wired to both SelectionChanged and MouseDoubleClick. A double-click first changes the
		/// selection on its first click, so the selection handler runs before the double-click
		/// handler.
		/// </summary>
		internal ListBox listBox_profile;
		internal WrapPanel WP_profile_btn;
		/// <summary>
		/// The four profile buttons each call a dedicated click handler.
		/// </summary>
		internal Button BTN_profile_delete;
		internal Button BTN_profile_add;
		internal Button BTN_profile_export;
		internal Button BTN_profile_import;
		internal Grid FlexiKey_PageBTN;
		internal StackPanel SP_FlexiKeyPageBTN;
		internal StackPanel SP_RBTN_KB;
		/// <summary>
		/// These three radio buttons are wired to Checked, which also fires when IsChecked is set
		/// to true from code. Clicking one that is already checked raises no new Checked event.
		/// </summary>
		internal RadioButton RBTN_MacroKB;
		internal StackPanel SP_RBTN_Statistics;
		internal RadioButton RBTN_statistics;
		internal StackPanel SP_RBTN_MOUSE;
		internal RadioButton RBTN_MacroMouse;
		internal Grid grid_profile_custom;
		internal Button BTN_ProfileCustom_Cancel;
		internal Button BTN_ProfileCustom_OK;
		/// <summary>
		/// Plain lookup, so typing in the new-profile name box raises nothing in the page logic;
		/// its text has to be read from the field.
		/// </summary>
		internal TextBox TB_new_profile_name;
		internal TextBlock T_EditProfileInfo;
		/// <summary>
		/// The only image with a handler. It is wired to MouseDown, which any mouse button raises,
		/// not just the left one.
		/// </summary>
		internal Image Image_new_profile_image;
		#endregion

		#region === 元件連結 ===
		/// <summary>
		/// Connects the fields once per instance, when WPF raises initialization. Values set in
		/// markup before this point, such as a checked radio button or a slider value, raise their
		/// events before any handler is attached, so the handlers never see those first states.
		/// </summary>
		protected override void OnInitialized(EventArgs e)
		{
			// The base call raises the Initialized event first, so any Initialized listener runs
			// while the fields below are still unassigned.
			base.OnInitialized(e);
			// Must run only once for each instance. A second call would attach every handler
			// again, and each click, key or selection would then run its handler twice.
			ConnectLayout();
		}

		/// <summary>
		/// Returns the element registered under name in this control's name scope, cast to T. It
		/// returns null when the name is unknown or when the element has another type; for example,
		/// a Grid asked for as Button gives null.
		/// </summary>
		T Named<T>(string name) where T : class
		{
			// The as cast never throws; a type mismatch just gives null. The class constraint on T
			// is what lets as be used here.
			return FindName(name) as T;
		}

		/// <summary>
		/// Looks up a ButtonBase-derived control and attaches handler to its Click event. Click is
		/// declared on ButtonBase, so both Button and CheckBox fit. For a CheckBox, WPF toggles
		/// IsChecked before raising Click, so the handler already sees the new state. Setting
		/// IsChecked from code raises no Click.
		/// </summary>
		T Clickable<T>(string name, RoutedEventHandler handler) where T : ButtonBase
		{
			T element = Named<T>(name);
			// A missing element is skipped silently instead of throwing, so a name left out of the
			// markup only leaves the field null.
			if (element != null)
				element.Click += handler;
			// Returns the element even when it is null, so the caller's field records whether the
			// lookup succeeded.
			return element;
		}

		/// <summary>
		/// Same pattern as Clickable but for RadioButton.Checked. Only the change to checked is
		/// handled; the Unchecked event that WPF raises on the other buttons of the group gets no
		/// handler here.
		/// </summary>
		RadioButton Checkable(string name, RoutedEventHandler handler)
		{
			RadioButton element = Named<RadioButton>(name);
			// Skips wiring when the name or type does not match, leaving the returned field null.
			if (element != null)
				element.Checked += handler;
			return element;
		}

		//鍵盤按鍵共用同一個點擊事件
		CheckBox KeyCodeBox(string name)
		{
			// All keyboard checkboxes end up in this one handler. Several controls in different
			// layout groups carry the same numeric suffix, so the handler gets no key value
			// directly and must work from its sender.
			return Clickable<CheckBox>(name, CB_MacroKB_roup_Click);
		}

		/// <summary>
		/// Fills every field in declaration order and attaches events while doing so. The order
		/// only matters to controls sharing a handler, which receive their subscriptions in this
		/// sequence. Renaming an element in the markup without changing its string here quietly
		/// disables that control's handler.
		/// </summary>
		void ConnectLayout()
		{
			// Assigned directly, because the page's own root is not resolved through FindName
			// here.
			userControl = this;
			main = Named<Grid>("main");
			bg_system_setting_tab_shadow_Copy = Named<Rectangle>("bg_system_setting_tab_shadow_Copy");
			bg_system_setting_tab = Named<Rectangle>("bg_system_setting_tab");
			bg_system_setting_tab_shadow = Named<Rectangle>("bg_system_setting_tab_shadow");
			grid_br = Named<Grid>("grid_br");
			path_sw = Named<Path>("path_sw");
			path_sw2 = Named<Path>("path_sw2");
			path_sw3 = Named<Path>("path_sw3");
			path_sw4 = Named<Path>("path_sw4");
			path_sw5 = Named<Path>("path_sw5");
			path_sw2_Copy = Named<Path>("path_sw2_Copy");
			path_sw6 = Named<Path>("path_sw6");
			grid_description = Named<Grid>("grid_description");
			path_sw_Copy = Named<Path>("path_sw_Copy");
			path_sw5_Copy = Named<Path>("path_sw5_Copy");
			image = Named<Image>("image");
			T_FnBackspace = Named<TextBlock>("T_FnBackspace");
			grid_page_key_mouse = Named<Grid>("grid_page_key_mouse");
			SP_ActionBTN = Named<StackPanel>("SP_ActionBTN");
			// The four action checkboxes are registered with the same handler; the statistics
			// panel adds two more further down.
			CB_Express = Clickable<CheckBox>("CB_Express", CB_Action_group_Click);
			CB_ExpressText = Clickable<CheckBox>("CB_ExpressText", CB_Action_group_Click);
			CB_DisableKey = Clickable<CheckBox>("CB_DisableKey", CB_Action_group_Click);
			CB_Launch = Clickable<CheckBox>("CB_Launch", CB_Action_group_Click);
			SP_name_tips = Named<StackPanel>("SP_name_tips");
			T_Name = Named<TextBlock>("T_Name");
			T_KeyName = Named<TextBlock>("T_KeyName");
			T_Tooltip = Named<TextBlock>("T_Tooltip");
			grid_TB_tooltip = Named<Grid>("grid_TB_tooltip");
			TB_Tooltip = Named<TextBox>("TB_Tooltip");
			// Events that Clickable and Checkable cannot handle, such as KeyUp, SelectionChanged
			// and ValueChanged, are wired inline with the same null guard.
			if (TB_Tooltip != null)
				TB_Tooltip.KeyUp += TB_Tooltip_KeyUp;
			grid_Action_Normal = Named<Grid>("grid_Action_Normal");
			image2 = Named<Image>("image2");
			grid_Action_disable = Named<Grid>("grid_Action_disable");
			image_KBDisable = Named<Image>("image_KBDisable");
			image_MouseDisable = Named<Image>("image_MouseDisable");
			// From here down, Clickable both stores the button and attaches its Click handler in
			// one step.
			BTN_Restore_Disable = Clickable<Button>("BTN_Restore_Disable", BTN_Restore_Disable_Click);
			grid_Action_Launch = Named<Grid>("grid_Action_Launch");
			path_sw_Copy2 = Named<Path>("path_sw_Copy2");
			BTN_Restore_launch = Clickable<Button>("BTN_Restore_launch", BTN_Restore_launch_Click);
			// Browse gets a separate handler from the restore button next to it.
			BTN_launch_browse = Clickable<Button>("BTN_launch_browse", BTN_launch_browse_Click);
			T_AppPath = Named<TextBlock>("T_AppPath");
			image_AppIcon = Named<Image>("image_AppIcon");
			grid_Action_ExpressText = Named<Grid>("grid_Action_ExpressText");
			grid_ExpressText_Start = Named<Grid>("grid_ExpressText_Start");
			Image_start_key = Named<Image>("Image_start_key");
			T_startKey = Named<TextBlock>("T_startKey");
			path_sw_Copy5 = Named<Path>("path_sw_Copy5");
			// Dedicated handler, so a click here does not go through the grouped action handler.
			CB_ExpressText_Start = Clickable<CheckBox>("CB_ExpressText_Start", CB_ExpressText_Start_Click);
			T_ExpressText_start = Named<TextBlock>("T_ExpressText_start");
			grid_ExpressText_content = Named<Grid>("grid_ExpressText_content");
			path_sw_Copy3 = Named<Path>("path_sw_Copy3");
			T_TextContent = Named<TextBlock>("T_TextContent");
			TB_ExpressText_content = Named<TextBox>("TB_ExpressText_content");
			// Same null-guarded KeyUp wiring as TB_Tooltip, but with its own handler method.
			if (TB_ExpressText_content != null)
				TB_ExpressText_content.KeyUp += TB_ExpressText_content_KeyUp;
			grid_ExpressText_Send = Named<Grid>("grid_ExpressText_Send");
			rectangle = Named<Rectangle>("rectangle");
			Image_send_key = Named<Image>("Image_send_key");
			T_SendKey = Named<TextBlock>("T_SendKey");
			path_sw_Copy4 = Named<Path>("path_sw_Copy4");
			// Dedicated handler for the send checkbox.
			CB_ExpressText_Send = Clickable<CheckBox>("CB_ExpressText_Send", CB_ExpressText_Send_Click);
			T_ExpressText_send = Named<TextBlock>("T_ExpressText_send");
			BTN_Restore_express_text = Clickable<Button>("BTN_Restore_express_text", BTN_Restore_express_text_Click);
			// Save and restore in this section call separate methods.
			BTN_SAVE_ExpressText = Clickable<Button>("BTN_SAVE_ExpressText", BTN_SAVE_ExpressText_Click);
			grid_Action_Express = Named<Grid>("grid_Action_Express");
			listBox_ExpressKey = Named<ListBox>("listBox_ExpressKey");
			// Only SelectionChanged is attached; double-clicks on this list raise nothing in the
			// page logic.
			if (listBox_ExpressKey != null)
				listBox_ExpressKey.SelectionChanged += listBox_ExpressKey_SelectionChanged;
			T_KeyName1 = Named<TextBlock>("T_KeyName1");
			T_KeyAction = Named<TextBlock>("T_KeyAction");
			T_KeyDelayTime = Named<TextBlock>("T_KeyDelayTime");
			// The start and enable-time checkboxes get different handlers even though they sit in
			// the same section.
			CB_ExpressKey_Start = Clickable<CheckBox>("CB_ExpressKey_Start", CB_ExpressKey_Start_Click);
			CB_ExpressKey_EnableTime = Clickable<CheckBox>("CB_ExpressKey_EnableTime", CB_ExpressKey_EnableTime_Click);
			BTN_Restore_expresss = Clickable<Button>("BTN_Restore_expresss", BTN_Restore_expresss_Click);
			grid_mouse = Named<Grid>("grid_mouse");
			Image_Page_FlexiKey_mouse_macro_mouse_png = Named<Image>("Image_Page_FlexiKey_mouse_macro_mouse_png");
			grid_mouse_BTN = Named<Grid>("grid_mouse_BTN");
			// Each mouse-button checkbox is registered with CB_MacroMouse_roup_Click in this
			// order.
			CB_MouseMouse_Left = Clickable<CheckBox>("CB_MouseMouse_Left", CB_MacroMouse_roup_Click);
			CB_MouseMouse_Right = Clickable<CheckBox>("CB_MouseMouse_Right", CB_MacroMouse_roup_Click);
			CB_MouseMouse_Mid = Clickable<CheckBox>("CB_MouseMouse_Mid", CB_MacroMouse_roup_Click);
			CB_MouseMouse_Backward = Clickable<CheckBox>("CB_MouseMouse_Backward", CB_MacroMouse_roup_Click);
			CB_MouseMouse_Foward = Clickable<CheckBox>("CB_MouseMouse_Foward", CB_MacroMouse_roup_Click);
			grid_Keyboard = Named<Grid>("grid_Keyboard");
			canvas_KB_layout = Named<Canvas>("canvas_KB_layout");
			canvas_kb = Named<Canvas>("canvas_kb");

			// Start of the main key group. Each line stores the checkbox and subscribes it to
			// CB_MacroKB_roup_Click through KeyCodeBox.
			CB_keyCode_2 = KeyCodeBox("CB_keyCode_2");
			CB_keyCode_3 = KeyCodeBox("CB_keyCode_3");
			CB_keyCode_4 = KeyCodeBox("CB_keyCode_4");
			CB_keyCode_5 = KeyCodeBox("CB_keyCode_5");
			CB_keyCode_6 = KeyCodeBox("CB_keyCode_6");
			CB_keyCode_7 = KeyCodeBox("CB_keyCode_7");
			CB_keyCode_8 = KeyCodeBox("CB_keyCode_8");
			CB_keyCode_9 = KeyCodeBox("CB_keyCode_9");
			CB_keyCode_10 = KeyCodeBox("CB_keyCode_10");
			CB_keyCode_11 = KeyCodeBox("CB_keyCode_11");
			CB_keyCode_12 = KeyCodeBox("CB_keyCode_12");
			CB_keyCode_13 = KeyCodeBox("CB_keyCode_13");
			CB_keyCode_69 = KeyCodeBox("CB_keyCode_69");
			CB_keyCode_57397 = KeyCodeBox("CB_keyCode_57397");
			CB_keyCode_55 = KeyCodeBox("CB_keyCode_55");
			CB_keyCode_74 = KeyCodeBox("CB_keyCode_74");
			CB_keyCode_16 = KeyCodeBox("CB_keyCode_16");
			CB_keyCode_17 = KeyCodeBox("CB_keyCode_17");
			CB_keyCode_18 = KeyCodeBox("CB_keyCode_18");
			CB_keyCode_19 = KeyCodeBox("CB_keyCode_19");
			CB_keyCode_20 = KeyCodeBox("CB_keyCode_20");
			CB_keyCode_21 = KeyCodeBox("CB_keyCode_21");
			CB_keyCode_22 = KeyCodeBox("CB_keyCode_22");
			CB_keyCode_23 = KeyCodeBox("CB_keyCode_23");
			CB_keyCode_24 = KeyCodeBox("CB_keyCode_24");
			CB_keyCode_25 = KeyCodeBox("CB_keyCode_25");
			CB_keyCode_26 = KeyCodeBox("CB_keyCode_26");
			CB_keyCode_27 = KeyCodeBox("CB_keyCode_27");
			CB_keyCode_71 = KeyCodeBox("CB_keyCode_71");
			CB_keyCode_72 = KeyCodeBox("CB_keyCode_72");
			CB_keyCode_73 = KeyCodeBox("CB_keyCode_73");
			CB_keyCode_30 = KeyCodeBox("CB_keyCode_30");
			CB_keyCode_31 = KeyCodeBox("CB_keyCode_31");
			CB_keyCode_32 = KeyCodeBox("CB_keyCode_32");
			CB_keyCode_33 = KeyCodeBox("CB_keyCode_33");
			CB_keyCode_34 = KeyCodeBox("CB_keyCode_34");
			CB_keyCode_35 = KeyCodeBox("CB_keyCode_35");
			CB_keyCode_36 = KeyCodeBox("CB_keyCode_36");
			CB_keyCode_37 = KeyCodeBox("CB_keyCode_37");
			CB_keyCode_38 = KeyCodeBox("CB_keyCode_38");
			CB_keyCode_39 = KeyCodeBox("CB_keyCode_39");
			CB_keyCode_40 = KeyCodeBox("CB_keyCode_40");
			CB_keyCode_75 = KeyCodeBox("CB_keyCode_75");
			CB_keyCode_76 = KeyCodeBox("CB_keyCode_76");
			CB_keyCode_77 = KeyCodeBox("CB_keyCode_77");
			CB_keyCode_44 = KeyCodeBox("CB_keyCode_44");
			CB_keyCode_45 = KeyCodeBox("CB_keyCode_45");
			CB_keyCode_46 = KeyCodeBox("CB_keyCode_46");
			CB_keyCode_47 = KeyCodeBox("CB_keyCode_47");
			CB_keyCode_48 = KeyCodeBox("CB_keyCode_48");
			CB_keyCode_49 = KeyCodeBox("CB_keyCode_49");
			CB_keyCode_50 = KeyCodeBox("CB_keyCode_50");
			CB_keyCode_51 = KeyCodeBox("CB_keyCode_51");
			CB_keyCode_52 = KeyCodeBox("CB_keyCode_52");
			CB_keyCode_53 = KeyCodeBox("CB_keyCode_53");
			CB_keyCode_57416 = KeyCodeBox("CB_keyCode_57416");
			CB_keyCode_79 = KeyCodeBox("CB_keyCode_79");
			CB_keyCode_80 = KeyCodeBox("CB_keyCode_80");
			CB_keyCode_81 = KeyCodeBox("CB_keyCode_81");
			CB_keyCode_162 = KeyCodeBox("CB_keyCode_162");
			CB_keyCode_163 = KeyCodeBox("CB_keyCode_163");
			CB_keyCode_56 = KeyCodeBox("CB_keyCode_56");
			CB_keyCode_57400 = KeyCodeBox("CB_keyCode_57400");
			CB_keyCode_57437 = KeyCodeBox("CB_keyCode_57437");
			CB_keyCode_57419 = KeyCodeBox("CB_keyCode_57419");
			CB_keyCode_57424 = KeyCodeBox("CB_keyCode_57424");
			CB_keyCode_57421 = KeyCodeBox("CB_keyCode_57421");
			CB_keyCode_82 = KeyCodeBox("CB_keyCode_82");
			CB_keyCode_83 = KeyCodeBox("CB_keyCode_83");
			CB_keyCode_58 = KeyCodeBox("CB_keyCode_58");
			CB_keyCode_15 = KeyCodeBox("CB_keyCode_15");
			CB_keyCode_41 = KeyCodeBox("CB_keyCode_41");
			CB_keyCode_42 = KeyCodeBox("CB_keyCode_42");
			CB_keyCode_29 = KeyCodeBox("CB_keyCode_29");
			CB_keyCode_57 = KeyCodeBox("CB_keyCode_57");
			CB_keyCode_57373 = KeyCodeBox("CB_keyCode_57373");
			CB_keyCode_14 = KeyCodeBox("CB_keyCode_14");
			CB_keyCode_78 = KeyCodeBox("CB_keyCode_78");
			CB_keyCode_57372 = KeyCodeBox("CB_keyCode_57372");
			CB_keyCode_54 = KeyCodeBox("CB_keyCode_54");
			CB_keyCode_1 = KeyCodeBox("CB_keyCode_1");
			CB_keyCode_59 = KeyCodeBox("CB_keyCode_59");
			CB_keyCode_60 = KeyCodeBox("CB_keyCode_60");
			CB_keyCode_61 = KeyCodeBox("CB_keyCode_61");
			CB_keyCode_62 = KeyCodeBox("CB_keyCode_62");
			CB_keyCode_63 = KeyCodeBox("CB_keyCode_63");
			CB_keyCode_64 = KeyCodeBox("CB_keyCode_64");
			CB_keyCode_65 = KeyCodeBox("CB_keyCode_65");
			CB_keyCode_66 = KeyCodeBox("CB_keyCode_66");
			CB_keyCode_67 = KeyCodeBox("CB_keyCode_67");
			CB_keyCode_68 = KeyCodeBox("CB_keyCode_68");
			CB_keyCode_87 = KeyCodeBox("CB_keyCode_87");
			CB_keyCode_88 = KeyCodeBox("CB_keyCode_88");
			CB_keyCode_57399 = KeyCodeBox("CB_keyCode_57399");
			CB_keyCode_57426 = KeyCodeBox("CB_keyCode_57426");
			CB_keyCode_57427 = KeyCodeBox("CB_keyCode_57427");
			CB_keyCode_57415 = KeyCodeBox("CB_keyCode_57415");
			CB_keyCode_57423 = KeyCodeBox("CB_keyCode_57423");
			CB_keyCode_57417 = KeyCodeBox("CB_keyCode_57417");
			CB_keyCode_57425 = KeyCodeBox("CB_keyCode_57425");
			CB_keyCode_28 = KeyCodeBox("CB_keyCode_28");
			CB_keyCode_86 = KeyCodeBox("CB_keyCode_86");
			CB_keyCode_43 = KeyCodeBox("CB_keyCode_43");

			// Layout group tagged 14Inch, sharing the keyboard handler. Its suffix 57629 does not
			// appear in the main key group.
			CB_keyCode_14Inch_54 = KeyCodeBox("CB_keyCode_14Inch_54");
			CB_keyCode_14Inch_14 = KeyCodeBox("CB_keyCode_14Inch_14");
			CB_keyCode_14Inch_28 = KeyCodeBox("CB_keyCode_14Inch_28");
			CB_keyCode_14Inch_57427 = KeyCodeBox("CB_keyCode_14Inch_57427");
			CB_keyCode_14Inch_57629 = KeyCodeBox("CB_keyCode_14Inch_57629");
			CB_keyCode_14Inch_57426 = KeyCodeBox("CB_keyCode_14Inch_57426");
			CB_keyCode_14Inch_43 = KeyCodeBox("CB_keyCode_14Inch_43");
			CB_keyCode_14Inch_57417 = KeyCodeBox("CB_keyCode_14Inch_57417");
			CB_keyCode_14Inch_57425 = KeyCodeBox("CB_keyCode_14Inch_57425");
			CB_keyCode_14Inch_57416 = KeyCodeBox("CB_keyCode_14Inch_57416");
			CB_keyCode_14Inch_57419 = KeyCodeBox("CB_keyCode_14Inch_57419");
			CB_keyCode_14Inch_57424 = KeyCodeBox("CB_keyCode_14Inch_57424");
			CB_keyCode_14Inch_57421 = KeyCodeBox("CB_keyCode_14Inch_57421");
			CB_keyCode_14Inch_57400 = KeyCodeBox("CB_keyCode_14Inch_57400");

			// UK 14Inch group; each of these suffixes also occurs in the main key group.
			CB_keyCode_UK_14Inch_54 = KeyCodeBox("CB_keyCode_UK_14Inch_54");
			CB_keyCode_UK_14Inch_57373 = KeyCodeBox("CB_keyCode_UK_14Inch_57373");
			CB_keyCode_UK_14Inch_57417 = KeyCodeBox("CB_keyCode_UK_14Inch_57417");
			CB_keyCode_UK_14Inch_57425 = KeyCodeBox("CB_keyCode_UK_14Inch_57425");
			CB_keyCode_UK_14Inch_57416 = KeyCodeBox("CB_keyCode_UK_14Inch_57416");
			CB_keyCode_UK_14Inch_57419 = KeyCodeBox("CB_keyCode_UK_14Inch_57419");
			CB_keyCode_UK_14Inch_57424 = KeyCodeBox("CB_keyCode_UK_14Inch_57424");
			CB_keyCode_UK_14Inch_57421 = KeyCodeBox("CB_keyCode_UK_14Inch_57421");

			// JP 14Inch group, wired through KeyCodeBox like the rest.
			CB_keyCode_JP_14Inch_57373 = KeyCodeBox("CB_keyCode_JP_14Inch_57373");
			CB_keyCode_JP_14Inch_57417 = KeyCodeBox("CB_keyCode_JP_14Inch_57417");
			CB_keyCode_JP_14Inch_57425 = KeyCodeBox("CB_keyCode_JP_14Inch_57425");
			CB_keyCode_JP_14Inch_57416 = KeyCodeBox("CB_keyCode_JP_14Inch_57416");
			CB_keyCode_JP_14Inch_57419 = KeyCodeBox("CB_keyCode_JP_14Inch_57419");
			CB_keyCode_JP_14Inch_57424 = KeyCodeBox("CB_keyCode_JP_14Inch_57424");
			CB_keyCode_JP_14Inch_57421 = KeyCodeBox("CB_keyCode_JP_14Inch_57421");
			CB_keyCode_JP_14Inch_14 = KeyCodeBox("CB_keyCode_JP_14Inch_14");
			CB_keyCode_JP_14Inch_54 = KeyCodeBox("CB_keyCode_JP_14Inch_54");
			CB_keyCode_JP_14Inch_115 = KeyCodeBox("CB_keyCode_JP_14Inch_115");
			CB_keyCode_JP_14Inch_28 = KeyCodeBox("CB_keyCode_JP_14Inch_28");
			CB_keyCode_JP_14Inch_51 = KeyCodeBox("CB_keyCode_JP_14Inch_51");
			CB_keyCode_JP_14Inch_52 = KeyCodeBox("CB_keyCode_JP_14Inch_52");
			CB_keyCode_JP_14Inch_53 = KeyCodeBox("CB_keyCode_JP_14Inch_53");
			CB_keyCode_JP_14Inch_57427 = KeyCodeBox("CB_keyCode_JP_14Inch_57427");

			// JA_EP 14Inch group.
			CB_keyCode_JA_EP_14Inch_57373 = KeyCodeBox("CB_keyCode_JA_EP_14Inch_57373");
			CB_keyCode_JA_EP_14Inch_57417 = KeyCodeBox("CB_keyCode_JA_EP_14Inch_57417");
			CB_keyCode_JA_EP_14Inch_57425 = KeyCodeBox("CB_keyCode_JA_EP_14Inch_57425");
			CB_keyCode_JA_EP_14Inch_57416 = KeyCodeBox("CB_keyCode_JA_EP_14Inch_57416");
			CB_keyCode_JA_EP_14Inch_57419 = KeyCodeBox("CB_keyCode_JA_EP_14Inch_57419");
			CB_keyCode_JA_EP_14Inch_57424 = KeyCodeBox("CB_keyCode_JA_EP_14Inch_57424");
			CB_keyCode_JA_EP_14Inch_57421 = KeyCodeBox("CB_keyCode_JA_EP_14Inch_57421");
			CB_keyCode_JA_EP_14Inch_54 = KeyCodeBox("CB_keyCode_JA_EP_14Inch_54");

			// BR 14Inch group.
			CB_keyCode_BR_14Inch_54 = KeyCodeBox("CB_keyCode_BR_14Inch_54");
			CB_keyCode_BR_14Inch_57373 = KeyCodeBox("CB_keyCode_BR_14Inch_57373");
			CB_keyCode_BR_14Inch_57417 = KeyCodeBox("CB_keyCode_BR_14Inch_57417");
			CB_keyCode_BR_14Inch_57425 = KeyCodeBox("CB_keyCode_BR_14Inch_57425");
			CB_keyCode_BR_14Inch_57416 = KeyCodeBox("CB_keyCode_BR_14Inch_57416");
			CB_keyCode_BR_14Inch_57419 = KeyCodeBox("CB_keyCode_BR_14Inch_57419");
			CB_keyCode_BR_14Inch_57424 = KeyCodeBox("CB_keyCode_BR_14Inch_57424");
			CB_keyCode_BR_14Inch_57421 = KeyCodeBox("CB_keyCode_BR_14Inch_57421");

			// 3Col group; it repeats many suffixes from the main group as separate checkboxes.
			CB_keyCode_3Col_54 = KeyCodeBox("CB_keyCode_3Col_54");
			CB_keyCode_3Col_57416 = KeyCodeBox("CB_keyCode_3Col_57416");
			CB_keyCode_3Col_57419 = KeyCodeBox("CB_keyCode_3Col_57419");
			CB_keyCode_3Col_57424 = KeyCodeBox("CB_keyCode_3Col_57424");
			CB_keyCode_3Col_57421 = KeyCodeBox("CB_keyCode_3Col_57421");
			CB_keyCode_3Col_69 = KeyCodeBox("CB_keyCode_3Col_69");
			CB_keyCode_3Col_57397 = KeyCodeBox("CB_keyCode_3Col_57397");
			CB_keyCode_3Col_55 = KeyCodeBox("CB_keyCode_3Col_55");
			CB_keyCode_3Col_74 = KeyCodeBox("CB_keyCode_3Col_74");
			CB_keyCode_3Col_78 = KeyCodeBox("CB_keyCode_3Col_78");
			CB_keyCode_3Col_71 = KeyCodeBox("CB_keyCode_3Col_71");
			CB_keyCode_3Col_72 = KeyCodeBox("CB_keyCode_3Col_72");
			CB_keyCode_3Col_73 = KeyCodeBox("CB_keyCode_3Col_73");
			CB_keyCode_3Col_75 = KeyCodeBox("CB_keyCode_3Col_75");
			CB_keyCode_3Col_76 = KeyCodeBox("CB_keyCode_3Col_76");
			CB_keyCode_3Col_77 = KeyCodeBox("CB_keyCode_3Col_77");
			CB_keyCode_3Col_79 = KeyCodeBox("CB_keyCode_3Col_79");
			CB_keyCode_3Col_80 = KeyCodeBox("CB_keyCode_3Col_80");
			CB_keyCode_3Col_81 = KeyCodeBox("CB_keyCode_3Col_81");
			CB_keyCode_3Col_57372 = KeyCodeBox("CB_keyCode_3Col_57372");
			CB_keyCode_3Col_57417 = KeyCodeBox("CB_keyCode_3Col_57417");

			// JP 3Col group, the largest of the tagged layout groups.
			CB_keyCode_JP_3Col_69 = KeyCodeBox("CB_keyCode_JP_3Col_69");
			CB_keyCode_JP_3Col_57397 = KeyCodeBox("CB_keyCode_JP_3Col_57397");
			CB_keyCode_JP_3Col_55 = KeyCodeBox("CB_keyCode_JP_3Col_55");
			CB_keyCode_JP_3Col_74 = KeyCodeBox("CB_keyCode_JP_3Col_74");
			CB_keyCode_JP_3Col_78 = KeyCodeBox("CB_keyCode_JP_3Col_78");
			CB_keyCode_JP_3Col_71 = KeyCodeBox("CB_keyCode_JP_3Col_71");
			CB_keyCode_JP_3Col_72 = KeyCodeBox("CB_keyCode_JP_3Col_72");
			CB_keyCode_JP_3Col_73 = KeyCodeBox("CB_keyCode_JP_3Col_73");
			CB_keyCode_JP_3Col_75 = KeyCodeBox("CB_keyCode_JP_3Col_75");
			CB_keyCode_JP_3Col_76 = KeyCodeBox("CB_keyCode_JP_3Col_76");
			CB_keyCode_JP_3Col_77 = KeyCodeBox("CB_keyCode_JP_3Col_77");
			CB_keyCode_JP_3Col_79 = KeyCodeBox("CB_keyCode_JP_3Col_79");
			CB_keyCode_JP_3Col_80 = KeyCodeBox("CB_keyCode_JP_3Col_80");
			CB_keyCode_JP_3Col_81 = KeyCodeBox("CB_keyCode_JP_3Col_81");
			CB_keyCode_JP_3Col_57416 = KeyCodeBox("CB_keyCode_JP_3Col_57416");
			CB_keyCode_JP_3Col_57419 = KeyCodeBox("CB_keyCode_JP_3Col_57419");
			CB_keyCode_JP_3Col_57424 = KeyCodeBox("CB_keyCode_JP_3Col_57424");
			CB_keyCode_JP_3Col_57421 = KeyCodeBox("CB_keyCode_JP_3Col_57421");
			CB_keyCode_JP_3Col_57372 = KeyCodeBox("CB_keyCode_JP_3Col_57372");
			CB_keyCode_JP_3Col_57417 = KeyCodeBox("CB_keyCode_JP_3Col_57417");
			CB_keyCode_JP_3Col_14 = KeyCodeBox("CB_keyCode_JP_3Col_14");
			CB_keyCode_JP_3Col_54 = KeyCodeBox("CB_keyCode_JP_3Col_54");
			CB_keyCode_JP_3Col_115 = KeyCodeBox("CB_keyCode_JP_3Col_115");
			CB_keyCode_JP_3Col_28 = KeyCodeBox("CB_keyCode_JP_3Col_28");
			CB_keyCode_JP_3Col_51 = KeyCodeBox("CB_keyCode_JP_3Col_51");
			CB_keyCode_JP_3Col_52 = KeyCodeBox("CB_keyCode_JP_3Col_52");
			CB_keyCode_JP_3Col_53 = KeyCodeBox("CB_keyCode_JP_3Col_53");
			CB_keyCode_JP_3Col_57427 = KeyCodeBox("CB_keyCode_JP_3Col_57427");

			// JA_EP 3Col group.
			CB_keyCode_JA_EP_3Col_54 = KeyCodeBox("CB_keyCode_JA_EP_3Col_54");
			CB_keyCode_JA_EP_3Col_69 = KeyCodeBox("CB_keyCode_JA_EP_3Col_69");
			CB_keyCode_JA_EP_3Col_57397 = KeyCodeBox("CB_keyCode_JA_EP_3Col_57397");
			CB_keyCode_JA_EP_3Col_55 = KeyCodeBox("CB_keyCode_JA_EP_3Col_55");
			CB_keyCode_JA_EP_3Col_74 = KeyCodeBox("CB_keyCode_JA_EP_3Col_74");
			CB_keyCode_JA_EP_3Col_78 = KeyCodeBox("CB_keyCode_JA_EP_3Col_78");
			CB_keyCode_JA_EP_3Col_71 = KeyCodeBox("CB_keyCode_JA_EP_3Col_71");
			CB_keyCode_JA_EP_3Col_72 = KeyCodeBox("CB_keyCode_JA_EP_3Col_72");
			CB_keyCode_JA_EP_3Col_73 = KeyCodeBox("CB_keyCode_JA_EP_3Col_73");
			CB_keyCode_JA_EP_3Col_75 = KeyCodeBox("CB_keyCode_JA_EP_3Col_75");
			CB_keyCode_JA_EP_3Col_76 = KeyCodeBox("CB_keyCode_JA_EP_3Col_76");
			CB_keyCode_JA_EP_3Col_77 = KeyCodeBox("CB_keyCode_JA_EP_3Col_77");
			CB_keyCode_JA_EP_3Col_57416 = KeyCodeBox("CB_keyCode_JA_EP_3Col_57416");
			CB_keyCode_JA_EP_3Col_79 = KeyCodeBox("CB_keyCode_JA_EP_3Col_79");
			CB_keyCode_JA_EP_3Col_80 = KeyCodeBox("CB_keyCode_JA_EP_3Col_80");
			CB_keyCode_JA_EP_3Col_81 = KeyCodeBox("CB_keyCode_JA_EP_3Col_81");
			CB_keyCode_JA_EP_3Col_57419 = KeyCodeBox("CB_keyCode_JA_EP_3Col_57419");
			CB_keyCode_JA_EP_3Col_57424 = KeyCodeBox("CB_keyCode_JA_EP_3Col_57424");
			CB_keyCode_JA_EP_3Col_57421 = KeyCodeBox("CB_keyCode_JA_EP_3Col_57421");
			CB_keyCode_JA_EP_3Col_57372 = KeyCodeBox("CB_keyCode_JA_EP_3Col_57372");
			CB_keyCode_JA_EP_3Col_57417 = KeyCodeBox("CB_keyCode_JA_EP_3Col_57417");

			// BR 3Col group.
			CB_keyCode_BR_3Col_54 = KeyCodeBox("CB_keyCode_BR_3Col_54");
			CB_keyCode_BR_3Col_57416 = KeyCodeBox("CB_keyCode_BR_3Col_57416");
			CB_keyCode_BR_3Col_57419 = KeyCodeBox("CB_keyCode_BR_3Col_57419");
			CB_keyCode_BR_3Col_57424 = KeyCodeBox("CB_keyCode_BR_3Col_57424");
			CB_keyCode_BR_3Col_57421 = KeyCodeBox("CB_keyCode_BR_3Col_57421");
			CB_keyCode_BR_3Col_69 = KeyCodeBox("CB_keyCode_BR_3Col_69");
			CB_keyCode_BR_3Col_57397 = KeyCodeBox("CB_keyCode_BR_3Col_57397");
			CB_keyCode_BR_3Col_55 = KeyCodeBox("CB_keyCode_BR_3Col_55");
			CB_keyCode_BR_3Col_74 = KeyCodeBox("CB_keyCode_BR_3Col_74");
			CB_keyCode_BR_3Col_78 = KeyCodeBox("CB_keyCode_BR_3Col_78");
			CB_keyCode_BR_3Col_71 = KeyCodeBox("CB_keyCode_BR_3Col_71");
			CB_keyCode_BR_3Col_72 = KeyCodeBox("CB_keyCode_BR_3Col_72");
			CB_keyCode_BR_3Col_73 = KeyCodeBox("CB_keyCode_BR_3Col_73");
			CB_keyCode_BR_3Col_75 = KeyCodeBox("CB_keyCode_BR_3Col_75");
			CB_keyCode_BR_3Col_76 = KeyCodeBox("CB_keyCode_BR_3Col_76");
			CB_keyCode_BR_3Col_77 = KeyCodeBox("CB_keyCode_BR_3Col_77");
			CB_keyCode_BR_3Col_79 = KeyCodeBox("CB_keyCode_BR_3Col_79");
			CB_keyCode_BR_3Col_80 = KeyCodeBox("CB_keyCode_BR_3Col_80");
			CB_keyCode_BR_3Col_81 = KeyCodeBox("CB_keyCode_BR_3Col_81");
			CB_keyCode_BR_3Col_57372 = KeyCodeBox("CB_keyCode_BR_3Col_57372");
			CB_keyCode_BR_3Col_57417 = KeyCodeBox("CB_keyCode_BR_3Col_57417");

			// UK-tagged keys.
			CB_keyCode_UK_42 = KeyCodeBox("CB_keyCode_UK_42");
			CB_keyCode_UK_40 = KeyCodeBox("CB_keyCode_UK_40");
			CB_keyCode_UK_43 = KeyCodeBox("CB_keyCode_UK_43");
			CB_keyCode_UK_28 = KeyCodeBox("CB_keyCode_UK_28");
			CB_keyCode_UK_41 = KeyCodeBox("CB_keyCode_UK_41");

			// BR-tagged keys; suffix 115 here also appears in the JP groups.
			CB_keyCode_BR_28 = KeyCodeBox("CB_keyCode_BR_28");
			CB_keyCode_BR_39 = KeyCodeBox("CB_keyCode_BR_39");
			CB_keyCode_BR_40 = KeyCodeBox("CB_keyCode_BR_40");
			CB_keyCode_BR_43 = KeyCodeBox("CB_keyCode_BR_43");
			CB_keyCode_BR_27 = KeyCodeBox("CB_keyCode_BR_27");
			CB_keyCode_BR_26 = KeyCodeBox("CB_keyCode_BR_26");
			CB_keyCode_BR_51 = KeyCodeBox("CB_keyCode_BR_51");
			CB_keyCode_BR_52 = KeyCodeBox("CB_keyCode_BR_52");
			CB_keyCode_BR_115 = KeyCodeBox("CB_keyCode_BR_115");
			CB_keyCode_BR_53 = KeyCodeBox("CB_keyCode_BR_53");
			CB_keyCode_BR_42 = KeyCodeBox("CB_keyCode_BR_42");
			CB_keyCode_BR_41 = KeyCodeBox("CB_keyCode_BR_41");

			// JP-tagged keys; the last block routed through KeyCodeBox.
			CB_keyCode_JP_41 = KeyCodeBox("CB_keyCode_JP_41");
			CB_keyCode_JP_14 = KeyCodeBox("CB_keyCode_JP_14");
			CB_keyCode_JP_125 = KeyCodeBox("CB_keyCode_JP_125");
			CB_keyCode_JP_12 = KeyCodeBox("CB_keyCode_JP_12");
			CB_keyCode_JP_13 = KeyCodeBox("CB_keyCode_JP_13");
			CB_keyCode_JP_54 = KeyCodeBox("CB_keyCode_JP_54");
			CB_keyCode_JP_115 = KeyCodeBox("CB_keyCode_JP_115");
			CB_keyCode_JP_123 = KeyCodeBox("CB_keyCode_JP_123");
			CB_keyCode_JP_121 = KeyCodeBox("CB_keyCode_JP_121");
			CB_keyCode_JP_112 = KeyCodeBox("CB_keyCode_JP_112");
			CB_keyCode_JP_57373 = KeyCodeBox("CB_keyCode_JP_57373");
			CB_keyCode_JP_57437 = KeyCodeBox("CB_keyCode_JP_57437");
			CB_keyCode_JP_57 = KeyCodeBox("CB_keyCode_JP_57");
			CB_keyCode_JP_57400 = KeyCodeBox("CB_keyCode_JP_57400");
			CB_keyCode_JP_43 = KeyCodeBox("CB_keyCode_JP_43");
			CB_keyCode_JP_26 = KeyCodeBox("CB_keyCode_JP_26");
			CB_keyCode_JP_27 = KeyCodeBox("CB_keyCode_JP_27");
			CB_keyCode_JP_39 = KeyCodeBox("CB_keyCode_JP_39");
			CB_keyCode_JP_40 = KeyCodeBox("CB_keyCode_JP_40");
			CB_keyCode_JP_28 = KeyCodeBox("CB_keyCode_JP_28");
			CB_keyCode_JP_42 = KeyCodeBox("CB_keyCode_JP_42");
			CB_keyCode_JP_51 = KeyCodeBox("CB_keyCode_JP_51");
			CB_keyCode_JP_52 = KeyCodeBox("CB_keyCode_JP_52");
			CB_keyCode_JP_53 = KeyCodeBox("CB_keyCode_JP_53");

			// Plain lookup; the sliders after it are the only controls in this block that get
			// value events.
			grid_Disable_background = Named<Grid>("grid_Disable_background");
			SL_FlexiKey_Mouse_status = Named<Slider>("SL_FlexiKey_Mouse_status");
			// The handler gets old and new values as doubles. Assigning the current value again
			// raises no event.
			if (SL_FlexiKey_Mouse_status != null)
				SL_FlexiKey_Mouse_status.ValueChanged += SL_FlexiKey_Mouse_status_ValueChanged;
			SL_FlexiKey_KB_status = Named<Slider>("SL_FlexiKey_KB_status");
			if (SL_FlexiKey_KB_status != null)
				SL_FlexiKey_KB_status.ValueChanged += SL_FlexiKey_KB_status_ValueChanged;
			// Each status radio button is paired with its own Checked handler; the sliders above
			// are wired separately, so a change in one is not passed to the other by this code.
			RBTN_KBStatus_disable = Checkable("RBTN_KBStatus_disable", RBTN_KBStatus_disable_Checked);
			RBTN_KBStatus_Enable = Checkable("RBTN_KBStatus_Enable", RBTN_KBStatus_Enable_Checked);
			RBTN_MouseStatus_disable = Checkable("RBTN_MouseStatus_disable", RBTN_MouseStatus_disable_Checked);
			RBTN_MouseStatus_Enable = Checkable("RBTN_MouseStatus_Enable", RBTN_MouseStatus_Enable_Checked);
			grid_statistics = Named<Grid>("grid_statistics");
			SP_ActionBTN_Copy = Named<StackPanel>("SP_ActionBTN_Copy");
			// These two share the action-group handler with CB_Express and the other checkboxes in
			// SP_ActionBTN.
			CB_Express1 = Clickable<CheckBox>("CB_Express1", CB_Action_group_Click);
			CB_ExpressText1 = Clickable<CheckBox>("CB_ExpressText1", CB_Action_group_Click);
			// Plain Named lookup, unlike the checkboxes around it, so clicking it runs no handler
			// from this class.
			CB_Statistics_DisableKey = Named<CheckBox>("CB_Statistics_DisableKey");
			grid_statistics_time = Named<Grid>("grid_statistics_time");
			T_statistics_time = Named<TextBlock>("T_statistics_time");
			grid_qick_disable = Named<Grid>("grid_qick_disable");
			rectangle1 = Named<Rectangle>("rectangle1");
			T_1 = Named<TextBlock>("T_1");
			T_20 = Named<TextBlock>("T_20");
			T_PressesTimes = Named<TextBlock>("T_PressesTimes");
			T_0 = Named<TextBlock>("T_0");
			T_1_Copy = Named<TextBlock>("T_1_Copy");
			T_8 = Named<TextBlock>("T_8");
			T_12 = Named<TextBlock>("T_12");
			T_16 = Named<TextBlock>("T_16");
			Image_Page_FlexiKey_statistics_ic_qick_disable_png = Named<Image>("Image_Page_FlexiKey_statistics_ic_qick_disable_png");
			T_QuickDisable = Named<TextBlock>("T_QuickDisable");
			// Six checkboxes, each mapped to its own method, with the number in the name matching
			// the handler name.
			CB_Quick_DIS4 = Clickable<CheckBox>("CB_Quick_DIS4", CB_Quick_DIS4_Click);
			CB_Quick_DIS8 = Clickable<CheckBox>("CB_Quick_DIS8", CB_Quick_DIS8_Click);
			CB_Quick_DIS12 = Clickable<CheckBox>("CB_Quick_DIS12", CB_Quick_DIS12_Click);
			CB_Quick_DIS16 = Clickable<CheckBox>("CB_Quick_DIS16", CB_Quick_DIS16_Click);
			CB_Quick_DIS20 = Clickable<CheckBox>("CB_Quick_DIS20", CB_Quick_DIS20_Click);
			CB_Quick_DIS0 = Clickable<CheckBox>("CB_Quick_DIS0", CB_Quick_DIS0_Click);
			// Dedicated handler, separate from the save and restore buttons below.
			CB_Statistics_Start = Clickable<CheckBox>("CB_Statistics_Start", CB_Statistics_Start_Click);
			// Save and restore for the statistics section.
			BTN_SAVE_Statistics = Clickable<Button>("BTN_SAVE_Statistics", BTN_SAVE_Statistics_Click);
			BTN_Restore_statistics = Clickable<Button>("BTN_Restore_statistics", BTN_Restore_statistics_Click);
			grid_profile_BTN = Named<Grid>("grid_profile_BTN");
			path_sw_Copy1 = Named<Path>("path_sw_Copy1");
			path_sw5_Copy1 = Named<Path>("path_sw5_Copy1");
			listBox_profile = Named<ListBox>("listBox_profile");
			// Both list events are attached inside one guard, so a missing list gets neither
			// handler.
			if (listBox_profile != null)
			{
				listBox_profile.SelectionChanged += listBox_profile_SelectionChanged;
				listBox_profile.MouseDoubleClick += listBox_profile_MouseDoubleClick;
			}
			WP_profile_btn = Named<WrapPanel>("WP_profile_btn");
			// Each profile action has its own button and method.
			BTN_profile_delete = Clickable<Button>("BTN_profile_delete", BTN_profile_delete_Click);
			BTN_profile_add = Clickable<Button>("BTN_profile_add", BTN_profile_add_Click);
			BTN_profile_export = Clickable<Button>("BTN_profile_export", BTN_profile_export_Click);
			BTN_profile_import = Clickable<Button>("BTN_profile_import", BTN_profile_import_Click);
			FlexiKey_PageBTN = Named<Grid>("FlexiKey_PageBTN");
			SP_FlexiKeyPageBTN = Named<StackPanel>("SP_FlexiKeyPageBTN");
			SP_RBTN_KB = Named<StackPanel>("SP_RBTN_KB");
			// These three radio buttons share the Checkable wiring, and each calls a different
			// Checked method.
			RBTN_MacroKB = Checkable("RBTN_MacroKB", RBTN_MacroKB_Checked);
			SP_RBTN_Statistics = Named<StackPanel>("SP_RBTN_Statistics");
			RBTN_statistics = Checkable("RBTN_statistics", RBTN_statistics_Checked);
			SP_RBTN_MOUSE = Named<StackPanel>("SP_RBTN_MOUSE");
			RBTN_MacroMouse = Checkable("RBTN_MacroMouse", RBTN_MacroMouse_Checked);
			grid_profile_custom = Named<Grid>("grid_profile_custom");
			// Cancel and OK of the profile editor call separate methods.
			BTN_ProfileCustom_Cancel = Clickable<Button>("BTN_ProfileCustom_Cancel", BTN_ProfileCustom_Cancel_Click);
			BTN_ProfileCustom_OK = Clickable<Button>("BTN_ProfileCustom_OK", BTN_ProfileCustom_OK_Click);
			// Plain lookups with no handlers.
			TB_new_profile_name = Named<TextBox>("TB_new_profile_name");
			T_EditProfileInfo = Named<TextBlock>("T_EditProfileInfo");
			Image_new_profile_image = Named<Image>("Image_new_profile_image");
			// The last event attached. MouseDown also fires for right and middle buttons, so the
			// handler has to check which button was pressed if that matters.
			if (Image_new_profile_image != null)
				Image_new_profile_image.MouseDown += Image_new_profile_image_MouseDown;
		}
		#endregion
	}
}
