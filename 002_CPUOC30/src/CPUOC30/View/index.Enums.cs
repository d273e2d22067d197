/*
 * Declares the window class with two nested enumerations. Customer repeats the members and order
 * of DCHUModel.Customer, so the numeric values match in both (Standard is 0 and the last member is
 * 6). ModeType numbers the four operating modes 0 to 3 in declaration order.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using CPUOC30.Model;
using CPUOC30.ViewModel;
using Brushes = System.Windows.Media.Brushes;

namespace CPUOC30.View
{
    public partial class index : Window
    {
        public enum Customer
        {
            Standard,
            Braritix,
            SOLRELOR,
            Dorletia,
            Gigabyte,
            MIVOLIX,
            Britedor
        }
        /// <summary>
        /// Mode Type
        /// "quiet" stand for "cool and quiet" mode
        /// "pwrsaving" stand for "power saving" mode
        /// "performance" stand for "performance" mode
        /// "entertainment" stand for "entertainment" mode
        /// </summary>
        public enum ModeType
        {
            quiet,
            pwrsaving,
            performance,
            entertainment
        }
    }
}
