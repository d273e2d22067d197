/*
 * Turns the colour chosen in the red, green and blue selectors into calls on Global.KB, and picks
 * the target from whichever mode radio button is checked. It also loads stored per-key settings
 * back into the on-screen keys and effect buttons. Keys are CheckBoxes on canvas_kb whose Content
 * holds one or two hex key codes. Set_color, PerkeyLoadStatic and PerkeyFirstRunStaticColor decode
 * that Content the same way, and each adds extra codes for "a5a9" and "6f". Show_UI_Perkey
 * switches between the static and effect pages. Load_PerKey_Effet maps a mode number, plus a
 * status read back from Global.KB, onto radio buttons, then applies the mode and the sleep timer.
 */
using System;
using System.Linq;
using System.Management;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
namespace CC
{
    // 處理鍵盤設置和與設備的互動
    public partial class Page_LED_Device : System.Windows.Controls.UserControl
    {
        // 設置靜態顏色
        private void Set_color()
        {
            // Each channel comes from its selector's SelectedValue. A null value converts to 0,
            // while a value outside 0–255 or a non-numeric one makes Convert.ToByte throw before
            // any branch runs. The mode branches below form an else-if chain, so only the first
            // checked mode is applied; the effect tests nested inside one of them do not form a
            // chain.
            byte R = Convert.ToByte(txt_color_red.SelectedValue);
            byte G = Convert.ToByte(txt_color_green.SelectedValue);
            byte B = Convert.ToByte(txt_color_blue.SelectedValue);

            // Per-key static: every checked, visible key gets the colour through
            // SetPerkeyStaticColorWithReg and its border is tinted to match. One log line lists
            // every code that was touched.
            if (RB_LEDMode_Perkey_static.IsChecked == true)
            {
                // The log text starts with the colour and then grows by "Key n, " for each code,
                // with the codes written in decimal; for example 0xa9 is logged as 169.
                string key_select_mes = "[Color] Red: " + Convert.ToString(R) + ", Green: " + Convert.ToString(G) + ", Blue: " + Convert.ToString(B) + "\n";

                // The foreach cast requires every child of canvas_kb to be a CheckBox; any other
                // element throws InvalidCastException. Exceptions are not caught in this loop, so
                // a key whose Content is not hex leaves the loop before WriteLog and SetSleepTimer
                // run.
                foreach (System.Windows.Controls.CheckBox chBox in canvas_kb.Children)
                {
                    if (chBox.IsChecked == true && chBox.Visibility == Visibility.Visible)
                    {
                        // Content is parsed as hex into a signed 16-bit value. Convert.ToInt16
                        // with base 16 reads four digits whose top bit is set as a negative number
                        // instead of overflowing. So "a5a9" becomes 0xA5A9 and "6f" becomes
                        // 0x006F.
                        Int16 keyValue = Convert.ToInt16(chBox.Content.ToString(), 16);
                        // The high byte is a second key code that shares this checkbox. For "a5a9"
                        // the arithmetic shift keeps the sign bits, and the unchecked cast to byte
                        // drops them, which leaves 0xa5. For "6f" the high byte is 0, and the test
                        // below treats 0 as no second key.
                        byte high     = (byte)(keyValue >> 8);
                        // The low byte is the primary key code: 0xa9 for "a5a9" and 0x6f for "6f".
                        byte low      = (byte)(keyValue & 0xff);

                        Global.KB.SetPerkeyStaticColorWithReg(low, Color.FromRgb(R, G, B));
                        key_select_mes = key_select_mes + "Key " + Convert.ToString(low) + ", ";
                        // A high byte of 0 means the checkbox holds a single code, so key code 0
                        // can never be the second code of a checkbox.
                        if (high > 0)
                        {
                            Global.KB.SetPerkeyStaticColorWithReg(high, Color.FromRgb(R, G, B));
                            key_select_mes = key_select_mes + "Key " + Convert.ToString(high) + ", ";
                        }

                        // When PerKeyType is 1, the "a5a9" checkbox also drives codes 0xa6 and
                        // 0xa8, so that one checkbox covers four codes: 0xa9, 0xa5, 0xa6 and 0xa8.
                        // The match is on the exact lowercase Content string.
                        if ((PerKeyType == 1) && chBox.Content.Equals("a5a9"))
                        {
                            Global.KB.SetPerkeyStaticColorWithReg(0xa6, Color.FromRgb(R, G, B));
                            Global.KB.SetPerkeyStaticColorWithReg(0xa8, Color.FromRgb(R, G, B));
                            key_select_mes = key_select_mes + "Key " + Convert.ToString(0xa6) + ", ";
                            key_select_mes = key_select_mes + "Key " + Convert.ToString(0xa8) + ", ";
                        }

                        // The "6f" checkbox also drives codes 0x4e and 0x4f whatever PerKeyType
                        // is. PerkeyLoadStatic and PerkeyFirstRunStaticColor repeat the same
                        // pairing, so changing these extra codes means changing all three methods.
                        if (chBox.Content.Equals("6f"))
                        {
                            Global.KB.SetPerkeyStaticColorWithReg(0x4e, Color.FromRgb(R, G, B));
                            Global.KB.SetPerkeyStaticColorWithReg(0x4f, Color.FromRgb(R, G, B));
                            key_select_mes = key_select_mes + "Key " + Convert.ToString(0x4e) + ", ";
                            key_select_mes = key_select_mes + "Key " + Convert.ToString(0x4f) + ", ";

                        }

                        // Pure black gets a fully transparent border (alpha 0), so that key shows
                        // no outline. Any other colour is drawn at alpha 200 on the key outline.
                        // PerkeyLoadStatic applies the same rule when it reloads keys.
                        if ((R == 0) && (G == 0) && (B == 0))
                        {
                            chBox.BorderBrush = new SolidColorBrush(Color.FromArgb(0, R, G, B));
                        }
                        else
                        {
                            chBox.BorderBrush = new SolidColorBrush(Color.FromArgb(200, R, G, B));
                        }
                    }
                }
                // Logged once after the loop, even when no key was checked; in that case the text
                // holds only the colour.
                Global.KB.WriteLog(key_select_mes, "Perkey_Message");
                // In this method, SetSleepTimer is called directly by the static branch and by the
                // scan, random, custom wave, custom snake and Fn branches. The whole-board, zone,
                // logo, light-bar, white and x170 branches do not call it.
                SetSleepTimer();
            }
            else if (RB_LEDMode_Perkey_Effect.IsChecked == true)
            {
                // Each effect is tested with its own if rather than else-if, so every checked
                // effect button in this group gets the colour. Wave and snake send a colour only
                // when their custom variant is checked.
                if (RB_PerKey_Effect_Breath.IsChecked == true)
                {
                    Perkey_SetBreathWithColor(R, G, B);
                }

                if (RB_PerKey_Effect_Scan.IsChecked == true)
                {
                    // Scan keeps two colours. The checked slot button decides which one the new
                    // colour replaces, and the other is read back from Global.KB and passed
                    // through unchanged. If neither slot is checked, no colour is sent but
                    // SetSleepTimer still runs.
                    if (RB_Perkey_Scan_Color1.IsChecked.Equals(true))
                    {
                        Global.KB.SetPerkeyScanColorMode(Color.FromRgb(R, G, B), Global.KB.GetPerkeyScanColor2());
                    }
                    else if (RB_Perkey_Scan_Color2.IsChecked.Equals(true))
                    {
                        Global.KB.SetPerkeyScanColorMode(Global.KB.GetPerkeyScanColor1(), Color.FromRgb(R, G, B));
                    }
                    SetSleepTimer();
                }

                if (RB_PerKey_Effect_Blink.IsChecked == true)
                {
                    Perkey_SetBlinkWithColor(R, G, B);
                }

                if (RB_PerKey_Effect_Random.IsChecked == true)
                {
                    Global.KB.SetPerkeyRandomColorMode(Color.FromRgb(R, G, B));
                    SetSleepTimer();
                }

                // Ripple and reactive share the ripple effect button, and the sub-button picks
                // Perkey_SetRipponColor or Perkey_SetReactiveColor. This matches the split
                // Load_PerKey_Effet makes between statuses 0–1 and 2–3.
                if (RB_PerKey_Effect_ripple.IsChecked == true)
                {
                    if (RB_Perkey_Ripple_Ripple.IsChecked == true)
                    {
                        Perkey_SetRipponColor(R, G, B);
                    }
                }

                if (RB_PerKey_Effect_ripple.IsChecked == true)
                {
                    if (RB_Perkey_Ripple_Reactive.IsChecked == true)
                    {
                        Perkey_SetReactiveColor(R, G, B);
                    }
                }

                if (RB_PerKey_Effect_wave.IsChecked == true)
                {
                    if (RB_Wave_Custom.IsChecked == true)
                    {
                        // The custom wave code is the arrow index plus 8, so arrow 3 (index 2)
                        // sends 10. Load_PerKey_Effet reads 8–15 back as custom and 0–7 as
                        // default. When the default wave variant is checked, no colour is sent.
                        int wave_sec = GetWaveVector() + 8;
                        Global.KB.SetPerkeyWaveColorMode(wave_sec, Color.FromRgb(R, G, B));
                        SetSleepTimer();
                    }

                }

                if (RB_PerKey_Effect_Snake.IsChecked.Equals(true))
                {
                    if (RB_Snake_Custom.IsChecked.Equals(true))
                    {
                        // Snake uses the same scheme with an offset of 4: arrow 2 (index 1) sends
                        // 5. Load_PerKey_Effet treats 4–7 as custom and 0–3 as random.
                        int snake_sec = GetSnakeVector() + 4;
                        Global.KB.SetPerkeySnakeColorMode(snake_sec, Color.FromRgb(R, G, B));
                        SetSleepTimer();
                    }
                }

                if (RB_PerKey_Effect_Fn.IsChecked.Equals(true))
                {
                    Global.KB.SetPerkeyFnColorMode(Color.FromRgb(R, G, B));
                    SetSleepTimer();
                }
            }
            else if (RB_LEDMode_KB_ALL.IsChecked == true)
            {
                // Mode is set to 8 before the equality check, so Mode changes even when the early
                // return below skips sending the colour.
                Global.KB.Mode = 8;
                // If GetRGBAllColor already returns the picked colour, nothing is sent and the
                // board UI is not refreshed. Picking the same colour twice does nothing further.
                if (Global.KB.GetRGBAllColor() == Color.FromRgb(R, G, B)) return;

                Global.KB.SetRGBAllColor(Color.FromRgb(R, G, B));
                Global.KB.SetRGB3ParStatusOn();
                Global.KB.SetMode();
                UpdateAllKBUI();
            }
            else if (RB_LEDMode_KB_Partial.IsChecked == true)
            {
                // Every zone uses Mode 1. The final else sends the right zone whenever neither
                // left nor mid is checked, so right is the fallback.
                if (RB_KB_Partial_left.IsChecked == true)
                {
                    Global.KB.Mode = 1;
                    Global.KB.SetRGBLeftColor(Color.FromRgb(R, G, B));
                }
                else if (RB_KB_Partial_Mid.IsChecked == true)
                {
                    Global.KB.Mode = 1;
                    Global.KB.SetRGBMidColor(Color.FromRgb(R, G, B));
                }
                else
                {
                    Global.KB.Mode = 1;
                    Global.KB.SetRGBRightColor(Color.FromRgb(R, G, B));
                }

                // The colour setter runs before SetRGB3ParStatusOn and SetMode, so the new colour
                // is already passed on when the mode is applied; the whole-board branch uses the
                // same order.
                Global.KB.SetRGB3ParStatusOn();
                Global.KB.SetMode();
                UpdatePartialKBUI();
            }
            else if (RB_LEDMode_LOGO.IsChecked == true)
            {
                // Logo and light bar do not touch Mode. Each sets its colour, calls SetMode, then
                // paints its preview shape with the same colour.
                Global.KB.SetRGBLogoColor(Color.FromRgb(R, G, B));
                Global.KB.SetMode();

                ShowLogoColor.Fill = new SolidColorBrush(Color.FromRgb(R, G, B));
            }
            else if (RB_LEDMode_LightBar.IsChecked == true)
            {
                Global.KB.SetRGBLightBarColor(Color.FromRgb(R, G, B));
                Global.KB.SetMode();

                ShowLightBar.Fill = new SolidColorBrush(Color.FromRgb(R, G, B));
            }
            else if ((RB_LEDMode_White.IsChecked == true) && KBType.Equals(6))
            {
                // White mode on KBType 6 takes the same path as whole-board mode, including Mode 8
                // and the early return when the colour is unchanged. On any other KBType a checked
                // white button falls through to the x170 test.
                Global.KB.Mode = 8;
                if (Global.KB.GetRGBAllColor() == Color.FromRgb(R, G, B)) return;
                Global.KB.SetRGBAllColor(Color.FromRgb(R, G, B));
                Global.KB.SetRGB3ParStatusOn();
                Global.KB.SetMode();
                UpdateAllKBUI();

            }
            else if (RB_LEDMode_LightBarX170.IsChecked == true)
            {
                // The checked effect button picks the number passed to Update_LightBar_UI along
                // with the colour. If no effect is checked, nothing is sent, but the preview fill
                // below is still updated.
                if (RB_x170_Effect_Static.IsChecked == true)
                {
                    Update_LightBar_UI(176, R, G, B);
                }
                else if (RB_x170_Effect_Breath.IsChecked == true)
                {
                    Update_LightBar_UI(178, R, G, B);
                }
                else if (RB_x170_Effect_Blink.IsChecked == true)
                {
                    Update_LightBar_UI(179, R, G, B);
                }
                else if (RB_x170_Effect_Meteor.IsChecked == true)
                {
                    Update_LightBar_UI(181, R, G, B);
                }
                Show_LightBar_x170.Fill = new SolidColorBrush(Color.FromRgb(R, G, B));
            }
        }

