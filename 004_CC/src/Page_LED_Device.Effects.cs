/*
 * Handles the controls of the keyboard lighting page. Radio-button clicks pick per-key effects
 * (scan, ripple, snake, breath, blink, random, Fn) or whole-keyboard effect modes, and the sliders
 * set speed and brightness. Each choice is passed to the shared Global.KB object, except the
 * light-bar speed, which goes to X170LB. Custom-colour choices turn the colour panel on through
 * Show_Color_KBLayout_UI and reload the RGB text, and most effect changes end by reapplying the
 * sleep timer through SetSleepTimer. KBType chooses the brightness path, and Global.KB.Status with
 * the brightness level decides whether grid_color is enabled. Brightness and language
 * notifications are queued onto the UI thread before they touch Global.KB or the controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Interop;
using System.Threading;
using Microsoft.Win32;

namespace CC
{
    /// <summary>
    /// Interaction logic for Page_LED_Device.xaml
    /// </summary>
    public partial class Page_LED_Device : UserControl
    {
        #region RB event
        // PerKey effect event
        private void RB_PerKey_Effect_Scan_Click(object sender, RoutedEventArgs e)
        {
            // The effect number passed to Load_PerKey_Effet depends on SupportPerkeyNewEffect.
            // Only the branch where it is true reloads the RGB text boxes from the stored colour.
            // The other branch leaves the boxes as they were.
            if (Global.KB.SupportPerkeyNewEffect()) //FW >= 1.08
            {
                // new FW, set preloadmode
                Load_PerKey_Effet(8);
                UpdateRGBText();
            }
            else
            {
                Load_PerKey_Effet(4);
            }
        }

        private void RB_PerKey_Effect_ripple_Click(object sender, RoutedEventArgs e)
        {
            // Ripple uses a single effect number whatever the firmware, so the RGB text is always
            // reloaded.
            Load_PerKey_Effet(5);
            UpdateRGBText();
        }
        private void RB_PerKey_Effect_Snake_Click(object sender, RoutedEventArgs e)
        {
            // Same firmware split as the scan handler: the branch where SupportPerkeyNewEffect is
            // true uses one effect number and reloads the RGB text, and the other uses a different
            // number and leaves the text alone.
            if (Global.KB.SupportPerkeyNewEffect()) //FW >= 1.08
            {
                // new FW, set preloadmode
                Load_PerKey_Effet(10);
                UpdateRGBText();
            }
            else
            {
                Load_PerKey_Effet(6);
            }
        }

        private void RB_Snake_Random_Click(object sender, RoutedEventArgs e)
        {
            // Random snake hides the colour panel and sends only the direction (0 to 3) from
            // GetSnakeVector.
            Show_Color_KBLayout_UI(false, false);
            int vector = GetSnakeVector();
            Global.KB.SetPerkeySnakeRandomMode(vector);
            SetSleepTimer();
        }
        private void RB_Snake_Custom_Click(object sender, RoutedEventArgs e)
        {
            Show_Color_KBLayout_UI(true, false);
            // Custom-colour snake codes sit 4 above the random ones for the same direction. For
            // example, Arrow3 (Up) gives 2 for random and 6 for custom.
            // RB_Perkey_Snake_Arrow_Click hard-codes the same two ranges.
            int vector = GetSnakeVector() + 4;
            Global.KB.SetPerkeySnakeColorMode(vector);
            SetSleepTimer();
            UpdateRGBText();
        }
        /// <summary>
        /// Maps the checked arrow radio button to a direction code, testing Arrow1 through Arrow4
        /// in that order. If none is checked it returns 0, the same code as Arrow1, so the snake
        /// still gets a valid direction.
        /// </summary>
        private int GetSnakeVector()
        {
            int vector = 0;
            if (RB_Perkey_Snake_Arrow1.IsChecked.Equals(true))
            {
                vector = 0;    // Right
            }
            else if (RB_Perkey_Snake_Arrow2.IsChecked.Equals(true))
            {
                vector = 1;    // Left
            }
            else if (RB_Perkey_Snake_Arrow3.IsChecked.Equals(true))
            {
                vector = 2;    // Up
            }
            else if (RB_Perkey_Snake_Arrow4.IsChecked.Equals(true))
            {
                vector = 3;    // Down
            }
            return vector;
        }
        private void RB_Perkey_Snake_Arrow_Click(object sender, RoutedEventArgs e)
        {
            // The clicked arrow is found by a digit in its control name, tested "1" to "4" in
            // order, and the first match wins. Each arrow sends the custom code (4 to 7) when
            // RB_Snake_Custom is checked and the random code (0 to 3) otherwise, matching
            // GetSnakeVector and the +4 offset used in RB_Snake_Custom_Click.
            RadioButton rb = (RadioButton)sender;
            if (rb.Name.Contains("1"))
            {
                if (RB_Snake_Custom.IsChecked.Equals(true))
                {
                    Global.KB.SetPerkeySnakeColorMode(4);
                }
                else
                {
                    Global.KB.SetPerkeySnakeRandomMode(0);
                }
            }
            else if (rb.Name.Contains("2"))
            {
                if (RB_Snake_Custom.IsChecked.Equals(true))
                {
                    Global.KB.SetPerkeySnakeColorMode(5);
                }
                else
                {
                    Global.KB.SetPerkeySnakeRandomMode(1);
                }
            }
            else if (rb.Name.Contains("3"))
            {
                if (RB_Snake_Custom.IsChecked.Equals(true))
                {
                    Global.KB.SetPerkeySnakeColorMode(6);
                }
                else
                {
                    Global.KB.SetPerkeySnakeRandomMode(2);
                }
            }
            else if (rb.Name.Contains("4"))
            {
                if (RB_Snake_Custom.IsChecked.Equals(true))
                {
                    Global.KB.SetPerkeySnakeColorMode(7);
                }
                else
                {
                    Global.KB.SetPerkeySnakeRandomMode(3);
                }
            }
            // Runs after whichever direction was sent. If the name contains none of the digits, no
            // mode is sent but the sleep timer is still reapplied.
            SetSleepTimer();
        }

        private void RB_Perkey_Breath_random_Click(object sender, RoutedEventArgs e)
        {
            // Hides the colour panel before switching to random breath.
            // Perkey_SetBreathRandomColor also reapplies the sleep timer.
            Show_Color_KBLayout_UI(false, false);
            Perkey_SetBreathRandomColor();
        }

        private void RB_Perkey_Breath_custom_Click(object sender, RoutedEventArgs e)
        {
            // Shows the colour panel for custom breath and then reloads the RGB boxes with the
            // stored colour.
            Show_Color_KBLayout_UI(true, false);
            Global.KB.SetPerkeyBreathColorMode();
            SetSleepTimer();
            UpdateRGBText();
        }

        private void RB_Perkey_Scan_Random_Click(object sender, RoutedEventArgs e)
        {
            // Random scan hides the colour panel and sends only the mode change.
            Show_Color_KBLayout_UI(false, false);
            Global.KB.SetPerkeyScanRandomMode();
        }

        private void RB_Perkey_Scan_Custom_Click(object sender, RoutedEventArgs e)
        {
            Show_Color_KBLayout_UI(true, false);
            Global.KB.SetPerkeyScanColorMode();
            SetSleepTimer();
            UpdateRGBText();
            // Scan custom has two colour slots. If neither slot radio is checked, Color1 is
            // checked here so the RGB boxes always belong to a slot. Setting IsChecked from code
            // does not raise Click, so the boxes are not reloaded from slot 1 by this line.
            if ((!RB_Perkey_Scan_Color1.IsChecked.Equals(true)) && (!RB_Perkey_Scan_Color2.IsChecked.Equals(true)))
            {
                RB_Perkey_Scan_Color1.IsChecked = true;
            }
        }
        private void RB_Perkey_Scan_Color1_Click(object sender, RoutedEventArgs e)
        {
            // Shows the stored slot colour in the RGB boxes as decimal strings, for example R=200
            // becomes "200". Nothing is sent to the keyboard here.
            System.Windows.Media.Color color = Global.KB.GetPerkeyScanColor1();
            SetRGBText(color.R.ToString(), color.G.ToString(), color.B.ToString());
        }
        private void RB_Perkey_Scan_Color2_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Media.Color color = Global.KB.GetPerkeyScanColor2();
            SetRGBText(color.R.ToString(), color.G.ToString(), color.B.ToString());
        }

        private void RB_Perkey_Blink_random_Click(object sender, RoutedEventArgs e)
        {
            // Random blink hides the colour panel. Perkey_SetBlinkRandomColor sends the mode and
            // reapplies the sleep timer.
            Show_Color_KBLayout_UI(false, false);
            Perkey_SetBlinkRandomColor();
        }

        private void RB_Perkey_Blink_custom_Click(object sender, RoutedEventArgs e)
        {
            Show_Color_KBLayout_UI(true, false);
            Global.KB.SetPerkeyBlinkColorMode();
            SetSleepTimer();
            UpdateRGBText();
        }

        private void RB_Perkey_Ripple_random_Click(object sender, RoutedEventArgs e)
        {
            Show_Color_KBLayout_UI(false, false);
            // The ripple effect has two sub-modes chosen by RB_Perkey_Ripple_Ripple: ripple or
            // reactive (the FIAO calls). The random variant of the checked one is sent.
            if (RB_Perkey_Ripple_Ripple.IsChecked == true)
            {
                Perkey_SetRippon();
            }
            else
            {
                Perkey_SetReactive();
            }
        }

        private void RB_Perkey_Ripple_custom_Click(object sender, RoutedEventArgs e)
        {
            Show_Color_KBLayout_UI(true, false);
            // The stored ripple colour is read back and re-sent with the chosen sub-mode, so
            // switching to custom keeps the last colour. Pure black is turned into red by the Set
            // methods below.
            byte r = Global.KB.GetPerkeyRippleColor().R;
            byte g = Global.KB.GetPerkeyRippleColor().G;
            byte b = Global.KB.GetPerkeyRippleColor().B;
            if (RB_Perkey_Ripple_Ripple.IsChecked == true)
            {
                Perkey_SetRipponColor(r, g, b);
            }
            else
            {
                Perkey_SetReactiveColor(r, g, b);
            }
            UpdateRGBText();
        }

        private void RB_Perkey_Ripple_Ripple_Click(object sender, RoutedEventArgs e)
        {
            // Switching sub-mode keeps the random or custom choice. In custom, the same stored
            // ripple colour feeds both ripple and reactive, so the colour carries over between
            // them.
            if (RB_Perkey_Ripple_custom.IsChecked == true)
            {
                Show_Color_KBLayout_UI(true, false);
                byte r = Global.KB.GetPerkeyRippleColor().R;
                byte g = Global.KB.GetPerkeyRippleColor().G;
                byte b = Global.KB.GetPerkeyRippleColor().B;
                Perkey_SetRipponColor(r, g, b);
                UpdateRGBText();
            }
            else
            {
                Show_Color_KBLayout_UI(false, false);
                Perkey_SetRippon();
            }
        }

        private void RB_Perkey_Ripple_Reactive_Click(object sender, RoutedEventArgs e)
        {
            // Mirror of RB_Perkey_Ripple_Ripple_Click for the reactive sub-mode, with the same
            // colour source and the same random/custom split.
            if (RB_Perkey_Ripple_custom.IsChecked == true)
            {
                Show_Color_KBLayout_UI(true, false);
                byte r = Global.KB.GetPerkeyRippleColor().R;
                byte g = Global.KB.GetPerkeyRippleColor().G;
                byte b = Global.KB.GetPerkeyRippleColor().B;
                Perkey_SetReactiveColor(r, g, b);
                UpdateRGBText();
            }
            else
            {
                Show_Color_KBLayout_UI(false, false);
                Perkey_SetReactive();
            }
        }

        private void RB_PerKey_Effect_Fn_Click(object sender, RoutedEventArgs e)
        {
            // The Fn effect loads with its own effect number and reloads the RGB text.
            // UpdateGridColor and UpdateBrightnessUI enable the colour panel for it without a
            // custom-colour radio.
            Load_PerKey_Effet(11);
            UpdateRGBText();
        }
        #endregion RB event

        #region slider event
        private void KbSpeedSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // In light-bar mode the slider drives X170LB only, and the early return skips
            // Global.KB entirely. Casting the double to byte drops any fraction, so 2.7 becomes 2.
            if (RB_LEDMode_LightBarX170.IsChecked == true)
            {
                X170LB.SetSpeed((byte)(sender as Slider).Value);
                return;
            }
            // Speed is stored on Global.KB before SetStatus is called. The sleep timer is then
            // sent again from SleepTimerTrigger (1 means on, using SleepTimer), so the timer
            // setting is re-sent after the status.
            Global.KB.Speed = (int)(sender as Slider).Value;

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
        #endregion slider event

        #region Set function

        private void Perkey_SetClearAll()
        {
            // Forwards to Global.KB.PerkeyClearColor with no sleep-timer step.
            Global.KB.PerkeyClearColor();
        }

        private void Perkey_SetBreathRandomColor()
        {
            // Each Perkey_Set* helper below sends one Global.KB mode call and then reapplies the
            // sleep timer, so the timer follows every effect change made through them.
            Global.KB.SetPerkeyBreathRandomMode();
            SetSleepTimer();
        }

        private void Perkey_SetBreathWithColor(byte red, byte green, byte blue)
        {
            // Builds an opaque colour from the three bytes, since Color.FromRgb sets alpha to 255.
            Global.KB.SetPerkeyBreathColorMode(System.Windows.Media.Color.FromRgb(red, green, blue));
            SetSleepTimer();
        }

        private void Perkey_SetWave()
        {
            Global.KB.SetPerkeyWaveMode();
            SetSleepTimer();
        }
        
        private void Perkey_SetBlinkRandomColor()
        {
            Global.KB.SetPerkeyBlinkRandomMode();
            SetSleepTimer();
        }

        private void Perkey_SetBlinkWithColor(byte red, byte green, byte blue)
        {
            Global.KB.SetPerkeyBlinkColorMode(System.Windows.Media.Color.FromRgb(red, green, blue));
            SetSleepTimer();
        }

        private void Perkey_SetStaticKeyRGB(byte key, byte red, byte green, byte blue)
        {
            // 2018/09/27: Limit blue value of all colors.
            byte blueRes = (byte)Math.Round((200 / 255.0) * blue, 0);

            // Only the blue value reaches SetLEDStatus scaled; key, red and green are passed as
            // given.
            SetLEDStatus(1, key, red, green, blueRes);
        }

        private void Perkey_SetRippon()
        {
            Global.KB.SetPerkeyRippleRandomMode();
            SetSleepTimer();
        }

        private void Perkey_SetRipponColor(byte red, byte green, byte blue)
        {
            // Pure black would light nothing, so it is replaced with full red. For example,
            // (0,0,0) is sent as (255,0,0), while (0,0,1) is sent unchanged.
            if (red == 0 && green == 0 && blue == 0)
            {
                red = 255;
            }
            Global.KB.SetPerkeyRippleColorMode(System.Windows.Media.Color.FromRgb(red, green, blue));
            SetSleepTimer();
        }

        private void Perkey_SetReactive()
        {
            Global.KB.SetPerkeyFIAORandomMode();
            SetSleepTimer();
        }

        private void Perkey_SetReactiveColor(byte red, byte green, byte blue)
        {
            // Same black-to-red substitution as Perkey_SetRipponColor, applied to the reactive
            // sub-mode.
            if (red == 0 && green == 0 && blue == 0)
            {
                red = 255;
            }
            Global.KB.SetPerkeyFIAOColorMode(System.Windows.Media.Color.FromRgb(red, green, blue));
            SetSleepTimer();
        }

        private void Perkey_SetScan()
        {
            Global.KB.SetPerkeyScanMode();
            SetSleepTimer();
        }

        private void Perkey_SetSnake()
        {
            Global.KB.SetPerkeySnakeMode();
            SetSleepTimer();
        }

        private void Perkey_SetRandom()
        {
            Global.KB.SetPerkeyRandomMode();
            SetSleepTimer();
        }
        #endregion

        #region effect mode Click
        // KB Effect Mode
        private void RB_KB_Effect_wave_Click(object sender, RoutedEventArgs e)
        {
            // Each whole-keyboard effect handler follows one order: store the mode number in
            // Global.KB.Mode, call SetRGB3ParStatusOn, call SetMode, then copy the button's
            // tooltip into the mode label. UpdateUIModeText reads the same numbers back (0 random,
            // 2 breath, 3 cycle, 4 wave, 5 dance, 6 tempo, 7 flash).
            Global.KB.Mode = 4;
            Global.KB.SetRGB3ParStatusOn();
            Global.KB.SetMode();
            T_KB_Effect_mode.Text = RB_KB_Effect_wave.ToolTip.ToString();
        }

        private void RB_KB_Effect_Breath_Click(object sender, RoutedEventArgs e)
        {
            Global.KB.Mode = 2;
            Global.KB.SetRGB3ParStatusOn();
            Global.KB.SetMode();
            T_KB_Effect_mode.Text = RB_KB_Effect_Breath.ToolTip.ToString();
        }

        private void RB_KB_Effect_cycle_Click(object sender, RoutedEventArgs e)
        {
            Global.KB.Mode = 3;
            Global.KB.SetRGB3ParStatusOn();
            Global.KB.SetMode();
            T_KB_Effect_mode.Text = RB_KB_Effect_cycle.ToolTip.ToString();
        }

        private void RB_KB_Effect_random_Click(object sender, RoutedEventArgs e)
        {
            Global.KB.Mode = 0;
            Global.KB.SetRGB3ParStatusOn();
            Global.KB.SetMode();
            T_KB_Effect_mode.Text = RB_KB_Effect_random.ToolTip.ToString();
        }

        private void RB_KB_Effect_Flash_Click(object sender, RoutedEventArgs e)
        {
            Global.KB.Mode = 7;
            Global.KB.SetRGB3ParStatusOn();
            Global.KB.SetMode();
            T_KB_Effect_mode.Text = RB_KB_Effect_Flash.ToolTip.ToString();
        }

        private void RB_KB_Effect_Dance_Click(object sender, RoutedEventArgs e)
        {
            Global.KB.Mode = 5;
            Global.KB.SetRGB3ParStatusOn();
            Global.KB.SetMode();
            T_KB_Effect_mode.Text = RB_KB_Effect_Dance.ToolTip.ToString();
        }

        private void RB_KB_Effect_Tempo_Click(object sender, RoutedEventArgs e)
        {
            Global.KB.Mode = 6;
            Global.KB.SetRGB3ParStatusOn();
            Global.KB.SetMode();
            T_KB_Effect_mode.Text = RB_KB_Effect_Tempo.ToolTip.ToString();
        }
        #endregion effect mode Click

        #region Brightness Sliders Event
        private void KbBrightnessSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The slider value is cast to an int level. Which Global.KB calls are made depends on
            // KBType. For types other than 1, 2, 3, 6 and 22, nothing is sent and only the
            // on-screen preview changes.
            int br = (int)(sender as Slider).Value;

            if (KBType == 1)
            {
                Global.KB.SetBrightnessLevel(br);
            }
            else if ((KBType == 2) || (KBType == 6) || (KBType == 22))
            {
                // For types 2, 6 and 22 a level of 0 also sets Status to 0 and any other level
                // sets it to 1. Status is assigned before SetBrightnessLevel is called.
                // UpdateGridColor and UpdateBrightnessStatus read Status afterwards to decide on
                // the colour panel.
                if (br == 0)
                {
                    Global.KB.SetRGB3ParStatusOn();
                    Global.KB.Status = 0;
                    Global.KB.SetBrightnessLevel(br);
                }
                else
                {
                    Global.KB.SetRGB3ParStatusOn();
                    Global.KB.Status = 1;
                    Global.KB.SetBrightnessLevel(br);
                }
            }
            else if (KBType == 3)
            {
                Global.KB.SetBrightnessLevel(br);
            }

            // Preview opacity grows with the level. For example, with Maximum 4, level 2 gives 0.5
            // and level 4 gives 1.0. UpdateGridColor may then force it to 0.
            grid_KB_ALL.Opacity = 1 / KbBrightnessSlider.Maximum * br;
            UpdateGridColor(br);
        }

        private void UpdateGridColor(int br)
        {
            // Type 1 leaves the colour panel untouched. Type 22 is not handled here, so its panel
            // is not changed by brightness either.
            if (KBType == 1)
            {

            }
            else if ((KBType == 2) || (KBType == 6))
            {
                // 2018/10/24: Apply static effect color.
                if (RB_LEDMode_KB_Effect.IsChecked != true)
                {
                    // For types 2 and 6, outside whole-keyboard effect mode, a level of 0 or
                    // Status 0 disables the colour panel and hides the preview. This overrides the
                    // opacity the caller just set.
                    if ((br.Equals(0)) || (Global.KB.Status.Equals(0)))
                    {
                        grid_color.IsEnabled = false;
                        grid_KB_ALL.Opacity = 0;
                    }
                    else
                    {
                        grid_color.IsEnabled = true;
                    }
                }
            }
            else if (KBType == 3)
            {
                // static
                if (RB_LEDMode_Perkey_static.IsChecked.HasValue)
                {
                    // Type 3 static mode is decided here alone, and the return skips the
                    // per-effect checks below.
                    if (RB_LEDMode_Perkey_static.IsChecked.Value == true)
                    {
                        if ((br.Equals(0)) || (Global.KB.Status.Equals(0)))
                        {
                            grid_color.IsEnabled = false;
                        }
                        else
                        {
                            grid_color.IsEnabled = true;
                        }

                        return ;
                    }
                }

                // for color setting
                if (RB_PerKey_Effect_wave.IsChecked.HasValue)
                {
                    // Each block below tests one effect radio and its custom radio. Wave, scan,
                    // random and snake also need SupportPerkeyNewEffect. When no block matches,
                    // grid_color keeps whatever state it had.
                    if (RB_PerKey_Effect_wave.IsChecked.Value == true)
                    {
                        if (RB_Wave_Custom.IsChecked.HasValue)
                        {
                            if (RB_Wave_Custom.IsChecked.Value == true)
                            {
                                if (Global.KB.SupportPerkeyNewEffect())
                                {
                                    if ((br.Equals(0)) || (Global.KB.Status.Equals(0)))
                                    {
                                        grid_color.IsEnabled = false;
                                    }
                                    else
                                    {
                                        grid_color.IsEnabled = true;
                                    }
                                }
                            }
                        }
                    }
                }
                if (RB_PerKey_Effect_Breath.IsChecked.HasValue)
                {
                    if (RB_PerKey_Effect_Breath.IsChecked.Value == true)
                    {
                        if (RB_Perkey_Breath_custom.IsChecked.HasValue)
                        {
                            if (RB_Perkey_Breath_custom.IsChecked.Value == true)
                            {
                                if ((br.Equals(0)) || (Global.KB.Status.Equals(0)))
                                {
                                    grid_color.IsEnabled = false;
                                }
                                else
                                {
                                    grid_color.IsEnabled = true;
                                }
                            }
                        }
                    }
                }
                if (RB_PerKey_Effect_Scan.IsChecked.HasValue)
                {
                    if (RB_PerKey_Effect_Scan.IsChecked.Value == true)
                    {
                        if (RB_Perkey_Scan_Custom.IsChecked.HasValue)
                        {
                            if (RB_Perkey_Scan_Custom.IsChecked.Value == true)
                            {
                                if (Global.KB.SupportPerkeyNewEffect())
                                {
                                    if ((br.Equals(0)) || (Global.KB.Status.Equals(0)))
                                    {
                                        grid_color.IsEnabled = false;
                                    }
                                    else
                                    {
                                        grid_color.IsEnabled = true;
                                    }
                                }
                            }
                        }
                    }
                }
                if (RB_PerKey_Effect_Blink.IsChecked.HasValue)
                {
                    if (RB_PerKey_Effect_Blink.IsChecked.Value == true)
                    {
                        if (RB_Perkey_Blink_custom.IsChecked.HasValue)
                        {
                            if (RB_Perkey_Blink_custom.IsChecked.Value == true)
                            {
                                if ((br.Equals(0)) || (Global.KB.Status.Equals(0)))
                                {
                                    grid_color.IsEnabled = false;
                                }
                                else
                                {
                                    grid_color.IsEnabled = true;
                                }
                            }
                        }
                    }
                }
                if (RB_PerKey_Effect_Random.IsChecked.HasValue)
                {
                    if (RB_PerKey_Effect_Random.IsChecked.Value == true)
                    {
                        if (RB_Perkey_Random_custom.IsChecked.HasValue)
                        {
                            if (RB_Perkey_Random_custom.IsChecked.Value == true)
                            {
                                if (Global.KB.SupportPerkeyNewEffect())
                                {
                                    if ((br.Equals(0)) || (Global.KB.Status.Equals(0)))
                                    {
                                        grid_color.IsEnabled = false;
                                    }
                                    else
                                    {
                                        grid_color.IsEnabled = true;
                                    }
                                }
                            }
                        }
                    }
                }
                if (RB_PerKey_Effect_ripple.IsChecked.HasValue)
                {
                    if (RB_PerKey_Effect_ripple.IsChecked.Value == true)
                    {
                        if (RB_Perkey_Ripple_custom.IsChecked.HasValue)
                        {
                            if (RB_Perkey_Ripple_custom.IsChecked.Value == true)
                            {
                                if ((br.Equals(0)) || (Global.KB.Status.Equals(0)))
                                {
                                    grid_color.IsEnabled = false;
                                }
                                else
                                {
                                    grid_color.IsEnabled = true;
                                }
                            }
                        }
                    }
                }
                if (RB_PerKey_Effect_Snake.IsChecked.HasValue)
                {
                    if (RB_PerKey_Effect_Snake.IsChecked.Value == true)
                    {
                        if (RB_Snake_Custom.IsChecked.HasValue)
                        {
                            if (RB_Snake_Custom.IsChecked.Value == true)
                            {
                                if (Global.KB.SupportPerkeyNewEffect())
                                {
                                    if ((br.Equals(0)) || (Global.KB.Status.Equals(0)))
                                    {
                                        grid_color.IsEnabled = false;
                                    }
                                    else
                                    {
                                        grid_color.IsEnabled = true;
                                    }
                                }
                            }
                        }
                    }
                }
                if (RB_PerKey_Effect_Fn.IsChecked.HasValue)
                {
                    // Fn needs no custom radio, so its panel follows only the level and Status.
                    if (RB_PerKey_Effect_Fn.IsChecked.Value == true)
                    {
                        if ((br.Equals(0)) || (Global.KB.Status.Equals(0)))
                        {
                            grid_color.IsEnabled = false;
                        }
                        else
                        {
                            grid_color.IsEnabled = true;
                        }
                    }
                }
            }
        }

        public void UpdateKbStatus(int status)
        {
            // LED Off
            if (status == 0)
            {          
                // Only types 2, 6 and 22 record the off state in Status; other types keep their
                // Status.
                if ((KBType == 2) || (KBType == 6) || (KBType == 22))
                {
                    // Disable Brightness command.
                    Global.KB.Status = 0;
                }
                // Assigning a different Value raises the slider's ValueChanged, so
                // KbBrightnessSlider_ValueChanged also runs for level 0.
                KbBrightnessSlider.Value = 0;
                grid_color.IsEnabled = false;
            }
            // LED On
            else
            {
                // Enable Brightness command.
                Global.KB.Status = 1;

                // Status is set to on before the current brightness is read back. The returned
                // level both drives the slider and takes the place of the incoming status value.
                status = Global.KB.UpdateCurrentBrightness();
                KbBrightnessSlider.Value = status;

                // Mode support Color UI
                if ((status.Equals(0)) ||
                    ((RB_LEDMode_Perkey_Effect.IsChecked == true) || (RB_LEDMode_KB_Effect.IsChecked == true)))
                {
                    grid_color.IsEnabled = false;
                }
                // In per-key effect mode the keys are redrawn through Show_UI_Perkey(2) and the
                // method returns, leaving grid_color as set just above. The next line's comment
                // gives the reason.
                if (RB_LEDMode_Perkey_Effect.IsChecked == true)
                {
                    // 2018/10/23: We need to redraw the key if we apply specified static effect, otherwise the key will display black.
                    Show_UI_Perkey(2);
                    return;
                }
                else if (!status.Equals(0) && (RB_LEDMode_KB_Effect.IsChecked != true))
                {
                    grid_color.IsEnabled = true;
                }
            }
            return;
        }

        public void UpdateSpeedUI()
        {
            // The slider shows whichever speed source is active: X170LB in light-bar mode,
            // Global.KB otherwise. Setting Value raises ValueChanged, which writes the same speed
            // back.
            if ((RB_LEDMode_LightBarX170.IsChecked != true))
            {
                KbSpeedSlider.Value = Global.KB.Speed;
                return;
            }
            KbSpeedSlider.Value = X170LB.Speed;
        }

        public void UpdateBrightnessEvent(object sender, EventArgs e)
        {
            // Optimized response time：消除 Bios Notify與軟件執行緒之間的Race Condition。
            // Setting的界面UI變更應該受UI執行緒接管。
            this.Dispatcher.BeginInvoke(new Action(delegate
            {
                // The order matters: brightness and status are refreshed on Global.KB first,
                // because UpdateBrightnessUI reads both Status and GetBrightness. BeginInvoke
                // queues the work without waiting, so the handler returns before the UI changes.
                Global.KB.UpdateCurrentBrightness();
                Global.KB.UpdateCurrentStatus();
                UpdateBrightnessUI();
            }));            
        }

        public void UpdateUILanguageEvent(object sender, EventArgs e)
        {
            // Optimized response time：消除 Bios Notify與軟件執行緒之間的Race Condition。
            // Setting的界面UI變更應該受UI執行緒接管。
            this.Dispatcher.BeginInvoke(new Action(delegate
            {
                // Language data is reloaded before LoadMultiLang and before UpdateUIModeText, so
                // the mode label copies the tooltip text as it stands after the reload.
                Global.MultiLang.Update_lang();
                LoadMultiLang();
                UpdateUIModeText();

                int lang = Global.Flexikey_LED_Language;
                // Only types 1, 2, 6 and 22 redraw the key layout for the new language. Types 0,
                // 3, 4 and 5, and any other value, leave the layout alone.
                switch (KBType)
                {                    
                    case 1:
                        UpdateKBLayout(lang);
                        break;
                    case 2:
                        UpdateKBLayout(lang);
                        break;
                    case 6:
                        UpdateKBLayout(lang);
                        break;
                    case 22:
                        UpdateKBLayout(lang);
                        break;
                    case 0:
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
                        break;
                }
                // Marks the key grid for re-rendering so the new layout is drawn.
                grid_KB_ALL.InvalidateVisual();
            }));
        }

        private void UpdateUIModeText()
        {
            // Uses the same mode numbers as the effect-mode click handlers. Mode 1 and any
            // unlisted value leave the label text unchanged.
            switch (Global.KB.Mode)
            {
                case 0: // random
                    T_KB_Effect_mode.Text = RB_KB_Effect_random.ToolTip.ToString();
                    break;
                case 2: // Breath
                    T_KB_Effect_mode.Text = RB_KB_Effect_Breath.ToolTip.ToString();
                    break;
                case 3: // cycle
                    T_KB_Effect_mode.Text = RB_KB_Effect_cycle.ToolTip.ToString();
                    break;
                case 4: // wave
                    T_KB_Effect_mode.Text = RB_KB_Effect_wave.ToolTip.ToString();
                    break;
                case 5: // dance
                    T_KB_Effect_mode.Text = RB_KB_Effect_Dance.ToolTip.ToString();
                    break;
                case 6: // tempo
                    T_KB_Effect_mode.Text = RB_KB_Effect_Tempo.ToolTip.ToString();
                    break;
                case 7: // flash
                    T_KB_Effect_mode.Text = RB_KB_Effect_Flash.ToolTip.ToString();
                    break;
            }
        }

        public void UpdateBrightnessUI()
        {
            // Reads Status and level from Global.KB, which UpdateBrightnessEvent refreshes first.
            // Type 1 is always treated as on, so its slider always shows the level.
            int status = Global.KB.Status;
            int br = Global.KB.GetBrightness();
            if (KBType == 1)
            {
                status = 1;
            }
            if (status.Equals(0))
            {
                KbBrightnessSlider.Value = 0;
            }
            else
            {
                KbBrightnessSlider.Value = br;
            }

            // The per-key effect rules for the colour panel: blink, breath and ripple with custom
            // colour follow status. Wave, scan, random and snake with custom colour follow status
            // only when SupportPerkeyNewEffect is true, and otherwise the panel keeps its state.
            // Fn follows status. Any other effect disables the panel.
            if (RB_LEDMode_Perkey_Effect.IsChecked == true)
            {
                // Perkey effect and Custom, enable color setting.
                if (((RB_PerKey_Effect_Blink.IsChecked == true) && (RB_Perkey_Blink_custom.IsChecked == true)) ||
                    ((RB_PerKey_Effect_Breath.IsChecked == true) && (RB_Perkey_Breath_custom.IsChecked == true)) ||
                    ((RB_PerKey_Effect_ripple.IsChecked == true) && (RB_Perkey_Ripple_custom.IsChecked == true)))
                {
                    if (status.Equals(0))
                    {
                        grid_color.IsEnabled = false;
                    }
                    else
                    {
                        grid_color.IsEnabled = true;
                    }
                }
                // Perkey effect and Custom and FW version >= 1.08, enable color setting
                else if (((RB_PerKey_Effect_wave.IsChecked == true) && (RB_Wave_Custom.IsChecked == true)) ||
                         ((RB_PerKey_Effect_Scan.IsChecked == true) && (RB_Perkey_Scan_Custom.IsChecked == true)) ||
                         ((RB_PerKey_Effect_Random.IsChecked == true) && (RB_Perkey_Random_custom.IsChecked == true)) ||
                         ((RB_PerKey_Effect_Snake.IsChecked == true) && (RB_Snake_Custom.IsChecked == true)))
                {
                    if (Global.KB.SupportPerkeyNewEffect())
                    {
                        if (status.Equals(0))
                        {
                            grid_color.IsEnabled = false;
                        }
                        else
                        {
                            grid_color.IsEnabled = true;
                        }
                    }
                }
                // Perkey effect and Effect_Fn, enable color setting.
                else if (RB_PerKey_Effect_Fn.IsChecked == true)
                {
                    if (status.Equals(0))
                    {
                        grid_color.IsEnabled = false;
                    }
                    else
                    {
                        grid_color.IsEnabled = true;
                    }
                }
                else
                {
                    grid_color.IsEnabled = false;
                }
                return;
            }

            // Keep color readable.
            if (RB_LEDMode_Perkey_static.IsChecked == true)
            {
                // In per-key static mode the panel follows only the on/off status.
                if (status.Equals(0))
                {
                    grid_color.IsEnabled = false;
                }
                else
                {
                    grid_color.IsEnabled = true;
                }
                return;
            }

            // In any remaining mode the panel is enabled only when the keyboard is on and
            // whole-keyboard effect mode is not selected.
            if ((status.Equals(0)) || 
                (RB_LEDMode_KB_Effect.IsChecked == true))
            {
                grid_color.IsEnabled = false;
            }
            else
            {
                grid_color.IsEnabled = true;
            }
        }

        // status, 0 = off
        //                1 = on, br level 1
        //                2 = on, br level 2
        //                3 = on, br level 3
        public void UpdateBrightnessStatus(int status)
        {
            // Type 3 copies the level straight to the slider unless Status is 0, in which case the
            // slider goes to 0.
            if (KBType == 3)
            {
                // Set off when status == 0.
                if (Global.KB.Status == 0)
                {
                    status = 0;
                }
                KbBrightnessSlider.Value = status;
            }
            else if ((KBType == 2) || (KBType == 6) || (KBType == 22))
            {
                // Set off when status == 0.
                if (Global.KB.Status == 0)
                {
                    status = 0;
                }

                // For types 2, 6 and 22, levels 1 to 4 set Status to 1, send the level and move
                // the slider. Level 0 sets Status to 0 and moves the slider without sending a
                // level. Any other value sends nothing and leaves the slider where it is.
                switch (status)
                {
                    case 0:
                        // Disable Brightness command.
                        Global.KB.Status = 0;

                        KbBrightnessSlider.Value = 0;
                        break;
                    case 1:
                        // Enable Brightness command.
                        Global.KB.Status = 1;

                        Global.KB.SetBrightnessLevel(1);
                        KbBrightnessSlider.Value = 1;
                        break;
                    case 2:
                        Global.KB.Status = 1;
                        Global.KB.SetBrightnessLevel(2);
                        KbBrightnessSlider.Value = 2;
                        break;
                    case 3:
                        Global.KB.Status = 1;
                        Global.KB.SetBrightnessLevel(3);
                        KbBrightnessSlider.Value = 3;
                        break;
                    case 4:
                        Global.KB.Status = 1;
                        Global.KB.SetBrightnessLevel(4);
                        KbBrightnessSlider.Value = 4;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Other types copy the value to the slider without any Status handling.
                KbBrightnessSlider.Value = status;
            }

            // Here status is the possibly-forced value from above. Only blink, breath or ripple
            // with custom colour can enable the panel in per-key effect mode. Every other per-key
            // effect, wave, scan, random, snake and Fn included, disables it.
            if (RB_LEDMode_Perkey_Effect.IsChecked == true)
            {
                // Perkey effect and Custom, enable color setting.
                if (((RB_PerKey_Effect_Blink.IsChecked == true) && (RB_Perkey_Blink_custom.IsChecked == true)) ||
                    ((RB_PerKey_Effect_Breath.IsChecked == true) && (RB_Perkey_Breath_custom.IsChecked == true)) ||
                    ((RB_PerKey_Effect_ripple.IsChecked == true) && (RB_Perkey_Ripple_custom.IsChecked == true)))
                {
                    if (status.Equals(0))
                    {
                        grid_color.IsEnabled = false;
                    }
                    else
                    {
                        grid_color.IsEnabled = true;
                    }
                }
                else
                {
                    grid_color.IsEnabled = false;
                }
                return;
            }

            // Static and remaining modes follow the same rules as the end of UpdateBrightnessUI.
            if (RB_LEDMode_Perkey_static.IsChecked == true)
            {
                if (status.Equals(0))
                {
                    grid_color.IsEnabled = false;
                }
                else
                {
                    grid_color.IsEnabled = true;
                }
                return ;
            }
            if ((status.Equals(0)) || 
                (RB_LEDMode_KB_Effect.IsChecked == true))
            {
                grid_color.IsEnabled = false;
            }
            else
            {
                grid_color.IsEnabled = true;
            }
        }
        #endregion Brightness Sliders Event
        #region Sleep Timer
        public void LoadKBSleepTimer()
        {
            // Loading and refreshing the sleep timer UI are the same step.
            UpdateSleepTimerUI();
        }

        public void UpdateSleepTimerUI()
        {
            // A trigger of 0 shows the timer as off (0). Any other trigger shows the stored
            // SleepTimer value.
            if (Global.KB.SleepTimerTrigger == 0)
            {
                UpdateSleepStatus(0);       // 0: off
            }
            else
            {
                UpdateSleepStatus(Global.KB.SleepTimer);
            }
        }
        #endregion

    }
}
