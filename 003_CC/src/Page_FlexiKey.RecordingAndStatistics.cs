/*
 * Handles two jobs for the keyboard page: recording key presses into per-key macros, and running a
 * key-usage count whose results colour the on-screen keys and let groups of rarely used keys be
 * disabled. Recorded presses flow through Add_KeyList_To_KeyInfo into the express-key group list
 * or the text-macro start and send lists of myKeyInfo[KeyInfo_CurrentIndex]. Stop_HookFunction
 * cancels either recording. For usage counting, a start call begins the driver count and timer,
 * and a stop call fetches the log into sta and paints each key. The count tooltip ("N time") and
 * the quick-disable colour on each key checkbox carry state that later handlers read back, so
 * their formats must stay in sync. Every child of canvas_kb is cast to CheckBox.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xaml;
using Garnelia.CleDef;
using CC.FlexiKey;
using CC.UControl;
using MessageBox = System.Windows.MessageBox;

namespace CC
{
	/// <summary>
	/// Page_FlexiKey.xaml 的互動邏輯
	/// </summary>
	public partial class Page_FlexiKey : System.Windows.Controls.UserControl
	{
		/// <summary>
		/// Returns false only when the express-key limit rejects the event. The text-macro and
		/// express branches are independent, so both run when both boxes are checked.
		/// </summary>
		private bool Add_KeyList_To_KeyInfo(int KeyCode, int KeyStatus, int KeyDelay)
		{
			int index;
			int temp, currtGroup;
			string KeyDisplay = "";

			/*
			 * Modifier 功能，16 個 key 內含左右邊的 shift ctrl
			 * 固透過 len 的方式來算按鍵數量
			 *    0xE01D：RCtrl
			 *    0x001D：LCtrl
			 *    0x2A  : LShift
			 *    0x36  : RShift
			 *    0x38  : Alt
			 *    0xE048: 方向鍵 上
			 *    0xE050: 方向鍵 下
			 *    0xE04B: 方向鍵 左
			 *    0xE04D: 方向鍵 右
			 */
			KeyDisplay = KeyGlobal.hookKeysTable.GetScanCodeKeysDisplay(KeyCode.ToString());

			// Text-macro recording fills the start list, the send list, or both, depending on
			// which record box is checked.
			if (this.CB_ExpressText.IsChecked == true)
			{
				if (this.CB_ExpressText_Start.IsChecked == true)
				{
					myKeyInfo[KeyInfo_CurrentIndex].StartKey = CheckTextMacroKey(myKeyInfo[KeyInfo_CurrentIndex].StartKey, KeyCode, KeyStatus, KeyDelay, KeyDisplay);
				}
				if (this.CB_ExpressText_Send.IsChecked == true)
				{
					myKeyInfo[KeyInfo_CurrentIndex].SendKey = CheckTextMacroKey(myKeyInfo[KeyInfo_CurrentIndex].SendKey, KeyCode, KeyStatus, KeyDelay, KeyDisplay);
				}
			}

			// Express keys are kept as groups of events. A new event joins the current group while
			// any key in that group is still held; otherwise it opens a new group.
			if (this.CB_Express.IsChecked == true)
			{
				//Check express key key limited
				if (!(CheckExpressLimit(KeyStatus)))
				{
					return false;
				}

				// A KeyStatus other than 0 or 1 leaves KeyMakeBreak at its default value.
				MacrokeyContent curr_content = new MacrokeyContent();
				curr_content.KeyCode = KeyCode;
				curr_content.KeyDisplay = KeyDisplay;

				if (KeyStatus == 0)
				{
					curr_content.KeyMakeBreak = KeyGlobal.MakeBreak.KeyMake;
				}
				else if (KeyStatus == 1)
				{
					curr_content.KeyMakeBreak = KeyGlobal.MakeBreak.KeyBreak;
				}
				curr_content.KeyDelay = KeyDelay;

				//Initial set
				if (myKeyInfo[KeyInfo_CurrentIndex].MacroKey.Count == 0)
				{
					myKeyInfo[KeyInfo_CurrentIndex].MacroKeyGruopFlag = 0;
					curr_content.KeysGroup = 0;
					myKeyInfo[KeyInfo_CurrentIndex].MacroKey.Add(curr_content);
					return true;
				}

				//current group.
				currtGroup = myKeyInfo[KeyInfo_CurrentIndex].MacroKeyGruopFlag;

				//Find current group to check
				index = myKeyInfo[KeyInfo_CurrentIndex].MacroKey.FindIndex(_i => _i.KeysGroup.Equals(currtGroup));

				// Example: Ctrl make and C make both land in group 0, and so do the Ctrl break and
				// C break, because their makes are still open. A later A make finds every make in
				// group 0 already broken after the group start, so it opens group 1.
				for (var i = index; i < myKeyInfo[KeyInfo_CurrentIndex].MacroKey.Count; i++)
				{
					if (myKeyInfo[KeyInfo_CurrentIndex].MacroKey[i].KeyMakeBreak == KeyGlobal.MakeBreak.KeyMake)
					{
						//check is any break key in group, no break key can be add group
						temp = myKeyInfo[KeyInfo_CurrentIndex].MacroKey.FindLastIndex(_i => _i.KeyCode.Equals(myKeyInfo[KeyInfo_CurrentIndex].MacroKey[i].KeyCode) &&
						_i.KeyMakeBreak.Equals(KeyGlobal.MakeBreak.KeyBreak));

						// The break lookup spans the whole list; a break at or before the group's
						// first entry belongs to an earlier group, so the key still counts as held
						// here.
						if (temp == -1 || temp <= index)
						{
							curr_content.KeysGroup = currtGroup;
							myKeyInfo[KeyInfo_CurrentIndex].MacroKey.Add(curr_content);

							// ActionType is set only when an event joins an existing group, not
							// for the first event or for one that starts a new group.
							myKeyInfo[KeyInfo_CurrentIndex].ActionType = KeyGlobal.KeyActionType.keypress;
							return true;
						}
					}
				}

				// new group
				myKeyInfo[KeyInfo_CurrentIndex].MacroKeyGruopFlag = myKeyInfo[KeyInfo_CurrentIndex].MacroKeyGruopFlag + 1;

				curr_content.KeysGroup = myKeyInfo[KeyInfo_CurrentIndex].MacroKeyGruopFlag;

				myKeyInfo[KeyInfo_CurrentIndex].MacroKey.Add(curr_content);
			}
			return true;
		}

		/// <summary>
		/// Counters rise only for accepted events. Once make events reach MAX_KEY_NUM, break events
		/// are still accepted until the total reaches 32, so keys already pressed can still be
		/// released.
		/// </summary>
		private bool CheckExpressLimit(int KeyStatus)
		{
			//limited total key to 32
			if (key_sum >= 32)
			{
				return false;
			}

			//limited make key to 16
			if (key_make_num >= MAX_KEY_NUM && KeyStatus.Equals(0))
			{
				return false;
			}

			if (KeyStatus.Equals(0))
			{
				key_make_num++;
			}
			key_sum++;
			return true;
		}

		/// <summary>
		/// The list passed in is mutated in place and also returned. Recording ends when a break
		/// leaves every recorded make with a matching break.
		/// </summary>
		private List<MacrokeyContent> CheckTextMacroKey(List<MacrokeyContent> textMacro, int KeyCode, int KeyStatus, int KeyDelay, string KeyDisplay)
		{
			int i;

			bool ismake = false;

			MacrokeyContent curr_content = new MacrokeyContent();

			//save to current key content
			curr_content.KeyCode = KeyCode;
			curr_content.KeyDelay = KeyDelay;
			curr_content.KeyDisplay = KeyDisplay;
			if (KeyStatus == 0)
			{
				curr_content.KeyMakeBreak = KeyGlobal.MakeBreak.KeyMake;
			}
			else
			{
				curr_content.KeyMakeBreak = KeyGlobal.MakeBreak.KeyBreak;
			}

			//init save to textmacro
			if (textMacro.Count == 0)
			{
				// Accepted events: the first event; any repeat of the first key; any second key
				// after a lone modifier from the list in Add_KeyList_To_KeyInfo, or 0x8038; and
				// further events of the second key.
				textMacro.Add(curr_content);
			}
			else if (textMacro[0].KeyCode == curr_content.KeyCode)
			{
				textMacro.Add(curr_content);
			}
			else if ((textMacro[0].KeyCode == 0x2A ||
					textMacro[0].KeyCode == 0x36 ||
					textMacro[0].KeyCode == 0x38 ||
					textMacro[0].KeyCode == 0x8038 ||
					textMacro[0].KeyCode == 0x1D ||
					textMacro[0].KeyCode == 0xE01D) &&
					textMacro.Count == 1)
			{
				textMacro.Add(curr_content);
			}
			//modfier key
			else if (textMacro.Count == 2 &&
				textMacro[1].KeyCode == curr_content.KeyCode)
			{
				textMacro.Add(curr_content);
			}
			else if (textMacro.Count == 3 &&
				textMacro[1].KeyCode == curr_content.KeyCode &&
				textMacro[1].KeyCode != textMacro[2].KeyCode)
			{
				textMacro.Add(curr_content);
			}

			//if key action is break key, check key is exit or not

			if (curr_content.KeyMakeBreak == KeyGlobal.MakeBreak.KeyBreak)
			{
				// A break that no branch above accepted is not stored, but it still triggers this
				// completion check.
				for (i = 0; i < textMacro.Count; i++)
				{
					if (textMacro[i].KeyMakeBreak == KeyGlobal.MakeBreak.KeyMake)
					{
						if ((textMacro.FindLastIndex(_i => _i.KeyCode.Equals(textMacro[i].KeyCode) &&
						 _i.KeyMakeBreak.Equals(KeyGlobal.MakeBreak.KeyBreak))) == -1)
						{
							// find not break key in textcontent
							ismake = true;
							break;
						}
					}
				}
			}
			else
			{
				ismake = true;
			}

			// Example: Shift make, A make, A break, Shift break finishes on the last event, giving
			// the two make display names joined by one space.
			if (!ismake)
			{
				string key_text = "";
				foreach (MacrokeyContent _c in textMacro)
				{
					if (_c.KeyMakeBreak == KeyGlobal.MakeBreak.KeyMake)
					{
						if (key_text == "")
						{
							key_text = _c.KeyDisplay;
						}
						else
						{
							key_text = key_text + " " + _c.KeyDisplay;
						}
					}
				}
				Console.WriteLine("str=" + key_text);

				if (CB_ExpressText.IsChecked == true)
				{
					if (CB_ExpressText_Send.IsChecked == true)
					{
						T_ExpressText_send.Text = key_text;
					}

					if (CB_ExpressText_Start.IsChecked == true)
					{
						T_ExpressText_start.Text = key_text;
					}
					// Both record boxes are cleared and the hook is disabled, so no further keys
					// reach these lists until recording restarts.
					CB_ExpressText_Start.IsChecked = false;

					CB_ExpressText_Send.IsChecked = false;

					myKB_Hook.Enable = false;

					Check_ExpressText_status();
				}
			}

			return textMacro;
		}

		/// <summary>
		/// Undoes a recording still in progress, discarding the current key's partial macro or text
		/// lists. KeyInfo_CurrentIndex of -1 means no key is selected, and then no key data is
		/// touched.
		/// </summary>
		private void Stop_HookFunction()
		{
			if (CB_ExpressKey_Start.IsChecked == true)
			{
				CB_ExpressKey_Start.IsChecked = false;
				CB_Express.IsChecked = false;
				BackUp_group = -1;
				listBox_ExpressKey.IsHitTestVisible = false;
				list_KeyGroups.Clear();
				listBox_ExpressKey.Items.Clear();
				if (KeyInfo_CurrentIndex != -1)
				{
					myKeyInfo[KeyInfo_CurrentIndex].MacroKey.Clear();
					Update_Keyinfo();
				}
				Update_UI_ExpressKey_RecordStop();
			}


			if (CB_ExpressText.IsChecked == true)
			{
				if (CB_ExpressText_Start.IsChecked == true || CB_ExpressText_Send.IsChecked == true)
				{
					CB_ExpressText_Start.IsChecked = false;

					CB_ExpressText_Send.IsChecked = false;

					T_ExpressText_send.Text = "";

					T_ExpressText_start.Text = "";

					TB_ExpressText_content.Text = "";

					if (KeyInfo_CurrentIndex != -1)
					{
						myKeyInfo[KeyInfo_CurrentIndex].StartKey.Clear();
						myKeyInfo[KeyInfo_CurrentIndex].SendKey.Clear();
						myKeyInfo[KeyInfo_CurrentIndex].TextContent = "";
						Update_Keyinfo();
					}
				}
				Update_UI_ExpressText_RecordStop();
			}
		}

		/// <summary>
		/// Each tick counts as one second and rolls over into minutes and hours. For example, 3909
		/// ticks display as 1:05:09.
		/// </summary>
		private void Statistics_timer_Tick(object sender, EventArgs e)
		{
			sta_sec = sta_sec + 1;
			if (sta_sec >= 60)
			{
				sta_time_m = sta_time_m + 1;
				sta_sec = 0;
			}
			if (sta_time_m >= 60)
			{
				sta_time_h = sta_time_h + 1;
				sta_time_m = 0;
			}
			T_statistics_time.Text = sta_time_h.ToString() + ":" + sta_time_m.ToString().PadLeft(2, '0') + ":" + sta_sec.ToString().PadLeft(2, '0');
			isStatisticsEnabled = true;
		}

		private void CB_Statistics_Start_Click(object sender, RoutedEventArgs e)
		{
			CB_Statistics_Start.Focusable = false;

			if (CB_Statistics_Start.IsChecked == true)
			{
				Start_Statistics_Function(true);
				return;
			}
			Start_Statistics_Function(false);
		}

		/// <summary>
		/// Starting disables grid_Keyboard so keys cannot be edited while counting runs. Stopping
		/// re-enables it, clears the timer and sta, then reads the driver log only if the driver
		/// stop succeeds.
		/// </summary>
		private void Start_Statistics_Function(bool bStart)
		{
			if (bStart == true)
			{
				this.grid_statistics_time.Visibility = System.Windows.Visibility.Visible;
				Reset_Statistics_Color_UI();
				Set2Driver.StartKbSta();
				statistics_timer.Start();
				grid_Keyboard.IsEnabled = false;
			}
			else
			{
				CB_Statistics_Start.IsChecked = false;
				grid_Keyboard.IsEnabled = true;
				statistics_timer.Stop();
				T_statistics_time.Text = "0:00:00";
				sta_sec = 0;
				sta_time_m = 0;
				sta_time_h = 0;
				this.grid_statistics_time.Visibility = System.Windows.Visibility.Hidden;
				sta.Clear();
				if (Set2Driver.StopKbSta())
				{
					sta = Set2Driver.GetKbStaLog();
					// An empty log keeps the keyboard disabled and shows every key uncoloured.
					if (sta.Count == 0)
					{
						grid_Keyboard.IsEnabled = false;
						Reset_Statistics_Color_UI();
						return;
					}
					Update_Statistics_Color_UI(sta);

				}
			}
		}

		private void Reset_Statistics_Color_UI()
		{
			this.grid_statistics_time.Visibility = System.Windows.Visibility.Visible;
			this.T_statistics_time.Text = "0:00:00";
			this.grid_qick_disable.Visibility = System.Windows.Visibility.Hidden;

			// Level 255 falls to the default case of Statistics_color, which yields a fully
			// transparent brush.
			foreach (CheckBox i in canvas_kb.Children)
			{
				i.IsChecked = false;
				i.Background = Statistics_color(255);
				i.ToolTip = null;
			}

		}
		/// <summary>
		/// Every key named CB_keyCode_* starts at level 0 ("0 time"). Each log entry then overrides
		/// the key whose name ends in its KeyCode. Quick-disable buttons are enabled only for
		/// levels that occur: level 1 enables DIS4, up to level 5 enabling DIS20.
		/// </summary>
		private void Update_Statistics_Color_UI(List<KbStaClass> KBsta)
		{
			this.grid_qick_disable.Visibility = System.Windows.Visibility.Visible;
			CB_Quick_DIS0.IsEnabled = false;
			CB_Quick_DIS4.IsEnabled = false;
			CB_Quick_DIS8.IsEnabled = false;
			CB_Quick_DIS12.IsEnabled = false;
			CB_Quick_DIS16.IsEnabled = false;
			CB_Quick_DIS20.IsEnabled = false;

			foreach (CheckBox i in canvas_kb.Children)
			{
				if (i.Name.Contains("CB_keyCode_"))
				{
					i.Background = Statistics_color(0);
					i.ToolTip = "0 time";
				}
			}

			for (int j = 0; j < KBsta.Count; j++)
			{
				int curr_sta_time = KBsta[j].KeyCount;
				int curr_sta_level = KBsta[j].StaLevel;
				string target = "CB_keyCode_" + KBsta[j].KeyCode.ToString();
				foreach (CheckBox i in canvas_kb.Children)
				{
					if (i.Name == target)
					{
						i.Background = Statistics_color(curr_sta_level);
						// Quick_Disable_Function parses this "N time" text back into a count, so
						// the format must not change.
						i.ToolTip = curr_sta_time.ToString() + " time";
						switch (curr_sta_level)
						{
							case 1:
								CB_Quick_DIS4.IsEnabled = true;
								break;
							case 2:
								CB_Quick_DIS8.IsEnabled = true;
								break;
							case 3:
								CB_Quick_DIS12.IsEnabled = true;
								break;
							case 4:
								CB_Quick_DIS16.IsEnabled = true;
								break;
							case 5:
								CB_Quick_DIS20.IsEnabled = true;
								break;
							default:
								break;
						}
					}
				}
			}

			// Children are checked in canvas order; the scan stops at the first key with no
			// tooltip, so DIS0 is enabled only if a "0 time" key comes before it.
			foreach (var i in canvas_kb.Children)
			{
				if (((CheckBox)i).ToolTip == null)
				{
					break;
				}

				if (((CheckBox)i).ToolTip.ToString() == "0 time")
				{
					CB_Quick_DIS0.IsEnabled = true;
					break;
				}
			}

		}

		/// <summary>
		/// Levels 0 to 6 give opaque colours. Level 6 marks a quick-disabled key, and
		/// BTN_SAVE_Statistics_Click finds such keys by these exact RGB values.
		/// </summary>
		private System.Windows.Media.Brush Statistics_color(int level)
		{
			/*0	disable	rgb(0, 99, 105)
	        1	1~4	rgb(0, 197, 216)
	        2	5~8	rgb(0, 99, 165)
	        3	9~12	rgb(2, 31, 133)
	        4	13~16	rgb(28, 9, 90)
	        5	17~	rgb(73, 1, 129)


	        6	quick disable	rgb(73, 71, 92)

	        255	none*/
			byte r = 0, g = 0, b = 0;

			switch (level)
			{
				case 0:
					r = 0; g = 99; b = 105;
					break;
				case 1:
					r = 0; g = 197; b = 216;
					break;
				case 2:
					r = 0; g = 99; b = 165;
					break;
				case 3:
					r = 2; g = 31; b = 133;
					break;
				case 4:
					r = 28; g = 9; b = 90;
					break;
				case 5:
					r = 73; g = 1; b = 129;
					break;
				case 6:
					r = 73; g = 71; b = 92;
					break;
				default:
					return new SolidColorBrush(System.Windows.Media.Color.FromArgb(0, r, g, b));
			}
			return new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, r, g, b));
		}

		/// <summary>
		/// Each quick-disable button passes a fixed level: DIS0 passes 0, DIS4 passes 1, and so on
		/// up to DIS20 passing 5.
		/// </summary>
		private void CB_Quick_DIS0_Click(object sender, RoutedEventArgs e)
		{
			if (CB_Quick_DIS0.IsChecked == true)
			{
				Quick_Disable_Function(true, 0);
				return;
			}
			Quick_Disable_Function(false, 0);
		}
		private void CB_Quick_DIS4_Click(object sender, RoutedEventArgs e)
		{
			if (CB_Quick_DIS4.IsChecked == true)
			{
				Quick_Disable_Function(true, 1);
				return;
			}
			Quick_Disable_Function(false, 1);
		}
		private void CB_Quick_DIS8_Click(object sender, RoutedEventArgs e)
		{
			if (CB_Quick_DIS8.IsChecked == true)
			{
				Quick_Disable_Function(true, 2);
				return;
			}
			Quick_Disable_Function(false, 2);
		}
		private void CB_Quick_DIS12_Click(object sender, RoutedEventArgs e)
		{
			if (CB_Quick_DIS12.IsChecked == true)
			{
				Quick_Disable_Function(true, 3);
				return;
			}
			Quick_Disable_Function(false, 3);
		}
		private void CB_Quick_DIS16_Click(object sender, RoutedEventArgs e)
		{
			if (CB_Quick_DIS16.IsChecked == true)
			{
				Quick_Disable_Function(true, 4);
				return;
			}
			Quick_Disable_Function(false, 4);
		}
		private void CB_Quick_DIS20_Click(object sender, RoutedEventArgs e)
		{
			if (CB_Quick_DIS20.IsChecked == true)
			{
				Quick_Disable_Function(true, 5);
				return;
			}
			Quick_Disable_Function(false, 5);
		}
		/// <summary>
		/// Recomputes each key's level from its tooltip count and repaints only keys at
		/// Disable_level. Keys get the quick-disable colour when bDisable is true and their level
		/// colour otherwise.
		/// </summary>
		private void Quick_Disable_Function(bool bDisable, int Disable_level)
		{
			BTN_SAVE_Statistics.IsEnabled = true;
			BTN_Restore_statistics.Visibility = System.Windows.Visibility.Visible;
			foreach (CheckBox i in canvas_kb.Children)
			{
				i.IsChecked = false;
				if (i.ToolTip != null)
				{
					string str = i.ToolTip.ToString();
					// Removing the last four characters of "N time" leaves "N " with a trailing
					// space, which Convert.ToInt16 accepts as trailing white space.
					int curr_time = Convert.ToInt16(str.Remove(str.Count() - 4, 4));

					if (curr_time == 0)
					{
						curr_time = 0;
					}
					else if (curr_time > 0 && curr_time <= 4)
					{
						curr_time = 1;
					}
					else if (curr_time > 4 && curr_time <= 8)
					{
						curr_time = 2;
					}
					else if (curr_time > 8 && curr_time <= 12)
					{
						curr_time = 3;
					}
					else if (curr_time > 12 && curr_time <= 16)
					{
						curr_time = 4;
					}
					else if (curr_time > 16)
					{
						curr_time = 5;
					}

					if (curr_time == Disable_level)
					{
						if (bDisable == true)
						{
							i.Background = Statistics_color(6);
						}
						else
						{
							i.Background = Statistics_color(Disable_level);
						}
					}
				}
			}
		}
		/// <summary>
		/// Keys still painted in the quick-disable colour become disabled in myKeyInfo. The final
		/// repaint from sta replaces the quick-disable colours with level colours.
		/// </summary>
		private void BTN_SAVE_Statistics_Click(object sender, RoutedEventArgs e)
		{
			BTN_SAVE_Statistics.IsEnabled = false;
			BTN_Restore_statistics.Visibility = System.Windows.Visibility.Hidden;
			foreach (var i in canvas_kb.Children)
			{
				System.Windows.Media.Color curr_color = ((System.Windows.Media.SolidColorBrush)((CheckBox)i).Background).Color;
				if (curr_color.R == 73 && curr_color.G == 71 && curr_color.B == 92)
				{
					Save_Statistics_KeyInfo(((CheckBox)i).Name);
					((CheckBox)i).BorderBrush = ActionType_color(KeyGlobal.KeyActionType.disable);
				}
			}

			// When the slider is at 0 it is moved to 1 instead of saving here; at any other value
			// the current profile is written at once.
			if (SL_FlexiKey_KB_status.Value == 0.0)
			{
				SL_FlexiKey_KB_status.Value = 1.0;
			}
			else
			{
				SaveCurrentProfile(iNowIndex,xmlFileName);
			}
			Update_Statistics_Color_UI(sta);
		}

		private void Save_Statistics_KeyInfo(string CheckBoxName)
		{
			int i = myKeyInfo.FindIndex(key => key.CheckBoxName.Equals(CheckBoxName));

			// A name with no matching key entry is ignored.
			if (i == -1)
			{
				return;
			}
			myKeyInfo[i].ActionType = KeyGlobal.KeyActionType.disable;
		}

		/// <summary>
		/// Repainting from sta discards unsaved quick-disable colours; myKeyInfo is unchanged
		/// because only saving writes ActionType.
		/// </summary>
		private void BTN_Restore_statistics_Click(object sender, RoutedEventArgs e)
		{
			BTN_SAVE_Statistics.IsEnabled = false;
			BTN_Restore_statistics.Visibility = System.Windows.Visibility.Hidden;

			CB_Quick_DIS0.IsChecked = false;
			CB_Quick_DIS4.IsChecked = false;
			CB_Quick_DIS8.IsChecked = false;
			CB_Quick_DIS12.IsChecked = false;
			CB_Quick_DIS16.IsChecked = false;
			CB_Quick_DIS20.IsChecked = false;

			Update_Statistics_Color_UI(sta);
		}

		/// <summary>
		/// Looks up Text as a key in the interface-language section of mtlanguage.ini next to the
		/// executable, through the Win32 INI reader with a 255-character buffer.
		/// </summary>
		public string TranslationLanguage(string Text)

		{
			/* Instance init*/

			System.Text.StringBuilder sb = new System.Text.StringBuilder(255);
			// "null" is the missing-entry sentinel: a miss falls back to the en-us section, and a
			// second miss returns "null" itself.
			String strDefault = "null";
			Int32 iSize = 255;
			String pPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + "\\mtlanguage.ini";
			String appLCID;

			switch ((UI_Language)this.GetUILanguage())
			{
				case UI_Language.system:
					appLCID = CultureInfo.CurrentCulture.Name.ToLower();
					break;
				case UI_Language.en_us:
					appLCID = "en-us"; break;
				case UI_Language.en_gb:
					// British English shares the en-us section.
					appLCID = "en-us"; break;
				case UI_Language.es:
					appLCID = "es"; break;
				case UI_Language.de:
					appLCID = "de"; break;
				case UI_Language.it:
					appLCID = "it"; break;
				case UI_Language.ja:
					appLCID = "ja"; break;
				case UI_Language.ko:
					appLCID = "ko"; break;
				case UI_Language.zh_cn:
					appLCID = "zh-cn"; break;
				case UI_Language.zh_tw:
					appLCID = "zh-tw"; break;
				case UI_Language.fr_fr:
					appLCID = "fr-fr"; break;
				case UI_Language.fr_ca:
					appLCID = "fr-ca"; break;
				case UI_Language.pt_br:
					appLCID = "pt-br"; break;
				case UI_Language.pt_pt:
					appLCID = "pt-pt"; break;
				case UI_Language.tr_tr:
					appLCID = "tr-tr"; break;
				case UI_Language.th_th:
					appLCID = "th-th"; break;
				case UI_Language.vi_vn:
					appLCID = "vi-vn"; break;
				case UI_Language.ru:
					appLCID = "ru"; break;
				case UI_Language.ja_ep:
					appLCID = "ja-ep"; break;

				default:
					appLCID = "en-us"; break;
			}

			GetPrivateProfileString(appLCID, Text, strDefault, sb, iSize, pPath);

			if (sb.ToString().Equals(strDefault))
			{
				GetPrivateProfileString("en-us", Text, strDefault, sb, iSize, pPath);
			}

			return sb.ToString();
		}

		/// <summary>
		/// Returns the stored language byte, but remaps 6 to 18 when CustomId is 5. If the read
		/// throws, it shows "Error" and returns 0.
		/// </summary>
		public byte GetUILanguage()
		{
			Int32 CUBE_MAIN = 1;
			Int32 CUBE_MAIN_UI_LANGUAGE = 2;
			Int32 CUBE_MAIN_READ_APPSETTINGS_NUM = 1;

			try
			{
				byte[] res = DCHU.ReadAppSettings(CUBE_MAIN, CUBE_MAIN_UI_LANGUAGE, CUBE_MAIN_READ_APPSETTINGS_NUM);
				if (res[0] == 6 && CustomId == 5)
				{
					return 18;
				}
				return res[0];
			}
			catch
			{
				MessageBox.Show("Error");
			}

			return 0;
		}

		/// <summary>
		/// Returns the title of the window that has the clipboard open, read into a buffer of up to
		/// 500 characters.
		/// </summary>
		private String getOpenClipboardWindowText()
		{
			IntPtr ptr = GetOpenClipboardWindow();
			System.Text.StringBuilder sb = new System.Text.StringBuilder(501);
			GetWindowText(ptr.ToInt32(), sb, 500);
			return sb.ToString();
		}

		private void showAllKey()
		{
			foreach (CheckBox cb in this.canvas_kb.Children)
			{
				cb.Visibility = System.Windows.Visibility.Visible;
			}
		}

		private void HideAllKey()
		{
			foreach (CheckBox cb in this.canvas_kb.Children)
			{
				cb.Visibility = System.Windows.Visibility.Hidden;
			}
		}


	}
}
