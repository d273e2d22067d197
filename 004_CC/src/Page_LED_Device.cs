/*
 * Builds and runs a WPF backlight settings page around the shared Global.KB object. Init_UI reads
 * the keyboard type and removes the mode options that type doesn't use. It then sizes the
 * brightness slider, runs first-run setup followed by Global.KB.Init, applies skin and palette
 * colours, fills the combo-box value lists, loads translated text and subscribes to Global.KB
 * events. Showing one of the Show_UI_KB_* views (whole keyboard, partial or effect) hides the
 * other two. The radio-button handlers switch views and enable or disable the light bar.
 * Global.KB's Mode, Status and StaticStatus decide which view appears.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CC
{
	public partial class Page_LED_Device : UserControl, IComponentConnector, IStyleConnector
	{
		/// <summary>
		/// Run once per page instance. Each call adds another set of Global.KB event subscriptions,
		/// so a second call would make every handler fire twice.
		/// </summary>
		public void Init_UI()
		{
			// KBType is kept in a field because later steps (key locations, sleep timer loading)
			// branch on it again after the switch.
			this.KBType = Global.KB.GetKBType();
			int flexikey_LED_Language = Global.Flexikey_LED_Language;
			// Each case removes the SP_LED_Mode entries that don't apply and picks the default
			// mode button. In every case except 0, it then runs FirstRun when needed, followed by
			// Global.KB.Init. A type with no case here skips all of this and only gets the shared
			// setup below the switch.
			switch (this.KBType)
			{
			// Type 0 removes all three keyboard mode entries and does no first-run or Init call,
			// so only the around-device and X170 options can remain.
			case 0:
				this.SP_LED_Mode.Children.Remove(this.SP_RB_Keyboard_PerKey);
				this.SP_LED_Mode.Children.Remove(this.SP_RB_Keyboard_RGB);
				this.SP_LED_Mode.Children.Remove(this.SP_RB_Keyboard_White);
				this.RB_LEDMode_Perkey_Effect.IsChecked = new bool?(false);
				break;
			// Type 1 keeps only the white-keyboard entry and hides speed, effect and colour
			// controls.
			case 1:
				this.Show_UI_KB_ALL(true);
				this.Show_UI_Perkey(0);
				this.SP_LED_Mode.Children.Remove(this.SP_RB_Keyboard_PerKey);
				this.SP_LED_Mode.Children.Remove(this.SP_RB_Keyboard_RGB);
				this.grid_LED_Speed.Visibility = Visibility.Hidden;
				this.Canvas_Perkey_Effect.Visibility = Visibility.Hidden;
				this.grid_color.Visibility = Visibility.Hidden;
				this.RB_LEDMode_Perkey_Effect.IsChecked = new bool?(false);
				this.RB_LEDMode_White.IsChecked = new bool?(true);
				// With 6-level support, the slider keeps the setup it has from the XAML. Otherwise
				// it is cut down to 2 levels.
				if (!Global.KB.SupportWhiteKB6Level())
				{
					this.InitBrightnessUI(2);
				}
				if (Global.RW_REG.IsFirstRun.Equals(1) || Global.KB.GetCurrentAppVersion().Equals("0.0.0.0"))
				{
					Global.KB.FirstRun();
					Global.RW_REG.IsFirstRun = 0;
				}
				Global.KB.Init();
				this.UpdateKBLayout(flexikey_LED_Language);
				// The whole-keyboard area is painted opaque white for this type instead of showing
				// a stored RGB colour.
				this.grid_KB_ALL.Background = new SolidColorBrush(new Color
				{
					R = byte.MaxValue,
					G = byte.MaxValue,
					B = byte.MaxValue,
					A = byte.MaxValue
				});
				break;
			// Type 2 keeps only the RGB entry, selects the whole-keyboard mode and uses a 4-level
			// slider.
			case 2:
				this.Show_UI_Perkey(0);
				this.Show_UI_KB_ALL(true);
				this.RB_LEDMode_KB_ALL.IsChecked = new bool?(true);
				this.SP_LED_Mode.Children.Remove(this.SP_RB_Keyboard_PerKey);
				this.SP_LED_Mode.Children.Remove(this.SP_RB_Keyboard_White);
				this.InitBrightnessUI(4);
				this.UpdateKBLayout(flexikey_LED_Language);
				if (Global.RW_REG.IsFirstRun.Equals(1) || Global.KB.GetCurrentAppVersion().Equals("0.0.0.0"))
				{
					Global.KB.FirstRun();
					Global.RW_REG.IsFirstRun = 0;
				}
				Global.KB.Init();
				break;
			// Type 3 keeps only the per-key entry and hides all three RGB views.
			case 3:
				this.Show_UI_KB_ALL(false);
				this.Show_UI_KB_Partial(false);
				this.Show_UI_KB_Effect(false);
				this.SP_LED_Mode.Children.Remove(this.SP_RB_Keyboard_RGB);
				this.SP_LED_Mode.Children.Remove(this.SP_RB_Keyboard_White);
				this.InitBrightnessUI(4);
				InitPerkeyIo();
				// The layout language for this type comes from the device byte read here, not from
				// Global.Flexikey_LED_Language as in the other cases.
				this.GetPerkeyLayoutInfo(ref this.PerKeyType, ref this.PerKeyLang);
				this.UpdateKBLayout(this.PerKeyLang);
				if (Global.RW_REG.IsFirstRun.Equals(1) || Global.KB.GetCurrentAppVersion().Equals("0.0.0.0"))
				{
					Global.KB.FirstRun();
					Global.RW_REG.IsFirstRun = 0;
					// The default per-key static colour is written only inside the first-run
					// block, so existing user colours are not overwritten on later launches.
					if (Global.KB.SupportPerkeyCustomStatic())
					{
						this.PerkeyFirstRunStaticColor(Global.KB.PerkeyCustomDefaultStaticColor());
					}
				}
				Global.KB.Init();
				// Only one of the two sets of wave/scan/random/snake panels stays visible: the
				// plain set when the new-effect flag is on, the V1p19 set otherwise.
				if (Global.KB.SupportPerkeyNewEffect())
				{
					this.canvas_perkey_Wave.Visibility = Visibility.Hidden;
					this.canvas_perkey_Scan.Visibility = Visibility.Hidden;
					this.canvas_perkey_Random.Visibility = Visibility.Hidden;
					this.canvas_perkey_Snake.Visibility = Visibility.Hidden;
				}
				else
				{
					this.canvas_perkey_Wave_V1p19.Visibility = Visibility.Hidden;
					this.canvas_perkey_Scan_V1p19.Visibility = Visibility.Hidden;
					this.canvas_perkey_Random_V1p19.Visibility = Visibility.Hidden;
					this.canvas_perkey_Snake_V1p19.Visibility = Visibility.Hidden;
				}
				// StaticStatus of 1 reopens the page in the per-key static view
				// (Show_UI_Perkey(1)). Any other value opens the effect view (2).
				if (Global.KB.StaticStatus.Equals(1))
				{
					this.Show_UI_Perkey(1);
				}
				else
				{
					this.Show_UI_Perkey(2);
				}
				break;
			// Type 6 uses the single whole-palette picker image: the other pickers, picker text
			// and mode rectangles are hidden, and Init_UI_RGB15Color chooses the image after Init.
			case 6:
				this.Show_UI_KB_ALL(true);
				this.Show_UI_Perkey(0);
				this.SP_LED_Mode.Children.Remove(this.SP_RB_Keyboard_PerKey);
				this.SP_LED_Mode.Children.Remove(this.SP_RB_Keyboard_RGB);
				this.grid_LED_Speed.Visibility = Visibility.Hidden;
				this.Canvas_Perkey_Effect.Visibility = Visibility.Hidden;
				this.BTN_color_picker.IsEnabled = false;
				this.RB_LEDMode_White.IsChecked = new bool?(true);
				this.InitBrightnessUI(4);
				this.grid_color_picker.Visibility = Visibility.Hidden;
				this.grud_10_color_picker.Visibility = Visibility.Hidden;
				this.grid_color_picker_Whole.Visibility = Visibility.Visible;
				this.canvas_color__picker_text.Visibility = Visibility.Hidden;
				this.ModeRectTop.Visibility = Visibility.Hidden;
				this.ModeRect.Visibility = Visibility.Hidden;
				this.ModeRectBottom.Visibility = Visibility.Hidden;
				this.UpdateKBLayout(flexikey_LED_Language);
				this.RB_LEDMode_Perkey_Effect.IsChecked = new bool?(false);
				this.RB_LEDMode_White.IsChecked = new bool?(true);
				if (Global.RW_REG.IsFirstRun.Equals(1) || Global.KB.GetCurrentAppVersion().Equals("0.0.0.0"))
				{
					Global.KB.FirstRun();
					Global.RW_REG.IsFirstRun = 0;
				}
				Global.KB.Init();
				this.Init_UI_RGB15Color();
				break;
			// Type 22 matches type 1, except the slider always gets 4 levels.
			case 22:
				this.Show_UI_KB_ALL(true);
				this.Show_UI_Perkey(0);
				this.SP_LED_Mode.Children.Remove(this.SP_RB_Keyboard_PerKey);
				this.SP_LED_Mode.Children.Remove(this.SP_RB_Keyboard_RGB);
				this.grid_LED_Speed.Visibility = Visibility.Hidden;
				this.Canvas_Perkey_Effect.Visibility = Visibility.Hidden;
				this.grid_color.Visibility = Visibility.Hidden;
				this.RB_LEDMode_White.IsChecked = new bool?(true);
				this.InitBrightnessUI(4);
				this.UpdateKBLayout(flexikey_LED_Language);
				if (Global.RW_REG.IsFirstRun.Equals(1) || Global.KB.GetCurrentAppVersion().Equals("0.0.0.0"))
				{
					Global.KB.FirstRun();
					Global.RW_REG.IsFirstRun = 0;
				}
				Global.KB.Init();
				break;
			}
			// An all-zero skin colour means no custom skin, so the border keeps its XAML brush.
			Color color = Global.KB.CustomMainSkin();
			if (color.R != 0 || color.G != 0 || color.B != 0)
			{
				this.userControl.BorderBrush = new SolidColorBrush(Color.FromArgb(byte.MaxValue, color.R, color.G, color.B));
			}
			// Palette slots map by index to the ten colour buttons, from pink (0) through black
			// (9). An all-zero entry leaves that button's border unchanged. Alpha is forced to 255
			// whatever GetPalette returns.
			Color[] array = new Color[10];
			Global.KB.GetPalette(ref array);
			for (int i = 0; i < 10; i++)
			{
				if (array[i].R != 0 || array[i].G != 0 || array[i].B != 0)
				{
					Brush brush = new SolidColorBrush(Color.FromArgb(byte.MaxValue, array[i].R, array[i].G, array[i].B));
					if (i.Equals(0))
					{
						this.BTN_color_plate_pink.BorderBrush = brush;
					}
					else if (i.Equals(1))
					{
						this.BTN_color_plate_purple.BorderBrush = brush;
					}
					else if (i.Equals(2))
					{
						this.BTN_color_plate_bule.BorderBrush = brush;
					}
					else if (i.Equals(3))
					{
						this.BTN_color_plate_sky_blue.BorderBrush = brush;
					}
					else if (i.Equals(4))
					{
						this.BTN_color_plate_green.BorderBrush = brush;
					}
					else if (i.Equals(5))
					{
						this.BTN_color_plate_yellow.BorderBrush = brush;
					}
					else if (i.Equals(6))
					{
						this.BTN_color_plate_orange.BorderBrush = brush;
					}
					else if (i.Equals(7))
					{
						this.BTN_color_plate_red.BorderBrush = brush;
					}
					else if (i.Equals(8))
					{
						this.BTN_color_plate_white.BorderBrush = brush;
					}
					else if (i.Equals(9))
					{
						this.BTN_color_plate_black.BorderBrush = brush;
					}
				}
			}
			// The around-device panel becomes visible when either the logo or the light bar is
			// supported. Each unsupported button is removed from it, and the whole panel is
			// removed from SP_LED_Mode when neither is supported.
			if (Global.KB.SupportLogo())
			{
				this.SP_RB_Around_Device.Visibility = Visibility.Visible;
			}
			else
			{
				this.SP_RB_Around_Device.Children.Remove(this.RB_LEDMode_LOGO);
			}
			if (Global.KB.SupportLightbar())
			{
				this.SP_RB_Around_Device.Visibility = Visibility.Visible;
			}
			else
			{
				this.SP_RB_Around_Device.Children.Remove(this.RB_LEDMode_LightBar);
			}
			if (!Global.KB.SupportLogo() && !Global.KB.SupportLightbar())
			{
				this.SP_LED_Mode.Children.Remove(this.SP_RB_Around_Device);
			}
			if (Global.KB.SupportOverrideBootEffect())
			{
				this.ChkKBSelectBootEffect.Visibility = Visibility.Visible;
			}
			else
			{
				this.ChkKBSelectBootEffect.Visibility = Visibility.Hidden;
			}
			// One shared list of 0 to 255 backs all three RGB combo boxes, which covers the full
			// byte range of a colour channel.
			List<int> list = new List<int>();
			for (int j = 0; j < 256; j++)
			{
				list.Add(j);
			}
			this.txt_color_red.ItemsSource = list;
			this.txt_color_green.ItemsSource = list;
			this.txt_color_blue.ItemsSource = list;
			// Key rectangles are captured only for type 3, after the layout update above has set
			// which key checkboxes are visible.
			if (this.KBType == 3)
			{
				this.kbl = this.GetAllKeyLocation();
			}
			// Minutes and seconds offer 0 to 59, and hours offer 0 to 1, so the longest custom
			// sleep timer that can be picked is 1:59:59.
			List<int> list2 = new List<int>();
			for (int k = 0; k < 60; k++)
			{
				list2.Add(k);
			}
			this.SleepTimerSecCustom.ItemsSource = list2;
			this.SleepTimerMinCustom.ItemsSource = list2;
			list2 = new List<int>();
			for (int l = 0; l < 2; l++)
			{
				list2.Add(l);
			}
			this.SleepTimerHourCustom.ItemsSource = list2;
			// Type 0 has no keyboard entry, so its sleep timer is not loaded.
			if (this.KBType != 0)
			{
				this.LoadKBSleepTimer();
			}
			// Labels are loaded before the events are hooked, so a language-change event can only
			// arrive after the first translation.
			this.LoadMultiLang();
			Global.KB.UpdateBrightness += this.UpdateBrightnessEvent;
			Global.KB.UpdateUILanguage += this.UpdateUILanguageEvent;
			Global.KB.CloseUI += this.ClosingUIEvent;
			Global.KB.UpdateToggleRGB += this.UpdateToggleRGBEvent;
			Global.KB.Arg001_GetEvent += this.Arg001_GetEventHandler;
			// The X170 entry stays only when the light bar is supported and X170LB.Init succeeds.
			// x170LightBar_InitStatus is set true only on that path.
			if (!Global.KB.SupportLightbar_x170())
			{
				this.SP_LED_Mode.Children.Remove(this.SP_RB_X170_Device);
			}
			else if (this.X170LB.Init())
			{
				this.x170LightBar_InitStatus = true;
			}
			else
			{
				this.SP_LED_Mode.Children.Remove(this.SP_RB_X170_Device);
			}
		}

		/// <summary>
		/// BitmapImage needs UriSource set between BeginInit and EndInit. The image is assigned
		/// only after EndInit so it loads once with the chosen source.
		/// </summary>
		private void Init_UI_RGB15Color()
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			int num = 0;
			// A CustomID of 0 falls back to the manufacturer check, which maps to 6 on a match and
			// leaves 0 otherwise. A non-zero CustomID is used as is. The result chooses between
			// the custom1 image (1), the custom5 image (5), the 16-colour image (6) and the
			// default 15-colour image (any other value).
			if (Global.KB.CustomID() == 0)
			{
				if (this.System_ManufacturerName.Contains("MONSTER"))
				{
					num = 6;
				}
			}
			else
			{
				num = Global.KB.CustomID();
			}
			int num2 = num;
			if (num2 != 1)
			{
				if (num2 != 5)
				{
					if (num2 != 6)
					{
						// The relative URIs resolve against the application's base location.
						bitmapImage.UriSource = new Uri("Image/Page_LEDdevice/Color_Picker/15color_plate_layer4.png", UriKind.Relative);
					}
					else
					{
						bitmapImage.UriSource = new Uri("Image/Page_LEDdevice/Color_Picker/16color_plate_layer4.png", UriKind.Relative);
					}
				}
				else
				{
					bitmapImage.UriSource = new Uri("Image/Page_LEDdevice/Color_Picker/15color_plate_custom5.png", UriKind.Relative);
				}
			}
			else
			{
				bitmapImage.UriSource = new Uri("Image/Page_LEDdevice/Color_Picker/15color_plate_custom1.png", UriKind.Relative);
			}
			bitmapImage.EndInit();
			this.image_color_picker_whole.Source = bitmapImage;
		}

		/// <summary>
		/// Only levels 2 and 4 are handled. Any other value leaves the slider maximum and labels
		/// untouched.
		/// </summary>
		private void InitBrightnessUI(int level)
		{
			if (level.Equals(2))
			{
				// With 2 levels, labels 3 to 5 are collapsed, label 2 sits at the top (29.75) and
				// label 1 at 187.
				this.KbBrightnessSlider.Maximum = (double)level;
				this.brightness_5_tb.Visibility = Visibility.Collapsed;
				this.brightness_4_tb.Visibility = Visibility.Collapsed;
				this.brightness_3_tb.Visibility = Visibility.Collapsed;
				this.brightness_2_tb.Margin = new Thickness(0.0, 29.75, 10.0, 0.0);
				this.brightness_1_tb.Margin = new Thickness(0.0, 187.0, 10.0, 0.0);
				return;
			}
			if (level.Equals(4))
			{
				// With 4 levels, only label 5 is collapsed. Labels 4 to 1 sit at 29.75, 108.5, 187
				// and 265, about 78.5 units apart, top to bottom.
				this.KbBrightnessSlider.Maximum = (double)level;
				this.brightness_5_tb.Visibility = Visibility.Collapsed;
				this.brightness_4_tb.Margin = new Thickness(0.0, 29.75, 10.0, 0.0);
				this.brightness_3_tb.Margin = new Thickness(0.0, 108.5, 10.0, 0.0);
				this.brightness_2_tb.Margin = new Thickness(0.0, 187.0, 10.0, 0.0);
				this.brightness_1_tb.Margin = new Thickness(0.0, 265.0, 10.0, 0.0);
			}
		}

		/// <summary>
		/// Reads one byte from LED data index 17 and splits it into nibbles: the low 4 bits are the
		/// language and the high 4 bits are the type. For example, 0x23 gives language 3 and type
		/// 2.
		/// </summary>
		private void GetPerkeyLayoutInfo(ref int _perkey_type, ref int _perkey_language)
		{
			byte[] array = new byte[1];
			GetLedData(17, 1, array, Convert.ToByte(array.Length));
			_perkey_language = (int)array[0] & 15;
			_perkey_type = ((int)array[0] >> 4 & 15);
		}

		/// <summary>
		/// Every child of canvas_kb is cast to CheckBox, so a child of any other type throws
		/// InvalidCastException. Hidden keys are skipped.
		/// </summary>
		private List<Page_LED_Device.KeyBoardLocation> GetAllKeyLocation()
		{
			List<Page_LED_Device.KeyBoardLocation> list = new List<Page_LED_Device.KeyBoardLocation>();
			foreach (object obj in this.canvas_kb.Children)
			{
				CheckBox checkBox = (CheckBox)obj;
				if (checkBox.Visibility == Visibility.Visible)
				{
					// Canvas coordinates are offset by canvas_KB_layout's margin to give page
					// positions. For example, Canvas.Left 40 with a margin left of 100 and a width
					// of 30 gives a LeftPoint of 140 and a RightPoint of 170.
					double left = this.canvas_KB_layout.Margin.Left;
					double top = this.canvas_KB_layout.Margin.Top;
					Page_LED_Device.KeyBoardLocation keyBoardLocation = new Page_LED_Device.KeyBoardLocation
					{
						Name = checkBox.Name,
						LeftPoint = (double)checkBox.GetValue(Canvas.LeftProperty) + left,
						TopPoint = (double)checkBox.GetValue(Canvas.TopProperty) + top,
						RightPoint = (double)checkBox.GetValue(Canvas.LeftProperty) + left + checkBox.Width,
						BottomPoint = (double)checkBox.GetValue(Canvas.TopProperty) + top + checkBox.Height
					};
					list.Add(keyBoardLocation);
				}
			}
			return list;
		}

		/// <summary>
		/// Several controls copy another control's Content or ToolTip instead of translating again,
		/// so each source control must be set before its copies. Moving a line above its source
		/// would copy the old text.
		/// </summary>
		private void LoadMultiLang()
		{
			this.T_LedMode.Text = Global.MultiLang.Translation("_LEDMode");
			this.RB_LEDMode_Perkey_static.Content = Global.MultiLang.Translation("_Keyboard");
			this.RB_LEDMode_Perkey_Effect.Content = Global.MultiLang.Translation("_KeyboardEffect");
			this.RB_LEDMode_KB_ALL.Content = Global.MultiLang.Translation("_KeyboardAll");
			this.RB_LEDMode_KB_Partial.Content = Global.MultiLang.Translation("_KeyboardPartial");
			// Both the RGB and per-key effect buttons share one translated label, and the
			// white-mode button shares the per-key static label.
			this.RB_LEDMode_KB_Effect.Content = this.RB_LEDMode_Perkey_Effect.Content;
			this.RB_LEDMode_White.Content = this.RB_LEDMode_Perkey_static.Content;
			this.RB_LEDMode_LOGO.Content = Global.MultiLang.Translation("_LOGOLed");
			this.RB_LEDMode_LightBar.Content = Global.MultiLang.Translation("_LightBar");
			this.RB_LEDMode_LightBarX170.Content = Global.MultiLang.Translation("_LightBar");
			this.label_kb_LedSpeed.Content = Global.MultiLang.Translation("_LEDSpeed");
			this.label_kb_brightness.Content = Global.MultiLang.Translation("_Brightness");
			this.SleepTimerHourCustom.Tag = Global.MultiLang.Translation("_H");
			this.SleepTimerMinCustom.Tag = Global.MultiLang.Translation("_M");
			this.SleepTimerSecCustom.Tag = Global.MultiLang.Translation("_S");
			this.label_kb_sleep_timer.Content = Global.MultiLang.Translation("_KeyboardSleepTimer");
			this.RB_KBSleepTimer_OFF.Content = Global.MultiLang.Translation("_DISABLE");
			this.RB_KBSleepTimer_ON.Content = Global.MultiLang.Translation("_Enable");
			this.T_Blue.Text = Global.MultiLang.Translation("_Blue") + ":";
			this.T_Green.Text = Global.MultiLang.Translation("_Green") + ":";
			this.T_Read.Text = Global.MultiLang.Translation("_Red") + ":";
			this.BTN_Restore_PerKey_static.Content = Global.MultiLang.Translation("_Restore");
			this.RB_PerKey_Effect_wave.ToolTip = Global.MultiLang.Translation("_WaveMode");
			this.RB_PerKey_Effect_Breath.ToolTip = Global.MultiLang.Translation("_BreatheMode");
			this.RB_PerKey_Effect_Scan.ToolTip = Global.MultiLang.Translation("_ScanMode");
			this.RB_PerKey_Effect_Blink.ToolTip = Global.MultiLang.Translation("_BlinkMode");
			this.RB_PerKey_Effect_Random.ToolTip = Global.MultiLang.Translation("_RandomMode");
			this.RB_PerKey_Effect_ripple.ToolTip = Global.MultiLang.Translation("_RippleMode");
			this.RB_PerKey_Effect_Snake.ToolTip = Global.MultiLang.Translation("_SnakeMode");
			// These captions copy the effect tooltips set just above, so they must stay after
			// them.
			this.textBlock_WSS.Text = this.RB_PerKey_Effect_wave.ToolTip.ToString();
			this.textBlock_WSS1.Text = this.RB_PerKey_Effect_Scan.ToolTip.ToString();
			this.textBlock_WSS3.Text = this.RB_PerKey_Effect_Random.ToolTip.ToString();
			this.textBlock_WSS2.Text = this.RB_PerKey_Effect_Snake.ToolTip.ToString();
			this.RB_Perkey_Breath_random.Content = Global.MultiLang.Translation("_Random");
			this.RB_Perkey_Breath_custom.Content = Global.MultiLang.Translation("_Custom");
			this.RB_Perkey_Scan_Random.Content = this.RB_Perkey_Breath_random.Content;
			this.RB_Perkey_Scan_Custom.Content = this.RB_Perkey_Breath_custom.Content;
			// Color1 and Color2 are fixed text and are not translated.
			this.RB_Perkey_Scan_Color1.Content = "Color1";
			this.RB_Perkey_Scan_Color2.Content = "Color2";
			this.RB_Perkey_Blink_random.Content = this.RB_Perkey_Breath_random.Content;
			this.RB_Perkey_Blink_custom.Content = this.RB_Perkey_Breath_custom.Content;
			this.RB_Perkey_Random_random.Content = this.RB_Perkey_Breath_random.Content;
			this.RB_Perkey_Random_custom.Content = this.RB_Perkey_Breath_custom.Content;
			this.RB_Perkey_Ripple_random.Content = this.RB_Perkey_Breath_random.Content;
			this.RB_Perkey_Ripple_custom.Content = this.RB_Perkey_Breath_custom.Content;
			this.RB_Perkey_Ripple_Ripple.Content = Global.MultiLang.Translation("_Ripple");
			this.RB_Perkey_Ripple_Reactive.Content = Global.MultiLang.Translation("_Reactive");
			this.RB_Wave_Default.Content = Global.MultiLang.Translation("_Default");
			this.RB_Wave_Custom.Content = this.RB_Perkey_Breath_custom.Content;
			this.RB_Snake_Random.Content = this.RB_Perkey_Breath_random.Content;
			this.RB_Snake_Custom.Content = this.RB_Perkey_Breath_custom.Content;
			this.RB_KB_Effect_wave.ToolTip = Global.MultiLang.Translation("_WaveMode");
			this.RB_KB_Effect_Breath.ToolTip = Global.MultiLang.Translation("_BreatheMode");
			this.RB_KB_Effect_cycle.ToolTip = Global.MultiLang.Translation("_CycleMode");
			this.RB_KB_Effect_random.ToolTip = Global.MultiLang.Translation("_RandomMode");
			this.RB_KB_Effect_Flash.ToolTip = Global.MultiLang.Translation("_FlashMode");
			this.RB_KB_Effect_Dance.ToolTip = Global.MultiLang.Translation("_DanceMode");
			this.RB_KB_Effect_Tempo.ToolTip = Global.MultiLang.Translation("_TempoMode");
			this.RB_KB_Partial_left.Content = Global.MultiLang.Translation("_Left");
			this.RB_KB_Partial_Mid.Content = Global.MultiLang.Translation("_Mid");
			this.RB_KB_Partial_right.Content = Global.MultiLang.Translation("_Right");
			this.ChkKBSelectBootEffect.Content = Global.MultiLang.Translation("_SelectBootEffect");
			this.RB_x170_Effect_Static.ToolTip = Global.MultiLang.Translation("_Static");
			this.RB_x170_Effect_Breath.ToolTip = Global.MultiLang.Translation("_BreatheMode");
			this.RB_x170_Effect_Blink.ToolTip = Global.MultiLang.Translation("_BlinkMode");
			this.RB_x170_Effect_ColorCycle.ToolTip = Global.MultiLang.Translation("_CycleMode");
			this.RB_x170_Effect_Meteor.ToolTip = Global.MultiLang.Translation("_Meteor");
			this.RB_x170_Effect_wave.ToolTip = Global.MultiLang.Translation("_WaveMode");
			this.RB_x170_Effect_ripple.ToolTip = Global.MultiLang.Translation("_RippleMode");
			this.RB_x170_Effect_Random.ToolTip = Global.MultiLang.Translation("_RandomMode");
			// The x170 effect names copy the tooltips set just above and depend on that order.
			this.T_Effect_name_Static.Text = this.RB_x170_Effect_Static.ToolTip.ToString();
			this.T_Effect_name_ColorCycle.Text = this.RB_x170_Effect_ColorCycle.ToolTip.ToString();
			this.T_Effect_name_Wave.Text = this.RB_x170_Effect_wave.ToolTip.ToString();
			this.T_Effect_name_Ripple.Text = this.RB_x170_Effect_ripple.ToolTip.ToString();
			this.T_Effect_name_Random.Text = this.RB_x170_Effect_Random.ToolTip.ToString();
			this.RB_X170_Breath_random.Content = Global.MultiLang.Translation("_Random");
			this.RB_X170_Breath_custom.Content = Global.MultiLang.Translation("_Custom");
			this.RB_X170_Blink_random.Content = Global.MultiLang.Translation("_Random");
			this.RB_X170_Blink_custom.Content = Global.MultiLang.Translation("_Custom");
			this.RB_X170_Meteor_random.Content = Global.MultiLang.Translation("_Random");
			this.RB_X170_Meteor_custom.Content = Global.MultiLang.Translation("_Custom");
		}

		/// <summary>
		/// Setting StaticStatus to 1 makes Init_UI reopen this page in the static view. The light
		/// bar is enabled here, whereas the effect modes disable it.
		/// </summary>
		private void RB_LEDMode_Perkey_static_Click(object sender, RoutedEventArgs e)
		{
			this.Show_UI_Perkey(1);
			this.UpdateRGBText();
			Global.KB.StaticStatus = 1;
			this.EnableLightBar();
			if (Global.KB.SupportOverrideBootEffect())
			{
				this.ChkKBSelectBootEffect.IsEnabled = true;
			}
		}

		private void RB_LEDMode_Perkey_Effect_Click(object sender, RoutedEventArgs e)
		{
			// Clears every key selection before entering effect mode, so no keys stay checked for
			// static editing. The same CheckBox cast rule as in GetAllKeyLocation applies.
			foreach (object obj in this.canvas_kb.Children)
			{
				CheckBox checkBox = (CheckBox)obj;
				checkBox.IsChecked = new bool?(false);
			}
			this.Show_UI_Perkey(2);
			this.UpdateRGBText();
			this.DisableLightBar();
			if (Global.KB.SupportOverrideBootEffect())
			{
				this.ChkKBSelectBootEffect.IsEnabled = true;
			}
		}

		/// <summary>
		/// The view is shown first, then Set_color sends the colour for the now-active mode.
		/// </summary>
		private void RB_LEDMode_KB_ALL_Click(object sender, RoutedEventArgs e)
		{
			this.Show_UI_KB_ALL(true);
			this.UpdateRGBText();
			this.Set_color();
			this.EnableLightBar();
		}

		private void RB_LEDMode_KB_Partial_Click(object sender, RoutedEventArgs e)
		{
			this.Show_UI_KB_Partial(true);
			this.UpdateRGBText();
			this.Set_color();
			this.EnableLightBar();
		}

		/// <summary>
		/// Effect mode disables the light bar, matching the effect branch of InitRgbStackPanel.
		/// </summary>
		private void RB_LEDMode_KB_Effect_Click(object sender, RoutedEventArgs e)
		{
			this.Show_UI_KB_Effect(true);
			this.InitKeyboardEffect();
			this.DisableLightBar();
		}

		private void UpdatePartialKBUI()
		{
			// Each of the three zone buttons is painted with its zone's current colour.
			this.RB_KB_Partial_left.Background = new SolidColorBrush(Global.KB.GetRGBLeftColor());
			this.RB_KB_Partial_Mid.Background = new SolidColorBrush(Global.KB.GetRGBMidColor());
			this.RB_KB_Partial_right.Background = new SolidColorBrush(Global.KB.GetRGBRightColor());
		}

		/// <summary>
		/// Goes through the dispatcher so it can be called from non-UI threads. The background is
		/// updated asynchronously, after this method returns.
		/// </summary>
		private void UpdateAllKBUI()
		{
			this.Dispatcher.BeginInvoke(new Action(delegate()
			{
				CC.other_Class.GarneliaLog.Write("UpdateAllKBUI R=" + Global.KB.GetRGBAllColor().R.ToString() + " G=" + Global.KB.GetRGBAllColor().G.ToString() + " B=" + Global.KB.GetRGBAllColor().B.ToString());
				this.grid_KB_ALL.Background = new SolidColorBrush(Global.KB.GetRGBAllColor());
			}), new object[0]);
		}

		/// <summary>
		/// Global.KB.Mode picks the view: 8 opens the whole-keyboard view, 1 the partial view, and
		/// any other value the effect view with the light bar disabled. The matching mode radio
		/// button is checked and the other two are cleared.
		/// </summary>
		private void InitRgbStackPanel()
		{
			if (Global.KB.Mode == 8)
			{
				this.Show_UI_KB_Partial(false);
				this.Show_UI_KB_ALL(true);
				this.RB_LEDMode_KB_Partial.IsChecked = new bool?(false);
				this.RB_LEDMode_KB_Effect.IsChecked = new bool?(false);
				this.RB_LEDMode_KB_ALL.IsChecked = new bool?(true);
				this.UpdateRGBText();
				this.UpdateAllKBUI();
				return;
			}
			if (Global.KB.Mode == 1)
			{
				this.Show_UI_KB_Partial(true);
				this.RB_LEDMode_KB_ALL.IsChecked = new bool?(false);
				this.RB_LEDMode_KB_Effect.IsChecked = new bool?(false);
				this.RB_LEDMode_KB_Partial.IsChecked = new bool?(true);
				this.UpdateRGBText();
				this.UpdatePartialKBUI();
				return;
			}
			this.Show_UI_KB_Effect(true);
			this.RB_LEDMode_KB_ALL.IsChecked = new bool?(false);
			this.RB_LEDMode_KB_Partial.IsChecked = new bool?(false);
			this.RB_LEDMode_KB_Effect.IsChecked = new bool?(true);
			this.InitKeyboardEffect();
			this.DisableLightBar();
		}

		/// <summary>
		/// Showing this view hides the other two by calling them with false. The false branches
		/// don't call back, which stops the mutual calls from recursing.
		/// </summary>
		private void Show_UI_KB_ALL(bool show)
		{
			if (show)
			{
				this.grid_KB_ALL.Visibility = Visibility.Visible;
				// The colour grid is usable only while Global.KB.Status is non-zero.
				if (Global.KB.Status.Equals(0))
				{
					this.grid_color.IsEnabled = false;
				}
				else
				{
					this.grid_color.IsEnabled = true;
				}
				this.Show_UI_KB_Partial(false);
				this.Show_UI_KB_Effect(false);
				return;
			}
			this.grid_KB_ALL.Visibility = Visibility.Hidden;
		}

		private void Show_UI_KB_Partial(bool show)
		{
			if (show)
			{
				this.grid_KB_Partial.Visibility = Visibility.Visible;
				// The partial and effect views both turn off the key layout canvas, including hit
				// testing. Show_UI_KB_ALL does not turn it back on.
				this.canvas_KB_layout.IsEnabled = false;
				this.canvas_KB_layout.IsHitTestVisible = false;
				if (Global.KB.Status.Equals(0))
				{
					this.grid_color.IsEnabled = false;
				}
				else
				{
					this.grid_color.IsEnabled = true;
				}
				this.Show_UI_KB_ALL(false);
				this.Show_UI_KB_Effect(false);
				return;
			}
			this.grid_KB_Partial.Visibility = Visibility.Hidden;
		}

		private void Show_UI_KB_Effect(bool show)
		{
			if (show)
			{
				this.canvas_KB_layout.IsEnabled = false;
				this.canvas_KB_layout.IsHitTestVisible = false;
				// In effect view the colour grid is disabled whatever Global.KB.Status is.
				this.grid_color.IsEnabled = false;
				this.Canvas_KB_Effect.Visibility = Visibility.Visible;
				this.Show_UI_KB_ALL(false);
				this.Show_UI_KB_Partial(false);
				return;
			}
			this.Canvas_KB_Effect.Visibility = Visibility.Hidden;
		}

		/// <summary>
		/// Unchecks all seven RGB effect buttons, which leaves none selected.
		/// </summary>
		private void DisableAllKBEffectChecked()
		{
			this.RB_KB_Effect_random.IsChecked = new bool?(false);
			this.RB_KB_Effect_Breath.IsChecked = new bool?(false);
			this.RB_KB_Effect_cycle.IsChecked = new bool?(false);
			this.RB_KB_Effect_wave.IsChecked = new bool?(false);
			this.RB_KB_Effect_Dance.IsChecked = new bool?(false);
			this.RB_KB_Effect_Tempo.IsChecked = new bool?(false);
			this.RB_KB_Effect_Flash.IsChecked = new bool?(false);
		}
	}
}
