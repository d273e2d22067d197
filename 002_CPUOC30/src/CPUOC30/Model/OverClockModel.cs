/*
 * Builds the CPU and memory tuning baseline for an overclocking UI by merging three sources: a
 * firmware share-package buffer read through DCHU, Intel XTU tuning controls and monitors, and WMI
 * memory queries. The constructor writes the app version into firmware settings and caches the XTU
 * service, tuning-control and monitor lists. Initial must then run once. It reads memory modules,
 * decodes the firmware buffer and reads XTU defaults into private staging fields. It then merges
 * these into the Default_* values, preferring firmware when it is nonzero, and fills the Current_*
 * values from saved DCHU settings or from those defaults. Other helpers sample CPU utilisation
 * across calls, build slider value lists, check and start the XTU service, and look up translated
 * text in an INI file.
 */
namespace CPUOC30.Model
{
    using CPUOC;
    using CPUOC.Model;
    using GalaSoft.MvvmLight;
    using Intel.Overclocking.SDK.Monitoring;
    using Intel.Overclocking.SDK.ServiceInfo;
    using Intel.Overclocking.SDK.Tuning;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Management.Automation;
    using System.Reflection;
    using System;
    using System.ServiceProcess;
    using System.Text;
    using System.Management;
    using Garnelia.SydaTo;
    using System.Threading;

    /// <summary>
    /// Derives from ObservableObject, but every value here is set directly on public fields without
    /// raising change notifications, so the view layer must read them after Initial has finished.
    /// </summary>
    class OverClockModel : ObservableObject
    {
        #region Member variables
        /// <summary>
        /// Holds the previous raw counter sample between calls to GetCPUTotalUsage, which computes
        /// load from this pair of samples.
        /// </summary>
        private CounterSample oldCpuUsageValue;
        /// <summary>
        /// Holds the latest raw counter sample; while its BaseValue is still the default zero,
        /// GetCPUTotalUsage treats the call as the first one and only primes this sample.
        /// </summary>
        private CounterSample newCpuUsageValue;

        /// <summary>
        /// Memory summary exposed through myMemoryData; GetMemoryInfo sets size as text in GiB, and
        /// the remaining fields mirror what the firmware buffer carries for memory.
        /// </summary>
        public struct MemoryData
        {
            public ushort version;
            public ushort Voltage_Uint;
            public ushort Memory_Current_Voltage;
            public ushort Memory_Default_Voltage;
            public List<ushort> Memory_Voltage_Support_Value;
            public XMP[] Memory_XMP_Profile;
            public string size;
            public int speed_max;
            public int current_freq_speed;
            public int Current_usage;
        }

        /// <summary>
        /// One memory timing profile decoded from the firmware buffer; each field is a
        /// little-endian 16-bit value widened to uint, and Read_package_WMI18 substitutes 1200 for
        /// a zero tVoltage.
        /// </summary>
        public struct XMP
        {
            public uint tCL;
            public uint tRCD_tRP;
            public uint tRAS;
            public uint tCWL;
            public uint tFAW;
            public uint tREFI;
            public uint tRFC;
            public uint tRRD;
            public uint tRTP;
            public uint tWR;
            public uint tWTR;
            public uint tVoltage;
        }

        /// <summary>
        /// XTU wrapper objects created in the constructor; their lists are cached once in the
        /// properties below, and monitor is also queried live by Read_Value_FromXTU for the
        /// reference clock.
        /// </summary>
        private ServiceInfo serviceInfo;
        public TuningInfo tuningInfo;
        private MonitorInfo monitor;

        /// <summary>
        /// Aggregate of the SODIMM modules found through WMI: Capacity is the summed size in MiB,
        /// Manufacturer comes from the last module read, and Speed is the highest module speed
        /// seen.
        /// </summary>
        public struct GarneliaMemory
        {
            public ulong Capacity;
            public string Manufacturer;
            public int Speed;
        }

        private GarneliaMemory MyGarneliaMemory;

        public MemoryData myMemoryData;

        private PerformanceCounter cpuCounter;
        #endregion

        #region Properties
        /// <summary>
        /// Filled once in the constructor; Read_Value_FromXTU and GetScaleDataList search it by
        /// control Id, so a null list makes those methods throw.
        /// </summary>
        public List<ClientTuningControl> TuningControls { get; set; }
        public List<ClientSystemInfoItem> NewServiceInfo { get; set; }
        /// <summary>
        /// Read_Value_FromXTU takes model_name from the first entry's Data, so this list must be
        /// non-null and hold at least one item before Initial runs.
        /// </summary>
        public List<ServiceInfoData> ServiceInfo { get; set; }
        /// <summary>
        /// Checked by Read_Value_FromXTU for the controller clock monitor when no tuning control
        /// with Id 1 supplies the reference clock.
        /// </summary>
        public List<ClientMonitor> MonitorControls { get; set; }
        #endregion
        /// <summary>
        /// Set from ServiceInfo[0].Data during Initial.
        /// </summary>
        public string model_name;
        #region Decalartion variables
        /// <summary>
        /// Supplies the saved-settings flag read by Sorting_Current_Info and the UI language used
        /// by TranslationLanguage.
        /// </summary>
        private DCHUModel dchuModel = new DCHUModel();
        public ITuningLibrary SetTuning = TuningLibrary.Instance;
        private IServiceInfoLibrary serviceInfoLibrary = ServiceInfoLibrary.Instance;

        /// <summary>
        /// Slider bounds in reference-clock units: turbo_min is the non-turbo ratio times
        /// reference, and turbo_max is the core-0 ratio times reference, so ratio 48 with reference
        /// 100 gives 4800.
        /// </summary>
        public int turbo_min;
        public int turbo_max;
        /// <summary>
        /// The RAM's speed, set by GetMemoryInfo.
        /// </summary>
        public int memory_speed_max;
        /// <summary>
        /// Reference clock that ratios are multiplied by; Read_Value_FromXTU forces it to 100 when
        /// neither XTU source yields a nonzero value.
        /// </summary>
        public decimal reference;
        #endregion

        #region Firmware and XTU values
        /// <summary>
        /// Raw values decoded from the 256-byte firmware share-package buffer by
        /// Read_package_WMI18; zero generally means the firmware did not provide the value, and
        /// Sorting_Default_Info then falls back to XTU.
        /// </summary>
        private ushort Memory_Version_From_WMI18;
        private ushort Memory_Voltage_Uint_From_WMI18;
        private ushort Memory_Current_Voltage_From_WMI18;
        private ushort Memory_Default_Voltage_From_WMI18;
        private List<ushort> Memory_Voltage_Support_Value_From_WMI18;
        private XMP[] Memory_XMP_Profile_From_WMI18;
        /// <summary>
        /// Power limits already scaled down by Read_package_WMI18, so a raw 45000 and a raw
        /// 45000000 both become 45.
        /// </summary>
        private int PL1_Default_From_WMI18;
        private int PL2_Default_From_WMI18;
        /// <summary>
        /// Signed offsets: the CPU offset takes its sign from bit 15 of the raw word, while the GT
        /// offset is always stored negated.
        /// </summary>
        private int CPU_default_voltage_offset_From_WMI18;
        private int CPU_default_voltage_GT_offset_From_WMI18;
        private uint PLTime_Default_From_WMI18;
        private uint VR_Default_From_WMI18;
        /// <summary>
        /// Set when the raw VR word is UInt32.MaxValue; it is never cleared, so it relies on a
        /// fresh instance.
        /// </summary>
        private bool Default_VRAuto_From_WMI18;
        /// <summary>
        /// Per-ratio bytes for cores 0 to 9, in order; Read_Value_FromXTU uses each one when
        /// nonzero and otherwise falls back to the matching XTU default.
        /// </summary>
        private uint default_Ratio1_From_WMI18;
        private uint default_Ratio2_From_WMI18;
        private uint default_Ratio3_From_WMI18;
        private uint default_Ratio4_From_WMI18;
        private uint default_Ratio5_From_WMI18;
        private uint default_Ratio6_From_WMI18;
        private uint default_Ratio7_From_WMI18;
        private uint default_Ratio8_From_WMI18;
        private uint default_Ratio9_From_WMI18;
        private uint default_Ratio10_From_WMI18;

