/*
 * Builds the main window: the XAML tree is loaded first, then the combo boxes are filled.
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
        public index()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the named controls that
            // InitialComboBox works on.
            InitialComboBox();
        }
    }
}
