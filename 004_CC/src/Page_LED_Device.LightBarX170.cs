/*
 * Reacts to the light bar controls on this page by sending commands through X170LB and keeping the
 * color controls and preview in step. Each effect radio button does nothing until
 * x170LightBar_InitStatus is true. After that it takes one of two paths. One is a mode-only
 * command through Update_LightBar_UI_OFF, which disables the color grid and paints the preview
 * black. The other, for custom colors, is the effect's command with stored RGB values through
 * Update_LightBar_UI, which enables the grid and paints the preview in that color. The brightness
 * slider turns the light off at zero and otherwise sets brightness and re-enables the controls
 * that fit the checked effect, while hovering a palette swatch copies its border color into the
 * red, green and blue text boxes.
 */
using CC.Device;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace CC
{
    /// <summary>
    /// Page_LED_Device.xaml 的互動邏輯
    /// </summary>
    public partial class Page_LED_Device : UserControl
    {
        /// <summary>
        /// X170LB.BlinkMode decides between random and custom. 0 checks the random button and sends
        /// only command 0xB3, and any other value checks the custom button and resends the stored
        /// Blink_R/G/B. If that radio button was not already checked, setting IsChecked also raises
        /// its own Checked handler, which calls the same update method with the same arguments.
        /// </summary>
        private void RB_x170_Effect_Blink_Checked(object sender, RoutedEventArgs e)
        {
            // No command is sent to the device until x170LightBar_InitStatus is true.
            if (!x170LightBar_InitStatus)
            {
                return;
            }
            if (X170LB.BlinkMode == 0)
            {
                RB_X170_Blink_random.IsChecked = true;
                Update_LightBar_UI_OFF(0xB3);
            }
            else
            {
                RB_X170_Blink_custom.IsChecked = true;
                Update_LightBar_UI(0xB3, X170LB.Blink_R, X170LB.Blink_G, X170LB.Blink_B);
            }

        }
        /// <summary>
        /// Color cycle has no custom-color branch, so once initialised it takes the mode-only path
        /// with command 0xB4.
        /// </summary>
        private void RB_x170_Effect_ColorCycle_Checked(object sender, RoutedEventArgs e)
        {
            if (!x170LightBar_InitStatus) { return; }
            Update_LightBar_UI_OFF(0xB4);
        }

        /// <summary>
        /// Same pattern as blink, using MeteorMode and the Meteor_R/G/B values with command 0xB5.
        /// </summary>
        private void RB_x170_Effect_Meteor_Checked(object sender, RoutedEventArgs e)
        {
            if (!x170LightBar_InitStatus)
            {
                return;
            }
            if (X170LB.MeteorMode == 0)
            {
                RB_X170_Meteor_random.IsChecked = true;
                Update_LightBar_UI_OFF(0xB5);
            }
            else
            {
                RB_X170_Meteor_custom.IsChecked = true;
                Update_LightBar_UI(0xB5, X170LB.Meteor_R, X170LB.Meteor_G, X170LB.Meteor_B);
            }


        }
        
        /// <summary>
        /// Wave (0xB6), and below it ripple (0xB7) and random (0xB8), follow the color cycle
        /// pattern: mode only, with the color grid disabled.
        /// </summary>
        private void RB_x170_Effect_wave_Checked(object sender, RoutedEventArgs e)
        {
            if (!x170LightBar_InitStatus) { return; }
            Update_LightBar_UI_OFF(0xB6);
        }

        private void RB_x170_Effect_ripple_Checked(object sender, RoutedEventArgs e)
        {
            if (!x170LightBar_InitStatus) { return; }
            Update_LightBar_UI_OFF(0xB7);
        }

        private void RB_x170_Effect_Random_Checked(object sender, RoutedEventArgs e)
        {
            if (!x170LightBar_InitStatus) { return; }

            Update_LightBar_UI_OFF(0xB8);

        }


        /// <summary>
        /// These sub-option handlers have no initialisation check. Checking them from code, as the
        /// blink and meteor handlers do, sends a command at once. Breath uses 0xB2 for both
        /// options, and custom sends the stored Breath_R/G/B.
        /// </summary>
        private void RB_X170_Breath_custom_Checked(object sender, RoutedEventArgs e)
        {
            Update_LightBar_UI(0xB2, X170LB.Breath_R, X170LB.Breath_G, X170LB.Breath_B);
        }

        private void RB_X170_Breath_random_Checked(object sender, RoutedEventArgs e)
        {
            Update_LightBar_UI_OFF(0xb2);

        }


        /// <summary>
        /// Blink custom resends the stored blink color with 0xB3, and random sends 0xB3 alone.
        /// </summary>
        private void RB_X170_Blink_custom_Checked(object sender, RoutedEventArgs e)
        {
            Update_LightBar_UI(0xB3, X170LB.Blink_R, X170LB.Blink_G, X170LB.Blink_B);
        }

        private void RB_X170_Blink_random_Checked(object sender, RoutedEventArgs e)
        {
            Update_LightBar_UI_OFF(0xB3);
        }

        /// <summary>
        /// Meteor custom resends the stored meteor color with 0xB5, and random sends 0xB5 alone.
        /// </summary>
        private void RB_X170_Meteor_custom_Checked(object sender, RoutedEventArgs e)
        {
            Update_LightBar_UI(0xB5, X170LB.Meteor_R, X170LB.Meteor_G, X170LB.Meteor_B);
        }

        private void RB_X170_Meteor_random_Checked(object sender, RoutedEventArgs e)
        {
            Update_LightBar_UI_OFF(0xB5);
        }
        private void X170LB_BrightnessSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!x170LightBar_InitStatus) { return; }
            // The slider value is truncated to a byte, so 37.8 becomes 37 and any value below 1
            // counts as zero.
            Byte dataslider = (Byte)((Slider)sender).Value;
            // Zero means off: the light is switched off, the effect canvas is disabled and dimmed
            // to 30% opacity, and the color grid is disabled. The method then returns without
            // setting brightness.
            if (dataslider == 0)
            {
                X170LB.SetLED_OFF();
                Canvas_X170LightBar_Effect.IsEnabled = false;
                Canvas_X170LightBar_Effect.Opacity = 0.3;
                grid_color.IsEnabled = false;
                return;
            }
            else
            {
                X170LB.SetBrightness(dataslider);
                Canvas_X170LightBar_Effect.IsEnabled = true;
                Canvas_X170LightBar_Effect.Opacity = 1;
            }
            // The color grid is re-enabled only when the checked effect takes custom colors:
            // static always, and meteor, breath or blink only in custom mode. In every other case
            // grid_color keeps whatever state it already had.
            if (RB_x170_Effect_Static.IsChecked == true)
            {
                grid_color.IsEnabled = true;
            }
            else if (RB_x170_Effect_Meteor.IsChecked == true && RB_X170_Meteor_custom.IsChecked == true)
            {
                grid_color.IsEnabled = true;
            }
            else if (RB_x170_Effect_Breath.IsChecked == true && RB_X170_Breath_custom.IsChecked == true)
            {
                grid_color.IsEnabled = true;
            }
            else if (RB_x170_Effect_Blink.IsChecked == true && RB_X170_Blink_custom.IsChecked == true)
            {
                grid_color.IsEnabled = true;
            }

        }
        /// <summary>
        /// Enables the color grid and calls UpdateRGBText. It then sends cmd with R, G, B through
        /// X170LB.Set_CustomRGB and fills the preview shape with that color, for example (255, 0,
        /// 0) paints it red.
        /// </summary>
        private void Update_LightBar_UI(byte cmd, byte R, byte G, byte B)
        {
            grid_color.IsEnabled = true;
            UpdateRGBText();
            X170LB.Set_CustomRGB(cmd,R, G, B);

            Show_LightBar_x170.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(R, G, B));
        }

        /// <summary>
        /// Sends only the mode command with no color. The grid is disabled because colors do not
        /// apply, and the preview is filled black.
        /// </summary>
        private void Update_LightBar_UI_OFF(byte cmd)
        {
            grid_color.IsEnabled = false;
            X170LB.Set_Mode(cmd);
            Show_LightBar_x170.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 0));
        }

        /// <summary>
        /// Hover preview: clears txt_color_isKeyboardFocus, then writes the swatch's border color
        /// channels as decimal text. A border of (135, 206, 235), for example, fills the boxes with
        /// 135, 206 and 235. Nothing is sent to the device here.
        /// </summary>
        private void BTN_color_plate_sky_blue1_MouseMove(object sender, MouseEventArgs e)
        {
            txt_color_isKeyboardFocus = false;
            txt_color_red.Text = ((System.Windows.Media.Color)BTN_color_plate_sky_blue1.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).R.ToString();
            txt_color_green.Text = ((System.Windows.Media.Color)BTN_color_plate_sky_blue1.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).G.ToString();
            txt_color_blue.Text = ((System.Windows.Media.Color)BTN_color_plate_sky_blue1.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).B.ToString();
        }

        /// <summary>
        /// Same as the sky blue swatch, reading BTN_color_plate_bule1's border color instead.
        /// </summary>
        private void BTN_color_plate_bule1_MouseMove(object sender, MouseEventArgs e)
        {
            txt_color_isKeyboardFocus = false;
            txt_color_red.Text = ((System.Windows.Media.Color)BTN_color_plate_bule1.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).R.ToString();
            txt_color_green.Text = ((System.Windows.Media.Color)BTN_color_plate_bule1.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).G.ToString();
            txt_color_blue.Text = ((System.Windows.Media.Color)BTN_color_plate_bule1.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).B.ToString();
        }

        private void BTN_color_plate_purple1_MouseMove(object sender, MouseEventArgs e)
        {
            txt_color_isKeyboardFocus = false;
            txt_color_red.Text = ((System.Windows.Media.Color)BTN_color_plate_purple1.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).R.ToString();
            txt_color_green.Text = ((System.Windows.Media.Color)BTN_color_plate_purple1.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).G.ToString();
            txt_color_blue.Text = ((System.Windows.Media.Color)BTN_color_plate_purple1.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).B.ToString();
        }

        private void BTN_color_plate_pink1_MouseMove(object sender, MouseEventArgs e)
        {
            txt_color_isKeyboardFocus = false;
            txt_color_red.Text = ((System.Windows.Media.Color)BTN_color_plate_pink1.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).R.ToString();
            txt_color_green.Text = ((System.Windows.Media.Color)BTN_color_plate_pink1.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).G.ToString();
            txt_color_blue.Text = ((System.Windows.Media.Color)BTN_color_plate_pink1.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).B.ToString();
        }

        /// <summary>
        /// Same hover preview, reading BTN_color_plate_9's border color.
        /// </summary>
        private void BTN_color_plate_9_MouseMove(object sender, MouseEventArgs e)
        {
            txt_color_isKeyboardFocus = false;
            txt_color_red.Text = ((System.Windows.Media.Color)BTN_color_plate_9.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).R.ToString();
            txt_color_green.Text = ((System.Windows.Media.Color)BTN_color_plate_9.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).G.ToString();
            txt_color_blue.Text = ((System.Windows.Media.Color)BTN_color_plate_9.BorderBrush.GetValue(SolidColorBrush.ColorProperty)).B.ToString();
        }

        private void ListView_SelectionChanged()
        {

        }

        private void Get_PanelSize()
        {

        }
    }
}