        /// <summary>
        /// Values read from XTU tuning controls by Read_Value_FromXTU; each one stays at its zero
        /// default when its control is absent, and that absence is only logged.
        /// </summary>
        private int PL1_Min_From_XTU;
        private int PL1_Default_From_XTU;
        private float PLTime_Default_From_XTU;
        private int PL2_Default_From_XTU;
        private bool CPU_VR_Auto_Default_From_XTU;
        private int CPU_VR_Default_From_XTU;
        private int Voltage_Override_Default_From_XTU;

        /// <summary>
        /// Merged defaults from Sorting_Default_Info: firmware values win when nonzero, XTU values
        /// fill the gaps, and they also seed Current_* when nothing has been saved.
        /// </summary>
        public int Default_PL1;
        public float Default_PLTime;
        public int Default_PL2;
        public bool Default_CPU_VR_Auto;
        public int Default_CPU_VR;
        public int Default_Voltage_Offset;
        public float Default_Voltage_Override;
        public int Default_Voltage_GT;

        /// <summary>
        /// Values the UI starts from: either the saved DCHU settings or a copy of the Default_*
        /// values, as chosen by Sorting_Current_Info.
        /// </summary>
        public int Current_PL1;
        public float Current_PLTime;
        public int Current_PL2;
        public bool Current_CPU_VR_Auto;
        public int Current_CPU_VR;
        public int Current_Voltage_Offset;
        public float Current_Voltage_Override;
        public int Current_Voltage_GT;

        /// <summary>
        /// Keyed by tuning control Id cast to decimal; because Add throws on a duplicate key,
        /// Initial can run only once per instance.
        /// </summary>
        public Dictionary<decimal, decimal> Default_Ratio = new Dictionary<decimal, decimal>();
        /// <summary>
        /// Keyed by the numeric control Ids passed to DCHU; when nothing is saved,
        /// Sorting_Current_Info replaces it with the Default_Ratio instance, so both names then
        /// refer to one dictionary.
        /// </summary>
        public Dictionary<decimal, decimal> Current_Ratio = new Dictionary<decimal, decimal>();
        #endregion

        /// <summary>
        /// Order matters: the version is written to firmware first, then the XTU lists are cached
        /// for Initial to use. Any null result is only logged, so the failure surfaces later as an
        /// exception in Initial or GetScaleDataList.
        /// </summary>
        public OverClockModel()
        {
            //Set app information
            SetAppVersion();

            //CPU Usage
            InitialiseCPUCounter();
            // Logs a missing XTU tuning singleton but carries on.
            if (SetTuning == null) DebugLog.WriteDbgLog2Inlog("CPUOC, SetTuning == null");

            //ServiceInfo
            serviceInfo = new ServiceInfo();
            // ServiceInfoData entries come from XTU; Read_Value_FromXTU reads the first one's Data
            // as the model name.
            ServiceInfo = serviceInfo.GetServiceInfoList();
            if (ServiceInfo == null) DebugLog.WriteDbgLog2Inlog("CPUOC, ServiceInfo == null");

            //Tuning
            tuningInfo = new TuningInfo();
            if (tuningInfo == null) DebugLog.WriteDbgLog2Inlog("CPUOC, tuningInfo == null");
            // These tuning controls are the source for every XTU default, supported-value list and
            // per-core ratio used later.
            TuningControls = tuningInfo.GetAvailableControls();
            if (TuningControls == null) DebugLog.WriteDbgLog2Inlog("CPUOC, TuningControls == null");

            //Monitor
            monitor = new MonitorInfo();
            // The monitor list is only consulted as a fallback source for the reference clock.
            MonitorControls = monitor.GetAvailableMonitors();
            if (MonitorControls == null) DebugLog.WriteDbgLog2Inlog("CPUOC, MonitorControls == null");
        }

        /// <summary>
        /// Writes the four parts of the executing assembly's version into separate firmware
        /// app-setting slots, one byte each.
        /// </summary>
        private void SetAppVersion()
        {
            int v_Major = Assembly.GetExecutingAssembly().GetName().Version.Major;
            int v_Minor = Assembly.GetExecutingAssembly().GetName().Version.Minor;
            int v_Build = Assembly.GetExecutingAssembly().GetName().Version.Build;
            int v_Revision = Assembly.GetExecutingAssembly().GetName().Version.Revision;

            byte[] buffer;

            // Only the first byte of each GetBytes result is written (length 1), which on
            // little-endian hardware is the low byte, so a component above 255 wraps: build 300 is
            // stored as 44.
            buffer = BitConverter.GetBytes(v_Major);
            DCHU.WriteAppSettings(0x00, (int)RI_AP_SETTING.APSETTING_OC_VERSION_MAJOR, 1, ref buffer[0]);
            buffer = BitConverter.GetBytes(v_Minor);
            DCHU.WriteAppSettings(0x00, (int)RI_AP_SETTING.APSETTING_OC_VERSION_MINOR, 1, ref buffer[0]);
            buffer = BitConverter.GetBytes(v_Build);
            DCHU.WriteAppSettings(0x00, (int)RI_AP_SETTING.APSETTING_OC_VERSION_BUILD, 1, ref buffer[0]);
            buffer = BitConverter.GetBytes(v_Revision);
            DCHU.WriteAppSettings(0x00, (int)RI_AP_SETTING.APSETTING_OC_VERSION_REVISION, 1, ref buffer[0]);
        }
        /// <summary>
        /// Must run once, after the constructor. Each step fills staging fields that the next one
        /// reads: the WMI memory query, then the firmware buffer, then XTU. The two sorting steps
        /// merge defaults and then choose the current values.
        /// </summary>
        public void Initial()
        {
            GetMemoryInfo();
            Read_package_WMI18();
            Read_Value_FromXTU();
            Sorting_Default_Info();
            Sorting_Current_Info();
            // If Current_Ratio has an entry under 0x1D (29), turbo_max is recomputed from that
            // current ratio, replacing the default-based value set in Read_Value_FromXTU; for
            // example, ratio 50 × reference 100 = 5000.
            foreach (var data in Current_Ratio)
            {
                if (data.Key == 0x1D)
                {
                    turbo_max = (int)(data.Value * reference);
                }
            }
        }
        /// <summary>
        /// Passes through the XTU service's list of platform compatibility problems without
        /// changes.
        /// </summary>
        public List<string> GetPlatformCompatibilityIssues()
        {
            return serviceInfoLibrary.ListPlatformCompatibilityIssues();
        }
        /// <summary>
        /// Creates a read-only total-processor-time counter and stores it in cpuCounter;
        /// GetCPUTotalUsage does not use this field and builds its own counter.
        /// </summary>
        public PerformanceCounter InitialiseCPUCounter()
        {
            cpuCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total", true);
            return cpuCounter;
        }

        /// <summary>
        /// Returns a new read-only available-memory counter on each call; the caller owns it and
        /// must sample and dispose it.
        /// </summary>
        public PerformanceCounter InitializeRAMCounter()
        {
            PerformanceCounter counter = new PerformanceCounter("Memory", "Available MBytes", true);
            return counter;
        }

