/*
 * Connects three undervolt sliders, each with a step combo box and text box, to the same
 * Undervolt_offset object. Every slider move or step change that passes its guards ends in
 * Undervolt_offset.SetValue with the pair's text box number times its step. The override and
 * graphics sliders take their span from CPUAdaptive_MAX and CPUAdaptive_MIN, and the offset slider
 * from Offset_MAX and Offset_MIN. All three sliders share the VRSliderAdjevent flag with the VR
 * slider.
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
        private void SL_CPUoverride_override_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Ignored during reload, when VRSliderAdjevent is false, or when the pointer is
            // outside grid_CPUAdaptive_override; SliderValueChange runs before the text box is
            // read.
            if ((VRSliderAdjevent == true) && (reload == false) && (grid_CPUAdaptive_override.IsMouseOver == true))
            {
                SliderValueChange(ref SL_CPUAdaptive_override, ref grid_CPUAdaptive_override, ref comboBox_CPUAdaptive_override, ref R_sliderCPUAdaptive_override_value);
                Undervolt_offset.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPUAdaptive_overrideINC.Text) * (comboBox_CPUAdaptive_override.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPUoverride_override_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPUAdaptive_override.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPUAdaptive_override.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                // The slider goes back to its minimum on each step change, so the earlier position
                // is dropped; setting Value raises the slider's ValueChanged handler, which still
                // applies its own guards.
                SL_CPUAdaptive_override.Value = SL_CPUAdaptive_override.Minimum;
                SL_CPUAdaptive_override.Maximum = (Undervolt_offset.CPUAdaptive_MAX - Undervolt_offset.CPUAdaptive_MIN) / (comboBox_CPUAdaptive_override.SelectedIndex + 1);
                // The text box shows the step: index 0 gives 1 and index 4 gives 5.
                T_CPUAdaptive_overrideINC.Text = (comboBox_CPUAdaptive_override.SelectedIndex + 1).ToString();
                // With index 1 the text is "2", so SetValue receives Convert.ToInt32(2 × 2) = 4.
                Undervolt_offset.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPUAdaptive_overrideINC.Text) * (comboBox_CPUAdaptive_override.SelectedIndex + 1)));
            }
        }

        private void SL_CPUAdaptive_CPUcache_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Same guards as the override slider, but the pointer test uses
            // grid_CPUAdaptive_offset.
            if ((VRSliderAdjevent == true) && (reload == false) && (grid_CPUAdaptive_offset.IsMouseOver == true))
            {
                SliderValueChange(ref SL_CPUAdaptive_offset, ref grid_CPUAdaptive_offset, ref comboBox_CPUAdaptive_Offset, ref R_sliderCPUAdaptive_offset_value);
                Undervolt_offset.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPUAdaptive_OffsetINC.Text) * (comboBox_CPUAdaptive_Offset.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPUAdaptive_CPUcache_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPUAdaptive_Offset.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPUAdaptive_Offset.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_CPUAdaptive_offset.Value = SL_CPUAdaptive_offset.Minimum;
                // The offset span comes from Offset_MAX and Offset_MIN; for example, a span of 100
                // with index 4 (step 5) gives 20 positions.
                SL_CPUAdaptive_offset.Maximum = (Undervolt_offset.Offset_MAX - Undervolt_offset.Offset_MIN) / (comboBox_CPUAdaptive_Offset.SelectedIndex + 1);
                T_CPUAdaptive_OffsetINC.Text = (comboBox_CPUAdaptive_Offset.SelectedIndex + 1).ToString();
                Undervolt_offset.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPUAdaptive_OffsetINC.Text) * (comboBox_CPUAdaptive_Offset.SelectedIndex + 1)));
            }
        }

        private void SL_CPUAdaptive_Graphics_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if ((VRSliderAdjevent == true) && (reload == false) && (grid_CPUAdaptive_Graphics.IsMouseOver == true))
            {
                SliderValueChange(ref SL_CPUAdaptive_Graphics, ref grid_CPUAdaptive_Graphics, ref comboBox_CPUAdaptive_Graphics, ref R_sliderCPUAdaptive_Graphics_value);
                // Also calls Undervolt_offset.SetValue, the same target the override and offset
                // sliders write to.
                Undervolt_offset.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPUAdaptive_GraphicsINC.Text) * (comboBox_CPUAdaptive_Graphics.SelectedIndex + 1)));
            }
        }

        private void comboBox_CPUAdaptive_Graphics_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPUAdaptive_Graphics.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPUAdaptive_Graphics.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_CPUAdaptive_Graphics.Value = SL_CPUAdaptive_Graphics.Minimum;
                // Uses the CPUAdaptive span, as the override slider does, not the Offset span.
                SL_CPUAdaptive_Graphics.Maximum = (Undervolt_offset.CPUAdaptive_MAX - Undervolt_offset.CPUAdaptive_MIN) / (comboBox_CPUAdaptive_Graphics.SelectedIndex + 1);
                T_CPUAdaptive_GraphicsINC.Text = (comboBox_CPUAdaptive_Graphics.SelectedIndex + 1).ToString();
                Undervolt_offset.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPUAdaptive_GraphicsINC.Text) * (comboBox_CPUAdaptive_Graphics.SelectedIndex + 1)));
            }
        }

    }
}
