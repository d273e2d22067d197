/*
 * Links three power-limit sliders, PL1, PLTime and PL2, to CPU_powerlimit1, CPU_powerlimitTime and
 * CPU_powerlimit2, pairing each with a step combo box and a text box. The pattern matches the
 * ratio sliders, but PLSliderAdjevent gates the slider moves, and R_sliderCPU_RatioINC6, 7 and 8
 * go to SliderValueChange. Each text box, T_CPU_PL1, T_CPU_PLT and T_CPU_PL2, shows the step and
 * also supplies the number multiplied by it.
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
        private void SL_powerlimit1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // PLSliderAdjevent gates these three sliders; reload must also be false and the
            // pointer over grid_CPU_PL1.
            if ((PLSliderAdjevent == true) && (reload == false) && (grid_CPU_PL1.IsMouseOver == true))
            {
                SliderValueChange(ref SL_powerlimit1, ref grid_CPU_PL1, ref comboBox_CPUPL1Minc, ref R_sliderCPU_RatioINC6);
                // Example: text "5" with index 3 (step 4) sends Convert.ToInt32(20) = 20 to
                // CPU_powerlimit1.
                CPU_powerlimit.CPU_powerlimit1.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_PL1.Text) * (comboBox_CPUPL1Minc.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPUPL1Minc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPUPL1Minc.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPUPL1Minc.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                // Resetting to the minimum raises SL_powerlimit1_ValueChanged, which applies its
                // own guards before anything is written.
                SL_powerlimit1.Value = SL_powerlimit1.Minimum;
                // The slider counts steps: a span of 200 with index 1 (step 2) gives 100
                // positions.
                SL_powerlimit1.Maximum = (CPU_powerlimit.CPU_powerlimit1.MAX - CPU_powerlimit.CPU_powerlimit1.MIN) / (comboBox_CPUPL1Minc.SelectedIndex + 1);
                T_CPU_PL1.Text = (comboBox_CPUPL1Minc.SelectedIndex + 1).ToString();
                CPU_powerlimit.CPU_powerlimit1.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_PL1.Text) * (comboBox_CPUPL1Minc.SelectedIndex + 1)));
            }
        }

        private void SL_powerlimitTime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Same gate as PL1, but the pointer test uses grid_CPU_PLTime and the value goes to
            // CPU_powerlimitTime.
            if ((PLSliderAdjevent == true) && (reload == false) && (grid_CPU_PLTime.IsMouseOver == true))
            {
                SliderValueChange(ref SL_powerlimitTime, ref grid_CPU_PLTime, ref comboBox_CPUPLTMinc, ref R_sliderCPU_RatioINC7);
                CPU_powerlimit.CPU_powerlimitTime.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_PLT.Text) * (comboBox_CPUPLTMinc.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPUPLTMinc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPUPLTMinc.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPUPLTMinc.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_powerlimitTime.Value = SL_powerlimitTime.Minimum;
                // The time slider's range comes from CPU_powerlimitTime's own MAX and MIN, divided
                // by the chosen step.
                SL_powerlimitTime.Maximum = (CPU_powerlimit.CPU_powerlimitTime.MAX - CPU_powerlimit.CPU_powerlimitTime.MIN) / (comboBox_CPUPLTMinc.SelectedIndex + 1);
                T_CPU_PLT.Text = (comboBox_CPUPLTMinc.SelectedIndex + 1).ToString();
                CPU_powerlimit.CPU_powerlimitTime.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_PLT.Text) * (comboBox_CPUPLTMinc.SelectedIndex + 1)));
            }
        }
        private void SL_powerlimit2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if ((PLSliderAdjevent == true) && (reload == false) && (grid_CPU_PL2.IsMouseOver == true))
            {
                SliderValueChange(ref SL_powerlimit2, ref grid_CPU_PL2, ref comboBox_CPUPL2Minc, ref R_sliderCPU_RatioINC8);
                CPU_powerlimit.CPU_powerlimit2.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_PL2.Text) * (comboBox_CPUPL2Minc.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPUPL2Minc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPUPL2Minc.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPUPL2Minc.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_powerlimit2.Value = SL_powerlimit2.Minimum;
                SL_powerlimit2.Maximum = (CPU_powerlimit.CPU_powerlimit2.MAX - CPU_powerlimit.CPU_powerlimit2.MIN) / (comboBox_CPUPL2Minc.SelectedIndex + 1);
                T_CPU_PL2.Text = (comboBox_CPUPL2Minc.SelectedIndex + 1).ToString();
                // With index 0 the text becomes "1" and CPU_powerlimit2 receives 1; with index 2
                // it receives 9.
                CPU_powerlimit.CPU_powerlimit2.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_PL2.Text) * (comboBox_CPUPL2Minc.SelectedIndex + 1)));
            }
        }

    }
}