        /// <summary>
        /// Sums the capacity of SODIMM modules and tracks their fastest speed. Any WMI or
        /// conversion error stops the scan, is logged, and leaves only the modules already added in
        /// the total.
        /// </summary>
        private void GetMemoryInfo()
        {
            ulong GetRamValue;
            GetRamValue = 0;
            MyGarneliaMemory.Speed = 0;

            try
            {
                // Each Win32_PhysicalMemory instance describes one installed module.
                using (ManagementObjectSearcher InfoSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PhysicalMemory"))
                using (ManagementObjectCollection InfoCollection = InfoSearcher.Get())
                foreach (ManagementObject queryObj in InfoCollection)
                using (queryObj)
                {
                    // Unboxes FormFactor as ushort; a null or differently typed value throws and
                    // ends the scan through the catch below.
                    int FormFactor = (ushort)queryObj["FormFactor"];
                    // Only SODIMM modules are counted, so modules of other form factors add
                    // neither capacity nor speed.
                    if (FormFactor == (int)Garnelia.SydaTo.FormFactor.SODIMM)
                    {
                        ulong tempCapacity = (ulong)queryObj["Capacity"];
                        // Converts bytes to MiB by integer division: an 8 GiB module of 8589934592
                        // bytes becomes 8192.
                        tempCapacity = ((ulong)(tempCapacity / (UInt64)(1048576)));
                        GetRamValue = GetRamValue + tempCapacity;
                        // Overwritten on each matching module, so the last SODIMM read decides the
                        // manufacturer.
                        MyGarneliaMemory.Manufacturer = (string)queryObj["Manufacturer"];
                        int tempSpeed = Convert.ToInt32(queryObj["Speed"].ToString());
                        // Keeps the highest speed seen; the >= comparison also lets a first module
                        // of speed 0 replace the initial 0.
                        if (tempSpeed >= MyGarneliaMemory.Speed)
                            MyGarneliaMemory.Speed = tempSpeed;
                    }
                }
            }
            catch (Exception ex)
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC, GetMemoryInfo excption = " + ex.Message);
            }
            // Written after the try, so a failed query still stores whatever total had been
            // reached.
            MyGarneliaMemory.Capacity = GetRamValue;
            memory_speed_max = MyGarneliaMemory.Speed;

            // MiB to GiB with two decimals and no trailing zeros: 16384 MiB gives "16", 15872 MiB
            // gives "15.5", and no modules gives "0".
            myMemoryData.size = Math.Round(((double)GetRamValue / 1024), 2).ToString("#0.##");
        }

