/*
 * Gathers CPU and memory tuning data from the Intel overclocking SDK, WMI, performance counters
 * and CPUOC.DCHU data buffers, and keeps it in the public myCPUData and myMemoryData structs.
 * init_xtu must run first. It creates the counters and takes the tuning library instance. It then
 * calls Loaded_xtu, which lists services, tuning controls and monitors, scans DIMMs through
 * GetMemoryInfo and derives the turbo limits. Last, Read_package_WMI18 decodes default power,
 * voltage and XMP values from DCHU buffer 18. After that, Read_XTU_INFO refreshes live frequency,
 * voltage, temperature and usage, Write_XTU applies one SDK control, Write_package2_WMI3 packs
 * current settings into a buffer for DCHU slot 3, and Get_First_INFO recomputes the limits from
 * the lists loaded earlier.
 */
using System;
using System.Collections.Generic;
using System.Management;

using Intel.Overclocking.SDK.Tuning;
using Intel.Overclocking.SDK.Monitoring;
using CPU_DRAM_OC.Model;

namespace CC.SystemMonitor
{
    class CPU_XTU
    {
        private ServiceInfo serviceInfo;
        public TuningInfo tuningInfo;

        public ITuningLibrary SetTuning;

        private MonitorInfo monitor;
        /// <summary>
        /// Holds the defaults decoded from DCHU buffer 18 (the *_Default and default_* fields) next
        /// to Current_* values; this class fills frequency, voltage, temperature and usage in
        /// Read_XTU_INFO and reads Current_CacheRatio in Write_package2_WMI3.
        /// </summary>
        public struct CPUData
        {
            public int PL1_Default, PL2_Default, default_voltage_offset;
            public uint PLTime_Default,VR_Default;
            public bool Default_VRAuto;
            public string CPU_NAME, Current_voltage;
            public int Current_freq_speed, Current_Temp, Current_usage, Turbo_min, Turbo_max;
            public int Current_PL1, Current_PL2;
            public float Current_PLTime;
            public int Current_Ratio1, Current_Ratio2, Current_Ratio3, Current_Ratio4, Current_Ratio5, Current_Ratio6, Current_Ratio7, Current_Ratio8, Current_Ratio9, Current_Ratio10, Current_CacheRatio;
            public int Current_Voltage_mode, default_Voltage_override, Current_Voltage_override, Current_Voltage_Offset;
            public bool Current_VRAuto;
            public int Current_VR, default_voltage_GT_offset, Current_voltage_GT_offset;
        };
        /// <summary>
        /// Result of the WMI DIMM scan: Capacity is the summed size in MiB, Speed the highest
        /// module speed, Manufacturer the value of the last matching module.
        /// </summary>
        public struct GarneliaMemory
        {
            public ulong Capacity;
            public string Manufacturer;
            public int Speed;
        };   
        /// <summary>
        /// version comes from the first two bytes of DCHU buffer 18 and gates Write_package2_WMI3;
        /// size is a GiB string and Current_usage a percentage.
        /// </summary>
        public struct MemoryData
        {
            public UInt16 version;
            public UInt16 Voltage_Uint;
            public UInt16 Memory_Current_Voltage, Memory_Default_Voltage;
            public List<UInt16> Memory_Voltage_Support_Value;
            public XMP[] Memory_XMP_Profile;
            public string size;
            public int speed_max, current_freq_speed, Current_usage;
        };
        /// <summary>
        /// One timing profile decoded from a 24-byte block; every field is read as a 16-bit
        /// little-endian value although the type is uint.
        /// </summary>
        public struct XMP
        {
            public uint tCL, tRCD_tRP, tRAS, tCWL, tFAW, tREFI, tRFC, tRRD, tRTP, tWR, tWTR, tVoltage;
        };

        
        /// <summary>
        /// Filled by Loaded_xtu; Get_First_INFO and Write_XTU search it by Id and dereference it
        /// without a null check.
        /// </summary>
        public List<ClientTuningControl> TuningControls { get; set; }
        public List<ServiceInfoData> ServiceInfo { get; set; }

