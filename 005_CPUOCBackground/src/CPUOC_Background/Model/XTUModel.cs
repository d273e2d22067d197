/*
 * Collects processor and memory tuning data for a background overclocking component from three
 * sources: the tuning SDK's controls and monitors, a 256-byte package read through DCHU, and WMI
 * queries of installed memory. The constructor runs a fixed pipeline. It loads the SDK lists,
 * reads memory modules, decodes the package into private *_From_WMI18 fields and reads SDK
 * defaults into *_From_XTU fields. It then merges both into the public Default_* values and fills
 * Current_* either from DCHU or from those defaults. Callers then poll Read_PerSecondInfo for live
 * readings, and use Write_XTU to apply a tuning value.
 */
using CPUOC.Model;
using Intel.Overclocking.SDK.Monitoring;
using Intel.Overclocking.SDK.ServiceInfo;
using Intel.Overclocking.SDK.Tuning;
using System;
using System.Windows;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Management.Automation;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;
using System.Threading;

namespace CPUOC_Background.Model
{
   /// <summary>
   /// All state is filled once by the constructor. Default_Ratio and Current_Ratio are filled with
   /// Dictionary.Add, so running their loading methods again on the same instance would throw
   /// ArgumentException on the repeated keys.
   /// </summary>
   internal class XTUModel
    {

        /// <summary>
        /// Win32 import that copies the value of key under section in the INI file at filePath into
        /// retStr, up to bufferSize characters. It uses def when the key is absent and returns the
        /// number of characters copied.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retStr, int bufferSize, string filePath);
        private CounterSample oldCpuUsageValue;
        private CounterSample newCpuUsageValue;
        private ServiceInfo serviceInfo;
        public TuningInfo tuningInfo;
        private MonitorInfo monitor;

        //OC origina info
        private GarneliaMemory MyGarneliaMemory;
        /// <summary>
        /// Only size is filled in this class, by GetMemoryInfo; because MemoryData is a struct held
        /// in a field, its members can be assigned in place.
        /// </summary>
        public MemoryData myMemoryData;
        private PerformanceCounter cpuCounter;
        private PerformanceCounter ramCounter;
        /// <summary>
        /// Taken from the Data of the first service-info entry, so ServiceInfo must hold at least
        /// one entry when Read_Value_FromXTU runs.
        /// </summary>
        public string model_name;
        /// <summary>
        /// Lower frequency bound: reference clock times the minimum ratio, or the processor's
        /// maximum clock rounded down to a hundred when control 0 is absent.
        /// </summary>
        public int turbo_min;
        /// <summary>
        /// Set only from ratio Id 29, as reference times that ratio; stays 0 when control 29 is
        /// absent.
        /// </summary>
        public int turbo_max;
        public int memory_speed_max;
        /// <summary>
        /// Reference clock used to turn ratios into frequencies; Read_Value_FromXTU replaces a 0
        /// result with 100.
        /// </summary>
        public decimal reference;

        /// <summary>
        /// Controls are looked up by numeric Id throughout; a null list from the SDK makes the
        /// later Find calls throw NullReferenceException.
        /// </summary>
        public List<ClientTuningControl> TuningControls { get; set; }
        public List<ClientSystemInfoItem> NewServiceInfo { get; set; }
        public List<ServiceInfoData> ServiceInfo { get; set; }
        public List<ClientMonitor> MonitorControls { get; set; }

        /// <summary>
        /// Shared SDK singleton; Write_XTU applies values through it.
        /// </summary>
        public Intel.Overclocking.SDK.Tuning.ITuningLibrary SetTuning = Intel.Overclocking.SDK.Tuning.TuningLibrary.Instance;
        private Intel.Overclocking.SDK.ServiceInfo.IServiceInfoLibrary serviceInfoLibrary = Intel.Overclocking.SDK.ServiceInfo.ServiceInfoLibrary.Instance;


        //from WMI
        private const int PACKAGE_SIZE = 256;
        /// <summary>
        /// Decoded from the DCHU package by Read_package_WMI18; multi-byte values are
        /// little-endian, with the low byte at the lower offset.
        /// </summary>
        private ushort Memory_Version_From_WMI18;
        private ushort Memory_Voltage_Uint_From_WMI18;
        private ushort Memory_Current_Voltage_From_WMI18;
        private ushort Memory_Default_Voltage_From_WMI18;
        private List<ushort> Memory_Voltage_Support_Value_From_WMI18;
        private XMP[] Memory_XMP_Profile_From_WMI18;
        /// <summary>
        /// PL1 and PL2 defaults are scaled down to a small integer by dividing by a million or a
        /// thousand, depending on their size.
        /// </summary>
        private int PL1_Default_From_WMI18;
        private int PL2_Default_From_WMI18;
        /// <summary>
        /// Signed offsets decoded from 16-bit package fields; see Read_package_WMI18 for the sign
        /// rules.
        /// </summary>
        private int CPU_default_voltage_offset_From_WMI18;
        private int CPU_default_voltage_GT_offset_From_WMI18;

        /// <summary>
        /// Raw 16-bit value from bytes 219-220, used unchanged as the default PL time when nonzero.
        /// </summary>
        private uint PLTime_Default_From_WMI18;
        /// <summary>
        /// Raw 32-bit value from bytes 221-224; all bits set marks auto.
        /// </summary>
        private uint VR_Default_From_WMI18;
        /// <summary>
        /// Only ever set to true, when VR_Default_From_WMI18 is 0xFFFFFFFF; otherwise it keeps the
        /// default false.
        /// </summary>
        private bool Default_VRAuto_From_WMI18;
        /// <summary>
        /// One package byte each; zero means the package gives no value, and Read_Value_FromXTU
        /// then uses the matching SDK default.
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

        //from XTU
        public int PL1_Min_From_XTU ;
        /// <summary>
        /// Filled by Read_Value_FromXTU from SDK controls; each stays 0 or false when its control
        /// is absent.
        /// </summary>
        public int PL1_Default_From_XTU ;
        public float PLTime_Default_From_XTU ;
        public int PL2_Default_From_XTU ;
        public bool CPU_VR_Auto_Default_From_XTU ;
        public int CPU_VR_Default_From_XTU ;
        public int Voltage_Override_Default_From_XTU ;