        /// <summary>
        /// Decodes the firmware share-package buffer into the _From_WMI18 fields. Multi-byte values
        /// are little-endian, assembled from the byte indexes named by OC_WMI_18 and
        /// WMI_18_Memmory_INFO. Only an IOException is caught here, and it is logged and rethrown;
        /// any other exception also leaves Initial.
        /// </summary>
        private void Read_package_WMI18()
        {
            string OC_String = "";
            uint temp32 = 0;
            int temp = 0;
            try
            {
                // The buffer is fixed at 256 bytes, and DCHU fills it through a reference to its
                // first element, so every enum index used below must stay under 256.
                byte[] data = new byte[256];

                DCHU.GetDCHU_Data_Buffer((int)GET_DCHU_DATA_BUF.GET_DATA_BUF_SHARE_PACKAGE, ref data[0]);

                //version
                Memory_Version_From_WMI18 = (UInt16)((data[(int)WMI_18_Memmory_INFO.Memory_Version_1] << 8) + data[(int)WMI_18_Memmory_INFO.Memory_Version_0]);

                //PL1 default
                temp32 = (((uint)data[(int)OC_WMI_18.CPU_PL1_3] << 24) + ((uint)data[(int)OC_WMI_18.CPU_PL1_2] << 16) + ((uint)data[(int)OC_WMI_18.CPU_PL1_1] << 8) + (uint)data[(int)OC_WMI_18.CPU_PL1_0]);
                // Normalises the power limit to one unit, whatever scale the firmware stored:
                // above 1000000 divides by 1000000 and above 1000 divides by 1000. So 45000000 and
                // 45000 both give 45, 45 stays 45, and exactly 1000 stays 1000.
                if (temp32 > 1000000)
                {
                    PL1_Default_From_WMI18 = Convert.ToInt32(temp32 / 1000000);
                }
                else if (temp32 > 1000)
                {
                    PL1_Default_From_WMI18 = Convert.ToInt32(temp32 / 1000);
                }
                else
                {
                    PL1_Default_From_WMI18 = Convert.ToInt32(temp32);
                }
                OC_String += "CPUOC, Read_package_WMI18, PL1 temp=" + temp32.ToString() + ", ocInfo.PL1_Default_From_WMI18=" + PL1_Default_From_WMI18.ToString() + "\r\n";

                //PL2 default
                temp32 = (((uint)data[(int)OC_WMI_18.CPU_PL2_3] << 24) + ((uint)data[(int)OC_WMI_18.CPU_PL2_2] << 16) + ((uint)data[(int)OC_WMI_18.CPU_PL2_1] << 8) + (uint)data[(int)OC_WMI_18.CPU_PL2_0]);
                // PL2 uses the same three-way scaling as PL1, for example a raw 115000 becomes
                // 115.
                if (temp32 > 1000000)
                {
                    PL2_Default_From_WMI18 = Convert.ToInt32(temp32 / 1000000);
                }
                else if (temp32 > 1000)
                {
                    PL2_Default_From_WMI18 = Convert.ToInt32(temp32 / 1000);
                }
                else
                {
                    PL2_Default_From_WMI18 = Convert.ToInt32(temp32);
                }
                OC_String += "CPUOC, Read_package_WMI18, PL2 temp=" + temp32.ToString() + ", ocInfo.PL2_Default_From_WMI18=" + PL2_Default_From_WMI18.ToString() + "\r\n";


                //Memory Support, Voltage, Max speed
                Memory_Voltage_Uint_From_WMI18 = (UInt16)((data[(int)WMI_18_Memmory_INFO.Memory_VoltageUnit_1] << 8) + data[(int)WMI_18_Memmory_INFO.Memory_VoltageUnit_0]);
                Memory_Current_Voltage_From_WMI18 = (UInt16)((data[(int)WMI_18_Memmory_INFO.Memory_Voltage_1] << 8) + data[(int)WMI_18_Memmory_INFO.Memory_Voltage_0]);
                Memory_Default_Voltage_From_WMI18 = (UInt16)((data[(int)WMI_18_Memmory_INFO.Memory_Default_Voltage_1] << 8) + data[(int)WMI_18_Memmory_INFO.Memory_Default_Voltage_0]);
                Memory_Voltage_Support_Value_From_WMI18 = new List<ushort>();
                // Walks 16-bit slots from the first voltage-support byte up to, but excluding, the
                // Memory_Address_1 index, keeping only nonzero values, so unused slots leave no
                // entries.
                for (int i = (int)WMI_18_Memmory_INFO.Memory_Voltage_Support_0; i < (int)WMI_18_Memmory_INFO.Memory_Address_1; i += 2)
                {
                    ushort value = (ushort)((data[i + 1] << 8) + data[i + 0]);
                    if (value != 0)
                    {
                        Memory_Voltage_Support_Value_From_WMI18.Add(value);
                    }
                }

                // Four profiles are read, each one 24 bytes from its own start index, even when
                // the firmware left a profile all zero.
                Memory_XMP_Profile_From_WMI18 = new XMP[4];

                int[] startAddress = new int[4] { (int)WMI_18_Memmory_INFO.Memory_XMP_1_0, (int)WMI_18_Memmory_INFO.Memory_XMP_2_0, (int)WMI_18_Memmory_INFO.Memory_XMP_3_0, (int)WMI_18_Memmory_INFO.Memory_XMP_4_0 };

                for (int i = 0; i < 4; i++)
                {
                    int baseAddr = startAddress[i];

                    // Each timing is the little-endian word at an even offset from the profile
                    // start, in field order: tCL at +0/+1 through tWTR at +20/+21, and voltage at
                    // +22/+23.
                    Memory_XMP_Profile_From_WMI18[i].tCL = (ushort)((data[baseAddr + 1] << 8) + data[baseAddr + 0]);
                    Memory_XMP_Profile_From_WMI18[i].tRCD_tRP = (ushort)((data[baseAddr + 3] << 8) + data[baseAddr + 2]);
                    Memory_XMP_Profile_From_WMI18[i].tRAS = (ushort)((data[baseAddr + 5] << 8) + data[baseAddr + 4]);
                    Memory_XMP_Profile_From_WMI18[i].tCWL = (ushort)((data[baseAddr + 7] << 8) + data[baseAddr + 6]);
                    Memory_XMP_Profile_From_WMI18[i].tFAW = (ushort)((data[baseAddr + 9] << 8) + data[baseAddr + 8]);
                    Memory_XMP_Profile_From_WMI18[i].tREFI = (ushort)((data[baseAddr + 11] << 8) + data[baseAddr + 10]);
                    Memory_XMP_Profile_From_WMI18[i].tRFC = (ushort)((data[baseAddr + 13] << 8) + data[baseAddr + 12]);
                    Memory_XMP_Profile_From_WMI18[i].tRRD = (ushort)((data[baseAddr + 15] << 8) + data[baseAddr + 14]);
                    Memory_XMP_Profile_From_WMI18[i].tRTP = (ushort)((data[baseAddr + 17] << 8) + data[baseAddr + 16]);
                    Memory_XMP_Profile_From_WMI18[i].tWR = (ushort)((data[baseAddr + 19] << 8) + data[baseAddr + 18]);
                    Memory_XMP_Profile_From_WMI18[i].tWTR = (ushort)((data[baseAddr + 21] << 8) + data[baseAddr + 20]);
                    temp32 = (ushort)((data[baseAddr + 23] << 8) + data[baseAddr + 22]);
                    // A zero profile voltage is replaced by 1200, so every profile carries a
                    // nonzero tVoltage.
                    if (temp32 == 0) temp32 = 1200;
                    Memory_XMP_Profile_From_WMI18[i].tVoltage = (uint)(temp32);
                }

                //CPU default voltage offset
                temp32 = (((uint)data[(int)OC_WMI_18.CPU_Volt_Offset_1] << 8) + (uint)data[(int)OC_WMI_18.CPU_Volt_Offset_0]);
                // Bit 7 of the high byte (bit 15 of the word) acts as a sign flag. When it is set,
                // the flag is cleared and the value is kept positive: 0x8032 gives +50. When it is
                // clear, the value is negated: 0x0032 gives -50.
                if (((data[(int)OC_WMI_18.CPU_Volt_Offset_1] >> 7) & 0x01) == 0x01)
                {
                    uint temp32BK1 = temp32 ^ 0x8000;
                    CPU_default_voltage_offset_From_WMI18 = (int)(temp32BK1);
                }
                else
                {
                    CPU_default_voltage_offset_From_WMI18 = (int)temp32 * -1;
                }
                OC_String += "CPUOC_BG, Read_package_WMI18, CPU Volt Offset Default temp=" + temp32.ToString() + ", ocInfo.CPU_default_voltage_offset_From_WMI18=" + CPU_default_voltage_offset_From_WMI18.ToString() + "\r\n";

                //CPU default GT voltage offset
                temp32 = (((uint)data[(int)OC_WMI_18.GT_Volt_Offset_1] << 8) + (uint)data[(int)OC_WMI_18.GT_Volt_Offset_0]);
                // The GT offset has no sign handling and is always negated, so a raw 0x0032 gives
                // -50 and a raw 0 gives 0.
                CPU_default_voltage_GT_offset_From_WMI18 = (int)temp32 * -1;
                OC_String += "CPUOC, Read_package_WMI18, GT Volt Offset Default temp=" + temp32.ToString() + ", ocInfo.CPU_default_voltage_GT_offset_From_WMI18=" + CPU_default_voltage_GT_offset_From_WMI18.ToString() + "\r\n";

                //PL Time default
                temp32 = ((uint)data[(int)OC_WMI_18.PL_Time_1] << 8) + (uint)data[(int)OC_WMI_18.PL_Time_0];
                // PL time is kept as the raw 16-bit value, with no scaling.
                PLTime_Default_From_WMI18 = temp32;
                OC_String += "CPUOC, Read_package_WMI18, PL Time temp=" + temp32.ToString() + ", ocInfo.PLTime_Default_From_WMI18=" + PLTime_Default_From_WMI18.ToString() + "\r\n";

                //VR default current
                temp32 = ((uint)data[(int)OC_WMI_18.VR_Current_3] << 24) + ((uint)data[(int)OC_WMI_18.VR_Current_2] << 16) + ((uint)data[(int)OC_WMI_18.VR_Current_1] << 8) + (uint)data[(int)OC_WMI_18.VR_Current_0];
                VR_Default_From_WMI18 = temp32;
                OC_String += "CPUOC, Read_package_WMI18, VR temp=" + temp32.ToString() + ", ocInfo.VR_Default_From_WMI18=" + VR_Default_From_WMI18.ToString() + "\r\n";

                // An all-ones VR word marks auto. The raw value is still stored, which makes
                // Sorting_Default_Info turn it into -1 through the int cast.
                if (VR_Default_From_WMI18 == UInt32.MaxValue)
                {
                    Default_VRAuto_From_WMI18 = true;
                }

                //default_Ratio
                temp32 = (uint)data[(int)WMI_18_Memmory_INFO.Memory_CPU_Max_Core_Ratio_1];
                default_Ratio1_From_WMI18 = temp32;

                temp32 = (uint)data[(int)WMI_18_Memmory_INFO.Memory_CPU_HyperThreading_Ratio_1];
                default_Ratio2_From_WMI18 = temp32;

                temp32 = (uint)data[(int)WMI_18_Memmory_INFO.Memory_Analog_Ratio_1];
                default_Ratio3_From_WMI18 = temp32;

                temp32 = (uint)data[(int)WMI_18_Memmory_INFO.Memory_Graphics_Ratio_1];
                default_Ratio4_From_WMI18 = temp32;

                temp32 = (uint)data[(int)WMI_18_Memmory_INFO.Memory_CPU_Core_1_Ratio_1];
                default_Ratio5_From_WMI18 = temp32;

                temp32 = (uint)data[(int)WMI_18_Memmory_INFO.Memory_CPU_Core_2_Ratio_1];
                default_Ratio6_From_WMI18 = temp32;

                temp32 = (uint)data[(int)WMI_18_Memmory_INFO.Memory_CPU_Core_3_Ratio_1];
                default_Ratio7_From_WMI18 = temp32;

                temp32 = (uint)data[(int)WMI_18_Memmory_INFO.Memory_CPU_Core_4_Ratio_1];
                default_Ratio8_From_WMI18 = temp32;

                temp32 = (uint)data[(int)WMI_18_Memmory_INFO.Memory_CPU_Core_5_Ratio_1];
                default_Ratio9_From_WMI18 = temp32;

                temp32 = (uint)data[(int)WMI_18_Memmory_INFO.Memory_CPU_Core_6_Ratio_1];
                default_Ratio10_From_WMI18 = temp32;
            }
            catch (IOException Tool64Ex)
            {
                // Logs only when the exception carries a Source, then rethrows in every case so
                // Initial stops before any XTU values are read.
                if (Tool64Ex.Source != null)
                    DebugLog.WriteDbgLog2Inlog("CPUOC, Read_package_WMI18 IOException: " + Tool64Ex.Message);
                throw;
            }


        }
        /// <summary>
        /// Reads XTU tuning controls into the _From_XTU fields and derives reference, turbo_min and
        /// turbo_max. It also fills Default_Ratio for each per-core control present, preferring the
        /// firmware ratio bytes for cores 0 to 9. A missing control is logged and leaves its field
        /// at zero.
        /// </summary>
        private void Read_Value_FromXTU()
        {
            decimal temp;
            List<decimal> TempList = new List<decimal>();
            // Requires ServiceInfo to hold at least one entry; an empty list throws here and stops
            // Initial.
            model_name = ServiceInfo[0].Data;
            //Turbo Min
            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuMaximumNonTurboRatio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuMaximumNonTurboRatio).ActiveValue;
            }
            else
            {
                temp = GetCPU_Max_NonTurbo();
            }

