/*
 * Builds the tuning window and keeps its controls in step with the view model held in DataContext,
 * which every refresh reads from. The constructor runs three checks, assigns the view model and
 * subscribes to power-line changes and to entries written to an event log. It then starts a
 * background worker whose completion fills the controls from the view model and starts the
 * one-second timer. Event log entries are moved onto the dispatcher and can reload the language,
 * switch power mode or refill the limit, voltage and ratio controls. On battery the tuning panels
 * are hidden, the save and default buttons are disabled, and the icons and labels are greyed out
 * with arrow cursors.
 */
using CPUOC30.Model;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using CommonServiceLocator;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Dynamic;
using System.Linq;
using System.Management.Automation;
using System.Runtime.InteropServices.ComTypes;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ListView;
using Cursors = System.Windows.Input.Cursors;

namespace CPUOC30.View
{
    /// <summary>
    /// index.xaml 的互動邏輯
    /// </summary>
    public partial class index : Window
    {
        /// <summary>
        /// Ticks every second, but only once the worker's completion has attached
        /// UpdatePerSecond_Tick and started it; before that it never fires.
        /// </summary>
        DispatcherTimer UpdatePerSecond_timer = new DispatcherTimer();
        private int OLD_CPU_clock = 0;
        int Current_CPU_clock_offset = 0;

        private float rateW = 0;
        private float rateH = 0;
        /// <summary>
        /// Window size as declared in XAML, read right after InitializeComponent and before any
        /// other layout change in this class.
        /// </summary>
        private double _dbRawWidth = 0;
        private double _dbRawHeight = 0;
        private double maxW = 1920;
        private double maxH = 1080;

        private bool isWindowsFullscreen = false;
        /// <summary>
        /// Stays false until the first fill of the controls has finished; while it is false, log
        /// entries that ask for a refill are ignored, so they cannot touch controls mid-fill.
        /// </summary>
        private bool IsInitFinished = false;

        private int powerMode = -1;


