/*
 * Loads default overclocking settings from the ini reader into globalBuffer and the option lists,
 * copies them into the window's combo boxes, check boxes and panels, and on save writes the values
 * shown back into globalBuffer and out through DCHU calls. Read_XTU_DefaultINFO always calls
 * LoadDefaultDataFromXTUINI first, so the buffer and lists are filled before any control reads
 * them. The IsDefault flag is shared state: loading defaults sets it, each edit handler clears it
 * and marks Save as available, and Save_CPUOC turns it into the saved flag passed to DCHU. The
 * remaining handlers drag the window by a strip along the top, keep the VR slider and combo box in
 * step, and switch the visible panel to Power Limit.
 */
using CPUOC.Model;
using CPUOC30.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Management;
using Microsoft.Win32;
using System.Resources;
using System.Drawing.Imaging;
using System.ServiceProcess;
using System.Windows.Forms;

namespace CPUOC
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        #region  CPUOC 事件函式
        /// <summary>
        /// Resets the controls to the ini defaults. Each value is copied into its combo box only
        /// when it passes a sentinel check: at least zero for the power limits and CPU VR (above
        /// -1), and at least one for core ratios. A value that fails the check leaves the control's
        /// text as it was.
        /// </summary>
        private void Read_XTU_DefaultINFO()
        {
            // Must run first, because every check below reads globalBuffer fields that this call
            // overwrites.
            this.LoadDefaultDataFromXTUINI();
            if (this.globalBuffer.PowerLimit_1_Current_Value > -1)
            {
                decimal num = (decimal)this.globalBuffer.PowerLimit_1_Current_Value;
                this.comboBox_CPUPL1Minc.Text = num.ToString();
            }
            // The time value is compared against -1f as a float, but the loader stores it from
            // Convert.ToInt32, so fractional ini defaults never reach this point.
            if (this.globalBuffer.PowerLimit_Time_Current > -1f)
            {
                decimal num = (decimal)this.globalBuffer.PowerLimit_Time_Current;
                this.comboBox_CPUPLTMinc.Text = num.ToString();
            }
            if (this.globalBuffer.PowerLimit_2_Current_Value > -1)
            {
                decimal num = (decimal)this.globalBuffer.PowerLimit_2_Current_Value;
                this.comboBox_CPUPL2Minc.Text = num.ToString();
            }
            // With VR Auto on, only the check box changes: the VR combo text and the grid_VRlimit
            // visibility are left untouched. The manual value is shown, and the grid made visible,
            // only when Auto is off.
            if (this.globalBuffer.CPUVR_Current_Value > -1)
            {
                decimal num = (decimal)this.globalBuffer.CPUVR_Current_Value;
                if (this.globalBuffer.CPUVR_Auto)
                {
                    this.check_VRAuto.IsChecked = new bool?(true);
                }
                else
                {
                    this.check_VRAuto.IsChecked = new bool?(false);
                    this.comboBox_CPUVRMinc.Text = num.ToString();
                    this.grid_VRlimit.Visibility = Visibility.Visible;
                }
            }
            // Ratios use "> 0" rather than "> -1", so a ratio of zero in the ini is treated as
            // unset and leaves the combo box text unchanged.
            if (this.globalBuffer.CPU_Core_1_Current_Ratio > 0)
            {
                decimal num = (decimal)this.globalBuffer.CPU_Core_1_Current_Ratio;
                this.comboBox_CPURatioMinc1.Text = num.ToString();
            }
            if (this.globalBuffer.CPU_Core_2_Current_Ratio > 0)
            {
                decimal num = (decimal)this.globalBuffer.CPU_Core_2_Current_Ratio;
                this.comboBox_CPURatioMinc2.Text = num.ToString();
            }
            if (this.globalBuffer.CPU_Core_3_Current_Ratio > 0)
            {
                decimal num = (decimal)this.globalBuffer.CPU_Core_3_Current_Ratio;
                this.comboBox_CPURatioMinc3.Text = num.ToString();
            }
            if (this.globalBuffer.CPU_Core_4_Current_Ratio > 0)
            {
                decimal num = (decimal)this.globalBuffer.CPU_Core_4_Current_Ratio;
                this.comboBox_CPURatioMinc4.Text = num.ToString();
            }
            if (this.globalBuffer.CPU_Core_5_Current_Ratio > 0)
            {
                decimal num = (decimal)this.globalBuffer.CPU_Core_5_Current_Ratio;
                this.comboBox_CPURatioMinc5.Text = num.ToString();
            }
            if (this.globalBuffer.CPU_Core_6_Current_Ratio > 0)
            {
                decimal num = (decimal)this.globalBuffer.CPU_Core_6_Current_Ratio;
                this.comboBox_CPURatioMinc6.Text = num.ToString();
            }
            if (this.globalBuffer.CPU_Core_7_Current_Ratio > 0)
            {
                decimal num = (decimal)this.globalBuffer.CPU_Core_7_Current_Ratio;
                this.comboBox_CPURatioMinc7.Text = num.ToString();
            }
            if (this.globalBuffer.CPU_Core_8_Current_Ratio > 0)
            {
                decimal num = (decimal)this.globalBuffer.CPU_Core_8_Current_Ratio;
                this.comboBox_CPURatioMinc8.Text = num.ToString();
            }
            if (this.globalBuffer.CPU_Core_9_Current_Ratio > 0)
            {
                decimal num = (decimal)this.globalBuffer.CPU_Core_9_Current_Ratio;
                this.comboBox_CPURatioMinc9.Text = num.ToString();
            }
            if (this.globalBuffer.CPU_Core_10_Current_Ratio > 0)
            {
                decimal num = (decimal)this.globalBuffer.CPU_Core_10_Current_Ratio;
                this.comboBox_CPURatioMinc10.Text = num.ToString();
            }
            // The three voltage combo boxes are set through SelectedItem, not Text. The core and
            // graphics lists hold decimals in steps of 10 from -200 to 100, so a default such as
            // -50 matches an entry.
            if (IsControlCenterControlCPU_UnderVolting)
            {
                decimal num = (decimal)this.globalBuffer.Voltage_Core_Offset_Value;
                this.comboBox_CPUAdaptive_CPUCoreCache.SelectedItem = num;
                num = (decimal)this.globalBuffer.Voltage_Graphics_Value;
                this.comboBox_CPUAdaptive_Graphics.SelectedItem = num;
                num = (decimal)this.globalBuffer.Voltage_Override_Value;
                // An override value of exactly 0 is the stored form of the "default" entry, so 0
                // selects that string. Save_CPUOC maps "default" back to 0f.
                if (num == (decimal)0)
                {
                    this.comboBox_CPUAdaptivee_override.SelectedItem = "default";
                }
                else
                {
                    this.comboBox_CPUAdaptivee_override.SelectedItem = num;
                }
                this.BTN_CPUAdaptive.IsChecked = new bool?(true);
                this.CPUAdaptive_CPUCoreCache_value.Visibility = Visibility.Visible;
                this.CPUAdaptive_override_value.Visibility = Visibility.Visible;
                // The graphics voltage row appears only for custom_id 1. Save_CPUOC uses the same
                // test to decide whether to send the graphics voltage.
                if (this.custom_id == 1)
                {
                    this.SP_CPUAdaptive_Graphics.Visibility = Visibility.Visible;
                }
                else
                {
                    this.SP_CPUAdaptive_Graphics.Visibility = Visibility.Hidden;
                }
            }
            // Set after all assignments. comboBox_CPUVRMinc_SelectionChanged clears IsDefault, so
            // if the assignments above fire that handler, this line sets the flag back. Save_CPUOC
            // then reports "not saved" (0) until the user edits something.
            this.IsDefault = true;
        }
        /// <summary>
        /// Fills globalBuffer and the selectable option lists from the ini sections PowerLimit_1,
        /// PowerLimit_2, PowerLimit_Time, CPU_VR, Voltage_Offset, Voltage_Override, Voltage_GT and
        /// CPU_Core_1 to CPU_Core_10. Some ranges come from the ini and others are fixed here. Any
        /// entry that is missing or not numeric makes the Convert call throw, and the method stops
        /// partway with the lists already cleared.
        /// </summary>
        private void LoadDefaultDataFromXTUINI()
        {
            // The lists are cleared first so that a repeated call does not append a second copy of
            // every option.
            this.PL1PL2DataList.Clear();
            this.PLTimeDataList.Clear();
            this.VRDataList.Clear();
            this.VoltageOffsetDataList.Clear();
            this.GraphicsVoltageOffsetDataList.Clear();
            this.OverrideVoltageDataList.Clear();
            this.CPUCore1DataList.Clear();
            this.globalBuffer.PowerLimit_1_Minimum = Convert.ToInt32(this.ini.Read("MIN", "PowerLimit_1"));
            // Only the minimum comes from the ini; the maximum is fixed at 330. If the ini minimum
            // is 10, the loop below adds 10 to 330 inclusive, which is 321 entries. PL1 and PL2
            // both choose from this one list.
            this.globalBuffer.PowerLimit_1_Maximum = 330;
            this.globalBuffer.PowerLimit_1_Current_Value = Convert.ToInt32(this.ini.Read("DEFAULT_VALUE", "PowerLimit_1"));
            this.globalBuffer.PowerLimit_2_Current_Value = Convert.ToInt32(this.ini.Read("DEFAULT_VALUE", "PowerLimit_2"));
            for (int powerLimit_1_Minimum = this.globalBuffer.PowerLimit_1_Minimum; powerLimit_1_Minimum <= this.globalBuffer.PowerLimit_1_Maximum; ++powerLimit_1_Minimum)
            {
                decimal num = Convert.ToDecimal(powerLimit_1_Minimum);
                this.PL1PL2DataList.Add(num);
            }
            // The time options are read as keys DATALIST_0 to DATALIST_(count-1) in the
            // PowerLimit_Time section. A count of zero leaves PLTimeDataList empty.
            this.globalBuffer.PowerLimit_Time_DataList_Count = Convert.ToInt32(this.ini.Read("DATALIST_COUNT", "PowerLimit_Time"));
            this.globalBuffer.PowerLimit_Time_Current = Convert.ToInt32(this.ini.Read("DEFAULT_VALUE", "PowerLimit_Time"));
            for (int index = 0; index < this.globalBuffer.PowerLimit_Time_DataList_Count; ++index)
            {
                string name = "DATALIST_" + index.ToString();
                decimal num = Convert.ToDecimal(this.ini.Read(name, "PowerLimit_Time"));
                this.PLTimeDataList.Add(num);
            }
            // Any DEFAULT_AUTO text containing the substring "true" turns Auto on. The match is
            // case-sensitive, so "True" gives false.
            if (this.ini.Read("DEFAULT_AUTO", "CPU_VR").Contains("true"))
            {
                this.globalBuffer.CPUVR_Auto = true;
            }
            else
            {
                this.globalBuffer.CPUVR_Auto = false;
            }
            this.globalBuffer.CPUVR_Current_Value = Convert.ToInt32(this.ini.Read("DEFAULT_VALUE", "CPU_VR"));
            // A fixed range of -50 to 255 gives 306 entries. Entry i holds the value i - 50, which
            // is why the VR slider's value can serve directly as the combo box's SelectedIndex
            // (slider 50 means value 0).
            this.globalBuffer.CPUVR_MIN = -50;
            this.globalBuffer.CPUVR_MAX = (int)byte.MaxValue;
            for (int cpuvrMin = this.globalBuffer.CPUVR_MIN; cpuvrMin <= this.globalBuffer.CPUVR_MAX; ++cpuvrMin)
            {
                decimal num = Convert.ToDecimal(cpuvrMin);
                this.VRDataList.Add(num);
            }
            // The voltage mode is always 1, matching the SetVoltageMode(1) that Save_CPUOC sends.
            this.globalBuffer.CPU_VoltageMode = 1;
            this.globalBuffer.Voltage_Core_Offset_Value = Convert.ToInt32(this.ini.Read("DEFAULT_VALUE", "Voltage_Offset"));
            this.globalBuffer.Voltage_Core_Offset_MAX = 100;
            this.globalBuffer.Voltage_Core_Offset_MIN = -200;
            this.globalBuffer.Voltage_Override_Value = Convert.ToSingle(this.ini.Read("DEFAULT_VALUE", "Voltage_Override"));
            this.globalBuffer.Voltage_Override_MAX = 2f;
            this.globalBuffer.Voltage_Override_MIN = 0.5f;
            this.globalBuffer.Voltage_Graphics_Value = Convert.ToInt32(this.ini.Read("DEFAULT_VALUE", "Voltage_GT"));
            this.globalBuffer.Voltage_Graphics_MAX = 100;
            this.globalBuffer.Voltage_Graphics_MIN = -200;
            // Steps of 10 from -200 to 100 give 31 entries: -200, -190, … 0, … 100. The graphics
            // list below is built the same way.
            for (int voltageCoreOffsetMin = this.globalBuffer.Voltage_Core_Offset_MIN; voltageCoreOffsetMin <= this.globalBuffer.Voltage_Core_Offset_MAX; voltageCoreOffsetMin += 10)
            {
                decimal num = Convert.ToDecimal(voltageCoreOffsetMin);
                this.VoltageOffsetDataList.Add(num);
            }
            for (int voltageGraphicsMin = this.globalBuffer.Voltage_Graphics_MIN; voltageGraphicsMin <= this.globalBuffer.Voltage_Graphics_MAX; voltageGraphicsMin += 10)
            {
                decimal num = Convert.ToDecimal(voltageGraphicsMin);
                this.GraphicsVoltageOffsetDataList.Add(num);
            }
            // The override range is scaled by 10 so that the loop can step by whole numbers. 0.5
            // to 2.0 becomes 5 to 20, giving 16 values after the "default" entry, 17 entries in
            // all.
            float num1 = this.globalBuffer.Voltage_Override_MIN * 10f;
            float num2 = this.globalBuffer.Voltage_Override_MAX * 10f;
            this.OverrideVoltageDataList.Add("default");
            for (float index = num1; (double)index <= (double)num2; index += 1f)
            {
                // Each step is divided back by 10 and stored as a string in the current culture's
                // format. For example, 5 becomes "0.5" and 10 becomes "1" with no trailing ".0".
                float num3 = index / 10f;
                string str = Convert.ToString(num3);
                this.OverrideVoltageDataList.Add(str);
            }
            // Only core 1 gets a selectable ratio list, from DATALIST_0 to DATALIST_(count-1) in
            // CPU_Core_1. Cores 2 to 10 load only their default ratio.
            this.globalBuffer.CPU_Core_1_Ratio_DataList_Count = Convert.ToInt32(this.ini.Read("DATALIST_COUNT", "CPU_Core_1"));
            this.globalBuffer.CPU_Core_1_Current_Ratio = Convert.ToInt32(this.ini.Read("DEFAULT_RATIO", "CPU_Core_1"));
            this.globalBuffer.CPU_Core_2_Current_Ratio = Convert.ToInt32(this.ini.Read("DEFAULT_RATIO", "CPU_Core_2"));
            this.globalBuffer.CPU_Core_3_Current_Ratio = Convert.ToInt32(this.ini.Read("DEFAULT_RATIO", "CPU_Core_3"));
            this.globalBuffer.CPU_Core_4_Current_Ratio = Convert.ToInt32(this.ini.Read("DEFAULT_RATIO", "CPU_Core_4"));
            this.globalBuffer.CPU_Core_5_Current_Ratio = Convert.ToInt32(this.ini.Read("DEFAULT_RATIO", "CPU_Core_5"));
            this.globalBuffer.CPU_Core_6_Current_Ratio = Convert.ToInt32(this.ini.Read("DEFAULT_RATIO", "CPU_Core_6"));
            this.globalBuffer.CPU_Core_7_Current_Ratio = Convert.ToInt32(this.ini.Read("DEFAULT_RATIO", "CPU_Core_7"));
            this.globalBuffer.CPU_Core_8_Current_Ratio = Convert.ToInt32(this.ini.Read("DEFAULT_RATIO", "CPU_Core_8"));
            this.globalBuffer.CPU_Core_9_Current_Ratio = Convert.ToInt32(this.ini.Read("DEFAULT_RATIO", "CPU_Core_9"));
            this.globalBuffer.CPU_Core_10_Current_Ratio = Convert.ToInt32(this.ini.Read("DEFAULT_RATIO", "CPU_Core_10"));
            for (int index = 0; index < this.globalBuffer.CPU_Core_1_Ratio_DataList_Count; ++index)
            {
                string name = "DATALIST_" + index.ToString();
                decimal num = Convert.ToDecimal(this.ini.Read(name, "CPU_Core_1"));
                this.CPUCore1DataList.Add(num);
            }

        }
        /// <summary>
        /// Asks DCHU.ReadAppSettings for command 1 into a one-byte buffer and returns that byte, so
        /// the result lies in 0..255. The initial -1 is always overwritten before the return.
        /// </summary>
        private int CheckPowerMode()
        {
            int num1 = -1;
            int dataLength = 1;
            byte[] Data = new byte[dataLength];
            int commandBufferSize = 1;
            int command = 1;
            int num2 = DCHU.ReadAppSettings(command, commandBufferSize, dataLength, ref Data[0]);
            num1 = Data[0];
            return num1;
        }

        /// <summary>
        /// Shows the Save button as usable (normal image, white text) or unusable (pressed image,
        /// opaque gray 102,102,102 text). Both the image and the label are enabled or disabled
        /// together.
        /// </summary>
        private void SetSaveBtnEnable(bool isEnable)
        {
            if (isEnable)
            {
                BitmapImage bitmapImage1 = new BitmapImage(new Uri("Assets/btn_save_normal.png", UriKind.Relative));
                this.save_IMAGE.Source = (ImageSource)bitmapImage1;
                this.save_IMAGE.IsEnabled = true;
                this.save_LABEL.Foreground = (System.Windows.Media.Brush)new SolidColorBrush(System.Windows.Media.Colors.White);
                this.save_LABEL.IsEnabled = true;
            }
            else
            {
                BitmapImage bitmapImage1 = new BitmapImage(new Uri("Assets/btn_save_pressed.png", UriKind.Relative));
                this.save_IMAGE.Source = (ImageSource)bitmapImage1;
                this.save_IMAGE.IsEnabled = false;
                this.save_LABEL.Foreground = (System.Windows.Media.Brush)new SolidColorBrush(System.Windows.Media.Color.FromArgb(byte.MaxValue, (byte)102, (byte)102, (byte)102));
                this.save_LABEL.IsEnabled = false;
            }
        }

        /// <summary>
        /// Same scheme as SetSaveBtnEnable, applied to the Default button's image and label.
        /// </summary>
        private void SetDefaultBtnEnable(bool isEnable)
        {
            if (isEnable)
            {
                BitmapImage bitmapImage1 = new BitmapImage(new Uri("Assets/btn_default_normal.png", UriKind.Relative));
                this.default_IMAGE.Source = (ImageSource)bitmapImage1;
                this.default_IMAGE.IsEnabled = true;
                this.default_LABEL.Foreground = (System.Windows.Media.Brush)new SolidColorBrush(System.Windows.Media.Colors.White);
                this.default_LABEL.IsEnabled = true;
            }
            else
            {
                BitmapImage bitmapImage1 = new BitmapImage(new Uri("Assets/btn_default_pressed.png", UriKind.Relative));
                this.default_IMAGE.Source = (ImageSource)bitmapImage1;
                this.default_IMAGE.IsEnabled = false;
                this.default_LABEL.Foreground = (System.Windows.Media.Brush)new SolidColorBrush(System.Windows.Media.Color.FromArgb(byte.MaxValue, (byte)102, (byte)102, (byte)102));
                this.default_LABEL.IsEnabled = false;
            }
        }
        /// <summary>
        /// Unchecked shows the manual VR limit grid and checked hides it. A null state changes
        /// neither, but every click still marks the settings as edited.
        /// </summary>
        private void check_VRAuto_Click(object sender, RoutedEventArgs e)
        {
            bool? isChecked = this.check_VRAuto.IsChecked;
            if (isChecked.GetValueOrDefault() == false && isChecked.HasValue)
            {
                this.grid_VRlimit.Visibility = Visibility.Visible;
            }
            else
            {
                isChecked = this.check_VRAuto.IsChecked;
                if (isChecked.GetValueOrDefault() == true && isChecked.HasValue)
                {
                    this.grid_VRlimit.Visibility = Visibility.Hidden;
                }
            }
            SetSaveBtnEnable(true);
            this.IsDefault = false;
        }
        /// <summary>
        /// Closes the confirmation dialog without saving and then forces a garbage collection.
        /// </summary>
        private void BTN_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Apps_DialogBox.Visibility = Visibility.Hidden;
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        /// <summary>
        /// The save is queued through Dispatcher.BeginInvoke, so it runs on the UI thread after
        /// this click handler returns, not inside it. Save_CPUOC runs before the Save button is
        /// disabled and the dialog is hidden.
        /// </summary>
        private void BTN_OK_Click(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.BeginInvoke((Delegate)new Action(() =>
            {
                System.Console.WriteLine("CPU OC App, save CPU OC");
                this.Save_CPUOC();
                this.SetSaveBtnEnable(false);
                this.Apps_DialogBox.Visibility = Visibility.Hidden;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }));
        }
        /// <summary>
        /// Pushes every setting out through DCHU in a fixed order: saved flag, power limits, VR,
        /// the ten core ratios, then voltages. For each value, the combo text is parsed into
        /// globalBuffer only when it differs from the buffer's string form, and the buffer value is
        /// sent either way. Text that is not numeric makes Convert throw, and every setting before
        /// that point has already been sent.
        /// </summary>
        private void Save_CPUOC()
        {
            // Collects one log line per value sent. All lines are written in one call at the end.
            string strec = "";

            // Sends 1 after any user edit since the last defaults load and 0 otherwise; see
            // IsDefault in Read_XTU_DefaultINFO.
            if (!this.IsDefault)
            {
                DCHU.SetIsSavedFlag(1);
            }
            else
            {
                DCHU.SetIsSavedFlag(0);
            }

            // The power-limit group is sent only when SupportPL is set. When it is not, those
            // combo boxes are neither parsed nor sent.
            if (SupportPL)
            {
                if (this.globalBuffer.PowerLimit_1_Current_Value.ToString() != this.comboBox_CPUPL1Minc.Text)
                {
                    this.globalBuffer.PowerLimit_1_Current_Value = Convert.ToInt32(this.comboBox_CPUPL1Minc.Text);
                }
                DCHU.SetPowerLimit1CurrentValue(this.globalBuffer.PowerLimit_1_Current_Value);
                strec = strec + "CPU OC Save_CPUOC, globalBuffer.PowerLimit_1_Current_Value=" + this.globalBuffer.PowerLimit_1_Current_Value.ToString() + "\r\n";
                // The time value is compared with the combo text as an integer string. A
                // fractional text such as "2.5" therefore always differs from the buffer, and
                // Convert.ToInt32 then throws on it.
                if (this.globalBuffer.PowerLimit_Time_Current.ToString() != this.comboBox_CPUPLTMinc.Text)
                {
                    this.globalBuffer.PowerLimit_Time_Current = Convert.ToInt32(this.comboBox_CPUPLTMinc.Text);
                }
                DCHU.SetPowerLimitTimeCurrentValue(this.globalBuffer.PowerLimit_Time_Current);
                strec = strec + "CPU OC Save_CPUOC, globalBuffer.PowerLimit_Time_Current=" + this.globalBuffer.PowerLimit_Time_Current.ToString() + "\r\n";
                if (this.globalBuffer.PowerLimit_2_Current_Value.ToString() != this.comboBox_CPUPL2Minc.Text)
                {
                    this.globalBuffer.PowerLimit_2_Current_Value = Convert.ToInt32(this.comboBox_CPUPL2Minc.Text);
                }
                DCHU.SetPowerLimit2CurrentValue(this.globalBuffer.PowerLimit_2_Current_Value);
                strec = strec + "CPU OC Save_CPUOC, globalBuffer.PowerLimit_2_Current_Value=" + this.globalBuffer.PowerLimit_2_Current_Value.ToString() + "\r\n";
            }

            if (SupportVR)
            {
                if (this.globalBuffer.CPUVR_Current_Value.ToString() != this.comboBox_CPUVRMinc.Text)
                {
                    this.globalBuffer.CPUVR_Current_Value = Convert.ToInt32(this.comboBox_CPUVRMinc.Text);
                }
                DCHU.SetCPUVR(this.globalBuffer.CPUVR_Current_Value);
                strec = strec + "CPU OC Save_CPUOC, globalBuffer.CPUVR_Current_Value=" + this.globalBuffer.CPUVR_Current_Value.ToString() + "\r\n";
                bool? isChecked = this.check_VRAuto.IsChecked;
                // This expression is nonzero only when IsChecked is true. Unchecked and null both
                // send 0.
                if ((isChecked.GetValueOrDefault() == false ? 0 : (isChecked.HasValue ? 1 : 0)) != 0)
                {
                    DCHU.SetCPUVRAuto(1);
                    strec += "CPU OC Save_CPUOC, VRAuto= True\r\n";
                }
                else
                {
                    DCHU.SetCPUVRAuto(0);
                    strec += "CPU OC Save_CPUOC, VRAuto= False\r\n";
                }
            }

            // Core ratios are sent for all ten cores regardless of SupportPL or SupportVR.
            // Example: buffer 40 with text "42" stores 42 and sends SetCoreRatio(1, 42); text "40"
            // skips the parse and still sends 40.
            if (this.globalBuffer.CPU_Core_1_Current_Ratio.ToString() != this.comboBox_CPURatioMinc1.Text)
            {
                this.globalBuffer.CPU_Core_1_Current_Ratio = Convert.ToInt32(this.comboBox_CPURatioMinc1.Text);
            }
            DCHU.SetCoreRatio(1, this.globalBuffer.CPU_Core_1_Current_Ratio);
            strec = strec + "CPU OC Save_CPUOC, globalBuffer.CPU_Core_1_Current_Ratio=" + this.globalBuffer.CPU_Core_1_Current_Ratio.ToString() + "\r\n";
            if (this.globalBuffer.CPU_Core_2_Current_Ratio.ToString() != this.comboBox_CPURatioMinc2.Text)
            {
                this.globalBuffer.CPU_Core_2_Current_Ratio = Convert.ToInt32(this.comboBox_CPURatioMinc2.Text);
            }
            DCHU.SetCoreRatio(2, this.globalBuffer.CPU_Core_2_Current_Ratio);
            strec = strec + "CPU OC Save_CPUOC, globalBuffer.CPU_Core_2_Current_Ratio=" + this.globalBuffer.CPU_Core_2_Current_Ratio.ToString() + "\r\n";
            if (this.globalBuffer.CPU_Core_3_Current_Ratio.ToString() != this.comboBox_CPURatioMinc3.Text)
            {
                this.globalBuffer.CPU_Core_3_Current_Ratio = Convert.ToInt32(this.comboBox_CPURatioMinc3.Text);
            }
            DCHU.SetCoreRatio(3, this.globalBuffer.CPU_Core_3_Current_Ratio);
            strec = strec + "CPU OC Save_CPUOC, globalBuffer.CPU_Core_3_Current_Ratio=" + this.globalBuffer.CPU_Core_3_Current_Ratio.ToString() + "\r\n";
            if (this.globalBuffer.CPU_Core_4_Current_Ratio.ToString() != this.comboBox_CPURatioMinc4.Text)
            {
                this.globalBuffer.CPU_Core_4_Current_Ratio = Convert.ToInt32(this.comboBox_CPURatioMinc4.Text);
            }
            DCHU.SetCoreRatio(4, this.globalBuffer.CPU_Core_4_Current_Ratio);
            strec = strec + "CPU OC Save_CPUOC, globalBuffer.CPU_Core_4_Current_Ratio=" + this.globalBuffer.CPU_Core_4_Current_Ratio.ToString() + "\r\n";
            if (this.globalBuffer.CPU_Core_5_Current_Ratio.ToString() != this.comboBox_CPURatioMinc5.Text)
            {
                this.globalBuffer.CPU_Core_5_Current_Ratio = Convert.ToInt32(this.comboBox_CPURatioMinc5.Text);
            }
            DCHU.SetCoreRatio(5, this.globalBuffer.CPU_Core_5_Current_Ratio);
            strec = strec + "CPU OC Save_CPUOC, globalBuffer.CPU_Core_5_Current_Ratio=" + this.globalBuffer.CPU_Core_5_Current_Ratio.ToString() + "\r\n";
            if (this.globalBuffer.CPU_Core_6_Current_Ratio.ToString() != this.comboBox_CPURatioMinc6.Text)
            {
                this.globalBuffer.CPU_Core_6_Current_Ratio = Convert.ToInt32(this.comboBox_CPURatioMinc6.Text);
            }
            DCHU.SetCoreRatio(6, this.globalBuffer.CPU_Core_6_Current_Ratio);
            strec = strec + "CPU OC Save_CPUOC, globalBuffer.CPU_Core_6_Current_Ratio=" + this.globalBuffer.CPU_Core_6_Current_Ratio.ToString() + "\r\n";
            if (this.globalBuffer.CPU_Core_7_Current_Ratio.ToString() != this.comboBox_CPURatioMinc7.Text)
            {
                this.globalBuffer.CPU_Core_7_Current_Ratio = Convert.ToInt32(this.comboBox_CPURatioMinc7.Text);
            }
            DCHU.SetCoreRatio(7, this.globalBuffer.CPU_Core_7_Current_Ratio);
            strec = strec + "CPU OC Save_CPUOC, globalBuffer.CPU_Core_7_Current_Ratio=" + this.globalBuffer.CPU_Core_7_Current_Ratio.ToString() + "\r\n";
            if (this.globalBuffer.CPU_Core_8_Current_Ratio.ToString() != this.comboBox_CPURatioMinc8.Text)
            {
                this.globalBuffer.CPU_Core_8_Current_Ratio = Convert.ToInt32(this.comboBox_CPURatioMinc8.Text);
            }
            DCHU.SetCoreRatio(8, this.globalBuffer.CPU_Core_8_Current_Ratio);
            strec = strec + "CPU OC Save_CPUOC, globalBuffer.CPU_Core_8_Current_Ratio=" + this.globalBuffer.CPU_Core_8_Current_Ratio.ToString() + "\r\n";
            if (this.globalBuffer.CPU_Core_9_Current_Ratio.ToString() != this.comboBox_CPURatioMinc9.Text)
            {
                this.globalBuffer.CPU_Core_9_Current_Ratio = Convert.ToInt32(this.comboBox_CPURatioMinc9.Text);
            }
            DCHU.SetCoreRatio(9, this.globalBuffer.CPU_Core_9_Current_Ratio);
            strec = strec + "CPU OC Save_CPUOC, globalBuffer.CPU_Core_9_Current_Ratio=" + this.globalBuffer.CPU_Core_9_Current_Ratio.ToString() + "\r\n";
            if (this.globalBuffer.CPU_Core_10_Current_Ratio.ToString() != this.comboBox_CPURatioMinc10.Text)
            {
                this.globalBuffer.CPU_Core_10_Current_Ratio = Convert.ToInt32(this.comboBox_CPURatioMinc10.Text);
            }
            DCHU.SetCoreRatio(10, this.globalBuffer.CPU_Core_10_Current_Ratio);
            strec = strec + "CPU OC Save_CPUOC, globalBuffer.CPU_Core_10_Current_Ratio=" + this.globalBuffer.CPU_Core_10_Current_Ratio.ToString() + "\r\n";

            // The voltage group runs only under the same condition that filled those controls in
            // Read_XTU_DefaultINFO.
            if (this.IsControlCenterControlCPU_UnderVolting)
            {
                DCHU.SetVoltageMode(1);
                strec += "CPU OC Save_CPUOC, CPU_VoltageMode= 1\r\n";
                if (this.globalBuffer.Voltage_Core_Offset_Value.ToString() != this.comboBox_CPUAdaptive_CPUCoreCache.Text)
                {
                    this.globalBuffer.Voltage_Core_Offset_Value = Convert.ToInt32(this.comboBox_CPUAdaptive_CPUCoreCache.Text);
                }
                DCHU.SetCoreVoltage(this.globalBuffer.Voltage_Core_Offset_Value);
                strec = strec + "CPU OC Save_CPUOC, CPU Core and Cache Vaoltage, globalBuffer.Voltage_Core_Offset_Value=" + this.globalBuffer.Voltage_Core_Offset_Value.ToString() + "\r\n";

                // Graphics voltage is sent only for custom_id 1, matching the row that is visible
                // only in that case.
                if (this.custom_id == 1)
                {
                    if (this.globalBuffer.Voltage_Graphics_Value.ToString() != this.comboBox_CPUAdaptive_Graphics.Text)
                    {
                        this.globalBuffer.Voltage_Graphics_Value = Convert.ToInt32(this.comboBox_CPUAdaptive_Graphics.Text);
                    }
                    DCHU.SetGraphicsVoltage(this.globalBuffer.Voltage_Graphics_Value);
                    strec = strec + "CPU OC Save_CPUOC, Graphics core and Media Voltage, globalBuffer.Voltage_Graphics_Value=" + this.globalBuffer.Voltage_Graphics_Value.ToString()
                        + ",custom_id=" + this.custom_id.ToString() + "\r\n";
                }
                // A stored 0 has the string form "0", which differs from "default", so selecting
                // "default" stores 0f again. Any other text is parsed as a float, for example
                // "1.2".
                if (this.globalBuffer.Voltage_Override_Value.ToString() != this.comboBox_CPUAdaptivee_override.Text)
                {
                    if (this.comboBox_CPUAdaptivee_override.Text == "default")
                    {
                        this.globalBuffer.Voltage_Override_Value = 0f;
                    }
                    else
                    {
                        this.globalBuffer.Voltage_Override_Value = Convert.ToSingle(this.comboBox_CPUAdaptivee_override.Text);
                    }
                }
                DCHU.SetOverrideVoltage(this.globalBuffer.Voltage_Override_Value);
                strec = strec + "CPU OC Save_CPUOC, CPU Override Offset, globalBuffer.Voltage_Override_Value=" + this.globalBuffer.Voltage_Override_Value.ToString() + "\r\n";
            }
            // The log text is written once, after all DCHU calls, so a throw partway through
            // leaves no log of the values already sent.
            DebugLog.WriteDbgLog2Outlog(strec);
            DebugLog.WriteDbgLog2Inlog("cpuoc_bg_106");
        }
        /// <summary>
        /// Keeps the VR combo box in step with the slider. Each handler sets the other control, and
        /// the cycle stops once both agree, because setting a value that has not changed raises no
        /// further change event. Both handlers mark the settings as edited.
        /// </summary>
        private void SL_VR_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.comboBox_CPUVRMinc.SelectedIndex = (int)this.SL_VR.Value;
            this.SetSaveBtnEnable(true);
            this.IsDefault = false;
        }

        private void comboBox_CPUVRMinc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The combo box index becomes the slider value. With the list starting at -50, the
            // combo value -50 sits at index 0, so the slider reads 0.
            this.SL_VR.Value = (double)this.comboBox_CPUVRMinc.SelectedIndex;
            this.SetSaveBtnEnable(true);
            this.IsDefault = false;
        }

        /// <summary>
        /// Outside full screen, shows the move cursor over the top strip (Y under 60, X between 468
        /// and 969 in window coordinates) and removes the override elsewhere. This is the same area
        /// that Apps_2_MouseLeftButtonDown uses for dragging.
        /// </summary>
        private void Apps_main_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.point = e.GetPosition(this);
            if (!this.isWindowsFullscreen)
            {
                if (this.point.Y < 60.0 && this.point.X > 468.0 && this.point.X < 969.0)
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.SizeAll;
                else
                    System.Windows.Input.Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// A left press inside the same top strip starts DragMove. The bounds must stay in step
        /// with those in Apps_main_MouseMove, or the cursor will promise a drag that does not
        /// happen.
        /// </summary>
        private void Apps_2_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.point = e.GetPosition(this);
            if (!this.isWindowsFullscreen)
            {
                if (this.point.Y < 60.0 && this.point.X > 468.0 && this.point.X < 969.0)
                    this.DragMove();
            }
        }

        /// <summary>
        /// Switches to the Power Limit panel only when power_mode is 2; any other mode ignores the
        /// click. It hides the other four panels, resets their tab images to normal, and shows this
        /// tab as selected with white text while the other labels turn gray.
        /// </summary>
        private void power_limit_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.power_mode != 2)
                return;
            this.Apps_CPU_VR_Limit.Visibility = Visibility.Hidden;
            this.Apps_CPU_Voltage.Visibility = Visibility.Hidden;
            this.Apps_CPU_Ratio_Override.Visibility = Visibility.Hidden;
            this.Apps_Cache_Ratio_Override.Visibility = Visibility.Hidden;
            this.Apps_Power_Limit.Visibility = Visibility.Visible;
            BitmapImage bitmapImage1 = new BitmapImage(new Uri("Assets/btn_cpu_ratio_override_normal.png", UriKind.Relative));
            this.CPU_ratio_IMAGE.Source = (ImageSource)bitmapImage1;
            bitmapImage1 = new BitmapImage(new Uri("Assets/btn_cache_ratio_override_normal.png", UriKind.Relative));
            this.cache_ratio_IMAGE.Source = (ImageSource)bitmapImage1;
            bitmapImage1 = new BitmapImage(new Uri("Assets/btn_cpu_voltage_normal.png", UriKind.Relative));
            this.CPU_Voltage_IMAGE.Source = (ImageSource)bitmapImage1;
            bitmapImage1 = new BitmapImage(new Uri("Assets/btn_cpu_vr_limit_normal.png", UriKind.Relative));
            this.CPU_VR_IMAGE.Source = (ImageSource)bitmapImage1;
            bitmapImage1 = new BitmapImage(new Uri("Assets/btn_power_limit_selected.png", UriKind.Relative));
            this.power_limit_IMAGE.Source = (ImageSource)bitmapImage1;
            this.power_limit_LABEL.Foreground = (System.Windows.Media.Brush)new SolidColorBrush(System.Windows.Media.Colors.White);
            this.CPU_VR_LABEL.Foreground = (System.Windows.Media.Brush)new SolidColorBrush(System.Windows.Media.Color.FromArgb(byte.MaxValue, (byte)102, (byte)102, (byte)102));
            this.CPU_Voltage_LABEL.Foreground = (System.Windows.Media.Brush)new SolidColorBrush(System.Windows.Media.Color.FromArgb(byte.MaxValue, (byte)102, (byte)102, (byte)102));
            this.cache_ratio_LABEL.Foreground = (System.Windows.Media.Brush)new SolidColorBrush(System.Windows.Media.Color.FromArgb(byte.MaxValue, (byte)102, (byte)102, (byte)102));
            this.CPU_ratio_LABEL.Foreground = (System.Windows.Media.Brush)new SolidColorBrush(System.Windows.Media.Color.FromArgb(byte.MaxValue, (byte)102, (byte)102, (byte)102));
        }
        #endregion
    }
}
