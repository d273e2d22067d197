/*
 * Reads and adjusts CPU and memory tuning state by combining the Intel overclocking SDK, a DCHU
 * byte-buffer interface, WMI and Windows performance counters. init_xtu must run first: it builds
 * the CPU and RAM counters, takes the tuning library singleton, and then calls Loaded_xtu.
 * Loaded_xtu loads service info, tuning controls and monitors, queries WMI for installed memory
 * and derives turbo and memory-speed limits. Read_package_WMI18 decodes default values from fixed
 * byte offsets into myCPUData and myMemoryData, and Write_package2_WMI3 packs current values into
 * an outgoing buffer unless the version read earlier is 1. Read_XTU_INFO refreshes live readings,
 * and Write_XTU applies one SDK control.
 */
using System;
using Intel.Overclocking.SDK;
using Intel.Overclocking.SDK.ServiceInfo;
using Intel.Overclocking.SDK.Tuning;
using Intel.Overclocking.SDK.Monitoring;
using System.Collections.Generic;
using CPUOC_Background;
using CPUOC.Model;
using System.Windows.Forms;    //PowerStatus
using System.Management; // WMI
using System.Diagnostics;  //get Processor and RAM Usage


namespace CC.SystemMonitor
{
    class CPU_XTU
    {
        /// <summary>
        /// Taken once from the library's shared instance when the object is built, so every call
        /// through this field reaches the same service-info library.
        /// </summary>
        readonly IServiceInfoLibrary serviceInfoLibrary = ServiceInfoLibrary.Instance;

        private ServiceInfo serviceInfo;
        /// <summary>
        /// Created in Loaded_xtu. Its control list is copied into TuningControls, which Write_XTU,
        /// Get_First_INFO and Loaded_xtu all search by control ID.
        /// </summary>
        public TuningInfo tuningInfo;
        public List<ClientTuningControl> TuningControls { get; set; }
        /// <summary>
        /// Indexed directly by the int value of a ServiceInfoDataID in Loaded_xtu, so list
        /// positions must line up with the enum values.
        /// </summary>
        public List<ServiceInfoData> ServiceInfo { get; set; }
        /// <summary>
        /// Assigned in init_xtu from the tuning library's singleton. Write_XTU calls Tune on it, so
        /// Write_XTU must not run before init_xtu.
        /// </summary>
        public ITuningLibrary SetTuning;

        /// <summary>
        /// Passes on the library's list as-is; this class does no filtering or copying.
        /// </summary>
        public List<string> CheckPlatformCompatibilityIssues()
        {
            return serviceInfoLibrary.ListPlatformCompatibilityIssues();
        }

        /// <summary>
        /// Created in Loaded_xtu. Read_XTU_INFO reads live frequency and voltage values through it,
        /// so it must exist before that method runs.
        /// </summary>
        private MonitorInfo monitor;
        public List<ClientMonitor> MonitorControls { get; set; }

        /// <summary>
        /// Filled by GetMemoryInfo from WMI. Its Speed is used as speed_max when no DRAMFrequency
        /// monitor is available, and its Capacity is the denominator of the RAM-usage percentage in
        /// Read_XTU_INFO.
        /// </summary>
        private GarneliaMemory MyGarneliaMemory;   // for override. When there is no support SDK control ID
        /// <summary>
        /// Created in InitialiseCPUCounter and sampled once per Read_XTU_INFO call.
        /// </summary>
        private PerformanceCounter cpuCounter;
        /// <summary>
        /// Reports available memory in MB. Read_XTU_INFO subtracts it from
        /// MyGarneliaMemory.Capacity, which is also in MB.
        /// </summary>
        private PerformanceCounter ramCounter;

        List<ushort> VRAM_Voltage_List = new List<ushort>();

        public bool CPU_OC_Support = false;
        public bool XMP_Support = false;

        /// <summary>
        /// A field rather than a property, so statements such as myMemoryData.speed_max = x change
        /// the stored struct in place. A property would hand back a copy, and that assignment would
        /// not compile.
        /// </summary>
        public MemoryData myMemoryData;

        /// <summary>
        /// Memory summary built from WMI. Capacity is the sum over matching modules, Manufacturer
        /// is from the last module seen, and Speed is the highest module speed.
        /// </summary>
        public struct GarneliaMemory
        {
            public ulong Capacity;      // MBytes
            public string Manufacturer;
            public int Speed;           // MHz
        }

        /// <summary>
        /// Timing set for one memory profile. Read_package_WMI18 fills each field from a two-byte
        /// little-endian value, so every field holds at most 65535 even though the type is uint.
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
        /// Memory values gathered from three sources: the DCHU buffer (version, voltages and
        /// profiles), WMI (size) and the SDK monitors (speed_max and current_freq_speed).
        /// Current_usage is a percentage from Read_XTU_INFO.
        /// </summary>
        public struct MemoryData
        {
            public UInt16 version;
            public UInt16 Voltage_Uint;
            public UInt16 Memory_Current_Voltage;
            public UInt16 Memory_Default_Voltage;
            public List<UInt16> Memory_Voltage_Support_Value;
            public XMP[] Memory_XMP_Profile;
            public string size;
            public int speed_max;
            public int current_freq_speed;
            public int Current_usage;
        }

