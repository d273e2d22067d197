/*
 * Sends the window's Closing event into AppClose, the same call the close button in the partial
 * class makes, so both ways of closing share one exit path.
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
using System.ComponentModel;

namespace CPUOC30.View
{
    /// <summary>
    /// index.xaml 的互動邏輯
    /// </summary>
    public partial class index : Window
    {
        private void mainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs while the window is closing; e.Cancel is not touched here, so the close goes
            // ahead once AppClose returns.
            AppClose();
        }
    }
}
