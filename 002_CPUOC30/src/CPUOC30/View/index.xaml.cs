/*
 * Declares part of the index WPF window, holding a point field, an event log field and five
 * integer constants for status codes.
 */
using CPUOC30.Model;
using CPUOC30.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using CommonServiceLocator;
using Microsoft.Win32;
using System.Diagnostics;
using System.Management;
using System.Management.Automation;
using System.Runtime.Remoting.Messaging;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Application = System.Windows.Application;
using CheckBox = System.Windows.Controls.CheckBox;
using ComboBox = System.Windows.Controls.ComboBox;
using Control = System.Windows.Controls.Control;
using Cursors = System.Windows.Input.Cursors;
using Point = System.Windows.Point;

using System.Drawing;
using static System.Net.WebRequestMethods;
using MessageBox = System.Windows.MessageBox;

namespace CPUOC30.View
{
    public partial class index : Window
	{
        #region private

        /// <summary>
        /// The alias at the top makes this the WPF Point with double coordinates, not the
        /// System.Drawing one that is also imported.
        /// </summary>
        private Point point;
        private EventLog outlog;

        private const int FULLSCREEN = 1;
        private const int XTU_NOT_FOUND = -1;
        /// <summary>
        /// XTU_NOT_FOUND and WMI6 both equal -1, and XTU_NOT_RUNNING and WMI122Bit23 both equal -2,
        /// so an int alone cannot tell which pair it came from.
        /// </summary>
        private const int XTU_NOT_RUNNING = -2;
        private const int WMI6 = -1;
        private const int WMI122Bit23 = -2;
        #endregion


    }
}