        public List<ClientMonitor> MonitorControls { get; set; }

        private GarneliaMemory MyGarneliaMemory;
        public MemoryData myMemoryData;
        public CPUData myCPUData;
        /// <summary>
        /// Both counters are created in init_xtu and sampled on each Read_XTU_INFO call.
        /// </summary>
        private System.Diagnostics.PerformanceCounter cpuCounter;
        private System.Diagnostics.PerformanceCounter ramCounter;
        private List<ushort> VRAM_Voltage_List = new List<ushort>();

        public bool CPU_OC_Support = false;
        public bool XMP_Support = false;

        /// <summary>
        /// Order matters: Loaded_xtu fills TuningControls and the memory speed fallback before
        /// anything reads them, and Read_package_WMI18 then sets myMemoryData.version, which
        /// Write_package2_WMI3 checks. A null SetTuning is only logged, so Write_XTU would fail on
        /// it later.
        /// </summary>
        public void init_xtu()
        {
            InitialiseCPUCounter();
            InitializeRAMCounter();

            SetTuning = TuningLibrary.Instance;
            if (SetTuning == null)
            {
                CPUOC.DebugLog.WriteDbgLog2Inlog("CPUOC, SetTuning == null");
            }

            Loaded_xtu();
            Read_package_WMI18();      
        }
        private void InitialiseCPUCounter()
        {
            // Opened read-only; the first NextValue of a rate counter such as % Processor Time
            // returns 0, so the first usage reading in Read_XTU_INFO is 0.
            cpuCounter = new System.Diagnostics.PerformanceCounter(
                "Processor",
                "% Processor Time",
                "_Total",
                true);
        }
        private void InitializeRAMCounter()
        {
            // Available MBytes is subtracted from MyGarneliaMemory.Capacity, also in MiB, in
            // Read_XTU_INFO.
            ramCounter = new System.Diagnostics.PerformanceCounter("Memory", "Available MBytes", true);
        }
        private void Loaded_xtu()
        {
            serviceInfo = new ServiceInfo();
            // The null checks in this method only write a log line and execution continues, so a
            // null result fails at its first use below.
            if (serviceInfo == null)
            {
                CPUOC.DebugLog.WriteDbgLog2Inlog("CPUOC, serviceInfo == null");
            }
            ServiceInfo = serviceInfo.GetServiceInfoList();
            if (ServiceInfo == null)
            {
                CPUOC.DebugLog.WriteDbgLog2Inlog("CPUOC, ServiceInfo == null");
            }
            // The CPU name is the Data of the first service entry; an empty list throws
            // ArgumentOutOfRangeException.
            myCPUData.CPU_NAME = ServiceInfo[0].Data;

            tuningInfo = new TuningInfo();
            if (tuningInfo == null)
            {
                CPUOC.DebugLog.WriteDbgLog2Inlog("CPUOC, tuningInfo == null");
            }

            TuningControls = tuningInfo.GetAvailableControls();
            if (TuningControls == null)
            {
                CPUOC.DebugLog.WriteDbgLog2Inlog("CPUOC, TuningControls == null");
            }

            // Must run before the speed_max fallback below, which reads MyGarneliaMemory.Speed.
            GetMemoryInfo();

            monitor = new MonitorInfo();
            MonitorControls = monitor.GetAvailableMonitors();
            if (MonitorControls == null)
            {
                CPUOC.DebugLog.WriteDbgLog2Inlog("CPUOC, MonitorControls == null");
            }

            string TestMessage = "";
            decimal RefClock, NonTurboRatio, MaxRatio, DefaultRatio, CurrentRatioValue;

            RefClock = 0;
            NonTurboRatio = 0;
            MaxRatio = 0;
            DefaultRatio = 0;
            CurrentRatioValue = 0;
            // Each control is looked up by SDK Id; a missing one leaves its value at 0 and only
            // adds a note to the log text.
            if (TuningControls.Find(x => x.Id == 0) != null)
            {
                NonTurboRatio = TuningControls.Find(x => x.Id == 0).ActiveValue;
                TestMessage += "CPUOC, Loaded_xtu, non_turbo=" + NonTurboRatio + "\r\n";
            }
            else
            {
                TestMessage += "CPUOC, Loaded_xtu, x.Id == 0 == null\r\n";
            }

            if (TuningControls.Find(x => x.Id == 1) != null)
            {
                RefClock = TuningControls.Find(x => x.Id == 1).ActiveValue;
                TestMessage += "CPUOC, Loaded_xtu, reference=" + RefClock + "\r\n";
            }
            else
            {
                TestMessage += "CPUOC, Loaded_xtu, x.Id == 1 == null \r\n";
            }

            if (TuningControls.Find(x => x.Id == 29) != null)
            {

                // MaxRatio and CurrentRatioValue are only logged; DefaultRatio feeds Turbo_max.
                // Convert.ToInt16 rounds the decimal to a whole number.
                MaxRatio = Convert.ToInt16(TuningControls.Find(x => x.Id == 29).GetMaxPossibleValue());
                DefaultRatio = Convert.ToInt16(TuningControls.Find(x => x.Id == 29).DefaultValue);
                CurrentRatioValue = Convert.ToInt16(TuningControls.Find(x => x.Id == 29).ActiveValue);
                TestMessage += "CPUOC, Loaded_xtu, MaxRatio=" + MaxRatio + ", DefaultRatio=" + DefaultRatio + ", RatioValue=" + CurrentRatioValue + "\r\n";
            }
            else
            {
                TestMessage += "CPUOC, Loaded_xtu, x.Id == 29 == null \r\n";
            }

            // Example: RefClock 100 and NonTurboRatio 36 give 3600; if either control is absent
            // the product is 0.
            myCPUData.Turbo_min = (int)Math.Round((RefClock * NonTurboRatio), 0);
            TestMessage += "CPUOC, Loaded_xtu, myCPUData.Turbo_min=" + myCPUData.Turbo_min + "\r\n";
            myCPUData.Turbo_max = (int)Math.Round(RefClock * DefaultRatio);
            TestMessage += "CPUOC, Loaded_xtu, myCPUData.Turbo_max=" + myCPUData.Turbo_max + "\r\n";


            // Prefers the Maximum of monitor Id 17; without it the highest WMI module speed is
            // used.
            if (MonitorControls.Find(x => x.Id == 17) != null) myMemoryData.speed_max = (int)(MonitorControls.Find(x => x.Id == 17).Maximum);
            else myMemoryData.speed_max = MyGarneliaMemory.Speed;

            TestMessage += "CPUOC, Loaded_xtu, myMemoryData.speed_max=" + myMemoryData.speed_max + "\r\n";
            CPUOC.DebugLog.WriteDbgLog2Inlog(TestMessage);
            
        }
        /// <summary>
        /// Decodes DCHU buffer 18 into default CPU and memory values, reading little-endian fields
        /// at fixed byte offsets.
        /// </summary>
        private void Read_package_WMI18()
        {
            string TestMessage = "";
            UInt32 value = 0;
            int Remote_Data;
            try
            {
                byte[] Buf = new byte[256];
                CPUOC.DCHU.GetDCHU_Data_Buffer(70, ref Buf[0]);

                byte[] buf = new byte[256];
                CPUOC.DCHU.GetDCHU_Data_Buffer(96, ref buf[0]);
                Remote_Data = buf[0] & 0x4;

                byte[] buffer = new byte[256];
                CPUOC.DCHU.GetDCHU_Data_Buffer(18, ref buffer[0]);
                // Bytes 0-1 little-endian: buffer[0]=0x01 and buffer[1]=0x00 give version 1, which
                // makes Write_package2_WMI3 return without writing.
                myMemoryData.version = (UInt16)((buffer[1] << 8) + buffer[0]);
                value = ((UInt32)buffer[8 + 3] << 24) + ((UInt32)buffer[8 + 2] << 16) + ((UInt32)buffer[8 + 1] << 8) + buffer[8];
                // Normalises by magnitude with integer division: 45000000 → 45, 45000 → 45, 45 →
                // 45, and 45500 → 45, so raw values on three scales end up as the same number.
                if (value > 1000000)
                    myCPUData.PL1_Default = Convert.ToInt32(value / 1000000);
                else if (value > 1000)
                    myCPUData.PL1_Default = Convert.ToInt32(value / 1000);
                else
                    myCPUData.PL1_Default = Convert.ToInt32(value);

                TestMessage += "CPUOC, Read_package_WMI18, PL1 temp=" + value + ", myCPUData.PL1_Default=" + myCPUData.PL1_Default + "\r\n";

                value = ((UInt32)buffer[12 + 3] << 24) + ((UInt32)buffer[12 + 2] << 16) + ((UInt32)buffer[12 + 1] << 8) + buffer[12];
                if (value > 1000000)
                    myCPUData.PL2_Default = Convert.ToInt32(value / 1000000);
                else if (value > 1000)
                    myCPUData.PL2_Default = Convert.ToInt32(value / 1000);
                else
                    myCPUData.PL2_Default = Convert.ToInt32(value);

                TestMessage += "CPUOC, Read_package_WMI18, PL2 temp=" + value + ", myCPUData.PL2_Default=" + myCPUData.PL2_Default + "\r\n";

                // Voltage unit, current and default memory voltage are 16-bit values at bytes 16,
                // 18 and 20.
                myMemoryData.Voltage_Uint = (UInt16)((buffer[17] << 8) + buffer[16]);
                myMemoryData.Memory_Current_Voltage = (UInt16)((buffer[19] << 8) + buffer[18]);
                myMemoryData.Memory_Default_Voltage = (UInt16)((buffer[21] << 8) + buffer[20]);
                myMemoryData.Memory_Voltage_Support_Value = new List<UInt16>();
                // Bytes 22 to 45 hold twelve 16-bit voltage entries; zero entries are skipped, so
                // the list has 0 to 12 items.
                for (int i = 22; i < 46; i = i + 2)
                {
                    UInt16 voltage;
                    voltage = (UInt16)((buffer[i + 1] << 8) + buffer[i]);
                    if (voltage != 0) { myMemoryData.Memory_Voltage_Support_Value.Add(voltage); }
                }
                myMemoryData.Memory_XMP_Profile = new XMP[4];

                // Profiles start every 32 bytes, at 48, 80, 112 and 144; each uses 24 bytes,
                // twelve 2-byte fields.
                int[] pos = new int[] { 48, 48 + 16 * 2, 48 + 16 * 4, 48 + 16 * 6 };
                for (int i = 0; i < 4; i++)
                {
                    int xx = pos[i];
                    myMemoryData.Memory_XMP_Profile[i].tCL = (UInt16)((buffer[xx + 1] << 8) + buffer[xx]);
                    myMemoryData.Memory_XMP_Profile[i].tRCD_tRP = (UInt16)((buffer[xx + 3] << 8) + buffer[xx + 2]);
                    myMemoryData.Memory_XMP_Profile[i].tRAS = (UInt16)((buffer[xx + 5] << 8) + buffer[xx + 4]);
                    myMemoryData.Memory_XMP_Profile[i].tCWL = (UInt16)((buffer[xx + 7] << 8) + buffer[xx + 6]);
                    myMemoryData.Memory_XMP_Profile[i].tFAW = (UInt16)((buffer[xx + 9] << 8) + buffer[xx + 8]);
                    myMemoryData.Memory_XMP_Profile[i].tREFI = (UInt16)((buffer[xx + 11] << 8) + buffer[xx + 10]);
                    myMemoryData.Memory_XMP_Profile[i].tRFC = (UInt16)((buffer[xx + 13] << 8) + buffer[xx + 12]);
                    myMemoryData.Memory_XMP_Profile[i].tRRD = (UInt16)((buffer[xx + 15] << 8) + buffer[xx + 14]);
                    myMemoryData.Memory_XMP_Profile[i].tRTP = (UInt16)((buffer[xx + 17] << 8) + buffer[xx + 16]);
                    myMemoryData.Memory_XMP_Profile[i].tWR = (UInt16)((buffer[xx + 19] << 8) + buffer[xx + 18]);
                    myMemoryData.Memory_XMP_Profile[i].tWTR = (UInt16)((buffer[xx + 21] << 8) + buffer[xx + 20]);
                    value = (UInt16)((buffer[xx + 23] << 8) + buffer[xx + 22]);
                    // A zero profile voltage is replaced with 1200.
                    if (value == 0) value = 1200;
                    myMemoryData.Memory_XMP_Profile[i].tVoltage = value;
                }
                // Volt offset
                value = ((UInt32)buffer[176 + 1] << 8) + buffer[176];
                // Only a 16-bit magnitude is read, and it is stored negated: raw 50 becomes -50.
                // The GT offset below follows the same rule.
                myCPUData.default_voltage_offset = (int)value * -1;
                TestMessage += "CPUOC, Read_package_WMI18, CPU Volt Offset Default temp=" + value + ", myCPUData.voltage_offset=" + myCPUData.default_voltage_offset + "\r\n";

                value = ((UInt32)buffer[180 + 1] << 8) + buffer[180];
                myCPUData.default_voltage_GT_offset = (int)value * -1;
                TestMessage += "CPUOC, Read_package_WMI18, GT Volt Offset Default temp=" + value + ", myCPUData.voltage_GT_offset=" + myCPUData.default_voltage_GT_offset + "\r\n";
                // PL time is a 16-bit value at bytes 219-220; VR is a 32-bit value at bytes
                // 221-224.
                value = ((UInt32)buffer[219 + 1] << 8) + buffer[219];
                myCPUData.PLTime_Default = value;
                TestMessage += "CPUOC, Read_package_WMI18, PL Time temp=" + value + ", myCPUData.PLTime_Default=" + myCPUData.PLTime_Default + "\r\n";

                value = ((UInt32)buffer[224] << 24) + ((UInt32)buffer[223] << 16) + ((UInt32)buffer[222] << 8) + buffer[221];
                myCPUData.VR_Default = value;
                TestMessage += "CPUOC, Read_package_WMI18, VR temp=" + value + ", myCPUData.VR_Default=" + myCPUData.VR_Default + "\r\n";
                // All four bytes 0xFF mark the VR default as automatic; nothing here clears
                // Default_VRAuto, so a later call with another value leaves it true.
                if (myCPUData.VR_Default == 0xFFFFFFFF)
                {
                    myCPUData.Default_VRAuto = true;
                }

                CPUOC.DebugLog.WriteDbgLog2Inlog(TestMessage);

            }
            catch (System.IO.IOException IOEx)
            {
                // Only IOException is caught, to print its source before rethrowing; other
                // exceptions pass straight through, and in either case the log text is not
                // written.
                if (!(IOEx.Source is null))
                    Console.WriteLine("IOException source: {0}", IOEx.Source);
                throw;
            }

        }
        /// <summary>
        /// Packs current values from the CPUOC.DCHU getters into a 255-byte buffer for DCHU slot 3,
        /// leaving every other byte 0. It needs Read_package_WMI18 to have set version, and does
        /// nothing when version is 1.
        /// </summary>
        public void Write_package2_WMI3()
        {
            if (myMemoryData.version == 1) return;

            try
            {



                int value;
                byte[] buffer = new byte[255];
                // PL1 is scaled by 1000 and stored little-endian at bytes 192-195, with byte 196
                // set to 1; PL2 uses the same layout at 197-201. Example: 45 → 45000 = 0xAFC8 → C8
                // AF 00 00.
                value = CPUOC.DCHU.GetPowerLimit1CurrentValue() * 1000;
                buffer[192] = Convert.ToByte(value & 255);
                buffer[193] = Convert.ToByte((value >> 8) & 255);
                buffer[194] = Convert.ToByte((value >> 16) & 255);
                buffer[195] = Convert.ToByte((value >> 24) & 255);
                buffer[196] = 1;
                value = CPUOC.DCHU.GetPowerLimit2CurrentValue() * 1000;
                buffer[197] = Convert.ToByte(value & 255);
                buffer[198] = Convert.ToByte((value >> 8) & 255);
                buffer[199] = Convert.ToByte((value >> 16) & 255);
                buffer[200] = Convert.ToByte((value >> 24) & 255);
                buffer[201] = 1;
                // Only the low 16 bits of the time value are kept.
                value = (int)CPUOC.DCHU.GetPowerLimitTimeValue();
                buffer[202] = Convert.ToByte((value) & 255);
                buffer[203] = Convert.ToByte((value >> 8) & 255);



                // Ratios for cores 1 to 4 and the cache ratio take one byte each; Convert.ToByte
                // throws OverflowException outside 0-255, and the catch logs and rethrows it.
                buffer[208] = Convert.ToByte(CPUOC.DCHU.GetCPUCoreRatioCurrentValue(1));
                buffer[209] = Convert.ToByte(CPUOC.DCHU.GetCPUCoreRatioCurrentValue(2));
                buffer[210] = Convert.ToByte(CPUOC.DCHU.GetCPUCoreRatioCurrentValue(3));
                buffer[211] = Convert.ToByte(CPUOC.DCHU.GetCPUCoreRatioCurrentValue(4));
                buffer[212] = Convert.ToByte(myCPUData.Current_CacheRatio);

                // Byte 213 records the mode. In mode 1 the override, cast to int and then
                // multiplied by 1000, fills bytes 214-215; otherwise those bytes are 0.
                if (CPUOC.DCHU.GetCPUVoltageMode() == 1)
                {
                    buffer[213] = 1;
                    //O.V
                    value = (int)CPUOC.DCHU.GetOverrideCurrentValue() * 1000;
                    buffer[214] = Convert.ToByte(value & 255);
                    buffer[215] = Convert.ToByte((value >> 8) & 255);
                    //O.C
                    value = CPUOC.DCHU.GetCPUVoltageOffset();
                    // The offset is written as sign and magnitude: byte 218 is 1 when negative,
                    // and bytes 216-217 hold the absolute value, so -50 gives 218=1, 216=50,
                    // 217=0.
                    if (value >= 0)
                    {
                        buffer[218] = 0;
                        buffer[216] = Convert.ToByte(value & 255);
                        buffer[217] = Convert.ToByte((value >> 8) & 255);
                    }
                    else
                    {
                        buffer[218] = 1; value = value * -1;
                        buffer[216] = Convert.ToByte(value & 255);
                        buffer[217] = Convert.ToByte((value >> 8) & 255);

                    }
                }
                else
                {
                    buffer[213] = 0;
                    buffer[214] = 0;
                    buffer[215] = 0;

                    value = CPUOC.DCHU.GetCPUVoltageOffset();
                    if (value >= 0)
                    {
                        buffer[218] = 0;
                        buffer[216] = Convert.ToByte(value & 255);
                        buffer[217] = Convert.ToByte((value >> 8) & 255);
                    }
                    else
                    {
                        buffer[218] = 1; value = value * -1;
                        buffer[216] = Convert.ToByte(value & 255);
                        buffer[217] = Convert.ToByte((value >> 8) & 255);

                    }

                }


                // Sends the whole buffer; any exception above is logged with its message and
                // rethrown.
                CPUOC.DCHU.SetDCHU_Data(3, buffer, buffer.Length);
            }
            catch (Exception ex)
            {
                CPUOC.DebugLog.WriteDbgLog2Inlog("CPUOC, Write_package2_WMI3 failed: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Sums the Win32_PhysicalMemory modules whose FormFactor is 12. Any exception, such as a
        /// failed cast of a null property, is swallowed and the total gathered so far is kept.
        /// </summary>
        private void GetMemoryInfo()
        {
            ulong TotalCapacity = 0;
            MyGarneliaMemory.Speed = 0;

            try
            {
                using (ManagementObjectSearcher Srchr = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PhysicalMemory"))
                using (ManagementObjectCollection Results = Srchr.Get())
                foreach (ManagementBaseObject ManagementBaseObject in Results)
                {
                    var Response = (ManagementObject)ManagementBaseObject;

                    // Query for only 'sticks' of ram that are in DIMM(s), exclude things such as video ram
                    if ((ushort)Response["FormFactor"] == 12)
                    {
                        ulong Capacity = (ulong)Response["Capacity"];
                        // Bytes to MiB: 8589934592 / 1048576 = 8192.
                        Capacity = Capacity / 1048576;
                        TotalCapacity += Capacity;

                        MyGarneliaMemory.Manufacturer = (string)Response["Manufacturer"];

                        int speed = Convert.ToInt32(Response["Speed"].ToString());
                        // Keeps the highest speed seen; Manufacturer is overwritten on each match,
                        // so it ends as the last module's value.
                        if (speed >= MyGarneliaMemory.Speed) MyGarneliaMemory.Speed = speed;
                    }
                }
            }
            catch { }

            MyGarneliaMemory.Capacity = TotalCapacity;
            // MiB to GiB with up to two decimals: 16384 → "16", 3000 → 2.9297 → "2.93", and 0 when
            // nothing matched → "0".
            myMemoryData.size = Math.Round((TotalCapacity / 1024.00), 2).ToString("#0.##");
        }
        /// <summary>
        /// Recomputes Turbo_min, Turbo_max and speed_max the same way Loaded_xtu does, without the
        /// per-control log notes; TuningControls and MonitorControls must already be loaded.
        /// </summary>
        public void Get_First_INFO()
        {

            string TestMessage = "";
            decimal RefClock, NonTurboRatio, MaxRatio, DefaultRatio, CurrentRatioValue;

            RefClock = 0;
            NonTurboRatio = 0;
            MaxRatio = 0;
            DefaultRatio = 0;
            CurrentRatioValue = 0;
            if (TuningControls.Find(x => x.Id == 0) != null)
            {
                NonTurboRatio = TuningControls.Find(x => x.Id == 0).ActiveValue;
            }

            if (TuningControls.Find(x => x.Id == 1) != null)
            {
                RefClock = TuningControls.Find(x => x.Id == 1).ActiveValue;
            }

            if (TuningControls.Find(x => x.Id == 29) != null)
            {
                MaxRatio = Convert.ToInt16(TuningControls.Find(x => x.Id == 29).GetMaxPossibleValue());
                DefaultRatio = Convert.ToInt16(TuningControls.Find(x => x.Id == 29).DefaultValue);
                CurrentRatioValue = Convert.ToInt16(TuningControls.Find(x => x.Id == 29).ActiveValue);
            }

            myCPUData.Turbo_min = (int)Math.Round((RefClock * NonTurboRatio), 0);
            TestMessage += "CPUOC, Get_First_INFO, myCPUData.Turbo_min=" + myCPUData.Turbo_min + "\r\n";
            myCPUData.Turbo_max = (int)Math.Round(RefClock * DefaultRatio);
            TestMessage += "CPUOC, Get_First_INFO, myCPUData.Turbo_max=" + myCPUData.Turbo_max + "\r\n";


            if (MonitorControls.Find(x => x.Id == 17) != null) myMemoryData.speed_max = (int)(MonitorControls.Find(x => x.Id == 17).Maximum);
            else myMemoryData.speed_max = MyGarneliaMemory.Speed;
            TestMessage += "CPUOC, Get_First_INFO, myMemoryData.speed_max=" + myMemoryData.speed_max + "\r\n";
            CPUOC.DebugLog.WriteDbgLog2Inlog(TestMessage);

        }
        /// <summary>
        /// Depends on init_xtu, which creates monitor, both counters and MyGarneliaMemory.Capacity.
        /// </summary>
        public void Read_XTU_INFO()
        {

            decimal temp;
            temp = Convert.ToDecimal(monitor.GetMonitorValue(0x5));
            string value;
            // Rounded to two decimals, formatted, parsed back and scaled by 1000: 3.456 → "3.46" →
            // 3460.
            value = Math.Round(temp, 2).ToString("#0.###");
            myCPUData.Current_freq_speed = (int)(Convert.ToDouble(value) * 1000);

            temp = Convert.ToDecimal(monitor.GetMonitorValue(0xA5000004));
            myCPUData.Current_voltage = Math.Round(temp, 4).ToString("#0.#####");

            byte[] buffer = new byte[256];
            // Byte 18 of DCHU buffer 12 is the raw reading; "0" matches no TDP case, so CalCPUTemp
            // returns it unchanged.
            CPUOC.DCHU.GetDCHU_Data(12, ref buffer[0]);
            myCPUData.Current_Temp = CalCPUTemp("0", buffer[18]);
            // Processor time is rounded to a whole percent and then converted from its string
            // form.
            string serverResponse = Convert.ToInt32(cpuCounter.NextValue()).ToString();
            string fmt = serverResponse;
            myCPUData.Current_usage = Convert.ToInt16(serverResponse);

            temp = Convert.ToDecimal(monitor.GetMonitorValue(0x11));
            string vv;
            vv = Math.Round(temp, 0).ToString("#0.###");
            myMemoryData.current_freq_speed = (int)Convert.ToDouble(vv);

            // Usage = 100 × (capacity − available) / capacity, in MiB: 16384 total and 4096
            // available give 75. The check skips this when no DIMM was counted, which avoids
            // dividing by zero.
            if (MyGarneliaMemory.Capacity > 0)
            {
                ulong sysTM = MyGarneliaMemory.Capacity - (ulong)ramCounter.NextValue();
                int Current_usage_temp = (int)(100 * sysTM / MyGarneliaMemory.Capacity);
                myMemoryData.Current_usage = Current_usage_temp;
            }

        }
        /// <summary>
        /// Passes the matching control's RequiresReboot flag to the SDK's Tune. An ID not in
        /// TuningControls makes Find return null, and reading the flag then throws
        /// NullReferenceException. Waits 100 ms before returning Tune's result.
        /// </summary>
        public bool Write_XTU(uint ID, decimal value)
        {
            bool RequiresReboot = false;
            RequiresReboot = TuningControls.Find(x => x.Id == ID).RequiresReboot;

            bool rt_value = SetTuning.Tune(ID, value, RequiresReboot);

            System.Threading.Thread.Sleep(100);
            return rt_value;
        }
        
        /// <summary>
        /// Maps a raw reading by TDP string: above a per-case threshold a linear formula applies,
        /// below it the reading minus 1 or 5, or the reading unchanged. Example "65W" with 70: (70
        /// − 35) × 0.41 + 43.7 = 58.05 → 58. Any other string returns the reading as is.
        /// </summary>
        private int CalCPUTemp(string CPUTDP, int set_remote)
        {
            int temp = set_remote;
            double temp_value = 0;
            if (CPUTDP == "84W" || CPUTDP == "88W")
            {
                if (temp > 60) { temp_value = ((temp - 12) * 0.33) + 44; }
                else { temp_value = temp - 1; }
            }
            else if (CPUTDP == "65W")
            {
                if (temp > 50) { temp_value = ((temp - 35) * 0.41) + 43.7; }
                else { temp_value = temp - 1; }
            }
            else if (CPUTDP == "91W")
            {
                if (temp > 50) { temp_value = ((temp - 9) * 0.22) + 43.7; }
                else { temp_value = temp - 5; }
            }
            else if (CPUTDP == "35W")
            {
                if (temp > 32) { temp_value = temp * 0.5 + 16; }
                else { temp_value = temp; }
            }
            else if (CPUTDP == "47W")
            {
                if (temp > 26) { temp_value = temp * 0.5 + 13; }
                else { temp_value = temp; }
            }
            else temp_value = temp;
            // Math.Round rounds midpoints to even, so 58.5 → 58 and 59.5 → 60.
            int temp_out = (int)Math.Round(temp_value, 0);
            return temp_out;
        }
    }
}
