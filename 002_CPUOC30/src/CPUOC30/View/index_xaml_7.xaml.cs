/*
 * Handles the confirmation dialog for power-mode switching: Cancel hides Apps_DialogBox, and OK
 * switches to the mode held in Change_modeIndex.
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
        private void BTN_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Apps_DialogBox.Visibility = Visibility.Hidden;
        }

        private void BTN_OK_Click(object sender, RoutedEventArgs e)
        {
            // Uses Change_modeIndex as it stands when OK is pressed; this handler does not hide
            // the dialog itself.
            SwitchPowerMode(Change_modeIndex);
        }
    }
}
