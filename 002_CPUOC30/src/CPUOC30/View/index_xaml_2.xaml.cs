/*
 * Shows or hides the VR panel when the auto checkbox is clicked, and raises the VRSlopeAdjevent
 * flag on each click.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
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
        private void check_VRAuto_Click(object sender, RoutedEventArgs e)
        {
            // Hidden only when the box is unchecked outside a reload; a checked or null IsChecked,
            // or any click during reload, shows SP_VR.
            if ((check_VRAuto.IsChecked == false) && (reload == false))
            {
                SP_VR.Visibility = Visibility.Hidden;
            }
            else
            {
                SP_VR.Visibility = Visibility.Visible;
            }
            VRSlopeAdjevent = true;
        }
    }
}
