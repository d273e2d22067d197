/*
 * Drives the CPU tuning page: four tab buttons that switch between settings panels, and pairs of
 * sliders and combo boxes that edit the same value. Each tab handler acts only when power_mode is
 * 2. It shows one panel, hides the others, sets the clicked button's image to its selected form
 * and the rest to normal, and turns the clicked label white while the others go gray. Each slider
 * writes its combo box's SelectedIndex and each combo box writes its slider's Value, so one edit
 * bounces back once and stops when both agree. Ratio and power-limit handlers also push
 * neighbouring sliders so their order holds, and most edits clear IsDefault and can enable the
 * save button. The default button reloads default values with the monitor timer paused, then
 * saves.
 */
using CPUOC.Model;
using CPUOC30.Model;
using Microsoft.Win32;
using System;
using System.Management;
using System.ServiceProcess;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace CPUOC
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        #region  
        /// <summary>
        /// Selects the CPU VR limit tab: Apps_CPU_VR_Limit becomes the only visible one of the five
        /// panels, and CPU_VR gets the selected image and the white label. The other three tab
        /// handlers repeat this same pattern for their own panel, so adding a panel means updating
        /// all four handlers and giving the new panel the same visibility, image and color steps.
        /// </summary>
        private void CPU_VR_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // In any other power_mode the click does nothing, and the currently visible panel and
            // button styling stay as they are.
            if (power_mode == 2)
            {
                Apps_CPU_VR_Limit.Visibility = Visibility.Visible;
                Apps_CPU_Voltage.Visibility = Visibility.Hidden;
                Apps_CPU_Ratio_Override.Visibility = Visibility.Hidden;
                Apps_Cache_Ratio_Override.Visibility = Visibility.Hidden;
                Apps_Power_Limit.Visibility = Visibility.Hidden;
                // A new BitmapImage is built from a relative asset path on every click, and every
                // button is reset, not just the one that was selected before.
                BitmapImage bi4 = new BitmapImage(new Uri(@"Assets/btn_cpu_ratio_override_normal.png", UriKind.Relative));
                this.CPU_ratio_IMAGE.Source = bi4;
                BitmapImage bi5 = new BitmapImage(new Uri(@"Assets/btn_cache_ratio_override_normal.png", UriKind.Relative));
                this.cache_ratio_IMAGE.Source = bi5;
                BitmapImage bi1 = new BitmapImage(new Uri(@"Assets/btn_cpu_voltage_normal.png", UriKind.Relative));
                this.CPU_Voltage_IMAGE.Source = bi1;
                BitmapImage bi2 = new BitmapImage(new Uri(@"Assets/btn_cpu_vr_limit_selected.png", UriKind.Relative));
                this.CPU_VR_IMAGE.Source = bi2;
                BitmapImage bi3 = new BitmapImage(new Uri(@"Assets/btn_power_limit_normal.png", UriKind.Relative));
                this.power_limit_IMAGE.Source = bi3;
                // Opaque gray (alpha 255, RGB 102,102,102) marks the labels of tabs that are not
                // selected.
                power_limit_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                CPU_VR_LABEL.Foreground = new SolidColorBrush(Colors.White);
                CPU_Voltage_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                cache_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                CPU_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
            }
        }
       
        /// <summary>
        /// Selects the CPU voltage tab. It follows the same steps as the VR handler, but
        /// Apps_CPU_Voltage is the visible panel and CPU_Voltage gets the selected image and white
        /// label.
        /// </summary>
        private void CPU_Voltage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (power_mode == 2)
            {
                Apps_CPU_VR_Limit.Visibility = Visibility.Hidden;
                Apps_CPU_Voltage.Visibility = Visibility.Visible;
                Apps_CPU_Ratio_Override.Visibility = Visibility.Hidden;
                Apps_Cache_Ratio_Override.Visibility = Visibility.Hidden;
                Apps_Power_Limit.Visibility = Visibility.Hidden;
                BitmapImage bi4 = new BitmapImage(new Uri(@"Assets/btn_cpu_ratio_override_normal.png", UriKind.Relative));
                this.CPU_ratio_IMAGE.Source = bi4;
                BitmapImage bi5 = new BitmapImage(new Uri(@"Assets/btn_cache_ratio_override_normal.png", UriKind.Relative));
                this.cache_ratio_IMAGE.Source = bi5;
                BitmapImage bi1 = new BitmapImage(new Uri(@"Assets/btn_cpu_voltage_selected.png", UriKind.Relative));
                this.CPU_Voltage_IMAGE.Source = bi1;
                BitmapImage bi2 = new BitmapImage(new Uri(@"Assets/btn_cpu_vr_limit_normal.png", UriKind.Relative));
                this.CPU_VR_IMAGE.Source = bi2;
                BitmapImage bi3 = new BitmapImage(new Uri(@"Assets/btn_power_limit_normal.png", UriKind.Relative));
                this.power_limit_IMAGE.Source = bi3;
                power_limit_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                CPU_VR_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                CPU_Voltage_LABEL.Foreground = new SolidColorBrush(Colors.White);
                cache_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                CPU_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                }
        }    

      

      
        /// <summary>
        /// Selects the cache ratio tab: Apps_Cache_Ratio_Override is shown and cache_ratio gets the
        /// selected image and white label.
        /// </summary>
        private void cache_ratio_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (power_mode == 2)
            {
                Apps_CPU_VR_Limit.Visibility = Visibility.Hidden;
               Apps_CPU_Voltage.Visibility = Visibility.Hidden;
               Apps_CPU_Ratio_Override.Visibility = Visibility.Hidden;
                Apps_Cache_Ratio_Override.Visibility = Visibility.Visible;
                Apps_Power_Limit.Visibility = Visibility.Hidden;
                BitmapImage bi4 = new BitmapImage(new Uri(@"Assets/btn_cpu_ratio_override_normal.png", UriKind.Relative));
                this.CPU_ratio_IMAGE.Source = bi4;
                BitmapImage bi5 = new BitmapImage(new Uri(@"Assets/btn_cache_ratio_override_selected.png", UriKind.Relative));
                this.cache_ratio_IMAGE.Source = bi5;
                BitmapImage bi1 = new BitmapImage(new Uri(@"Assets/btn_cpu_voltage_normal.png", UriKind.Relative));
                this.CPU_Voltage_IMAGE.Source = bi1;
                BitmapImage bi2 = new BitmapImage(new Uri(@"Assets/btn_cpu_vr_limit_normal.png", UriKind.Relative));
                this.CPU_VR_IMAGE.Source = bi2;
                BitmapImage bi3 = new BitmapImage(new Uri(@"Assets/btn_power_limit_normal.png", UriKind.Relative));
                this.power_limit_IMAGE.Source = bi3;
                power_limit_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                CPU_VR_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                CPU_Voltage_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                cache_ratio_LABEL.Foreground = new SolidColorBrush(Colors.White);
                CPU_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
            }
        }

        /// <summary>
        /// Selects the CPU ratio tab: Apps_CPU_Ratio_Override is shown and CPU_ratio gets the
        /// selected image and white label.
        /// </summary>
        private void CPU_ratio_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (power_mode == 2)
            {
                Apps_CPU_VR_Limit.Visibility = Visibility.Hidden;
                Apps_CPU_Voltage.Visibility = Visibility.Hidden;
                Apps_CPU_Ratio_Override.Visibility = Visibility.Visible;
                Apps_Cache_Ratio_Override.Visibility = Visibility.Hidden;
                Apps_Power_Limit.Visibility = Visibility.Hidden;
                BitmapImage bi4 = new BitmapImage(new Uri(@"Assets/btn_cpu_ratio_override_selected.png", UriKind.Relative));
                this.CPU_ratio_IMAGE.Source = bi4;
                BitmapImage bi5 = new BitmapImage(new Uri(@"Assets/btn_cache_ratio_override_normal.png", UriKind.Relative));
                this.cache_ratio_IMAGE.Source = bi5;
                BitmapImage bi1 = new BitmapImage(new Uri(@"Assets/btn_cpu_voltage_normal.png", UriKind.Relative));
                this.CPU_Voltage_IMAGE.Source = bi1;
                BitmapImage bi2 = new BitmapImage(new Uri(@"Assets/btn_cpu_vr_limit_normal.png", UriKind.Relative));
                this.CPU_VR_IMAGE.Source = bi2;
                BitmapImage bi3 = new BitmapImage(new Uri(@"Assets/btn_power_limit_normal.png", UriKind.Relative));
                this.power_limit_IMAGE.Source = bi3;
                power_limit_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                CPU_VR_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                CPU_Voltage_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                cache_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                CPU_ratio_LABEL.Foreground = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// Keeps powerlimit1 at or below powerlimit2, even while SL_Init is false. Raising PL1 from
        /// 50 to 60 while PL2 is 55 sets PL2 to 60, and the PL2 handler then finds nothing to
        /// change.
        /// </summary>
        private void SL_powerlimit1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (SL_powerlimit1.Value > SL_powerlimit2.Value)
                SL_powerlimit2.Value = SL_powerlimit1.Value;

            // The cast truncates, so a Value of 35.7 selects index 35, and the slider value is
            // used directly as the item index.
            comboBox_CPUPL1Minc.SelectedIndex = (int)SL_powerlimit1.Value;
            // While SL_Init is false the save button is left alone, so values can be loaded
            // without showing them as unsaved edits.
            if (SL_Init == true)
            {
                SetSaveBtnEnable(true);
            }
            IsDefault = false;
        }

        /// <summary>
        /// Writing the slider's Value fires SL_powerlimit1_ValueChanged, but only if the value
        /// really changes. That handler applies the PL1/PL2 clamp and the save-button update, which
        /// this handler does not do itself. An index of -1 (nothing selected) is coerced by the
        /// slider into its Minimum..Maximum range.
        /// </summary>
        private void comboBox_CPUPL1Minc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_powerlimit1.Value = comboBox_CPUPL1Minc.SelectedIndex;

            IsDefault = false;
        }

        /// <summary>
        /// Mirrors the time slider into its combo box. No ordering rule applies to this value.
        /// </summary>
        private void SL_powerlimitTime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            comboBox_CPUPLTMinc.SelectedIndex = (int)SL_powerlimitTime.Value;
            if (SL_Init == true)
            {
                SetSaveBtnEnable(true);
            }
            IsDefault = false;
        }

        /// <summary>
        /// Unlike the other combo handlers, this one enables the save button itself. Otherwise it
        /// depends on the slider handler it triggers.
        /// </summary>
        private void comboBox_CPUPLTMinc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_powerlimitTime.Value = comboBox_CPUPLTMinc.SelectedIndex;
            if (SL_Init == true)
            {
                SetSaveBtnEnable(true);
            }
            IsDefault = false;
        }

        /// <summary>
        /// The reverse of the PL1 rule: lowering PL2 below PL1 pulls PL1 down to match, so PL1 ≤
        /// PL2 holds from both sides.
        /// </summary>
        private void SL_powerlimit2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
           
            
            if (SL_powerlimit2.Value < SL_powerlimit1.Value)
                SL_powerlimit1.Value = SL_powerlimit2.Value;
            
            comboBox_CPUPL2Minc.SelectedIndex = (int)SL_powerlimit2.Value;
            if (SL_Init == true)
            {
                SetSaveBtnEnable(true);
            }
            IsDefault = false;
        }

        /// <summary>
        /// Relies on SL_powerlimit2_ValueChanged, triggered by the Value write, to clamp PL1 and
        /// enable saving.
        /// </summary>
        private void comboBox_CPUPL2Minc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_powerlimit2.Value = comboBox_CPUPL2Minc.SelectedIndex;

            IsDefault = false;
        }

        /// <summary>
        /// Raising Cratio above ratio1 raises ratio1 to match, and ratio1's own handler then pushes
        /// the lower ratios down as needed. Lowering Cratio does not move ratio1. Both the clamp
        /// and the save-button update apply only once SL_Init is true.
        /// </summary>
        private void SL_Cratio_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Moves keyboard focus to this slider whenever its value changes, including changes
            // made by code or by the paired combo box.
            SL_Cratio.Focus();
            if (SL_Init == true)
            {
                if (SL_Cratio.Value > SL_ratio1.Value)
                    SL_ratio1.Value = SL_Cratio.Value;
                SetSaveBtnEnable(true);
            }
            comboBox_CPUCRatioMinc.SelectedIndex = (int)SL_Cratio.Value;
            IsDefault = false;
        }

        /// <summary>
        /// Updates the slider, which in turn runs the Cratio clamp and the save-button logic.
        /// </summary>
        private void comboBox_CPUCRatioMinc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_Cratio.Value = comboBox_CPUCRatioMinc.SelectedIndex;
            IsDefault = false;
        }

        /// <summary>
        /// ratio1 heads a chain, ratio1 ≥ ratio2 ≥ … ≥ ratio10, that is kept once SL_Init is true.
        /// Lowering ratio1 to 30 while ratio2..ratio10 are 40 sets ratio2 to 30; ratio2's handler
        /// then sets ratio3 to 30, and so on down to ratio10. Raising ratio1 above Cratio also
        /// raises Cratio.
        /// </summary>
        private void SL_ratio1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

            SL_ratio1.Focus();
            
            if (SL_Init == true)
            {
                // Each forced assignment runs the neighbour's ValueChanged synchronously. A
                // cascade therefore finishes before the combo-box update below runs, and it stops
                // at the first slider that already meets the rule.
                if (SL_ratio1.Value < SL_ratio2.Value)
                    SL_ratio2.Value = SL_ratio1.Value;
                if (SL_Cratio.Value < SL_ratio1.Value)
                    SL_Cratio.Value = SL_ratio1.Value;
                SetSaveBtnEnable(true);
            }
            comboBox_CPURatioMinc1.SelectedIndex = (int)SL_ratio1.Value;
            SL_ratio1.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// The slider handler triggered by this write enforces the ratio chain. Focus then returns
        /// to the combo box, because that handler moved it to the slider.
        /// </summary>
        private void comboBox_CPURatioMinc1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratio1.Value = comboBox_CPURatioMinc1.SelectedIndex;
            comboBox_CPURatioMinc1.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Middle link of the ratio chain: a lower ratio2 pulls ratio3 down, and a higher ratio2
        /// pushes ratio1 up. The same two checks, against the next and previous slider, repeat
        /// through ratio9.
        /// </summary>
        private void SL_ratio2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratio2.Focus();
            if (SL_Init == true)
            {


                if (SL_ratio2.Value < SL_ratio3.Value)
                    SL_ratio3.Value = SL_ratio2.Value;
                if (SL_ratio2.Value > SL_ratio1.Value)
                    SL_ratio1.Value = SL_ratio2.Value;

                SetSaveBtnEnable(true);
            }
            comboBox_CPURatioMinc2.SelectedIndex = (int)SL_ratio2.Value;
            SL_ratio2.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Mirrors into SL_ratio2, whose handler applies the chain rules, then restores focus to
        /// this combo box.
        /// </summary>
        private void comboBox_CPURatioMinc2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratio2.Value = comboBox_CPURatioMinc2.SelectedIndex;
            comboBox_CPURatioMinc2.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Keeps ratio2 ≥ ratio3 ≥ ratio4. Changes made here can cascade further in either
        /// direction through the neighbours' handlers.
        /// </summary>
        private void SL_ratio3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratio3.Focus();
            if (SL_Init == true)
            {


                if (SL_ratio3.Value < SL_ratio4.Value)
                    SL_ratio4.Value = SL_ratio3.Value;
                if (SL_ratio3.Value > SL_ratio2.Value)
                    SL_ratio2.Value = SL_ratio3.Value;

                SetSaveBtnEnable(true);
            }
            comboBox_CPURatioMinc3.SelectedIndex = (int)SL_ratio3.Value;
            SL_ratio3.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Same mirror-and-refocus pattern as the other ratio combo boxes.
        /// </summary>
        private void comboBox_CPURatioMinc3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratio3.Value = comboBox_CPURatioMinc3.SelectedIndex;
            comboBox_CPURatioMinc3.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Here the check against the higher neighbour (ratio3) comes before the check against the
        /// lower one, unlike ratio2 and ratio3. Only one of the two checks can be true for a given
        /// change, so the order does not alter the result.
        /// </summary>
        private void SL_ratio4_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
           

            SL_ratio4.Focus();
            if (SL_Init == true)
            {

                if (SL_ratio4.Value > SL_ratio3.Value)
                    SL_ratio3.Value = SL_ratio4.Value;
                if (SL_ratio4.Value < SL_ratio5.Value)
                    SL_ratio5.Value = SL_ratio4.Value;
                SetSaveBtnEnable(true);
            }
            comboBox_CPURatioMinc4.SelectedIndex = (int)SL_ratio4.Value;
            SL_ratio4.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Writes SL_ratio4, letting its handler keep ratio3 ≥ ratio4 ≥ ratio5.
        /// </summary>
        private void comboBox_CPURatioMinc4_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
           
            SL_ratio4.Value = comboBox_CPURatioMinc4.SelectedIndex;
            comboBox_CPURatioMinc4.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Keeps ratio4 ≥ ratio5 ≥ ratio6 by pushing ratio4 up or pulling ratio6 down.
        /// </summary>
        private void SL_ratio5_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratio5.Focus();
            if (SL_Init == true)
            {


                if (SL_ratio5.Value > SL_ratio4.Value)
                    SL_ratio4.Value = SL_ratio5.Value;
                if (SL_ratio5.Value < SL_ratio6.Value)
                    SL_ratio6.Value = SL_ratio5.Value;

                SetSaveBtnEnable(true);
            }
            comboBox_CPURatioMinc5.SelectedIndex = (int)SL_ratio5.Value;
            SL_ratio5.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Writes SL_ratio5 and returns focus to the combo box.
        /// </summary>
        private void comboBox_CPURatioMinc5_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratio5.Value = comboBox_CPURatioMinc5.SelectedIndex;
            comboBox_CPURatioMinc5.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Keeps ratio5 ≥ ratio6 ≥ ratio7.
        /// </summary>
        private void SL_ratio6_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
           
            SL_ratio6.Focus();
            if (SL_Init == true)
            {
                if (SL_ratio6.Value > SL_ratio5.Value)
                    SL_ratio5.Value = SL_ratio6.Value;
                if (SL_ratio6.Value < SL_ratio7.Value)
                    SL_ratio7.Value = SL_ratio6.Value;
                SetSaveBtnEnable(true);
            }
            comboBox_CPURatioMinc6.SelectedIndex = (int)SL_ratio6.Value;
            SL_ratio6.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Writes SL_ratio6 and returns focus to the combo box.
        /// </summary>
        private void comboBox_CPURatioMinc6_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratio6.Value = comboBox_CPURatioMinc6.SelectedIndex;
            comboBox_CPURatioMinc6.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Keeps ratio6 ≥ ratio7 ≥ ratio8.
        /// </summary>
        private void SL_ratio7_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratio7.Focus();
            if (SL_Init == true)
            {


                if (SL_ratio7.Value > SL_ratio6.Value)
                    SL_ratio6.Value = SL_ratio7.Value;
                if (SL_ratio7.Value < SL_ratio8.Value)
                    SL_ratio8.Value = SL_ratio7.Value;

                SetSaveBtnEnable(true);
            }
            comboBox_CPURatioMinc7.SelectedIndex = (int)SL_ratio7.Value;
            SL_ratio7.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Writes SL_ratio7 and returns focus to the combo box.
        /// </summary>
        private void comboBox_CPURatioMinc7_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratio7.Value = comboBox_CPURatioMinc7.SelectedIndex;
            comboBox_CPURatioMinc7.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Keeps ratio7 ≥ ratio8 ≥ ratio9.
        /// </summary>
        private void SL_ratio8_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratio8.Focus();
            if (SL_Init == true)
            {


                if (SL_ratio8.Value > SL_ratio7.Value)
                    SL_ratio7.Value = SL_ratio8.Value;
                if (SL_ratio8.Value < SL_ratio9.Value)
                    SL_ratio9.Value = SL_ratio8.Value;

                SetSaveBtnEnable(true);
            }
            comboBox_CPURatioMinc8.SelectedIndex = (int)SL_ratio8.Value;
            SL_ratio8.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Writes SL_ratio8 and returns focus to the combo box.
        /// </summary>
        private void comboBox_CPURatioMinc8_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratio8.Value = comboBox_CPURatioMinc8.SelectedIndex;
            comboBox_CPURatioMinc8.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Keeps ratio8 ≥ ratio9 ≥ ratio10.
        /// </summary>
        private void SL_ratio9_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratio9.Focus();
            if (SL_Init == true)
            {
                if (SL_ratio9.Value > SL_ratio8.Value)
                    SL_ratio8.Value = SL_ratio9.Value;
                if (SL_ratio9.Value < SL_ratio10.Value)
                    SL_ratio10.Value = SL_ratio9.Value;

                SetSaveBtnEnable(true);
            }
            comboBox_CPURatioMinc9.SelectedIndex = (int)SL_ratio9.Value;
            SL_ratio9.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Writes SL_ratio9 and returns focus to the combo box.
        /// </summary>
        private void comboBox_CPURatioMinc9_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratio9.Value = comboBox_CPURatioMinc9.SelectedIndex;
            comboBox_CPURatioMinc9.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Tail of the chain: there is no lower slider, so the only rule is that raising ratio10
        /// above ratio9 pushes ratio9, and through it any higher ratios, up.
        /// </summary>
        private void SL_ratio10_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratio10.Focus();
            if (SL_Init == true)
            {

                if (SL_ratio10.Value > SL_ratio9.Value)
                    SL_ratio9.Value = SL_ratio10.Value;

                SetSaveBtnEnable(true);
            }
            comboBox_CPURatioMinc10.SelectedIndex = (int)SL_ratio10.Value;

            SL_ratio10.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Writes SL_ratio10, whose handler pushes higher ratios up if needed.
        /// </summary>
        private void comboBox_CPURatioMinc10_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratio10.Value = comboBox_CPURatioMinc10.SelectedIndex;
            comboBox_CPURatioMinc10.Focus();
            IsDefault = false;
        }

        /// <summary>
        /// Mirrors SL_CPUAdaptive_CPUCoreCache into its combo box. This value has no ordering rule
        /// with other sliders.
        /// </summary>
        private void SL_CPUAdaptive_CPUcache_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            comboBox_CPUAdaptive_CPUCoreCache.SelectedIndex = (int)SL_CPUAdaptive_CPUCoreCache.Value;
            if (SL_Init == true)
            {
                SetSaveBtnEnable(true);
            }
            IsDefault = false;
        }

        /// <summary>
        /// Only mirrors the index into the slider. The save button is enabled by the slider handler
        /// when the value changes.
        /// </summary>
        private void comboBox_CPUAdaptive_CPUcache_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_CPUAdaptive_CPUCoreCache.Value = comboBox_CPUAdaptive_CPUCoreCache.SelectedIndex;
            IsDefault = false;
        }

        /// <summary>
        /// Mirrors the graphics adaptive slider into its combo box, with no ordering rule.
        /// </summary>
        private void SL_CPUAdaptive_Graphics_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            comboBox_CPUAdaptive_Graphics.SelectedIndex = (int)SL_CPUAdaptive_Graphics.Value;
            if (SL_Init == true)
            {
                SetSaveBtnEnable(true);
            }
            IsDefault = false;
        }

        /// <summary>
        /// Only mirrors the index into the slider, whose handler manages the save button.
        /// </summary>
        private void comboBox_CPUAdaptive_Graphics_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_CPUAdaptive_Graphics.Value = comboBox_CPUAdaptive_Graphics.SelectedIndex;
            IsDefault = false;
        }

        /// <summary>
        /// Reads SL_CPUAdaptive_override and writes comboBox_CPUAdaptivee_override, the controls
        /// paired under this handler's name.
        /// </summary>
        private void SL_CPUoverride_override_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            comboBox_CPUAdaptivee_override.SelectedIndex = (int)SL_CPUAdaptive_override.Value;
            if (SL_Init == true)
            {
                SetSaveBtnEnable(true);
            }
            IsDefault = false;
        }

        /// <summary>
        /// Only mirrors the index into SL_CPUAdaptive_override.
        /// </summary>
        private void comboBox_CPUoverride_override_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_CPUAdaptive_override.Value = comboBox_CPUAdaptivee_override.SelectedIndex;
            IsDefault = false;
        }

        /// <summary>
        /// Writes two log entries when the window closes. It does not set e.Cancel, so closing
        /// always proceeds.
        /// </summary>
        private void mainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DebugLog.WriteDbgLog2Inlog("CPUOC, Close Loading Window");
            DebugLog.WriteDbgLog2Inlog("cpuoc_bg_105");
        }

        /// <summary>
        /// Restores default settings. The system monitor timer is stopped while
        /// Read_XTU_DefaultINFO runs and restarted before Save_CPUOC. The save button is then
        /// disabled, because the saved state matches the loaded defaults.
        /// </summary>
        private void default_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SystemMonitor_timer.Stop();
            Read_XTU_DefaultINFO();
            SystemMonitor_timer.Start();
            Save_CPUOC();
            SetSaveBtnEnable(false);

            // Forces a full collection and waits for finalizers, so this click blocks the UI
            // thread until finalization finishes.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Only shows the dialog panel; this handler writes no settings.
        /// </summary>
        private void save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Apps_DialogBox.Visibility = Visibility.Visible;
        }
        #endregion

        /// <summary>
        /// Reads a one-byte flag through DCHU.ReadAppSettings, passing the command, input value and
        /// read length as given. It returns the first byte (0..255) as an Int32.
        /// </summary>
        private Int32 CheckFnKeyInitFlag()
        {
            Int32 Command_FnKeyInit = 6;
            Int32 BufferIN_FnKeyInit = 0xFF;
            Int32 ReadLength = 1;
            try
            {
                // This array is replaced by the return value of ReadAppSettings on the next line.
                byte[] fnKeyInitFlag = new byte[1];
                fnKeyInitFlag = DCHU.ReadAppSettings(Command_FnKeyInit, BufferIN_FnKeyInit, ReadLength);
                return fnKeyInitFlag[0];
            }
            catch
            {
                // Any exception, including an empty or null result that fails when indexed, makes
                // the method return 0, so callers cannot tell a failure from a stored 0.
                return 0;
            }
        }
    }
}