        /// <summary>
        /// Page 1 shows the static colour panel, page 2 the effect panel and speed grid, and any
        /// other value hides the layout and both panels.
        /// </summary>
        private void Show_UI_Perkey(int page)
        {
            if (page == 1)
            {
                Show_Color_KBLayout_UI(true, true);
                grid_LED_Speed.Visibility = Visibility.Hidden;
                Canvas_Perkey_Effect.Visibility = Visibility.Hidden;

                // StaticStatus is set to 1 and the static radio button is checked before
                // PerkeyClearColor runs. PerkeyLoadStatic then reads each visible key's stored
                // colour back and sends it again, so the keys show the stored state.
                Global.KB.StaticStatus = 1;
                RB_LEDMode_Perkey_static.IsChecked = true;
                grid_perkey_static.Visibility = Visibility.Visible;
                Global.KB.PerkeyClearColor();

                PerkeyLoadStatic();
            }
            else if (page == 2)
            {
                //efffect
                grid_LED_Speed.Visibility = Visibility.Visible;
                Canvas_Perkey_Effect.Visibility = Visibility.Visible;
                grid_perkey_static.Visibility = Visibility.Hidden;
                RB_LEDMode_Perkey_Effect.IsChecked = true;
                // Re-applies the current Global.KB.Mode so the effect radio buttons match it.
                // Load_PerKey_Effet also calls SetMode and the sleep-timer setters.
                Load_PerKey_Effet(Global.KB.Mode);
            }
            else
            {
                //not support
                Show_Color_KBLayout_UI(false, false);
                grid_LED_Speed.Visibility = Visibility.Hidden;
                Canvas_Perkey_Effect.Visibility = Visibility.Hidden;
                grid_perkey_static.Visibility = Visibility.Hidden;
            }

        }

