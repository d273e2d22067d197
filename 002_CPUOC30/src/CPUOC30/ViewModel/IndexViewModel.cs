/*
 * Connects the main window to two hardware models. Initial asks OverClockModel to load, then
 * copies its processor description, current tuning values and per-core ratios into properties that
 * raise change notifications. It also fills the value-scale lists and reads two firmware flags
 * through DCHUModel. After that the view can reset those properties to the model's defaults with
 * GetDefaultInfo, refresh live sensor figures with GetPerSecondInfo, and check whether tuning and
 * the tuning service are available. SetXTUInfoToInsydeBuffer pushes every edited value to
 * firmware. Call Initial before anything else, because until then the properties keep their type
 * defaults.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using CPUOC30.Model;
using CPUOC;

namespace CPUOC30.ViewModel
{
    /// <summary>
    /// Holds one int property per performance core (ten) and efficiency core (sixteen). Each
    /// property is tied to a fixed ratio key, and the read and write paths below share those keys.
    /// </summary>
    class IndexViewModel : ViewModelBase
    {
        /// <summary>
        /// To track data changed else GUI update only one time!
        /// </summary>
        #region Scale Data List

        public List<decimal> PL1PL2DataList = new List<decimal>();
        /// <summary>
        /// Each scale list is a plain field, so replacing it in Initial raises no PropertyChanged.
        /// It stays empty until Initial assigns the model's list for the matching type number (PL
        /// time is type 2).
        /// </summary>
        public List<decimal> PLTimeDataList = new List<decimal>();
        public List<decimal> VRDataList = new List<decimal>();
        public List<decimal> VoltageOffsetDataList = new List<decimal>();
        public List<decimal> GraphicsVoltageOffsetDataList = new List<decimal>();
        /// <summary>
        /// Unlike the numeric lists, the override-voltage scale holds strings and comes from the
        /// parameterless GetScaleDataList overload.
        /// </summary>
        public List<string> OverrideVoltageDataList = new List<string>();
        public List<decimal> CPUCoreDataList = new List<decimal>();

        #endregion

        #region Define 
        /// <summary>
        /// Processor description, copied once from OverClockModel in Initial; the editable tuning
        /// values follow.
        /// </summary>
        private string model_name;
        private int turbo_min;
        private int turbo_max;
        private int memory_speed_max;
        private decimal reference;

        /// <summary>
        /// Backing fields for the tunable values. Initial loads them from the model's Current_*
        /// values, GetDefaultInfo overwrites them with its Default_* values, and
        /// SetXTUInfoToInsydeBuffer sends them to firmware.
        /// </summary>
        private int pl1;
        private int pl2;
        private float pl_time;
        private bool cpu_vr_auto;
        private int cpu_vr;
        private int voltage_offset;
        private float voltage_override;
        private int voltage_gt;

        /// <summary>
        /// Ratio per performance core. A core is filled only when its key appears in the model's
        /// ratio dictionary; otherwise it keeps its earlier value, which is 0 at start.
        /// </summary>
        private int p_core_1;
        private int p_core_2;
        private int p_core_3;
        private int p_core_4;
        private int p_core_5;
        private int p_core_6;
        private int p_core_7;
        private int p_core_8;
        private int p_core_9;
        private int p_core_10;

        private int e_core_1;
        private int e_core_2;
        private int e_core_3;
        private int e_core_4;
        private int e_core_5;
        private int e_core_6;
        private int e_core_7;
        private int e_core_8;
        private int e_core_9;
        private int e_core_10;
        private int e_core_11;
        private int e_core_12;
        private int e_core_13;
        private int e_core_14;
        private int e_core_15;
        private int e_core_16;

        /// <summary>
        /// Live sensor readings. GetPerSecondInfo assigns these fields directly rather than through
        /// the properties, so refreshing them raises no PropertyChanged on its own.
        /// </summary>
        private int cpu_frequency_per_second;
        private string voltage_per_second;
        private int temperature_per_second;
        private int cpu_usage_per_second;
        private int memory_frequency_per_second;

        /// <summary>
        /// Stays false until Initial reads it. DCHUModel reports true when bit 64 of firmware item
        /// 96 is clear.
        /// </summary>
        public bool IsControlCenterControlCPU_UnderVolting = false;
        /// <summary>
        /// Customer id byte, read in Initial and 0 before then. It is compared with the numeric
        /// values of the Customer enumerations (0 is Standard).
        /// </summary>
        public byte Custom_Id = 0;

        /// <summary>
        /// Every bound property below follows one pattern: the setter stores the value, then raises
        /// PropertyChanged so the view updates.
        /// </summary>
        public string Model_Name
        {
            get { return model_name; }
            set { model_name = value; RaisePropertyChanged(() => Model_Name); }
        }

        public int Turbo_Min
        {
            get { return turbo_min; }
            set { turbo_min = value; RaisePropertyChanged(() => Turbo_Min); }
        }

        public int Turbo_Max
        {
            get { return turbo_max; }
            set { turbo_max = value; RaisePropertyChanged(() => Turbo_Max); }
        }

        public int Memory_Speed_Max
        {
            get { return memory_speed_max; }
            set { memory_speed_max = value; RaisePropertyChanged(() => Memory_Speed_Max); }
        }

        public decimal Reference
        {
            get { return reference; }
            set { reference = value; RaisePropertyChanged(() => Reference); }
        }

        public int PL1
        {
            get { return pl1; }
            set { pl1 = value;  RaisePropertyChanged(() => PL1); }
        }
        public int Default_PL1 { get; set; }

        public int PL2
        {
            get { return pl2; }
            set { pl2 = value; RaisePropertyChanged(() => PL2); }
        }
        public int Default_PL2 { get; set; }

        public float PL_Time
        {
            get { return pl_time; }
            set { pl_time = value; RaisePropertyChanged(() => PL_Time); }
        }
        public float Default_PLTime { get; set; }

        /// <summary>
        /// Sent to firmware as 1 for true and 0 for false by DCHUModel.SetCPUVRAuto.
        /// </summary>
        public bool CPU_VR_Auto
        {
            get { return cpu_vr_auto; }
            set { cpu_vr_auto = value; RaisePropertyChanged(() => CPU_VR_Auto); }
        }
        public bool Default_CPU_VR_Auto { get; set; }

        public int CPU_VR
        {
            get { return cpu_vr; }
            set { cpu_vr = value; RaisePropertyChanged(() => CPU_VR); }
        }
        public int Default_CPU_VR { get; set; }

        public int Voltage_Offset
        {
            get { return voltage_offset; }
            set { voltage_offset = value; RaisePropertyChanged(() => Voltage_Offset); }
        }
        public int Default_Voltage_Offset { get; set; }

        public float Voltage_Override
        {
            get { return voltage_override; }
            set { voltage_override = value; RaisePropertyChanged(() => Voltage_Override); }
        }
        public float Default_Voltage_Override { get; set; }

        /// <summary>
        /// Written out on every save, but DCHUModel passes it to firmware only when the customer id
        /// equals Customer.Braritix (1).
        /// </summary>
        public int Voltage_GT
        {
            get { return voltage_gt; }
            set { voltage_gt = value; RaisePropertyChanged(() => Voltage_GT); }
        }
        public int Default_Voltage_GT { get; set; }

        /// <summary>
        /// P_Core_1 to P_Core_10 map to ratio keys 29, 30, 31, 32, 42, 43, 96, 97, 107 and 108, in
        /// that order, both when reading and when writing.
        /// </summary>
        public int P_Core_1
        {
            get { return p_core_1; }
            set { p_core_1 = value; RaisePropertyChanged(() => P_Core_1); }
        }

        public int P_Core_2
        {
            get { return p_core_2; }
            set { p_core_2 = value; RaisePropertyChanged(() => P_Core_2); }
        }

        public int P_Core_3
        {
            get { return p_core_3; }
            set { p_core_3 = value; RaisePropertyChanged(() => P_Core_3); }
        }

        public int P_Core_4
        {
            get { return p_core_4; }
            set { p_core_4 = value; RaisePropertyChanged(() => P_Core_4); }
        }

        public int P_Core_5
        {
            get { return p_core_5; }
            set { p_core_5 = value; RaisePropertyChanged(() => P_Core_5); }
        }

        public int P_Core_6
        {
            get { return p_core_6; }
            set { p_core_6 = value; RaisePropertyChanged(() => P_Core_6); }
        }

        public int P_Core_7
        {
            get { return p_core_7; }
            set { p_core_7 = value; RaisePropertyChanged(() => P_Core_7); }
        }

        public int P_Core_8
        {
            get { return p_core_8; }
            set { p_core_8 = value; RaisePropertyChanged(() => P_Core_8); }
        }

        public int P_Core_9
        {
            get { return p_core_9; }
            set { p_core_9 = value; RaisePropertyChanged(() => P_Core_9); }
        }

        public int P_Core_10
        {
            get { return p_core_10; }
            set { p_core_10 = value; RaisePropertyChanged(() => P_Core_10); }
        }

        /// <summary>
        /// E_Core_1 to E_Core_16 map to consecutive ratio keys 4500 to 4515, so E_Core_n uses key
        /// 4499 + n. For example, E_Core_4 is key 4503.
        /// </summary>
        public int E_Core_1
        {
            get { return e_core_1; }
            set { e_core_1 = value; RaisePropertyChanged(() => E_Core_1); }
        }

        public int E_Core_2
        {
            get { return e_core_2; }
            set { e_core_2 = value; RaisePropertyChanged(() => E_Core_2); }
        }

        public int E_Core_3
        {
            get { return e_core_3; }
            set { e_core_3 = value; RaisePropertyChanged(() => E_Core_3); }
        }

        public int E_Core_4
        {
            get { return e_core_4; }
            set { e_core_4 = value; RaisePropertyChanged(() => E_Core_4); }
        }

        public int E_Core_5
        {
            get { return e_core_5; }
            set { e_core_5 = value; RaisePropertyChanged(() => E_Core_5); }
        }

        public int E_Core_6
        {
            get { return e_core_6; }
            set { e_core_6 = value; RaisePropertyChanged(() => E_Core_6); }
        }

        public int E_Core_7
        {
            get { return e_core_7; }
            set { e_core_7 = value; RaisePropertyChanged(() => E_Core_7); }
        }

        public int E_Core_8
        {
            get { return e_core_8; }
            set { e_core_8 = value; RaisePropertyChanged(() => E_Core_8); }
        }

        public int E_Core_9
        {
            get { return e_core_9; }
            set { e_core_9 = value; RaisePropertyChanged(() => E_Core_9); }
        }

        public int E_Core_10
        {
            get { return e_core_10; }
            set { e_core_10 = value; RaisePropertyChanged(() => E_Core_10); }
        }

        public int E_Core_11
        {
            get { return e_core_11; }
            set { e_core_11 = value; RaisePropertyChanged(() => E_Core_11); }
        }

        public int E_Core_12
        {
            get { return e_core_12; }
            set { e_core_12 = value; RaisePropertyChanged(() => E_Core_12); }
        }

        public int E_Core_13
        {
            get { return e_core_13; }
            set { e_core_13 = value; RaisePropertyChanged(() => E_Core_13); }
        }

        public int E_Core_14
        {
            get { return e_core_14; }
            set { e_core_14 = value; RaisePropertyChanged(() => E_Core_14); }
        }

        public int E_Core_15
        {
            get { return e_core_15; }
            set { e_core_15 = value; RaisePropertyChanged(() => E_Core_15); }
        }

        public int E_Core_16
        {
            get { return e_core_16; }
            set { e_core_16 = value; RaisePropertyChanged(() => E_Core_16); }
        }

        public int CPU_Frequency_Per_Second
        {
            get { return cpu_frequency_per_second; }
            set { cpu_frequency_per_second = value; RaisePropertyChanged(() => CPU_Frequency_Per_Second); }
        }

        /// <summary>
        /// Kept as text because DCHUModel converts the firmware voltage reading with ToString.
        /// </summary>
        public string Voltage_Per_Second
        {
            get { return voltage_per_second; }
            set { voltage_per_second = value; RaisePropertyChanged(() => Voltage_Per_Second); }
        }

        public int Temperature_Per_Second
        {
            get { return temperature_per_second; }
            set { temperature_per_second = value; RaisePropertyChanged(() => Temperature_Per_Second); }
        }

        /// <summary>
        /// Comes from OverClockModel first; when that result is negative, the firmware utilization
        /// figure is used instead.
        /// </summary>
        public int CPU_Usage_Per_Second
        {
            get { return cpu_usage_per_second; }
            set { cpu_usage_per_second = value; RaisePropertyChanged(() => CPU_Usage_Per_Second); }
        }

        public int Memory_Frequency_Per_Second
        {
            get { return memory_frequency_per_second; }
            set { memory_frequency_per_second = value; RaisePropertyChanged(() => Memory_Frequency_Per_Second); }
        }
        /// <summary>
        /// Has no backing field: each read queries firmware through DCHUModel, and the setter
        /// writes straight through without raising PropertyChanged.
        /// </summary>
        public int IsFullScreen
        {
            get { return dchuModel.GetFullScreen(); }
            set { dchuModel.SetFullScreen(value); }
        }

        #endregion

        #region Enum
        /// <summary>
        /// Numbers the scale list types 1 to 7. Initial passes the same literal integers 1 to 6 to
        /// GetScaleDataList, and the override voltage list uses the parameterless overload instead
        /// of 7.
        /// </summary>
        enum ScaleDataListType
        {
            PL1PL2 = 1,
            PLTime = 2,
            CPU_VR = 3,
            Voltage_Offset = 4,
            Voltage_Graphics = 5,
            Core_Ratio = 6,
            Voltage_Override = 7
        }
        #endregion

        #region Model
        /// <summary>
        /// Both models live as long as the view model, and every read and write below goes through
        /// these two instances.
        /// </summary>
        OverClockModel overClockModel = new OverClockModel();
        DCHUModel dchuModel = new DCHUModel();
        #endregion

        #region Initial
        public void Initial()
        {
            // Called before the copies below, which read the model's fields after this load step.
            overClockModel.Initial();

            Model_Name = overClockModel.model_name;
            Turbo_Min = overClockModel.turbo_min;
            Turbo_Max = overClockModel.turbo_max;
            Memory_Speed_Max = overClockModel.memory_speed_max;
            Reference = overClockModel.reference;

            PL1 = overClockModel.Current_PL1;
            PL2 = overClockModel.Current_PL2;
            PL_Time = overClockModel.Current_PLTime;
            CPU_VR_Auto = overClockModel.Current_CPU_VR_Auto;
            CPU_VR = overClockModel.Current_CPU_VR;
            Voltage_Offset = overClockModel.Current_Voltage_Offset;
            Voltage_Override = overClockModel.Current_Voltage_Override;
            Voltage_GT = overClockModel.Current_Voltage_GT;

            // Ratios come from Current_Ratio here; GetDefaultInfo uses Default_Ratio with the same
            // key mapping.
            GetCoreRatioFromModel();

            // Seeds the live readings once during start-up.
            GetPerSecondInfo();

            // The literal type numbers 1 to 6 match ScaleDataListType: PL1/PL2, PL time, VR, core
            // voltage offset, graphics voltage offset and core ratio.
            PL1PL2DataList = GetScaleDataList(1);
            PLTimeDataList = GetScaleDataList(2);
            VRDataList = GetScaleDataList(3);
            VoltageOffsetDataList = GetScaleDataList(4);
            GraphicsVoltageOffsetDataList = GetScaleDataList(5);
            CPUCoreDataList = GetScaleDataList(6);
            OverrideVoltageDataList = GetScaleDataList();

            IsControlCenterControlCPU_UnderVolting = dchuModel.IsControlCenterControlCPU_UnderVolting();
            Custom_Id = dchuModel.GetCustomId();
        }

        /// <summary>
        /// Resets the editable values, including all ratios, to the model's defaults in memory
        /// only; nothing reaches firmware until SetXTUInfoToInsydeBuffer runs. Each assignment
        /// raises PropertyChanged, so the view shows the defaults at once.
        /// </summary>
        public void GetDefaultInfo()
        {
            PL1 = overClockModel.Default_PL1;
            PL2 = overClockModel.Default_PL2;
            PL_Time = overClockModel.Default_PLTime;
            CPU_VR_Auto = overClockModel.Default_CPU_VR_Auto;
            CPU_VR = overClockModel.Default_CPU_VR;
            Voltage_Offset = overClockModel.Default_Voltage_Offset;
            Voltage_Override = overClockModel.Default_Voltage_Override;
            Voltage_GT = overClockModel.Default_Voltage_GT;

            GetDefaultRatioFromModel();
        }

        /// <summary>
        /// Returns the model's list of messages unchanged.
        /// </summary>
        public List<string> GetPlatformCompatibilityIssues() 
        {
            return overClockModel.GetPlatformCompatibilityIssues();
        }

        /// <summary>
        /// Walks Default_Ratio and assigns each known key to its core property, casting the value
        /// to int. Keys outside the mapping are ignored, and a core missing from the dictionary
        /// keeps its previous value. Example: an entry with key 43 and value 45 sets P_Core_6 to
        /// 45.
        /// </summary>
        private void GetDefaultRatioFromModel()
        {
            foreach (var item in overClockModel.Default_Ratio)
            {
                if (item.Key == 29) { P_Core_1 = (int)item.Value; }
                if (item.Key == 30) { P_Core_2 = (int)item.Value; }
                if (item.Key == 31) { P_Core_3 = (int)item.Value; }
                if (item.Key == 32) { P_Core_4 = (int)item.Value; }
                if (item.Key == 42) { P_Core_5 = (int)item.Value; }
                if (item.Key == 43) { P_Core_6 = (int)item.Value; }
                if (item.Key == 96) { P_Core_7 = (int)item.Value; }
                if (item.Key == 97) { P_Core_8 = (int)item.Value; }
                if (item.Key == 107) { P_Core_9 = (int)item.Value; }
                if (item.Key == 108) { P_Core_10 = (int)item.Value; }
                if (item.Key == 4500) { E_Core_1 = (int)item.Value; }
                if (item.Key == 4501) { E_Core_2 = (int)item.Value; }
                if (item.Key == 4502) { E_Core_3 = (int)item.Value; }
                if (item.Key == 4503) { E_Core_4 = (int)item.Value; }
                if (item.Key == 4504) { E_Core_5 = (int)item.Value; }
                if (item.Key == 4505) { E_Core_6 = (int)item.Value; }
                if (item.Key == 4506) { E_Core_7 = (int)item.Value; }
                if (item.Key == 4507) { E_Core_8 = (int)item.Value; }
                if (item.Key == 4508) { E_Core_9 = (int)item.Value; }
                if (item.Key == 4509) { E_Core_10 = (int)item.Value; }
                if (item.Key == 4510) { E_Core_11 = (int)item.Value; }
                if (item.Key == 4511) { E_Core_12 = (int)item.Value; }
                if (item.Key == 4512) { E_Core_13 = (int)item.Value; }
                if (item.Key == 4513) { E_Core_14 = (int)item.Value; }
                if (item.Key == 4514) { E_Core_15 = (int)item.Value; }
                if (item.Key == 4515) { E_Core_16 = (int)item.Value; }
            }
        }

        /// <summary>
        /// Uses the same key mapping as GetDefaultRatioFromModel but reads Current_Ratio. Initial
        /// calls it once.
        /// </summary>
        private void GetCoreRatioFromModel()
        {
            foreach (var item in overClockModel.Current_Ratio)
            {
                if (item.Key == 29) { P_Core_1 = (int)item.Value; }
                if (item.Key == 30) { P_Core_2 = (int)item.Value; }
                if (item.Key == 31) { P_Core_3 = (int)item.Value; }
                if (item.Key == 32) { P_Core_4 = (int)item.Value; }
                if (item.Key == 42) { P_Core_5 = (int)item.Value; }
                if (item.Key == 43) { P_Core_6 = (int)item.Value; }
                if (item.Key == 96) { P_Core_7 = (int)item.Value; }
                if (item.Key == 97) { P_Core_8 = (int)item.Value; }
                if (item.Key == 107) { P_Core_9 = (int)item.Value; }
                if (item.Key == 108) { P_Core_10 = (int)item.Value; }
                if (item.Key == 4500) { E_Core_1 = (int)item.Value; }
                if (item.Key == 4501) { E_Core_2 = (int)item.Value; }
                if (item.Key == 4502) { E_Core_3 = (int)item.Value; }
                if (item.Key == 4503) { E_Core_4 = (int)item.Value; }
                if (item.Key == 4504) { E_Core_5 = (int)item.Value; }
                if (item.Key == 4505) { E_Core_6 = (int)item.Value; }
                if (item.Key == 4506) { E_Core_7 = (int)item.Value; }
                if (item.Key == 4507) { E_Core_8 = (int)item.Value; }
                if (item.Key == 4508) { E_Core_9 = (int)item.Value; }
                if (item.Key == 4509) { E_Core_10 = (int)item.Value; }
                if (item.Key == 4510) { E_Core_11 = (int)item.Value; }
                if (item.Key == 4511) { E_Core_12 = (int)item.Value; }
                if (item.Key == 4512) { E_Core_13 = (int)item.Value; }
                if (item.Key == 4513) { E_Core_14 = (int)item.Value; }
                if (item.Key == 4514) { E_Core_15 = (int)item.Value; }
                if (item.Key == 4515) { E_Core_16 = (int)item.Value; }
            }
        }

        /// <summary>
        /// Reads four values from firmware through DCHUModel and the CPU usage from OverClockModel.
        /// </summary>
        public void GetPerSecondInfo()
        {
            cpu_frequency_per_second = dchuModel.GetCPUFrequency();

            voltage_per_second = dchuModel.GetCPUVoltage();

            temperature_per_second = dchuModel.GetCPUTemperature();

            memory_frequency_per_second = dchuModel.GetMemoryFrequency();

            cpu_usage_per_second = overClockModel.GetCPUTotalUsage();
            // A negative usage from OverClockModel marks it unavailable; for example, -1 is
            // replaced by the firmware utilization figure.
            if (cpu_usage_per_second < 0) { cpu_usage_per_second = dchuModel.GetCPUUtilization(); }
        }

        /// <summary>
        /// Both overloads delegate to OverClockModel. The int overload returns decimals for the
        /// given type; the parameterless one returns the override voltage strings.
        /// </summary>
        private List<decimal> GetScaleDataList(int dataType)
        {
            return overClockModel.GetScaleDataList(dataType);
        }

        private List<string> GetScaleDataList() 
        {
            return overClockModel.GetScaleDataList();
        }

        #endregion

        #region CPU OC Support Check

        /// <summary>
        /// Checks the two firmware support bits in order and reports the first that fails: -1 when
        /// bit 0x40 of item 16 is clear, -2 when bit 23 of item 122 is clear, and 0 when both are
        /// set.
        /// </summary>
        public int CheckSupportCPUOC()
        {
            if (!dchuModel.IsSupport_CPUOC_WMI16())
            {
                return -1;
            }
            else if (!dchuModel.IsSupport_CPUOC_Wmi122Bit23())
            {
                return -2;
            }
            return 0;
        }

        #endregion

        #region Check XTU Service State

        /// <summary>
        /// Returns -1 when the tuning service is not installed, -2 when it is installed but not
        /// running, and 0 when it runs. The running check is made only after the service is found.
        /// </summary>
        public int CheckXTUServiceStatus()
        {
            if (!overClockModel.IsXTUServiceExist())
            {
                return -1;
            }
            else
            {
                if (!overClockModel.IsXTUServiceRunning())
                {
                    return -2;
                }
            }
            return 0;
        }

        #endregion

        #region Define String
        /// <summary>
        /// Delegates the text lookup to OverClockModel.
        /// </summary>
        public string TranslationLanguage(string Text)
        {
            return overClockModel.TranslationLanguage(Text);
        }
        #endregion

        #region PPM Support

        /// <summary>
        /// Returns the single settings byte that DCHUModel reads for the power mode, widened to
        /// int.
        /// </summary>
        public int GetPowerMode()
        {
            return dchuModel.GetPowerMode();
        }

        #endregion

        #region Set Data to XTU System

        /// <summary>
        /// Sends the current edited values through DCHUModel. The saved flag 1 goes first, then the
        /// power limits and their time window, the regulator settings, the voltages, and all
        /// twenty-six core ratios under the same keys used when reading. It finishes by writing a
        /// fixed tag to the PowerBiosServerLog event log when that log exists.
        /// </summary>
        public void SetXTUInfoToInsydeBuffer()
        {
            // The saved flag goes out before any value, as its own one-byte application setting.
            dchuModel.SetIsSaved(1);
            dchuModel.SetPowerLimit1CurrentValue(PL1);
            dchuModel.SetPowerLimitTimeCurrentValue(PL_Time);
            dchuModel.SetPowerLimit2CurrentValue(PL2);
            dchuModel.SetCPUVRAuto(CPU_VR_Auto);
            dchuModel.SetCPUVR(CPU_VR);
            dchuModel.SetCoreVoltage(Voltage_Offset);
            dchuModel.SetOverrideVoltage(Voltage_Override);
            // Has no effect unless the customer id is Customer.Braritix; see
            // DCHUModel.SetGraphicsVoltage.
            dchuModel.SetGraphicsVoltage(Voltage_GT);
            // These ratio ids must stay identical to the keys in GetCoreRatioFromModel, or a value
            // read for one core would be stored for another.
            dchuModel.SetCoreRatio(29, P_Core_1);
            dchuModel.SetCoreRatio(30, P_Core_2);
            dchuModel.SetCoreRatio(31, P_Core_3);
            dchuModel.SetCoreRatio(32, P_Core_4);
            dchuModel.SetCoreRatio(42, P_Core_5);
            dchuModel.SetCoreRatio(43, P_Core_6);
            dchuModel.SetCoreRatio(96, P_Core_7);
            dchuModel.SetCoreRatio(97, P_Core_8);
            dchuModel.SetCoreRatio(107, P_Core_9);
            dchuModel.SetCoreRatio(108, P_Core_10);
            dchuModel.SetCoreRatio(4500, E_Core_1);
            dchuModel.SetCoreRatio(4501, E_Core_2);
            dchuModel.SetCoreRatio(4502, E_Core_3);
            dchuModel.SetCoreRatio(4503, E_Core_4);
            dchuModel.SetCoreRatio(4504, E_Core_5);
            dchuModel.SetCoreRatio(4505, E_Core_6);
            dchuModel.SetCoreRatio(4506, E_Core_7);
            dchuModel.SetCoreRatio(4507, E_Core_8);
            dchuModel.SetCoreRatio(4508, E_Core_9);
            dchuModel.SetCoreRatio(4509, E_Core_10);
            dchuModel.SetCoreRatio(4510, E_Core_11);
            dchuModel.SetCoreRatio(4511, E_Core_12);
            dchuModel.SetCoreRatio(4512, E_Core_13);
            dchuModel.SetCoreRatio(4513, E_Core_14);
            dchuModel.SetCoreRatio(4514, E_Core_15);
            dchuModel.SetCoreRatio(4515, E_Core_16);

            DebugLog.WriteDbgLog2Inlog("cpuoc_bg_106");
        }

        /// <summary>
        /// Writes only the low byte of save as the saved flag; see DCHUModel.SetIsSaved.
        /// </summary>
        public void SetIsSaved(int save)
        {
            dchuModel.SetIsSaved(save);
        }

        #endregion

    }
}
