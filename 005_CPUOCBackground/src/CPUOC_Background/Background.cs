/*
 * Keeps the processor tuning values held through the Intel Extreme Tuning Utility SDK in step with
 * firmware-side settings, driven by text messages written to a Windows event log. The constructor
 * ends the process unless both firmware support checks and the SDK platform check pass. It then
 * caches the custom id and the undervolt-control flag before it subscribes to the log, so every
 * handler sees both fields already loaded. Each log entry containing "cpuoc_bg_" is matched on a
 * code and routed to one routine. A routine either starts or stops a one-second timer that copies
 * live readings into app settings, or builds its own XTUModel, writes controls by numeric id, and
 * ends with one ApplyChanges and one accumulated debug-log line.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.ServiceProcess;
using Intel.Overclocking.SDK;
using Microsoft.Win32;
using System.Diagnostics;
using System.Management;
using PipeServer_AsyncReadAndWriteMessages;
using CPUOC.Model;
using System.IO.Pipes;
using System.Threading;
using CPUOC_Background.Model;
using XTUPS = Intel.Overclocking.SDK.Tuning;
using System.Net.NetworkInformation;

namespace CPUOC_Background
{
    /// <summary>
    /// Background.xaml 的互動邏輯
    /// </summary>
    public partial class Background : Window
    {
        #region Variable

        /// <summary>
        /// Event log watched for command messages. InitialEventLog binds it to a source and log
        /// name and attaches inlog_EntryWritten, so any entry written to that log, by any writer,
        /// reaches the handler.
        /// </summary>
        System.Diagnostics.EventLog inlog = null;
        /// <summary>
        /// Loaded once in the constructor from DCHUModel.GetCustomId. Only the value 1 changes
        /// behaviour here: it adds the graphics-voltage controls 81 and 83 in SetXTUToXTU, and in
        /// LoadDefault and SetToXTU inside their undervolt-flag blocks.
        /// </summary>
        byte custom_id = 0;// 0:standard; 1:Braritix Sixth Sense
        // Check IsControlCenterControlCPUUnderVolting's method(oember decide control source)
        private Boolean IsControlCenterControlCPUUnderVolting = false;
        /// <summary>
        /// Created with the object and reused for the whole process: each 104 message starts it at
        /// 1000 ms and each 105 stops it. With no SynchronizingObject set, System.Timers.Timer
        /// raises Elapsed on a thread-pool thread, so ReadCPUDataPerSecond_Elapsed runs apart from
        /// the window thread.
        /// </summary>
        private System.Timers.Timer GetXTUPerSecond_Timer = new System.Timers.Timer();
        /// <summary>
        /// Firmware-side query object used for the two support checks, the custom id, the undervolt
        /// flag, the saved-profile flag and the current power mode.
        /// </summary>
        private CPUOC_Background.Model.DCHUModel dchuModel = new CPUOC_Background.Model.DCHUModel();
        /// <summary>
        /// Reader shared by every timer tick. The tick handler creates a new one when this is null,
        /// and Window_Closing sets it to null.
        /// </summary>
        XTUModel xtuModel_PerSecond = null;
        #endregion

        #region Main 
        /// <summary>
        /// The two support checks run first because either may end the process through
        /// Environment.Exit, so nothing after them runs on an unsupported machine. The custom id
        /// and undervolt flag are read next, and only then is the event log subscribed. As a result
        /// no message can reach a handler before those two fields hold their loaded values.
        /// </summary>
        public Background()
        {
            this.InitializeComponent();

            // Ends the process when either firmware support flag reads false.
            CheckIfSupportCPUOC();
            // Ends the process only when SDK initialisation fails and the platform check then also
            // fails; a failed initialisation alone lets start-up continue.
            CheckPlatformCompatibility();

            // Must run before InitialEventLog, because SetXTUToXTU, LoadDefault and SetToXTU read
            // custom_id when a message arrives.
            GetCustomId();
            // Also ahead of the log subscription, for the same reason: LoadDefault and SetToXTU
            // branch on the flag this sets.
            CheckUnderVoltingController();

            // Subscribing here, after every field the handlers read has been loaded, is what keeps
            // the handlers from seeing default field values.
            InitialEventLog();
            // Created after the subscription. The first timer tick comes at least 1000 ms after a
            // 104 message, and the tick handler creates the reader itself if it is still null.
            xtuModel_PerSecond = new XTUModel();
        }

        /// <summary>
        /// Sets Source and Log, then attaches inlog_EntryWritten before turning on
        /// EnableRaisingEvents. Attaching first means the handler is in place for every entry
        /// written after raising is enabled. The handler receives entries from any writer to this
        /// log and filters them by message text.
        /// </summary>
        private void InitialEventLog()
        {
            inlog = new System.Diagnostics.EventLog();
            try
            {
                // EntryWritten watches the log named on the next line, so both names must be set
                // before EnableRaisingEvents is turned on.
                inlog.Source = "PowerBiosServerSource";
                inlog.Log = "PowerBiosServerLog";  // listen log from APCI
            }
            catch (Exception e)
            {
                // do not support setting event log
                inlog.WriteEntry(e.Message);
            }

            // Action when trigger
            inlog.EntryWritten += new EntryWrittenEventHandler(inlog_EntryWritten);
            // start listen event log
            inlog.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Asks DCHUModel for two firmware support flags and keeps going only when both are true.
        /// Example: WMI16 true and bit 23 false gives !true || !false, which is true, so both
        /// results are logged and the process exits with Environment.ExitCode, which stays 0 unless
        /// something has set it.
        /// </summary>
        private void CheckIfSupportCPUOC()
        {
            Boolean resultWMI16 = false;
            Boolean resultWmi122Bit23 = false;
            resultWMI16 = dchuModel.IsSupport_CPUOC_WMI16();
            resultWmi122Bit23 = dchuModel.IsSupport_CPUOC_Wmi122Bit23();
            // Either flag being false is enough to stop, so both must be true to continue.
            if (!resultWMI16 || !resultWmi122Bit23)
            {
                DebugLog.WriteDbgLog2Outlog("CPUOC_BG, NOT Support CPUOC, resultWMI16=" + resultWMI16 + ", resultWmi122Bit23=" + resultWmi122Bit23);
                Environment.Exit(Environment.ExitCode);
            }
        }

        // Check OEMMAP[21h].Bit[4]=1 value. 
        // If 1 means control source on CC, ignore HAS and other vendor mechanisms.
        // That is, if OEMMAP[21h].Bit[4]=1, please do not call HAS .
        // We use the value to check if CC control source.
        // If not support the item, do nothing.
        // If support the item, use the value to check UV function support.

        private void CheckUnderVoltingController()
        {
            // Cached for the process lifetime. LoadDefault and SetToXTU write the core-voltage and
            // graphics-voltage controls only when it is true. SetDefaultRatioVRVoltageToXTU and
            // SetXTUToXTU write the core-voltage pair without reading it.
            IsControlCenterControlCPUUnderVolting = dchuModel.CheckUnderVoltingController();
            DebugLog.WriteDbgLog2Outlog("CPUOC_BG, IsControlCenterControlCPUUnderVolting=" + IsControlCenterControlCPUUnderVolting);
        }

        // Check OEMMAP[21h].Bit[0]=1 value. 
        // If 1 means custom id = 1
        private void GetCustomId()
        {
            // Read once, so a firmware change to this value after start-up is not seen until the
            // process starts again.
            custom_id = dchuModel.GetCustomId();
            DebugLog.WriteDbgLog2Outlog("CPUOC_BG, custom_id=" + custom_id);
        }

        // Check System Info
        // If System state is not compatible, display popup window and closed.
        private void CheckPlatformCompatibility()
        {
            // The library object is local to this check and is not kept. The tuning routines reach
            // XTU through XTUModel instead.
            IntelOverclockingLibrary lib = new IntelOverclockingLibrary();
            // Initialize interface to the Intel(R) Extreme Tuning Utility (Intel(R) XTU)
            lib.Initialize();
            // The compatibility check is reached only when initialisation reports failure. When
            // initialisation succeeds, the check is skipped and start-up continues.
            if (lib.InitializeCheck() == false)
            {

                Console.WriteLine("Initialization failed");

                // Use the ServiceInfoLib interface to check that there are no other isssues that would
                // keep an overclocking enabled system from working (this check is executed automatically
                // by the Initialize function but can be used to get current status)
                Intel.Overclocking.SDK.ServiceInfo.IServiceInfoLibrary srvInfo = lib.SystemInfoLib;
                // When the platform check fails, the process exits after logging the issue list.
                // When it passes, start-up continues even though initialisation failed.
                if (lib.PlatformCompatibilityCheck() == false)
                {
                    // Root Cause
                    string issues = "Unable to start CPU Overclocking Application because an incompatible OS feature is enable:\r\n";
                    // The issue strings from the service-info interface are joined with ", " into
                    // one line, after a fixed lead-in that ends in a line break.
                    issues += String.Join(", ", srvInfo.ListPlatformCompatibilityIssues().ToArray());

                    // Log Event Log
                    DebugLog.WriteDbgLog2Outlog(
                        "CPUOC_BG, " + issues);

                    Environment.Exit(Environment.ExitCode);
                }
            }
        }

        private void StartListenNamedPipe()
        {
        }

        // Sixth Sense's Manaual Control Setting
        private void inlog_EntryWritten(object sender, EntryWrittenEventArgs e)
        {
            // Lower-casing makes the match case-insensitive, which is why the hex-style codes
            // below are tested in lower case as "10a", "10b" and "10c". Matching is by substring
            // and the branches are tried in order, so the first code found anywhere in the text
            // wins. Example: a message containing both "104" and "106" takes the 104 branch only.
            string appLog = e.Entry.Message.ToLower();
            // Entries without this prefix are ignored without any log line. Entries with it but no
            // known code fall to the final else and are logged.
            if (appLog.Contains("cpuoc_bg_"))
            {
                // Starts live readings: sets the busy value in app setting 254 to 1, then starts
                // the one-second timer that fills offsets 9 through 26.
                if (appLog.Contains("104"))// "CPUOC_BG_CPUCI"
                {
                    // Bit[0]=1, That is, Reading XTU_PerSecond_Value during startup, avoid communication conflict
                    byte[] CPUOC_BG_Busy_1_bytes = BitConverter.GetBytes(1);
                    // BitConverter.GetBytes(1) returns four bytes in machine byte order, and on
                    // little-endian hardware the first of them is 1. The call passes 1 as its
                    // width argument.
                    DCHU.WriteAppSettings(6, 254, 1, CPUOC_BG_Busy_1_bytes);
                    // Removing the handler before adding it keeps exactly one subscription even
                    // when 104 arrives several times. Removing a delegate that is not attached
                    // does nothing, and two delegates for the same method on the same object
                    // compare equal, so the -= finds the earlier +=.
                    GetXTUPerSecond_Timer.Elapsed -= new System.Timers.ElapsedEventHandler(ReadCPUDataPerSecond_Elapsed);
                    GetXTUPerSecond_Timer.Elapsed += new System.Timers.ElapsedEventHandler(ReadCPUDataPerSecond_Elapsed);
                    // One reading every 1000 ms. The timer keeps running until a 105 message stops
                    // it.
                    GetXTUPerSecond_Timer.Interval = 1000;
                    GetXTUPerSecond_Timer.Start();
                    DebugLog.WriteDbgLog2Outlog("CPUOC_BG, OC Info Update Per Secnod Start.");
                }
                else if (appLog.Contains("105"))// "CPUOC_BG_SYS_READY"
                {
                    // Bit[0]=0, That is, Not Reading XTU_PerSecond_Value, avoid communication conflict
                    byte[] CPUOC_BG_Busy_0_bytes = BitConverter.GetBytes(0);
                    // Clears the busy value that the 104 branch set, using the same area, offset
                    // and width.
                    DCHU.WriteAppSettings(6, 254, 1, CPUOC_BG_Busy_0_bytes);
                    // Stopping only when the timer is enabled means a 105 with no running timer
                    // does nothing beyond the busy-value write and the log line.
                    if (GetXTUPerSecond_Timer != null && GetXTUPerSecond_Timer.Enabled )
                    {
                        GetXTUPerSecond_Timer.Stop();
                    }
                    DebugLog.WriteDbgLog2Outlog("CPUOC_BG, OC Info Update Per Secnod Stop.");
                }
                else if (appLog.Contains("106"))// "CPUOC_BG_OC_CHANGE_BIOS"
                {
                    DebugLog.WriteDbgLog2Outlog("CPUOC_BG, Set OC Info to XTU.");
                    // Copies the firmware's current limits and ratios into XTU, and its voltages
                    // too when the undervolt flag allows. The 108 branch runs the same routine.
                    SetToXTU();
                    DebugLog.WriteDbgLog2Outlog("CPUOC_BG, 106 Done.");
                }
                else if (appLog.Contains("107"))// "CPUOC_BG_OC_CHANGE_XTU"
                {
                    DebugLog.WriteDbgLog2Outlog("CPUOC_BG, Reset OC Info to XTU.");
                    // The power mode is read when the message is handled. Its value at that moment
                    // decides between saved firmware values, firmware defaults and XTU's own
                    // defaults.
                    ResetXTUInfo(dchuModel.GetCurrentPowerMode());
                    DebugLog.WriteDbgLog2Outlog("CPUOC_BG, 107 Done.");

                }
                else if (appLog.Contains("108"))// "CPUOC_BG_OC_CHANGE_FNKEY"
                {
                    DebugLog.WriteDbgLog2Outlog("CPUOC_BG, Set OC Info to XTU From FnKey.");
                    // Same routine as the 106 branch; only the log text differs.
                    SetToXTU();
                    DebugLog.WriteDbgLog2Outlog("CPUOC_BG, 108 Done.");
                }
                else if (appLog.Contains("10a"))//"CPUOC_BG_OC_LOAD_BIOS_DEFAULT"
                {
                    DebugLog.WriteDbgLog2Outlog("CPUOC_BG, BIOS Load Default.");
                    // Passes the current power mode so that LoadDefault adds the power-limit
                    // writes only in performance mode.
                    LoadDefault(dchuModel.GetCurrentPowerMode());
                    DebugLog.WriteDbgLog2Outlog("CPUOC_BG, 10a Done.");
                }
                else if (appLog.Contains("10b"))//"CPUOC_BG_OC_SET_RATIO_DEFAULT_OFFSET_TO_INSYDE_BUFFER"
                {
                    DebugLog.WriteDbgLog2Outlog("CPUOC_BG, Set CPUOC Core Ratio Default Offset To Insyde Buffer.");
                    // Reads a ratio offset from app settings and writes default plus offset to XTU
                    // and to firmware, for the ten P-core ids only.
                    SetRatioDefaultOffset();
                    DebugLog.WriteDbgLog2Outlog("CPUOC_BG, 10b Done.");

                }
                else if (appLog.Contains("10c"))//"CPUOC_BG_OC_READ_RATIO_VR_VOLTAGE_DEFAULT_VALUE_TO_INSYDE_BUFFER_TO_XTU"
                {
                    // P1.Write Default Ratio Value to XTU 
                    // P2.Write Default VR Setting to XTU
                    // P3.Write Default CPU Core Voltage to XTU
                    DebugLog.WriteDbgLog2Outlog("CPUOC_BG, Set Core Ratio, Icc Max, Voltage Default Value."); 
                    // Resets ratios, core voltage and VR current to defaults that XTUModel
                    // supplies. No firmware current value is read on this path.
                    SetDefaultRatioVRVoltageToXTU();
                    DebugLog.WriteDbgLog2Outlog("CPUOC_BG, 10c Done.");
                }
                else
                {//log not found
                    // The logged text is the lower-cased copy, so the original casing of the entry
                    // is not kept in the debug log.
                    DebugLog.WriteDbgLog2Outlog("cpuoc_bg, inLog Error, log=" + appLog);
                }
            }
        }

        /// <summary>
        /// Resets XTU controls, one by one, to defaults that XTUModel supplies, writing only where
        /// XTU's active value differs: ten P-core ratios, eight E-core ratios, the core-voltage
        /// pair 2 and 34, then VR current 102. A missing control is only logged, so hardware with
        /// fewer cores skips those ids. The voltage and VR steps first write a different value and
        /// wait 100 ms before the verified write. One ApplyChanges(false) follows all writes, and
        /// the collected text is logged once.
        /// </summary>
        private void SetDefaultRatioVRVoltageToXTU()
        {
            Boolean bRestartRequired = false;
            // A model separate from xtuModel_PerSecond, so this routine and the timer tick never
            // share an instance.
            XTUModel xTUModel = new XTUModel();
            decimal Default_Data = 0;
            decimal XTU_Data = 0;
            // Collects one line per written or missing control; it is written to the debug log
            // once, at the end.
            string retStr = "";

            #region P-core 
            // P-core ids in order are 29, 30, 31, 32, 42, 43, 96, 97, 107 and 108, logged as P
            // Core 1 to 10. Each block tests for the id first because Find returns null for a
            // missing id, and reading ActiveValue from null would throw.
            if (xTUModel.TuningControls.Find(x => x.Id == 29) != null)//10 P core
            {
                // GetCoreRatioDefault supplies the target, and it is compared with XTU's active
                // value so that a core already at its default is not rewritten. Example: default
                // 48 and active 50 gives a DoubleCheck write of 48; active 48 writes nothing.
                Default_Data = xTUModel.GetCoreRatioDefault(29);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 29).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    // DoubleCheck writes, waits 100 ms and reads back, writing again up to two
                    // more times if the active value has not changed to the target.
                    DoubleCheck(29, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 1=" + Default_Data + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 1 = null\r\n";
            }
            // Id 30, P Core 2, follows the same compare-then-write rule as id 29.
            if (xTUModel.TuningControls.Find(x => x.Id == 30) != null)
            {
                Default_Data = xTUModel.GetCoreRatioDefault(30);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 30).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    DoubleCheck(30, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 2=" + Default_Data + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 2 = null\r\n";
            }
            // Id 31, P Core 3.
            if (xTUModel.TuningControls.Find(x => x.Id == 31) != null)
            {
                Default_Data = xTUModel.GetCoreRatioDefault(31);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 31).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    DoubleCheck(31, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 3=" + Default_Data + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 3 = null\r\n";
            }
            // Id 32, P Core 4.
            if (xTUModel.TuningControls.Find(x => x.Id == 32) != null)
            {
                Default_Data = xTUModel.GetCoreRatioDefault(32);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 32).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    DoubleCheck(32, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 4=" + Default_Data + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 4 = null\r\n";
            }
            // The P-core list jumps from 32 to 42, so P Core 5 is id 42, not 33.
            if (xTUModel.TuningControls.Find(x => x.Id == 42) != null)
            {
                Default_Data = xTUModel.GetCoreRatioDefault(42);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 42).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    DoubleCheck(42, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 5=" + Default_Data + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 5 = null\r\n";
            }
            // Id 43, P Core 6.
            if (xTUModel.TuningControls.Find(x => x.Id == 43) != null)
            {
                Default_Data = xTUModel.GetCoreRatioDefault(43);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 43).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    DoubleCheck(43, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 6=" + Default_Data + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 6 = null\r\n";
            }
            // The next jump is to 96 for P Core 7.
            if (xTUModel.TuningControls.Find(x => x.Id == 96) != null)
            {
                Default_Data = xTUModel.GetCoreRatioDefault(96);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 96).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    DoubleCheck(96, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 7=" + Default_Data + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 7 = null\r\n";
            }
            // Id 97, P Core 8.
            if (xTUModel.TuningControls.Find(x => x.Id == 97) != null)
            {
                Default_Data = xTUModel.GetCoreRatioDefault(97);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 97).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    DoubleCheck(97, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 8=" + Default_Data + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 8 = null\r\n";
            }
            // Id 107, P Core 9.
            if (xTUModel.TuningControls.Find(x => x.Id == 107) != null)
            {
                Default_Data = xTUModel.GetCoreRatioDefault(107);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 107).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    DoubleCheck(107, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 9=" + Default_Data + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 9 = null\r\n";
            }
            // Id 108 is the last P-core id, P Core 10.
            if (xTUModel.TuningControls.Find(x => x.Id == 108) != null)
            {
                Default_Data = xTUModel.GetCoreRatioDefault(108);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 108).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    DoubleCheck(108, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 10=" + Default_Data + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU P Core 10 = null\r\n";
            }
            #endregion

            #region E-core
            // E-core ids run from 4500 to 4507 in order, logged as E Core 1 to 8, and follow the
            // same compare-then-DoubleCheck rule as the P-cores.
            if (xTUModel.TuningControls.Find(x => x.Id == 4500) != null)//8 E core
            {
                Default_Data = xTUModel.GetCoreRatioDefault(4500);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 4500).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    DoubleCheck(4500, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU E Core 1=" + Default_Data + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU E Core 1 = null\r\n";
            }
            // Id 4501, E Core 2.
            if (xTUModel.TuningControls.Find(x => x.Id == 4501) != null)
            {
                Default_Data = xTUModel.GetCoreRatioDefault(4501);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 4501).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    DoubleCheck(4501, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU E Core 2=" + Default_Data + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU E Core 2 = null\r\n";
            }
            // Id 4502, E Core 3.
            if (xTUModel.TuningControls.Find(x => x.Id == 4502) != null)
            {
                Default_Data = xTUModel.GetCoreRatioDefault(4502);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 4502).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    DoubleCheck(4502, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU E Core 3=" + Default_Data + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU E Core 3 = null\r\n";
            }
            // Id 4503, E Core 4.
            if (xTUModel.TuningControls.Find(x => x.Id == 4503) != null)
            {
                Default_Data = xTUModel.GetCoreRatioDefault(4503);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 4503).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    DoubleCheck(4503, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU E Core 4=" + Default_Data + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU E Core 4 = null\r\n";
            }
            // Id 4504, E Core 5.
            if (xTUModel.TuningControls.Find(x => x.Id == 4504) != null)
            {
                Default_Data = xTUModel.GetCoreRatioDefault(4504);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 4504).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    DoubleCheck(4504, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU E Core 5=" + Default_Data + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU E Core 5= null\r\n";
            }
            // Id 4505, E Core 6.
            if (xTUModel.TuningControls.Find(x => x.Id == 4505) != null)
            {
                Default_Data = xTUModel.GetCoreRatioDefault(4505);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 4505).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    DoubleCheck(4505, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU E Core 6=" + Default_Data + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU E Core 6 = null\r\n";
            }
            // Id 4506, E Core 7.
            if (xTUModel.TuningControls.Find(x => x.Id == 4506) != null)
            {
                Default_Data = xTUModel.GetCoreRatioDefault(4506);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 4506).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    DoubleCheck(4506, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU E Core 7=" + Default_Data + ", SetXTUReturnValue=" + xTUModel + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU E Core 7 = null\r\n";
            }
            // Id 4507 is the last E-core id, E Core 8.
            if (xTUModel.TuningControls.Find(x => x.Id == 4507) != null)
            {
                Default_Data = xTUModel.GetCoreRatioDefault(4507);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 4507).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    DoubleCheck(4507, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU E Core 8=" + Default_Data + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU E Core 8 = null\r\n";
            }
            #endregion

            #region CPU voltage
            // Both 2 and 34 must be present. If either is missing neither is written, and the else
            // branch logs which one is absent.
            if (xTUModel.TuningControls.Find(x => x.Id == 34) != null && xTUModel.TuningControls.Find(x => x.Id == 2) != null)
            {
                // 0x34 CPU Core Voltage Offset must be +- 0 otherwise can't write BIOS In and Deflat Mode.
                xTUModel.Write_XTU(2, 0, out bRestartRequired);
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU CPU voltage 0x02, \r\n";
                // The target for 34 is XTUModel's Default_Voltage_Offset converted to decimal.
                Default_Data = Convert.ToDecimal(xTUModel.Default_Voltage_Offset);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 34).ActiveValue;
                if (XTU_Data != Default_Data)
                {
                    // A fixed -10 is written and held for 100 ms before DoubleCheck writes the
                    // default, so the verified write starts from -10 rather than from whatever
                    // value 34 held before.
                    xTUModel.Write_XTU(34, -10, out bRestartRequired);
                    System.Threading.Thread.Sleep(100);
                    DoubleCheck(34, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU CPU voltage=" + Default_Data + "\r\n";
                }
            }
            else
            {
                // Each missing id gets its own line. 0x02 and 0x22 in the text are 2 and 34
                // written in hex.
                if (xTUModel.TuningControls.Find(x => x.Id == 2) == null)
                {
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU XTU 0x02 = null\r\n";
                }
                if (xTUModel.TuningControls.Find(x => x.Id == 34) == null)
                {
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU XTU 0x22 = null\r\n";
                }
            }
            #endregion

            #region CPU VR
            // VR current, id 102.
            if (xTUModel.TuningControls.Find(x => x.Id == 102) != null)
            {
                // The target is XTUModel's Default_CPU_VR, not the XTU-side VR default that
                // SetXTUToXTU uses.
                Default_Data = Convert.ToDecimal(xTUModel.Default_CPU_VR);
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 102).ActiveValue;
                if (Default_Data != XTU_Data)
                {
                    // Writes the default minus one, waits 100 ms, then verifies the default
                    // itself. Example: default 100 writes 99, then 100 through DoubleCheck.
                    xTUModel.Write_XTU(102, Default_Data - 1, out bRestartRequired);
                    System.Threading.Thread.Sleep(100);
                    DoubleCheck(102, Default_Data, xTUModel);
                    retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU VR Value=" + Default_Data + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetDefaultRatioVRVoltageToXTU CPU VR = null\r\n";
            }
            #endregion
            // Called once, after every control above has been written and read back.
            xTUModel.SetTuning.ApplyChanges(false);
            DebugLog.WriteDbgLog2Outlog(retStr);
            xTUModel = null;
        }

        /// <summary>
        /// Writes each P-core's XTU DefaultValue plus an offset read from app settings to XTU, and,
        /// for cores that change, to firmware through DCHU.SetCoreRatio with core numbers 1 to 10.
        /// Unlike SetDefaultRatioVRVoltageToXTU, the base is the control's own DefaultValue rather
        /// than GetCoreRatioDefault. E-cores, voltages and VR current are not touched.
        /// </summary>
        private void SetRatioDefaultOffset()//To Insyde
        {
            bool bRestartRequired = false;

            // One-byte buffer filled by reference, so the offset always lies between 0 and 255.
            byte[] OC_default_offset_by_cpuoc_per_core = new byte[1];
            // App setting 252 sits in the same area 6 as the busy value at 254 and the live
            // readings at 9 to 26.
            DCHU.ReadAppSettings(6, 252, 1, ref OC_default_offset_by_cpuoc_per_core[0]);

            // Widened to int so it can be added to a decimal default. Example: default 45 and
            // offset byte 2 give a target of 47, and a core whose active value is already 47 is
            // skipped.
            int PlusToOffset = OC_default_offset_by_cpuoc_per_core[0];

            XTUModel xTUModel = new XTUModel();
            decimal Default_Data = 0;
            decimal XTU_Data = 0;
            string retStr = "";

            // Same P-core id order as elsewhere; the position in this list is the core number
            // passed to SetCoreRatio.
            if (xTUModel.TuningControls.Find(x => x.Id == 29) != null)//10 P core
            {
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 29).ActiveValue;
                Default_Data = xTUModel.TuningControls.Find(x => x.Id == 29).DefaultValue;
                // XTU and firmware are written only when XTU's active value differs from the
                // target, so a core already at the target keeps its firmware value untouched.
                if (XTU_Data != (Default_Data + PlusToOffset))
                {
                    DoubleCheck(29, Default_Data + PlusToOffset, xTUModel);
                    // The firmware core number is the block's position, 1 for id 29.
                    // Convert.ToInt32 on a decimal rounds a fractional value to the nearest
                    // integer, with halves going to the even one.
                    DCHU.SetCoreRatio(1, Convert.ToInt32((Default_Data + PlusToOffset)));
                    retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 1=" + (Default_Data + PlusToOffset) + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 1 = null\r\n";
            }
            // Id 30 maps to firmware core 2.
            if (xTUModel.TuningControls.Find(x => x.Id == 30) != null)
            {
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 30).ActiveValue;
                Default_Data = xTUModel.TuningControls.Find(x => x.Id == 30).DefaultValue;
                if (XTU_Data != (Default_Data + PlusToOffset))
                {
                    DoubleCheck(30, Default_Data + PlusToOffset, xTUModel);
                    DCHU.SetCoreRatio(2, Convert.ToInt32((Default_Data + PlusToOffset)));
                    retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 2=" + (Default_Data + PlusToOffset) + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 2 = null\r\n";
            }
            // Id 31 maps to firmware core 3.
            if (xTUModel.TuningControls.Find(x => x.Id == 31) != null)
            {
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 31).ActiveValue;
                Default_Data = xTUModel.TuningControls.Find(x => x.Id == 31).DefaultValue;
                if (XTU_Data != (Default_Data + PlusToOffset))
                {
                    DoubleCheck(31, Default_Data + PlusToOffset, xTUModel);
                    DCHU.SetCoreRatio(3, Convert.ToInt32((Default_Data + PlusToOffset)));
                    retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 3=" + (Default_Data + PlusToOffset) + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 3 = null\r\n";
            }
            // Id 32 maps to firmware core 4.
            if (xTUModel.TuningControls.Find(x => x.Id == 32) != null)
            {
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 32).ActiveValue;
                Default_Data = xTUModel.TuningControls.Find(x => x.Id == 32).DefaultValue;
                if (XTU_Data != (Default_Data + PlusToOffset))
                {
                    DoubleCheck(32, Default_Data + PlusToOffset, xTUModel);
                    DCHU.SetCoreRatio(4, Convert.ToInt32((Default_Data + PlusToOffset)));
                    retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 4=" + (Default_Data + PlusToOffset) + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 4= null\r\n";
            }
            // Id 42 maps to firmware core 5.
            if (xTUModel.TuningControls.Find(x => x.Id == 42) != null)
            {
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 42).ActiveValue;
                Default_Data = xTUModel.TuningControls.Find(x => x.Id == 42).DefaultValue;
                if (XTU_Data != (Default_Data + PlusToOffset))
                {
                    DoubleCheck(42, Default_Data + PlusToOffset, xTUModel);
                    DCHU.SetCoreRatio(5, Convert.ToInt32((Default_Data + PlusToOffset)));
                    retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 5=" + (Default_Data + PlusToOffset) + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 5= null\r\n";
            }
            // Id 43 maps to firmware core 6.
            if (xTUModel.TuningControls.Find(x => x.Id == 43) != null)
            {
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 43).ActiveValue;
                Default_Data = xTUModel.TuningControls.Find(x => x.Id == 43).DefaultValue;
                if (XTU_Data != (Default_Data + PlusToOffset))
                {
                    DoubleCheck(43, Default_Data + PlusToOffset, xTUModel);
                    DCHU.SetCoreRatio(6, Convert.ToInt32((Default_Data + PlusToOffset)));
                    retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 6=" + (Default_Data + PlusToOffset) + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 6= null\r\n";
            }
            // Id 96 maps to firmware core 7.
            if (xTUModel.TuningControls.Find(x => x.Id == 96) != null)
            {
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 96).ActiveValue;
                Default_Data = xTUModel.TuningControls.Find(x => x.Id == 96).DefaultValue;
                if (XTU_Data != (Default_Data + PlusToOffset))
                {
                    DoubleCheck(96, Default_Data + PlusToOffset, xTUModel);
                    DCHU.SetCoreRatio(7, Convert.ToInt32((Default_Data + PlusToOffset)));
                    retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 7=" + (Default_Data + PlusToOffset) + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 7= null\r\n";
            }
            // Id 97 maps to firmware core 8.
            if (xTUModel.TuningControls.Find(x => x.Id == 97) != null)
            {
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 97).ActiveValue;
                Default_Data = xTUModel.TuningControls.Find(x => x.Id == 97).DefaultValue;
                if (XTU_Data != (Default_Data + PlusToOffset))
                {
                    DoubleCheck(97, Default_Data + PlusToOffset, xTUModel);
                    DCHU.SetCoreRatio(8, Convert.ToInt32((Default_Data + PlusToOffset)));
                    retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 8=" + (Default_Data + PlusToOffset) + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 8= null\r\n";
            }
            // Id 107 maps to firmware core 9.
            if (xTUModel.TuningControls.Find(x => x.Id == 107) != null)
            {
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 107).ActiveValue;
                Default_Data = xTUModel.TuningControls.Find(x => x.Id == 107).DefaultValue;
                if (XTU_Data != (Default_Data + PlusToOffset))
                {
                    DoubleCheck(107, Default_Data + PlusToOffset, xTUModel);
                    DCHU.SetCoreRatio(9, Convert.ToInt32((Default_Data + PlusToOffset)));
                    retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 9=" + (Default_Data + PlusToOffset) + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 9= null\r\n";
            }
            // Id 108 maps to firmware core 10.
            if (xTUModel.TuningControls.Find(x => x.Id == 108) != null)
            {
                XTU_Data = xTUModel.TuningControls.Find(x => x.Id == 108).ActiveValue;
                Default_Data = xTUModel.TuningControls.Find(x => x.Id == 108).DefaultValue;
                if (XTU_Data != (Default_Data + PlusToOffset))
                {
                    DoubleCheck(108, Default_Data + PlusToOffset, xTUModel);
                    DCHU.SetCoreRatio(10, Convert.ToInt32((Default_Data + PlusToOffset)));
                    retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 10=" + (Default_Data + PlusToOffset) + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetRatioDefaultOffset P Core 10= null\r\n";
            }
            // Runs after all ten P-core blocks; the firmware writes through SetCoreRatio have
            // already been made by this point.
            xTUModel.SetTuning.ApplyChanges(false);
            DebugLog.WriteDbgLog2Outlog(retStr);
            xTUModel = null;
            return;
        }

        /// <summary>
        /// Chooses where XTU's values come from, by power mode. In performance mode (2), a saved
        /// profile is copied from firmware with SetToXTU; without one, firmware defaults are
        /// loaded. In any other mode XTU is reset to its own defaults. Example: mode 0 goes
        /// straight to SetXTUToXTU without reading the saved flag.
        /// </summary>
        private void ResetXTUInfo(int powerMode)
        {
            // The int from DCHUModel is compared with the enum cast to int, so only the value 2
            // takes this branch.
            if (powerMode == (int)ModeType.performance)
            {
                // Only the exact value 1 counts as saved; 0 or any other integer takes the
                // LoadDefault path.
                int isSaved = dchuModel.IsSaved();
                if (isSaved == 1)
                {
                    DebugLog.WriteDbgLog2Outlog("CPUOC_BG, Performance Mode, Saved, Set Saved Info to XTU.");
                    SetToXTU();
                }
                else
                {
                    DebugLog.WriteDbgLog2Outlog("CPUOC_BG, Performance Mode, NOT Saved, Set Default Info to XTU.");
                    LoadDefault(powerMode); 
                    // CC assume that under Performance mode, if no saved,
                    // Load BIOS Default per current OC setting offset.
                }
            }
            else
            {
                // Quiet, power-saving, entertainment and any unlisted mode value all reset XTU to
                // XTU's own defaults.
                SetXTUToXTU();
            }
        }

        /// <summary>
        /// Returns XTU controls to XTU's own defaults: VR current to CPU_VR_Default_From_XTU, the
        /// core-voltage pair 2 and 34 to their DefaultValue, the graphics pair when custom_id is 1,
        /// then every P-core and E-core ratio. The undervolt flag is not read here. Every write
        /// goes through DoubleCheck, and a single ApplyChanges(false) ends the routine.
        /// </summary>
        private void SetXTUToXTU()
        {
            string retStr = "";
            decimal default_value = 0;
            decimal XTU_CurrentValue = 0;
            bool bRestartRequired = false;
            // Fresh model for this call only; it is dropped at the end.
            XTUModel xTUModel = new XTUModel();

            //parameter ID:102  CPU VR Current
            if (xTUModel.TuningControls.Find(x => x.Id == 102) != null)
            {
                // The target is a value XTUModel holds as XTU's VR default, not a firmware value.
                default_value = Convert.ToDecimal(xTUModel.CPU_VR_Default_From_XTU);
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 102).ActiveValue;
                if (default_value != XTU_CurrentValue)
                {
                    DoubleCheck(102, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU CPU_VR=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, CPU VR == null\r\n";
            }

            // Requires both 2 and 34. When both exist, 2 is reset before 34.
            if (xTUModel.TuningControls.Find(x => x.Id == 34) != null && xTUModel.TuningControls.Find(x => x.Id == 2) != null)
            {
                // Both targets are the controls' own DefaultValue, each compared with that
                // control's active value.
                default_value = xTUModel.TuningControls.Find(x => x.Id == 2).DefaultValue;
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 2).ActiveValue;
                if (default_value != XTU_CurrentValue)
                {
                    DoubleCheck(2, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU CPU Voltage 0x02=" + default_value + "\r\n";
                }
                default_value = xTUModel.TuningControls.Find(x => x.Id == 34).DefaultValue;
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 34).ActiveValue;
                if (default_value != XTU_CurrentValue)
                {
                    DoubleCheck(34, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU CPU Voltage Offset=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU CPU Voltage ERROR\r\n";
                if (xTUModel.TuningControls.Find(x => x.Id == 2) == null)
                {
                    retStr += "CPUOC_BG, SetXTUToXTU XTU 0x02 = null\r\n";
                }
                if (xTUModel.TuningControls.Find(x => x.Id == 34) == null)
                {
                    retStr += "CPUOC_BG, SetXTUToXTU XTU 0x22 = null\r\n";
                }
            }

            // Only custom id 1 touches the graphics voltage controls. The branch is gated on ids
            // 83 and 100 being present.
            if (custom_id == 1)
            {
                if (xTUModel.TuningControls.Find(x => x.Id == 83) != null && xTUModel.TuningControls.Find(x => x.Id == 100) != null)
                {
                    default_value = xTUModel.TuningControls.Find(x => x.Id == 81).DefaultValue;
                    XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 81).ActiveValue;
                    if (default_value != XTU_CurrentValue)
                    {
                        DoubleCheck(81, default_value, xTUModel);
                        retStr += "CPUOC_BG, SetXTUToXTU CPU Graphics Core and Graphics Media Voltage 0x51=" + default_value + "\r\n";
                    }

                    // must be set ID 83=0(default)
                    default_value = xTUModel.TuningControls.Find(x => x.Id == 83).DefaultValue;
                    XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 83).ActiveValue;
                    if (default_value != XTU_CurrentValue)
                    {
                        DoubleCheck(83, default_value, xTUModel);
                        retStr += "CPUOC_BG, SetXTUToXTU CPU Graphics Core and Graphics Media Voltage Offset=" + default_value + "\r\n";
                    }

                }
                else
                {
                    retStr += "CPUOC_BG, SetXTUToXTU CPU Graphics Core and Graphics Media ERROR\r\n";
                    if (xTUModel.TuningControls.Find(x => x.Id == 81) == null)
                    {
                        retStr += "CPUOC_BG, SetXTUToXTU XTU 0x51 = null\r\n";
                    }
                    if (xTUModel.TuningControls.Find(x => x.Id == 83) == null)
                    {
                        retStr += "CPUOC_BG, SetXTUToXTU XTU 0x53 = null\r\n";
                    }
                }
            }

            #region P-core
            // For ratios, the comparison is between the control's DefaultValue and
            // GetCoreRatioDefault(id), and ActiveValue is not read. A core is rewritten only when
            // those two defaults disagree. Example: DefaultValue 45 and GetCoreRatioDefault 48
            // writes 45.
            if (xTUModel.TuningControls.Find(x => x.Id == 29) != null)
            {
                default_value = xTUModel.TuningControls.Find(x => x.Id == 29).DefaultValue;
                // XTU_CurrentValue holds GetCoreRatioDefault here, not the control's active value.
                XTU_CurrentValue = xTUModel.GetCoreRatioDefault(29);
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(29, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU P Core 1=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, P Core 1 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 30) != null)
            {
                default_value = xTUModel.TuningControls.Find(x => x.Id == 30).DefaultValue;
                XTU_CurrentValue = xTUModel.GetCoreRatioDefault(30);
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(30, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU P Core 2=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, P Core 2 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 31) != null)
            {
                default_value = xTUModel.TuningControls.Find(x => x.Id == 31).DefaultValue;
                XTU_CurrentValue = xTUModel.GetCoreRatioDefault(31);
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(31, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU P Core 3=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, P Core 3 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 32) != null)
            {
                default_value = xTUModel.TuningControls.Find(x => x.Id == 32).DefaultValue;
                XTU_CurrentValue = xTUModel.GetCoreRatioDefault(32);
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(32, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU P Core 4=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, P Core 4 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 42) != null)
            {
                default_value = xTUModel.TuningControls.Find(x => x.Id == 42).DefaultValue;
                XTU_CurrentValue = xTUModel.GetCoreRatioDefault(42);
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(42, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU P Core 5=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, P Core 5 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 43) != null)
            {
                default_value = xTUModel.TuningControls.Find(x => x.Id == 43).DefaultValue;
                XTU_CurrentValue = xTUModel.GetCoreRatioDefault(43);
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(43, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU P Core 6=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, P Core 6 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 96) != null)
            {
                default_value = xTUModel.TuningControls.Find(x => x.Id == 96).DefaultValue;
                XTU_CurrentValue = xTUModel.GetCoreRatioDefault(96);
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(96, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU P Core 7=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, P Core 7 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 97) != null)
            {
                default_value = xTUModel.TuningControls.Find(x => x.Id == 97).DefaultValue;
                XTU_CurrentValue = xTUModel.GetCoreRatioDefault(97);
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(97, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU P Core 8=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, P Core 8 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 107) != null)
            {
                default_value = xTUModel.TuningControls.Find(x => x.Id == 107).DefaultValue;
                XTU_CurrentValue = xTUModel.GetCoreRatioDefault(107);
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(107, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU P Core 9=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, P Core 9 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 108) != null)
            {
                default_value = xTUModel.TuningControls.Find(x => x.Id == 108).DefaultValue;
                XTU_CurrentValue = xTUModel.GetCoreRatioDefault(108);
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(108, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU P Core 10=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, P Core 10 == null\r\n";
            }
            #endregion

            #region E-core
            // E-core ids 4500 to 4507 use the same DefaultValue-versus-GetCoreRatioDefault rule.
            if (xTUModel.TuningControls.Find(x => x.Id == 4500) != null)
            {
                default_value = xTUModel.TuningControls.Find(x => x.Id == 4500).DefaultValue;
                XTU_CurrentValue = xTUModel.GetCoreRatioDefault(4500);
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(4500, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU E Core 1=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, E Core 1 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4501) != null)
            {
                default_value = xTUModel.TuningControls.Find(x => x.Id == 4501).DefaultValue;
                XTU_CurrentValue = xTUModel.GetCoreRatioDefault(4501);
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(4501, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU E Core 2=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, E Core 2 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4502) != null)
            {
                default_value = xTUModel.TuningControls.Find(x => x.Id == 4502).DefaultValue;
                XTU_CurrentValue = xTUModel.GetCoreRatioDefault(4502);
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(4502, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU E Core 3=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, E Core 3 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4503) != null)
            {
                default_value = xTUModel.TuningControls.Find(x => x.Id == 4503).DefaultValue;
                XTU_CurrentValue = xTUModel.GetCoreRatioDefault(4503);
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(4503, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU E Core 4=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, E Core 4 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4504) != null)
            {
                default_value = xTUModel.TuningControls.Find(x => x.Id == 4504).DefaultValue;
                XTU_CurrentValue = xTUModel.GetCoreRatioDefault(4504);
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(4504, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU E Core 5=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, E Core 5 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4505) != null)
            {
                default_value = xTUModel.TuningControls.Find(x => x.Id == 4505).DefaultValue;
                XTU_CurrentValue = xTUModel.GetCoreRatioDefault(4505);
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(4505, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU E Core 6=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, E Core 6 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4506) != null)
            {
                default_value = xTUModel.TuningControls.Find(x => x.Id == 4506).DefaultValue;
                XTU_CurrentValue = xTUModel.GetCoreRatioDefault(4506);
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(4506, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU E Core 7=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, E Core 7 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4507) != null)
            {
                default_value = xTUModel.TuningControls.Find(x => x.Id == 4507).DefaultValue;
                XTU_CurrentValue = xTUModel.GetCoreRatioDefault(4507);
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(4507, default_value, xTUModel);
                    retStr += "CPUOC_BG, SetXTUToXTU E Core 8=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTUToXTU ERROR, E Core 8 == null\r\n";
            }
            #endregion

            // One commit after every block, including blocks that only logged a missing id.
            xTUModel.SetTuning.ApplyChanges(false);
            DebugLog.WriteDbgLog2Outlog(retStr);
            xTUModel = null;
        }

        /// <summary>
        /// Writes firmware defaults, as reported by XTUModel, into XTU. Power limits are written
        /// only in performance mode, VR current in every mode, core and graphics voltages only when
        /// the undervolt flag is set, then every core ratio. For VR, offset and ratio controls the
        /// write is skipped only when XTU already reads exactly one below the default. Example:
        /// ratio default 48 with active 47 is left alone, while active 46 or 48 is rewritten to 48.
        /// </summary>
        private void LoadDefault(int powerMode)
        {
            #region Offical document for CPUOC
            // 1. If current mode is performance mode, set BIOS default values. 
            //    That is, Load BIOS Default values minus current value(8080h).
            // 2. If current mode is NOT performance mode, set CPU OC to no offset.
            // 3. Not like HAS, writing BIOS default to XTU directly, 
            //    which will not be limited by XTU's limitation. 
            // 4. When changing power mode, 
            //    We must Writing BIOS default to XTU directly first, 
            //    to prevent the case:
            //    Load a limited ratio value from BIOS 
            //    and the user circling speed and power mode 
            //    can cause the problem that ratio is keep down graded.
            #endregion

            string retStr = "";
            decimal default_value = 0;
            decimal XTU_CurrentValue = 0;
            // Holds the undecremented default that is actually written, while default_value is
            // decremented for the comparisons.
            decimal Result_Temp = 0;
            bool bRestartRequired = false;
            // New model per call, separate from the per-second reader the timer uses.
            XTUModel xTUModel = new XTUModel();

            // Power limits are written in performance mode only, in the order PL1 (48), PL time
            // (66), PL2 (47), each through DoubleCheck with no comparison first.
            if (powerMode == (int)ModeType.performance)
            {
                //Load BIOS Default Values per current value in performance mode.
                #region Load BIOS Default Values PL1 , PL2 , PL3 , PL4 , CPU VR when Performance Mode

                if (xTUModel.TuningControls.Find(x => x.Id == 48) != null)
                {
                    // The written value is XTUModel's Default_PL1 converted to decimal.
                    default_value = Convert.ToDecimal(xTUModel.Default_PL1);
                    Result_Temp = default_value;
                    default_value--;
                    DoubleCheck(48, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadDefault PL1=" + Result_Temp + "\r\n";
                }
                else
                {
                    retStr += "CPUOC_BG, LoadDefault PL1 = null\r\n";
                }
                if (xTUModel.TuningControls.Find(x => x.Id == 66) != null)
                {
                    // PL time, id 66, is written with Default_PLTime.
                    default_value = Convert.ToDecimal(xTUModel.Default_PLTime);
                    Result_Temp = default_value;
                    default_value = 128;
                    DoubleCheck(66, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadDefault PL Time=" + Result_Temp + "\r\n";
                }
                else
                {
                    retStr += "CPUOC_BG, LoadDefault PL Time = null\r\n";
                }
                if (xTUModel.TuningControls.Find(x => x.Id == 47) != null)
                {
                    // PL2, id 47, is written with Default_PL2, after PL time.
                    default_value = Convert.ToDecimal(xTUModel.Default_PL2);
                    Result_Temp = default_value;
                    default_value--;
                    DoubleCheck(47, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadDefault PL2=" + Result_Temp + "\r\n";
                }
                else
                {
                    retStr += "CPUOC_BG, LoadDefault PL2 = null\r\n";
                }
                #endregion
            }

            // VR current is handled in every mode. Example: Default_CPU_VR 100 and active 99 skips
            // the write; active 100 or 98 writes 100.
            if (xTUModel.TuningControls.Find(x => x.Id == 102) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 102).ActiveValue;
                default_value = Convert.ToDecimal(xTUModel.Default_CPU_VR);
                Result_Temp = default_value;
                default_value--;
                // The test is against the decremented value, so the skip case is active equal to
                // default minus one.
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(102, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadDefault CPU VR =" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadDefault CPU VR = null\r\n";
            }
            // Voltage controls are touched only when firmware gives this program control of
            // undervolting.
            if (IsControlCenterControlCPUUnderVolting)
            {
                if (xTUModel.TuningControls.Find(x => x.Id == 34) != null && xTUModel.TuningControls.Find(x => x.Id == 2) != null)
                {
                    // Id 2 is set to 0 through DoubleCheck every time, before offset 34 is
                    // compared.
                    DoubleCheck(2, 0, xTUModel);
                    retStr += "CPUOC_BG, LoadDefault CPU Core Voltage 0x02, \r\n";
                    XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 34).ActiveValue;
                    // Target for offset 34 is Default_Voltage_Offset; the comparison below uses
                    // that value minus one.
                    default_value = Convert.ToDecimal(xTUModel.Default_Voltage_Offset);
                    //Writing BIOS voltage_offset to XTU:
                    //Prevent the case that a limited ratio is load and executing mode will down grade the ratio.
                    Result_Temp = default_value;
                    default_value--;
                    if (default_value != XTU_CurrentValue)
                    {
                        // WriteToXTU writes default minus one, waits 500 ms, then writes the
                        // default, so the final write moves 34 from a different value. This path
                        // does not read the value back.
                        WriteToXTU(34, Result_Temp, default_value, xTUModel);
                        retStr += "CPUOC_BG, LoadDefault CPU Core voltage Value=" + Result_Temp + "\r\n";
                    }
                }
                else
                {
                    if (xTUModel.TuningControls.Find(x => x.Id == 2) == null)
                    {
                        retStr += "CPUOC_BG, LoadDefault XTU 0x02 = null\r\n";
                    }
                    if (xTUModel.TuningControls.Find(x => x.Id == 34) == null)
                    {
                        retStr += "CPUOC_BG, LoadDefault XTU 0x22 = null\r\n";
                    }
                }

                // Graphics pair for custom id 1. It sits inside the undervolt check, so it runs
                // only when both conditions hold.
                if (custom_id == 1)
                {
                    if (xTUModel.TuningControls.Find(x => x.Id == 83) != null && xTUModel.TuningControls.Find(x => x.Id == 100) != null)
                    {
                        // Id 81 is zeroed before offset 83 is compared, in the same order as 2
                        // before 34 above.
                        DoubleCheck(81, 0, xTUModel);
                        retStr += "CPUOC_BG, LoadDefault CPU Graphics Core and Graphics Media Voltage 0x51, \r\n";
                        XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 83).ActiveValue;
                        default_value = Convert.ToDecimal(xTUModel.Default_Voltage_GT);
                        //Writing BIOS voltage_offset to XTU:
                        //Prevent the case that a limited ratio is load and executing mode will down grade the ratio.
                        Result_Temp = default_value;
                        default_value--;
                        if (default_value != XTU_CurrentValue)
                        {
                            // Same two-step write as for 34: Default_Voltage_GT minus one, a 500
                            // ms wait, then Default_Voltage_GT.
                            WriteToXTU(83, Result_Temp, default_value, xTUModel);
                            retStr += "CPUOC_BG, LoadDefault CPU Graphics Core and Graphics Media Voltage Value=" + Result_Temp + "\r\n";
                        }
                    }
                    else
                    {
                        if (xTUModel.TuningControls.Find(x => x.Id == 83) == null)
                        {
                            retStr += "CPUOC_BG, LoadDefault XTU 0x53 = null\r\n";
                        }
                        if (xTUModel.TuningControls.Find(x => x.Id == 100) == null)
                        {
                            retStr += "CPUOC_BG, LoadDefault XTU 0x64 = null\r\n";
                        }
                    }
                }
            }

            #region P-core :Writing BIOS Ratio default - 1 to XTU
            // Ratios: the target is GetCoreRatioDefault(id), and the write is skipped only when
            // the active value equals the target minus one.
            if (xTUModel.TuningControls.Find(x => x.Id == 29) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 29).ActiveValue;
                default_value = xTUModel.GetCoreRatioDefault(29);
                Result_Temp = default_value;
                default_value--;
                // Example: GetCoreRatioDefault 50 and active 49 skips; active 50 writes 50 again.
                if (default_value != XTU_CurrentValue)
                {
                    DoubleCheck(29, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadDefault P Core 1=" + Result_Temp + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadDefault ERROR, P Core 1 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 30) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 30).ActiveValue;
                default_value = xTUModel.GetCoreRatioDefault(30);
                Result_Temp = default_value;
                default_value--;
                if (default_value != XTU_CurrentValue)
                {
                    DoubleCheck(30, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadDefault P Core 2=" + Result_Temp + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadDefault ERROR, P Core 2 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 31) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 31).ActiveValue;
                default_value = xTUModel.GetCoreRatioDefault(31);
                Result_Temp = default_value;
                default_value--;
                if (default_value != XTU_CurrentValue)
                {
                    DoubleCheck(31, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadDefault P Core 3=" + Result_Temp + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadDefault ERROR, P Core 3 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 32) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 32).ActiveValue;
                default_value = xTUModel.GetCoreRatioDefault(32);
                Result_Temp = default_value;
                default_value--;
                if (default_value != XTU_CurrentValue)
                {
                    DoubleCheck(32, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadDefault P Core 4=" + Result_Temp + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadDefault ERROR, P Core 4 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 42) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 42).ActiveValue;
                default_value = xTUModel.GetCoreRatioDefault(42);
                Result_Temp = default_value;
                default_value--;
                if (default_value != XTU_CurrentValue)
                {
                    DoubleCheck(42, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadBIOSDefault P Core 5=" + Result_Temp + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadBIOSDefault ERROR, P Core 5 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 43) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 43).ActiveValue;
                default_value = xTUModel.GetCoreRatioDefault(43);
                Result_Temp = default_value;
                default_value--;
                if (default_value != XTU_CurrentValue)
                {
                    DoubleCheck(43, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadBIOSDefault P Core 6=" + Result_Temp + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadBIOSDefault ERROR, P Core 6 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 96) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 96).ActiveValue;
                default_value = xTUModel.GetCoreRatioDefault(96);
                Result_Temp = default_value;
                default_value--;
                if (default_value != XTU_CurrentValue)
                {
                    DoubleCheck(96, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadBIOSDefault P Core 7=" + Result_Temp + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadBIOSDefault ERROR, P Core 7 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 97) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 97).ActiveValue;
                default_value = xTUModel.GetCoreRatioDefault(97);
                Result_Temp = default_value;
                default_value--;
                if (default_value != XTU_CurrentValue)
                {
                    DoubleCheck(97, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadBIOSDefault P Core 8=" + Result_Temp + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadBIOSDefault ERROR, P Core 8 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 107) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 107).ActiveValue;
                default_value = xTUModel.GetCoreRatioDefault(107);
                Result_Temp = default_value;
                default_value--;
                if (default_value != XTU_CurrentValue)
                {
                    DoubleCheck(107, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadBIOSDefault P Core 9=" + Result_Temp + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadBIOSDefault ERROR, P Core 9 == null\r\n";
            }
            // Id 108, the last P-core id, has an extra step for defaults above 100 before the same
            // minus-one comparison runs.
            if (xTUModel.TuningControls.Find(x => x.Id == 108) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 108).ActiveValue;
                default_value = xTUModel.GetCoreRatioDefault(108);
                Result_Temp = default_value;
                if (default_value > 100)
                {
                    DoubleCheck(107, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadBIOSDefault P Core 10 DefaultValue=" + default_value + ", set as core 9 value \r\n";
                }
                default_value--;
                if (default_value != XTU_CurrentValue)
                {
                    DoubleCheck(108, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadBIOSDefault P Core 10=" + Result_Temp + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadBIOSDefault ERROR, P Core  10 == null\r\n";
            }
            #endregion

            #region E-core :Writing BIOS Ratio default - 1 to XTU
            // E-cores 4500 to 4507 use the same minus-one comparison as the P-cores.
            if (xTUModel.TuningControls.Find(x => x.Id == 4500) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 4500).ActiveValue;
                default_value = xTUModel.GetCoreRatioDefault(4500);
                Result_Temp = default_value;
                default_value--;
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(4500, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadBIOSDefault E Core 1=" + Result_Temp + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadBIOSDefault ERROR, E Core 1 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4501) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 4501).ActiveValue;
                default_value = xTUModel.GetCoreRatioDefault(4501);
                Result_Temp = default_value;
                default_value--;
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(4501, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadBIOSDefault E Core 2=" + Result_Temp + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadBIOSDefault ERROR, E Core 2 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4502) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 4502).ActiveValue;
                default_value = xTUModel.GetCoreRatioDefault(4502);
                Result_Temp = default_value;
                default_value--;
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(4502, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadBIOSDefault E Core 3=" + Result_Temp + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadBIOSDefault ERROR, E Core 3 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4503) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 4503).ActiveValue;
                default_value = xTUModel.GetCoreRatioDefault(4503);
                Result_Temp = default_value;
                default_value--;
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(4503, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadBIOSDefault E Core 4=" + Result_Temp + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadBIOSDefault ERROR, E Core 4 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4504) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 4504).ActiveValue;
                default_value = xTUModel.GetCoreRatioDefault(4504);
                Result_Temp = default_value;
                default_value--;
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(4504, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadBIOSDefault E Core 5=" + Result_Temp + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadBIOSDefault ERROR, E Core 5 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4505) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 4505).ActiveValue;
                default_value = xTUModel.GetCoreRatioDefault(4505);
                Result_Temp = default_value;
                default_value--;
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(4505, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadBIOSDefault E Core 6" + Result_Temp + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadBIOSDefault ERROR, E Core 6 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4506) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 4506).ActiveValue;
                default_value = xTUModel.GetCoreRatioDefault(4506);
                Result_Temp = default_value;
                default_value--;
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(4506, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadBIOSDefault E Core 7=" + Result_Temp + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadBIOSDefault ERROR, E Core 7 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4507) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 4507).ActiveValue;
                default_value = xTUModel.GetCoreRatioDefault(4507);
                Result_Temp = default_value;
                default_value--;
                if (XTU_CurrentValue != default_value)
                {
                    DoubleCheck(4507, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, LoadBIOSDefault E Core 8=" + Result_Temp + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, LoadBIOSDefault ERROR, E Core 8 == null\r\n";
            }
            #endregion

            // One commit after the power-limit, VR, voltage and ratio writes.
            xTUModel.SetTuning.ApplyChanges(false);
            DebugLog.WriteDbgLog2Outlog(retStr);
            xTUModel = null;
        }

        /// <summary>
        /// Copies the firmware's current settings, read through DCHU, into XTU: PL1, PL time and
        /// PL2, VR current or its auto branch, all P-core and E-core ratios. When the undervolt
        /// flag is set it also copies the core-voltage offset, the override and, for custom id 1,
        /// the graphics voltage. Each power limit is first set to XTU's own default, held for 100
        /// ms, then set to the firmware value. Ratios and voltages are written only where XTU's
        /// active value differs from the firmware value.
        /// </summary>
        private void SetToXTU()
        {
            string retStr = "";
            decimal default_value = 0;
            decimal XTU_CurrentValue = 0;
            decimal Result_Temp = 0;
            bool bRestartRequired = false;
            XTUModel xTUModel = new XTUModel();
            // The power-limit blocks do not compare; both writes happen whenever the control
            // exists.
            if (xTUModel.TuningControls.Find(x => x.Id == 48) != null)
            {
                // default_value feeds only the log line. The written values are
                // PL1_Default_From_XTU and then the firmware's current PL1.
                default_value = Convert.ToDecimal(xTUModel.Default_PL1);
                Result_Temp = Convert.ToDecimal(DCHU.GetPowerLimit1CurrentValue());
                xTUModel.Write_XTU(48, Convert.ToDecimal(xTUModel.PL1_Default_From_XTU), out bRestartRequired);
                System.Threading.Thread.Sleep(100);
                // Write_XTU is called directly, not through DoubleCheck, so nothing is read back.
                xTUModel.Write_XTU(48, Result_Temp, out bRestartRequired);
                retStr += "CPUOC_BG, SetXTU PL1=" + Result_Temp + ", default_value=" + default_value + "\r\n";
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, PL1 == null\r\n";
            }
            // PL time repeats the two-write pattern with PLTime_Default_From_XTU, then the
            // firmware value.
            if (xTUModel.TuningControls.Find(x => x.Id == 66) != null)
            {
                default_value = Convert.ToDecimal(xTUModel.Default_PLTime);
                Result_Temp = Convert.ToDecimal(DCHU.GetPowerLimitTimeValue());
                xTUModel.Write_XTU(66, Convert.ToDecimal(xTUModel.PLTime_Default_From_XTU), out bRestartRequired);
                System.Threading.Thread.Sleep(100);
                xTUModel.Write_XTU(66, Result_Temp, out bRestartRequired);
                retStr += "CPUOC_BG, SetXTU PL Time=" + Result_Temp + ", default_value=" + default_value + "\r\n";
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, PL Time == null\r\n";
            }
            // PL2 repeats it with PL2_Default_From_XTU, then the firmware value.
            if (xTUModel.TuningControls.Find(x => x.Id == 47) != null)
            {
                default_value = Convert.ToDecimal(xTUModel.Default_PL2);
                Result_Temp = Convert.ToDecimal(DCHU.GetPowerLimit2CurrentValue());
                xTUModel.Write_XTU(47, Convert.ToDecimal(xTUModel.PL2_Default_From_XTU), out bRestartRequired);
                System.Threading.Thread.Sleep(100);
                xTUModel.Write_XTU(47, Result_Temp, out bRestartRequired);
                retStr += "CPUOC_BG, SetXTU PL2=" + Result_Temp + ", default_value=" + default_value + "\r\n";
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, PL2 == null\r\n";
            }
            // VR current: the firmware's VR mode decides whether a single fixed value or a
            // two-step copy is written.
            if (xTUModel.TuningControls.Find(x => x.Id == 102) != null)
            {
                // A result of 1 takes the branch logged as AUTO and 0 the fixed-value branch. Any
                // other value is logged and id 102 is left unwritten.
                int vr_auto = DCHU.GetCPUVRAuto();
                retStr += "CPUOC_BG, SetXTU VR_auto=" + vr_auto + "\r\n";
                if (vr_auto == 1)
                {
                    // The string parses to decimal.MaxValue, which is written once to id 102,
                    // followed by a 100 ms wait.
                    Result_Temp = Convert.ToDecimal("79228162514264337593543950335");
                    xTUModel.Write_XTU(102, Result_Temp, out bRestartRequired);
                    System.Threading.Thread.Sleep(100);
                    retStr += "CPUOC_BG, SetXTU CPU VR Current AUTO, , bRestartRequired=" + bRestartRequired + "\r\n";
                }
                else if (vr_auto == 0)
                {
                    XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 102).ActiveValue;
                    default_value = Convert.ToDecimal(xTUModel.CPU_VR_Auto_Default_From_XTU);
                    Result_Temp = Convert.ToDecimal(DCHU.GetCPUVRCurrentValue());
                    // The fixed-value branch writes CPU_VR_Auto_Default_From_XTU, waits 100 ms,
                    // then writes the firmware's VR value, with no comparison against the active
                    // value.
                    xTUModel.Write_XTU(102, default_value, out bRestartRequired);
                    System.Threading.Thread.Sleep(100);
                    xTUModel.Write_XTU(102, Result_Temp, out bRestartRequired);
                    retStr += "CPUOC_BG, SetXTU CPU VR Current Value=" + Convert.ToString(Result_Temp) + ", default_value=" + Convert.ToString(default_value) + "\r\n";
                }
                else
                {
                    retStr += "CPUOC_BG, SetXTU VR Auto error, VR_auto=" + vr_auto;
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, VR == null\r\n";
            }


            #region P-core
            // Ratios come from DCHU.GetCPUCoreRatioCurrentValue, which is given the XTU control id
            // itself (29 here) rather than a core number as SetCoreRatio is.
            if (xTUModel.TuningControls.Find(x => x.Id == 29) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 29).ActiveValue;
                default_value = xTUModel.TuningControls.Find(x => x.Id == 29).DefaultValue;
                // The firmware's current ratio for this id, converted to decimal; it is both the
                // comparison value and the written target.
                Result_Temp = Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(29));
                // Example: XTU active 45 and firmware 47 writes 47 through DoubleCheck; equal
                // values write nothing.
                if (XTU_CurrentValue != Result_Temp)
                {
                    DoubleCheck(29, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, SetXTU P Core 1=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, P Core 1 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 30) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 30).ActiveValue;
                default_value = xTUModel.TuningControls.Find(x => x.Id == 30).DefaultValue;
                Result_Temp = Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(30));
                if (XTU_CurrentValue != Result_Temp)
                {
                    DoubleCheck(30, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, SetXTU P Core 2=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, P Core 2 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 31) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 31).ActiveValue;
                default_value = xTUModel.TuningControls.Find(x => x.Id == 31).DefaultValue;
                Result_Temp = Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(31));
                if (XTU_CurrentValue != Result_Temp)
                {
                    DoubleCheck(31, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, SetXTU P Core 3=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, P Core 3 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 32) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 32).ActiveValue;
                default_value = xTUModel.TuningControls.Find(x => x.Id == 32).DefaultValue;
                Result_Temp = Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(32));
                if (XTU_CurrentValue != Result_Temp)
                {
                    DoubleCheck(32, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, SetXTU P Core 4=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, P Core 4 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 42) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 42).ActiveValue;
                default_value = xTUModel.TuningControls.Find(x => x.Id == 42).DefaultValue;
                Result_Temp = Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(42));
                if (XTU_CurrentValue != Result_Temp)
                {
                    DoubleCheck(42, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, SetXTU P Core 5=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, P Core 5 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 43) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 43).ActiveValue;
                default_value = xTUModel.TuningControls.Find(x => x.Id == 43).DefaultValue;
                Result_Temp = Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(43));
                if (XTU_CurrentValue != Result_Temp)
                {
                    DoubleCheck(43, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, SetXTU P Core 6=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, P Core 6 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 96) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 96).ActiveValue;
                default_value = xTUModel.TuningControls.Find(x => x.Id == 96).DefaultValue;
                Result_Temp = Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(96));
                if (XTU_CurrentValue != Result_Temp)
                {
                    DoubleCheck(96, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, SetXTU P Core 7=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, P Core 7 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 97) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 97).ActiveValue;
                default_value = xTUModel.TuningControls.Find(x => x.Id == 97).DefaultValue;
                Result_Temp = Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(97));
                if (XTU_CurrentValue != Result_Temp)
                {
                    DoubleCheck(97, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, SetXTU P Core 8=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, P Core 8 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 107) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 107).ActiveValue;
                default_value = xTUModel.TuningControls.Find(x => x.Id == 107).DefaultValue;
                Result_Temp = Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(107));
                if (XTU_CurrentValue != Result_Temp)
                {
                    DoubleCheck(107, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, SetXTU P Core 9=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, P Core 9 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 108) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 108).ActiveValue;
                default_value = xTUModel.TuningControls.Find(x => x.Id == 108).DefaultValue;
                Result_Temp = Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(108));
                if (XTU_CurrentValue != Result_Temp)
                {
                    DoubleCheck(108, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, SetXTU P Core 10=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, P Core 10 == null\r\n";
            }
            #endregion

            #region E-core
            // E-core ids 4500 to 4507 are also passed to GetCPUCoreRatioCurrentValue as XTU ids.
            if (xTUModel.TuningControls.Find(x => x.Id == 4500) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 4500).ActiveValue;
                default_value = xTUModel.TuningControls.Find(x => x.Id == 4500).DefaultValue;
                Result_Temp = Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(4500));
                if (XTU_CurrentValue != Result_Temp)
                {
                    DoubleCheck(4500, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, SetXTU E Core 1=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, E Core 1 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4501) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 4501).ActiveValue;
                default_value = xTUModel.TuningControls.Find(x => x.Id == 4501).DefaultValue;
                Result_Temp = Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(4501));
                if (XTU_CurrentValue != Result_Temp)
                {
                    DoubleCheck(4501, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, SetXTU E Core 2=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, E Core 2 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4502) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 4502).ActiveValue;
                default_value = xTUModel.TuningControls.Find(x => x.Id == 4502).DefaultValue;
                Result_Temp = Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(4502));
                if (XTU_CurrentValue != Result_Temp)
                {
                    DoubleCheck(4502, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, SetXTU E Core 3=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, E Core 3 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4503) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 4503).ActiveValue;
                default_value = xTUModel.TuningControls.Find(x => x.Id == 4503).DefaultValue;
                Result_Temp = Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(4503));
                if (XTU_CurrentValue != Result_Temp)
                {
                    DoubleCheck(4503, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, SetXTU E Core 4=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, E Core 4 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4504) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 4504).ActiveValue;
                default_value = xTUModel.TuningControls.Find(x => x.Id == 4504).DefaultValue;
                Result_Temp = Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(4504));
                if (XTU_CurrentValue != Result_Temp)
                {
                    DoubleCheck(4504, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, SetXTU E Core 5=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, E Core 5 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4505) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 4505).ActiveValue;
                default_value = xTUModel.TuningControls.Find(x => x.Id == 4505).DefaultValue;
                Result_Temp = Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(4505));
                if (XTU_CurrentValue != Result_Temp)
                {
                    DoubleCheck(4505, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, SetXTU E Core 6=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, E Core 6 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4506) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 4506).ActiveValue;
                default_value = xTUModel.TuningControls.Find(x => x.Id == 4506).DefaultValue;
                Result_Temp = Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(4506));
                if (XTU_CurrentValue != Result_Temp)
                {
                    DoubleCheck(4506, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, SetXTU E Core 7=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, E Core 7 == null\r\n";
            }
            if (xTUModel.TuningControls.Find(x => x.Id == 4507) != null)
            {
                XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 4507).ActiveValue;
                default_value = xTUModel.TuningControls.Find(x => x.Id == 4507).DefaultValue;
                Result_Temp = Convert.ToDecimal(DCHU.GetCPUCoreRatioCurrentValue(4507));
                if (XTU_CurrentValue != Result_Temp)
                {
                    DoubleCheck(4507, Result_Temp, xTUModel);
                    retStr += "CPUOC_BG, SetXTU E Core 8=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                }
            }
            else
            {
                retStr += "CPUOC_BG, SetXTU ERROR, E Core 8 == null\r\n";
            }
            #endregion

            // The voltage offset (34) and override (2) are copied only when this program controls
            // undervolting. Each has its own existence check, so one can be written without the
            // other. Here 34 is handled before 2, the reverse of LoadDefault.
            if (IsControlCenterControlCPUUnderVolting)
            {
                if (xTUModel.TuningControls.Find(x => x.Id == 34) != null)
                {
                    XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 34).ActiveValue;
                    default_value = Convert.ToDecimal(xTUModel.Default_Voltage_Offset);
                    Result_Temp = Convert.ToDecimal(DCHU.GetCPUVoltageOffset());
                    if (XTU_CurrentValue != Result_Temp)
                    {
                        DoubleCheck(34, Result_Temp, xTUModel);
                        retStr += "CPUOC_BG, SetXTU CPU voltage offset Value=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                    }
                }
                else
                {
                    retStr += "CPUOC_BG, SetXTU CPU voltage offset Value ERROR\r\n";
                    if (xTUModel.TuningControls.Find(x => x.Id == 34) == null)
                    {
                        retStr += "CPUOC_BG, SetXTU XTU 0x22 == null\r\n";
                    }
                }
                // The override target is the firmware's value from GetOverrideVoltageValue; the
                // default is read only for the log text.
                if (xTUModel.TuningControls.Find(x => x.Id == 2) != null)
                {
                    XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 2).ActiveValue;
                    default_value = Convert.ToDecimal(xTUModel.Default_Voltage_Override); // this is Zero.
                    Result_Temp = Convert.ToDecimal(DCHU.GetOverrideVoltageValue());
                    if (XTU_CurrentValue != Result_Temp)
                    {
                        DoubleCheck(2, Result_Temp, xTUModel);
                        retStr += "CPUOC_BG, SetXTU Override Voltage Value=" + Result_Temp + ", default_value=" + default_value + "\r\n";
                    }
                }
                else
                {
                    retStr += "CPUOC_BG, SetXTU CPU Override voltage ERROR\r\n";
                    if (xTUModel.TuningControls.Find(x => x.Id == 2) == null)
                    {
                        retStr += "CPUOC_BG, SetXTU XTU 0x02 == null\r\n";
                    }
                }

                #region Braritix Sixth Sense
                // Graphics voltage for custom id 1: id 81 is written 0 directly, then 83 is copied
                // from DCHU.GetGraphicsVoltage when it differs from XTU's active value.
                if (custom_id == 1)
                {
                    if (xTUModel.TuningControls.Find(x => x.Id == 83) != null && xTUModel.TuningControls.Find(x => x.Id == 100) != null)
                    {
                        // Direct write with no read-back; the restart flag it returns is only
                        // logged.
                        xTUModel.Write_XTU(81, 0, out bRestartRequired);
                        retStr += "CPUOC_BG, LoadBIOSDefault CPU Graphics Core and Graphics Media Voltage 0x51, , bRestartRequired=" + bRestartRequired + "\r\n";
                        XTU_CurrentValue = xTUModel.TuningControls.Find(x => x.Id == 83).ActiveValue;
                        default_value = Convert.ToDecimal(xTUModel.Default_Voltage_GT);
                        Result_Temp = Convert.ToDecimal(DCHU.GetGraphicsVoltage());
                        if (XTU_CurrentValue != Result_Temp)
                        {
                            DoubleCheck(83, Result_Temp, xTUModel);
                            retStr += "CPUOC_BG, SetXTU CPU Graphics and Graphics Media Voltage Offset=" + Result_Temp + ", custom_id=" + custom_id + ", default_value=" + default_value + "\r\n";
                        }
                    }
                    else
                    {
                        retStr += "CPUOC_BG, SetXTU Graphics Core and Graphics Media ERROR\r\n";
                        if (xTUModel.TuningControls.Find(x => x.Id == 83) == null)
                        {
                            retStr += "CPUOC_BG, SetXTU XTU 0x53 == null\r\n";
                        }
                        if (xTUModel.TuningControls.Find(x => x.Id == 100) == null)
                        {
                            retStr += "CPUOC_BG, SetXTU XTU 0x64 == null\r\n";
                        }
                    }
                }
                #endregion
            }

            // One commit after all copies, including the direct writes that were not verified.
            xTUModel.SetTuning.ApplyChanges(false);
            DebugLog.WriteDbgLog2Outlog(retStr);
            xTUModel = null;
        }

        /// <summary>
        /// Two-step write used by LoadDefault for offsets 34 and 83: writes pre_Set_Value, waits
        /// 500 ms, then writes set_value. Only the second write's result is returned, and neither
        /// write is read back.
        /// </summary>
        private bool WriteToXTU(uint id, decimal set_value, decimal pre_Set_Value, XTUModel xtu)
        {
            bool result = false;
            bool bRestart = false;
            // The first result is overwritten by the second write on the following lines.
            result = xtu.Write_XTU(id, pre_Set_Value, out bRestart);
            System.Threading.Thread.Sleep(500);
            result = xtu.Write_XTU(id, set_value, out bRestart);
            return result;
        }

        /// <summary>
        /// Writes set_value, waits 100 ms, then up to two times reads the active value and, if it
        /// differs, writes again and waits 100 ms. It returns as soon as a read matches. At most
        /// three writes happen, and the value after the third is not read. The return is the last
        /// Write_XTU result, not whether the read matched. ID must exist in TuningControls, since
        /// Find returns null otherwise and reading ActiveValue would throw.
        /// </summary>
        private bool DoubleCheck(uint ID, decimal set_value, XTUModel xtu)
        {
            bool result = false;
            bool bRestart = false;
            int send = 0;
            decimal value = 0;
            // The first write always happens, even when the control already holds set_value.
            result = xtu.Write_XTU(ID, set_value, out bRestart);
            System.Threading.Thread.Sleep(100);

            // send counts the retries, so the loop body runs at most twice. Example: target 47,
            // first read 45, rewrite, second read 47, return.
            do
            {
                value = xtu.TuningControls.Find(x => x.Id == ID).ActiveValue;
                // Exact decimal equality; a value that settles at 47.0 still equals 47, since
                // decimal comparison ignores trailing zeros.
                if (value == set_value)
                {
                    return result;
                }
                // Retry write, followed by a 100 ms wait before the next read or the exit.
                result = xtu.Write_XTU(ID, set_value, out bRestart);
                System.Threading.Thread.Sleep(100);
                send += 1;
            }
            while (send < 2);
            return result;
        }

        /// <summary>
        /// Runs each second while the timer is on. It refreshes the per-second reader and writes
        /// five readings into app-settings area 6 at offsets that follow one another: 9 (4 bytes),
        /// 13 (8 bytes), 21 (1 byte), 22 (1 byte) and 23 (4 bytes). Each field ends where the next
        /// begins, for example 9+4=13 and 13+8=21.
        /// </summary>
        private void ReadCPUDataPerSecond_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Creates a new reader if Window_Closing has cleared it, so a tick that runs after
            // closing still has a model.
            if (xtuModel_PerSecond == null)
            {
                xtuModel_PerSecond = new XTUModel();
            }
            xtuModel_PerSecond.Read_PerSecondInfo();
            // GetBytes lays the value out in machine byte order, and the call passes 4 as the
            // width for offset 9.
            byte[] CPU_Frequency_Per_Secondf_bytes = BitConverter.GetBytes(xtuModel_PerSecond.CPU_Frequency_Per_Second);
            DCHU.WriteAppSettings(6, 9, 4, CPU_Frequency_Per_Secondf_bytes);

            // Converted to double so GetBytes yields exactly eight bytes, matching the width 8
            // passed for offset 13.
            double Voltage_Per_Second_byts = System.Convert.ToDouble(xtuModel_PerSecond.Voltage_Per_Second);
            byte[] Voltage_Per_Second_bytes = BitConverter.GetBytes(Voltage_Per_Second_byts);
            DCHU.WriteAppSettings(6, 13, 8, Voltage_Per_Second_bytes);

            // Width 1 is passed for usage at offset 21.
            byte[] CPU_Usage_Per_Second_bytes = BitConverter.GetBytes(xtuModel_PerSecond.CPU_Usage_Per_Second);
            DCHU.WriteAppSettings(6, 21, 1, CPU_Usage_Per_Second_bytes);

            // Width 1 again, for temperature at offset 22.
            byte[] Temperature_Per_Second_bytes = BitConverter.GetBytes(xtuModel_PerSecond.Temperature_Per_Second);
            DCHU.WriteAppSettings(6, 22, 1, Temperature_Per_Second_bytes);

            // Memory frequency ends the block at offset 23 with width 4, so it spans offsets 23 to
            // 26.
            byte[] Memory_Frequency_Per_Second_bytes = BitConverter.GetBytes(xtuModel_PerSecond.Memory_Frequency_Per_Second);
            DCHU.WriteAppSettings(6, 23, 4, Memory_Frequency_Per_Second_bytes);
        }
        /// <summary>
        /// Drops the per-second reader; ReadCPUDataPerSecond_Elapsed creates a new one if it runs
        /// again.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            xtuModel_PerSecond = null;
        }
        #endregion

        /// <summary>
        /// The numeric values line up with custom_id. In this class only the value 1 changes
        /// behaviour, and it is tested as the literal 1.
        /// </summary>
        public enum Customer : int
        {
            Standard = 0,
            Braritix = 1,
            SOLRELOR = 2,
            Dorletia = 3,
            Gigabyte = 4,
            MIVOLIX = 5,
            Britedor = 6,
        }

        /// <summary>
        /// Power modes as integers. DCHUModel.GetCurrentPowerMode's int is compared with
        /// (int)ModeType.performance, which is 2, in ResetXTUInfo and LoadDefault.
        /// </summary>
        public enum ModeType : int
        {
            quiet = 0,
            pwrsaving = 1,
            performance = 2,
            entertainment = 3,
        }
    }
}