        /// <summary>
        /// Keyed by tuning-control Id, with core ratios as values; filled once by
        /// Read_Value_FromXTU with Add.
        /// </summary>
        public Dictionary<decimal, decimal> Default_Ratio = new Dictionary<decimal, decimal>();
        /// <summary>
        /// On the unsaved path of Sorting_Current_Info this field is set to the same dictionary
        /// object as Default_Ratio, so a change made through either name shows in both.
        /// </summary>
        public Dictionary<decimal, decimal> Current_Ratio = new Dictionary<decimal, decimal>(); //id, defaultValue
        /// <summary>
        /// Totals from GetMemoryInfo. Capacity is in megabytes summed over matching modules,
        /// Manufacturer is that of the last matching module, and Speed is the highest module speed.
        /// </summary>
        public struct GarneliaMemory
        {
            public ulong Capacity;
            public string Manufacturer;
            public int Speed;
        }
        /// <summary>
        /// One timing profile decoded from a 32-byte block of the package; each field holds a
        /// 16-bit value widened to uint.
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

        //           Default Info from XTU or WMI
        public int Default_PL1;
        /// <summary>
        /// Default_* values are merged by Sorting_Default_Info, which prefers a nonzero package
        /// value over the SDK value.
        /// </summary>
        public float Default_PLTime;
        public int Default_PL2;
        public bool Default_CPU_VR_Auto;
        public int Default_CPU_VR;
        public int Default_Voltage_Offset;
        public float Default_Voltage_Override;
        public int Default_Voltage_GT;

        //          Current Info from DCHU
        public int Current_PL1;
        /// <summary>
        /// Current_* values come from DCHU when IsSaved returns 1; otherwise they copy the
        /// Default_* values.
        /// </summary>
        public float Current_PLTime;
        public int Current_PL2;
        public bool Current_CPU_VR_Auto;
        public int Current_CPU_VR;
        public int Current_Voltage_Offset;
        public float Current_Voltage_Override;
        public int Current_Voltage_GT;

        //Per Second info
        public int CPU_Frequency_Per_Second;