        /// <summary>
        /// Setup runs in a fixed order: the checks, the view model, the window content, then event
        /// hooks, with the first data fill deferred to a background worker's completion.
        /// </summary>
        public index()
        {
            // Each failed check returns before InitializeComponent, so the named controls are
            // never created and no event hook or worker is set up.
            if (!CheckPlatformCompatibility())
            {
                return;
            }

            // The view model is assigned before the remaining two checks, so it exists even when
            // one of them ends construction early.
            DataContext = new ViewModel.IndexViewModel();

            if (!IsSupportCPUOC())
                return;

            if (!CheckXTUServiceStatus())
                return;

            InitializeComponent();

            _dbRawWidth = this.Width;
            _dbRawHeight = this.Height;

            CheckFullScreen();
            LoadMultiLang();

            // A static event holds a reference to this window for as long as the handler stays
            // subscribed.
            Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
            
            InitialOutLogEvent();
            
            // set background worker
            var worker = new BackgroundWorker();
            // The pool-thread part only clears the flag and writes a log line; all real work
            // happens in the completion handler.
            worker.DoWork += (s, o) =>
            {
                IsInitFinished = false;

                DebugLog.WriteDbgLog2Inlog("cpuoc_bg_104");
            };
            // RunWorkerCompleted is raised through the synchronization context that was current
            // when RunWorkerAsync was called. Initial must run before UpdateMainUI, because
            // UpdateMainUI reads the values and lists that Initial prepares.
            worker.RunWorkerCompleted += (s, args) =>
            {
                ((ViewModel.IndexViewModel)DataContext).Initial();
                UpdateMainUI();

                // turn on 1 second timer
                UpdatePerSecond_timer.Interval = TimeSpan.FromSeconds(1);
                // The Tick handler is attached once, because this completion runs once for the
                // single worker; Stop followed by Start restarts the interval from now.
                UpdatePerSecond_timer.Tick += UpdatePerSecond_Tick;
                UpdatePerSecond_timer.Stop();
                UpdatePerSecond_timer.Start();


                //Close Driver Load Screen
                DebugLog.WriteDbgLog2Inlog("Close_Loading");

                // Set last, so a refill requested by a log entry during the first fill is dropped
                // rather than interleaved with it.
                IsInitFinished = true;
            };

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Binds an EventLog object to a fixed source and log name and listens for new entries on
        /// it.
        /// </summary>
        private void InitialOutLogEvent()
        {
            outlog = new EventLog();
            
            try
            {
                outlog.Source = @"PowerBiosServerSource";
                outlog.Log = @"OutLog";
            }
            catch (Exception ex)
            {
                outlog.WriteEntry(ex.Message);
            }

            outlog.EntryWritten += outlog_EntryWritten;
            // EntryWritten fires only after EnableRaisingEvents is true; the handler is attached
            // first so no entry raised right after enabling is missed.
            outlog.EnableRaisingEvents = true;
        }

        /// <summary>
        /// EntryWritten is not raised on the UI thread, so all control updates for the entry are
        /// queued onto the dispatcher from the worker's completion, at Normal priority.
        /// </summary>
        void outlog_EntryWritten(object sender, EntryWrittenEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (s, o) =>
            {
                if (e.Entry.Message.Contains("clevofnkey^202") || e.Entry.Message.Contains("Set PowerMode:"))
                {
                }
                else if (e.Entry.Message.Contains("107 Done") || e.Entry.Message.Contains("108 Done")
                        || e.Entry.Message.Contains("10a Done") || e.Entry.Message.Contains("10b Done"))
                {
                }
            };
            worker.RunWorkerCompleted += (s, args) =>
            {
                // access for UI component
                this.Dispatcher.BeginInvoke(
                new Action(() =>
                {
                    // The branches are tested in order and the first match wins; an entry whose
                    // text matches markers of more than one branch runs only the earliest branch.
                    if (e.Entry.Message.Contains("clevofnkey^202") || e.Entry.Message.Contains("Set PowerMode:"))
                    {
                        //## switch power mode
                        SwitchPowerMode();
                    }
                    else if (e.Entry.Message.Contains("clevofnkey^102"))
                    {
                        // A language reload is followed by SwitchPowerMode, so that call runs
                        // after LoadMultiLang has finished.
                        DebugLog.WriteDbgLog2Outlog("CPUOC, Reload UI for language");                        
                        LoadMultiLang();
                        SwitchPowerMode();
                    }
                    else if (e.Entry.Message.Contains("107 Done") || e.Entry.Message.Contains("108 Done")
                        || e.Entry.Message.Contains("10a Done") || e.Entry.Message.Contains("10b Done"))
                    {
                        // Refill requests that arrive before the first fill is complete are
                        // dropped; the InvalidateVisual below is skipped as well, because the
                        // return leaves the whole action.
                        if (!IsInitFinished)
                            return;

                        // Only the limit, voltage and ratio controls are refilled here, not the
                        // turbo boxes or the scale lists that UpdateMainUI also sets.
                        DebugLog.WriteDbgLog2Outlog("CPUOC, Re-UpdateMainUI");
                        ////## Update undeervolting
                        UpdateUI_XTUInfo();
                    }
                    // Runs for every entry that reaches this point, including entries that match
                    // no branch.
                    this.InvalidateVisual();


                }), System.Windows.Threading.DispatcherPriority.Normal);
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Only StatusChange is handled, and Suspend and Resume are ignored. On mains power the
        /// mode is switched; an Unknown line status changes nothing. The offline branch repeats
        /// CheckPowerStatus step for step, so a change to one should be made in both.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode == PowerModes.StatusChange)
            {
                if (SystemInformation.PowerStatus.PowerLineStatus == System.Windows.Forms.PowerLineStatus.Online)
                {
                    SwitchPowerMode();
                }
                else if (SystemInformation.PowerStatus.PowerLineStatus == System.Windows.Forms.PowerLineStatus.Offline)
                {
                    BitmapImage greyImage = null;
                    // The mode label shows the translated "_PlugInPower" text in place of a mode
                    // name.
                    current_power_mode_LABEL.Content = ((ViewModel.IndexViewModel)DataContext).TranslationLanguage("_PlugInPower");                    
                    switch_power_mode_description_LABEL.Visibility = Visibility.Hidden;
                    // The four tuning panels are hidden and the description panel takes their
                    // place.
                    Apps_CPU_VR_Limit.Visibility = Visibility.Hidden;
                    Apps_CPU_Voltage.Visibility = Visibility.Hidden;
                    Apps_CPU_Ratio_Override.Visibility = Visibility.Hidden;
                    Apps_Power_Limit.Visibility = Visibility.Hidden;
                    Apps_PowerMode_Description.Visibility = Visibility.Visible;

                    // Both buttons are disabled so that nothing can be saved or reset while on
                    // battery.
                    SetSaveBtnEnable(false);
                    SetDefaultBtnEnable(false);

                    // Each icon is set back to its normal-state image and given an arrow cursor,
                    // so it no longer looks clickable.
                    greyImage = new BitmapImage(new Uri("../Assets/btn_cpu_ratio_override_normal.png", UriKind.Relative));
                    CPU_ratio_IMAGE.Source = greyImage;
                    CPU_ratio_IMAGE.Cursor = Cursors.Arrow;
                    
                    greyImage = new BitmapImage(new Uri("../Assets/btn_cache_ratio_override_normal.png", UriKind.Relative));
                    cache_ratio_IMAGE.Source = greyImage;
                    cache_ratio_IMAGE.Cursor = Cursors.Arrow;

                    greyImage = new BitmapImage(new Uri("../Assets/btn_cpu_voltage_normal.png", UriKind.Relative));
                    CPU_Voltage_IMAGE.Source = greyImage;
                    CPU_Voltage_IMAGE.Cursor = Cursors.Arrow;

                    greyImage = new BitmapImage(new Uri("../Assets/btn_cpu_vr_limit_normal.png", UriKind.Relative));
                    CPU_VR_IMAGE.Source = greyImage;
                    CPU_VR_IMAGE.Cursor = Cursors.Arrow;

                    greyImage = new BitmapImage(new Uri("../Assets/btn_power_limit_normal.png", UriKind.Relative));
                    power_limit_IMAGE.Source = greyImage;
                    power_limit_IMAGE.Cursor = Cursors.Arrow;

                    // ARGB 255,102,102,102 is an opaque mid-grey, applied to each of the five
                    // labels.
                    power_limit_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    power_limit_LABEL.Cursor = Cursors.Arrow;

                    CPU_VR_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    CPU_VR_LABEL.Cursor = Cursors.Arrow;

                    CPU_Voltage_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    CPU_Voltage_LABEL.Cursor = Cursors.Arrow;

                    cache_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    cache_ratio_LABEL.Cursor = Cursors.Arrow;

                    CPU_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    CPU_ratio_LABEL.Cursor = Cursors.Arrow;

                }
            }
        }

        /// <summary>
        /// Fills the whole window from the view model in this order: power mode, turbo boxes,
        /// per-second values, scale lists, the limit, voltage and ratio values, the save button
        /// state, and finally a power-line check.
        /// </summary>
        void UpdateMainUI()
        {
            SwitchPowerMode();

            // update CPU Turbo
            if (((ViewModel.IndexViewModel)DataContext).Turbo_Min < 0)
            {
                // A negative minimum is shown as "0"; for example, -1 displays as 0.
                CPU_TurboMin_TEXTBOX.Text = "0";
            }
            else
            {
                CPU_TurboMin_TEXTBOX.Text = ((ViewModel.IndexViewModel)DataContext).Turbo_Min.ToString();
            }

            if (((ViewModel.IndexViewModel)DataContext).Turbo_Max == 0)
            {
                // A maximum of exactly zero is shown as "N/A" instead of 0.
                CPU_TurboMax_TEXTBOX.Text = "N/A";
            }
            else
            {
                CPU_TurboMax_TEXTBOX.Text = ((ViewModel.IndexViewModel)DataContext).Turbo_Max.ToString();
            }

            // update value per seconds
            UpdateUI_PerCesond();

            // update datalist in listbox
            UpdateUI_ScaleDataList();

            // update values                        
            UpdateUI_XTUInfo();

            // disable save BTN, then user input any, enable save BTN
            SetSaveBtnEnable(false);

            // Runs last so that, on battery, its greyed-out state overrides the panels and buttons
            // that the steps above may have shown or enabled.
            CheckPowerStatus();
        }
        
        /// <summary>
        /// Applies the same mains or battery handling as the power-mode event, but reads the
        /// current line status directly; it does not need an event to trigger it.
        /// </summary>
        void CheckPowerStatus()
        {
            if (SystemInformation.PowerStatus.PowerLineStatus == System.Windows.Forms.PowerLineStatus.Online)
            {
                SwitchPowerMode();
            }
            else if (SystemInformation.PowerStatus.PowerLineStatus == System.Windows.Forms.PowerLineStatus.Offline)
            {
                BitmapImage greyImage = null;
                // Same translated prompt as in the event handler, shown in place of a mode name.
                current_power_mode_LABEL.Content = ((ViewModel.IndexViewModel)DataContext).TranslationLanguage("_PlugInPower");                
                switch_power_mode_description_LABEL.Visibility = Visibility.Hidden;
                Apps_CPU_VR_Limit.Visibility = Visibility.Hidden;
                Apps_CPU_Voltage.Visibility = Visibility.Hidden;
                Apps_CPU_Ratio_Override.Visibility = Visibility.Hidden;
                Apps_Power_Limit.Visibility = Visibility.Hidden;
                Apps_PowerMode_Description.Visibility = Visibility.Visible;

                // Disabling both buttons here keeps the battery state consistent with the event
                // handler's offline branch.
                SetSaveBtnEnable(false);
                SetDefaultBtnEnable(false);

                greyImage = new BitmapImage(new Uri("../Assets/btn_cpu_ratio_override_normal.png", UriKind.Relative));
                CPU_ratio_IMAGE.Source = greyImage;
                CPU_ratio_IMAGE.Cursor = Cursors.Arrow;

                greyImage = new BitmapImage(new Uri("../Assets/btn_cache_ratio_override_normal.png", UriKind.Relative));
                cache_ratio_IMAGE.Source = greyImage;
                cache_ratio_IMAGE.Cursor = Cursors.Arrow;

                greyImage = new BitmapImage(new Uri("../Assets/btn_cpu_voltage_normal.png", UriKind.Relative));
                CPU_Voltage_IMAGE.Source = greyImage;
                CPU_Voltage_IMAGE.Cursor = Cursors.Arrow;

                greyImage = new BitmapImage(new Uri("../Assets/btn_cpu_vr_limit_normal.png", UriKind.Relative));
                CPU_VR_IMAGE.Source = greyImage;
                CPU_VR_IMAGE.Cursor = Cursors.Arrow;

                greyImage = new BitmapImage(new Uri("../Assets/btn_power_limit_normal.png", UriKind.Relative));
                power_limit_IMAGE.Source = greyImage;
                power_limit_IMAGE.Cursor = Cursors.Arrow;

                // Same opaque grey, 102,102,102, as in the event handler.
                power_limit_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                power_limit_LABEL.Cursor = Cursors.Arrow;

                CPU_VR_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                CPU_VR_LABEL.Cursor = Cursors.Arrow;

                CPU_Voltage_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                CPU_Voltage_LABEL.Cursor = Cursors.Arrow;

                cache_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                cache_ratio_LABEL.Cursor = Cursors.Arrow;

                CPU_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                CPU_ratio_LABEL.Cursor = Cursors.Arrow;

            }
        }

        /// <summary>
        /// Selects each combo box entry by equality with a value taken from the view model, so each
        /// box's bound list must hold items equal to those values. It also hides or removes the
        /// voltage and ratio rows that do not apply. Ratio rows removed here are never added back
        /// by this method.
        /// </summary>
        void UpdateUI_XTUInfo()
        {
            // update values
            decimal value = ((ViewModel.IndexViewModel)DataContext).PL1;
            // Decimal values are compared by value when boxed, so 45.0 and 45 select the same list
            // item.
            comboBox_CPUPL1Minc.SelectedItem = value;
            
            value = ((ViewModel.IndexViewModel)DataContext).PL2;
            comboBox_CPUPL2Minc.SelectedItem = value;

            value = (decimal)((ViewModel.IndexViewModel)DataContext).PL_Time;

            // fixed for PL Time > maximun
            if (value > ((ViewModel.IndexViewModel)DataContext).PLTimeDataList[((ViewModel.IndexViewModel)DataContext).PLTimeDataList.Count - 1])
            {
                value = ((ViewModel.IndexViewModel)DataContext).PLTimeDataList[((ViewModel.IndexViewModel)DataContext).PLTimeDataList.Count - 1];
            }
            comboBox_CPUPLTMinc.SelectedItem = value;

            value = ((ViewModel.IndexViewModel)DataContext).CPU_VR;
            // fixed for VR auto
            if (((ViewModel.IndexViewModel)DataContext).CPU_VR_Auto)
            {
                check_VRAuto.Visibility = Visibility.Visible;
                check_VRAuto.IsChecked = true;

                // The check compares the value's text with that exact digit string; when it
                // matches, the first entry of the VR list is selected in place of the value.
                if (value.ToString() ==  "79228162514264337593543950335")
                {
                    comboBox_CPUVRMinc.SelectedItem = ((ViewModel.IndexViewModel)DataContext).VRDataList[0];
                }
                else
                {
                    comboBox_CPUVRMinc.SelectedItem = value;
                }

                grid_VRlimit.Visibility = Visibility.Hidden;
            }
            else
            {
                check_VRAuto.IsChecked = false;
                comboBox_CPUVRMinc.SelectedItem = value;
            }

            if ((bool)((ViewModel.IndexViewModel)DataContext).IsControlCenterControlCPU_UnderVolting)
            {
                value = ((ViewModel.IndexViewModel)DataContext).Voltage_Offset;
                // The offset and graphics values are decimals, but the override below is given as
                // a string, so that box's list holds text items.
                comboBox_CPUAdaptive_Offset.SelectedItem = value;

                value = ((ViewModel.IndexViewModel)DataContext).Voltage_GT;
                comboBox_CPUAdaptive_Graphics.SelectedItem = value;

                value = (decimal)((ViewModel.IndexViewModel)DataContext).Voltage_Override;
                // Convert.ToString keeps the decimal's scale, so only a value whose text is
                // exactly "0" maps to the translated Default entry; for example, 0.00 would give
                // "0.00" and be selected as that text.
                string volt_Value = Convert.ToString(value);

                if (volt_Value.Equals("0"))
                {
                    comboBox_CPUAdaptive_override.SelectedItem = ((ViewModel.IndexViewModel)DataContext).TranslationLanguage("_Default");
                }
                else
                {
                    comboBox_CPUAdaptive_override.SelectedItem = volt_Value;
                }

                BTN_CPUAdaptive.IsChecked = true;

                CPUAdaptive_offset_value.Visibility = Visibility.Visible;
                CPUAdaptive_override_value.Visibility = Visibility.Visible;

                // The graphics voltage row is shown only when Custom_Id is exactly 1.
                if (((ViewModel.IndexViewModel)DataContext).Custom_Id == 1)
                {
                    SP_CPUAdaptive_Graphics.Visibility = Visibility.Visible;
                }
                else
                {
                    SP_CPUAdaptive_Graphics.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                // Without control of voltage, the voltage icon, label and panel are all hidden, so
                // the voltage combo boxes are not filled.
                CPU_Voltage_IMAGE.Visibility = Visibility.Hidden;
                CPU_Voltage_LABEL.Visibility = Visibility.Hidden;
                Apps_CPU_Voltage.Visibility = Visibility.Hidden;
            }

            // Ratio Override
            int ratio_count = 0;
            // ratio_count counts the cores with a positive ratio. The two flags record whether any
            // P-core or E-core row kept its place, which decides whether the group headers stay.
            bool ratio_P_cores = false, ratio_E_cores = false;

            // For each P-core, a positive ratio is selected and counted; zero or a negative ratio
            // removes that core's row from the panel. A later call cannot bring a removed row
            // back, even if the ratio becomes positive.
            value = ((ViewModel.IndexViewModel)DataContext).P_Core_1;
            if (value > 0)
            {
                comboBox_CPURatioMinc1.SelectedItem = value;
                ratio_count++;
                ratio_P_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratio1);
            }

            value = ((ViewModel.IndexViewModel)DataContext).P_Core_2;
            if (value > 0)
            {
                comboBox_CPURatioMinc2.SelectedItem = value;
                ratio_count++;
                ratio_P_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratio2);
            }

            value = ((ViewModel.IndexViewModel)DataContext).P_Core_3;
            if (value > 0)
            {
                comboBox_CPURatioMinc3.SelectedItem = value;
                ratio_count++;
                ratio_P_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratio3);
            }

            value = ((ViewModel.IndexViewModel)DataContext).P_Core_4;
            if (value > 0)
            {
                comboBox_CPURatioMinc4.SelectedItem = value;
                ratio_count++;
                ratio_P_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratio4);
            }