        /// <summary>
        /// A field for the same reason as myMemoryData, so the many field writes below update the
        /// stored struct directly.
        /// </summary>
        public CPUData myCPUData;

        /// <summary>
        /// The default_* members and the PL, VR and Ratio defaults come from Read_package_WMI18,
        /// Turbo_min and Turbo_max from the SDK controls, and Current_freq_speed, Current_voltage,
        /// Current_Temp and Current_usage from Read_XTU_INFO.
        /// </summary>
        public struct CPUData
        {
            public int PL1_Default;
            public int PL2_Default;
            public int default_voltage_offset;
            public uint PLTime_Default;
            public uint VR_Default;
            public bool Default_VRAuto;
            public string CPU_NAME;

            public string Current_voltage;
            public int Current_freq_speed;
            public int Current_Temp;
            public int Current_usage;

            public int Turbo_min;
            public int Turbo_max;

            public int Current_PL1;
            public int Current_PL2;
            public float Current_PLTime;

            public int Current_Ratio1;
            public int Current_Ratio2;
            public int Current_Ratio3;
            public int Current_Ratio4;
            public int Current_Ratio5;
            public int Current_Ratio6;
            public int Current_Ratio7;
            public int Current_Ratio8;
            public int Current_Ratio9;
            public int Current_Ratio10;
            public int Current_CacheRatio;
            public int Current_Voltage_mode;
            public int default_Voltage_override;
            public int Current_Voltage_override;
            public int Current_Voltage_Offset;
            public bool Current_VRAuto;
            public int Current_VR;

            public int default_voltage_GT_offset;
            public int Current_voltage_GT_offset;

            public uint default_Ratio1;
            public uint default_Ratio2;
            public uint default_Ratio3;
            public uint default_Ratio4;
            public uint default_Ratio5;
            public uint default_Ratio6;
            public uint default_Ratio7;
            public uint default_Ratio8;
            public uint default_Ratio9;
            public uint default_Ratio10;
        }

        /// <summary>
        /// Order matters: the counters are needed by Read_XTU_INFO, and Loaded_xtu must follow so
        /// the SDK lists and the WMI memory data are in place before anything reads them. A null
        /// SetTuning is only logged, and initialisation continues.
        /// </summary>
        public void init_xtu()
        {
            InitialiseCPUCounter();
            InitializeRAMCounter();

            SetTuning = TuningLibrary.Instance;
            if (SetTuning == null)
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC, SetTuning == null");
            }

            Loaded_xtu();
        }

        /// <summary>
        /// Builds a read-only counter for total processor time across all CPUs. The first NextValue
        /// on such a rate counter returns 0, so the first usage reading in Read_XTU_INFO is 0.
        /// </summary>
        private void InitialiseCPUCounter()
        {
            cpuCounter = new PerformanceCounter
            {
                CategoryName = "Processor",
                CounterName = "% Processor Time",
                InstanceName = "_Total",
                ReadOnly = true
            };
        }

        private void InitializeRAMCounter()
        {
            ramCounter = new PerformanceCounter("Memory", "Available MBytes", true);
        }

        /// <summary>
        /// The null checks only log. Execution carries on, so a null ServiceInfo, TuningControls or
        /// MonitorControls throws a NullReferenceException further down this method.
        /// </summary>
        private void Loaded_xtu()
        {
            serviceInfo = new ServiceInfo();
            if (serviceInfo == null)
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, serviceInfo == null");
            }

