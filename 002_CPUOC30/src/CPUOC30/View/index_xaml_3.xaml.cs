/*
 * Links the VR current-limit slider and its step combo box to CPU_VR. The slider position counts
 * steps; the combo box chooses the step, rescales the slider, resets it to its minimum and pushes
 * a new value.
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
        private void SL_VR_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Acts only on user drags: VRSliderAdjevent must be true, reload false and the pointer
            // over grid_VRlimit, so Value changes made while the pointer is elsewhere are ignored.
            if ((VRSliderAdjevent == true) && (reload == false) && (grid_VRlimit.IsMouseOver == true))
            {
                SliderValueChange(ref SL_VR, ref grid_VRlimit, ref comboBox_CPUVRMinc, ref R_sliderCPU_VRINC);
                CPU_VR.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_VRINC.Text) * (comboBox_CPUVRMinc.SelectedIndex + 1)));
            }
        }
        
        private void comboBox_CPUVRMinc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cbo_Event == true) && (reload == false))
            {
                if (comboBox_CPUVRMinc.SelectedItem != null)
                {
                    ComboBoxItem typeItem = (ComboBoxItem)comboBox_CPUVRMinc.SelectedItem;
                    string value = typeItem.Content.ToString();
                }
                SL_VR.Value = SL_VR.Minimum;
                // Step is SelectedIndex + 1; for example, a CPU_VR span of 60 with index 2 (step
                // 3) gives a maximum of 20 positions.
                SL_VR.Maximum = (CPU_VR.MAX - CPU_VR.MIN) / (comboBox_CPUVRMinc.SelectedIndex + 1);
                T_CPU_VRINC.Text = (comboBox_CPUVRMinc.SelectedIndex + 1).ToString();
                CPU_VR.SetValue(Convert.ToInt32(Convert.ToDouble(T_CPU_VRINC.Text) * (comboBox_CPUVRMinc.SelectedIndex + 1)));
            }
        }
    }
}