        /// <summary>
        /// Refreshed by Read_PerSecondInfo. Voltage_Per_Second is kept as formatted text rather
        /// than as a number.
        /// </summary>
        public string Voltage_Per_Second;
        public int Temperature_Per_Second;
        public int CPU_Usage_Per_Second;
        public int Memory_Frequency_Per_Second;
        /// <summary>
        /// The call order matters: Read_Value_FromXTU reads the ratio bytes decoded by
        /// Read_package_WMI18, Sorting_Default_Info needs both sources, and Sorting_Current_Info
        /// copies the defaults on its unsaved path. The null checks only log, so a null SDK list
        /// shows up later as a NullReferenceException when it is searched. An IOException while
        /// reading the package is logged and rethrown, so construction fails.
        /// </summary>
        public XTUModel()
        {

            //initial static object TruningLibrary, which will affect other function using ITuningLibrary
            if (SetTuning == null)
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC_BG, SetTuning == null");
            }
            serviceInfo = new ServiceInfo();
            // The first entry of this list later supplies model_name.
            ServiceInfo = serviceInfo.GetServiceInfoList();
            if (ServiceInfo == null)
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC_BG, ServiceInfo == null");
            }
            tuningInfo = new TuningInfo();
            if(tuningInfo==null)
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC_BG, tuningInfo == null");
            }
            TuningControls = tuningInfo.GetAvailableControls();
            if (TuningControls == null)
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC_BG, TuningControls == null");
            }
            monitor = new MonitorInfo();
            MonitorControls = monitor.GetAvailableMonitors();
            if (MonitorControls == null)
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC, MonitorControls == null");
            }

            // Created here so that cpuCounter is non-null before Read_PerSecondInfo first reads
            // it.
            InitialiseCPUCounter();

            GetMemoryInfo();
            Read_package_WMI18();
            Read_Value_FromXTU();
            Sorting_Default_Info();
            Sorting_Current_Info();
        }
        /// <summary>
        /// Replaces cpuCounter with a fresh counter. The first NextValue of a new rate counter
        /// returns 0, so the next usage reading after this call is 0.
        /// </summary>
        public void Initial()
        {
            //for initial in post_event
            InitialiseCPUCounter();
        }
        /// <summary>
        /// Passes the SDK's list of platform compatibility issues through unchanged.
        /// </summary>
        public List<string> GetPlatformCompatibilityIssues()
        {
            return serviceInfoLibrary.ListPlatformCompatibilityIssues();
        }
        /// <summary>
        /// Total processor time across all processors, opened read-only; the counter is stored in
        /// cpuCounter and also returned.
        /// </summary>
        public PerformanceCounter InitialiseCPUCounter()
        {
            cpuCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total", true);
            return cpuCounter;
        }
        /// <summary>
        /// Returns a new read-only counter of available memory in megabytes; nothing is kept in
        /// this object.
        /// </summary>
        public PerformanceCounter InitializeRAMCounter()
        {
            PerformanceCounter ramCounter;
            ramCounter = new PerformanceCounter("Memory", "Available MBytes", true);
            return ramCounter;
        }
        /// <summary>
        /// Queries Win32_PhysicalMemory and keeps only modules whose FormFactor is 12. Any
        /// exception is logged and ends the loop, but whatever was summed so far is still stored.
        /// Example: two 8192 MB modules give Capacity 16384 and size 16384 / 1024.0 = 16, formatted
        /// as "16"; 6000 MB gives 5.859375, rounded to "5.86".
        /// </summary>
        private void GetMemoryInfo()
        {
            ulong ram = 0;
            MyGarneliaMemory.Speed = 0;
            try
            {
                //OC origina info
                using (var searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PhysicalMemory"))
                using (ManagementObjectCollection rams = searcher.Get())
                foreach (ManagementObject ram1 in rams)
                using (ram1)
                {
                    // The cast expects FormFactor as a ushort; another type throws
                    // InvalidCastException, which ends the loop through the catch.
                    if ((ushort)ram1["FormFactor"] == 12)  // (ushort)ram1["FormFactor"]==12 on didn't send notebook
                    {
                        UInt64 capacity = (UInt64)ram1["Capacity"];
                        capacity = capacity / (1024 * 1024);          //Byte->KB->MB
                        ram += capacity;
                        MyGarneliaMemory.Manufacturer = (string)ram1["Manufacturer"];
                        // Speed goes through ToString so that whichever numeric type WMI returns
                        // converts; a null Speed would throw here and be caught below.
                        int speed = Convert.ToInt32(ram1["Speed"].ToString());
                        if (speed >= MyGarneliaMemory.Speed)
                            MyGarneliaMemory.Speed = speed;
                    }

                }
            }
            catch (Exception e)
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, GetMemoryInfo excption = " + e.Message);
            }
            
            MyGarneliaMemory.Capacity = ram;
            // Size is in gigabytes with at most two decimals, and it is set even when the query
            // failed.
            myMemoryData.size = Math.Round((ram /1024.0), 2).ToString("#0.##");
        }
        /// <summary>
        /// Fetches package 18 and decodes fields at fixed offsets. Only IOException is caught; it
        /// is logged when it has a Source and then rethrown, and any other exception passes through
        /// unlogged.
        /// </summary>
        private void Read_package_WMI18()
        {
            string str = "";
            uint temp = 0;
            int temp1 = 0;
            try
            {
                
                byte[] ba = new byte[PACKAGE_SIZE];
                // The buffer is passed by reference to its first element, so the callee fills the
                // array in place; it must stay PACKAGE_SIZE bytes long, because offsets up to 224
                // are read.
                CPUOC.Model.DCHU.GetDCHU_Data_Buffer(18, ref ba[0]);

                Memory_Version_From_WMI18 = (ushort)((ba[1] << 8) | ba[0]);

                // Bytes 8-11 form a little-endian 32-bit value, and the size test picks the
                // divisor. 45000000 gives 45, 45000 gives 45 and 45 stays 45, while 45500 also
                // gives 45 because uint division truncates.
                temp = (uint)(((uint)ba[11] << 24) + ((uint)ba[10] << 16) + (ba[9] << 8) + ba[8]);
                if (temp > 1000000)
                {
                    PL1_Default_From_WMI18 = Convert.ToInt32(temp / 1000000);
                }
                else if (temp > 1000)
                {
                    PL1_Default_From_WMI18 = Convert.ToInt32(temp / 1000);
                }
                else
                {
                    PL1_Default_From_WMI18 = Convert.ToInt32(temp);
                }
                str = str + "CPUOC_BG, Read_package_WMI18, PL1 temp=" + temp.ToString() + ", ocInfo.PL1_Default_From_WMI18=" + PL1_Default_From_WMI18.ToString() + "\r\n";

                // Bytes 12-15, decoded and scaled the same way as PL1.
                temp = (uint)(((uint)ba[15] << 24) + ((uint)ba[14] << 16) + (ba[13] << 8) + ba[12]);
                if (temp > 1000000)
                {
                    PL2_Default_From_WMI18 = Convert.ToInt32(temp / 1000000);
                }
                else if (temp > 1000)
                {
                    PL2_Default_From_WMI18 = Convert.ToInt32(temp / 1000);
                }
                else
                {
                    PL2_Default_From_WMI18 = Convert.ToInt32(temp);
                }
                str = str + "CPUOC_BG, Read_package_WMI18, PL2 temp=" + temp.ToString() + ", ocInfo.PL2_Default_From_WMI18=" + PL2_Default_From_WMI18.ToString() + "\r\n";

                Memory_Voltage_Uint_From_WMI18 = (ushort)(ba[17] << 8 | ba[16]);
                Memory_Current_Voltage_From_WMI18 = (ushort)(ba[19] << 8 | ba[18]);
                Memory_Default_Voltage_From_WMI18 = (ushort)(ba[21] << 8 | ba[20]);
                Memory_Voltage_Support_Value_From_WMI18 = new List<ushort>();
                // Twelve 16-bit entries at bytes 22-45. Zero entries are skipped, so the list
                // holds 0 to 12 values in package order.
                for (int a = 22; a < 46; a += 2)
                {
                    ushort temp2 = (ushort)(ba[a + 1] << 8 | ba[a]);
                    if (temp2 != 0)
                    {
                        Memory_Voltage_Support_Value_From_WMI18.Add(temp2);
                    }
                }
                Memory_XMP_Profile_From_WMI18 = new XMP[4];
                // Profiles start every 32 bytes, and each uses 24 bytes: twelve 16-bit fields in
                // struct order.
                int[] XMP_index = new int[] { 48, 80, 112, 144 };
                for (int a = 0; a < 4; a++)
                {
                    int index = XMP_index[a];
                    Memory_XMP_Profile_From_WMI18[a].tCL = (ushort)(ba[index + 1] << 8 | ba[index]);
                    Memory_XMP_Profile_From_WMI18[a].tRCD_tRP = (ushort)(ba[index + 3] << 8 | ba[index + 2]);
                    Memory_XMP_Profile_From_WMI18[a].tRAS = (ushort)(ba[index + 5] << 8 | ba[index + 4]);
                    Memory_XMP_Profile_From_WMI18[a].tCWL = (ushort)(ba[index + 7] << 8 | ba[index + 6]);
                    Memory_XMP_Profile_From_WMI18[a].tFAW = (ushort)(ba[index + 9] << 8 | ba[index + 8]);
                    Memory_XMP_Profile_From_WMI18[a].tREFI = (ushort)(ba[index + 11] << 8 | ba[index + 10]);
                    Memory_XMP_Profile_From_WMI18[a].tRFC = (ushort)(ba[index + 13] << 8 | ba[index + 12]);
                    Memory_XMP_Profile_From_WMI18[a].tRRD = (ushort)(ba[index + 15] << 8 | ba[index + 14]);
                    Memory_XMP_Profile_From_WMI18[a].tRTP = (ushort)(ba[index + 17] << 8 | ba[index + 16]);
                    Memory_XMP_Profile_From_WMI18[a].tWR = (ushort)(ba[index + 19] << 8 | ba[index + 18]);
                    Memory_XMP_Profile_From_WMI18[a].tWTR = (ushort)(ba[index + 21] << 8 | ba[index + 20]);

                    temp = (uint)(ba[index + 23] << 8 | ba[index + 22]);  //be careful for the Min, Max, and Increase of the Voltage, it not the real value 
                    // A zero voltage is replaced by 1200, so tVoltage is never 0.
                    if (temp == 0)
                        temp = 1200;
                    Memory_XMP_Profile_From_WMI18[a].tVoltage = (ushort)temp;

                }
                // Bytes 176-177 hold the offset, and bit 15 works as a sign flag where set means
                // positive. Example: 0x8032 has the flag cleared to give 50, so the offset is +50,
                // while 0x0032 gives -50. A raw 0 stays 0.
                temp = (uint)((ba[177] << 8) | ba[176]);
                if (((ba[177] >> 7) & 0x01) == 1)
                {
                    uint xor = temp ^ 0x8000;
                    CPU_default_voltage_offset_From_WMI18 = (int)(xor);
                }
                else
                {
                    CPU_default_voltage_offset_From_WMI18 = (int)(temp) * -1;
                }
                str = str + "CPUOC_BG, Read_package_WMI18, CPU Volt Offset Default temp=" + temp.ToString() + ", ocInfo.CPU_default_voltage_offset_From_WMI18=" + CPU_default_voltage_offset_From_WMI18.ToString() + "\r\n";

                temp = (uint)((ba[181] << 8) | ba[180]);
                // Bytes 180-181 carry no sign flag; the value is always negated, so 30 becomes
                // -30.
                CPU_default_voltage_GT_offset_From_WMI18 = (int)(temp) * -1;
                str = str + "CPUOC_BG, Read_package_WMI18, GT Volt Offset Default temp=" + temp.ToString() + ", ocInfo.CPU_default_voltage_GT_offset_From_WMI18=" + CPU_default_voltage_GT_offset_From_WMI18.ToString() + "\r\n";

                temp = (uint)((ba[220] << 8) | ba[219]);
                PLTime_Default_From_WMI18 = temp;
                str = str + "CPUOC_BG, Read_package_WMI18, PL Time temp=" + temp.ToString() + ", ocInfo.PLTime_Default_From_WMI18=" + PLTime_Default_From_WMI18.ToString() + "\r\n";

                temp = (uint)((ba[224] << 24) | (ba[223] << 16) | (ba[222] << 8) | ba[221]);
                VR_Default_From_WMI18 = temp;
                str = str + "CPUOC_BG, Read_package_WMI18, VR temp=" + temp.ToString() + ", ocInfo.VR_Default_From_WMI18=" + VR_Default_From_WMI18.ToString() + "\r\n";

                if (VR_Default_From_WMI18 == 0xffffffff)
                {
                    Default_VRAuto_From_WMI18 = true;
                }
                // Ratio bytes are read from offsets 208-211 and 213-218; byte 212 is not read.
                temp = ba[208];
                default_Ratio1_From_WMI18 = temp;

                temp = ba[209];
                default_Ratio2_From_WMI18 = temp;

                temp = ba[210];
                default_Ratio3_From_WMI18 = temp;

                temp = ba[211];
                default_Ratio4_From_WMI18 = temp;

                temp = ba[213];
                default_Ratio5_From_WMI18 = temp;

                temp = ba[214];
                default_Ratio6_From_WMI18 = temp;

                temp = ba[215];
                default_Ratio7_From_WMI18 = temp;

                temp = ba[216];
                default_Ratio8_From_WMI18 = temp;

                temp = ba[217];
                default_Ratio9_From_WMI18 = temp;

                temp = ba[218];
                default_Ratio10_From_WMI18 = temp;

            }
            catch (IOException e)
            {
                
                if(e.Source != null)DebugLog.WriteDbgLog2Inlog("CPUOC_BG, Read_package_WMI18 IOException: " + e.Message);
                
                throw;
            }
        }

        /// <summary>
        /// Each block checks that a control exists and logs when it does not, leaving the target
        /// field unchanged. model_name is read first, and indexing throws if ServiceInfo is null or
        /// empty.
        /// </summary>
        private void Read_Value_FromXTU() //XTU buffer will adjust accoding to the support tuning ID
        {
            decimal decimal_temp;       
            decimal decimal_defaultValue;
            decimal decimal_lock;
            List<decimal> supportValues = new List<decimal>();

            model_name = ServiceInfo[0].Data;

            // decimal_lock is the minimum ratio when control 0 exists. Otherwise it falls back to
            // the processor's MaxClockSpeed in MHz, and turbo_min below is computed differently
            // for each case.
            if (TuningControls.Find(x => x.Id == 0) != null)
            {
                decimal_lock = TuningControls.Find(x => x.Id == 0).ActiveValue;
            }
            else
            {
                decimal_lock = GetCPU_Max_NonTurbo();
            }
            
            // reference prefers control 1, then monitor 15, and finally 100 when both are absent
            // or give 0.
            if (TuningControls.Find(x => x.Id == 1) != null)
            {
                reference = TuningControls.Find(x => x.Id == 1).ActiveValue;
            }
            else
            {
                ClientMonitor cm = MonitorControls.Find(x => x.Id == 15); //Core Bus Speed(Reference Clock)
                if (cm != null)
                {
                    reference = Convert.ToDecimal(monitor.GetMonitorValue(cm.Id));
                }
            }
            if (reference == 0)
                reference = 100;
            // Example: reference 100 and ratio 8 give 800. Without control 0, a MaxClockSpeed of
            // 2304 gives 2304 / 100 * 100 = 2300 through integer division.
            if (TuningControls.Find(x => x.Id == 0) != null)
            {
                turbo_min = (int)Math.Round(reference * decimal_lock, 0); //core ratio min
            }
            else
            {
                turbo_min = ((int)decimal_lock / 100) * 100;
            }
            if (TuningControls.Find(x => x.Id == 48) != null)
            {
                supportValues = TuningControls.Find(x => x.Id == 48).SupportedValues;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 48).DefaultValue;
                List<decimal> list = new List<decimal>();
                for (int i = 0; i < supportValues.Count; i++)
                {
                    // The compared text is the string form of decimal.MaxValue, which is treated
                    // as a marker rather than a limit. Such entries are dropped before the first
                    // remaining entry is taken as the PL1 minimum. A list left empty makes the
                    // index throw ArgumentOutOfRangeException.
                    if (supportValues[i].ToString().Equals("79228162514264337593543950335")) //0x0000 0000 FFFF FFFF FFFF FFFF FFFF FFFF
                    {
                        supportValues.RemoveAt(i);
                    }
                }

                PL1_Min_From_XTU = (int)supportValues[0];  
                PL1_Default_From_XTU = (int)decimal_defaultValue;
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 48 == null");
            }
            if (TuningControls.Find(x => x.Id == 66) != null)
            {
                decimal_defaultValue = TuningControls.Find(x => x.Id == 66).DefaultValue;
                // The field is a float but receives the default truncated to an int, so 28.5
                // becomes 28.
                PLTime_Default_From_XTU = (int)decimal_defaultValue;
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 66 == null");
            }
            // PL2's default is read from control 47, but only when control 49 also exists.
            if (TuningControls.Find(x => x.Id == 49) != null)
            {
                if (TuningControls.Find(x => x.Id == 47) != null)
                {
                    decimal_defaultValue = TuningControls.Find(x => x.Id == 47).DefaultValue;
                    PL2_Default_From_XTU = (int)decimal_defaultValue;
                }
                else
                {
                    DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 47 == null");
                }

            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 49 == null");
            }
            if (TuningControls.Find(x => x.Id == 102) != null)
            {
                supportValues = TuningControls.Find(x => x.Id == 102).SupportedValues;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 102).DefaultValue;
                bool isCPU_VR_Auto_Available = false;
                // Auto is offered when any supported value equals the marker text; the default
                // value itself plays no part in that test.
                for (int i = 0; i < supportValues.Count; i++)
                {
                    if (supportValues[i].ToString().Equals("79228162514264337593543950335"))    //0x0000 0000 FFFF FFFF FFFF FFFF FFFF FFFF
                        isCPU_VR_Auto_Available = true;
                }

                CPU_VR_Auto_Default_From_XTU = isCPU_VR_Auto_Available;
                // The auto marker as default leaves the numeric default at zero: it does not fit in an int.
                if (decimal_defaultValue != decimal.MaxValue)
                    CPU_VR_Default_From_XTU = (int)decimal_defaultValue;

                
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 102 == null");
            }
            if (TuningControls.Find(x => x.Id == 2) != null)
            {
                // The active value is used, not the default, and it is truncated toward zero, so
                // 1.9 becomes 1.
                decimal_temp = TuningControls.Find(x => x.Id == 2).ActiveValue;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 2).DefaultValue;
                if (decimal_temp == 0)
                {
                    Voltage_Override_Default_From_XTU = 0;
                }
                else
                {
                    Voltage_Override_Default_From_XTU = (int)decimal_temp;
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 0x02 == null");
            }

            //===============Get Ratio ==============
            if (TuningControls.Find(x => x.Id == 29) != null)
            {
                decimal_temp = TuningControls.Find(x => x.Id == 29).ActiveValue;
                supportValues = TuningControls.Find(x => x.Id == 29).SupportedValues;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 29).DefaultValue;
                // For the ten ratio Ids 29-32, 42, 43, 96, 97, 107 and 108, a nonzero package byte
                // wins over the SDK default. Id 29 also sets turbo_max: reference 100 and ratio 47
                // give 4700.
                if (default_Ratio1_From_WMI18!=0)
                {
                    Default_Ratio.Add(29, default_Ratio1_From_WMI18);
                    turbo_max = (int)Math.Round(reference * default_Ratio1_From_WMI18);
                }
                else
                {
                    Default_Ratio.Add(29, decimal_defaultValue);
                    turbo_max = (int)Math.Round(reference * decimal_defaultValue);
                }
                
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 29 == null");
            }
            if (TuningControls.Find(x => x.Id == 30) != null)
            {
                decimal_temp = TuningControls.Find(x => x.Id == 30).ActiveValue;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 30).DefaultValue;
                if (default_Ratio2_From_WMI18 != 0)
                {
                    Default_Ratio.Add(30, default_Ratio2_From_WMI18);
                }
                else
                {
                    Default_Ratio.Add(30, decimal_defaultValue);
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 30 == null");
            }
            if (TuningControls.Find(x => x.Id == 31) != null)
            {
                decimal_temp = TuningControls.Find(x => x.Id == 31).ActiveValue;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 31).DefaultValue;
                if (default_Ratio3_From_WMI18 != 0)
                {
                    Default_Ratio.Add(31, default_Ratio3_From_WMI18);
                }
                else
                {
                    Default_Ratio.Add(31, decimal_defaultValue);
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 31 == null");
            }
            if (TuningControls.Find(x => x.Id == 32) != null)
            {
                decimal_temp = TuningControls.Find(x => x.Id == 32).ActiveValue;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 32).DefaultValue;
                if (default_Ratio4_From_WMI18 != 0)
                {
                    Default_Ratio.Add(32, default_Ratio4_From_WMI18);
                }
                else
                {
                    Default_Ratio.Add(32, decimal_defaultValue);
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 32 == null");
            }
            if (TuningControls.Find(x => x.Id == 42) != null)
            {
                decimal_temp = TuningControls.Find(x => x.Id == 42).ActiveValue;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 42).DefaultValue;
                if (default_Ratio5_From_WMI18 != 0)
                {
                    Default_Ratio.Add(42, default_Ratio5_From_WMI18);
                }
                else
                {
                    Default_Ratio.Add(42, decimal_defaultValue);
                }

            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 0x2A == null");
            }
            if (TuningControls.Find(x => x.Id == 43) != null)
            {
                decimal_temp = TuningControls.Find(x => x.Id == 43).ActiveValue;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 43).DefaultValue;
                if (default_Ratio6_From_WMI18 != 0)
                {
                    Default_Ratio.Add(43, default_Ratio6_From_WMI18);
                }
                else
                {
                    Default_Ratio.Add(43, decimal_defaultValue);
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 0x2B == null");
            }
            if (TuningControls.Find(x => x.Id == 96) != null)
            {
                decimal_temp = TuningControls.Find(x => x.Id == 96).ActiveValue;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 96).DefaultValue;
                if (default_Ratio7_From_WMI18 != 0)
                {
                    Default_Ratio.Add(96, default_Ratio7_From_WMI18);
                }
                else
                {
                    Default_Ratio.Add(96, decimal_defaultValue);
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 0x60 == null");
            }
            if (TuningControls.Find(x => x.Id == 97) != null)
            {
                decimal_temp = TuningControls.Find(x => x.Id == 97).ActiveValue;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 97).DefaultValue;
                if (default_Ratio8_From_WMI18 != 0)
                {
                    Default_Ratio.Add(97,   default_Ratio8_From_WMI18); 
                }
                else
                {
                    Default_Ratio.Add(97, decimal_defaultValue);
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 0x61 == null");
            }
            if (TuningControls.Find(x => x.Id == 107) != null)
            {
                decimal_temp = TuningControls.Find(x => x.Id == 107).ActiveValue;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 107).DefaultValue;
                if (default_Ratio9_From_WMI18 != 0)
                {
                    Default_Ratio.Add(107,  default_Ratio9_From_WMI18);
                }
                else
                {
                    Default_Ratio.Add(107, decimal_defaultValue);
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 0x6b == null");
            }
            if (TuningControls.Find(x => x.Id == 108) != null)
            {
                decimal_temp = TuningControls.Find(x => x.Id == 108).ActiveValue;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 108).DefaultValue;
                if (default_Ratio10_From_WMI18!= 0)
                {
                    Default_Ratio.Add(108,  default_Ratio10_From_WMI18);
                }
                else
                {
                    Default_Ratio.Add(108, decimal_defaultValue);
                }
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 0x6c == null");
            }
            // Ids 4500-4507 have no package byte and always take the SDK default.
            if (TuningControls.Find(x => x.Id == 4500) != null)
            {
                decimal_temp = TuningControls.Find(x => x.Id == 4500).ActiveValue;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 4500).DefaultValue;
                Default_Ratio.Add(4500, decimal_defaultValue);

            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 0x1194 == null");
            }
            if (TuningControls.Find(x => x.Id == 4501) != null)
            {
                decimal_temp = TuningControls.Find(x => x.Id == 4501).ActiveValue;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 4501).DefaultValue;
                Default_Ratio.Add(4501, decimal_defaultValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 0x1195 == null");
            }
            if (TuningControls.Find(x => x.Id == 4502) != null)
            {
                decimal_temp = TuningControls.Find(x => x.Id == 4502).ActiveValue;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 4502).DefaultValue;
                Default_Ratio.Add(4502, decimal_defaultValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 0x1196 == null");
            }
            if (TuningControls.Find(x => x.Id == 4503) != null)
            {
                decimal_temp = TuningControls.Find(x => x.Id == 4503).ActiveValue;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 4503).DefaultValue;
                Default_Ratio.Add(4503, decimal_defaultValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 0x1197 == null");
            }
            if (TuningControls.Find(x => x.Id == 4504) != null)
            {
                decimal_temp = TuningControls.Find(x => x.Id == 4504).ActiveValue;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 4504).DefaultValue;
                Default_Ratio.Add(4504, decimal_defaultValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 0x1198 == null");
            }
            if (TuningControls.Find(x => x.Id == 4505) != null)
            {
                decimal_temp = TuningControls.Find(x => x.Id == 4505).ActiveValue;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 4505).DefaultValue;
                Default_Ratio.Add(4505, decimal_defaultValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 0x1199 == null");
            }
            if (TuningControls.Find(x => x.Id == 4506) != null)
            {
                decimal_temp = TuningControls.Find(x => x.Id == 4506).ActiveValue;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 4506).DefaultValue;
                Default_Ratio.Add(4506, decimal_defaultValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 0x119a == null");
            }
            if (TuningControls.Find(x => x.Id == 4507) != null)
            {
                decimal_temp = TuningControls.Find(x => x.Id == 4507).ActiveValue;
                decimal_defaultValue = TuningControls.Find(x => x.Id == 4507).DefaultValue;
                Default_Ratio.Add(4507, decimal_defaultValue);
            }
            else
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, LoadTuningControl, x.Id == 0x119b == null");
            }
            // Logs every collected default ratio, one line per Id.
            string str1 = "ocInfo,\r\n";
            foreach (KeyValuePair<decimal, decimal> Pair in Default_Ratio){
                str1 += "id= " + Pair.Key.ToString() + ", default ratio="+ Pair.Value.ToString() +"\r\n";

            }
            DebugLog.WriteDbgLog2Inlog(str1);

        }
        /// <summary>
        /// Runs a PowerShell query for the processor's MaxClockSpeed. If it yields several objects
        /// the last one wins; with none it returns 0, which makes turbo_min 0. Output that is not
        /// numeric makes Convert throw FormatException.
        /// </summary>
        private int GetCPU_Max_NonTurbo()
        {
            int result = 0;
            using (PowerShell powerShell = PowerShell.Create())
            {
            powerShell.AddScript("(Get-CimInstance CIM_Processor).MaxClockSpeed");
            foreach (PSObject psObject in powerShell.Invoke())
            {
                
                result = Convert.ToInt32((psObject).ToString());
            }
            }
            return result;
        }
        /// <summary>
        /// Each default takes the package value when it is nonzero and otherwise the SDK value, so
        /// a package zero always yields the SDK value. Auto VR is true if either source says so.
        /// Override comes only from the SDK, and the GT offset only from the package.
        /// </summary>
        private void Sorting_Default_Info() //get default value from WMI18
        {
            if (PL1_Default_From_WMI18 != 0)
                Default_PL1 = PL1_Default_From_WMI18;
            else
                Default_PL1 = PL1_Default_From_XTU;
            
            if (PLTime_Default_From_WMI18 != 0)
                Default_PLTime = PLTime_Default_From_WMI18;
            else
                Default_PLTime = PLTime_Default_From_XTU;
            
            if (PL2_Default_From_WMI18 != 0)
                Default_PL2 = PL2_Default_From_WMI18;
            else
                Default_PL2 = PL2_Default_From_XTU;
            
            if (Default_VRAuto_From_WMI18 == true)  
                Default_CPU_VR_Auto = true;
            else Default_CPU_VR_Auto = CPU_VR_Auto_Default_From_XTU;
            
            // When the package marks VR as auto, VR_Default_From_WMI18 is 0xFFFFFFFF, which is
            // nonzero, so that value is still cast and used here.
            if (VR_Default_From_WMI18 != 0)
                Default_CPU_VR = (int)VR_Default_From_WMI18;
            else
                Default_CPU_VR = CPU_VR_Default_From_XTU;
            
            if (CPU_default_voltage_offset_From_WMI18 != 0)
                Default_Voltage_Offset = CPU_default_voltage_offset_From_WMI18;
            else
                Default_Voltage_Offset = 0;
            
            Default_Voltage_Override = Voltage_Override_Default_From_XTU;
            Default_Voltage_GT = CPU_default_voltage_GT_offset_From_WMI18;

        }
        /// <summary>
        /// IsSaved acts as the switch. Exactly 1 reads each current value, every ratio included,
        /// through DCHU; any other value copies the defaults.
        /// </summary>
        private void Sorting_Current_Info()//get current value from DCHU
        {
            int temp = IsSaved();
            if (temp== 1)  // has saved app.ini
            {
                Current_PL1 = CPUOC.Model.DCHU.GetPowerLimit1CurrentValue();
                Current_PL2 = CPUOC.Model.DCHU.GetPowerLimit2CurrentValue();
                Current_PLTime = CPUOC.Model.DCHU.GetPowerLimitTimeValue();
                if (CPUOC.Model.DCHU.GetCPUVRAuto() == 1)
                    Current_CPU_VR_Auto = true;
                else
                    Current_CPU_VR_Auto = false;
                Current_CPU_VR = CPUOC.Model.DCHU.GetCPUVRCurrentValue();
                Current_Voltage_Offset = CPUOC.Model.DCHU.GetCPUVoltageOffset();
                Current_Voltage_Override = CPUOC.Model.DCHU.GetOverrideVoltageValue();
                Current_Voltage_GT = CPUOC.Model.DCHU.GetGraphicsVoltage();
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
                // This assigns the same dictionary, not a copy.
                Current_Ratio = Default_Ratio;
            }
        }
        /// <summary>
        /// Reads four bytes of app settings and interprets them with BitConverter in machine byte
        /// order, which is little-endian on x86 and x64. Only the value 1 counts as saved in
        /// Sorting_Current_Info.
        /// </summary>
        public int IsSaved()
        {
            byte[] ba= new byte[4];
            CPUOC.Model.DCHU.ReadAppSettings(6, 32, 1, ref ba[0]);
            int isSave = BitConverter.ToInt32(ba, 0);
            DebugLog.WriteDbgLog2Inlog("CPUOC_BG, IsSaved= " + isSave);
            return isSave;
        }
        /// <summary>
        /// Reads the current ratio for the same eighteen Ids that Read_Value_FromXTU may put into
        /// Default_Ratio. It uses Add, so Current_Ratio must hold none of these keys yet; the
        /// field's fresh dictionary meets that on the constructor's saved path.
        /// </summary>
        private void GetCurrentRatioFromInsydeBuffer()
        {
            int temp = 0;
            temp = CPUOC.Model.DCHU.GetCPUCoreRatioCurrentValue(29);
            Current_Ratio.Add(29, temp);

            temp = CPUOC.Model.DCHU.GetCPUCoreRatioCurrentValue(30);
            Current_Ratio.Add(30, temp);

            temp = CPUOC.Model.DCHU.GetCPUCoreRatioCurrentValue(31);
            Current_Ratio.Add(31, temp);

            temp = CPUOC.Model.DCHU.GetCPUCoreRatioCurrentValue(32);
            Current_Ratio.Add(32, temp);

            temp = CPUOC.Model.DCHU.GetCPUCoreRatioCurrentValue(42);
            Current_Ratio.Add(42, temp);

            temp = CPUOC.Model.DCHU.GetCPUCoreRatioCurrentValue(43);
            Current_Ratio.Add(43, temp);

            temp = CPUOC.Model.DCHU.GetCPUCoreRatioCurrentValue(96);
            Current_Ratio.Add(96, temp);

            temp = CPUOC.Model.DCHU.GetCPUCoreRatioCurrentValue(97);
            Current_Ratio.Add(97, temp);

            temp = CPUOC.Model.DCHU.GetCPUCoreRatioCurrentValue(107);
            Current_Ratio.Add(107, temp);

            temp = CPUOC.Model.DCHU.GetCPUCoreRatioCurrentValue(108);
            Current_Ratio.Add(108, temp);

            temp = CPUOC.Model.DCHU.GetCPUCoreRatioCurrentValue(4500);
            Current_Ratio.Add(4500, temp);

            temp = CPUOC.Model.DCHU.GetCPUCoreRatioCurrentValue(4501);
            Current_Ratio.Add(4501, temp);

            temp = CPUOC.Model.DCHU.GetCPUCoreRatioCurrentValue(4502);
            Current_Ratio.Add(4502, temp);

            temp = CPUOC.Model.DCHU.GetCPUCoreRatioCurrentValue(4503);
            Current_Ratio.Add(4503, temp);

            temp = CPUOC.Model.DCHU.GetCPUCoreRatioCurrentValue(4504);
            Current_Ratio.Add(4504, temp);

            temp = CPUOC.Model.DCHU.GetCPUCoreRatioCurrentValue(4505);
            Current_Ratio.Add(4505, temp);

            temp = CPUOC.Model.DCHU.GetCPUCoreRatioCurrentValue(4506);
            Current_Ratio.Add(4506, temp);

            temp = CPUOC.Model.DCHU.GetCPUCoreRatioCurrentValue(4507);
            Current_Ratio.Add(4507, temp);

        }
        /// <summary>
        /// Refreshes the per-second fields from SDK monitors, a DCHU package and cpuCounter, so
        /// InitialiseCPUCounter must have run first. Example: a frequency monitor value of 3.456 is
        /// rounded to "3.46" and stored as 3460.
        /// </summary>
        public void Read_PerSecondInfo()
        {//from XTU monitor value
            decimal temp = Convert.ToDecimal(monitor.GetMonitorValue(5));  //cpu cli0 speed(effective)
            string str = Math.Round(temp,2).ToString("#0.###");
            CPU_Frequency_Per_Second = (int)((Convert.ToDouble(str))*1000);

            temp = Convert.ToDecimal(monitor.GetMonitorValue(2768240644));  //uv lwpl1's cpu core voltage(effective)
            // Example: 1.23456 becomes "1.2346".
            Voltage_Per_Second = Math.Round(temp, 4).ToString("#0.#####");

            byte[] ba = new byte[PACKAGE_SIZE];
            CPUOC.Model.DCHU.GetDCHU_Data(12, ref ba[0]); //get remote temp
            // The "0" TDP key falls to the default case of CalCPUTemp, so the raw byte at offset
            // 18 is returned unchanged.
            Temperature_Per_Second = CalCPUTemp("0", ba[18]);

            // Convert.ToInt32 rounds the float percentage to the nearest integer, with halves
            // going to the even number.
            string str2 = Convert.ToInt32(cpuCounter.NextValue()).ToString();  
            
            string str1 = str2;
            CPU_Usage_Per_Second = Convert.ToInt16(str1);


            temp = Convert.ToDecimal(monitor.GetMonitorValue(17));  //from xtu memory speed
            // Rounded to a whole number, so 2666.6 gives 2667.
            string str3 = Math.Round(temp, 0).ToString("#0.###");
            Memory_Frequency_Per_Second = (int)((Convert.ToDouble(str3)));
        }
        /// <summary>
        /// Maps a raw reading to a temperature with a linear formula chosen by the TDP text, and
        /// with a plain offset at or below each case's threshold. Example for "65W": 70 gives (70 -
        /// 35) * 0.41 + 43.7 = 58.05, rounded to 58, while 50 gives 49. Any text not listed returns
        /// the input unchanged.
        /// </summary>
        private  int CalCPUTemp(string CPUTDP, int set_remote)
        {
            int set_local;
            int temporary;
            int CPUCoretemp;
            int Return;

            double Local_Temp;

            set_local = set_remote;
            Local_Temp = 0;
            switch (CPUTDP)
            {
                // Example for "84W": 72 gives (72 - 12) * 0.33 + 44 = 63.8, rounded to 64.
                case "84W":
                case "88W":
                    if (set_local > 60)
                    {
                        temporary = set_local - 12;
                        Local_Temp = (temporary * 0.33 + 44);
                    }
                    else
                    {
                        Local_Temp = set_local - 1;
                    }
                    break;
                case "65W":
                    if (set_local > 50)
                    {
                        temporary = set_local - 35;
                        Local_Temp = (temporary * 0.41 + 43.7);
                    }
                    else
                    {
                        Local_Temp = set_local - 1;
                    }
                    break;
                case "91W":
                    if (set_local > 50)
                    {
                        temporary = set_local - 9;
                        Local_Temp = (temporary * 0.22 + 43.7);
                    }
                    else
                    {
                        Local_Temp = set_local - 5;
                    }
                    break;
                case "35W":
                    if (set_local > 32)
                    {
                        temporary = set_local - 0;
                        Local_Temp = (temporary * 0.50 + 16);
                    }
                    else
                    {
                        Local_Temp = set_local;
                    }
                    break;
                case "47W":
                    if (set_local > 26)
                    {
                        Local_Temp = set_local * 0.50 + 13;
                    }
                    else
                    {
                        Local_Temp = set_local;
                    }
                    break;
                default:
                    Local_Temp = set_local;
                    break;
            }
            // Math.Round uses banker's rounding here, so 58.5 becomes 58 and 59.5 becomes 60.
            CPUCoretemp = (int)Math.Round(Local_Temp, 0);
            Return =  CPUCoretemp;
            
            return Return;
        }
        public bool IsXTUServiceExist()
        {//Query the complete list of services and drivers registered on the system then match which is XTU service
            var allServices = ServiceController.GetServices();
            // The name match is exact and case-sensitive.
            var service = allServices.FirstOrDefault(s => s.ServiceName == "XTU3SERVICE");
            if (service == null)
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC_BG, XTU Service not found");
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// Polls the service up to 31 times, 100 ms apart, about 3.1 seconds in all. A stopped
        /// service is started on each pass that finds it stopped, and pending states are only
        /// waited on. Status throws InvalidOperationException when the service is not installed, so
        /// IsXTUServiceExist should be checked first.
        /// </summary>
        public bool IsXTUServiceRunning()
        {
            int times = 0;
            bool isRunning = false;
            do
            {
                // A new controller on each pass reads a fresh status; ServiceController caches
                // Status until Refresh is called.
                using (ServiceController sc = new ServiceController())
                {
                sc.ServiceName = "XTU3SERVICE";
                if (sc.Status == ServiceControllerStatus.Running)
                {
                    isRunning = true;
                    DebugLog.WriteDbgLog2Inlog("CPUOC_BG, XTU Service is RUNNING.");
                    return true;
                }
                
                if (sc.Status == ServiceControllerStatus.Stopped)
                {
                    sc.Start();
                }
                }

                // The loop test compares times before incrementing it: values 0 to 29 continue, so
                // the body runs 31 times.
                Thread.Sleep(100);
            } while (((times++) < 30) && !isRunning);

            DebugLog.WriteDbgLog2Inlog("CPUOC_BG, XTU Service not running");
            return false;
        }
        /// <summary>
        /// Reads DCHU item 96 into an int and tests bit 0x40: set returns false, clear returns
        /// true. Example: 0x41 gives false and 0x01 gives true.
        /// </summary>
        public bool IsControlCenterControlCPU_UnderVolting()
        {
            int mCurrentExtremeGraphicMode = 0;
            CPUOC.Model.DCHU.GetDCHU_Data(96, ref mCurrentExtremeGraphicMode);
            if ((mCurrentExtremeGraphicMode & 0x40) == 0x40)
            {
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// The first buffer is replaced by the array that GetWMIPackage returns. The result is the
        /// byte at index 2, and a returned array shorter than three bytes throws.
        /// </summary>
        public byte GetCustomId()
        {
            byte[] buffer = new byte[PACKAGE_SIZE];
            buffer = CPUOC.Model.DCHU.GetWMIPackage(17);
            return buffer[2];
        }
        /// <summary>
        /// ID must be in TuningControls, or Find returns null and reading RequiresReboot throws
        /// NullReferenceException. The control's reboot flag is passed to Tune and handed back
        /// through rebootRequired, and the return value is Tune's success result.
        /// </summary>
        public bool Write_XTU(uint ID, decimal value, out bool rebootRequired)
        {
            rebootRequired = TuningControls.Find(x => x.Id == ID).RequiresReboot;
            bool isSet = SetTuning.Tune(ID, value, rebootRequired);
            return isSet;
        }
        /// <summary>
        /// Same bit test as IsControlCenterControlCPU_UnderVolting: true when bit 0x40 of DCHU item
        /// 96 is clear.
        /// </summary>
        public bool CheckUnderVoltingController()
        {
            int mCurrentExtremeGraphicMode = 0;
            CPUOC.Model.DCHU.GetDCHU_Data(96, ref mCurrentExtremeGraphicMode);
            if ((mCurrentExtremeGraphicMode & 0x40) == 0x40)
            {
                
                return false;
            }
            else
            {
                
                return true;
            }
        }
        /// <summary>
        /// Scans Default_Ratio in order and returns 0 for an Id that was never added, which cannot
        /// be told apart from a stored ratio of 0.
        /// </summary>
        public decimal GetCoreRatioDefault(decimal id)
        {
            foreach(KeyValuePair<decimal, decimal> temp in Default_Ratio)
            {
                if (temp.Key ==id)
                {
                    return temp.Value;
                }
            }
            return 0;
        }
    }
}