            value = ((ViewModel.IndexViewModel)DataContext).P_Core_5;
            if (value > 0)
            {
                comboBox_CPURatioMinc5.SelectedItem = value;
                ratio_count++;
                ratio_P_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratio5);

            }

            value = ((ViewModel.IndexViewModel)DataContext).P_Core_6;
            if (value > 0)
            {
                comboBox_CPURatioMinc6.SelectedItem = value;
                ratio_count++;
                ratio_P_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratio6);
            }

            value = ((ViewModel.IndexViewModel)DataContext).P_Core_7;
            if (value > 0)
            {
                comboBox_CPURatioMinc7.SelectedItem = value;
                ratio_count++;
                ratio_P_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratio7);
            }

            value = ((ViewModel.IndexViewModel)DataContext).P_Core_8;
            if (value > 0)
            {
                comboBox_CPURatioMinc8.SelectedItem = value;
                ratio_count++;
                ratio_P_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratio8);
            }

            value = ((ViewModel.IndexViewModel)DataContext).P_Core_9;
            if (value > 0)
            {
                comboBox_CPURatioMinc9.SelectedItem = value;
                ratio_count++;
                ratio_P_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratio9);

            }

            value = ((ViewModel.IndexViewModel)DataContext).P_Core_10;
            if (value > 0)
            {
                comboBox_CPURatioMinc10.SelectedItem = value;
                ratio_count++;
                ratio_P_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratio10);
            }


            // The E-cores follow the same rule as the P-cores, for up to sixteen rows.
            value = ((ViewModel.IndexViewModel)DataContext).E_Core_1;
            if (value > 0)
            {
                comboBox_CPURatioMincE1.SelectedItem = value;
                ratio_count++;
                ratio_E_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratioE1);
            }

            value = ((ViewModel.IndexViewModel)DataContext).E_Core_2;
            if (value > 0)
            {
                comboBox_CPURatioMincE2.SelectedItem = value;
                ratio_count++;
                ratio_E_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratioE2);
            }

            value = ((ViewModel.IndexViewModel)DataContext).E_Core_3;
            if (value > 0)
            {
                comboBox_CPURatioMincE3.SelectedItem = value;
                ratio_count++;
                ratio_E_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratioE3);
            }

            value = ((ViewModel.IndexViewModel)DataContext).E_Core_4;
            if (value > 0)
            {
                comboBox_CPURatioMincE4.SelectedItem = value;
                ratio_count++;
                ratio_E_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratioE4);
            }

            value = ((ViewModel.IndexViewModel)DataContext).E_Core_5;
            if (value > 0)
            {
                comboBox_CPURatioMincE5.SelectedItem = value;
                ratio_count++;
                ratio_E_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratioE5);
            }

            value = ((ViewModel.IndexViewModel)DataContext).E_Core_6;
            if (value > 0)
            {
                comboBox_CPURatioMincE6.SelectedItem = value;
                ratio_count++;
                ratio_E_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratioE6);
            }

            value = ((ViewModel.IndexViewModel)DataContext).E_Core_7;
            if (value > 0)
            {
                comboBox_CPURatioMincE7.SelectedItem = value;
                ratio_count++;
                ratio_E_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratioE7);
            }

            value = ((ViewModel.IndexViewModel)DataContext).E_Core_8;
            if (value > 0)
            {
                comboBox_CPURatioMincE8.SelectedItem = value;
                ratio_count++;
                ratio_E_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratioE8);
            }

            value = ((ViewModel.IndexViewModel)DataContext).E_Core_9;
            if (value > 0)
            {
                comboBox_CPURatioMincE9.SelectedItem = value;
                ratio_count++;
                ratio_E_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratioE9);
            }

            value = ((ViewModel.IndexViewModel)DataContext).E_Core_10;
            if (value > 0)
            {
                comboBox_CPURatioMincE10.SelectedItem = value;
                ratio_count++;
                ratio_E_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratioE10);
            }

            value = ((ViewModel.IndexViewModel)DataContext).E_Core_11;
            if (value > 0)
            {
                comboBox_CPURatioMincE11.SelectedItem = value;
                ratio_count++;
                ratio_E_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratioE11);
            }

            value = ((ViewModel.IndexViewModel)DataContext).E_Core_12;
            if (value > 0)
            {
                comboBox_CPURatioMincE12.SelectedItem = value;
                ratio_count++;
                ratio_E_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratioE12);
            }

            value = ((ViewModel.IndexViewModel)DataContext).E_Core_13;
            if (value > 0)
            {
                comboBox_CPURatioMincE13.SelectedItem = value;
                ratio_count++;
                ratio_E_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratioE13);
            }

            value = ((ViewModel.IndexViewModel)DataContext).E_Core_14;
            if (value > 0)
            {
                comboBox_CPURatioMincE14.SelectedItem = value;
                ratio_count++;
                ratio_E_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratioE14);
            }

            value = ((ViewModel.IndexViewModel)DataContext).E_Core_15;
            if (value > 0)
            {
                comboBox_CPURatioMincE15.SelectedItem = value;
                ratio_count++;
                ratio_E_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratioE15);
            }

            value = ((ViewModel.IndexViewModel)DataContext).E_Core_16;
            if (value > 0)
            {
                comboBox_CPURatioMincE16.SelectedItem = value;
                ratio_count++;
                ratio_E_cores = true;
            }
            else
            {
                SP_ratioOverride.Children.Remove(SP_ratioE16);
            }

            // A group header is removed once none of that group's rows is left.
            if(!ratio_P_cores)
                SP_ratioOverride.Children.Remove(SP_ratioTitle_P);

            if (!ratio_E_cores)
                SP_ratioOverride.Children.Remove(SP_ratioTitle_E);

            // Each kept row adds 100 to the height, plus a fixed 100, and the headers are not
            // counted. For example, 8 P-cores and 8 E-cores give 16 × 100 + 100 = 1700, and no
            // cores gives 100.
            SP_CPU_Ratio_OverrideList.Height = (ratio_count * 100) + 100;
        }
    }
}
