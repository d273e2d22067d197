/*
 * Mouse and button handlers for the main window that only forward to shared actions of the partial
 * class. These cover title-bar clicks and left-button drags, the close, window-mode and minimize
 * buttons, the default and save actions, the five tab headers and five CPU focus targets. A tab
 * click first resets the current tab, then activates the clicked tab and passes its sender along.
 * Default and save do nothing while Apps_reload is true.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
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
        private void Apps_2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App_run();
        }
        private void title_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            App_run();
        }
        private void Apps_main_MouseMove(object sender, MouseEventArgs e)
        {
            // Mouse.LeftButton reads the live button state, so moving the pointer without holding
            // the left button does nothing; App_smove runs on each move event while the button is
            // held.
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                App_smove();
            }
        }
        private void Button_Click_Close(object sender, RoutedEventArgs e)
        {
            AppClose();
        }
        private void Button_Click_Window(object sender, RoutedEventArgs e)
        {
            AppWindowMode();
        }
        private void Button_Click_Minimize(object sender, RoutedEventArgs e)
        {
            AppMinimize();
        }
        private void default_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Guarded by Apps_reload: a click while it is true is dropped, not queued for later.
            if (Apps_reload == false) Defalt_action();
        }
        private void save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Same Apps_reload guard as the default action, so save cannot start while a reload is
            // in progress.
            if (Apps_reload == false) Save_action();
        }
        private void CPU_ratio_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Reset_current_Tab comes first so the previous tab is cleared before ratio_Tab sets
            // up the new one; the four other tab handlers keep the same order.
            Reset_current_Tab();
            ratio_Tab(sender, true);
        }
        private void CPU_Voltage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Reset_current_Tab();
            Voltage_Tab(sender, true);
        }
        private void CPU_VR_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Reset_current_Tab();
            CPU_VR_Tab(sender, true);
        }
        private void power_limit_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Reset_current_Tab();
            powerlimit_Tab(sender, true);
        }
        private void cache_ratio_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Reset_current_Tab();
            Cache_Tab(sender, true);
        }
        private void CPU_ratio_0_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The numbered handlers map to labels as follows: 0 to ratio, 1 to VR, 2 to voltage, 3
            // to power limit and 4 to cache.
            focusbutton_CPU(CPU_ratio_LABEL);
        }
        private void CPU_ratio_1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            focusbutton_CPU(CPU_VR_LABEL);
        }
        private void CPU_ratio_2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            focusbutton_CPU(CPU_Voltage_LABEL);
        }
        private void CPU_ratio_3_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            focusbutton_CPU(power_limit_LABEL);
        }
        private void CPU_ratio_4_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            focusbutton_CPU(cache_ratio_LABEL);
        }
    }
}
