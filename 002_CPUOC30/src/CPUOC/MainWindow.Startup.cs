/*
 * Builds the main window's power-mode view and its supporting services: it translates UI text,
 * reads the saved language and custom id, loads tuning values into the shared buffer, and watches
 * the event log and power-line changes. SwitchPowerMode redraws the tuning buttons and panels for
 * the current power_mode, and it runs both from the AC/DC handler and from the event-log handler.
 * The event-log handler reads the mode on a BackgroundWorker and hands the redraw to the
 * Dispatcher, so controls are only touched on the UI thread. ReadXTUInfo depends on Init_CPU and
 * Read_XTU_SetINFO running first, and it releases XTUInfo when done. CheckXTUServiceRunning blocks
 * until the XTU3SERVICE service reports Running, or ends the process if the service is not
 * installed.
 */
using CPUOC.Model;
using CPUOC30.Model;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Garnelia.CleDef;
using CC.SystemMonitor;
using System.IO;
using System.Threading;
using System.Windows.Input;
using System.ServiceProcess;
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;

namespace CPUOC
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Event log that InitialEventLog binds to the "OutLog" log; its EntryWritten events drive
        /// mode switches and language reloads.
        /// </summary>
        private EventLog outlog;
        /// <summary>
        /// Debug ini file that Init_XTU_ini opens in a fixed folder.
        /// </summary>
        private IniFile ini;
        /// <summary>
        /// Win32 ini reader: it copies the value of key in section into retStr, at most bufferSize
        /// characters, and copies def when the key or section is missing.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retStr, int bufferSize, string filePath);
        
        /// <summary>
        /// Holds the tuning data only during ReadXTUInfo; it is set to null at the end of that
        /// method.
        /// </summary>
        private CPU_XTU XTUInfo;
        /// <summary>
        /// Latch for CheckXTUServiceRunning: once it is true, the polling loop is skipped on later
        /// calls.
        /// </summary>
        private bool IsXTUServiceRunning = false;
        /// <summary>
        /// Feature flags that ReadXTUInfo sets to true without testing the hardware.
        /// </summary>
        private bool SupportVR = false;
        private bool SupportVoltage = false;
        private bool SupportPL = false;
        /// <summary>
        /// Current power mode, one of the EnumPowerMode values; it starts as PerformanceMode until
        /// CheckPowerMode replaces it, and SwitchPowerMode branches on it.
        /// </summary>
        private int power_mode = EnumPowerMode.PerformanceMode;
        /// <summary>
        /// Set to true by ReadXTUInfo after Init_CPU has run.
        /// </summary>
        private bool SL_Init = false;
        /// <summary>
        /// In PerformanceMode, true keeps the save button disabled while the default button stays
        /// enabled.
        /// </summary>
        private bool IsDefault = false;
        /// <summary>
        /// Shared store that ReadXTUInfo fills with the current power-limit, VR, voltage and ratio
        /// values.
        /// </summary>
        private GlobalBuffer globalBuffer;//全域數據

        /// <summary>
        /// SwitchPowerMode
        /// </summary>
        private void SwitchPowerMode()
        {
            // Reused for each button image; every image is loaded from a relative Assets path.
            BitmapImage bi = null;

            // Each known mode sets the visibility of all six panels, both buttons, and the image,
            // cursor and color of all five tuning buttons, so the result does not depend on the
            // previous mode.
            switch (power_mode)
            {
                // Quiet, power-saving and entertainment modes lock the UI in the same way: every
                // tuning panel is hidden, the mode description is shown, save and default are
                // disabled, and buttons get normal images with arrow cursors.
                case EnumPowerMode.QuietMode:
                    current_power_mode_LABEL.Content = TranslationLanguage("_Quiet");
                    switch_power_mode_description_LABEL.Content = TranslationLanguage("_FN3");
                    switch_power_mode_description_LABEL.Visibility = Visibility.Visible;
                    Apps_CPU_VR_Limit.Visibility = Visibility.Hidden;
                    Apps_CPU_Voltage.Visibility = Visibility.Hidden;
                    Apps_CPU_Ratio_Override.Visibility = Visibility.Hidden;
                    Apps_Power_Limit.Visibility = Visibility.Hidden;
                    Apps_Cache_Ratio_Override.Visibility = Visibility.Hidden;
                    Apps_PowerMode_Description.Visibility = Visibility.Visible;
                    SetSaveBtnEnable(false);
                    SetDefaultBtnEnable(false);

                    #region Main button
                    // Normal, unselected images; the arrow cursor signals that these buttons are
                    // not clickable in this mode.
                    bi = new BitmapImage(new Uri("Assets/btn_cpu_ratio_override_normal.png", UriKind.Relative));
                    CPU_ratio_IMAGE.Source = bi;
                    CPU_ratio_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;
                    bi = new BitmapImage(new Uri("Assets/btn_cache_ratio_override_normal.png", UriKind.Relative));
                    cache_ratio_IMAGE.Source = bi;
                    cache_ratio_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;
                    bi = new BitmapImage(new Uri("Assets/btn_cpu_voltage_normal.png", UriKind.Relative));
                    CPU_Voltage_IMAGE.Source = bi;
                    CPU_Voltage_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;
                    bi = new BitmapImage(new Uri("Assets/btn_cpu_vr_limit_normal.png", UriKind.Relative));
                    CPU_VR_IMAGE.Source = bi;
                    CPU_VR_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;
                    bi = new BitmapImage(new Uri("Assets/btn_power_limit_normal.png", UriKind.Relative));
                    power_limit_IMAGE.Source = bi;
                    power_limit_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;

                    // Gray ARGB 255,102,102,102 marks a label as inactive; PerformanceMode paints
                    // the selected label white instead.
                    power_limit_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    power_limit_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    CPU_VR_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    CPU_VR_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    CPU_Voltage_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    CPU_Voltage_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    cache_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    cache_ratio_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    CPU_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    CPU_ratio_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    #endregion
                    break;
                // Same lock-down as quiet mode, with only the mode name changed.
                case EnumPowerMode.PowerSavingMode:
                    current_power_mode_LABEL.Content = TranslationLanguage("_PowerSaving");
                    switch_power_mode_description_LABEL.Content = TranslationLanguage("_FN3");//Compatiable 15Gen's fn not correct
                    switch_power_mode_description_LABEL.Visibility = Visibility.Visible;
                    Apps_CPU_VR_Limit.Visibility = Visibility.Hidden;
                    Apps_CPU_Voltage.Visibility = Visibility.Hidden;
                    Apps_CPU_Ratio_Override.Visibility = Visibility.Hidden;
                    Apps_Power_Limit.Visibility = Visibility.Hidden;
                    Apps_Cache_Ratio_Override.Visibility = Visibility.Hidden;
                    Apps_PowerMode_Description.Visibility = Visibility.Visible;
                    SetSaveBtnEnable(false);
                    SetDefaultBtnEnable(false);

                    #region Main button
                    bi = new BitmapImage(new Uri("Assets/btn_cpu_ratio_override_normal.png", UriKind.Relative));
                    CPU_ratio_IMAGE.Source = bi;
                    CPU_ratio_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;
                    bi = new BitmapImage(new Uri("Assets/btn_cache_ratio_override_normal.png", UriKind.Relative));
                    cache_ratio_IMAGE.Source = bi;
                    cache_ratio_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;
                    bi = new BitmapImage(new Uri("Assets/btn_cpu_voltage_normal.png", UriKind.Relative));
                    CPU_Voltage_IMAGE.Source = bi;
                    CPU_Voltage_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;
                    bi = new BitmapImage(new Uri("Assets/btn_cpu_vr_limit_normal.png", UriKind.Relative));
                    CPU_VR_IMAGE.Source = bi;
                    CPU_VR_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;
                    bi = new BitmapImage(new Uri("Assets/btn_power_limit_normal.png", UriKind.Relative));
                    power_limit_IMAGE.Source = bi;
                    power_limit_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;

                    power_limit_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    power_limit_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    CPU_VR_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    CPU_VR_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    CPU_Voltage_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    CPU_Voltage_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    cache_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    cache_ratio_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    CPU_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    CPU_ratio_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    #endregion
                    break;
                // Only mode that unlocks tuning: it opens the CPU ratio panel as the selected
                // page, and it leaves current_power_mode_LABEL and the description label as they
                // were.
                case EnumPowerMode.PerformanceMode:
                    Apps_CPU_VR_Limit.Visibility = Visibility.Hidden;
                    Apps_CPU_Voltage.Visibility = Visibility.Hidden;
                    Apps_CPU_Ratio_Override.Visibility = Visibility.Visible;
                    Apps_Power_Limit.Visibility = Visibility.Hidden;
                    Apps_Cache_Ratio_Override.Visibility = Visibility.Hidden;
                    Apps_PowerMode_Description.Visibility = Visibility.Hidden;
                    SetDefaultBtnEnable(true);

                    // Saving is offered only when the settings differ from the defaults.
                    if (!IsDefault)
                    {
                        SetSaveBtnEnable(true);
                    }
                    else
                    {
                        SetSaveBtnEnable(false);
                    }

                    #region Main button
                    // Ratio override starts as the selected button; the other four show their
                    // normal images but get hand cursors because they are clickable.
                    bi = new BitmapImage(new Uri("Assets/btn_cpu_ratio_override_selected.png", UriKind.Relative));
                    CPU_ratio_IMAGE.Source = bi;
                    CPU_ratio_IMAGE.Cursor = System.Windows.Input.Cursors.Hand;
                    bi = new BitmapImage(new Uri("Assets/btn_cache_ratio_override_normal.png", UriKind.Relative));
                    cache_ratio_IMAGE.Source = bi;
                    cache_ratio_IMAGE.Cursor = System.Windows.Input.Cursors.Hand;
                    bi = new BitmapImage(new Uri("Assets/btn_cpu_voltage_normal.png", UriKind.Relative));
                    CPU_Voltage_IMAGE.Source = bi;
                    CPU_Voltage_IMAGE.Cursor = System.Windows.Input.Cursors.Hand;
                    bi = new BitmapImage(new Uri("Assets/btn_cpu_vr_limit_normal.png", UriKind.Relative));
                    CPU_VR_IMAGE.Source = bi;
                    CPU_VR_IMAGE.Cursor = System.Windows.Input.Cursors.Hand;
                    bi = new BitmapImage(new Uri("Assets/btn_power_limit_normal.png", UriKind.Relative));
                    power_limit_IMAGE.Source = bi;
                    power_limit_IMAGE.Cursor = System.Windows.Input.Cursors.Hand;

                    power_limit_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    power_limit_LABEL.Cursor = System.Windows.Input.Cursors.Hand;
                    CPU_VR_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    CPU_VR_LABEL.Cursor = System.Windows.Input.Cursors.Hand;
                    CPU_Voltage_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    CPU_Voltage_LABEL.Cursor = System.Windows.Input.Cursors.Hand;
                    cache_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    cache_ratio_LABEL.Cursor = System.Windows.Input.Cursors.Hand;
                    // White marks the selected button's label; the other four stay gray.
                    CPU_ratio_LABEL.Foreground = new SolidColorBrush(Colors.White);
                    CPU_ratio_LABEL.Cursor = System.Windows.Input.Cursors.Hand;
                    #endregion
                    break;
                // Same lock-down as quiet mode, with only the mode name changed.
                case EnumPowerMode.EntertainmentMode:
                    current_power_mode_LABEL.Content = TranslationLanguage("_Entertainment");
                    switch_power_mode_description_LABEL.Content = TranslationLanguage("_FN3");//Compatiable 15Gen's fn not correct
                    switch_power_mode_description_LABEL.Visibility = Visibility.Visible;
                    Apps_CPU_VR_Limit.Visibility = Visibility.Hidden;
                    Apps_CPU_Voltage.Visibility = Visibility.Hidden;
                    Apps_CPU_Ratio_Override.Visibility = Visibility.Hidden;
                    Apps_Power_Limit.Visibility = Visibility.Hidden;
                    Apps_Cache_Ratio_Override.Visibility = Visibility.Hidden;
                    Apps_PowerMode_Description.Visibility = Visibility.Visible;
                    SetSaveBtnEnable(false);
                    SetDefaultBtnEnable(false);

                    #region Main button
                    bi = new BitmapImage(new Uri("Assets/btn_cpu_ratio_override_normal.png", UriKind.Relative));
                    CPU_ratio_IMAGE.Source = bi;
                    CPU_ratio_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;
                    bi = new BitmapImage(new Uri("Assets/btn_cache_ratio_override_normal.png", UriKind.Relative));
                    cache_ratio_IMAGE.Source = bi;
                    cache_ratio_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;
                    bi = new BitmapImage(new Uri("Assets/btn_cpu_voltage_normal.png", UriKind.Relative));
                    CPU_Voltage_IMAGE.Source = bi;
                    CPU_Voltage_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;
                    bi = new BitmapImage(new Uri("Assets/btn_cpu_vr_limit_normal.png", UriKind.Relative));
                    CPU_VR_IMAGE.Source = bi;
                    CPU_VR_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;
                    bi = new BitmapImage(new Uri("Assets/btn_power_limit_normal.png", UriKind.Relative));
                    power_limit_IMAGE.Source = bi;
                    power_limit_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;

                    power_limit_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    power_limit_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    CPU_VR_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    CPU_VR_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    CPU_Voltage_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    CPU_Voltage_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    cache_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    cache_ratio_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    CPU_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    CPU_ratio_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    #endregion
                    break;
                // An unknown mode value only writes its number to the label, for example "error:
                // power mode=7", and leaves every panel and button in its previous state.
                default:
                    current_power_mode_LABEL.Content = "error: power mode=" + power_mode;
                    break;
            }
        }

        /// <summary>
        /// 語系轉換
        /// </summary>
        /// <param name="Text"></param>
        /// <returns></returns>
        public string TranslationLanguage(string Text)
        {
            // Capacity of 255 matches size, so a translation longer than 254 characters is cut off
            // by the Win32 reader.
            StringBuilder temp = new System.Text.StringBuilder(255);
            // Sentinel default: when a key is missing, the buffer holds the literal text "null",
            // which is what triggers the English fallback below.
            string def = "null";
            int size = 255;
            // mtlanguage.ini is expected next to the running executable, with one section per
            // language code and one key per UI text id.
            string ini_path = ini_path = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + "\\mtlanguage.ini";
            string str_Language;

            // The saved language is read again on every translation call.
            Garnelia.CleDef.UI_Language status = (UI_Language)GetUILanguage();
            switch (status)
            {
                // Follows Windows' culture name in lowercase, for example "de-DE" becomes section
                // "de-de"; if no such section exists, the lookup falls back to en-us.
                case UI_Language.system:
                    str_Language = CultureInfo.CurrentCulture.Name.ToLower();
                    break;
                case UI_Language.en_us:
                    str_Language = "en-us";
                    break;
                // British English shares the en-us section.
                case UI_Language.en_gb:
                    str_Language = "en-us";
                    break;
                case UI_Language.es:
                    str_Language = "es";
                    break;
                case UI_Language.de:
                    str_Language = "de";
                    break;
                case UI_Language.it:
                    str_Language = "it";
                    break;
                case UI_Language.ja:
                    str_Language = "ja";
                    break;
                case UI_Language.ko:
                    str_Language = "ko";
                    break;
                case UI_Language.zh_cn:
                    str_Language = "zh-cn";
                    break;
                case UI_Language.zh_tw:
                    str_Language = "zh-tw";
                    break;
                case UI_Language.fr_fr:
                    str_Language = "fr-fr";
                    break;
                case UI_Language.fr_ca:
                    str_Language = "fr-ca";
                    break;
                case UI_Language.pt_br:
                    str_Language = "pt-br";
                    break;
                case UI_Language.pt_pt:
                    str_Language = "pt-pt";
                    break;
                case UI_Language.tr_tr:
                    str_Language = "tr-tr";
                    break;
                case UI_Language.th_th:
                    str_Language = "th-th";
                    break;
                case UI_Language.vi_vn:
                    str_Language = "vi-vn";
                    break;
                case UI_Language.ru:
                    str_Language = "ru";
                    break;
                case UI_Language.ja_ep:
                    str_Language = "ja-ep";
                    break;
                // Any unlisted language value also uses en-us.
                default:
                    str_Language = "en-us";
                    break;
            }

            // The same buffer is reused for the fallback read, so it always holds the result of
            // the last lookup.
            GetPrivateProfileString(str_Language, Text, def, temp, size, ini_path);
            // Fallback example: key "_Quiet" missing under "ja" leaves "null", so the en-us value
            // is read; if en-us also lacks it, the caller gets the text "null".
            if (temp.ToString().Equals("null"))
            {
                GetPrivateProfileString("en-us", Text, def, temp, size, ini_path);//如果沒有找到對應翻譯則再去讀en-us的翻譯
            }
            // Returns the translated text, the en-us text, or "null", as traced above.
            return (temp.ToString());
        }

        /// <summary>
        /// 取得目前顯示語系
        /// </summary>
        /// <returns></returns>
        public byte GetUILanguage()
        {
            // Arguments for ReadAppSettings: function 1, type 2, reading a 1-byte result whose
            // first byte is the language value.
            int _funID = 1;
            int _Type = 2;
            int _Size = 1;
            byte[] _Result = null;
            int UILanguage;

            try
            {
                // Any failure here, including an empty result array, lands in the catch below.
                _Result = DCHU.ReadAppSettings(_funID, _Type, _Size);           
                // Language value 6 is remapped to 18 only when GetCustomId returns 5; all other
                // values pass through unchanged.
                if ((_Result[0] == 0x06) && GetCustomId()==5)
                {
                    UILanguage = 18;
                }
                else
                {
                    UILanguage = _Result[0];
                }
            }
            catch (Exception er)
            {
                // Shows a blocking message box; because TranslationLanguage calls this on every
                // lookup, it can appear once per translated string.
                System.Windows.MessageBox.Show("Get UILanguage Error, Message=" + er.Message);
                UILanguage = 0;
            }
            // Cast to byte so TranslationLanguage can convert the value to UI_Language.
            return (byte)UILanguage;
        }

        /// <summary>
        /// 取得CustomId
        /// </summary>
        /// <returns></returns>
        public byte GetCustomId()
        {
            // Custom id is the third byte of WMI package 17; a package shorter than three bytes
            // throws.
            byte[] Package = DCHU.GetWMIPackage(17);
            // Returns that byte as is.
            return Package[2];
        }

        /// <summary>
        /// 讀取CPU Power Management中的數值
        /// </summary>
        private void ReadXTUInfo()
        {
            // Init_CPU must run first; the copy below reads XTUInfo.myCPUData and throws if
            // XTUInfo is still null at that point.
            Init_CPU();
            SL_Init = true;
            //CPU支援與否檢查
            SupportVR = true;
            SupportVoltage = true;
            SupportPL = true;
            // Runs after the support flags are set, then the values are copied into globalBuffer
            // below.
            Read_XTU_SetINFO();

            //Set object to buffer.
            globalBuffer.PowerLimit_1_Current_Value = XTUInfo.myCPUData.Current_PL1;
            // Each current value moves from the tuning data into globalBuffer, which outlives
            // XTUInfo.
            globalBuffer.PowerLimit_2_Current_Value = XTUInfo.myCPUData.Current_PL2;
            // Power-limit time is stored as a float.
            globalBuffer.PowerLimit_Time_Current = (float)XTUInfo.myCPUData.Current_PLTime;

            globalBuffer.CPUVR_Auto = XTUInfo.myCPUData.Current_VRAuto;
            globalBuffer.CPUVR_Current_Value = XTUInfo.myCPUData.Current_VR;

			globalBuffer.CPU_VoltageMode = XTUInfo.myCPUData.Current_Voltage_mode;

            // Core offset, override and graphics offset are copied separately; CPU_VoltageMode,
            // set just above, records which of them applies.
            globalBuffer.Voltage_Core_Offset_Value = XTUInfo.myCPUData.Current_Voltage_Offset;
            globalBuffer.Voltage_Override_Value = XTUInfo.myCPUData.Current_Voltage_override;
            globalBuffer.Voltage_Graphics_Value = XTUInfo.myCPUData.Current_voltage_GT_offset;
            // Ten per-core ratios are copied one to one; the buffer has a slot for each of cores 1
            // through 10.
            globalBuffer.CPU_Core_1_Current_Ratio = XTUInfo.myCPUData.Current_Ratio1;
            globalBuffer.CPU_Core_2_Current_Ratio = XTUInfo.myCPUData.Current_Ratio2;
            globalBuffer.CPU_Core_3_Current_Ratio = XTUInfo.myCPUData.Current_Ratio3;
            globalBuffer.CPU_Core_4_Current_Ratio = XTUInfo.myCPUData.Current_Ratio4;
            globalBuffer.CPU_Core_5_Current_Ratio = XTUInfo.myCPUData.Current_Ratio5;
            globalBuffer.CPU_Core_6_Current_Ratio = XTUInfo.myCPUData.Current_Ratio6;
            globalBuffer.CPU_Core_7_Current_Ratio = XTUInfo.myCPUData.Current_Ratio7;
            globalBuffer.CPU_Core_8_Current_Ratio = XTUInfo.myCPUData.Current_Ratio8;
            globalBuffer.CPU_Core_9_Current_Ratio = XTUInfo.myCPUData.Current_Ratio9;
            globalBuffer.CPU_Core_10_Current_Ratio = XTUInfo.myCPUData.Current_Ratio10;

            // Releases the tuning object and forces a full collection and finalizer pass; anything
            // that uses XTUInfo after this needs it re-created, for example by running ReadXTUInfo
            // again.
            XTUInfo = null;//return memory
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private void InitialEventLog()
        {
            // Created before the try so the catch can still use it.
            outlog = new EventLog();
            try
            {
                // Register the ACPI event source.
                outlog.Source = "PowerBiosServerSource";
                // Binds to the "OutLog" log, where the entries that outlog_EntryWritten parses are
                // written.
                outlog.Log = "OutLog";
            }
            catch (Exception e)
            {
                outlog.WriteEntry(e.Message);
            }
            // EntryWritten fires only after EnableRaisingEvents is set to true on the next line.
            outlog.EntryWritten += new EntryWrittenEventHandler(outlog_EntryWritten);
            //Start listening for events.
            outlog.EnableRaisingEvents = true;
            // Also redraws the UI when the machine switches between AC and battery.
            SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);

            return;
        }

        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            // Only power-status changes matter here; suspend and resume are ignored.
            if (e.Mode == PowerModes.StatusChange)
            {
                // Back on AC: the mode is read again and the normal per-mode layout is applied.
                if (SystemInformation.PowerStatus.PowerLineStatus == System.Windows.Forms.PowerLineStatus.Online)
                {
                    power_mode = CheckPowerMode();
                    SwitchPowerMode();
                }
                else if (SystemInformation.PowerStatus.PowerLineStatus == System.Windows.Forms.PowerLineStatus.Offline)
                {
                    BitmapImage bi = null;

                    // On battery, tuning is locked no matter what the mode is: a plug-in prompt
                    // replaces the mode name, every panel but the description is hidden, and both
                    // buttons are disabled.
                    current_power_mode_LABEL.Content = TranslationLanguage("_PlugInPower");
                    switch_power_mode_description_LABEL.Visibility = Visibility.Hidden;
                    Apps_CPU_VR_Limit.Visibility = Visibility.Hidden;
                    Apps_CPU_Voltage.Visibility = Visibility.Hidden;
                    Apps_CPU_Ratio_Override.Visibility = Visibility.Hidden;
                    Apps_Power_Limit.Visibility = Visibility.Hidden;
                    Apps_Cache_Ratio_Override.Visibility = Visibility.Hidden;
                    Apps_PowerMode_Description.Visibility = Visibility.Visible;
                    SetSaveBtnEnable(false);
                    SetDefaultBtnEnable(false);

                    #region Main button
                    bi = new BitmapImage(new Uri("Assets/btn_cpu_ratio_override_normal.png", UriKind.Relative));
                    CPU_ratio_IMAGE.Source = bi;
                    CPU_ratio_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;
                    bi = new BitmapImage(new Uri("Assets/btn_cache_ratio_override_normal.png", UriKind.Relative));
                    cache_ratio_IMAGE.Source = bi;
                    cache_ratio_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;
                    bi = new BitmapImage(new Uri("Assets/btn_cpu_voltage_normal.png", UriKind.Relative));
                    CPU_Voltage_IMAGE.Source = bi;
                    CPU_Voltage_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;
                    bi = new BitmapImage(new Uri("Assets/btn_cpu_vr_limit_normal.png", UriKind.Relative));
                    CPU_VR_IMAGE.Source = bi;
                    CPU_VR_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;
                    bi = new BitmapImage(new Uri("Assets/btn_power_limit_normal.png", UriKind.Relative));
                    power_limit_IMAGE.Source = bi;
                    power_limit_IMAGE.Cursor = System.Windows.Input.Cursors.Arrow;

                    power_limit_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    power_limit_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    CPU_VR_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    CPU_VR_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    CPU_Voltage_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    CPU_Voltage_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    cache_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    cache_ratio_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    CPU_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
                    CPU_ratio_LABEL.Cursor = System.Windows.Input.Cursors.Arrow;
                    #endregion
                }
            }
            return;
        }
        private void outlog_EntryWritten(object sender, EntryWrittenEventArgs e)
        {
            // The worker does the mode read off the UI thread; the completed handler then redraws.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += delegate (object s, DoWorkEventArgs args)
            {
                // Only the two mode-change messages trigger a mode read; the new value goes into
                // the power_mode field, which the completed handler then reads.
                if (e.Entry.Message.Contains("clevofnkey^202") || e.Entry.Message.Contains("Set PowerMode:"))
                    this.power_mode = (int)this.CheckPowerMode();
            };

            // The same message test runs again here because the work delegate returns no result.
            worker.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs args)
            {
                // BeginInvoke puts the redraw on the window's UI thread, because this event can
                // arrive on another thread.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (e.Entry.Message.Contains("clevofnkey^202") || e.Entry.Message.Contains("Set PowerMode:"))
                    {
                        this.SwitchPowerMode();
                    }
                    else if (e.Entry.Message.Contains("clevofnkey^102"))
                    {
                        // A third message marker reloads the UI text instead of switching the
                        // mode.
                        this.LoadMultiLang();
                    }
                    // Runs for every log entry, even when no marker matched.
                    InvalidateVisual();//force update screen.
                }));

            };

            // A new worker is started for each log entry, so overlapping entries can run their
            // reads at the same time.
            worker.RunWorkerAsync();

        }

        /// <summary>
        /// 初始化Debug log file
        /// </summary>
        private void Init_XTU_ini()
        {
            // Used only for the log line below.
            string basic_Path = AppDomain.CurrentDomain.BaseDirectory.ToString();
            // The ini file lives in a fixed folder, not in the application folder.
            ini = new IniFile("XTU.ini", "C:\\ComboKey");
            DebugLog.WriteDbgLog2Outlog("CPUOC2.0= " + basic_Path + ", XTU.ini Path=" + "C:\\ComboKey\\XTU.ini");
        }

        /// <summary>
        /// 檢查XTU Service是否執行
        /// </summary>
        /// <returns></returns>
        private bool CheckXTUServiceRunning()
        {
            // Polls until the service reports Running; with the latch already set, the loop is
            // skipped and the method returns true.
            while (IsXTUServiceRunning == false)
            {
                //Get XTU Servic Only
                ServiceController[] scServices = ServiceController.GetServices();
                // Looks the service up by exact service name; null means it is not installed.
                ServiceController xtu = scServices.FirstOrDefault(s => s.ServiceName == "XTU3SERVICE");
                // Disposes every enumerated controller right away; xtu is used only for the null
                // test.
                foreach (ServiceController svc in scServices) svc.Dispose();
                // A missing service is treated as fatal.
                if (xtu == null)
                {
                    DebugLog.WriteDbgLog2Inlog("CPUOC, XTU Not Found");
                    System.Windows.MessageBox.Show("Intel XTU SDK NOT FOUND.");
                    DebugLog.WriteDbgLog2Inlog("CPUOC, Close Loading Window");
                    // Ends the whole process, so the return below is never reached.
                    Environment.Exit(Environment.ExitCode);
                    return false;
                }
                else
                {
                    //Check XTU Service is running
                    using (ServiceController sc = new ServiceController())
                    {
                    // A fresh controller is created on each pass, so Status is read anew every
                    // time.
                    sc.ServiceName = "XTU3SERVICE";
                    // Running sets the latch and ends the wait at once.
                    if (sc.Status == ServiceControllerStatus.Running)
                    {
                        IsXTUServiceRunning = true;
                        DebugLog.WriteDbgLog2Inlog("CPUOC, XTU Service is RUNNING.");
                        return true;
                    }
                    else if (sc.Status == ServiceControllerStatus.Stopped)
                    {
                        // A stopped service is started; pending states are left alone and polled
                        // again.
                        sc.Start();
                    }
                    }
                }
                // Waits 100 ms between polls; the calling thread is blocked for the whole wait.
                Thread.Sleep(100);
            }

            // Runs only when the loop was skipped because the latch was already set.
            DebugLog.WriteDbgLog2Inlog("CPUOC, XTU Service status=" + IsXTUServiceRunning);
            return true;
        }
    }
}
