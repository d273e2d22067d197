/*
 * Wires sixteen slider-and-step-box pairs, E1 to E16, into the matching CPU_ratio.ratioE entries.
 * They use the same pattern and the same ratioSliderAdjevent flag as the ten numbered ratio
 * sliders. A slider move that passes the guards calls SliderValueChange with that pair's controls,
 * then sends the number in its T_CPU_RatioINCE text box times the step to the ratioE entry's
 * SetValue. A step change resets the slider to its minimum, sets its maximum to (MAX − MIN) / step
 * from the ratioE entry, writes the step into the text box and sends a value too. Neither path
 * acts while reload is true.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using CPUOC2._0.Model;
using System.Management;
using System.Security.Principal;
using CPUOC2._0.View;
using CPUOC2._0.ViewModel;
using System.Windows.Media.Animation;
using System.Management.Automation;
using System.ServiceProcess;

namespace CPUOC30.View
{
    /// <summary>
    /// index.xaml 的互動邏輯
    /// </summary>
    public partial class index : Window
    {
        private void SL_ratioE1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // ratioSliderAdjevent is the same flag that gates the ten numbered ratio sliders, so
            // while it is false no drag on E1 to E16 reaches CPU_ratio either; reload must also be
            // false and the pointer over grid_CPU_ratioE1.
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratioE1.IsMouseOver == true))
            {
                // SliderValueChange runs before the text box is read, taking SL_ratioE1,
                // grid_CPU_ratioE1, comboBox_CPURatioMincE1 and R_sliderCPU_RatioINCE1 by ref.
                SliderValueChange(ref SL_ratioE1, ref grid_CPU_ratioE1, ref comboBox_CPURatioMincE1, ref R_sliderCPU_RatioINCE1);
                // Example: text "24" with index 0 (step 1) sends SetValue(24) to ratioE1; with
                // index 2 (step 3) the same text sends 72.
                CPU_ratio.ratioE1.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE1.Text) * (comboBox_CPURatioMincE1.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMincE1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The step path is guarded only by cbo_Event and reload; unlike the slider path, the
            // pointer position plays no part.
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMincE1.SelectedItem != null)
                {
                    // Items must be ComboBoxItem: any other item type makes this cast throw
                    // InvalidCastException, and the slider and ratioE1 are left unchanged.
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMincE1.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                // Setting Value raises SL_ratioE1_ValueChanged, which writes ratioE1 only if its
                // own three guards pass.
                SL_ratioE1.Value = SL_ratioE1.Minimum;
                // The slider counts steps: a ratioE1 span of 20 with index 1 (step 2) gives a
                // maximum of 10.
                SL_ratioE1.Maximum = (CPU_ratio.ratioE1.MAX - CPU_ratio.ratioE1.MIN) / (comboBox_CPURatioMincE1.SelectedIndex + 1);
                T_CPU_RatioINCE1.Text = (comboBox_CPURatioMincE1.SelectedIndex + 1).ToString();
                // The text now holds the step, so with index 1 ratioE1 receives Convert.ToInt32(2
                // × 2) = 4.
                CPU_ratio.ratioE1.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE1.Text) * (comboBox_CPURatioMincE1.SelectedIndex + 1)));
            }
        }


        private void SL_ratioE2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // E2 uses the E1 rules with grid_CPU_ratioE2 as the pointer test, so a Value change
            // made while the pointer is away from that grid writes nothing to ratioE2.
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratioE2.IsMouseOver == true))
            {
                SliderValueChange(ref SL_ratioE2, ref grid_CPU_ratioE2, ref comboBox_CPURatioMincE2, ref R_sliderCPU_RatioINCE2);
                CPU_ratio.ratioE2.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE2.Text) * (comboBox_CPURatioMincE2.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMincE2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The E2 step change runs in four steps: slider to minimum, maximum from ratioE2's MAX
            // and MIN, step shown in T_CPU_RatioINCE2, then ratioE2 written.
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMincE2.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMincE2.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratioE2.Value = SL_ratioE2.Minimum;
                // Example: index 3 (step 4) turns a ratioE2 span of 36 into 9 positions.
                SL_ratioE2.Maximum = (CPU_ratio.ratioE2.MAX - CPU_ratio.ratioE2.MIN) / (comboBox_CPURatioMincE2.SelectedIndex + 1);
                T_CPU_RatioINCE2.Text = (comboBox_CPURatioMincE2.SelectedIndex + 1).ToString();
                CPU_ratio.ratioE2.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE2.Text) * (comboBox_CPURatioMincE2.SelectedIndex + 1)));
            }
        }
        private void SL_ratioE3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // E3 checks ratioSliderAdjevent, then reload, then grid_CPU_ratioE3; && stops at the
            // first false test, so IsMouseOver is not read when the flag is off.
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratioE3.IsMouseOver == true))
            {
                SliderValueChange(ref SL_ratioE3, ref grid_CPU_ratioE3, ref comboBox_CPURatioMincE3, ref R_sliderCPU_RatioINCE3);
                // Convert.ToInt32 rounds halves to even: a product of 4.5 becomes 4 and 5.5
                // becomes 6 before ratioE3 sees it.
                CPU_ratio.ratioE3.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE3.Text) * (comboBox_CPURatioMincE3.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMincE3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With cbo_Event false, choosing a new E3 step changes only the combo box; the slider
            // range, text box and ratioE3 stay as they were.
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMincE3.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMincE3.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                // Any E3 position set before the step change is dropped here, and the user starts
                // again from the slider's minimum.
                SL_ratioE3.Value = SL_ratioE3.Minimum;
                SL_ratioE3.Maximum = (CPU_ratio.ratioE3.MAX - CPU_ratio.ratioE3.MIN) / (comboBox_CPURatioMincE3.SelectedIndex + 1);
                T_CPU_RatioINCE3.Text = (comboBox_CPURatioMincE3.SelectedIndex + 1).ToString();
                CPU_ratio.ratioE3.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE3.Text) * (comboBox_CPURatioMincE3.SelectedIndex + 1)));
            }
        }
        private void SL_ratioE4_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // E4 reads T_CPU_RatioINCE4 only after SliderValueChange returns, so the number
            // multiplied is whatever the text box holds at that moment.
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratioE4.IsMouseOver == true))
            {
                SliderValueChange(ref SL_ratioE4, ref grid_CPU_ratioE4, ref comboBox_CPURatioMincE4, ref R_sliderCPU_RatioINCE4);
                CPU_ratio.ratioE4.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE4.Text) * (comboBox_CPURatioMincE4.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMincE4_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                // The null check keeps the cast from running without a selection; Content.ToString
                // still throws NullReferenceException if the item has no Content.
                if (comboBox_CPURatioMincE4.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMincE4.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratioE4.Value = SL_ratioE4.Minimum;
                SL_ratioE4.Maximum = (CPU_ratio.ratioE4.MAX - CPU_ratio.ratioE4.MIN) / (comboBox_CPURatioMincE4.SelectedIndex + 1);
                // Index 2 sets T_CPU_RatioINCE4 to "3", the step the user sees for E4, and ratioE4
                // then receives 9.
                T_CPU_RatioINCE4.Text = (comboBox_CPURatioMincE4.SelectedIndex + 1).ToString();
                CPU_ratio.ratioE4.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE4.Text) * (comboBox_CPURatioMincE4.SelectedIndex + 1)));
            }
        }
        private void SL_ratioE5_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // E5 slider, gated like E1, with R_sliderCPU_RatioINCE5 passed as the fourth argument
            // to SliderValueChange.
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratioE5.IsMouseOver == true))
            {
                SliderValueChange(ref SL_ratioE5, ref grid_CPU_ratioE5, ref comboBox_CPURatioMincE5, ref R_sliderCPU_RatioINCE5);
                // A product outside the Int32 range makes Convert.ToInt32 throw OverflowException,
                // so SetValue is not reached for ratioE5.
                CPU_ratio.ratioE5.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE5.Text) * (comboBox_CPURatioMincE5.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMincE5_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMincE5.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMincE5.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratioE5.Value = SL_ratioE5.Minimum;
                // Example: a ratioE5 span of 15 with index 2 (step 3) gives a maximum of 5
                // positions.
                SL_ratioE5.Maximum = (CPU_ratio.ratioE5.MAX - CPU_ratio.ratioE5.MIN) / (comboBox_CPURatioMincE5.SelectedIndex + 1);
                T_CPU_RatioINCE5.Text = (comboBox_CPURatioMincE5.SelectedIndex + 1).ToString();
                CPU_ratio.ratioE5.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE5.Text) * (comboBox_CPURatioMincE5.SelectedIndex + 1)));
            }
        }
        private void SL_ratioE6_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratioE6.IsMouseOver == true))
            {
                // E6 follows the same order as E1: SliderValueChange, then read T_CPU_RatioINCE6,
                // then write ratioE6.
                SliderValueChange(ref SL_ratioE6, ref grid_CPU_ratioE6, ref comboBox_CPURatioMincE6, ref R_sliderCPU_RatioINCE6);
                CPU_ratio.ratioE6.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE6.Text) * (comboBox_CPURatioMincE6.SelectedIndex + 1)));
            }
        }
        private void comboBox_CPURatioMincE6_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMincE6.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMincE6.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratioE6.Value = SL_ratioE6.Minimum;
                SL_ratioE6.Maximum = (CPU_ratio.ratioE6.MAX - CPU_ratio.ratioE6.MIN) / (comboBox_CPURatioMincE6.SelectedIndex + 1);
                T_CPU_RatioINCE6.Text = (comboBox_CPURatioMincE6.SelectedIndex + 1).ToString();
                // With index 2, text "3" times step 3 sends 9 to ratioE6.
                CPU_ratio.ratioE6.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE6.Text) * (comboBox_CPURatioMincE6.SelectedIndex + 1)));
            }
        }
        private void SL_ratioE7_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // E7 is skipped during reload even when the pointer is over grid_CPU_ratioE7, so
            // values set while reloading are not pushed back to ratioE7 from here.
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratioE7.IsMouseOver == true))
            {
                SliderValueChange(ref SL_ratioE7, ref grid_CPU_ratioE7, ref comboBox_CPURatioMincE7, ref R_sliderCPU_RatioINCE7);
                CPU_ratio.ratioE7.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE7.Text) * (comboBox_CPURatioMincE7.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMincE7_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMincE7.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMincE7.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratioE7.Value = SL_ratioE7.Minimum;
                // Each E entry has its own MAX and MIN, so E7's slider length at a given step can
                // differ from E6's.
                SL_ratioE7.Maximum = (CPU_ratio.ratioE7.MAX - CPU_ratio.ratioE7.MIN) / (comboBox_CPURatioMincE7.SelectedIndex + 1);
                T_CPU_RatioINCE7.Text = (comboBox_CPURatioMincE7.SelectedIndex + 1).ToString();
                CPU_ratio.ratioE7.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE7.Text) * (comboBox_CPURatioMincE7.SelectedIndex + 1)));
            }
        }
        private void SL_ratioE8_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratioE8.IsMouseOver == true))
            {
                // E8 slider with R_sliderCPU_RatioINCE8 as the fourth argument; the written value
                // is the text box number times the current step.
                SliderValueChange(ref SL_ratioE8, ref grid_CPU_ratioE8, ref comboBox_CPURatioMincE8, ref R_sliderCPU_RatioINCE8);
                CPU_ratio.ratioE8.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE8.Text) * (comboBox_CPURatioMincE8.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMincE8_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMincE8.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMincE8.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratioE8.Value = SL_ratioE8.Minimum;
                // Example: a ratioE8 span of 48 with index 5 (step 6) gives 8 positions, and each
                // position then stands for 6 units.
                SL_ratioE8.Maximum = (CPU_ratio.ratioE8.MAX - CPU_ratio.ratioE8.MIN) / (comboBox_CPURatioMincE8.SelectedIndex + 1);
                T_CPU_RatioINCE8.Text = (comboBox_CPURatioMincE8.SelectedIndex + 1).ToString();
                CPU_ratio.ratioE8.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE8.Text) * (comboBox_CPURatioMincE8.SelectedIndex + 1)));
            }
        }

        private void SL_ratioE9_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratioE9.IsMouseOver == true))
            {
                // E9 slider, gated like E1; text "10" with index 1 (step 2) writes 20 to ratioE9
                // once SliderValueChange has returned.
                SliderValueChange(ref SL_ratioE9, ref grid_CPU_ratioE9, ref comboBox_CPURatioMincE9, ref R_sliderCPU_RatioINCE9);
                CPU_ratio.ratioE9.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE9.Text) * (comboBox_CPURatioMincE9.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMincE9_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMincE9.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMincE9.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratioE9.Value = SL_ratioE9.Minimum;
                SL_ratioE9.Maximum = (CPU_ratio.ratioE9.MAX - CPU_ratio.ratioE9.MIN) / (comboBox_CPURatioMincE9.SelectedIndex + 1);
                // Index 0 puts "1" in T_CPU_RatioINCE9, and ratioE9 receives 1, the smallest value
                // the step path can send.
                T_CPU_RatioINCE9.Text = (comboBox_CPURatioMincE9.SelectedIndex + 1).ToString();
                CPU_ratio.ratioE9.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE9.Text) * (comboBox_CPURatioMincE9.SelectedIndex + 1)));
            }
        }
        private void SL_ratioE10_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratioE10.IsMouseOver == true))
            {
                // E10 slider; a decimal text such as "7.5" with step 1 is rounded by
                // Convert.ToInt32 to 8 before ratioE10 gets it.
                SliderValueChange(ref SL_ratioE10, ref grid_CPU_ratioE10, ref comboBox_CPURatioMincE10, ref R_sliderCPU_RatioINCE10);
                CPU_ratio.ratioE10.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE10.Text) * (comboBox_CPURatioMincE10.SelectedIndex + 1)));
            }
        }
        private void comboBox_CPURatioMincE10_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMincE10.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMincE10.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratioE10.Value = SL_ratioE10.Minimum;
                // A ratioE10 span of 12 with index 3 (step 4) gives a maximum of 3, so the slider
                // has only a few stops at this step.
                SL_ratioE10.Maximum = (CPU_ratio.ratioE10.MAX - CPU_ratio.ratioE10.MIN) / (comboBox_CPURatioMincE10.SelectedIndex + 1);
                T_CPU_RatioINCE10.Text = (comboBox_CPURatioMincE10.SelectedIndex + 1).ToString();
                CPU_ratio.ratioE10.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE10.Text) * (comboBox_CPURatioMincE10.SelectedIndex + 1)));
            }
        }
        private void SL_ratioE11_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratioE11.IsMouseOver == true))
            {
                // E11 slider, gated by ratioSliderAdjevent, reload and grid_CPU_ratioE11, with
                // R_sliderCPU_RatioINCE11 as the fourth argument.
                SliderValueChange(ref SL_ratioE11, ref grid_CPU_ratioE11, ref comboBox_CPURatioMincE11, ref R_sliderCPU_RatioINCE11);
                CPU_ratio.ratioE11.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE11.Text) * (comboBox_CPURatioMincE11.SelectedIndex + 1)));
            }
        }
        private void comboBox_CPURatioMincE11_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMincE11.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMincE11.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                // Resetting SL_ratioE11 raises its ValueChanged handler before the new Maximum is
                // set, so that handler still sees the old range.
                SL_ratioE11.Value = SL_ratioE11.Minimum;
                SL_ratioE11.Maximum = (CPU_ratio.ratioE11.MAX - CPU_ratio.ratioE11.MIN) / (comboBox_CPURatioMincE11.SelectedIndex + 1);
                T_CPU_RatioINCE11.Text = (comboBox_CPURatioMincE11.SelectedIndex + 1).ToString();
                CPU_ratio.ratioE11.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE11.Text) * (comboBox_CPURatioMincE11.SelectedIndex + 1)));
            }
        }
        private void SL_ratioE12_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratioE12.IsMouseOver == true))
            {
                // E12 slider; text "9" with index 2 (step 3) writes 27 to ratioE12, and with index
                // 0 it writes 9.
                SliderValueChange(ref SL_ratioE12, ref grid_CPU_ratioE12, ref comboBox_CPURatioMincE12, ref R_sliderCPU_RatioINCE12);
                CPU_ratio.ratioE12.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE12.Text) * (comboBox_CPURatioMincE12.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMincE12_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMincE12.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMincE12.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratioE12.Value = SL_ratioE12.Minimum;
                SL_ratioE12.Maximum = (CPU_ratio.ratioE12.MAX - CPU_ratio.ratioE12.MIN) / (comboBox_CPURatioMincE12.SelectedIndex + 1);
                // For index 3 the text becomes "4", and ratioE12 then receives 16 from the next
                // line.
                T_CPU_RatioINCE12.Text = (comboBox_CPURatioMincE12.SelectedIndex + 1).ToString();
                CPU_ratio.ratioE12.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE12.Text) * (comboBox_CPURatioMincE12.SelectedIndex + 1)));
            }
        }

        private void SL_ratioE13_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratioE13.IsMouseOver == true))
            {
                // E13 slider; like the others it writes nothing while reload is true or while the
                // pointer is off grid_CPU_ratioE13.
                SliderValueChange(ref SL_ratioE13, ref grid_CPU_ratioE13, ref comboBox_CPURatioMincE13, ref R_sliderCPU_RatioINCE13);
                CPU_ratio.ratioE13.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE13.Text) * (comboBox_CPURatioMincE13.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMincE13_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMincE13.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMincE13.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratioE13.Value = SL_ratioE13.Minimum;
                // Example: a ratioE13 span of 30 with index 4 (step 5) gives 6 positions.
                SL_ratioE13.Maximum = (CPU_ratio.ratioE13.MAX - CPU_ratio.ratioE13.MIN) / (comboBox_CPURatioMincE13.SelectedIndex + 1);
                T_CPU_RatioINCE13.Text = (comboBox_CPURatioMincE13.SelectedIndex + 1).ToString();
                CPU_ratio.ratioE13.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE13.Text) * (comboBox_CPURatioMincE13.SelectedIndex + 1)));
            }
        }
        private void SL_ratioE14_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratioE14.IsMouseOver == true))
            {
                // E14 slider with R_sliderCPU_RatioINCE14 as the fourth argument; non-numeric text
                // in T_CPU_RatioINCE14 throws FormatException on the next line.
                SliderValueChange(ref SL_ratioE14, ref grid_CPU_ratioE14, ref comboBox_CPURatioMincE14, ref R_sliderCPU_RatioINCE14);
                CPU_ratio.ratioE14.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE14.Text) * (comboBox_CPURatioMincE14.SelectedIndex + 1)));
            }
        }
        private void comboBox_CPURatioMincE14_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMincE14.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMincE14.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                // E14 restarts at its minimum on each step change that passes the cbo_Event and
                // reload guards.
                SL_ratioE14.Value = SL_ratioE14.Minimum;
                SL_ratioE14.Maximum = (CPU_ratio.ratioE14.MAX - CPU_ratio.ratioE14.MIN) / (comboBox_CPURatioMincE14.SelectedIndex + 1);
                T_CPU_RatioINCE14.Text = (comboBox_CPURatioMincE14.SelectedIndex + 1).ToString();
                CPU_ratio.ratioE14.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE14.Text) * (comboBox_CPURatioMincE14.SelectedIndex + 1)));
            }
        }

        private void SL_ratioE15_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratioE15.IsMouseOver == true))
            {
                // E15 slider; text "11" with index 0 (step 1) writes 11 to ratioE15, and with
                // index 1 it writes 22.
                SliderValueChange(ref SL_ratioE15, ref grid_CPU_ratioE15, ref comboBox_CPURatioMincE15, ref R_sliderCPU_RatioINCE15);
                CPU_ratio.ratioE15.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE15.Text) * (comboBox_CPURatioMincE15.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMincE15_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMincE15.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMincE15.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratioE15.Value = SL_ratioE15.Minimum;
                // A ratioE15 span of 60 with index 2 (step 3) gives 20 positions.
                SL_ratioE15.Maximum = (CPU_ratio.ratioE15.MAX - CPU_ratio.ratioE15.MIN) / (comboBox_CPURatioMincE15.SelectedIndex + 1);
                T_CPU_RatioINCE15.Text = (comboBox_CPURatioMincE15.SelectedIndex + 1).ToString();
                CPU_ratio.ratioE15.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE15.Text) * (comboBox_CPURatioMincE15.SelectedIndex + 1)));
            }
        }

        private void SL_ratioE16_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratioE16.IsMouseOver == true))
            {
                // E16, the last pair, follows the same guards and call order as E1, with
                // R_sliderCPU_RatioINCE16 as the fourth argument.
                SliderValueChange(ref SL_ratioE16, ref grid_CPU_ratioE16, ref comboBox_CPURatioMincE16, ref R_sliderCPU_RatioINCE16);
                CPU_ratio.ratioE16.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE16.Text) * (comboBox_CPURatioMincE16.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMincE16_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMincE16.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMincE16.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratioE16.Value = SL_ratioE16.Minimum;
                // Example: a ratioE16 span of 24 with index 1 (step 2) gives a maximum of 12.
                SL_ratioE16.Maximum = (CPU_ratio.ratioE16.MAX - CPU_ratio.ratioE16.MIN) / (comboBox_CPURatioMincE16.SelectedIndex + 1);
                T_CPU_RatioINCE16.Text = (comboBox_CPURatioMincE16.SelectedIndex + 1).ToString();
                // Index 1 leaves "2" in T_CPU_RatioINCE16, so ratioE16 receives Convert.ToInt32(2
                // × 2) = 4.
                CPU_ratio.ratioE16.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINCE16.Text) * (comboBox_CPURatioMincE16.SelectedIndex + 1)));
            }
        }
    }
}
