/*
 * Runs as a hidden background window that takes commands from entries written to one event log and
 * applies CPU tuning values through CPU_XTU tuning controls. Each entry carrying the cpuoc_bg_
 * marker is matched by a code substring. That code either starts or stops a one-second timer, or
 * runs one apply method. The timer copies live CPU readings into the DCHU app settings block 0x6.
 * Each apply method builds its own CPU_XTU, looks up controls by numeric Id, compares ActiveValue
 * with a target, writes through DoubleCheck and logs a single text block. The constructor sets the
 * shared state these methods read: the INI file, custom_id and the undervolting flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Threading;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Timers;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Threading;
using Intel.Overclocking.SDK.Tuning;
using CPUOC;
using CPUOC.Model;
using WPFMessageBoxDemoApp.MessageBoxes;
using CC.SMBIOS;
using CC.SystemMonitor;

namespace CPUOC_Background
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
          /// <summary>
          /// Numeric customer codes compared against custom_id, the byte read from WMI package 17
          /// at startup. Of these members, only Jalrevan5 (1) changes behaviour in this window: it
          /// adds the graphics voltage controls 0x51 and 0x53 to the apply and reset paths.
          /// Standard is 0, which is also the value custom_id holds before GetCustomId runs.
          /// </summary>
          public enum Customer
        {
            Standard = 0, // DEFAULT
            Jalrevan5 = 1,
            SOLRELOR = 2,
            Dorletia = 3,
            Gigabyte = 4,
            MIVOLIX = 5,
            Britedor = 6
        }

        #region local variabes
        /// <summary>
        /// Listener on the event log chosen in InitialEventLog. Its EntryWritten event is the only
        /// route by which any tuning method or the per-second timer gets started in this window.
        /// </summary>
        private EventLog inlog = null;
        /// <summary>
        /// Result of the most recent Write_XTU or DoubleCheck in whichever apply method ran last.
        /// Every step overwrites it, so once a method ends it reflects only the last control
        /// written; the earlier results survive only in that method's log text.
        /// </summary>
        bool SetXTUReturnValue = false;
        /// <summary>
        /// True when bit 6 (0x40) of WMI 96 is clear. It gates the core-voltage (0x22, 0x02) and
        /// graphics-voltage steps in SetXTU, SetXTUFromInsydeBuffer_Performance and
        /// LoadBIOSDefault. SetCPU_OC_Default_Ratio_VR_Voltage_Offset and SetXTUFromXTU_Default
        /// write their voltage controls without looking at it.
        /// </summary>
        bool IsControlCenterControlCPUUnderVolting = false;
        /// <summary>
        /// CPU_XTU instance owned by the per-second timer. It is created on the first tick and
        /// reused afterwards, unlike the apply methods, which each build and drop their own
        /// instance per call.
        /// </summary>
        CC.SystemMonitor.CPU_XTU XTUInfo_PerSecond;
        /// <summary>
        /// Drives ReadCPUData_Elapsed once per second while the front end is open. It is created
        /// here with no handler; the handler and interval are attached only when a 104 entry
        /// arrives. The tuning branches pause it around their writes.
        /// </summary>
        private System.Timers.Timer Read_CPU_Data_Timer = new System.Timers.Timer();
        /// <summary>
        /// INI file holding the CURRENT_RATIO section, which supplies the P0–P5 and E0–E7 ratio
        /// targets in SetXTU and SetXTUFromInsydeBuffer_Performance.
        /// </summary>
        IniFile m_ini;
        /// <summary>
        /// Byte index 2 of WMI package 17, set once in the constructor and compared with Customer
        /// values by the voltage steps.
        /// </summary>
        byte custom_id = 0;
        /// <summary>
        /// Set by a 104 entry and cleared by 105. The tuning branches use it to decide whether to
        /// restart the timer after pausing it, so a timer that was never requested is never started
        /// by them.
        /// </summary>
        private bool IsCPUOC_Open = false;
        int nLastPowerMode = -1;
        #endregion

        #region interface functions
        /// <summary>
        /// Setup runs in a fixed order. The event listener is attached first. The process then
        /// exits if CPU_XTU reports any platform compatibility issue. Only after that are the INI
        /// file, customer code and undervolting flag loaded. The apply methods read m_ini,
        /// custom_id and IsControlCenterControlCPUUnderVolting, so they depend on the last three
        /// calls here having completed.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            // Event delivery is switched on here, before the remaining fields below are filled in.
            InitialEventLog();
            // Ends the process when the platform check fails, so nothing after this call runs in
            // that case.
            CheckPlatformCompatibility();            
            // XTU.ini is the file whose CURRENT_RATIO keys give the P and E ratio targets.
            m_ini = new CPUOC.IniFile("XTU.ini", @"C:\ComboKey");            
            // Must run before any voltage step compares custom_id with Customer.Jalrevan5; until
            // it runs, custom_id is 0.
            GetCustomId();
            // Decides for the lifetime of the process whether the guarded voltage steps run; it is
            // not re-read later.
            CheckUnderVoltingController();
        }

        #endregion


        #region local private functions


        /// <summary>
        /// Prevents CPUOC from starting if unable to identify correct features.
        /// </summary>
        private void CheckPlatformCompatibility()
        {
            // A throwaway CPU_XTU is used only for the compatibility check and released right
            // after. The timer and the apply methods create their own instances.
            CC.SystemMonitor.CPU_XTU xtuDetect = new CC.SystemMonitor.CPU_XTU();
            // Any non-empty list is fatal. An empty list lets startup continue with no log output.
            System.Collections.Generic.List<string> compatibilityIssues = xtuDetect.CheckPlatformCompatibilityIssues();
            xtuDetect = null;

            // Intel platform feature has been disabled
            if (compatibilityIssues.Count > 0)
            {
                // The issues are appended one per line after this header. Despite the variable
                // name, the text is only written to the debug log and no message box is shown.
                string messageBoxText = "Unable to start CPU Overclocking Application because an incompatible OS feature is enable:\r\n";
                foreach (string message in compatibilityIssues)
                {
                    messageBoxText += message + "\r\n";
                }
                DebugLog.WriteDbgLog2Outlog(messageBoxText);
                // Environment.Exit ends the whole process here. The constructor never reaches the
                // INI, customer and undervolting setup.
                Environment.Exit(Environment.ExitCode);
            }
        }

        /// <summary>
        /// Reads WMI 122 through DCHU and reports bit 23 as 1 or 0. For example, 0x00800000 and
        /// 0x00800001 both give 1, while 0x007FFFFF gives 0.
        /// </summary>
        private int GetWmi122Bit23()
        {
            int Wmi122_data = 0;
            DCHU.GetDCHU_Data(122, ref Wmi122_data);
            DebugLog.WriteDbgLog2Outlog("cpuoc_bg, CheckSupportCPUOC, WMI122=" + Wmi122_data.ToString());
            if ((Wmi122_data & 0x00800000) == 0x00800000)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Turns this window into a listener on an event log. Every entry written to that log
        /// afterwards is handed to inlog_EntryWritten, which filters for the cpuoc_bg_ marker.
        /// </summary>
        private void InitialEventLog()
        {
            inlog = new EventLog();
            try
            {
                inlog.Source = "PowerBiosServerSource";
                inlog.Log = "PowerBiosServerLog";
            }
            catch (Exception ex)
            {
                // If assigning Source or Log throws, the exception message is written through the
                // same EventLog object, whose settings may be incomplete at that point. The
                // handler below is attached either way.
                inlog.WriteEntry(ex.Message);
            }
            // The handler is attached before EnableRaisingEvents is set, so the first raised entry
            // already has a subscriber.
            inlog.EntryWritten += new EntryWrittenEventHandler(inlog_EntryWritten);
            inlog.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Command dispatcher. Entries are lower-cased and ignored unless they contain cpuoc_bg_.
        /// The code is then found by substring in a fixed order (104, 105, 106, 107, 108, 10a, 10b,
        /// 10c), so the first match wins; a message containing both 104 and 106 is handled as 104.
        /// Each tuning branch pauses the per-second timer, waits 300 ms, runs one apply method
        /// synchronously inside this handler, and restarts the timer only if the front end is still
        /// open.
        /// </summary>
        private void inlog_EntryWritten(object sender, EntryWrittenEventArgs e)
        {
            // Lower-casing lets an entry that says 10A, 10B or 10C match the lower-case codes
            // tested below.
            string sInlog = e.Entry.Message.ToLower();

            // Entries without this marker are dropped silently. Entries that have it but carry no
            // known code reach the final else and are logged.
            if (sInlog.Contains("cpuoc_bg_"))
            {
                if(sInlog.Contains("104"))
                {
                    // 104 starts per-second reporting.
                    DebugLog.WriteDbgLog2Outlog("cpuoc_bg, inLog=" + sInlog + ", Update Per Secnod Start");
                    // Flag value 1 goes to offset 0xFE in app settings block 0x6; 105 writes 0 to
                    // the same place. BitConverter.GetBytes(1) yields four bytes, but with length
                    // 1 only the first is written.
                    byte[] cpuoc_per_second_status = BitConverter.GetBytes(1);
                    DCHU.WriteAppSettings(0x6, 0xFE, 1, cpuoc_per_second_status);
                    // Removing before adding keeps exactly one subscription even if 104 arrives
                    // several times. Removing a handler that is not attached does nothing.
                    Read_CPU_Data_Timer.Elapsed -= ReadCPUData_Elapsed;
                    Read_CPU_Data_Timer.Elapsed += ReadCPUData_Elapsed;
                    // 1000 ms gives one sample per second. AutoReset keeps its default of true, so
                    // the timer repeats until stopped.
                    Read_CPU_Data_Timer.Interval = 1000;
                    Read_CPU_Data_Timer.Start();
                    // Marks the front end as open, so later tuning branches restart the timer
                    // after they finish.
                    IsCPUOC_Open = true;
                }
                else if(sInlog.Contains("105"))
                {
                    // 105 writes 0 to the same 0xFE flag, stops sampling and clears the open flag.
                    DebugLog.WriteDbgLog2Outlog("cpuoc_bg, inLog=" + sInlog + ", Update Per Secnod Stop");
                    byte[] cpuoc_per_second_status = BitConverter.GetBytes(0);
                    DCHU.WriteAppSettings(0x6, 0xFE, 1, cpuoc_per_second_status);
                    // Stop is called only on a running timer. A 105 with no earlier 104 just
                    // writes the flag and clears IsCPUOC_Open.
                    if (Read_CPU_Data_Timer != null && Read_CPU_Data_Timer.Enabled)
                    {
                        Read_CPU_Data_Timer.Stop();
                    }
                    // With the flag cleared, no tuning branch restarts the timer until another 104
                    // arrives.
                    IsCPUOC_Open = false;
                }
                else if (sInlog.Contains("106"))
                {
                    // 106 reapplies the saved user settings through SetXTU.
                    DebugLog.WriteDbgLog2Outlog("cpuoc_bg, inLog=" + sInlog + ", SetXTU From CPUOC");

                    // Pausing sampling keeps ReadCPUData_Elapsed from reading through its CPU_XTU
                    // while SetXTU writes through a separate one. The IsCPUOC_Open test limits
                    // this to a timer started by 104.
                    if (Read_CPU_Data_Timer != null && Read_CPU_Data_Timer.Enabled && IsCPUOC_Open)
                    {
                        Read_CPU_Data_Timer.Stop();
                    }
                    // The same fixed 300 ms pause comes before every tuning call in this
                    // dispatcher.
                    Thread.Sleep(300);
                    // Runs synchronously, so the restart check below sees the state after all
                    // writes are done.
                    SetXTU();
                    DebugLog.WriteDbgLog2Outlog("cpuoc_bg, 106 Done.");

                    // Restarts only a stopped timer, and only while the front end is still open.
                    // If IsCPUOC_Open is false by now, the timer stays off.
                    if (Read_CPU_Data_Timer != null && !Read_CPU_Data_Timer.Enabled && IsCPUOC_Open)
                    {
                        Read_CPU_Data_Timer.Start();
                    }
                }
                else if (sInlog.Contains("107"))
                {
                    // 107: the power mode is read before the timer is paused. It decides inside
                    // ResetXTUInfo whether the saved, BIOS-default or control-default path runs.
                    int nCurrentPowerMode = CheckPowerMode();
                    DebugLog.WriteDbgLog2Outlog("cpuoc_bg, inLog=" + sInlog + ", nCurrentPowerMode=" + nCurrentPowerMode.ToString() + ", ResetXTUInfo");
                    // Same pause-and-resume pattern as 106, wrapped around ResetXTUInfo.
                    if (Read_CPU_Data_Timer != null && Read_CPU_Data_Timer.Enabled && IsCPUOC_Open)
                    {
                        Read_CPU_Data_Timer.Stop();
                    }
                    Thread.Sleep(300);
                    // The mode is passed through unchanged. Only the value 2 leads to the
                    // performance or BIOS-default branches.
                    ResetXTUInfo(nCurrentPowerMode);
                    DebugLog.WriteDbgLog2Outlog("cpuoc_bg, 107 Done.");

                    if (Read_CPU_Data_Timer != null && !Read_CPU_Data_Timer.Enabled && IsCPUOC_Open)
                    {
                        Read_CPU_Data_Timer.Start();
                    }
                }
                else if (sInlog.Contains("108"))
                {
                    // 108 runs the same SetXTU sequence as 106; the two codes differ only in their
                    // log text.
                    DebugLog.WriteDbgLog2Outlog("cpuoc_bg, inLog=" + sInlog + ", SetXTU From FnKey");

                    if (Read_CPU_Data_Timer != null && Read_CPU_Data_Timer.Enabled && IsCPUOC_Open)
                    {
                        Read_CPU_Data_Timer.Stop();
                    }
                    Thread.Sleep(300);
                    // Identical call to the one made for 106, so both codes leave the controls in
                    // the same state.
                    SetXTU();
                    DebugLog.WriteDbgLog2Outlog("cpuoc_bg, 108 Done.");

                    if (Read_CPU_Data_Timer != null && !Read_CPU_Data_Timer.Enabled && IsCPUOC_Open)
                    {
                        Read_CPU_Data_Timer.Start();
                    }
                }
                else if (sInlog.Contains("10a"))
                {
                    // 10a: the power mode decides whether LoadBIOSDefault also resets the three
                    // power limits, which it does for mode 2 only.
                    int nCurrentPowerMode = CheckPowerMode();
                    DebugLog.WriteDbgLog2Outlog("cpuoc_bg, inLog=" + sInlog + ", BIOS Load Default");

                    if (Read_CPU_Data_Timer != null && Read_CPU_Data_Timer.Enabled && IsCPUOC_Open)
                    {
                        Read_CPU_Data_Timer.Stop();
                    }
                    Thread.Sleep(300);
                    // Runs the BIOS-default restore for the mode read just above, whatever the
                    // saved flag at 0x20 holds.
                    LoadBIOSDefault(nCurrentPowerMode);
                    DebugLog.WriteDbgLog2Outlog("cpuoc_bg, 10a Done.");

                    if (Read_CPU_Data_Timer != null && !Read_CPU_Data_Timer.Enabled && IsCPUOC_Open)
                    {
                        Read_CPU_Data_Timer.Start();
                    }
                }
                else if (sInlog.Contains("10b"))
                {
                    // 10b applies the default ratios plus the offset stored at app setting 0xFC.
                    DebugLog.WriteDbgLog2Outlog("cpuoc_bg, inLog=" + sInlog + ", SetCPU_OC_Default_Offset");

                    if (Read_CPU_Data_Timer != null && Read_CPU_Data_Timer.Enabled && IsCPUOC_Open)
                    {
                        Read_CPU_Data_Timer.Stop();
                    }
                    Thread.Sleep(300);
                    // Besides writing the controls, this also pushes each changed ratio back to
                    // DCHU through SetCoreRatio.
                    SetCPU_OC_Default_Offset();
                    DebugLog.WriteDbgLog2Outlog("cpuoc_bg, 10b Done.");

                    if (Read_CPU_Data_Timer != null && !Read_CPU_Data_Timer.Enabled && IsCPUOC_Open)
                    {
                        Read_CPU_Data_Timer.Start();
                    }
                }
                else if (sInlog.Contains("10c"))
                {
                    // 10c resets ratios 1–10, the core voltage controls and the VR current to
                    // their defaults.
                    DebugLog.WriteDbgLog2Outlog("cpuoc_bg, inLog=" + sInlog + ", SetCPU_OC_Default_Ratio_VR_Voltage_Offset");

                    if (Read_CPU_Data_Timer != null && Read_CPU_Data_Timer.Enabled && IsCPUOC_Open)
                    {
                        Read_CPU_Data_Timer.Stop();
                    }
                    Thread.Sleep(300);
                    // Its voltage writes run even when the undervolting flag is false.
                    SetCPU_OC_Default_Ratio_VR_Voltage_Offset();
                    DebugLog.WriteDbgLog2Outlog("cpuoc_bg, 10c Done.");

                    if (Read_CPU_Data_Timer != null && !Read_CPU_Data_Timer.Enabled && IsCPUOC_Open)
                    {
                        Read_CPU_Data_Timer.Start();
                    }
                }
                else
                {
                    // Reached for any cpuoc_bg_ entry whose text has none of the known codes;
                    // nothing else happens.
                    DebugLog.WriteDbgLog2Outlog("cpuoc_bg, inLog Error, log=" + sInlog);
                }
            }
        }

        /// <summary>
        /// Runs on each timer tick. It refreshes readings through one long-lived CPU_XTU and copies
        /// five values into app settings block 0x6. The offsets are packed back to back: frequency
        /// at 0x9 (4 bytes), voltage at 0xD (0x9 + 4, 8 bytes), usage at 0x15 (0xD + 8, 1 byte),
        /// temperature at 0x16 (1 byte), and memory frequency at 0x17.
        /// </summary>
        private void ReadCPUData_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Only the first tick builds and initialises the reader; later ticks reuse it.
            if(XTUInfo_PerSecond == null)
            {
                XTUInfo_PerSecond = new CC.SystemMonitor.CPU_XTU();
                XTUInfo_PerSecond.init_xtu();
                DebugLog.WriteDbgLog2Outlog("CPUOC_BG, ReadCPUData_Elapsed, XTUInfo == null");
            }

            // The values copied below are read from myCPUData and myMemoryData after this refresh.
            XTUInfo_PerSecond.Read_XTU_INFO();

            // Frequency is written as sizeof(int), 4 bytes, starting at 0x9.
            byte[] data = BitConverter.GetBytes(XTUInfo_PerSecond.myCPUData.Current_freq_speed);
            DCHU.WriteAppSettings(0x6, 0x9, sizeof(int), data);

            // The voltage is converted to double so it always fills the 8 bytes that
            // sizeof(double) declares, ending just before 0x15.
            double voltage = Convert.ToDouble(XTUInfo_PerSecond.myCPUData.Current_voltage);
            byte[] dataVoltage = BitConverter.GetBytes(voltage);
            DCHU.WriteAppSettings(0x6, 0xD, sizeof(double), dataVoltage);

            // Only the first byte of the usage value's BitConverter encoding is sent. On a
            // little-endian machine that is the low byte, so only values 0–255 arrive intact.
            data = BitConverter.GetBytes(XTUInfo_PerSecond.myCPUData.Current_usage);
            DCHU.WriteAppSettings(0x6, 0x15, 1, data);

            // Temperature gets the same one-byte treatment at 0x16. For example, 72 becomes the
            // single byte 72, while 300 would arrive as 44 (300 − 256) on a little-endian machine.
            data = BitConverter.GetBytes(XTUInfo_PerSecond.myCPUData.Current_Temp);
            DCHU.WriteAppSettings(0x6, 0x16, 1, data);

            // Memory frequency goes last, at 0x17, using sizeof(int) bytes.
            data = BitConverter.GetBytes(XTUInfo_PerSecond.myMemoryData.current_freq_speed);
            DCHU.WriteAppSettings(0x6, 0x17, sizeof(int), data);
        }


        /// <summary>
        /// Reads WMI package 17 and keeps byte index 2 as custom_id. The returned array must hold
        /// at least three bytes, or the index throws.
        /// </summary>
        private void GetCustomId()
        {        
            byte[] array = new byte[256]; // 255 wmi array, last one byte for \0   
            // The 256-byte buffer is replaced by the array GetWMIPackage returns, so its size
            // neither limits nor pads the result.
            array = DCHU.GetWMIPackage(17);
            custom_id = array[2];
            DebugLog.WriteDbgLog2Outlog("CPUOC_BG, custom_id=" + custom_id.ToString());
        }

        /// <summary>
        /// Sets the undervolting flag from bit 6 of WMI 96, inverted. For example, 0x40 or 0x4F
        /// (bit set) gives false, while 0x00 or 0x3F (bit clear) gives true.
        /// </summary>
        private void CheckUnderVoltingController()
        {
            int Wmi96_data = 0;
            DCHU.GetDCHU_Data(96, ref Wmi96_data);
            if ((Wmi96_data & 0x00000040) == 0x00000040)
            {
                IsControlCenterControlCPUUnderVolting = false;
            }
            else
            {
                IsControlCenterControlCPUUnderVolting = true;
            }
            DebugLog.WriteDbgLog2Outlog("CPUOC_BG, IsControlCenterControlCPUUnderVolting=" + IsControlCenterControlCPUUnderVolting.ToString());
        }

        /// <summary>
        /// Writes a control and verifies it by reading back ActiveValue, with at most two retries.
        /// Trace: write 1 and sleep, then check; if equal, return. Otherwise write 2 and set_time
        /// becomes 1; check again; if equal, return. Otherwise write 3, set_time becomes 2, and the
        /// loop ends without a third check. That is up to three writes and two checks. The return
        /// value is the bool from the last Write_XTU, not whether the value matched. Callers must
        /// ensure the control exists, because a null from Find throws at ActiveValue.
        /// </summary>
        private bool DoubleCheck(UInt32 ID, decimal set_value, CC.SystemMonitor.CPU_XTU xtu)
        {
            bool ret = false;
            // Local to this method. The caller's own bRestartRequired is not updated by these
            // writes, so caller log lines that show it reflect the caller's last direct Write_XTU.
            bool bRestartRequired = false; // 0:OK, 1:be set
            int set_time = 0;  // check 3 times

            ret = xtu.Write_XTU(ID, set_value, out bRestartRequired);
            // Each write is followed by 100 ms before the read-back.
            Thread.Sleep(100);

            decimal tmp = new decimal();

            do
            {
                // The comparison is exact decimal equality, so a read-back of 45.0 matches 45, but
                // 44.99 does not match 45.
                tmp = xtu.TuningControls.Find(x => x.Id == ID).ActiveValue;
                if (tmp != set_value && set_time < 2)
                {
                    ret = xtu.Write_XTU(ID, set_value, out bRestartRequired);
                    Thread.Sleep(100);
                    set_time++;
                }
                else
                {
                    return ret;
                }
            } while (set_time < 2);

            return ret;
        }

        /// <summary>
        /// Applies the user's saved settings from DCHU and the INI file to the tuning controls. It
        /// covers the power limits, VR current, ratios 1–10 and the P0–P5 and E0–E7 ratios, then
        /// the core and graphics voltages when undervolting is enabled. An absent control is
        /// skipped with an ERROR log line. The power limits are always written; most other steps
        /// write only when ActiveValue differs from the target. Unlike the other apply methods,
        /// SetTuning.ApplyChanges is not called here.
        /// </summary>
        private void SetXTU()
        {
            string text = "";
            DebugLog.WriteDbgLog2Outlog("CPUOC_BG, SetXTU");

            decimal tmp = new decimal();
            decimal tmpOrg = new decimal();
            decimal tmpActive = new decimal();

            bool bRestartRequired = false; // 0:OK, 1:be set

            // A fresh CPU_XTU per call. init_xtu and Read_package_WMI18 are called before any
            // control lookup, in this order, as in every apply method here that reads myCPUData.
            CC.SystemMonitor.CPU_XTU xtu = new CC.SystemMonitor.CPU_XTU();
            xtu.init_xtu();
            xtu.Read_package_WMI18();
            // Power Limit 1
            if (xtu.TuningControls.Find(x => x.Id == 0x30) != null)
            {
                // PL1 takes its default from myCPUData and its target from DCHU.
                tmpOrg = System.Convert.ToDecimal(xtu.myCPUData.PL1_Default);
                tmp = System.Convert.ToDecimal(DCHU.GetPowerLimit1CurrentValue());
                // If the target equals the default, the pre-write uses default − 1 so that it
                // differs from the target. For example, default 45 and target 45 give writes of 44
                // then 45; with target 60 the writes are 45 then 60.
                if (tmpOrg == tmp)
                    tmpOrg--;

                // The pre-write's result is discarded; only DoubleCheck's result goes into
                // SetXTUReturnValue.
                xtu.Write_XTU(0x30, tmpOrg, out bRestartRequired);
                Thread.Sleep(100);
                // DoubleCheck writes the target and rereads it up to twice, so PL1 gets between
                // two and four writes in total.
                SetXTUReturnValue = DoubleCheck(0x30, tmp, xtu);
                text += "CPUOC_BG, SetXTU PL1=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, PL1 == null\r\n";
            }

            // Power Limit time
            if (xtu.TuningControls.Find(x => x.Id == 0x42) != null)
            {
                // Power limit time follows the same idea, but the substitute pre-write is 128
                // rather than default − 1.
                tmpOrg = System.Convert.ToDecimal(xtu.myCPUData.PLTime_Default);
                tmp = System.Convert.ToDecimal(DCHU.GetPowerLimitTimeValue());
                // For example, default 28 and target 28 give writes of 128 then 28. If both are
                // 128, both writes are 128 and nothing changes in between.
                if (tmpOrg == tmp)
                    tmpOrg = (decimal)128;

                xtu.Write_XTU(0x42, tmpOrg, out bRestartRequired);
                Thread.Sleep(100);
                SetXTUReturnValue = DoubleCheck(0x42, tmp, xtu);
                text += "CPUOC_BG, SetXTU PL Time=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, PL Time == null\r\n";
            }

            // Power Limit 2
            if (xtu.TuningControls.Find(x => x.Id == 0x2f) != null)
            {
                // PL2 follows the PL1 pattern: pre-write the default, or default − 1 when it
                // equals the target, then DoubleCheck the target.
                tmpOrg = System.Convert.ToDecimal(xtu.myCPUData.PL2_Default);
                tmp = System.Convert.ToDecimal(DCHU.GetPowerLimit2CurrentValue());
                if (tmpOrg == tmp)
                    tmpOrg--;

                xtu.Write_XTU(0x2f, tmpOrg, out bRestartRequired);
                Thread.Sleep(100);
                SetXTUReturnValue = DoubleCheck(0x2f, tmp, xtu);
                text += "CPUOC_BG, SetXTU PL2=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, PL2 == null\r\n";
            }

            // CPU VR 0x66
            if (xtu.TuningControls.Find(x => x.Id == 0x66) != null)
            {
                // VR_auto chooses the branch: 1 writes a fixed maximum once, 0 applies the user
                // value, and anything else is only logged.
                int VR_auto = DCHU.GetCPUVRAuto();
                text += "CPUOC_BG, SetXTU VR_auto=" + VR_auto.ToString() + "\r\n";
                if (VR_auto == 1) // 1: AUTO
                {
                    // The string parses to decimal.MaxValue. It is sent with a single Write_XTU,
                    // without DoubleCheck's read-back.
                    tmp = System.Convert.ToDecimal("79228162514264337593543950335");
                    SetXTUReturnValue = xtu.Write_XTU(0x66, tmp, out bRestartRequired);
                    Thread.Sleep(100);
                    text += "CPUOC_BG, SetXTU CPU VR Current AUTO, SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
                else if (VR_auto == 0) // 0: user define
                {
                    // For a user-defined VR, nothing is written when ActiveValue already equals
                    // the DCHU value. Otherwise VR_Default is written first, then the target
                    // through DoubleCheck.
                    tmpActive = xtu.TuningControls.Find(x => x.Id == 0x66).ActiveValue;
                    tmpOrg = System.Convert.ToDecimal(xtu.myCPUData.VR_Default);
                    tmp = System.Convert.ToDecimal(DCHU.GetCPUVRCurrentValue());
                    if(tmpActive != tmp)
                    {
                        xtu.Write_XTU(0x66, tmpOrg, out bRestartRequired);
                        Thread.Sleep(100);
                        SetXTUReturnValue = DoubleCheck(0x66, tmp, xtu);
                        text += "CPUOC_BG, SetXTU CPU VR Current Value=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                    }
                }
                else
                {
                    // This log line has no trailing line break, so the next entry in text
                    // continues on the same line.
                    text += "CPUOC_BG, SetXTU VR Auto error, VR_auto=" + VR_auto.ToString();
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, VR == null\r\n";
            }

            // Ratio 1
            if (xtu.TuningControls.Find(x => x.Id == 0x1d) != null)
            {
                // Ratio 1 is control 0x1d with its target taken from DCHU core-ratio slot 1.
                // Ratios have no pre-write step; DoubleCheck receives the target directly.
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x1d).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x1d).DefaultValue;
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(1));
                // Written only on a difference, so an already matching ratio leaves
                // SetXTUReturnValue as the previous step set it.
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x1d, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio 1=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio 1 == null\r\n";
            }

            // Ratio 2
            if (xtu.TuningControls.Find(x => x.Id == 0x1e) != null)
            {
                // Ratio 2 is control 0x1e and DCHU slot 2. The same compare-then-DoubleCheck rule
                // applies.
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x1e).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x1e).DefaultValue;
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(2));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x1e, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio 2=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio 2 == null\r\n";
            }

            // Ratio 3
            if (xtu.TuningControls.Find(x => x.Id == 0x1f) != null)
            {
                // Ratio 3 is control 0x1f and DCHU slot 3. For example, ActiveValue 45 with slot
                // value 47 writes 47, while 47 with 47 writes nothing.
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x1f).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x1f).DefaultValue;
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(3));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x1f, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio 3=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio 3 == null\r\n";
            }

            // Ratio 4
            if (xtu.TuningControls.Find(x => x.Id == 0x20) != null)
            {
                // Ratio 4 is control 0x20 and DCHU slot 4, the last of the four consecutive
                // control IDs.
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x20).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x20).DefaultValue;
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(4));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x20, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio 4=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio 4 == null\r\n";
            }

            // Ratio 5 0x2a
            if (xtu.TuningControls.Find(x => x.Id == 0x2a) != null)
            {
                // Slot numbers run 1–10, but the control IDs jump: 0x1d–0x20 for slots 1–4,
                // 0x2a–0x2b for 5–6, 0x60–0x61 for 7–8, and 0x6b–0x6c for 9–10.
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x2a).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x2a).DefaultValue;
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(5));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x2a, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio 5=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio 5 == null\r\n";
            }

            // Ratio 6 0x2b
            if (xtu.TuningControls.Find(x => x.Id == 0x2b) != null)
            {
                // Ratio 6 is control 0x2b and DCHU slot 6.
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x2b).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x2b).DefaultValue;
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(6));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x2b, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio 6=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio 6 == null\r\n";
            }

            // Ratio 7 0x60
            if (xtu.TuningControls.Find(x => x.Id == 0x60) != null)
            {
                // Ratio 7 is control 0x60 and DCHU slot 7.
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x60).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x60).DefaultValue;
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(7));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x60, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio 7=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio 7 == null\r\n";
            }

            // Ratio 8 0x61
            if (xtu.TuningControls.Find(x => x.Id == 0x61) != null)
            {
                // Ratio 8 is control 0x61 and DCHU slot 8.
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x61).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x61).DefaultValue;
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(8));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x61, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio 8=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio 8 == null\r\n";
            }

            // Ratio 9 0x6b
            if (xtu.TuningControls.Find(x => x.Id == 0x6b) != null)
            {
                // Ratio 9 is control 0x6b and DCHU slot 9.
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x6b).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x6b).DefaultValue;
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(9));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x6b, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio 9=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio 9 == null\r\n";
            }

            // Ratio 10 0x6c
            if (xtu.TuningControls.Find(x => x.Id == 0x6c) != null)
            {
                // Ratio 10 is control 0x6c and DCHU slot 10, the last slot read from DCHU; the
                // ratios after it come from the INI file.
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x6c).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x6c).DefaultValue;
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(10));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x6c, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio 10=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio 10 == null\r\n";
            }

            // Ratio P0 0x74
            if (xtu.TuningControls.Find(x => x.Id == 0x74) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x74).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x74).DefaultValue;
                // P0 takes its target from the INI, not DCHU. The key is CPU_Core_id plus the
                // control ID in decimal, so 0x74 reads CPU_Core_id116. The value must be
                // convertible by Convert.ToDecimal.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id116"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x74, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio P0=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio P0 == null\r\n";
            }

            // Ratio P1 0x75
            if (xtu.TuningControls.Find(x => x.Id == 0x75) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x75).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x75).DefaultValue;
                // P1 is 0x75, which is 117 in decimal, hence the key CPU_Core_id117.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id117"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x75, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio P1=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio P1 == null\r\n";
            }

            // Ratio P2 0x76
            if (xtu.TuningControls.Find(x => x.Id == 0x76) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x76).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x76).DefaultValue;
                // P2 is 0x76, or 118.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id118"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x76, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio P2=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio P2 == null\r\n";
            }

            // Ratio P3 0x77
            if (xtu.TuningControls.Find(x => x.Id == 0x77) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x77).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x77).DefaultValue;
                // P3 is 0x77, or 119.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id119"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x77, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio P3=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio P3 == null\r\n";
            }

            // Ratio P4 0x78
            if (xtu.TuningControls.Find(x => x.Id == 0x78) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x78).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x78).DefaultValue;
                // P4 is 0x78, or 120.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id120"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x78, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio P4=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio P4 == null\r\n";
            }

            // Ratio P5 0x79
            if (xtu.TuningControls.Find(x => x.Id == 0x79) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x79).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x79).DefaultValue;
                // P5 is 0x79, or 121, the last of the P keys.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id121"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x79, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio P5=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio P5 == null\r\n";
            }

            // Ratio E0 0x5dc
            if (xtu.TuningControls.Find(x => x.Id == 0x5dc) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x5dc).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5dc).DefaultValue;
                // E-ratio keys follow the same rule. 0x5dc is 1500, so E0 reads CPU_Core_id1500
                // and each later E ratio adds one.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id1500"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x5dc, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio E0=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio E0 == null\r\n";
            }

            // Ratio E1 0x5dd
            if (xtu.TuningControls.Find(x => x.Id == 0x5dd) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x5dd).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5dd).DefaultValue;
                // E1 is 0x5dd, or 1501.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id1501"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x5dd, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio E1=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio E1 == null\r\n";
            }

            // Ratio E2 0x5de
            if (xtu.TuningControls.Find(x => x.Id == 0x5de) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x5de).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5de).DefaultValue;
                // E2 is 0x5de, or 1502.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id1502"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x5de, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio E2=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio E2 == null\r\n";
            }

            // Ratio E3 0x5df
            if (xtu.TuningControls.Find(x => x.Id == 0x5df) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x5df).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5df).DefaultValue;
                // E3 is 0x5df, or 1503.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id1503"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x5df, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio E3=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio E3 == null\r\n";
            }

            // Ratio E4 0x5e0
            if (xtu.TuningControls.Find(x => x.Id == 0x5e0) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x5e0).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5e0).DefaultValue;
                // E4 is 0x5e0, or 1504.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id1504"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x5e0, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio E4=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio E4 == null\r\n";
            }

            // Ratio E5 0x5e1
            if (xtu.TuningControls.Find(x => x.Id == 0x5e1) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x5e1).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5e1).DefaultValue;
                // E5 is 0x5e1, or 1505.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id1505"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x5e1, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio E5=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio E5 == null\r\n";
            }

            // Ratio E6 0x5e2
            if (xtu.TuningControls.Find(x => x.Id == 0x5e2) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x5e2).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5e2).DefaultValue;
                // E6 is 0x5e2, or 1506.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id1506"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x5e2, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio E6=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio E6 == null\r\n";
            }

            // Ratio E7 0x5e3
            if (xtu.TuningControls.Find(x => x.Id == 0x5e3) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x5e3).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5e3).DefaultValue;
                // E7 is 0x5e3, or 1507, the last ratio this method handles.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id1507"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x5e3, tmp, xtu);
                    text += "CPUOC_BG, SetXTU Ratio E7=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTU ERROR, Ratio E7 == null\r\n";
            }

            // CPU core voltage
            if (IsControlCenterControlCPUUnderVolting) // check WMI96[6]
            {
                // voltage_mode is only logged; none of the steps below depend on it.
                int voltage_mode = DCHU.GetCPUVoltageMode();
                text += "CPUOC_BG, SetXTU voltage_mode=" + voltage_mode.ToString() + ",   1:Adaptive   0:Override\r\n";

                if (xtu.TuningControls.Find(x => x.Id == 0x22) != null)
                {
                    tmpActive = xtu.TuningControls.Find(x => x.Id == 0x22).ActiveValue;
                    // For the core voltage offset (0x22), a difference causes
                    // default_voltage_offset to be written first, then the DCHU target through
                    // DoubleCheck.
                    tmpOrg = System.Convert.ToDecimal(xtu.myCPUData.default_voltage_offset);
                    tmp = System.Convert.ToDecimal(DCHU.GetCPUVoltageOffset());
                    if (tmpActive != tmp)
                    {
                        xtu.Write_XTU(0x22, tmpOrg, out bRestartRequired);
                        Thread.Sleep(100);
                        SetXTUReturnValue = DoubleCheck(0x22, tmp, xtu);
                        text += "CPUOC_BG, SetXTU CPU Core Voltage and Cache voltage offset Value=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                    }
                }
                else
                {
                    text += "CPUOC_BG, SetXTU CPU Core voltage and Cache voltage Offset ERROR\r\n";
                    // This inner test repeats the outer one, so in this else branch it is always
                    // true and both lines are logged.
                    if (xtu.TuningControls.Find(x => x.Id == 0x22) == null)
                    {
                        text += "CPUOC_BG, SetXTU XTU 0x22 == null\r\n";
                    }

                }

                if (xtu.TuningControls.Find(x => x.Id == 0x2) != null)
                {
                    tmpActive = xtu.TuningControls.Find(x => x.Id == 0x2).ActiveValue;
                    // Override voltage (0x02) uses the same default-then-target sequence, with
                    // default_Voltage_override and the DCHU override value.
                    tmpOrg = System.Convert.ToDecimal(xtu.myCPUData.default_Voltage_override);
                    tmp = System.Convert.ToDecimal(DCHU.GetOverrideVoltageValue());
                    if (tmpActive != tmp)
                    {
                        xtu.Write_XTU(0x02, tmpOrg, out bRestartRequired);
                        Thread.Sleep(100);
                        SetXTUReturnValue = DoubleCheck(0x02, tmp, xtu);
                        text += "CPUOC_BG, SetXTU Override Voltage Value=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                    }
                }
                else
                {
                    text += "CPUOC_BG, SetXTU CPU Override voltage ERROR\r\n";
                    if (xtu.TuningControls.Find(x => x.Id == 0x02) == null)
                    {
                        text += "CPUOC_BG, SetXTU XTU 0x02 == null\r\n";
                    }
                }

                // The graphics voltage step applies only when custom_id is 1 (Customer.Jalrevan5).
                // It needs controls 0x53 and 0x64 present; 0x64 is only tested for presence.
                if (custom_id == (byte)Customer.Jalrevan5)
                {
                    if (xtu.TuningControls.Find(x => x.Id == 0x53) != null && xtu.TuningControls.Find(x => x.Id == 0x64) != null)
                    {
                        // 0x51 is set to 0 each time this block runs, before the 0x53 offset is
                        // compared.
                        SetXTUReturnValue = xtu.Write_XTU(0x51, 0, out bRestartRequired);
                        text += "CPUOC_BG, LoadBIOSDefault CPU Graphics Core and Graphics Media Voltage 0x51, SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                        tmpActive = xtu.TuningControls.Find(x => x.Id == 0x53).ActiveValue; // CurrentValue
                        // The 0x53 pre-write uses default_voltage_GT_offset, following the same
                        // default-then-target pattern as the core voltage.
                        tmpOrg = System.Convert.ToDecimal(xtu.myCPUData.default_voltage_GT_offset); // Def Value
                        tmp = System.Convert.ToDecimal(DCHU.GetGraphicsVoltage());
                        if (tmpActive != tmp)
                        {
                            xtu.Write_XTU(0x53, tmpOrg, out bRestartRequired);
                            Thread.Sleep(100);
                            SetXTUReturnValue = DoubleCheck(0x53, tmp, xtu);
                            text += "CPUOC_BG, SetXTU CPU Graphics and Graphics Media Voltage Offset=" + tmp.ToString() + ", custom_id=" + custom_id.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                        }
                    }
                    else
                    {
                        text += "CPUOC_BG, SetXTU Graphics Core and Graphics Media ERROR\r\n";
                        if (xtu.TuningControls.Find(x => x.Id == 0x53) == null)
                        {
                            text += "CPUOC_BG, SetXTU XTU 0x53 == null\r\n";
                        }
                        if (xtu.TuningControls.Find(x => x.Id == 0x64) == null)
                        {
                            text += "CPUOC_BG, SetXTU XTU 0x64 == null\r\n";
                        }
                    }
                }
            }


            // All collected lines go to the debug log in a single call.
            DebugLog.WriteDbgLog2Outlog(text);
            // Only the local reference is dropped; the next call builds a new instance.
            xtu = null;
        }
        /// <summary>
        /// Chooses the restore path for a 107 entry. Power mode 2 with the saved flag at app
        /// setting 0x20 equal to 1 replays the saved values. Mode 2 without that flag restores BIOS
        /// defaults, including the power limits. Every other mode restores the controls' own
        /// defaults through SetXTUFromXTU_Default.
        /// </summary>
        private void ResetXTUInfo(int nPowerMode)
        {
            if(nPowerMode == 2) // performance
            {
                // A 4-byte buffer receives one byte in its first slot and the other three stay 0.
                // On a little-endian machine ToInt32 therefore returns the byte's value: byte 1
                // reads as 1, and byte 0xFF reads as 255.
                byte[] isSaved_data = new byte[4];
                DCHU.ReadAppSettings(0x6, 0x20, 1, ref isSaved_data[0]);
                int iIsSaved = BitConverter.ToInt32(isSaved_data, 0);
                if (iIsSaved == 1)
                {
                    DebugLog.WriteDbgLog2Outlog("CPUOC_BG, nPowerMode == 2(Performance), IsSaved == 1");
                    // Only the exact value 1 takes this path; 0, 2 or 255 all fall to the
                    // BIOS-default branch.
                    SetXTUFromInsydeBuffer_Performance();
                }
                else
                {
                    DebugLog.WriteDbgLog2Outlog("CPUOC_BG, nPowerMode == 2(Performance), IsSaved != 1");
                    LoadBIOSDefault(nPowerMode);
                }
            }
            else
            {
                // All non-2 modes, including 0 and any unexpected value, land here.
                SetXTUFromXTU_Default();
            }
        }
        /// <summary>
        /// Reads one byte from app setting id 1, offset 1, and returns it as the power mode, so the
        /// result is always 0–255. The −1 start value is always overwritten, and ReadAppSettings'
        /// return code is not checked. Mode 2 is the only value any caller here tests.
        /// </summary>
        private int CheckPowerMode()
        {
            int PowerMode = -1;
            int value_type = 0x1;
            byte[] pwmotorA = new byte[value_type];
            int oemInx = 0x1;
            int id = 0x1;
            int ret = DCHU.ReadAppSettings(id, oemInx, value_type, ref pwmotorA[0]);
            PowerMode = pwmotorA[0];
            return PowerMode;
        }

        /// <summary>
        /// Performance-mode counterpart of SetXTU, taking targets from the same DCHU getters and
        /// INI keys. It differs in three ways: the VR AUTO write goes through DoubleCheck, the core
        /// and override voltage steps call DoubleCheck without pre-writing their defaults, and it
        /// ends with SetTuning.ApplyChanges(false).
        /// </summary>
        private void SetXTUFromInsydeBuffer_Performance()
        {
            string text = "";

            decimal tmp = new decimal();
            decimal tmpOrg = new decimal();
            decimal tmpActive = new decimal();

            bool bRestartRequired = false; // 0:OK, 1:be set

            CC.SystemMonitor.CPU_XTU xtu = new CC.SystemMonitor.CPU_XTU();
            xtu.init_xtu();
            xtu.Read_package_WMI18();
            // Power Limit 1
            if (xtu.TuningControls.Find(x => x.Id == 0x30) != null)
            {
                // Same PL1 sequence as SetXTU. For example, default 35 and DCHU value 35 give
                // writes of 34 then 35.
                tmpOrg = System.Convert.ToDecimal(xtu.myCPUData.PL1_Default);
                tmp = System.Convert.ToDecimal(DCHU.GetPowerLimit1CurrentValue());
                if (tmpOrg == tmp) tmpOrg--; // first init, acpi return the same value as inModePLx
                xtu.Write_XTU(0x30, tmpOrg, out bRestartRequired);
                Thread.Sleep(100);
                SetXTUReturnValue = DoubleCheck(0x30, tmp, xtu);
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance PL1=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, PL1 == null\r\n";
            }

            // Power Limit time
            if (xtu.TuningControls.Find(x => x.Id == 0x42) != null)
            {
                // A default equal to the target triggers a pre-write of 128, as in SetXTU.
                tmpOrg = System.Convert.ToDecimal(xtu.myCPUData.PLTime_Default);
                tmp = System.Convert.ToDecimal(DCHU.GetPowerLimitTimeValue());
                if (tmpOrg == tmp)
                    tmpOrg = (decimal)128;
                xtu.Write_XTU(0x42, tmpOrg, out bRestartRequired);
                Thread.Sleep(100);
                SetXTUReturnValue = DoubleCheck(0x42, tmp, xtu);
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance PL Time=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, PL Time == null\r\n";
            }

            // Power Limit 2
            if (xtu.TuningControls.Find(x => x.Id == 0x2f) != null)
            {
                // PL2 is pre-written with its default, or default − 1 when it equals the target,
                // before DoubleCheck.
                tmpOrg = System.Convert.ToDecimal(xtu.myCPUData.PL2_Default);
                tmp = System.Convert.ToDecimal(DCHU.GetPowerLimit2CurrentValue());
                if (tmpOrg == tmp) tmpOrg--; // first init, acpi return the same value as inModePLx
                xtu.Write_XTU(0x2f, tmpOrg, out bRestartRequired);
                Thread.Sleep(100);
                SetXTUReturnValue = DoubleCheck(0x2f, tmp, xtu);
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance PL2=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, PL2 == null\r\n";
            }

            // CPU VR 0x66
            if (xtu.TuningControls.Find(x => x.Id == 0x66) != null)
            {
                // The same three-way VR_auto branch as in SetXTU.
                int VR_auto = DCHU.GetCPUVRAuto();
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance VR_auto=" + VR_auto.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                if (VR_auto == 1) // 1: AUTO
                {
                    tmp = System.Convert.ToDecimal("79228162514264337593543950335");
                    // decimal.MaxValue goes through DoubleCheck here, so it can be written up to
                    // three times if ActiveValue does not read back equal.
                    SetXTUReturnValue = DoubleCheck(0x66, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance CPU VR Current AUTO, SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
                else if (VR_auto == 0) // 0: user define
                {
                    // A user-defined VR writes VR_Default and then the DCHU value, only when
                    // ActiveValue differs from that value.
                    tmpActive = xtu.TuningControls.Find(x => x.Id == 0x66).ActiveValue;
                    tmpOrg = System.Convert.ToDecimal(xtu.myCPUData.VR_Default);
                    tmp = System.Convert.ToDecimal(DCHU.GetCPUVRCurrentValue());
                    if (tmpActive != tmp)
                    {
                        xtu.Write_XTU(0x66, tmpOrg, out bRestartRequired);
                        Thread.Sleep(100);
                        SetXTUReturnValue = DoubleCheck(0x66, tmp, xtu);
                        text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance CPU VR Current Value=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                    }
                }
                else
                {
                    // Like the same line in SetXTU, this one lacks a trailing line break.
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance VR Auto error, VR_auto=" + VR_auto.ToString();
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, CPU VR == null\r\n";
            }

            // Ratio 1
            if (xtu.TuningControls.Find(x => x.Id == 0x1d) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x1d).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x1d).DefaultValue;
                // The ratio targets come from DCHU slots 1–10, using the same slot-to-ID pairing
                // as SetXTU.
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(1));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x1d, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio 1=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, CPU Ratio 1 == null\r\n";
            }

            // Ratio 2
            if (xtu.TuningControls.Find(x => x.Id == 0x1e) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x1e).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x1e).DefaultValue;
                // Slot 2 pairs with 0x1e.
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(2));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x1e, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio 2=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, CPU Ratio 2 == null\r\n";
            }

            // Ratio 3
            if (xtu.TuningControls.Find(x => x.Id == 0x1f) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x1f).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x1f).DefaultValue;
                // Slot 3 pairs with 0x1f.
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(3));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x1f, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio 3=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, CPU Ratio 3 == null\r\n";
            }

            // Ratio 4
            if (xtu.TuningControls.Find(x => x.Id == 0x20) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x20).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x20).DefaultValue;
                // Slot 4 pairs with 0x20.
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(4));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x20, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio 4=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, CPU Ratio 4 == null\r\n";
            }

            // Ratio 5 0x2a
            if (xtu.TuningControls.Find(x => x.Id == 0x2a) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x2a).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x2a).DefaultValue;
                // Slot 5 pairs with 0x2a.
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(5));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x2a, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio 5=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, CPU Ratio 5 == null\r\n";
            }

            // Ratio 6 0x2b
            if (xtu.TuningControls.Find(x => x.Id == 0x2b) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x2b).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x2b).DefaultValue;
                // Slot 6 pairs with 0x2b.
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(6));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x2b, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio 6=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, CPU Ratio 6 == null\r\n";
            }

            // Ratio 7 0x60
            if (xtu.TuningControls.Find(x => x.Id == 0x60) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x60).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x60).DefaultValue;
                // Slot 7 pairs with 0x60.
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(7));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x60, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio 7=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, CPU Ratio 7 == null\r\n";
            }

            // Ratio 8 0x61
            if (xtu.TuningControls.Find(x => x.Id == 0x61) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x61).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x61).DefaultValue;
                // Slot 8 pairs with 0x61.
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(8));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x61, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio 8=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, CPU Ratio 8 == null\r\n";
            }

            // Ratio 9 0x6b
            if (xtu.TuningControls.Find(x => x.Id == 0x6b) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x6b).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x6b).DefaultValue;
                // Slot 9 pairs with 0x6b.
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(9));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x6b, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio 9=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, CPU Ratio 9 == null\r\n";
            }

            // Ratio 10 0x6c
            if (xtu.TuningControls.Find(x => x.Id == 0x6c) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x6c).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x6c).DefaultValue;
                // Slot 10 pairs with 0x6c.
                tmp = System.Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(10));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x6c, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio 10=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, CPU Ratio 10 == null\r\n";
            }

            // Ratio P0 0x74
            if (xtu.TuningControls.Find(x => x.Id == 0x74) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x74).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x74).DefaultValue;
                // The P and E ratio targets come from the same CURRENT_RATIO keys as in SetXTU,
                // named by the control ID in decimal (0x74 → 116).
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id116"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x74, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio P0=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, Ratio P0 == null\r\n";
            }

            // Ratio P1 0x75
            if (xtu.TuningControls.Find(x => x.Id == 0x75) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x75).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x75).DefaultValue;
                // 0x75 → CPU_Core_id117.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id117"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x75, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio P1=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, Ratio P1 == null\r\n";
            }

            // Ratio P2 0x76
            if (xtu.TuningControls.Find(x => x.Id == 0x76) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x76).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x76).DefaultValue;
                // 0x76 → CPU_Core_id118.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id118"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x76, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio P2=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, Ratio P2 == null\r\n";
            }

            // Ratio P3 0x77
            if (xtu.TuningControls.Find(x => x.Id == 0x77) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x77).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x77).DefaultValue;
                // 0x77 → CPU_Core_id119.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id119"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x77, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio P3=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, Ratio P3 == null\r\n";
            }

            // Ratio P4 0x78
            if (xtu.TuningControls.Find(x => x.Id == 0x78) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x78).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x78).DefaultValue;
                // 0x78 → CPU_Core_id120.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id120"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x78, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio P4=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, Ratio P4 == null\r\n";
            }

            // Ratio P5 0x79
            if (xtu.TuningControls.Find(x => x.Id == 0x79) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x79).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x79).DefaultValue;
                // 0x79 → CPU_Core_id121.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id121"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x79, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio P5=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, Ratio P5 == null\r\n";
            }

            // Ratio E0 0x5dc
            if (xtu.TuningControls.Find(x => x.Id == 0x5dc) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x5dc).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5dc).DefaultValue;
                // 0x5dc → CPU_Core_id1500; the E keys continue up to 1507.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id1500"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x5dc, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio E0=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, Ratio E0 == null\r\n";
            }

            // Ratio E1 0x5dd
            if (xtu.TuningControls.Find(x => x.Id == 0x5dd) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x5dd).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5dd).DefaultValue;
                // 0x5dd → CPU_Core_id1501.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id1501"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x5dd, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio E1=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, Ratio E1 == null\r\n";
            }

            // Ratio E2 0x5de
            if (xtu.TuningControls.Find(x => x.Id == 0x5de) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x5de).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5de).DefaultValue;
                // 0x5de → CPU_Core_id1502.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id1502"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x5de, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio E2=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, Ratio E2 == null\r\n";
            }

            // Ratio E3 0x5df
            if (xtu.TuningControls.Find(x => x.Id == 0x5df) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x5df).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5df).DefaultValue;
                // 0x5df → CPU_Core_id1503.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id1503"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x5df, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio E3=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, Ratio E3 == null\r\n";
            }

            // Ratio E4 0x5e0
            if (xtu.TuningControls.Find(x => x.Id == 0x5e0) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x5e0).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5e0).DefaultValue;
                // 0x5e0 → CPU_Core_id1504.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id1504"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x5e0, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio E4=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, Ratio E4 == null\r\n";
            }

            // Ratio E5 0x5e1
            if (xtu.TuningControls.Find(x => x.Id == 0x5e1) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x5e1).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5e1).DefaultValue;
                // 0x5e1 → CPU_Core_id1505.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id1505"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x5e1, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio E5=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, Ratio E5 == null\r\n";
            }

            // Ratio E6 0x5e2
            if (xtu.TuningControls.Find(x => x.Id == 0x5e2) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x5e2).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5e2).DefaultValue;
                // 0x5e2 → CPU_Core_id1506.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id1506"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x5e2, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Ratio E6=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, Ratio E6 == null\r\n";
            }

            // Ratio E7 0x5e3
            if (xtu.TuningControls.Find(x => x.Id == 0x5e3) != null)
            {
                tmpActive = xtu.TuningControls.Find(x => x.Id == 0x5e3).ActiveValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5e3).DefaultValue;
                // 0x5e3 → CPU_Core_id1507.
                tmp = System.Convert.ToDecimal(m_ini.Read("CURRENT_RATIO", "CPU_Core_id1507"));
                if (tmpActive != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x5e3, tmp, xtu);
                    text += "CPUOC_BG, SetSetXTUFromInsydeBuffer_PerformanceXTU Ratio E7=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ERROR, Ratio E7 == null\r\n";
            }

            // The same flag that guards SetXTU's voltage steps; it is set once from WMI 96 at
            // startup.
            if (IsControlCenterControlCPUUnderVolting)
            {
                // The mode is logged for diagnosis only.
                int voltage_mode = DCHU.GetCPUVoltageMode();
                text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance voltage_mode=" + voltage_mode.ToString() + ", 1:Adaptive 0:Override\r\n";

                // CPU core voltage
                if (xtu.TuningControls.Find(x => x.Id == 0x22) != null)
                {
                    tmpActive = xtu.TuningControls.Find(x => x.Id == 0x22).ActiveValue;
                    tmpOrg = System.Convert.ToDecimal(xtu.myCPUData.default_voltage_offset);
                    // Here DoubleCheck writes the DCHU target directly, with no default written
                    // first as SetXTU does. default_voltage_offset is read into tmpOrg but not
                    // written.
                    tmp = System.Convert.ToDecimal(DCHU.GetCPUVoltageOffset());
                    if (tmpActive != tmp)
                    {
                        SetXTUReturnValue = DoubleCheck(0x22, tmp, xtu);
                        text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance CPU Core Voltage and Cache voltage offset Value=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                    }
                }
                else
                {
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance CPU Core voltage and Cache voltage Offset ERROR\r\n";
                    if (xtu.TuningControls.Find(x => x.Id == 0x22) == null)
                    {
                        text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance XTU 0x22 == null\r\n";
                    }

                }

                if (xtu.TuningControls.Find(x => x.Id == 0x2) != null)
                {
                    tmpActive = xtu.TuningControls.Find(x => x.Id == 0x2).ActiveValue;
                    tmpOrg = System.Convert.ToDecimal(xtu.myCPUData.default_Voltage_override);
                    // Override voltage likewise goes straight to DoubleCheck with the DCHU value
                    // whenever ActiveValue differs.
                    tmp = System.Convert.ToDecimal(DCHU.GetOverrideVoltageValue());
                    if (tmpActive != tmp)
                    {
                        SetXTUReturnValue = DoubleCheck(0x02, tmp, xtu);
                        text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Override Voltage Value=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                    }
                }
                else
                {
                    text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance CPU Override voltage ERROR\r\n";
                    if (xtu.TuningControls.Find(x => x.Id == 0x02) == null)
                    {
                        text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance XTU 0x02 == null\r\n";
                    }
                }

                // Graphics voltage is handled only for custom_id 1, and only when both 0x53 and
                // 0x64 exist.
                if (custom_id == (byte)Customer.Jalrevan5)
                {
                    if (xtu.TuningControls.Find(x => x.Id == 0x53) != null && xtu.TuningControls.Find(x => x.Id == 0x64) != null)
                    {
                        SetXTUReturnValue = xtu.Write_XTU(0x51, 0, out bRestartRequired); // CPU graphics core and graphics media voltage default value for BIOS define
                        text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance CPU Graphics Core and Graphics Media Voltage 0x51, SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                        tmpActive = xtu.TuningControls.Find(x => x.Id == 0x53).ActiveValue;
                        tmpOrg = System.Convert.ToDecimal(xtu.myCPUData.default_voltage_GT_offset);
                        // Unlike the core voltages in this method, 0x53 still gets its default
                        // written before the DoubleCheck of the DCHU value.
                        tmp = System.Convert.ToDecimal(DCHU.GetGraphicsVoltage());
                        if (tmpActive != tmp)
                        {
                            xtu.Write_XTU(0x53, tmpOrg, out bRestartRequired);
                            Thread.Sleep(100);
                            SetXTUReturnValue = DoubleCheck(0x53, tmp, xtu);
                            text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance CPU Graphics and Graphics Media Voltage Offset=" + tmp.ToString() + ", custom_id=" + custom_id.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                        }
                    }
                    else
                    {
                        text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance Graphics Core and Graphics Media ERROR \r\n";
                        if (xtu.TuningControls.Find(x => x.Id == 0x53) == null)
                        {
                            text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance 0x53 == null\r\n";
                        }
                        if (xtu.TuningControls.Find(x => x.Id == 0x64) == null)
                        {
                            text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance 0x64 == null\r\n";
                        }
                    }
                }
            }


            // ApplyChanges(false) is called once after all steps, whatever the earlier results
            // were; its bool is logged.
            bool ret = xtu.SetTuning.ApplyChanges(false);
            text += "CPUOC_BG, SetXTUFromInsydeBuffer_Performance ApplyChanges=" + ret.ToString() + "\r\n";

            DebugLog.WriteDbgLog2Outlog(text);
            xtu = null;
        }

        /// <summary>
        /// Restores BIOS-side defaults taken from myCPUData and the controls' DefaultValue. Power
        /// limits are reset only for power mode 2. VR, ratios and the P/E ratios are reset in every
        /// mode, and the voltage steps run only when undervolting is enabled. Unlike SetXTU, no
        /// target here comes from DCHU or the INI file.
        /// </summary>
        private void LoadBIOSDefault(int nPowerMode)
        {
            string text = "";

            decimal tmp = new decimal();
            decimal tmpOrg = new decimal();

            bool bRestartRequired = false; // 0:OK, 1:be set

            CC.SystemMonitor.CPU_XTU xtu = new CC.SystemMonitor.CPU_XTU();
            xtu.init_xtu();
            xtu.Read_package_WMI18();
            if (nPowerMode == 2) // IsCheckerPerformance is ok
            {
                // Power Limit 1
                if (xtu.TuningControls.Find(x => x.Id == 0x30) != null)
                {
                    tmp = System.Convert.ToDecimal(xtu.myCPUData.PL1_Default);
                    // PL1 always writes default − 1 before the default, for example 44 then 45.
                    // The last write therefore changes the value even when the control already
                    // held the default.
                    SetXTUReturnValue = xtu.Write_XTU(0x30, tmp - (decimal)1, out bRestartRequired);
                    Thread.Sleep(100);
                    SetXTUReturnValue = DoubleCheck(0x30, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault PL1=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
                else
                {
                    text += "CPUOC_BG, LoadBIOSDefault PL1 = null\r\n";
                }

                // Power Limit time
                if (xtu.TuningControls.Find(x => x.Id == 0x42) != null)
                {
                    tmp = System.Convert.ToDecimal(xtu.myCPUData.PLTime_Default);
                    // PL time always pre-writes 128, then the default. If the default is itself
                    // 128, both writes are the same.
                    SetXTUReturnValue = xtu.Write_XTU(0x42, (decimal)128, out bRestartRequired);
                    Thread.Sleep(100);
                    SetXTUReturnValue = DoubleCheck(0x42, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault PL Time=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
                else
                {
                    text += "CPUOC_BG, LoadBIOSDefault PL Time = null\r\n";
                }

                // Power Limit 2
                if (xtu.TuningControls.Find(x => x.Id == 0x2f) != null)
                {
                    tmp = System.Convert.ToDecimal(xtu.myCPUData.PL2_Default);
                    // PL2 uses the same default − 1 then default pair as PL1.
                    SetXTUReturnValue = xtu.Write_XTU(0x2f, tmp - (decimal)1, out bRestartRequired);
                    Thread.Sleep(100);
                    SetXTUReturnValue = DoubleCheck(0x2f, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault PL2=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
                else
                {
                    text += "CPUOC_BG, LoadBIOSDefault PL2 = null\r\n";
                }
            }


            // CPU VR 0x66
            if (xtu.TuningControls.Find(x => x.Id == 0x66) != null)
            {
                // VR is touched only when ActiveValue differs from VR_Default. In that case
                // default − 1 is written before the default, for example 99 then 100.
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x66).ActiveValue;
                tmp = System.Convert.ToDecimal(xtu.myCPUData.VR_Default);

                if (tmpOrg != tmp)
                {
                    SetXTUReturnValue = xtu.Write_XTU(0x66, tmp - (decimal)1, out bRestartRequired);
                    Thread.Sleep(100);
                    SetXTUReturnValue = DoubleCheck(0x66, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault CPU VR Current Value=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault CPU VR = null\r\n";
            }

            if (IsControlCenterControlCPUUnderVolting)
            {
                // Both 0x22 and 0x02 must exist. 0x02 is then set to 0 every time, and 0x22 is
                // reset to default_voltage_offset only when it differs.
                if (xtu.TuningControls.Find(x => x.Id == 0x22) != null && xtu.TuningControls.Find(x => x.Id == 0x02) != null)
                {
                    SetXTUReturnValue = xtu.Write_XTU(0x02, 0, out bRestartRequired); // CPU core voltage default value for testing
                    text += "CPUOC_BG, LoadBIOSDefault CPU Core voltage and Cache Voltage 0x02, SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                    tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x22).ActiveValue;
                    tmp = System.Convert.ToDecimal(xtu.myCPUData.default_voltage_offset);
                    if (tmp != tmpOrg)
                    {
                        SetXTUReturnValue = DoubleCheck(0x22, tmp, xtu);
                        text += "CPUOC_BG, LoadBIOSDefault CPU Core voltage and Cache Voltage Value=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                    }
                }
                else
                {
                    if (xtu.TuningControls.Find(x => x.Id == 0x02) == null)
                    {
                        text += "CPUOC_BG, LoadBIOSDefault XTU 0x02 = null\r\n";
                    }
                    if (xtu.TuningControls.Find(x => x.Id == 0x22) == null)
                    {
                        text += "CPUOC_BG, LoadBIOSDefault XTU 0x22 = null\r\n";
                    }
                }

                // For custom_id 1, 0x51 is zeroed and 0x53 is reset to default_voltage_GT_offset
                // when it differs. Both 0x53 and 0x64 must be present.
                if (custom_id == (byte)Customer.Jalrevan5)
                {
                    if (xtu.TuningControls.Find(x => x.Id == 0x53) != null && xtu.TuningControls.Find(x => x.Id == 0x64) != null)
                    {
                        SetXTUReturnValue = xtu.Write_XTU(0x51, 0, out bRestartRequired); // CPU graphics core and graphics media voltage default value for testing
                        text += "CPUOC_BG, LoadBIOSDefault CPU Graphics Core and Graphics Media Voltage 0x51, SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                        tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x53).ActiveValue;
                        tmp = System.Convert.ToDecimal(xtu.myCPUData.default_voltage_GT_offset);
                        if (tmp != tmpOrg)
                        {
                            SetXTUReturnValue = DoubleCheck(0x53, tmp, xtu);
                            text += "CPUOC_BG, LoadBIOSDefault CPU Graphics Core and Graphics Media Voltage Value=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                        }
                    }
                    else
                    {
                        if (xtu.TuningControls.Find(x => x.Id == 0x53) == null)
                        {
                            text += "CPUOC_BG, LoadBIOSDefault XTU 0x53 = null\r\n";
                        }
                        if (xtu.TuningControls.Find(x => x.Id == 0x64) == null)
                        {
                            text += "CPUOC_BG, LoadBIOSDefault XTU 0x64 = null\r\n";
                        }
                    }
                }
            }

            // Ratio 1
            if (xtu.TuningControls.Find(x => x.Id == 0x1d) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x1d).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x1d).DefaultValue;
                // A non-zero default_Ratio1 from myCPUData overrides the control's DefaultValue,
                // and 0 means keep DefaultValue. For example, DefaultValue 42 with default_Ratio1
                // 0 targets 42; with default_Ratio1 46 it targets 46.
                if (xtu.myCPUData.default_Ratio1 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio1;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x1d, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio 1=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio 1 == null\r\n";
            }

            // Ratio 2
            if (xtu.TuningControls.Find(x => x.Id == 0x1e) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x1e).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x1e).DefaultValue;
                // The same override rule applies to every ratio from 1 to 10 in this method.
                if (xtu.myCPUData.default_Ratio2 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio2;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x1e, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio 2=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio 2 == null\r\n";
            }

            // Ratio 3
            if (xtu.TuningControls.Find(x => x.Id == 0x1f) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x1f).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x1f).DefaultValue;
                // Ratio 3 compares ActiveValue with the resolved target and skips the write when
                // they match.
                if (xtu.myCPUData.default_Ratio3 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio3;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x1f, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio 3=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio 3 == null\r\n";
            }

            // Ratio 4
            if (xtu.TuningControls.Find(x => x.Id == 0x20) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x20).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x20).DefaultValue;
                // Ratio 4 (0x20) resolves default_Ratio4 first, then compares.
                if (xtu.myCPUData.default_Ratio4 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio4;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x20, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio 4=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio 4 == null\r\n";
            }

            // Ratio 5 0x2a
            if (xtu.TuningControls.Find(x => x.Id == 0x2a) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x2a).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x2a).DefaultValue;
                // Ratio 5 (0x2a) has the same override check.
                if (xtu.myCPUData.default_Ratio5 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio5;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x2a, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio 5=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio 5 == null\r\n";
            }

            // Ratio 6 0x2b
            if (xtu.TuningControls.Find(x => x.Id == 0x2b) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x2b).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x2b).DefaultValue;
                // Ratio 6 (0x2b) has the same override check.
                if (xtu.myCPUData.default_Ratio6 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio6;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x2b, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio 6=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio 6 == null\r\n";
            }

            // Ratio 7 0x60
            if (xtu.TuningControls.Find(x => x.Id == 0x60) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x60).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x60).DefaultValue;
                // Ratio 7 (0x60) has the same override check.
                if (xtu.myCPUData.default_Ratio7 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio7;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x60, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio 7=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio 7 == null\r\n";
            }

            // Ratio 8 0x61
            if (xtu.TuningControls.Find(x => x.Id == 0x61) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x61).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x61).DefaultValue;
                // Ratio 8 (0x61) has the same override check.
                if (xtu.myCPUData.default_Ratio8 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio8;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x61, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio 8=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio 8 == null\r\n";
            }

            // Ratio 9 0x6b
            if (xtu.TuningControls.Find(x => x.Id == 0x6b) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x6b).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x6b).DefaultValue;
                // Ratio 9 (0x6b) resolves its target here, and Ratio 10 below may borrow this
                // control's DefaultValue.
                if (xtu.myCPUData.default_Ratio9 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio9;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x6b, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio 9=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio 9 == null\r\n";
            }

            // Ratio 10 0x6c
            if (xtu.TuningControls.Find(x => x.Id == 0x6c) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x6c).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x6c).DefaultValue;

                // A Ratio 10 DefaultValue above 100 is replaced by Ratio 9's DefaultValue (control
                // 0x6b), which is read without a presence check, so 0x6b must exist whenever this
                // fires. A non-zero default_Ratio10 still overrides both. For example,
                // DefaultValue 255 becomes Ratio 9's default, say 48, and a default_Ratio10 of 50
                // would then make the target 50.
                if (tmp > (decimal)100)
                {
                    tmp = xtu.TuningControls.Find(x => x.Id == 0x6b).DefaultValue;
                    text += "CPUOC_BG, LoadBIOSDefault Ratio 10 DefaultValue=" + tmp.ToString() + ", set as core 9 value \r\n";
                }

                if (xtu.myCPUData.default_Ratio10 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio10;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x6c, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio 10=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio 10 == null\r\n";
            }

            // Ratio P0 0x74
            if (xtu.TuningControls.Find(x => x.Id == 0x74) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x74).ActiveValue;
                // The P ratios have no myCPUData override; the target is the control's
                // DefaultValue alone.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x74).DefaultValue;
                if (tmpOrg != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x74, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio P0=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio P0 == null\r\n";
            }

            // Ratio P1 0x75
            if (xtu.TuningControls.Find(x => x.Id == 0x75) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x75).ActiveValue;
                // P1 (0x75) is reset only when its ActiveValue differs from DefaultValue.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x75).DefaultValue;
                if (tmpOrg != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x75, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio P1=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio P1 == null\r\n";
            }

            // Ratio P2 0x76
            if (xtu.TuningControls.Find(x => x.Id == 0x76) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x76).ActiveValue;
                // P2 (0x76) follows the same rule.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x76).DefaultValue;
                if (tmpOrg != tmp)
                {

                    SetXTUReturnValue = DoubleCheck(0x76, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio P2=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio P2 == null\r\n";
            }

            // Ratio P3 0x77
            if (xtu.TuningControls.Find(x => x.Id == 0x77) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x77).ActiveValue;
                // P3 (0x77) follows the same rule.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x77).DefaultValue;
                if (tmpOrg != tmp)
                {

                    SetXTUReturnValue = DoubleCheck(0x77, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio P3=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio P3 == null\r\n";
            }

            // Ratio P4 0x78
            if (xtu.TuningControls.Find(x => x.Id == 0x78) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x78).ActiveValue;
                // P4 (0x78) follows the same rule.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x78).DefaultValue;
                if (tmpOrg != tmp)
                {

                    SetXTUReturnValue = DoubleCheck(0x78, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio P4=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio P4 == null\r\n";
            }

            // Ratio P5 0x79
            if (xtu.TuningControls.Find(x => x.Id == 0x79) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x79).ActiveValue;
                // P5 (0x79) follows the same rule.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x79).DefaultValue;
                if (tmpOrg != tmp)
                {

                    SetXTUReturnValue = DoubleCheck(0x79, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio P5=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio P5 == null\r\n";
            }

            // Ratio E0 0x5dc
            if (xtu.TuningControls.Find(x => x.Id == 0x5dc) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5dc).ActiveValue;
                // The E ratios, like the P ratios, reset to DefaultValue with no override.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x5dc).DefaultValue;
                if (tmpOrg != tmp)
                {

                    SetXTUReturnValue = DoubleCheck(0x5dc, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio E0=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio E0 == null\r\n";
            }

            // Ratio E1 0x5dd
            if (xtu.TuningControls.Find(x => x.Id == 0x5dd) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5dd).ActiveValue;
                // E1 (0x5dd) follows the same rule.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x5dd).DefaultValue;
                if (tmpOrg != tmp)
                {

                    SetXTUReturnValue = DoubleCheck(0x5dd, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio E1=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio E1 == null\r\n";
            }

            // Ratio E2 0x5de
            if (xtu.TuningControls.Find(x => x.Id == 0x5de) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5de).ActiveValue;
                // E2 (0x5de) follows the same rule.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x5de).DefaultValue;
                if (tmpOrg != tmp)
                {

                    SetXTUReturnValue = DoubleCheck(0x5de, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio E2=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio E2 == null\r\n";
            }

            // Ratio E3 0x5df
            if (xtu.TuningControls.Find(x => x.Id == 0x5df) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5df).ActiveValue;
                // E3 (0x5df) follows the same rule.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x5df).DefaultValue;
                if (tmpOrg != tmp)
                {

                    SetXTUReturnValue = DoubleCheck(0x5df, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio E3=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio E3 == null\r\n";
            }

            // Ratio E4 0x5e0
            if (xtu.TuningControls.Find(x => x.Id == 0x5e0) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5e0).ActiveValue;
                // E4 (0x5e0) follows the same rule.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x5e0).DefaultValue;
                if (tmpOrg != tmp)
                {

                    SetXTUReturnValue = DoubleCheck(0x5e0, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio E4=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio E4 == null\r\n";
            }

            // Ratio E5 0x5e1
            if (xtu.TuningControls.Find(x => x.Id == 0x5e1) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5e1).ActiveValue;
                // E5 (0x5e1) follows the same rule.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x5e1).DefaultValue;
                if (tmpOrg != tmp)
                {

                    SetXTUReturnValue = DoubleCheck(0x5e1, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio E5=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio E5 == null\r\n";
            }

            // Ratio E6 0x5e2
            if (xtu.TuningControls.Find(x => x.Id == 0x5e2) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5e2).ActiveValue;
                // E6 (0x5e2) follows the same rule.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x5e2).DefaultValue;
                if (tmpOrg != tmp)
                {

                    SetXTUReturnValue = DoubleCheck(0x5e2, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio E6=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio E6 == null\r\n";
            }

            // Ratio E7 0x5e3
            if (xtu.TuningControls.Find(x => x.Id == 0x5e3) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x5e3).ActiveValue;
                // E7 (0x5e3) is the last control reset before the changes are applied.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x5e3).DefaultValue;
                if (tmpOrg != tmp)
                {

                    SetXTUReturnValue = DoubleCheck(0x5e3, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault Ratio E7=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, LoadBIOSDefault ERROR, Ratio E7 == null\r\n";
            }
            // The changes are applied once at the end, and the result is logged with the rest.
            bool ret = xtu.SetTuning.ApplyChanges(false);
            text += "CPUOC_BG, LoadBIOSDefault ApplyChanges=" + ret.ToString() + "\r\n";
            DebugLog.WriteDbgLog2Outlog(text);
            xtu = null;
        }

        /// <summary>
        /// Resets ratios 1–10 to the controls' DefaultValue, the core voltage pair to defaults and
        /// the VR current to VR_Default, then applies. Unlike LoadBIOSDefault, it ignores
        /// myCPUData's ratio overrides, skips the P/E ratios and power limits, and does not check
        /// the undervolting flag before the voltage writes.
        /// </summary>
        private void SetCPU_OC_Default_Ratio_VR_Voltage_Offset()
        {
            bool bRestartRequired = false; // 0:OK, 1:be set

            CC.SystemMonitor.CPU_XTU xtu = new CC.SystemMonitor.CPU_XTU();
            xtu.init_xtu();
            xtu.Read_package_WMI18();

            // Ratio 1
            decimal tmpOrg = new decimal();
            decimal tmp = new decimal();
            string text = "";
            if (xtu.TuningControls.Find(x => x.Id == 0x1d) != null)
            {
                // The target is DefaultValue only, and a mismatch goes straight to DoubleCheck.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x1d).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x1d).ActiveValue;
                if (tmpOrg != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x1d, tmp, xtu);
                    text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 1=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 1= null\r\n";
            }


            // Ratio 2
            if (xtu.TuningControls.Find(x => x.Id == 0x1e) != null)
            {
                // Ratio 2 (0x1e) is reset to DefaultValue in the same way.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x1e).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x1e).ActiveValue;
                if (tmpOrg != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x1e, tmp, xtu);
                    text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 2=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 2= null\r\n";
            }


            // Ratio 3
            if (xtu.TuningControls.Find(x => x.Id == 0x1f) != null)
            {
                // Ratio 3 (0x1f) is reset in the same way.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x1f).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x1f).ActiveValue;
                if (tmpOrg != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x1f, tmp, xtu);
                    text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 3=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 3= null\r\n";
            }


            // Ratio 4
            if (xtu.TuningControls.Find(x => x.Id == 0x20) != null)
            {
                // Ratio 4 (0x20) is reset in the same way.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x20).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x20).ActiveValue;
                if (tmpOrg != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x20, tmp, xtu);
                    text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 4=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 4= null\r\n";
            }

            // Ratio 5
            if (xtu.TuningControls.Find(x => x.Id == 0x2a) != null)
            {
                // Ratio 5 (0x2a) is reset in the same way.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x2a).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x2a).ActiveValue;
                if (tmpOrg != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x2a, tmp, xtu);
                    text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 5=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 5= null\r\n";
            }

            // Ratio 6
            if (xtu.TuningControls.Find(x => x.Id == 0x2b) != null)
            {
                // Ratio 6 (0x2b) is reset in the same way.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x2b).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x2b).ActiveValue;
                if (tmpOrg != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x2b, tmp, xtu);
                    text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 6=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 6= null\r\n";
            }


            // Ratio 7
            if (xtu.TuningControls.Find(x => x.Id == 0x60) != null)
            {
                // Ratio 7 (0x60) is reset in the same way.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x60).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x60).ActiveValue;
                if (tmpOrg != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x60, tmp, xtu);
                    text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 7=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 7= null\r\n";
            }


            // Ratio 8
            if (xtu.TuningControls.Find(x => x.Id == 0x61) != null)
            {
                // Ratio 8 (0x61) is reset in the same way.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x61).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x61).ActiveValue;
                if (tmpOrg != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x61, tmp, xtu);
                    text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 8=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 8= null\r\n";
            }


            // Ratio 9
            if (xtu.TuningControls.Find(x => x.Id == 0x6b) != null)
            {
                // Ratio 9 (0x6b) is reset in the same way.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x6b).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x6b).ActiveValue;
                if (tmpOrg != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x6b, tmp, xtu);
                    text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 9=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 9= null\r\n";
            }


            // Ratio 10
            if (xtu.TuningControls.Find(x => x.Id == 0x6c) != null)
            {
                // There is no above-100 fallback here, unlike LoadBIOSDefault: a Ratio 10
                // DefaultValue above 100 is written as it is.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x6c).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x6c).ActiveValue;
                if (tmpOrg != tmp)
                {
                    SetXTUReturnValue = DoubleCheck(0x6c, tmp, xtu);
                    text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 10=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR Ratio 10= null\r\n";
            }


            // This block runs regardless of IsControlCenterControlCPUUnderVolting and needs both
            // 0x22 and 0x02 present.
            if (xtu.TuningControls.Find(x => x.Id == 0x22) != null && xtu.TuningControls.Find(x => x.Id == 0x02) != null)
            {
                SetXTUReturnValue = xtu.Write_XTU(0x02, 0, out bRestartRequired); // CPU core voltage and Cache Voltage default value for testing
                // The log lines in this block use the LoadBIOSDefault prefix, so they appear under
                // that name when reading the log.
                text += "CPUOC_BG, LoadBIOSDefault CPU Core voltage and Cache Voltage 0x02, SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                tmp = System.Convert.ToDecimal(xtu.myCPUData.default_voltage_offset);
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x22).ActiveValue;
                if (tmpOrg != tmp)
                {
                    // When the offset differs from its default, −10 is written first, then the
                    // default through DoubleCheck. For example, default 0 and active −50 give
                    // writes of −10 then 0.
                    SetXTUReturnValue = xtu.Write_XTU(0x22, (decimal)(-10), out bRestartRequired);
                    Thread.Sleep(100);
                    SetXTUReturnValue = DoubleCheck(0x22, tmp, xtu);
                    text += "CPUOC_BG, LoadBIOSDefault CPU Core voltage and Cache Voltage Value= 0, SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                if (xtu.TuningControls.Find(x => x.Id == 0x02) == null)
                {
                    text += "CPUOC_BG, LoadBIOSDefault XTU 0x02 = null\r\n";
                }
                if (xtu.TuningControls.Find(x => x.Id == 0x22) == null)
                {
                    text += "CPUOC_BG, LoadBIOSDefault XTU 0x22 = null\r\n";
                }
            }


            // CPU VR 0x66
            if (xtu.TuningControls.Find(x => x.Id == 0x66) != null)
            {
                tmp = System.Convert.ToDecimal(xtu.myCPUData.VR_Default);
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x66).ActiveValue;

                if (tmpOrg != tmp)
                {
                    // The VR gets default − 1 and then the default, only when ActiveValue differs
                    // from VR_Default.
                    SetXTUReturnValue = xtu.Write_XTU(0x66, tmp - (decimal)1, out bRestartRequired);
                    Thread.Sleep(100);
                    SetXTUReturnValue = DoubleCheck(0x66, tmp, xtu);
                    text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR CPU VR Current Value=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR CPU VR = null\r\n";
            }

            // Ratios, voltages and the VR are all applied together in this one call.
            bool ret = xtu.SetTuning.ApplyChanges(false);
            text += "CPUOC_BG, SetCPU_OC_Default_Ratio_VR ApplyChanges=" + ret.ToString() + "\r\n";
            DebugLog.WriteDbgLog2Outlog(text);
            xtu = null;
        }


        /// <summary>
        /// Sets ratios 1–10 to each control's DefaultValue plus one offset byte read from app
        /// setting 0xFC. Each changed ratio is mirrored into DCHU with SetCoreRatio, then the
        /// changes are applied. Read_package_WMI18 is not called here; only TuningControls is used.
        /// </summary>
        private void SetCPU_OC_Default_Offset()
        {
            bool bRestartRequired = false; // 0:OK, 1:be set
            byte[] offset_data = new byte[1];
            // The offset is an unsigned byte, so it ranges 0–255 and can only raise ratios. For
            // example, DefaultValue 42 with offset 3 targets 45, and offset 0 resets to
            // DefaultValue.
            DCHU.ReadAppSettings(0x6, 0xFC, 1, ref offset_data[0]);
            int ratio_offset = offset_data[0];

            CC.SystemMonitor.CPU_XTU xtu = new CC.SystemMonitor.CPU_XTU();
            xtu.init_xtu();

            // Ratio 1
            decimal tmpOrg = new decimal();
            decimal tmp = new decimal();
            string text = "";
            if (xtu.TuningControls.Find(x => x.Id == 0x1d) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x1d).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x1d).DefaultValue;
                // The step is skipped when the control already holds default plus offset, and then
                // DCHU is not updated either.
                if (tmpOrg != tmp + (decimal)ratio_offset)
                {
                    SetXTUReturnValue = DoubleCheck(0x1d, tmp + (decimal)ratio_offset, xtu);
                    // SetCoreRatio runs after DoubleCheck whatever it returned. The (int) cast
                    // drops any fractional part of the decimal target.
                    DCHU.SetCoreRatio(1, (int)(tmp + (decimal)ratio_offset));
                    text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 1=" + (tmp + (decimal)ratio_offset).ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 1= null\r\n";
            }


            // Ratio 2
            if (xtu.TuningControls.Find(x => x.Id == 0x1e) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x1e).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x1e).DefaultValue;
                if (tmpOrg != tmp + (decimal)ratio_offset)
                {
                    SetXTUReturnValue = DoubleCheck(0x1e, tmp + (decimal)ratio_offset, xtu);
                    // Slot 2 pairs with 0x1e, matching the slot order GetCPUCoreRatioCurrentValue
                    // uses in SetXTU.
                    DCHU.SetCoreRatio(2, (int)(tmp + (decimal)ratio_offset));
                    text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 2=" + (tmp + (decimal)ratio_offset).ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 2= null\r\n";
            }


            // Ratio 3
            if (xtu.TuningControls.Find(x => x.Id == 0x1f) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x1f).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x1f).DefaultValue;
                if (tmpOrg != tmp + (decimal)ratio_offset)
                {
                    SetXTUReturnValue = DoubleCheck(0x1f, tmp + (decimal)ratio_offset, xtu);
                    // Slot 3 pairs with 0x1f.
                    DCHU.SetCoreRatio(3, (int)(tmp + (decimal)ratio_offset));
                    text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 3=" + (tmp + (decimal)ratio_offset).ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 3= null\r\n";
            }


            // Ratio 4
            if (xtu.TuningControls.Find(x => x.Id == 0x20) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x20).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x20).DefaultValue;
                if (tmpOrg != tmp + (decimal)ratio_offset)
                {
                    SetXTUReturnValue = DoubleCheck(0x20, tmp + (decimal)ratio_offset, xtu);
                    // Slot 4 pairs with 0x20.
                    DCHU.SetCoreRatio(4, (int)(tmp + (decimal)ratio_offset));
                    text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 4=" + (tmp + (decimal)ratio_offset).ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 4= null\r\n";
            }

            // Ratio 5
            if (xtu.TuningControls.Find(x => x.Id == 0x2a) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x2a).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x2a).DefaultValue;
                if (tmpOrg != tmp + (decimal)ratio_offset)
                {
                    SetXTUReturnValue = DoubleCheck(0x2a, tmp + (decimal)ratio_offset, xtu);
                    // Slot 5 pairs with 0x2a.
                    DCHU.SetCoreRatio(5, (int)(tmp + (decimal)ratio_offset));
                    text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 5=" + (tmp + (decimal)ratio_offset).ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 5= null\r\n";
            }


            // Ratio 6
            if (xtu.TuningControls.Find(x => x.Id == 0x2b) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x2b).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x2b).DefaultValue;
                if (tmpOrg != tmp + (decimal)ratio_offset)
                {
                    SetXTUReturnValue = DoubleCheck(0x2b, tmp + (decimal)ratio_offset, xtu);
                    // Slot 6 pairs with 0x2b.
                    DCHU.SetCoreRatio(6, (int)(tmp + (decimal)ratio_offset));
                    text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 6=" + (tmp + (decimal)ratio_offset).ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 6= null\r\n";
            }


            // Ratio 7
            if (xtu.TuningControls.Find(x => x.Id == 0x60) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x60).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x60).DefaultValue;
                if (tmpOrg != tmp + (decimal)ratio_offset)
                {
                    SetXTUReturnValue = DoubleCheck(0x60, tmp + (decimal)ratio_offset, xtu);
                    // Slot 7 pairs with 0x60.
                    DCHU.SetCoreRatio(7, (int)(tmp + (decimal)ratio_offset));
                    text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 7=" + (tmp + (decimal)ratio_offset).ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 7= null\r\n";
            }


            // Ratio 8
            if (xtu.TuningControls.Find(x => x.Id == 0x61) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x61).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x61).DefaultValue;
                if (tmpOrg != tmp + (decimal)ratio_offset)
                {
                    SetXTUReturnValue = DoubleCheck(0x61, tmp + (decimal)ratio_offset, xtu);
                    // Slot 8 pairs with 0x61.
                    DCHU.SetCoreRatio(8, (int)(tmp + (decimal)ratio_offset));
                    text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 8=" + (tmp + (decimal)ratio_offset).ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 8= null\r\n";
            }


            // Ratio 9
            if (xtu.TuningControls.Find(x => x.Id == 0x6b) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x6b).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x6b).DefaultValue;
                if (tmpOrg != tmp + (decimal)ratio_offset)
                {
                    SetXTUReturnValue = DoubleCheck(0x6b, tmp + (decimal)ratio_offset, xtu);
                    // Slot 9 pairs with 0x6b.
                    DCHU.SetCoreRatio(9, (int)(tmp + (decimal)ratio_offset));
                    text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 9=" + (tmp + (decimal)ratio_offset).ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 9= null\r\n";
            }


            // Ratio 10
            if (xtu.TuningControls.Find(x => x.Id == 0x6c) != null)
            {
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x6c).ActiveValue;
                tmp = xtu.TuningControls.Find(x => x.Id == 0x6c).DefaultValue;
                if (tmpOrg != tmp + (decimal)ratio_offset)
                {
                    SetXTUReturnValue = DoubleCheck(0x6c, tmp + (decimal)ratio_offset, xtu);
                    // Slot 10 pairs with 0x6c.
                    DCHU.SetCoreRatio(10, (int)(tmp + (decimal)ratio_offset));
                    text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 10=" + (tmp + (decimal)ratio_offset).ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetCPU_OC_Default_Offset Ratio 10= null\r\n";
            }

            // All offset ratios are committed together here.
            bool ret = xtu.SetTuning.ApplyChanges(false);
            text += "CPUOC_BG, SetCPU_OC_Default_Offset ApplyChanges=" + ret.ToString() + "\r\n";
            DebugLog.WriteDbgLog2Outlog(text);
            xtu = null;
        }


        /// <summary>
        /// Restore path for every power mode other than 2. It resets the VR, the core voltage, the
        /// graphics voltage for custom_id 1, and ratios 1–10, then applies. Power limits and the
        /// P/E ratios are not touched. Targets come from the controls' DefaultValue, with myCPUData
        /// supplying the VR default and the ratio overrides. The voltage block runs regardless of
        /// the undervolting flag.
        /// </summary>
        private void SetXTUFromXTU_Default()
        {
           string text = "";

            decimal tmp = new decimal();
            decimal tmpOrg = new decimal();

            bool bRestartRequired = false; // 0:OK, 1:be set

            CC.SystemMonitor.CPU_XTU xtu = new CC.SystemMonitor.CPU_XTU();
            xtu.init_xtu();
            xtu.Read_package_WMI18();

            // CPU VR 0x66
            if (xtu.TuningControls.Find(x => x.Id == 0x66) != null)
            {
                tmp = System.Convert.ToDecimal(xtu.myCPUData.VR_Default);
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x66).ActiveValue;

                // The VR goes straight to DoubleCheck with no default − 1 pre-write, unlike
                // LoadBIOSDefault.
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x66, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromXTU_Default CPU_VR=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromXTU_Default ERROR, CPU VR == null\r\n";
            }

            // CPU core voltage
            if (xtu.TuningControls.Find(x => x.Id == 0x22) != null && xtu.TuningControls.Find(x => x.Id == 0x02) != null)
            {
                tmp = xtu.TuningControls.Find(x => x.Id == 0x02).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x02).ActiveValue; //from xtu
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x02, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromXTU_Default CPU Core and Cache Voltage 0x02=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + "\r\n";
                }
                tmp = xtu.TuningControls.Find(x => x.Id == 0x22).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x22).ActiveValue; //from xtu
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x22, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromXTU_Default CPU Core and Cache Voltage Offset=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromXTU_Default CPU Core and Cache Voltage ERROR\r\n";
                if (xtu.TuningControls.Find(x => x.Id == 0x02) == null)
                {
                    text += "CPUOC_BG, SetXTUFromXTU_Default XTU 0x02 = null\r\n";
                }

                if (xtu.TuningControls.Find(x => x.Id == 0x22) == null)
                {
                    text += "CPUOC_BG, SetXTUFromXTU_Default XTU 0x22 = null\r\n";
                }
            }

            if (custom_id == (byte)Customer.Jalrevan5)
            {
                // Here 0x51 must also be present, and it is reset to its own DefaultValue rather
                // than 0, before 0x53.
                if (xtu.TuningControls.Find(x => x.Id == 0x53) != null && xtu.TuningControls.Find(x => x.Id == 0x64) != null && xtu.TuningControls.Find(x => x.Id == 0x51) != null)
                {
                    tmp = xtu.TuningControls.Find(x => x.Id == 0x51).DefaultValue; // from XTU   
                    tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x51).ActiveValue; // from XTU 
                    if (tmp != tmpOrg)
                    {
                        SetXTUReturnValue = DoubleCheck(0x51, tmp, xtu);
                        text += "CPUOC_BG, SetXTUFromXTU_Default CPU Graphics Core and Graphics Media Voltage 0x51=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                    }
                    tmp = xtu.TuningControls.Find(x => x.Id == 0x53).DefaultValue; // from XTU   
                    tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x53).ActiveValue; // from XTU 
                    if (tmp != tmpOrg)
                    {
                        SetXTUReturnValue = DoubleCheck(0x53, tmp, xtu);
                        text += "CPUOC_BG, SetXTUFromXTU_Default CPU Graphics Core and Graphics Media Voltage Offset=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                    }
                }
                else
                {
                    text += "CPUOC_BG, SetXTUFromXTU_Default CPU Graphics Core and Graphics Media ERROR\r\n";
                    if (xtu.TuningControls.Find(x => x.Id == 0x51) == null)
                    {
                        text += "CPUOC_BG, SetXTUFromXTU_Default XTU 0x51 = null\r\n";
                    }

                    if (xtu.TuningControls.Find(x => x.Id == 0x53) == null)
                    {
                        text += "CPUOC_BG, SetXTUFromXTU_Default XTU 0x53 = null\r\n";
                    }
                }
            }




            // Ratio 1
            if (xtu.TuningControls.Find(x => x.Id == 0x1d) != null)
            {
                tmp = xtu.TuningControls.Find(x => x.Id == 0x1d).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x1d).ActiveValue;
                // A non-zero default_Ratio1 replaces DefaultValue, the same rule LoadBIOSDefault
                // uses.
                if (xtu.myCPUData.default_Ratio1 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio1;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x1d, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromXTU_Default Ratio 1=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromXTU_Default ERROR, Ratio 1 == null\r\n";
            }


            // Ratio 2
            if (xtu.TuningControls.Find(x => x.Id == 0x1e) != null)
            {
                tmp = xtu.TuningControls.Find(x => x.Id == 0x1e).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x1e).ActiveValue;
                // Ratio 2 applies the default_Ratio2 override.
                if (xtu.myCPUData.default_Ratio2 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio2;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x1e, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromXTU_Default Ratio 2=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromXTU_Default ERROR, Ratio 2 == null\r\n";
            }


            // Ratio 3
            if (xtu.TuningControls.Find(x => x.Id == 0x1f) != null)
            {
                tmp = xtu.TuningControls.Find(x => x.Id == 0x1f).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x1f).ActiveValue;
                // Ratio 3 applies the default_Ratio3 override.
                if (xtu.myCPUData.default_Ratio3 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio3;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x1f, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromXTU_Default Ratio 3=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromXTU_Default ERROR, Ratio 3 == null\r\n";
            }


            // Ratio 4
            if (xtu.TuningControls.Find(x => x.Id == 0x20) != null)
            {
                tmp = xtu.TuningControls.Find(x => x.Id == 0x20).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x20).ActiveValue;
                // Ratio 4 applies the default_Ratio4 override.
                if (xtu.myCPUData.default_Ratio4 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio4;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x20, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromXTU_Default Ratio 4=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromXTU_Default ERROR, Ratio 4 == null\r\n";
            }

            // Ratio 5
            if (xtu.TuningControls.Find(x => x.Id == 0x2a) != null)
            {
                tmp = xtu.TuningControls.Find(x => x.Id == 0x2a).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x2a).ActiveValue;
                // Ratio 5 applies the default_Ratio5 override.
                if (xtu.myCPUData.default_Ratio5 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio5;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x2a, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromXTU_Default Ratio 5=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromXTU_Default ERROR, Ratio 5 == null\r\n";
            }

            // Ratio 6
            if (xtu.TuningControls.Find(x => x.Id == 0x2b) != null)
            {
                tmp = xtu.TuningControls.Find(x => x.Id == 0x2b).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x2b).ActiveValue;
                // Ratio 6 applies the default_Ratio6 override.
                if (xtu.myCPUData.default_Ratio6 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio6;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x2b, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromXTU_Default Ratio 6=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromXTU_Default ERROR, Ratio 6 == null\r\n";
            }

            // Ratio 7
            if (xtu.TuningControls.Find(x => x.Id == 0x60) != null)
            {
                tmp = xtu.TuningControls.Find(x => x.Id == 0x60).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x60).ActiveValue;
                // Ratio 7 applies the default_Ratio7 override.
                if (xtu.myCPUData.default_Ratio7 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio7;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x60, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromXTU_Default Ratio 7=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromXTU_Default ERROR, Ratio 7 == null\r\n";
            }

            // Ratio 8
            if (xtu.TuningControls.Find(x => x.Id == 0x61) != null)
            {
                tmp = xtu.TuningControls.Find(x => x.Id == 0x61).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x61).ActiveValue;
                // Ratio 8 applies the default_Ratio8 override.
                if (xtu.myCPUData.default_Ratio8 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio8;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x61, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromXTU_Default Ratio 8=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromXTU_Default ERROR, Ratio 8 == null\r\n";
            }

            // Ratio 9
            if (xtu.TuningControls.Find(x => x.Id == 0x6b) != null)
            {
                tmp = xtu.TuningControls.Find(x => x.Id == 0x6b).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x6b).ActiveValue;
                // Ratio 9 applies the default_Ratio9 override.
                if (xtu.myCPUData.default_Ratio9 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio9;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x6b, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromXTU_Default Ratio 9=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromXTU_Default ERROR, Ratio 9 == null\r\n";
            }

            // Ratio 10
            if (xtu.TuningControls.Find(x => x.Id == 0x6c) != null)
            {
                // Ratio 10 has no above-100 fallback in this method; only a non-zero
                // default_Ratio10 replaces DefaultValue.
                tmp = xtu.TuningControls.Find(x => x.Id == 0x6c).DefaultValue;
                tmpOrg = xtu.TuningControls.Find(x => x.Id == 0x6c).ActiveValue;
                if (xtu.myCPUData.default_Ratio10 != 0)
                {
                    tmp = xtu.myCPUData.default_Ratio10;
                }
                if (tmp != tmpOrg)
                {
                    SetXTUReturnValue = DoubleCheck(0x6c, tmp, xtu);
                    text += "CPUOC_BG, SetXTUFromXTU_Default Ratio 10=" + tmp.ToString() + ", SetXTUReturnValue=" + SetXTUReturnValue.ToString() + ", bRestartRequired=" + bRestartRequired.ToString() + "\r\n";
                }
            }
            else
            {
                text += "CPUOC_BG, SetXTUFromXTU_Default ERROR, Ratio 10 == null\r\n";
            }


            // All resets are committed in this one call, and its result is logged with the rest.
            bool ret = xtu.SetTuning.ApplyChanges(false);
            text += "CPUOC_BG, SetXTUFromXTU_Default ApplyChanges=" + ret.ToString() + "\r\n";
            DebugLog.WriteDbgLog2Outlog(text);
            xtu = null;
        }
        #endregion
    }
}