            // The reference clock comes from the tuning control with Id 1 when present, and
            // otherwise from the live controller clock monitor.
            if (TuningControls.Find(x => x.Id == 1) != null)
            {
                reference = TuningControls.Find(x => x.Id == 1).ActiveValue;
            }
            else if (MonitorControls.Find(x => x.Id == (uint)MonitoringIds.MpMonitorControllerClockFrequency) != null)
            {
                reference = Convert.ToDecimal(monitor.GetMonitorValue((uint)MonitoringIds.MpMonitorControllerClockFrequency));
            }

            // A zero reference, whether from a source or because neither source exists, falls back
            // to 100.
            if (reference == 0)
                reference = 100;

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuMaximumNonTurboRatio) != null)
            {
                // Ratio path: reference 100 × ratio 23 = 2300, rounded to a whole number.
                turbo_min = (int)Math.Round((reference * temp), 0);
            }
            else
            {
                // Clock-speed path: the MHz value is truncated to a multiple of 100, so 2304
                // becomes 2300 and 2399 also becomes 2300.
                turbo_min = ((int)temp / 100) * 100;
            }

            //PL1 min & Max
            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.PowerLimit1Value) != null)
            {
                // Works on the control's own SupportedValues list, so the removals below change
                // that list as well, and GetScaleDataList later sees it changed.
                TempList = TuningControls.Find(x => x.Id == (uint)TuningControlIds.PowerLimit1Value).SupportedValues;
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.PowerLimit1Value).DefaultValue;
                List<decimal> PL1SupportedList = new List<decimal>();
                for (int x = 0; x < TempList.Count; x++)
                {
                    // decimal.MaxValue entries are sentinels, not real power limits, and are
                    // detected by comparing string forms.
                    if (TempList[x].ToString().Equals(decimal.MaxValue.ToString()))
                    {
                        TempList.RemoveAt(x);
                    }
                }
                // The smallest allowed PL1 is taken to be the first remaining entry, so the list
                // must stay in ascending order; an empty list throws here.
                PL1_Min_From_XTU = (int)TempList[0];
                PL1_Default_From_XTU = (int)temp;

            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 48 == null");
            }

            //PL Min & Max
            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.PowerLimit1TimeValue) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.PowerLimit1TimeValue).DefaultValue;
                // The decimal default is truncated to int before being stored in the float field,
                // so 28.5 becomes 28.
                PLTime_Default_From_XTU = (int)temp;
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 66 == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.PowerLimit2Value) != null)
            {
                // PL2's default is read from the control with Id 47, but only when the
                // PowerLimit2Value control also exists.
                if (TuningControls.Find(x => x.Id == 47) != null)
                {
                    temp = TuningControls.Find(x => x.Id == 47).DefaultValue;
                    PL2_Default_From_XTU = (int)temp;
                }
                else
                {
                    DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 47 == null");
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 49 == null");
            }

            //VR Auto
            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuVrVoltageLimit) != null)
            {
                TempList = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuVrVoltageLimit).SupportedValues;
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuVrVoltageLimit).DefaultValue;
                bool autoAvailable = false;
                // Auto VR counts as available when the supported values contain the
                // decimal.MaxValue sentinel.
                for (int i = 0; i < TempList.Count; i++)
                {
                    if (TempList[i].ToString().Equals(decimal.MaxValue.ToString()))
                        autoAvailable = true;
                }
                CPU_VR_Auto_Default_From_XTU = autoAvailable;
                // The numeric default is truncated to int; when XTU uses the sentinel as its
                // default, the field stays at zero, because decimal.MaxValue does not fit in an int.
                if (temp != decimal.MaxValue)
                    CPU_VR_Default_From_XTU = (int)temp;
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 102 == null");
            }

            //Voltage Override
            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.VoltageOverrideValue) != null)
            {
                // The active value, not the default, becomes the override baseline; any value,
                // zero or not, ends up as its truncated int.
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.VoltageOverrideValue).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.VoltageOverrideValue).DefaultValue;
                if (temp == 0)
                {
                    Voltage_Override_Default_From_XTU = 0;
                }
                else
                {
                    Voltage_Override_Default_From_XTU = (int)temp;
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x02 == null");
            }

            //Per core ratio
            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore0Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore0Ratio).ActiveValue;
                TempList = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore0Ratio).SupportedValues;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore0Ratio).DefaultValue;
                if (default_Ratio1_From_WMI18 != 0)
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore0Ratio, default_Ratio1_From_WMI18);
                    turbo_max = (int)(Math.Round((reference * default_Ratio1_From_WMI18)));
                }
                else
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore0Ratio, tempValue);
                    turbo_max = (int)(Math.Round((reference * tempValue)));
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 29 == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore1Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore1Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore1Ratio).DefaultValue;
                // Cores 1 to 9 follow one pattern, each paired with the next firmware ratio byte:
                // use the byte when nonzero, otherwise the XTU default.
                if (default_Ratio2_From_WMI18 != 0)
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore1Ratio, default_Ratio2_From_WMI18);
                }
                else
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore1Ratio, tempValue);
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 30 == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore2Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore2Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore2Ratio).DefaultValue;
                if (default_Ratio3_From_WMI18 != 0)
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore2Ratio, default_Ratio3_From_WMI18);
                }
                else
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore2Ratio, tempValue);
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 31 == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore3Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore3Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore3Ratio).DefaultValue;
                if (default_Ratio4_From_WMI18 != 0)
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore3Ratio, default_Ratio4_From_WMI18);
                }
                else
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore3Ratio, tempValue);
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 32 == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore4Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore4Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore4Ratio).DefaultValue;
                if (default_Ratio5_From_WMI18 != 0)
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore4Ratio, default_Ratio5_From_WMI18);
                }
                else
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore4Ratio, tempValue);
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x2A == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore5Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore5Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore5Ratio).DefaultValue;
                if (default_Ratio6_From_WMI18 != 0)
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore5Ratio, default_Ratio6_From_WMI18);
                }
                else
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore5Ratio, tempValue);
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x2B == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore6Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore6Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore6Ratio).DefaultValue;
                if (default_Ratio7_From_WMI18 != 0)
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore6Ratio, default_Ratio7_From_WMI18);
                }
                else
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore6Ratio, tempValue);
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x60 == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore7Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore7Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore7Ratio).DefaultValue;
                if (default_Ratio8_From_WMI18 != 0)
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore7Ratio, default_Ratio8_From_WMI18);
                }
                else
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore7Ratio, tempValue);
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x61 == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore8Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore8Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore8Ratio).DefaultValue;
                if (default_Ratio9_From_WMI18 != 0)
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore8Ratio, default_Ratio9_From_WMI18);
                }
                else
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore8Ratio, tempValue);
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x6b == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore9Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore9Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore9Ratio).DefaultValue;
                if (default_Ratio10_From_WMI18 != 0)
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore9Ratio, default_Ratio10_From_WMI18);
                }
                else
                {
                    Default_Ratio.Add((decimal)TuningControlIds.CpuCore9Ratio, tempValue);
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x6c == null");
            }

            // From core 10 on there is no firmware byte, so Default_Ratio takes the XTU default
            // directly.
            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore10Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore10Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore10Ratio).DefaultValue;
                Default_Ratio.Add((decimal)TuningControlIds.CpuCore10Ratio, tempValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x1194 == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore11Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore11Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore11Ratio).DefaultValue;
                Default_Ratio.Add((decimal)TuningControlIds.CpuCore11Ratio, tempValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x1195 == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore12Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore12Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore12Ratio).DefaultValue;
                Default_Ratio.Add((decimal)TuningControlIds.CpuCore12Ratio, tempValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x1196 == null");
            }

            if (TuningControls.Find(x => x.Id == 4503) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore13Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore13Ratio).DefaultValue;
                Default_Ratio.Add((decimal)TuningControlIds.CpuCore13Ratio, tempValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x1197 == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore14Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore14Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore14Ratio).DefaultValue;
                Default_Ratio.Add((decimal)TuningControlIds.CpuCore14Ratio, tempValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x1198 == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore15Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore15Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore15Ratio).DefaultValue;
                Default_Ratio.Add((decimal)TuningControlIds.CpuCore15Ratio, tempValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x1199 == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore16Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore16Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore16Ratio).DefaultValue;
                Default_Ratio.Add((decimal)TuningControlIds.CpuCore16Ratio, tempValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x119a == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore17Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore17Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore17Ratio).DefaultValue;
                Default_Ratio.Add((decimal)TuningControlIds.CpuCore17Ratio, tempValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x119b == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore18Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore18Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore18Ratio).DefaultValue;
                Default_Ratio.Add((decimal)TuningControlIds.CpuCore18Ratio, tempValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x119c == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore19Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore19Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore19Ratio).DefaultValue;
                Default_Ratio.Add((decimal)TuningControlIds.CpuCore19Ratio, tempValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x119d == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore20Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore20Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore20Ratio).DefaultValue;
                Default_Ratio.Add((decimal)TuningControlIds.CpuCore20Ratio, tempValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x119e == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore21Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore21Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore21Ratio).DefaultValue;
                Default_Ratio.Add((decimal)TuningControlIds.CpuCore21Ratio, tempValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x119f == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore22Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore22Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore22Ratio).DefaultValue;
                Default_Ratio.Add((decimal)TuningControlIds.CpuCore22Ratio, tempValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x11a0 == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore23Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore23Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore23Ratio).DefaultValue;
                Default_Ratio.Add((decimal)TuningControlIds.CpuCore23Ratio, tempValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x11a1 == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore24Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore24Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore24Ratio).DefaultValue;
                Default_Ratio.Add((decimal)TuningControlIds.CpuCore24Ratio, tempValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x11a2 == null");
            }

            if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore25Ratio) != null)
            {
                temp = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore25Ratio).ActiveValue;
                decimal tempValue = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore25Ratio).DefaultValue;
                Default_Ratio.Add((decimal)TuningControlIds.CpuCore25Ratio, tempValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, LoadTuningControl, x.Id == 0x11a3 == null");
            }
        }

        /// <summary>
        /// Fallback source for turbo_min: returns the processor's maximum clock speed in MHz from
        /// CIM, or 0 when the query yields nothing.
        /// </summary>
        private int GetCPU_Max_NonTurbo()
        {
            int TurboCode = 0;
            PowerShell psinstance;
            using (psinstance = PowerShell.Create())
            {
                // Runs a PowerShell pipeline in process; a non-numeric result makes Convert.ToInt32
                // throw out of Initial.
                psinstance.AddScript("(Get-CimInstance CIM_Processor).MaxClockSpeed");
                // With several processor instances, the last value returned wins.
                foreach (var item in psinstance.Invoke())
                {
                    TurboCode = Convert.ToInt32(item.ToString());
                }
            }

            return TurboCode;
        }
        /// <summary>
        /// Merges firmware and XTU defaults, field by field. Firmware takes priority when nonzero,
        /// except three: voltage override comes only from XTU, GT offset only from firmware, and
        /// auto VR is true if either source says so.
        /// </summary>
        private void Sorting_Default_Info()
        {
            if (PL1_Default_From_WMI18 != 0)
                Default_PL1 = PL1_Default_From_WMI18;
            else
                Default_PL1 = PL1_Default_From_XTU;

            // The firmware PL time is a raw 16-bit count, while the XTU fallback is the truncated
            // control default; the two are not rescaled to match.
            if (PLTime_Default_From_WMI18 != 0)
                Default_PLTime = PLTime_Default_From_WMI18;
            else
                Default_PLTime = (float)PLTime_Default_From_XTU;

            if (PL2_Default_From_WMI18 != 0)
                Default_PL2 = PL2_Default_From_WMI18;
            else
                Default_PL2 = PL2_Default_From_XTU;

            if (Default_VRAuto_From_WMI18 == true)
                Default_CPU_VR_Auto = true;
            else
                Default_CPU_VR_Auto = CPU_VR_Auto_Default_From_XTU;

            // An auto firmware VR of 0xFFFFFFFF is nonzero, so it is taken here and the cast
            // stores -1.
            if (VR_Default_From_WMI18 != 0)
                Default_CPU_VR = (int)VR_Default_From_WMI18;
            else
                Default_CPU_VR = CPU_VR_Default_From_XTU;

            // With no firmware offset the default offset is 0; XTU is not consulted for this
            // value.
            if (CPU_default_voltage_offset_From_WMI18 != 0)
                Default_Voltage_Offset = CPU_default_voltage_offset_From_WMI18;
            else
                Default_Voltage_Offset = 0;

            Default_Voltage_Override = Voltage_Override_Default_From_XTU;

            Default_Voltage_GT = CPU_default_voltage_GT_offset_From_WMI18;
        }
        /// <summary>
        /// Chooses where current settings come from: the values DCHU has saved when GetIsSaved
        /// returns 1, and otherwise the just-merged defaults, so Sorting_Default_Info must run
        /// first.
        /// </summary>
        private void Sorting_Current_Info()
        {
            int HaveSaved = dchuModel.GetIsSaved();
            if (HaveSaved == 1)
            {
                Current_PL1 = DCHU.GetPowerLimit1CurrentValue();
                Current_PL2 = DCHU.GetPowerLimit2CurrentValue();
                Current_PLTime = DCHU.GetPowerLimitTimeValue();
                // DCHU reports auto VR as 1; any other value means manual.
                if (DCHU.GetCPUVRAuto() == 1)
                    Current_CPU_VR_Auto = true;
                else
                    Current_CPU_VR_Auto = false;
                Current_CPU_VR = DCHU.GetCPUVRCurrentValue();
                Current_Voltage_Offset = DCHU.GetCPUVoltageOffset();
                Current_Voltage_Override = DCHU.GetOverrideVoltageValue();
                Current_Voltage_GT = DCHU.GetGraphicsVoltage();
                // Fills Current_Ratio from DCHU, relying on it still being the empty dictionary
                // created with the instance.
                GetCurrentRatioFromInsydeBuffer();
            }
            else
            {
                Current_PL1 = Default_PL1;
                Current_PL2 = Default_PL2;
                Current_PLTime = Default_PLTime;
                Current_CPU_VR_Auto = Default_CPU_VR_Auto;
                Current_CPU_VR = Default_CPU_VR;
                Current_Voltage_Offset = Default_Voltage_Offset;
                Current_Voltage_Override = Default_Voltage_Override;
                Current_Voltage_GT = Default_Voltage_GT;
                // Assigns the same dictionary rather than a copy, so later edits to Current_Ratio
                // also change Default_Ratio.
                Current_Ratio = Default_Ratio;
            }
        }
        /// <summary>
        /// Reads each saved per-core ratio from DCHU, using the same numeric Ids as the keys: 29 is
        /// 0x1D and 4500 is 0x1194. Ten Ids come from 29 to 108, then sixteen from 4500 to 4515.
        /// Add throws if a key already exists, so this needs an empty Current_Ratio.
        /// </summary>
        private void GetCurrentRatioFromInsydeBuffer()
        {
            int temp = 0;
            // Initial looks for key 0x1D afterwards to recompute turbo_max from this first ratio.
            temp = DCHU.GetCPUCoreRatioCurrentValue(29);
            Current_Ratio.Add(0x1D, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(30);
            Current_Ratio.Add(0x1E, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(31);
            Current_Ratio.Add(0x1F, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(32);
            Current_Ratio.Add(0x20, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(42);
            Current_Ratio.Add(0x2A, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(43);
            Current_Ratio.Add(0x2B, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(96);
            Current_Ratio.Add(0x60, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(97);
            Current_Ratio.Add(0x61, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(107);
            Current_Ratio.Add(0x6b, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(108);
            Current_Ratio.Add(0x6c, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(4500);
            Current_Ratio.Add(0x1194, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(4501);
            Current_Ratio.Add(0x1195, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(4502);
            Current_Ratio.Add(0x1196, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(4503);
            Current_Ratio.Add(0x1197, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(4504);
            Current_Ratio.Add(0x1198, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(4505);
            Current_Ratio.Add(0x1199, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(4506);
            Current_Ratio.Add(0x119a, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(4507);
            Current_Ratio.Add(0x119b, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(4508);
            Current_Ratio.Add(0x119c, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(4509);
            Current_Ratio.Add(0x119d, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(4510);
            Current_Ratio.Add(0x119e, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(4511);
            Current_Ratio.Add(0x119f, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(4512);
            Current_Ratio.Add(0x11a0, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(4513);
            Current_Ratio.Add(0x11a1, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(4514);
            Current_Ratio.Add(0x11a2, temp);

            temp = DCHU.GetCPUCoreRatioCurrentValue(4515);
            Current_Ratio.Add(0x11a3, temp);
        }
        /// <summary>
        /// Returns total CPU utility as a whole percentage from 0 to 100. The first call only takes
        /// a baseline sample and returns 0; each later call measures load since the previous call
        /// through the stored sample pair.
        /// </summary>
        public int GetCPUTotalUsage()
        {
            int val = 0;
            // Builds a new Processor Information counter on each call; raw samples from separate
            // instances of the same counter can still be compared, because the state lives in the
            // stored samples.
            PerformanceCounter cpuCounter = new PerformanceCounter("Processor Information", "% Processor Utility", "_Total");
            try
            {
                if (cpuCounter == null)
                {
                    DebugLog.WriteDbgLog2Inlog("w_arg254^C:\\WINDOWS\\System32\\cmd.exe LODCTR //R");
                    return -1;
                }

                // The default CounterSample has BaseValue 0, which marks that no baseline exists
                // yet.
                if (newCpuUsageValue.BaseValue == 0)
                {
                    newCpuUsageValue = cpuCounter.NextSample();
                    return 0;
                }

                // Shifts the previous sample back so the difference covers the time since the last
                // call.
                oldCpuUsageValue = newCpuUsageValue;

                newCpuUsageValue = cpuCounter.NextSample();
                // CounterSample.Calculate turns the two raw samples into a percentage.
                float temp = CounterSample.Calculate(oldCpuUsageValue, newCpuUsageValue);

                val = (int)temp;
                // Rounds half up by looking at the first decimal digit: 42.5 gives 425 % 10 = 5,
                // so 43, while 42.4 gives 42.
                if (((temp * 10) % 10) >= 5)
                {
                    val = ((int)temp) + 1;
                }

                // Processor Utility can exceed 100 when cores run above base frequency, so it is
                // capped at 100.
                if (val > 100)
                {
                    val = 100;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                cpuCounter.Dispose();
            }

            return val;
        }

        /// <summary>
        /// Returns the candidate values for one slider, chosen by a TUNING_DATA_TYPE value. The PL1
        /// range depends on Read_Value_FromXTU having set PL1_Min_From_XTU, and an unknown type
        /// yields an empty list.
        /// </summary>
        public List<decimal> GetScaleDataList(int dataType)
        {
            List<decimal> DataList = new List<decimal>();
            DataList.Clear();
            switch (dataType)
            {
                case (int)TUNING_DATA_TYPE.PL1:
                    // Whole watts from the XTU minimum up to a fixed 330, inclusive: a minimum of
                    // 15 gives 316 entries, and a minimum above 330 gives none.
                    int startPL1 = PL1_Min_From_XTU;
                    int endPL1 = 330;
                    {
                        for (int i = startPL1; i <= endPL1; i++)
                        {
                            decimal changed = Convert.ToDecimal(i);
                            DataList.Add(changed);
                        }
                    }
                    return DataList;
                case (int)TUNING_DATA_TYPE.PL_Time:
                    List<decimal> tempPLTime = new List<decimal>();
                    // Uses XTU's supported PL time values in their own order, without the
                    // decimal.MaxValue sentinel.
                    tempPLTime = TuningControls.Find(x => x.Id == (uint)TuningControlIds.PowerLimit1TimeValue)?.SupportedValues;
                    if (tempPLTime == null)
                    {
                        DebugLog.WriteDbgLog2Inlog("CPUOC, GetDataList, x.Id == 66 == null");
                        return null;
                    }
                    else
                    {
                        for (int i = 0; i < tempPLTime.Count; i++)
                        {
                            if (tempPLTime[i].ToString() != decimal.MaxValue.ToString())
                                DataList.Add(tempPLTime[i]);
                        }
                    }
                    return DataList;
                case (int)TUNING_DATA_TYPE.CPU_VR:
                    // Every integer from -50 to 255, inclusive: 306 entries.
                    int startCPUVR = -50;
                    int endCPUVR = 255;
                    {
                        for (int i = startCPUVR; i <= endCPUVR; i++)
                        {
                            decimal changed = Convert.ToDecimal(i);
                            DataList.Add(changed);
                        }
                    }
                    return DataList;
                case (int)TUNING_DATA_TYPE.Voltage_Override:
                    // Steps of 10 from -200 to 100, inclusive: 31 entries.
                    int topOver = 100;
                    int bottomOver = -200;
                    for (int i = bottomOver; i <= topOver; i += 10)
                    {
                        decimal changed = Convert.ToDecimal(i);
                        DataList.Add(changed);
                    }
                    break;
                case (int)TUNING_DATA_TYPE.Voltage_GT:
                    // The GT offset uses the same 31-step range as the voltage override.
                    int topGT = 100;
                    int bottomGT = -200;
                    for (int i = bottomGT; i <= topGT; i += 10)
                    {
                        decimal changed = Convert.ToDecimal(i);
                        DataList.Add(changed);
                    }
                    break;
                case (int)TUNING_DATA_TYPE.Core_Ratio:
                    // Core ratios are taken from the core-0 control's supported values, or from
                    // control Id 116 when core 0 is absent, and otherwise the list stays empty.
                    if (TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore0Ratio) != null)
                    {
                        List<decimal> tempCoreRatio = TuningControls.Find(x => x.Id == (uint)TuningControlIds.CpuCore0Ratio).SupportedValues;
                        foreach (decimal data in tempCoreRatio)
                        {
                            DataList.Add(data);
                        }
                    }
                    else if (TuningControls.Find(x => x.Id == 116) != null)
                    {
                        List<decimal> tempCoreRatio = TuningControls.Find(x => x.Id == 116).SupportedValues;
                        foreach (var data in tempCoreRatio)
                        {
                            DataList.Add(data);
                        }
                    }
                    else
                    {
                        DebugLog.WriteDbgLog2Outlog("CPUOC, GetDataList dataType unknown");
                    }
                    break;
            }

            return DataList;
        }
        /// <summary>
        /// Builds the multiplier choices 0.5 to 2.0 in steps of 0.1 as text, then puts the
        /// translated "_Default" label first, for 17 entries in total.
        /// </summary>
        public List<string> GetScaleDataList()
        {
            List<string> GPUFreqList = new List<string>();
            GPUFreqList.Clear();
            float top = 2;
            float bottom = 0.5f;
            float b = (float)(bottom * 10);
            float t = (float)(top * 10);
            // Loops over integers 5 to 20 and divides by 10 afterwards, which avoids adding 0.1
            // repeatedly in float and so avoids drift.
            for (float i = b; i <= t; i++)
            {
                float Value = (float)(i / 10f);
                // Convert.ToString uses the current culture, so under a culture with a comma
                // decimal separator the entries read "0,5" and so on.
                string changed = Convert.ToString(Value);
                GPUFreqList.Add(changed);
            }
            GPUFreqList.Insert(0, TranslationLanguage("_Default"));
            return GPUFreqList;
        }

        /// <summary>
        /// Reports whether a service named exactly XTU3SERVICE is installed, whatever its state;
        /// nothing is started here.
        /// </summary>
        public bool IsXTUServiceExist()
        {
            ServiceController[] services = ServiceController.GetServices();
            ServiceController findXTUService = services.FirstOrDefault(s => s.ServiceName == "XTU3SERVICE");
            if (findXTUService == null)
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC3.0, XTU Service not found");
                return false;
            }

            return true;
        }
        /// <summary>
        /// Waits up to about 3.1 seconds for XTU3SERVICE to reach Running, starting it if it is
        /// stopped. The loop body runs 31 times, because nRetry is compared before increment from 0
        /// to 30. A missing service makes the Status read throw.
        /// </summary>
        public bool IsXTUServiceRunning()
        {
            int nRetry = 0;
            var bXTUServiceExist = false;

            do
            {
                // A new controller each pass makes Status a fresh query, since a ServiceController
                // otherwise keeps its first status until Refresh is called.
                using (ServiceController xtuService = new ServiceController())
                {
                xtuService.ServiceName = "XTU3SERVICE";

                if (xtuService.Status == ServiceControllerStatus.Running)
                {
                    bXTUServiceExist = true;
                    DebugLog.WriteDbgLog2Outlog("CPUOC3.0, XTU Service is RUNNING.");
                    return true;
                }
                else
                {
                    // Start is issued only from Stopped; pending states are just waited on, which
                    // avoids repeated start requests while the service comes up.
                    if (xtuService.Status == ServiceControllerStatus.Stopped)
                    {
                        xtuService.Start();
                    }
                }
                }

                // Pauses 100 ms between status checks; the loop ends early only through the return
                // above.
                Thread.Sleep(100);

            } while ((nRetry++ < 30) && !bXTUServiceExist);


            // Reached after every retry failed to see Running.
            DebugLog.WriteDbgLog2Outlog("CPUOC3.0, XTU Service not running");
            return false;
        }

        [System.Runtime.InteropServices.DllImport("kernel32", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retStr, int bufferSize, string filePath);
        /// <summary>
        /// Looks up a UI string in mtlanguage.ini, a file beside the executable, using the saved UI
        /// language as the INI section. If that lookup yields "null", it retries the en-us section,
        /// and it returns "null" when both miss.
        /// </summary>
        public string TranslationLanguage(string Text)
        {
            // Values longer than the 255-character buffer are cut off by GetPrivateProfileString.
            StringBuilder returnstring = new StringBuilder(255);
            string DefaultText = "null";
            int flen = 255;
            // Located next to the running executable rather than the working directory, so it does
            // not matter where the app is started from.
            string iniPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName) + "\\mtlanguage.ini";
            string TransLanguage;
            Garnelia.SydaTo.UI_Language uiLanguage = (Garnelia.SydaTo.UI_Language)dchuModel.GetUILanguage();


            switch (uiLanguage)
            {
                case Garnelia.SydaTo.UI_Language.system:
                    // The system choice uses the culture name in lower case, so de-DE becomes
                    // section "de-de", which must exist in the INI file or the en-us fallback
                    // applies.
                    TransLanguage = System.Globalization.CultureInfo.CurrentCulture.Name.ToLower();
                    break;
                case Garnelia.SydaTo.UI_Language.en_us:
                    TransLanguage = "en-us";
                    break;
                case Garnelia.SydaTo.UI_Language.en_gb:
                    // British English shares the en-us section.
                    TransLanguage = "en-us";
                    break;
                case Garnelia.SydaTo.UI_Language.es:
                    TransLanguage = "es";
                    break;
                case Garnelia.SydaTo.UI_Language.de:
                    TransLanguage = "de";
                    break;
                case Garnelia.SydaTo.UI_Language.it:
                    TransLanguage = "it";
                    break;
                case Garnelia.SydaTo.UI_Language.ja:
                    TransLanguage = "ja";
                    break;
                case Garnelia.SydaTo.UI_Language.ko:
                    TransLanguage = "ko";
                    break;
                case Garnelia.SydaTo.UI_Language.zh_cn:
                    TransLanguage = "zh-cn";
                    break;
                case Garnelia.SydaTo.UI_Language.zh_tw:
                    TransLanguage = "zh-tw";
                    break;
                case Garnelia.SydaTo.UI_Language.fr_fr:
                    TransLanguage = "fr-fr";
                    break;
                case Garnelia.SydaTo.UI_Language.fr_ca:
                    TransLanguage = "fr-ca";
                    break;
                case Garnelia.SydaTo.UI_Language.pt_br:
                    TransLanguage = "pt-br";
                    break;
                case Garnelia.SydaTo.UI_Language.pt_pt:
                    TransLanguage = "pt-pt";
                    break;
                case Garnelia.SydaTo.UI_Language.tr_tr:
                    TransLanguage = "tr-tr";
                    break;
                case Garnelia.SydaTo.UI_Language.th_th:
                    TransLanguage = "th-th";
                    break;
                case Garnelia.SydaTo.UI_Language.vi_vn:
                    TransLanguage = "vi-vn";
                    break;
                case Garnelia.SydaTo.UI_Language.ru:
                    TransLanguage = "ru";
                    break;
                case Garnelia.SydaTo.UI_Language.ja_ep:
                    TransLanguage = "ja-ep";
                    break;
                default:
                    // Any unlisted language value falls back to en-us.
                    TransLanguage = "en-us";
                    break;
            }

            GetPrivateProfileString(TransLanguage, Text, DefaultText, returnstring, flen, iniPath);
            // The literal default "null" works as the missing-key marker, so a key whose real
            // value is "null" is also redirected to en-us.
            if (returnstring.ToString().Equals("null"))
            {
                GetPrivateProfileString("en-us", Text, DefaultText, returnstring, flen, iniPath);
            }
            return returnstring.ToString();
        }
    }
}
