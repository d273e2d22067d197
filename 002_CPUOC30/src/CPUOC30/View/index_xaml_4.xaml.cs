/*
 * Wires ten per-core ratio sliders, ratio1 to ratio10, into the matching CPU_ratio entries,
 * pairing each with a step combo box and a text box. Every pair follows one pattern. A step change
 * resets the slider to its minimum, sets its maximum to the entry's MAX − MIN divided by the step
 * (SelectedIndex + 1), writes the step into the text box and pushes a value. A permitted slider
 * move calls SliderValueChange and then pushes the text box number times the step. Both paths do
 * nothing while reload is true; slider moves also need ratioSliderAdjevent and the pointer over
 * their grid.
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
        private void SL_ratio1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // ratioSliderAdjevent gates all ten ratio sliders together; the IsMouseOver test on
            // grid_CPU_ratio1 means a Value set while the pointer is elsewhere does not reach
            // CPU_ratio.ratio1.
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratio1.IsMouseOver == true))
            {
                // SliderValueChange receives the slider, its grid, its combo box and
                // R_sliderCPU_RatioINC1 by ref, and runs before T_CPU_RatioINC1 is read.
                SliderValueChange(ref SL_ratio1, ref grid_CPU_ratio1, ref comboBox_CPURatioMinc1, ref R_sliderCPU_RatioINC1);
                // Example: text "36" with index 0 (step 1) sends SetValue(36); the same text with
                // index 1 (step 2) sends 72.
                CPU_ratio.ratio1.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC1.Text) * (comboBox_CPURatioMinc1.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMinc1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                // This cast throws InvalidCastException if the selected item is not a
                // ComboBoxItem, and then the slider is not touched.
                if (comboBox_CPURatioMinc1.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMinc1.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                // Setting Value here raises SL_ratio1_ValueChanged; that handler's own guards
                // decide whether ratio1 is written from it.
                SL_ratio1.Value = SL_ratio1.Minimum;
                // The slider counts steps, not ratio units: a span of 40 with index 1 (step 2)
                // gives a maximum of 20.
                SL_ratio1.Maximum = (CPU_ratio.ratio1.MAX - CPU_ratio.ratio1.MIN) / (comboBox_CPURatioMinc1.SelectedIndex + 1);
                T_CPU_RatioINC1.Text = (comboBox_CPURatioMinc1.SelectedIndex + 1).ToString();
                // The text now holds the step itself, so with index 2 the call is
                // SetValue(Convert.ToInt32(3 × 3)), which is SetValue(9).
                CPU_ratio.ratio1.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC1.Text) * (comboBox_CPURatioMinc1.SelectedIndex + 1)));
            }
        }

        private void SL_ratio2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Core 2 follows the core 1 rules, with the pointer test on grid_CPU_ratio2 and the
            // result sent only to CPU_ratio.ratio2.
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratio2.IsMouseOver == true))
            {
                SliderValueChange(ref SL_ratio2, ref grid_CPU_ratio2, ref comboBox_CPURatioMinc2, ref R_sliderCPU_RatioINC2);
                CPU_ratio.ratio2.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC2.Text) * (comboBox_CPURatioMinc2.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMinc2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // No pointer test here: any selection change outside reload, with cbo_Event true,
            // rescales SL_ratio2 and writes ratio2.
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMinc2.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMinc2.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratio2.Value = SL_ratio2.Minimum;
                // Index 3 (step 4) turns a span of 48 into 12 positions; index 0 keeps one
                // position per unit.
                SL_ratio2.Maximum = (CPU_ratio.ratio2.MAX - CPU_ratio.ratio2.MIN) / (comboBox_CPURatioMinc2.SelectedIndex + 1);
                T_CPU_RatioINC2.Text = (comboBox_CPURatioMinc2.SelectedIndex + 1).ToString();
                CPU_ratio.ratio2.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC2.Text) * (comboBox_CPURatioMinc2.SelectedIndex + 1)));
            }
        }

        private void SL_ratio3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Skipped while reload is true even when the pointer is over grid_CPU_ratio3, so
            // values loaded during a reload are not pushed to ratio3 through this path.
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratio3.IsMouseOver == true))
            {
                SliderValueChange(ref SL_ratio3, ref grid_CPU_ratio3, ref comboBox_CPURatioMinc3, ref R_sliderCPU_RatioINC3);
                // Convert.ToInt32 rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4; a
                // product outside the Int32 range throws OverflowException.
                CPU_ratio.ratio3.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC3.Text) * (comboBox_CPURatioMinc3.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMinc3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMinc3.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMinc3.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                // The core 3 step change keeps the core 1 order: reset, rescale, show the step,
                // then write ratio3 once.
                SL_ratio3.Value = SL_ratio3.Minimum;
                SL_ratio3.Maximum = (CPU_ratio.ratio3.MAX - CPU_ratio.ratio3.MIN) / (comboBox_CPURatioMinc3.SelectedIndex + 1);
                T_CPU_RatioINC3.Text = (comboBox_CPURatioMinc3.SelectedIndex + 1).ToString();
                CPU_ratio.ratio3.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC3.Text) * (comboBox_CPURatioMinc3.SelectedIndex + 1)));
            }
        }

        private void SL_ratio4_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Core 4 slider, gated like the others by ratioSliderAdjevent, reload and
            // grid_CPU_ratio4, with R_sliderCPU_RatioINC4 as the fourth argument.
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratio4.IsMouseOver == true))
            {
                SliderValueChange(ref SL_ratio4, ref grid_CPU_ratio4, ref comboBox_CPURatioMinc4, ref R_sliderCPU_RatioINC4);
                CPU_ratio.ratio4.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC4.Text) * (comboBox_CPURatioMinc4.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMinc4_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMinc4.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMinc4.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratio4.Value = SL_ratio4.Minimum;
                // Example: a ratio4 span of 30 with index 2 (step 3) gives a maximum of 10 slider
                // positions.
                SL_ratio4.Maximum = (CPU_ratio.ratio4.MAX - CPU_ratio.ratio4.MIN) / (comboBox_CPURatioMinc4.SelectedIndex + 1);
                T_CPU_RatioINC4.Text = (comboBox_CPURatioMinc4.SelectedIndex + 1).ToString();
                CPU_ratio.ratio4.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC4.Text) * (comboBox_CPURatioMinc4.SelectedIndex + 1)));
            }
        }

        private void SL_ratio5_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Core 5 passes R_sliderCPU_RatioINC12 as the fourth argument to SliderValueChange,
            // while the number read afterwards comes from T_CPU_RatioINC5.
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratio5.IsMouseOver == true))
            {
                SliderValueChange(ref SL_ratio5, ref grid_CPU_ratio5, ref comboBox_CPURatioMinc5, ref R_sliderCPU_RatioINC12);
                CPU_ratio.ratio5.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC5.Text) * (comboBox_CPURatioMinc5.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMinc5_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMinc5.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMinc5.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                // The previous position is dropped on each step change that passes the guards;
                // after this line SL_ratio5 starts again at its minimum.
                SL_ratio5.Value = SL_ratio5.Minimum;
                SL_ratio5.Maximum = (CPU_ratio.ratio5.MAX - CPU_ratio.ratio5.MIN) / (comboBox_CPURatioMinc5.SelectedIndex + 1);
                T_CPU_RatioINC5.Text = (comboBox_CPURatioMinc5.SelectedIndex + 1).ToString();
                CPU_ratio.ratio5.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC5.Text) * (comboBox_CPURatioMinc5.SelectedIndex + 1)));
            }
        }

        private void SL_ratio6_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Core 6 passes R_sliderCPU_RatioINC13 as the fourth argument; the value still comes
            // from T_CPU_RatioINC6 and goes to ratio6.
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratio6.IsMouseOver == true))
            {
                SliderValueChange(ref SL_ratio6, ref grid_CPU_ratio6, ref comboBox_CPURatioMinc6, ref R_sliderCPU_RatioINC13);
                CPU_ratio.ratio6.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC6.Text) * (comboBox_CPURatioMinc6.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMinc6_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMinc6.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMinc6.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratio6.Value = SL_ratio6.Minimum;
                SL_ratio6.Maximum = (CPU_ratio.ratio6.MAX - CPU_ratio.ratio6.MIN) / (comboBox_CPURatioMinc6.SelectedIndex + 1);
                // For index 4 the text becomes "5", the step shown to the user for core 6.
                T_CPU_RatioINC6.Text = (comboBox_CPURatioMinc6.SelectedIndex + 1).ToString();
                CPU_ratio.ratio6.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC6.Text) * (comboBox_CPURatioMinc6.SelectedIndex + 1)));
            }
        }

        private void SL_ratio7_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Core 7 passes R_sliderCPU_RatioINC14 as the fourth argument, then writes
            // CPU_ratio.ratio7.
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratio7.IsMouseOver == true))
            {
                SliderValueChange(ref SL_ratio7, ref grid_CPU_ratio7, ref comboBox_CPURatioMinc7, ref R_sliderCPU_RatioINC14);
                CPU_ratio.ratio7.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC7.Text) * (comboBox_CPURatioMinc7.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMinc7_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMinc7.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMinc7.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratio7.Value = SL_ratio7.Minimum;
                SL_ratio7.Maximum = (CPU_ratio.ratio7.MAX - CPU_ratio.ratio7.MIN) / (comboBox_CPURatioMinc7.SelectedIndex + 1);
                T_CPU_RatioINC7.Text = (comboBox_CPURatioMinc7.SelectedIndex + 1).ToString();
                // Index 1 makes the text "2", which sends SetValue(4) to ratio7.
                CPU_ratio.ratio7.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC7.Text) * (comboBox_CPURatioMinc7.SelectedIndex + 1)));
            }
        }

        private void SL_ratio8_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Core 8 passes R_sliderCPU_RatioINC15 as the fourth argument, then writes
            // CPU_ratio.ratio8.
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratio8.IsMouseOver == true))
            {
                SliderValueChange(ref SL_ratio8, ref grid_CPU_ratio8, ref comboBox_CPURatioMinc8, ref R_sliderCPU_RatioINC15);
                CPU_ratio.ratio8.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC8.Text) * (comboBox_CPURatioMinc8.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMinc8_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMinc8.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMinc8.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratio8.Value = SL_ratio8.Minimum;
                // The maximum comes from ratio8's own MAX and MIN, so cores can have different
                // slider lengths at the same step.
                SL_ratio8.Maximum = (CPU_ratio.ratio8.MAX - CPU_ratio.ratio8.MIN) / (comboBox_CPURatioMinc8.SelectedIndex + 1);
                T_CPU_RatioINC8.Text = (comboBox_CPURatioMinc8.SelectedIndex + 1).ToString();
                CPU_ratio.ratio8.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC8.Text) * (comboBox_CPURatioMinc8.SelectedIndex + 1)));
            }
        }

        private void SL_ratio9_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Core 9 passes R_sliderCPU_RatioINC16 as the fourth argument, then writes
            // CPU_ratio.ratio9.
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratio9.IsMouseOver == true))
            {
                SliderValueChange(ref SL_ratio9, ref grid_CPU_ratio9, ref comboBox_CPURatioMinc9, ref R_sliderCPU_RatioINC16);
                CPU_ratio.ratio9.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC9.Text) * (comboBox_CPURatioMinc9.SelectedIndex + 1)));
            }
        }
        private void comboBox_CPURatioMinc9_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // For the core 9 step change with cbo_Event false, the combo box changes but the
            // slider, text box and ratio9 keep their old state.
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMinc9.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMinc9.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratio9.Value = SL_ratio9.Minimum;
                SL_ratio9.Maximum = (CPU_ratio.ratio9.MAX - CPU_ratio.ratio9.MIN) / (comboBox_CPURatioMinc9.SelectedIndex + 1);
                T_CPU_RatioINC9.Text = (comboBox_CPURatioMinc9.SelectedIndex + 1).ToString();
                CPU_ratio.ratio9.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC9.Text) * (comboBox_CPURatioMinc9.SelectedIndex + 1)));
            }
        }

        private void SL_ratio10_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Core 10 passes R_sliderCPU_RatioINC17 as the fourth argument, then writes
            // CPU_ratio.ratio10.
            if ((ratioSliderAdjevent == true) && (reload == false) && (grid_CPU_ratio10.IsMouseOver == true))
            {
                SliderValueChange(ref SL_ratio10, ref grid_CPU_ratio10, ref comboBox_CPURatioMinc10, ref R_sliderCPU_RatioINC17);
                CPU_ratio.ratio10.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC10.Text) * (comboBox_CPURatioMinc10.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPURatioMinc10_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPURatioMinc10.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPURatioMinc10.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_ratio10.Value = SL_ratio10.Minimum;
                // Example: a ratio10 span of 25 with index 4 (step 5) gives a maximum of 5.
                SL_ratio10.Maximum = (CPU_ratio.ratio10.MAX - CPU_ratio.ratio10.MIN) / (comboBox_CPURatioMinc10.SelectedIndex + 1);
                T_CPU_RatioINC10.Text = (comboBox_CPURatioMinc10.SelectedIndex + 1).ToString();
                // This is the last write of the step path: for index 4, text "5" times step 5
                // sends 25 to ratio10.
                CPU_ratio.ratio10.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_RatioINC10.Text) * (comboBox_CPURatioMinc10.SelectedIndex + 1)));
            }
        }
    }
}