        /// <summary>
        /// Reads each visible key's stored colour, sends it through SetPerkeyStaticColor for every
        /// code the checkbox covers and tints the border. After the loop it calls SetStatus and
        /// restores the sleep-timer trigger.
        /// </summary>
        private void PerkeyLoadStatic()
        {
            foreach (System.Windows.Controls.CheckBox chBox in canvas_kb.Children)
            {
                // The try wraps each key, so a key whose Content is not hex, or any exception from
                // the calls, is skipped silently and the loop moves on to the next key.
                try
                {
                    // Only Hidden keys are skipped. A Collapsed key is not Hidden and is still
                    // processed here, whereas Set_color requires Visible.
                    if (chBox.Visibility == Visibility.Hidden)
                        continue;

                    Int16 keyValue = Convert.ToInt16(chBox.Content.ToString(), 16);
                    byte high      = (byte)(keyValue >> 8);
                    byte low       = (byte)(keyValue & 0xff);

                    // The low code is split into a 3-bit group and a 5-bit element for the lookup.
                    // 0xa9 (1010 1001) gives group 5 and element 9, and 0x6f gives group 3 and
                    // element 15.
                    int group      = (low >> 5) & 0x7;
                    int elem       = low & 0x1f;

                    // Only the primary code's stored colour is read. The high code and the extra
                    // codes below are all set to that same colour.
                    Color rgb      = Global.KB.GetPerkeyStaticColor(group, elem);

                    if (chBox.Content.Equals("a5a9") && (PerKeyType == 1))
                    {
                        Global.KB.SetPerkeyStaticColor(0xa6, rgb);
                        Global.KB.SetPerkeyStaticColor(0xa8, rgb);
                    }
                    if (chBox.Content.Equals("6f"))
                    {
                        Global.KB.SetPerkeyStaticColor(0x4e, rgb);
                        Global.KB.SetPerkeyStaticColor(0x4f, rgb);
                    }
                    Global.KB.SetPerkeyStaticColor(low, rgb);
                    if (high > 0)
                    {
                        Global.KB.SetPerkeyStaticColor(high, rgb);
                    }

                    // Same border rule as Set_color: stored black gives a transparent border, and
                    // any other colour gets alpha 200.
                    if (rgb.Equals(Color.FromRgb(0, 0, 0)))
                    {
                        chBox.BorderBrush = new SolidColorBrush(Color.FromArgb(0, 0, 0, 0));
                    }
                    else
                    {
                        chBox.BorderBrush = new SolidColorBrush(Color.FromArgb(200, rgb.R, rgb.G, rgb.B));
                    }
                }
                catch
                {

                }
            }
            // SetStatus runs once after every key has been sent. Then the sleep timer is set to
            // SleepTimer when SleepTimerTrigger is 1, and turned off for any other value.
            Global.KB.SetStatus();

            if (Global.KB.SleepTimerTrigger.Equals(1))
            {
                Global.KB.SetSleepTimerTrigger(Global.KB.SleepTimer);
            }
            else
            {
                Global.KB.SetSleepTimerTriggerOff();
            }
        }

