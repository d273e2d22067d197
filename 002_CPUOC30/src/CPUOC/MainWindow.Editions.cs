/*
 * Declares the editions the main window can present itself as, as an enum nested in the window
 * class.
 */
using Intel.Overclocking.SDK;
using Intel.Overclocking.SDK.Tuning;
using Microsoft.Win32;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace CPUOC
{
	public partial class MainWindow : Window
	{
		public enum Customer
		{
			/// <summary>
			/// Standard is first, so it has value zero, and an unset Customer field or
			/// default(Customer) means this edition.
			/// </summary>
			Standard,
			Braritix,
			SOLRELOR,
			Dorletia,
			Gigabyte,
			MIVOLIX,
			Britedor
		}
	}
}