            ServiceInfo = serviceInfo.GetServiceInfoList();
            if (ServiceInfo == null)
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, ServiceInfo == null");
            }

            tuningInfo = new TuningInfo();
            if (tuningInfo == null)
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, tuningInfo == null");
            }

            TuningControls = tuningInfo.GetAvailableControls();
            if (TuningControls == null)
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, TuningControls == null");
            }

            // Must run before the speed_max fallback below, which reads MyGarneliaMemory.Speed.
            GetMemoryInfo();

            monitor = new MonitorInfo();
            MonitorControls = monitor.GetAvailableMonitors();
            if (MonitorControls == null)
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, MonitorControls == null");
            }
            string temp = "";
            decimal getBusClockSpeed = 0;
            decimal getActiveSpeedRatioMin = 0;
            decimal getSpeedRatioMax = 0;
            decimal getSpeedRatioDefaultValue = 0;
            decimal getSpeedRatioActiveValue = 0;

            // Relies on the list index equal to the ProcessorName enum value, so an out-of-range
            // index throws ArgumentOutOfRangeException.
            myCPUData.CPU_NAME = ServiceInfo[(int)ServiceInfoDataID.ProcessorName].Data;

            // Each value stays 0 when its control ID is absent, so a missing bus clock turns both
            // turbo results below into 0.
            if (TuningControls.Find(x => x.Id == (uint)TuningControlsIDs.ActiveSpeedRatioMin) != null)
            {
                getActiveSpeedRatioMin = TuningControls.Find(x => x.Id == (uint)TuningControlsIDs.ActiveSpeedRatioMin).ActiveValue;
            }
            if (TuningControls.Find(x => x.Id == (uint)TuningControlsIDs.BusClockSpeed) != null)
            {
                getBusClockSpeed = TuningControls.Find(x => x.Id == (uint)TuningControlsIDs.BusClockSpeed).ActiveValue;
            }
            if (TuningControls.Find(x => x.Id == (uint)TuningControlsIDs.ActiveSpeedRatio) != null)
            {
                getSpeedRatioMax = (decimal)Convert.ToInt16(TuningControls.Find(x => x.Id == (uint)TuningControlsIDs.ActiveSpeedRatio).GetMaxPossibleValue());
                getSpeedRatioDefaultValue = (decimal)Convert.ToInt16(TuningControls.Find(x => x.Id == (uint)TuningControlsIDs.ActiveSpeedRatio).DefaultValue);
                getSpeedRatioActiveValue = (decimal)Convert.ToInt16(TuningControls.Find(x => x.Id == (uint)TuningControlsIDs.ActiveSpeedRatio).ActiveValue);
            }

            // Frequency is bus clock times ratio. For example, a bus clock of 100 and a minimum
            // ratio of 8 give 800. Math.Round on a decimal rounds halves to even, so 800.5 becomes
            // 800.
            myCPUData.Turbo_min = (int)Math.Round(getBusClockSpeed * getActiveSpeedRatioMin, 0);
            temp = temp + "CPUOC_BG, Loaded_xtu, myCPUData.Turbo_min=" + myCPUData.Turbo_min + "\r\n";

            // Uses the default ratio, not the active one. For example, 100 × 45 gives 4500.
            myCPUData.Turbo_max = (int)Math.Round(getBusClockSpeed * getSpeedRatioDefaultValue);
            temp = temp + "CPUOC_BG, Loaded_xtu, myCPUData.Turbo_max=" + myCPUData.Turbo_max + "\r\n";

            // The monitor's Maximum is preferred. If no DRAMFrequency monitor exists, the highest
            // WMI module speed is used instead, which is 0 when WMI found no matching module.
            if (MonitorControls.Find(x => x.Id == (uint)ClientMonitors.DRAMFrequency) != null)
            {
                decimal myMonitorSpeedMax = MonitorControls.Find(x => x.Id == (uint)ClientMonitors.DRAMFrequency).Maximum;
                myMemoryData.speed_max = (int)myMonitorSpeedMax;
            }
            else
            {
                myMemoryData.speed_max = MyGarneliaMemory.Speed;
            }
            temp = temp + "CPUOC_BG, Loaded_xtu, myMemoryData.speed_max=" + myMemoryData.speed_max + "\r\n";

            DebugLog.WriteDbgLog2Inlog(temp);
        }

        /// <summary>
        /// Decodes one DCHU buffer into default CPU and memory values. Multi-byte fields are
        /// little-endian, with the low byte at the lower offset. Results are logged as one block at
        /// the end.
        /// </summary>
        public void Read_package_WMI18()
        {
            string temp = "";
            UInt32 temp2 = 0;

            try
            {
                byte[] buffer_inmsg1 = new byte[256];
                // Reads a 256-byte buffer with ID 70 into buffer_inmsg1. The values decoded below
                // all come from the ID 18 buffer that follows.
                DCHU.GetDCHU_Data_Buffer(70, ref buffer_inmsg1[0]);

                byte[] buffer_outmsg = new byte[256];
                DCHU.GetDCHU_Data_Buffer(18, ref buffer_outmsg[0]);

                // A version of 1 makes Write_package2_WMI3 return without writing, so this method
                // must run before that one for the check to take effect.
                myMemoryData.version = (UInt16)((buffer_outmsg[1] << 8) + buffer_outmsg[0]);

                UInt32 packageValue = ((UInt32)(buffer_outmsg[11]) << 24) + ((UInt32)(buffer_outmsg[10]) << 16) + ((UInt32)(buffer_outmsg[9]) << 8) + buffer_outmsg[8];

                // Scales the raw value by its size. For example, 45000000 gives 45, 45000 gives
                // 45, and 45 stays 45. Integer division truncates, so 45900 gives 45. At the
                // boundary, exactly 1000000 falls into the middle branch and gives 1000.
                if (packageValue > 1000000)
                    myCPUData.PL1_Default = Convert.ToInt32(packageValue / 1000000);
                else if (packageValue > 1000)
                    myCPUData.PL1_Default = Convert.ToInt32(packageValue / 1000);
                else
                    myCPUData.PL1_Default = Convert.ToInt32(packageValue);

                temp = temp + "CPUOC_BG, Read_package_WMI18, PL1 temp=" + packageValue + ", myCPUData.PL1_Default=" + myCPUData.PL1_Default + "\r\n";


                packageValue = ((UInt32)(buffer_outmsg[15]) << 24) + ((UInt32)(buffer_outmsg[14]) << 16) + ((UInt32)(buffer_outmsg[13]) << 8) + buffer_outmsg[12];

                if (packageValue > 1000000)
                    myCPUData.PL2_Default = Convert.ToInt32(packageValue / 1000000);
                else if (packageValue > 1000)
                    myCPUData.PL2_Default = Convert.ToInt32(packageValue / 1000);
                else
                    myCPUData.PL2_Default = Convert.ToInt32(packageValue);

                temp = temp + "CPUOC_BG, Read_package_WMI18, PL2 temp=" + packageValue + ", myCPUData.PL2_Default=" + myCPUData.PL2_Default + "\r\n";

                myMemoryData.Voltage_Uint = (UInt16)((buffer_outmsg[17] << 8) + buffer_outmsg[16]);
                myMemoryData.Memory_Current_Voltage = (UInt16)((buffer_outmsg[19] << 8) + buffer_outmsg[18]);
                myMemoryData.Memory_Default_Voltage = (UInt16)((buffer_outmsg[21] << 8) + buffer_outmsg[20]);

                // A new list is made on each call, so values from an earlier read are dropped.
                // Bytes 22 to 45 hold 12 two-byte values, and zero entries are skipped.
                myMemoryData.Memory_Voltage_Support_Value = new List<ushort>();
                for (int i = 22; i < (22 + (12 * 2)); i += 2)
                {
                    UInt16 temp3 = (UInt16)((buffer_outmsg[i + 1] << 8) + buffer_outmsg[i]);
                    if (temp3 != 0)
                    {
                        myMemoryData.Memory_Voltage_Support_Value.Add(temp3);
                    }
                }

                myMemoryData.Memory_XMP_Profile = new XMP[4];

                // Each profile starts 32 bytes after the previous one. Only the first 24 bytes of
                // each block are decoded: 11 timings and a voltage.
                int[] XMP_Profile_ID = { 48, 80, 112, 144 };

                for (int i = 0; i < 4; i++)
                {
                    int index = XMP_Profile_ID[i];

                    myMemoryData.Memory_XMP_Profile[i].tCL = (UInt16)((buffer_outmsg[index + 1] << 8) + buffer_outmsg[index]);
                    myMemoryData.Memory_XMP_Profile[i].tRCD_tRP = (UInt16)((buffer_outmsg[index + 3] << 8) + buffer_outmsg[index + 2]);
                    myMemoryData.Memory_XMP_Profile[i].tRAS = (UInt16)((buffer_outmsg[index + 5] << 8) + buffer_outmsg[index + 4]);
                    myMemoryData.Memory_XMP_Profile[i].tCWL = (UInt16)((buffer_outmsg[index + 7] << 8) + buffer_outmsg[index + 6]);
                    myMemoryData.Memory_XMP_Profile[i].tFAW = (UInt16)((buffer_outmsg[index + 9] << 8) + buffer_outmsg[index + 8]);
                    myMemoryData.Memory_XMP_Profile[i].tREFI = (UInt16)((buffer_outmsg[index + 11] << 8) + buffer_outmsg[index + 10]);
                    myMemoryData.Memory_XMP_Profile[i].tRFC = (UInt16)((buffer_outmsg[index + 13] << 8) + buffer_outmsg[index + 12]);
                    myMemoryData.Memory_XMP_Profile[i].tRRD = (UInt16)((buffer_outmsg[index + 15] << 8) + buffer_outmsg[index + 14]);
                    myMemoryData.Memory_XMP_Profile[i].tRTP = (UInt16)((buffer_outmsg[index + 17] << 8) + buffer_outmsg[index + 16]);
                    myMemoryData.Memory_XMP_Profile[i].tWR = (UInt16)((buffer_outmsg[index + 19] << 8) + buffer_outmsg[index + 18]);
                    myMemoryData.Memory_XMP_Profile[i].tWTR = (UInt16)((buffer_outmsg[index + 21] << 8) + buffer_outmsg[index + 20]);

                    temp2 = (UInt16)((buffer_outmsg[index + 23] << 8) + buffer_outmsg[index + 22]);
                    if (temp2 == 0) temp2 = 1200;        // for empty Voltage issue on X.M.P
                    myMemoryData.Memory_XMP_Profile[i].tVoltage = temp2;
                }

                packageValue = ((UInt32)(buffer_outmsg[177]) << 8) + buffer_outmsg[176];

                // Bit 15 acts as a sign flag. When it is set, the flag is cleared and the rest is
                // kept as a positive offset; otherwise the value is negated. For example, 0x8032
                // gives +50 and 0x0032 gives -50.
                if (((buffer_outmsg[177] >> 7) & 0x1) == 1)
                {
                    UInt32 temp3 = packageValue ^ 0x8000;
                    myCPUData.default_voltage_offset = (int)temp3;
                }
                else
                {
                    myCPUData.default_voltage_offset = (int)packageValue * -1;
                }

                temp = temp + "CPUOC_BG, Read_package_WMI18, CPU Volt Offset Default temp=" + packageValue + ", myCPUData.voltage_offset=" + myCPUData.default_voltage_offset + "\r\n";

                packageValue = ((UInt32)(buffer_outmsg[181]) << 8) + buffer_outmsg[180];
                // Always negated, with no sign bit checked. For example, a raw 30 gives -30.
                myCPUData.default_voltage_GT_offset = (int)packageValue * -1;

                temp = temp + "CPUOC_BG, Read_package_WMI18, GT Volt Offset Default temp=" + packageValue + ", myCPUData.voltage_GT_offset=" + myCPUData.default_voltage_GT_offset + "\r\n";

                packageValue = ((UInt32)(buffer_outmsg[220]) << 8) + buffer_outmsg[219];
                myCPUData.PLTime_Default = packageValue;

                temp = temp + "CPUOC_BG, Read_package_WMI18, PL Time temp=" + packageValue + ", myCPUData.PLTime_Default=" + myCPUData.PLTime_Default + "\r\n";
                //CPU power continue
                if (SystemInformation.PowerStatus.PowerLineStatus == PowerLineStatus.Online)     // 0x01 : online, 0x00 : offline
                {
                    packageValue = ((UInt32)(buffer_outmsg[224]) << 24) + ((UInt32)(buffer_outmsg[223]) << 16) + ((UInt32)(buffer_outmsg[222]) << 8) + buffer_outmsg[221];                    
                    myCPUData.VR_Default = packageValue;
                    temp = temp + "CPUOC_BG, Read_package_WMI18, AC mode VR temp=" + packageValue + ", myCPUData.VR_Default=" + myCPUData.VR_Default + "\r\n";
                }
                else if (SystemInformation.PowerStatus.PowerLineStatus == PowerLineStatus.Offline)
                {
                    packageValue = ((UInt32)(buffer_outmsg[228]) << 24) + ((UInt32)(buffer_outmsg[227]) << 16) + ((UInt32)(buffer_outmsg[226]) << 8) + buffer_outmsg[225];
                    myCPUData.VR_Default = packageValue;
                    temp = temp + "CPUOC_BG, Read_package_WMI18, DC mode VR temp=" + packageValue + ", myCPUData.VR_Default=" + myCPUData.VR_Default + "\r\n";
                }
                else     // no battery, force AC mode
                {
                    packageValue = ((UInt32)(buffer_outmsg[224]) << 24) + ((UInt32)(buffer_outmsg[223]) << 16) + ((UInt32)(buffer_outmsg[222]) << 8) + buffer_outmsg[221];
                    myCPUData.VR_Default = packageValue;
                    temp = temp + "CPUOC_BG, Read_package_WMI18, AC mode VR temp=" + packageValue + ", myCPUData.VR_Default=" + myCPUData.VR_Default + "\r\n";
                }

                // An all-ones value sets Default_VRAuto. Nothing in this method sets it back to
                // false.
                if (myCPUData.VR_Default == 0xFFFFFFFF)
                {
                    myCPUData.Default_VRAuto = true;
                }

                // Ratios 1–4 come from bytes 208–211 and ratios 5–10 from bytes 213–218. Byte 212
                // is not read as a ratio; Write_package2_WMI3 puts Current_CacheRatio at that
                // offset.
                UInt32 temp6 = 0;
                temp6 = (UInt32)buffer_outmsg[208];
                myCPUData.default_Ratio1 = temp6;
                temp = temp + "CPUOC_BG, Read_package_WMI18, Ratio 1 temp=" + temp6 + ", myCPUData.default_Ratio1=" + myCPUData.default_Ratio1 + "\r\n";

                temp6 = 0;
                temp6 = (UInt32)buffer_outmsg[209];
                myCPUData.default_Ratio2 = temp6;
                temp = temp + "CPUOC_BG, Read_package_WMI18, Ratio 2 temp=" + temp6 + ", myCPUData.default_Ratio2=" + myCPUData.default_Ratio2 + "\r\n";

                temp6 = 0;
                temp6 = (UInt32)buffer_outmsg[210];
                myCPUData.default_Ratio3 = temp6;
                temp = temp + "CPUOC_BG, Read_package_WMI18, Ratio 3 temp=" + temp6 + ", myCPUData.default_Ratio3=" + myCPUData.default_Ratio3 + "\r\n";

                temp6 = 0;
                temp6 = (UInt32)buffer_outmsg[211];
                myCPUData.default_Ratio4 = temp6;
                temp = temp + "CPUOC_BG, Read_package_WMI18, Ratio 4 temp=" + temp6 + ", myCPUData.default_Ratio4=" + myCPUData.default_Ratio4 + "\r\n";

                temp6 = 0;
                temp6 = (UInt32)buffer_outmsg[213];
                myCPUData.default_Ratio5 = temp6;
                temp = temp + "CPUOC_BG, Read_package_WMI18, Ratio 5 temp=" + temp6 + ", myCPUData.default_Ratio5=" + myCPUData.default_Ratio5 + "\r\n";

                temp6 = 0;
                temp6 = (UInt32)buffer_outmsg[214];
                myCPUData.default_Ratio6 = temp6;
                temp = temp + "CPUOC_BG, Read_package_WMI18, Ratio 6 temp=" + temp6 + ", myCPUData.default_Ratio6=" + myCPUData.default_Ratio6 + "\r\n";

                temp6 = 0;
                temp6 = (UInt32)buffer_outmsg[215];
                myCPUData.default_Ratio7 = temp6;
                temp = temp + "CPUOC_BG, Read_package_WMI18, Ratio 7 temp=" + temp6 + ", myCPUData.default_Ratio7=" + myCPUData.default_Ratio7 + "\r\n";

                temp6 = 0;
                temp6 = (UInt32)buffer_outmsg[216];
                myCPUData.default_Ratio8 = temp6;
                temp = temp + "CPUOC_BG, Read_package_WMI18, Ratio 8 temp=" + temp6 + ", myCPUData.default_Ratio8=" + myCPUData.default_Ratio8 + "\r\n";

                temp6 = 0;
                temp6 = (UInt32)buffer_outmsg[217];
                myCPUData.default_Ratio9 = temp6;
                temp = temp + "CPUOC_BG, Read_package_WMI18, Ratio 9 temp=" + temp6 + ", myCPUData.default_Ratio9=" + myCPUData.default_Ratio9 + "\r\n";

                temp6 = 0;
                temp6 = (UInt32)buffer_outmsg[218];
                myCPUData.default_Ratio10 = temp6;
                temp = temp + "CPUOC_BG, Read_package_WMI18, Ratio 10 temp=" + temp6 + ", myCPUData.default_Ratio10=" + myCPUData.default_Ratio10 + "\r\n";

                DebugLog.WriteDbgLog2Inlog(temp);

            }
            catch (System.IO.IOException e)
            {
                // Only IOException is caught. Its source is printed and the exception is rethrown,
                // while every other exception passes up without this console line.
                if (e.Source != null)
                    Console.WriteLine("IOException source: {0}", e.Source);
                throw;
            }
        }

        /// <summary>
        /// Packs current tuning values into a 255-byte buffer and sends it as DCHU ID 3. Offsets
        /// not written stay 0. Multi-byte values are little-endian, and each Convert.ToByte input
        /// is masked to 0–255 except the ratios and Current_CacheRatio, which throw
        /// OverflowException outside that range.
        /// </summary>
        public void Write_package2_WMI3()
        {
            // version holds 0 until Read_package_WMI18 sets it, so calling this method before a
            // read always sends the buffer.
            if (myMemoryData.version == 0x01) return;

            try
            {
                int temp = 0;
                byte[] buffer_send = new byte[255];

                // Scaled by 1000 and stored in four bytes. For example, 45 becomes 45000, which is
                // 0xAFC8, so bytes 192–195 hold C8 AF 00 00. Byte 196 is set to 1 right after.
                temp = DCHU.GetPowerLimit1CurrentValue() * 1000;
                buffer_send[192] = Convert.ToByte(temp & 0xFF);
                buffer_send[193] = Convert.ToByte((temp >> 8) & 0xFF);
                buffer_send[194] = Convert.ToByte((temp >> 16) & 0xFF);
                buffer_send[195] = Convert.ToByte((temp >> 24) & 0xFF);
                buffer_send[196] = 0x01;

                temp = DCHU.GetPowerLimit2CurrentValue() * 1000;
                buffer_send[197] = Convert.ToByte(temp & 0xFF);
                buffer_send[198] = Convert.ToByte((temp >> 8) & 0xFF);
                buffer_send[199] = Convert.ToByte((temp >> 16) & 0xFF);
                buffer_send[200] = Convert.ToByte((temp >> 24) & 0xFF);
                buffer_send[201] = 0x01;

                // Only the low two bytes are sent, so any higher bits of the time value are
                // dropped.
                temp = (int)DCHU.GetPowerLimitTimeValue();
                buffer_send[202] = Convert.ToByte(temp & 0xFF);
                buffer_send[203] = Convert.ToByte((temp >> 8) & 0xFF);

                buffer_send[208] = Convert.ToByte(DCHU.GetCPUCoreRatioCurrentValue(0x1));
                buffer_send[209] = Convert.ToByte(DCHU.GetCPUCoreRatioCurrentValue(0x2));
                buffer_send[210] = Convert.ToByte(DCHU.GetCPUCoreRatioCurrentValue(0x3));
                buffer_send[211] = Convert.ToByte(DCHU.GetCPUCoreRatioCurrentValue(0x4));
                buffer_send[212] = Convert.ToByte(myCPUData.Current_CacheRatio);

                // In mode 1, byte 213 is 1 and an override value scaled by 1000 goes into 214–215.
                // In any other mode these three bytes are 0. The offset is written the same way in
                // both branches.
                if (DCHU.GetCPUVoltageMode() == 1)
                {
                    buffer_send[213] = 0x01;
                    temp = (int)DCHU.GetOverrideVoltageValue() * 1000;
                    buffer_send[214] = Convert.ToByte(temp & 0xFF);
                    buffer_send[215] = Convert.ToByte((temp >> 8) & 0xFF);

                    temp = DCHU.GetCPUVoltageOffset();
                    // Written as sign plus magnitude: byte 218 is 1 for negative, and 216–217 hold
                    // the absolute value. For example, -50 gives 218 = 1 and 216–217 = 32 00.
                    if (temp < 0)
                    {
                        buffer_send[218] = 0x01;
                        temp = temp * -1;
                        buffer_send[216] = Convert.ToByte(temp & 0xFF);
                        buffer_send[217] = Convert.ToByte((temp >> 8) & 0xFF);
                    }
                    else
                    {
                        buffer_send[218] = 0x00;
                        buffer_send[216] = Convert.ToByte(temp & 0xFF);
                        buffer_send[217] = Convert.ToByte((temp >> 8) & 0xFF);
                    }
                }
                else
                {
                    buffer_send[213] = 0x00;
                    buffer_send[214] = 0x00;
                    buffer_send[215] = 0x00;

                    temp = DCHU.GetCPUVoltageOffset();
                    if (temp < 0)
                    {
                        buffer_send[218] = 0x01;
                        temp = temp * -1;
                        buffer_send[216] = Convert.ToByte(temp & 0xFF);
                        buffer_send[217] = Convert.ToByte((temp >> 8) & 0xFF);
                    }
                    else
                    {
                        buffer_send[218] = 0x00;
                        buffer_send[216] = Convert.ToByte(temp & 0xFF);
                        buffer_send[217] = Convert.ToByte((temp >> 8) & 0xFF);
                    }
                }

                DCHU.SetDCHU_Data(3, buffer_send, buffer_send.Length);
            }
            catch (Exception ex)
            {
                // The failure is logged and then rethrown, so callers still see the exception.
                DebugLog.WriteDbgLog2Inlog("CPUOC, Write_package2_WMI3 failed: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Queries Win32_PhysicalMemory and counts only modules whose FormFactor matches the tested
        /// value. It sums capacity, keeps the highest speed, and ends by setting Capacity and the
        /// size string.
        /// </summary>
        private void GetMemoryInfo()
        {
            ulong totalCapacity = 0;
            // Reset so that a repeated call does not keep a speed from an earlier scan.
            MyGarneliaMemory.Speed = 0;

            try
            {
                using (ManagementObjectSearcher mos = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PhysicalMemory"))
                using (ManagementObjectCollection mocs = mos.Get())
                foreach (ManagementObject mo in mocs)
                {
                    if ((UInt16)(mo["FormFactor"]) == 12)      // SODIM, aka SO-DIMM
                    {
                        ulong capacity = (ulong)mo["Capacity"];
                        // Converts bytes to MB (1048576 = 1024 × 1024). For example, 8589934592
                        // bytes gives 8192.
                        capacity = capacity / 1048576;

                        totalCapacity = totalCapacity + capacity;

                        MyGarneliaMemory.Manufacturer = (string)mo["Manufacturer"];

                        int speed = Convert.ToInt32(mo["Speed"].ToString());
                        // Keeps the largest speed seen. Manufacturer, unlike speed, is simply
                        // overwritten by each matching module.
                        if (speed >= MyGarneliaMemory.Speed)
                            MyGarneliaMemory.Speed = speed;
                    }
                }
            }
            catch
            {

            }

            MyGarneliaMemory.Capacity = totalCapacity;           // MB
            // MB to GB with up to two decimals. For example, 16384 gives "16" and 16128 gives
            // "15.75". The result is "0" when nothing matched.
            myMemoryData.size = Math.Round(totalCapacity / 1024d, 2).ToString("#0.##");
        }

        /// <summary>
        /// Repeats the turbo and memory-speed derivation from Loaded_xtu against the already loaded
        /// lists, so init_xtu must have run and TuningControls and MonitorControls must not be
        /// null.
        /// </summary>
        public void Get_First_INFO()
        {
            string temp = "";
            decimal getBusClockSpeed = 0;
            decimal getActiveSpeedRatioMin = 0;
            decimal getSpeedRatioMax = 0;
            decimal getSpeedRatioDefaultValue = 0;
            decimal getSpeedRatioActiveValue = 0;

            if (TuningControls.Find(x => x.Id == (uint)TuningControlsIDs.ActiveSpeedRatioMin) != null)
            {
                getActiveSpeedRatioMin = TuningControls.Find(x => x.Id == (uint)TuningControlsIDs.ActiveSpeedRatioMin).ActiveValue;
            }
            if (TuningControls.Find(x => x.Id == (uint)TuningControlsIDs.BusClockSpeed) != null)
            {
                getBusClockSpeed = TuningControls.Find(x => x.Id == (uint)TuningControlsIDs.BusClockSpeed).ActiveValue;
            }
            if (TuningControls.Find(x => x.Id == (uint)TuningControlsIDs.ActiveSpeedRatio) != null)
            {
                getSpeedRatioMax = (decimal)Convert.ToInt16(TuningControls.Find(x => x.Id == (uint)TuningControlsIDs.ActiveSpeedRatio).GetMaxPossibleValue());
                getSpeedRatioDefaultValue = (decimal)Convert.ToInt16(TuningControls.Find(x => x.Id == (uint)TuningControlsIDs.ActiveSpeedRatio).DefaultValue);
                getSpeedRatioActiveValue = (decimal)Convert.ToInt16(TuningControls.Find(x => x.Id == (uint)TuningControlsIDs.ActiveSpeedRatio).ActiveValue);
            }

            myCPUData.Turbo_min = (int)Math.Round(getBusClockSpeed * getActiveSpeedRatioMin, 0);
            temp = temp + "CPUOC, Get_First_INFO, myCPUData.Turbo_min=" + myCPUData.Turbo_min + "\r\n";

            myCPUData.Turbo_max = (int)Math.Round(getBusClockSpeed * getSpeedRatioDefaultValue);
            temp = temp + "CPUOC, Get_First_INFO, myCPUData.Turbo_max=" + myCPUData.Turbo_max + "\r\n";

            if (MonitorControls.Find(x => x.Id == (uint)ClientMonitors.DRAMFrequency) != null)
            {
                decimal myMonitorSpeedMax = MonitorControls.Find(x => x.Id == (uint)ClientMonitors.DRAMFrequency).Maximum;

                myMemoryData.speed_max = (int)myMonitorSpeedMax;
            }
            else
            {
                myMemoryData.speed_max = MyGarneliaMemory.Speed;
            }
            temp = temp + "CPUOC, Get_First_INFO, myMemoryData.speed_max=" + myMemoryData.speed_max + "\r\n";

            DebugLog.WriteDbgLog2Inlog(temp);
        }

        public void Read_XTU_INFO()
        {
            // The monitor value is rounded to two places, formatted, parsed back and multiplied by
            // 1000. For example, 3.456 becomes "3.46", then 3460. Formatting and parsing both use
            // the current culture, so the round trip stays consistent.
            decimal getCurrentSpeed = Convert.ToDecimal(monitor.GetMonitorValue((uint)ClientMonitors.ProcessorFrequency));
            string roundCurrentSpeed = Math.Round(getCurrentSpeed, 2).ToString("#0.###");
            myCPUData.Current_freq_speed = (int)(Convert.ToDouble(roundCurrentSpeed) * 1000);

            getCurrentSpeed = Convert.ToDecimal(monitor.GetMonitorValue((uint)ClientMonitors.ProcessorVoltage));
            myCPUData.Current_voltage = Math.Round(getCurrentSpeed, 4).ToString("#0.#####");

            byte[] buffer_inmsg = new byte[256];
            // Byte 18 of the ID 12 buffer is the raw temperature passed to CalCPUTemp.
            DCHU.GetDCHU_Data(12, ref buffer_inmsg[0]);

            // "0" matches none of the named cases in CalCPUTemp, so the raw byte is returned
            // unchanged.
            myCPUData.Current_Temp = CalCPUTemp("0", buffer_inmsg[18]);

            string getCurrentProcessor = Convert.ToInt32(cpuCounter.NextValue()).ToString();
            string roundCurrentProcessor = getCurrentProcessor;
            myCPUData.Current_usage = Convert.ToInt16(getCurrentProcessor);

            getCurrentSpeed = Convert.ToDecimal(monitor.GetMonitorValue((uint)ClientMonitors.DRAMFrequency));
            string roundCurrentSpeed2 = Math.Round(getCurrentSpeed, 0).ToString("#0.###");
            myMemoryData.current_freq_speed = (int)Convert.ToDouble(roundCurrentSpeed2);

            // Despite the name, this holds used memory: capacity minus available MB. For example,
            // 16384 MB capacity with 4096 MB available gives 12288, and 100 × 12288 / 16384 gives
            // 75 percent.
            ulong getAvailableRAM = MyGarneliaMemory.Capacity - (ulong)ramCounter.NextValue();
            int RoundAvailableRAM = (int)((100 * getAvailableRAM) / MyGarneliaMemory.Capacity);
            myMemoryData.Current_usage = RoundAvailableRAM;
        }

        /// <summary>
        /// Looks up the control by ID to learn whether applying it needs a reboot, then passes that
        /// flag to Tune and returns it to the caller. An ID not present in TuningControls makes
        /// Find return null, and the property access throws.
        /// </summary>
        public bool Write_XTU(uint ID, decimal value, out bool rebootRequired)
        {
            rebootRequired = TuningControls.Find(x => x.Id == ID).RequiresReboot;

            bool isSuccessful = SetTuning.Tune(ID, value, rebootRequired);

            return isSuccessful;
        }

        /// <summary>
        /// Same lookup and Tune call as the overload above, with the reboot flag not returned to
        /// the caller.
        /// </summary>
        public bool Write_XTU(uint ID, decimal value)
        {
            bool rebootRequired = false;

            rebootRequired = TuningControls.Find(x => x.Id == ID).RequiresReboot;

            bool isSuccessful = SetTuning.Tune(ID, value, rebootRequired);

            return isSuccessful;
        }

        /// <summary>
        /// Maps a raw temperature through a piecewise linear curve chosen by the TDP string. Above
        /// each threshold the value is scaled and offset; at or below it, a small fixed adjustment
        /// or none is applied. Unknown strings return the raw value.
        /// </summary>
        private int CalCPUTemp(string CPUTDP, int set_remote)
        {
            int remote = set_remote;
            double effective_diff;

            if (CPUTDP == "84W" || CPUTDP == "88W")
            {
                if (remote > 60)
                {
                    effective_diff = (remote - 12) * 0.33 + 44;
                }
                else
                {
                    effective_diff = remote - 1;
                }
            }
            else if (CPUTDP == "65W")
            {
                if (remote > 50)
                {
                    // For example, remote 60 gives (60 − 35) × 0.41 + 43.7 = 53.95, which rounds
                    // to 54.
                    effective_diff = (remote - 35) * 0.41 + 43.7;
                }
                else
                {
                    effective_diff = remote - 1;
                }
            }
            else if (CPUTDP == "91W")
            {
                if (remote > 50)
                {
                    effective_diff = (remote - 9) * 0.22 + 43.7;
                }
                else
                {
                    effective_diff = remote - 5;
                }
            }
            else if (CPUTDP == "35W")
            {
                if (remote > 32)
                {
                    // For example, remote 40 gives 40 × 0.5 + 16 = 36.
                    effective_diff = remote * 0.5 + 16;
                }
                else
                {
                    effective_diff = remote;
                }
            }
            else if (CPUTDP == "47W")
            {
                if (remote > 26)
                {
                    effective_diff = remote * 0.5 + 13;
                }
                else
                {
                    effective_diff = remote;
                }
            }
            else
                effective_diff = remote;

            // Math.Round on a double rounds halves to even, so 52.5 becomes 52 and 53.5 becomes
            // 54.
            int temp_set_remote = (int)Math.Round(effective_diff, 0);

            return temp_set_remote;
        }
    }
}