        /// <summary>
        /// Sends one colour to every visible key through SetPerkeyStaticColorOnlyReg, after
        /// WriteAcpiStaticStatus(1). Unlike PerkeyLoadStatic, it reads nothing back, tints no
        /// border and calls neither SetStatus nor the sleep-timer setters.
        /// </summary>
        private void PerkeyFirstRunStaticColor(Color color)
        {
            CC.other_Class.InsydeAcpiProt.WriteAcpiStaticStatus(1);

            foreach (System.Windows.Controls.CheckBox chBox in canvas_kb.Children)
            {
                try
                {
                    if (chBox.Visibility == Visibility.Hidden)
                        continue;

                    Int16 keyValue = Convert.ToInt16(chBox.Content.ToString(), 16);
                    byte high      = (byte)(keyValue >> 8);
                    byte low       = (byte)(keyValue & 0xff);

                    // Codes are decoded and extended exactly as in PerkeyLoadStatic, with the
                    // extra codes sent before the primary and high codes.
                    if (chBox.Content.Equals("a5a9") && (PerKeyType == 1))
                    {
                        Global.KB.SetPerkeyStaticColorOnlyReg(0xa6, color);
                        Global.KB.SetPerkeyStaticColorOnlyReg(0xa8, color);
                    }
                    if (chBox.Content.Equals("6f"))
                    {
                        Global.KB.SetPerkeyStaticColorOnlyReg(0x4e, color);
                        Global.KB.SetPerkeyStaticColorOnlyReg(0x4f, color);
                    }
                    Global.KB.SetPerkeyStaticColorOnlyReg(low, color);
                    if (high > 0)
                    {
                        Global.KB.SetPerkeyStaticColorOnlyReg(high, color);
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Unchecks every key and makes its border transparent, empties the three colour boxes,
        /// then calls PerkeyStaticDefault and logs the restore.
        /// </summary>
        private void BTN_Restore_PerKey_static_Click(object sender, RoutedEventArgs e)
        {
            foreach (System.Windows.Controls.CheckBox chBox in canvas_kb.Children)
            {
                chBox.IsChecked = false;
                // These resets sit inside the loop, so they run once per key. If canvas_kb has no
                // children, the colour boxes are left as they are.
                txt_color_red.Text = "";
                txt_color_green.Text = "";
                txt_color_blue.Text = "";
                chBox.BorderBrush = new SolidColorBrush(Color.FromArgb(0, 0, 0, 0));
            }
            Global.KB.PerkeyStaticDefault();
            Global.KB.WriteLog("Static Restore", "Perkey_Message");
        }

        /// <summary>
        /// Makes mode the current Global.KB.Mode with StaticStatus 0 and checks the effect radio
        /// button for it. For modes that keep a sub-status, it reads that status back and checks
        /// the matching variant buttons. It then calls SetMode and restores the sleep-timer
        /// trigger.
        /// </summary>
        private void Load_PerKey_Effet(int mode)
        {
            int sec = 0;
            // The colour layout starts hidden, and only the custom variants below show it again.
            // Random and default variants therefore end with it hidden.
            Show_Color_KBLayout_UI(false, false);

            Global.KB.Mode = mode;
            Global.KB.StaticStatus = 0;

            // Several effects have two mode numbers: wave 0 and 7, random 3 and 9, scan 4 and 8,
            // snake 6 and 10. Only the higher numbers read a sub-status. The wave and random click
            // handlers pick the higher one when SupportPerkeyNewEffect is true. An unknown mode
            // checks no button but is still stored and sent by SetMode.
            switch (mode)
            {
               
                case 0:
                    RB_PerKey_Effect_wave.IsChecked = true;
                    break;
                case 1:
                    RB_PerKey_Effect_Breath.IsChecked = true;
                    // Status 0 means random colour. Any non-zero status is treated as custom and
                    // shows the colour layout; blink below follows the same rule.
                    sec = Global.KB.GetPerkeyBreathStatus();
                    if (sec == 0)
                    {
                        RB_Perkey_Breath_random.IsChecked = true;
                    }
                    else
                    {
                        RB_Perkey_Breath_custom.IsChecked = true;
                        Show_Color_KBLayout_UI(true, false);
                    }
                    break;
                case 2:
                    RB_PerKey_Effect_Blink.IsChecked = true;
                    sec = Global.KB.GetPerkeyBlinkStatus();
                    if (sec == 0)
                    {
                        RB_Perkey_Blink_random.IsChecked = true;
                    }
                    else
                    {
                        RB_Perkey_Blink_custom.IsChecked = true;
                        Show_Color_KBLayout_UI(true, false);
                    }
                    break;
                case 3:
                    RB_PerKey_Effect_Random.IsChecked = true;
                    break;
                case 4:
                    RB_PerKey_Effect_Scan.IsChecked = true;
                    break;
                case 5:
                    RB_PerKey_Effect_ripple.IsChecked = true;
                    // Ripple status encodes two choices: 0 is ripple with random colour, 1 is
                    // ripple custom, 2 is reactive random, and any other value is reactive custom.
                    sec = Global.KB.GetPerkeyRippleStatus();
                    if (sec == 0)
                    {
                        RB_Perkey_Ripple_Ripple.IsChecked = true;
                        RB_Perkey_Ripple_random.IsChecked = true;
                    }
                    else if (sec == 1)
                    {
                        RB_Perkey_Ripple_Ripple.IsChecked = true;
                        RB_Perkey_Ripple_custom.IsChecked = true;
                        Show_Color_KBLayout_UI(true, false);
                    }
                    else if (sec == 2)
                    {
                        RB_Perkey_Ripple_Reactive.IsChecked = true;
                        RB_Perkey_Ripple_random.IsChecked = true;
                    }
                    else
                    {
                        RB_Perkey_Ripple_Reactive.IsChecked = true;
                        RB_Perkey_Ripple_custom.IsChecked = true;
                        Show_Color_KBLayout_UI(true, false);
                    }
                    break;
                case 6:
                    RB_PerKey_Effect_Snake.IsChecked = true;
                    break;
                case 7:
                    RB_PerKey_Effect_wave.IsChecked = true;
                    sec = Global.KB.GetPerkeyWaveStatus();
                    // Wave status 0–7 is a default wave with arrows 1–8. Status 8–15 is a custom
                    // wave with arrow status−8, the inverse of GetWaveVector plus 8; for example
                    // 10 checks arrow 3 and custom. Values outside 0–15 leave the arrow and
                    // variant buttons unchanged.
                    switch (sec)
                    {
                        case 0:
                            RB_Perkey_Wave_Arrow1.IsChecked = true;
                            RB_Wave_Default.IsChecked = true;
                            break;
                        case 1:
                            RB_Perkey_Wave_Arrow2.IsChecked = true;
                            RB_Wave_Default.IsChecked = true;
                            break;
                        case 2:
                            RB_Perkey_Wave_Arrow3.IsChecked = true;
                            RB_Wave_Default.IsChecked = true;
                            break;
                        case 3:
                            RB_Perkey_Wave_Arrow4.IsChecked = true;
                            RB_Wave_Default.IsChecked = true;
                            break;
                        case 4:
                            RB_Perkey_Wave_Arrow5.IsChecked = true;
                            RB_Wave_Default.IsChecked = true;
                            break;
                        case 5:
                            RB_Perkey_Wave_Arrow6.IsChecked = true;
                            RB_Wave_Default.IsChecked = true;
                            break;
                        case 6:
                            RB_Perkey_Wave_Arrow7.IsChecked = true;
                            RB_Wave_Default.IsChecked = true;
                            break;
                        case 7:
                            RB_Perkey_Wave_Arrow8.IsChecked = true;
                            RB_Wave_Default.IsChecked = true;
                            break;
                        case 8:
                            RB_Perkey_Wave_Arrow1.IsChecked = true;
                            RB_Wave_Custom.IsChecked = true;
                            Show_Color_KBLayout_UI(true, false);
                            break;
                        case 9:
                            RB_Perkey_Wave_Arrow2.IsChecked = true;
                            RB_Wave_Custom.IsChecked = true;
                            Show_Color_KBLayout_UI(true, false);
                            break;
                        case 10:
                            RB_Perkey_Wave_Arrow3.IsChecked = true;
                            RB_Wave_Custom.IsChecked = true;
                            Show_Color_KBLayout_UI(true, false);
                            break;
                        case 11:
                            RB_Perkey_Wave_Arrow4.IsChecked = true;
                            RB_Wave_Custom.IsChecked = true;
                            Show_Color_KBLayout_UI(true, false);
                            break;
                        case 12:
                            RB_Perkey_Wave_Arrow5.IsChecked = true;
                            RB_Wave_Custom.IsChecked = true;
                            Show_Color_KBLayout_UI(true, false);
                            break;
                        case 13:
                            RB_Perkey_Wave_Arrow6.IsChecked = true;
                            RB_Wave_Custom.IsChecked = true;
                            Show_Color_KBLayout_UI(true, false);
                            break;
                        case 14:
                            RB_Perkey_Wave_Arrow7.IsChecked = true;
                            RB_Wave_Custom.IsChecked = true;
                            Show_Color_KBLayout_UI(true, false);
                            break;
                        case 15:
                            RB_Perkey_Wave_Arrow8.IsChecked = true;
                            RB_Wave_Custom.IsChecked = true;
                            Show_Color_KBLayout_UI(true, false);
                            break;
                        default:
                            break;
                    }
                    break;
                case 8:
                    RB_PerKey_Effect_Scan.IsChecked = true;
                    // Status 0 is random. Any other value checks custom and starts on colour slot
                    // 1, which decides the slot Set_color fills next.
                    sec = Global.KB.GetPerkeyScanStatus();
                    if (sec == 0)
                    {
                        RB_Perkey_Scan_Random.IsChecked = true;
                    }
                    else
                    {
                        RB_Perkey_Scan_Custom.IsChecked = true;
                        RB_Perkey_Scan_Color1.IsChecked = true;
                        Show_Color_KBLayout_UI(true, false);
                    }
                    break;
                case 9:
                    RB_PerKey_Effect_Random.IsChecked = true;
                    sec = Global.KB.GetPerkeyRandomStatus();
                    if (sec == 0)
                    {
                        RB_Perkey_Random_random.IsChecked = true;
                    }
                    else
                    {
                        RB_Perkey_Random_custom.IsChecked = true;
                        Show_Color_KBLayout_UI(true, false);
                    }
                    break;
                case 10:
                    RB_PerKey_Effect_Snake.IsChecked = true;
                    sec = Global.KB.GetPerkeySnakeStatus();
                    // Snake status 0–3 is random with arrows 1–4, and 4–7 is custom with arrow
                    // status−4, matching GetSnakeVector() + 4 in Set_color. Any other value
                    // changes no arrow button.
                    switch (sec)
                    {
                        case 0:
                            RB_Perkey_Snake_Arrow1.IsChecked = true;
                            RB_Snake_Random.IsChecked = true;
                            break;
                        case 1:
                            RB_Perkey_Snake_Arrow2.IsChecked = true;
                            RB_Snake_Random.IsChecked = true;
                            break;
                        case 2:
                            RB_Perkey_Snake_Arrow3.IsChecked = true;
                            RB_Snake_Random.IsChecked = true;
                            break;
                        case 3:
                            RB_Perkey_Snake_Arrow4.IsChecked = true;
                            RB_Snake_Random.IsChecked = true;
                            break;
                        case 4:
                            RB_Perkey_Snake_Arrow1.IsChecked = true;
                            RB_Snake_Custom.IsChecked = true;
                            Show_Color_KBLayout_UI(true, false);
                            break;
                        case 5:
                            RB_Perkey_Snake_Arrow2.IsChecked = true;
                            RB_Snake_Custom.IsChecked = true;
                            Show_Color_KBLayout_UI(true, false);
                            break;
                        case 6:
                            RB_Perkey_Snake_Arrow3.IsChecked = true;
                            RB_Snake_Custom.IsChecked = true;
                            Show_Color_KBLayout_UI(true, false);
                            break;
                        case 7:
                            RB_Perkey_Snake_Arrow4.IsChecked = true;
                            RB_Snake_Custom.IsChecked = true;
                            Show_Color_KBLayout_UI(true, false);
                            break;
                        default:
                            break;
                    }
                    break;
                case 11:
                    RB_PerKey_Effect_Fn.IsChecked = true;
                    // Fn mode shows the colour layout and reads no status back.
                    Show_Color_KBLayout_UI(true, false);
                    break;
                default:
                    break;
            }
            // SetMode runs after the switch for any mode. Then the sleep timer is set from
            // SleepTimer when SleepTimerTrigger is 1, and turned off otherwise, the same rule
            // PerkeyLoadStatic uses.
            Global.KB.SetMode();
            //input int to set sleep status
            sec = Global.KB.SleepTimerTrigger;
            if (sec.Equals(1))
            {
                Global.KB.SetSleepTimerTrigger(Global.KB.SleepTimer);
            }
            else
            {
                Global.KB.SetSleepTimerTriggerOff();
            }
        }

        /// <summary>
        /// Loads mode 7 when SupportPerkeyNewEffect is true and mode 0 otherwise; only the mode 7
        /// path calls UpdateRGBText.
        /// </summary>
        private void RB_PerKey_Effect_wave_Click(object sender, RoutedEventArgs e)
        {
            if (Global.KB.SupportPerkeyNewEffect())
            {
                Load_PerKey_Effet(7);
                UpdateRGBText();
            }
            else
            {
                Load_PerKey_Effet(0);
            }
        }

        /// <summary>
        /// Sends the current arrow as a default wave code 0–7 and hides the colour layout.
        /// </summary>
        private void RB_Wave_Default_Click(object sender, RoutedEventArgs e)
        {
            Show_Color_KBLayout_UI(false, false);
            int sec = GetWaveVector();

            Global.KB.SetPerkeyWaveDefaultMode(sec);
            SetSleepTimer();
        }

        /// <summary>
        /// Custom wave adds 8 to the arrow index, so arrow 8 sends 15, and shows the colour layout
        /// so a colour can then be picked through Set_color.
        /// </summary>
        private void RB_Wave_Custom_Click(object sender, RoutedEventArgs e)
        {
            Show_Color_KBLayout_UI(true, false);

            int sec = GetWaveVector() + 8;
            Global.KB.SetPerkeyWaveColorMode(sec);
            SetSleepTimer();
            UpdateRGBText();
        }

        /// <summary>
        /// Returns the index 0–7 of the first checked arrow button. When none is checked it returns
        /// 0, the same as arrow 1.
        /// </summary>
        private int GetWaveVector()
        {
            int sec = 0;
            if (RB_Perkey_Wave_Arrow1.IsChecked.Equals(true))
            {
                sec = 0;
            }
            else if (RB_Perkey_Wave_Arrow2.IsChecked.Equals(true))
            {
                sec = 1;
            }
            else if (RB_Perkey_Wave_Arrow3.IsChecked.Equals(true))
            {
                sec = 2;
            }
            else if (RB_Perkey_Wave_Arrow4.IsChecked.Equals(true))
            {
                sec = 3;
            }
            else if (RB_Perkey_Wave_Arrow5.IsChecked.Equals(true))
            {
                sec = 4;
            }
            else if (RB_Perkey_Wave_Arrow6.IsChecked.Equals(true))
            {
                sec = 5;
            }
            else if (RB_Perkey_Wave_Arrow7.IsChecked.Equals(true))
            {
                sec = 6;
            }
            else if (RB_Perkey_Wave_Arrow8.IsChecked.Equals(true))
            {
                sec = 7;
            }
            return sec;
        }

        /// <summary>
        /// Shared handler for the eight wave arrows. The first digit 1–8 found in the sender's Name
        /// picks the direction, and the code sent is digit+7 for a custom wave or digit−1 for a
        /// default wave, so Arrow4 sends 11 or 3. Digits are tested from 1 to 8, so the lowest one
        /// in a Name wins. If no digit matches, nothing is sent but SetSleepTimer still runs.
        /// </summary>
        private void RB_Perkey_Wave_Arrow_Click(object sender, RoutedEventArgs e)
        {
            // The sender must be a RadioButton; the cast throws for any other control.
            var rb = (System.Windows.Controls.RadioButton)sender;
            if (rb.Name.Contains("1"))
            {
                if (RB_Wave_Custom.IsChecked.Equals(true))
                    Global.KB.SetPerkeyWaveColorMode(8);
                else
                    Global.KB.SetPerkeyWaveDefaultMode(0);
            }
            else if (rb.Name.Contains("2"))
            {
                if (RB_Wave_Custom.IsChecked.Equals(true))
                    Global.KB.SetPerkeyWaveColorMode(9);
                else
                    Global.KB.SetPerkeyWaveDefaultMode(1);
            }
            else if (rb.Name.Contains("3"))
            {
                if (RB_Wave_Custom.IsChecked.Equals(true))
                    Global.KB.SetPerkeyWaveColorMode(10);
                else
                    Global.KB.SetPerkeyWaveDefaultMode(2);
            }
            else if (rb.Name.Contains("4"))
            {
                if (RB_Wave_Custom.IsChecked.Equals(true))
                    Global.KB.SetPerkeyWaveColorMode(11);
                else
                    Global.KB.SetPerkeyWaveDefaultMode(3);
            }
            else if (rb.Name.Contains("5"))
            {
                if (RB_Wave_Custom.IsChecked.Equals(true))
                    Global.KB.SetPerkeyWaveColorMode(12);
                else
                    Global.KB.SetPerkeyWaveDefaultMode(4);
            }
            else if (rb.Name.Contains("6"))
            {
                if (RB_Wave_Custom.IsChecked.Equals(true))
                    Global.KB.SetPerkeyWaveColorMode(13);
                else
                    Global.KB.SetPerkeyWaveDefaultMode(5);
            }
            else if (rb.Name.Contains("7"))
            {
                if (RB_Wave_Custom.IsChecked.Equals(true))
                    Global.KB.SetPerkeyWaveColorMode(14);
                else
                    Global.KB.SetPerkeyWaveDefaultMode(6);
            }
            else if (rb.Name.Contains("8"))
            {
                if (RB_Wave_Custom.IsChecked.Equals(true))
                    Global.KB.SetPerkeyWaveColorMode(15);
                else
                    Global.KB.SetPerkeyWaveDefaultMode(7);
            }
            SetSleepTimer();
        }

        /// <summary>
        /// Breath and blink each have a single mode number, 1 and 2, and both always call
        /// UpdateRGBText.
        /// </summary>
        private void RB_PerKey_Effect_breath_Click(object sender, RoutedEventArgs e)
        {
            Load_PerKey_Effet(1);
            UpdateRGBText();
        }

        private void RB_PerKey_Effect_Blink_Click(object sender, RoutedEventArgs e)
        {
            Load_PerKey_Effet(2);
            UpdateRGBText();
        }

        /// <summary>
        /// Loads mode 9 when SupportPerkeyNewEffect is true and mode 3 otherwise; only the mode 9
        /// path calls UpdateRGBText.
        /// </summary>
        private void RB_PerKey_Effect_Random_Click(object sender, RoutedEventArgs e)
        {
            if (Global.KB.SupportPerkeyNewEffect())
            {
                Load_PerKey_Effet(9);
                UpdateRGBText();
            }
            else
            {
                Load_PerKey_Effet(3);
            }
        }

        /// <summary>
        /// Switches random to its random-colour variant and hides the colour layout; no colour
        /// value is passed.
        /// </summary>
        private void RB_Perkey_Random_random_Click(object sender, RoutedEventArgs e)
        {
            Show_Color_KBLayout_UI(false, false);
            Global.KB.SetPerkeyRandomRandomMode();
            SetSleepTimer();
        }

        /// <summary>
        /// Switches random to its custom variant with no colour argument, shows the colour layout
        /// and refreshes the RGB text. The colour itself is sent later by Set_color through
        /// SetPerkeyRandomColorMode(Color).
        /// </summary>
        private void RB_Perkey_Random_custom_Click(object sender, RoutedEventArgs e)
        {
            Show_Color_KBLayout_UI(true, false);
            Global.KB.SetPerkeyRandomColorMode();
            SetSleepTimer();
            UpdateRGBText();
        }
    }
}
