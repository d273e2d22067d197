/*
 * Keeps the page's effect buttons and red, green and blue text boxes in step with the lighting
 * state held in Global.KB and X170LB. InitKeyboardEffect checks the radio button for the stored
 * keyboard mode, and UpdateRGBText copies the colour for whichever zone, effect, key or light bar
 * is selected into the three boxes through SetRGBText. Palette buttons and the two picker images
 * fill the same boxes as the mouse moves over them, and clicks call Set_color. The shared flag
 * txt_color_isKeyboardFocus separates typed input from mouse previews: mouse handlers clear it,
 * keyboard focus sets it, and only while it is set do selection changes in the boxes call
 * Set_color.
 */
using CC.Device;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CC
{
    public partial class Page_LED_Device : UserControl
    {
        /// <summary>
        /// Checks the radio button that matches Global.KB.Mode and shows that button's tooltip text
        /// in T_KB_Effect_mode, so the caption and the checked button always name the same effect.
        /// </summary>
        private void InitKeyboardEffect()
        {
            // Runs before the switch, so each branch's single IsChecked = true is the last change
            // made to the effect buttons.
            DisableAllKBEffectChecked();
            switch (Global.KB.Mode)
            {
                case 0x00:
                RB_KB_Effect_random.IsChecked = true;
                T_KB_Effect_mode.Text = RB_KB_Effect_random.ToolTip.ToString();
                break;
                case 0x02:
                RB_KB_Effect_Breath.IsChecked = true;
                T_KB_Effect_mode.Text = RB_KB_Effect_Breath.ToolTip.ToString();
                break;
                case 0x03:
                RB_KB_Effect_cycle.IsChecked = true;
                T_KB_Effect_mode.Text = RB_KB_Effect_cycle.ToolTip.ToString();
                break;
                case 0x04:
                RB_KB_Effect_wave.IsChecked = true;
                T_KB_Effect_mode.Text = RB_KB_Effect_wave.ToolTip.ToString();
                break;
                case 0x05:
                RB_KB_Effect_Dance.IsChecked = true;
                T_KB_Effect_mode.Text = RB_KB_Effect_Dance.ToolTip.ToString();
                break;
                case 0x06:
                RB_KB_Effect_Tempo.IsChecked = true;
                T_KB_Effect_mode.Text = RB_KB_Effect_Tempo.ToolTip.ToString();
                break;
                case 0x07:
                RB_KB_Effect_Flash.IsChecked = true;
                T_KB_Effect_mode.Text = RB_KB_Effect_Flash.ToolTip.ToString();
                break;
                // Any mode with no case of its own, such as 0x01 or 0x08, is replaced by wave
                // (0x04). The new value is written back to Global.KB.Mode and SetRGB3ParStatusOn
                // and SetMode are called before the wave button is shown, so the stored mode and
                // the page match after this call.
                default:
                Global.KB.Mode= 0x04;
                Global.KB.SetRGB3ParStatusOn();
                Global.KB.SetMode();
                RB_KB_Effect_wave.IsChecked = true;
                T_KB_Effect_mode.Text = RB_KB_Effect_wave.ToolTip.ToString();
                break;
            }
        }
        /// <summary>
        /// Fills the three colour boxes from the source chosen by the LED mode buttons. The
        /// branches are tested in order and the first checked mode wins, then an inner button picks
        /// the zone or effect. Where an inner button is not checked, such as a per-key effect whose
        /// custom option is off, nothing is written and the boxes keep their earlier text.
        /// </summary>
        private void UpdateRGBText()
        {

            if (RB_LEDMode_KB_ALL.IsChecked == true)
            {
                // Each channel calls the getter again, so the getter runs three times per update.
                SetRGBText(Global.KB.GetRGBAllColor().R.ToString(), Global.KB.GetRGBAllColor().G.ToString(), Global.KB.GetRGBAllColor().B.ToString());
            }
            else if (RB_LEDMode_KB_Partial.IsChecked == true)
            {
                if (RB_KB_Partial_left.IsChecked == true)
                {
                    SetRGBText(Global.KB.GetRGBLeftColor().R.ToString(), Global.KB.GetRGBLeftColor().G.ToString(), Global.KB.GetRGBLeftColor().B.ToString());
                }
                else if (RB_KB_Partial_Mid.IsChecked == true)
                {
                    SetRGBText(Global.KB.GetRGBMidColor().R.ToString(), Global.KB.GetRGBMidColor().G.ToString(), Global.KB.GetRGBMidColor().B.ToString());
                }
                else if (RB_KB_Partial_right.IsChecked == true)
                {
                    SetRGBText(Global.KB.GetRGBRightColor().R.ToString(), Global.KB.GetRGBRightColor().G.ToString(), Global.KB.GetRGBRightColor().B.ToString());
                }
            }
            else if (RB_LEDMode_Perkey_Effect.IsChecked == true)
            {
                if (RB_PerKey_Effect_Breath.IsChecked == true)
                {
                    if (RB_Perkey_Breath_custom.IsChecked == true)
                        SetRGBText(Global.KB.GetPerkeyBreathColor().R.ToString(), Global.KB.GetPerkeyBreathColor().G.ToString(), Global.KB.GetPerkeyBreathColor().B.ToString());
                }
                else if (RB_PerKey_Effect_Scan.IsChecked == true)
                {
                    // Scan has two custom colours: Color2 is shown only when its button is
                    // checked, and every other case of custom scan shows Color1.
                    if (RB_Perkey_Scan_Custom.IsChecked == true)
                    {
                        if (RB_Perkey_Scan_Color2.IsChecked == true)
                            SetRGBText(Global.KB.GetPerkeyScanColor2().R.ToString(), Global.KB.GetPerkeyScanColor2().G.ToString(), Global.KB.GetPerkeyScanColor2().B.ToString());
                        else
                            SetRGBText(Global.KB.GetPerkeyScanColor1().R.ToString(), Global.KB.GetPerkeyScanColor1().G.ToString(), Global.KB.GetPerkeyScanColor1().B.ToString());
                    }
                }
                else if (RB_PerKey_Effect_Blink.IsChecked == true)
                {
                    if (RB_Perkey_Blink_custom.IsChecked == true)
                        SetRGBText(Global.KB.GetPerkeyBlinkColor().R.ToString(), Global.KB.GetPerkeyBlinkColor().G.ToString(), Global.KB.GetPerkeyBlinkColor().B.ToString());
                }
                else if (RB_PerKey_Effect_Random.IsChecked == true)
                {
                    if (RB_Perkey_Random_custom.IsChecked == true)
                        SetRGBText(Global.KB.GetPerkeyRandomColor().R.ToString(), Global.KB.GetPerkeyRandomColor().G.ToString(), Global.KB.GetPerkeyRandomColor().B.ToString());
                }

                else if (RB_PerKey_Effect_ripple.IsChecked == true)
                {
                    if (RB_Perkey_Ripple_custom.IsChecked == true)
                        SetRGBText(Global.KB.GetPerkeyRippleColor().R.ToString(), Global.KB.GetPerkeyRippleColor().G.ToString(), Global.KB.GetPerkeyRippleColor().B.ToString());
                }
                else if (RB_PerKey_Effect_wave.IsChecked == true)
                {
                    if (RB_Wave_Custom.IsChecked == true)
                        SetRGBText(Global.KB.GetPerkeyWaveColor().R.ToString(), Global.KB.GetPerkeyWaveColor().G.ToString(), Global.KB.GetPerkeyWaveColor().B.ToString());
                }
                else if (RB_PerKey_Effect_Snake.IsChecked == true)
                {
                    if (RB_Snake_Custom.IsChecked == true)
                        SetRGBText(Global.KB.GetPerkeySnakeColor().R.ToString(), Global.KB.GetPerkeySnakeColor().G.ToString(), Global.KB.GetPerkeySnakeColor().B.ToString());
                }
                else if (RB_PerKey_Effect_Fn.IsChecked == true)
                {
                    // Unlike the other per-key effects, Fn has no custom option to test, so its
                    // colour is always written when Fn is selected.
                    SetRGBText(Global.KB.GetPerkeyFnColor().R.ToString(), Global.KB.GetPerkeyFnColor().G.ToString(), Global.KB.GetPerkeyFnColor().B.ToString());
                }

            }
            else if (RB_LEDMode_LOGO.IsChecked == true)
            {
                SetRGBText(Global.KB.GetRGBLogoColor().R.ToString(), Global.KB.GetRGBLogoColor().G.ToString(), Global.KB.GetRGBLogoColor().B.ToString());
            }
            else if (RB_LEDMode_LightBar.IsChecked == true)
            {
                SetRGBText(Global.KB.GetRGBLightBarColor().R.ToString(), Global.KB.GetRGBLightBarColor().G.ToString(), Global.KB.GetRGBLightBarColor().B.ToString());
            }
            else if (RB_LEDMode_Perkey_static.IsChecked == true)
            {
                // The boxes are cleared first, so they stay empty when no key is both checked and
                // visible on the layout canvas.
                txt_color_red.Text = "";
                txt_color_green.Text = "";
                txt_color_blue.Text = "";
                // Each key on canvas_kb is a CheckBox whose BorderBrush holds its colour. The loop
                // does not stop at the first match, so with several keys selected the last
                // checked, visible child in canvas order sets the boxes.
                foreach (CheckBox checkBox in this.canvas_kb.Children)
                {
                    if (checkBox.IsChecked == true && checkBox.Visibility == Visibility.Visible)
                    {
                        this.txt_color_red.Text = ((Color) checkBox.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).R.ToString();
                        this.txt_color_green.Text = ((Color) checkBox.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).G.ToString();
                        this.txt_color_blue.Text = ((Color) checkBox.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).B.ToString();
                    }
                }

            }
            else if (RB_LEDMode_LightBarX170.IsChecked == true)
            {
                // The X170 light bar keeps one colour per effect in X170LB fields; if none of the
                // four effect buttons is checked, the boxes are left unchanged.
                if (RB_x170_Effect_Static.IsChecked == true)
                    SetRGBText(X170LB.Static_R.ToString(), X170LB.Static_G.ToString(), X170LB.Static_B.ToString());
                else if (RB_x170_Effect_Breath.IsChecked == true)
                    SetRGBText(X170LB.Breath_R.ToString(), X170LB.Breath_G.ToString(), X170LB.Breath_B.ToString());
                else if (RB_x170_Effect_Blink.IsChecked == true)
                    SetRGBText(X170LB.Blink_R.ToString(), X170LB.Blink_G.ToString(), X170LB.Blink_B.ToString());
                else if (RB_x170_Effect_Meteor.IsChecked == true)
                    SetRGBText(X170LB.Meteor_R.ToString(), X170LB.Meteor_G.ToString(), X170LB.Meteor_B.ToString());

            }

        }
        /// <summary>
        /// Writes the three channel strings as given, with no range check; callers pass byte
        /// values, so each is 0 to 255.
        /// </summary>
        private void SetRGBText(string R,string G,string B)
        {
            txt_color_red.Text = R;
            txt_color_green.Text = G;
            txt_color_blue.Text = B;
        }
        /// <summary>
        /// The colour grid is enabled only when ColorUI is true and Global.KB.Status is not zero;
        /// the layout canvas follows KBUI alone. For example, (true, false) with Status 0 disables
        /// both.
        /// </summary>
        private void Show_Color_KBLayout_UI(bool ColorUI,bool KBUI)
        {
            if (ColorUI == false)
            {              
                grid_color.IsEnabled = false;
            }
            else
            {
                if (Global.KB.Status == 0)
                {
                    grid_color.IsEnabled = false;
                }
                else
                {
                    grid_color.IsEnabled = true;
                }
            }
            if (KBUI == false)
                canvas_KB_layout.IsEnabled = false;
            else
                canvas_KB_layout.IsEnabled = true;

        }
        /// <summary>
        /// Reads the image pixel under the cursor into the boxes as a live preview. Clearing the
        /// focus flag first means the text changes made here do not reach Set_color through
        /// txt_color_selectionChanged.
        /// </summary>
        private void BTN_color_picker_MouseMove(object sender, MouseEventArgs e)
        {
            txt_color_isKeyboardFocus = false;
            BitmapSource bitmapSource = image_color_picker.Source as BitmapSource;
            Point position = e.GetPosition(image_color_picker);
            // Scales the cursor from display units to source pixels: with position.X 50,
            // ActualWidth 200 and PixelWidth 400, x is 50 / 200 * 400 = 100. The cast truncates
            // toward zero.
            int x = Math.Max(0, Math.Min(bitmapSource.PixelWidth - 1, (int)((position.X / image_color_picker.ActualWidth) * bitmapSource.PixelWidth)));
            int y = Math.Max(0, Math.Min(bitmapSource.PixelHeight - 1, (int)((position.Y / image_color_picker.ActualHeight) * bitmapSource.PixelHeight)));
            // A 1 by 1 crop isolates the one pixel, and CopyPixels with a stride of 4 writes its
            // bytes into the 4-byte buffer.
            CroppedBitmap croppedBitmap = new CroppedBitmap(bitmapSource, new Int32Rect(x, y, 1, 1));
            byte[] pixel = new byte[4];
            croppedBitmap.CopyPixels(pixel, 4, 0);
            // The bytes are read in blue, green, red order, as in the Bgr32 and Bgra32 layouts:
            // byte 2 is red, byte 1 green, byte 0 blue, and byte 3 is not used.
            txt_color_red.Text = Convert.ToString(pixel[2]);
            txt_color_green.Text = Convert.ToString(pixel[1]);
            txt_color_blue.Text = Convert.ToString(pixel[0]);
        }
        /// <summary>
        /// Same sampling as BTN_color_picker_MouseMove, but scaled against
        /// image_color_picker_whole, so the same cursor offset can land on a different pixel when
        /// the two images differ in size.
        /// </summary>
        private void BTN_color_picker_whole_MouseMove(object sender, MouseEventArgs e)
        {
            txt_color_isKeyboardFocus = false;
            BitmapSource bitmapSource = image_color_picker_whole.Source as BitmapSource;
            Point position = e.GetPosition(image_color_picker_whole);
            int x = Math.Max(0, Math.Min(bitmapSource.PixelWidth - 1, (int)((position.X / image_color_picker_whole.ActualWidth) * bitmapSource.PixelWidth)));
            int y = Math.Max(0, Math.Min(bitmapSource.PixelHeight - 1, (int)((position.Y / image_color_picker_whole.ActualHeight) * bitmapSource.PixelHeight)));
            CroppedBitmap croppedBitmap = new CroppedBitmap(bitmapSource, new Int32Rect(x, y, 1, 1));
            byte[] pixel = new byte[4];
            croppedBitmap.CopyPixels(pixel, 4, 0);
            txt_color_red.Text = Convert.ToString(pixel[2]);
            txt_color_green.Text = Convert.ToString(pixel[1]);
            txt_color_blue.Text = Convert.ToString(pixel[0]);
        }

        /// <summary>
        /// Moving the mouse only fills the boxes; the click is what calls Set_color, so the colour
        /// last shown under the cursor is the one used.
        /// </summary>
        private void BTN_color_picker_Click(object sender, RoutedEventArgs e)
        {
            Set_color();
        }
        private void BTN_color_plate_red_Click(object sender, RoutedEventArgs e)
        {
            Set_color();
        }
        /// <summary>
        /// Each palette button stores its colour in its BorderBrush, and hovering copies that
        /// colour's channels into the boxes.
        /// </summary>
        private void BTN_color_plate_red_MouseMove(object sender, MouseEventArgs e)
        {
            txt_color_isKeyboardFocus = false;
            txt_color_red.Text = ((Color)BTN_color_plate_red.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).R.ToString();
            txt_color_green.Text = ((Color)BTN_color_plate_red.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).G.ToString();
            txt_color_blue.Text = ((Color)BTN_color_plate_red.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).B.ToString();
        }

        private void BTN_color_plate_pink_MouseMove(object sender, MouseEventArgs e)
        {
            txt_color_isKeyboardFocus = false;
            txt_color_red.Text = ((Color)BTN_color_plate_pink.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).R.ToString();
            txt_color_green.Text = ((Color)BTN_color_plate_pink.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).G.ToString();
            txt_color_blue.Text = ((Color)BTN_color_plate_pink.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).B.ToString();
        }

        private void BTN_color_plate_purple_MouseMove(object sender, MouseEventArgs e)
        {
            txt_color_isKeyboardFocus = false;
            txt_color_red.Text = ((Color)BTN_color_plate_purple.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).R.ToString();
            txt_color_green.Text = ((Color)BTN_color_plate_purple.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).G.ToString();
            txt_color_blue.Text = ((Color)BTN_color_plate_purple.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).B.ToString();
        }

        private void BTN_color_plate_bule_MouseMove(object sender, MouseEventArgs e)
        {
            txt_color_isKeyboardFocus = false;
            txt_color_red.Text = ((Color)BTN_color_plate_bule.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).R.ToString();
            txt_color_green.Text = ((Color)BTN_color_plate_bule.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).G.ToString();
            txt_color_blue.Text = ((Color)BTN_color_plate_bule.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).B.ToString();
        }

        private void BTN_color_plate_sky_blue_MouseMove(object sender, MouseEventArgs e)
        {
            txt_color_isKeyboardFocus = false;
            txt_color_red.Text = ((Color)BTN_color_plate_sky_blue.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).R.ToString();
            txt_color_green.Text = ((Color)BTN_color_plate_sky_blue.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).G.ToString();
            txt_color_blue.Text = ((Color)BTN_color_plate_sky_blue.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).B.ToString();
        }

        private void BTN_color_plate_green_MouseMove(object sender, MouseEventArgs e)
        {
            txt_color_isKeyboardFocus = false;
            txt_color_red.Text = ((Color)BTN_color_plate_green.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).R.ToString();
            txt_color_green.Text = ((Color)BTN_color_plate_green.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).G.ToString();
            txt_color_blue.Text = ((Color)BTN_color_plate_green.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).B.ToString();
        }

        private void BTN_color_plate_yellow_MouseMove(object sender, MouseEventArgs e)
        {
            txt_color_isKeyboardFocus = false;
            txt_color_red.Text = ((Color)BTN_color_plate_yellow.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).R.ToString();
            txt_color_green.Text = ((Color)BTN_color_plate_yellow.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).G.ToString();
            txt_color_blue.Text = ((Color)BTN_color_plate_yellow.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).B.ToString();
        }

        private void BTN_color_plate_orange_MouseMove(object sender, MouseEventArgs e)
        {
            txt_color_isKeyboardFocus = false;
            txt_color_red.Text = ((Color)BTN_color_plate_orange.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).R.ToString();
            txt_color_green.Text = ((Color)BTN_color_plate_orange.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).G.ToString();
            txt_color_blue.Text = ((Color)BTN_color_plate_orange.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).B.ToString();
        }

        private void BTN_color_plate_white_MouseMove(object sender, MouseEventArgs e)
        {
            txt_color_isKeyboardFocus = false;
            txt_color_red.Text = ((Color)BTN_color_plate_white.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).R.ToString();
            txt_color_green.Text = ((Color)BTN_color_plate_white.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).G.ToString();
            txt_color_blue.Text = ((Color)BTN_color_plate_white.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).B.ToString();
        }

        private void BTN_color_plate_black_MouseMove(object sender, MouseEventArgs e)
        {
            txt_color_isKeyboardFocus = false;
            txt_color_red.Text = ((Color)BTN_color_plate_black.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).R.ToString();
            txt_color_green.Text = ((Color)BTN_color_plate_black.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).G.ToString();
            txt_color_blue.Text = ((Color)BTN_color_plate_black.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).B.ToString();
        }
        /// <summary>
        /// Shared handler for any palette button wired to it: it reads the colour from the sender,
        /// so the sender must be a Button.
        /// </summary>
        private void BTN_color_plate_MouseMove(object sender, MouseEventArgs e)
        {
            txt_color_isKeyboardFocus = false;
            Button _color_plate = (Button)sender;
            txt_color_red.Text = ((Color)_color_plate.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).R.ToString();
            txt_color_green.Text = ((Color)_color_plate.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).G.ToString();
            txt_color_blue.Text = ((Color)_color_plate.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).B.ToString();

        }
        /// <summary>
        /// Selection changes also fire when the handlers above rewrite the text, so Set_color is
        /// called only while the flag shows the user is typing in a box.
        /// </summary>
        private void txt_color_selectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (txt_color_isKeyboardFocus == true)
                Set_color();
        }
        /// <summary>
        /// Calls Set_color on Return or on a digit key whose Key value lies strictly between D0 and
        /// D9, or strictly between NumPad0 and NumPad9; other keys do nothing here.
        /// </summary>
        private void txt_color_EnterKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key > Key.NumPad0 && e.Key < Key.NumPad9) ||
               (e.Key > Key.D0 && e.Key < Key.D9) ||
               (e.Key == Key.Return))
                Set_color();
        }
        /// <summary>
        /// Set when a colour box gains keyboard focus and cleared by the mouse handlers, so typed
        /// edits reach Set_color and mouse previews do not.
        /// </summary>
        private void txt_color_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            txt_color_isKeyboardFocus = true;
        }
    }
}
