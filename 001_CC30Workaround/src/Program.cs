/*
 * Runs one hardware or power-setting adjustment picked by the first command-line argument, then
 * exits. ExecWorkaround lowercases the argument and tests it against a fixed, ordered list of
 * substrings, and the first one found picks a single routine. Most routines take a snapshot of
 * every device through SetupAPI, filter it by device class GUID and then by a hardware-ID
 * substring. They may then check the device's status through the configuration manager and disable
 * and re-enable it, sometimes with a rescan of the device tree afterwards. The other routines
 * write values straight into the registry under the network, display or PCI enumeration keys.
 * Progress is written to a Windows event log through DebugLog.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using CC;

namespace CC30Workaround
{
    static class Program
    {
        /// <summary>
        /// Flag bits for SetupDiGetClassDevsW that can be combined. With DIGCF_ALLCLASSES the class
        /// GUID argument is ignored, which is why every scan can pass Guid.Empty.
        /// </summary>
        private const uint DIGCF_DEFAULT = 0x00000001;
        private const uint DIGCF_PRESENT = 0x00000002;
        private const uint DIGCF_ALLCLASSES = 0x00000004;
        private const uint DIGCF_PROFILE = 0x00000008;
        private const uint DIGCF_DEVICEINTERFACE = 0x00000010;

        /// <summary>
        /// Win32 error codes compared with Marshal.GetLastWin32Error. ERROR_NO_MORE_ITEMS ends each
        /// device enumeration loop, and ERROR_INVALID_DATA makes GetStringPropertyForDevice return
        /// null instead of throwing.
        /// </summary>
        private const uint ERROR_INVALID_DATA = 13;
        private const uint ERROR_NO_MORE_ITEMS = 259;
        private const uint ERROR_ELEMENT_NOT_FOUND = 1168;

        /// <summary>
        /// Install-function code stored in SP_CLASSINSTALL_HEADER.InstallFunction so that
        /// SetupDiChangeState applies the SP_PROPCHANGE_PARAMS state change.
        /// </summary>
        private const uint DIF_PROPERTYCHANGE = 0x00000012;

        /// <summary>
        /// SetupAPI device registry property codes, passed as the Property argument of
        /// SetupDiGetDeviceRegistryPropertyW; the scans here request SPDRP_HARDWAREID.
        /// </summary>
        public enum SPDRP
        {
            SPDRP_DEVICEDESC = 0x00000000,
            SPDRP_HARDWAREID = 0x00000001,
            SPDRP_COMPATIBLEIDS = 0x00000002,
            SPDRP_UNUSED0 = 0x00000003,
            SPDRP_SERVICE = 0x00000004,
            SPDRP_UNUSED1 = 0x00000005,
            SPDRP_UNUSED2 = 0x00000006,
            SPDRP_CLASS = 0x00000007,
            SPDRP_CLASSGUID = 0x00000008,
            SPDRP_DRIVER = 0x00000009,
            SPDRP_CONFIGFLAGS = 0x0000000A,
            SPDRP_MFG = 0x0000000B,
            SPDRP_FRIENDLYNAME = 0x0000000C,
            SPDRP_LOCATION_INFORMATION = 0x0000000D,
            SPDRP_PHYSICAL_DEVICE_OBJECT_NAME = 0x0000000E,
            SPDRP_CAPABILITIES = 0x0000000F,
            SPDRP_UI_NUMBER = 0x00000010,
            SPDRP_UPPERFILTERS = 0x00000011,
            SPDRP_LOWERFILTERS = 0x00000012,
            SPDRP_BUSTYPEGUID = 0x00000013,
            SPDRP_LEGACYBUSTYPE = 0x00000014,
            SPDRP_BUSNUMBER = 0x00000015,
            SPDRP_ENUMERATOR_NAME = 0x00000016,
            SPDRP_SECURITY = 0x00000017,
            SPDRP_SECURITY_SDS = 0x00000018,
            SPDRP_DEVTYPE = 0x00000019,
            SPDRP_EXCLUSIVE = 0x0000001A,
            SPDRP_CHARACTERISTICS = 0x0000001B,
            SPDRP_ADDRESS = 0x0000001C,
            SPDRP_UI_NUMBER_DESC_FORMAT = 0X0000001D,
            SPDRP_DEVICE_POWER_DATA = 0x0000001E,
            SPDRP_REMOVAL_POLICY = 0x0000001F,
            SPDRP_REMOVAL_POLICY_HW_DEFAULT = 0x00000020,
            SPDRP_REMOVAL_POLICY_OVERRIDE = 0x00000021,
            SPDRP_INSTALL_STATE = 0x00000022,
            SPDRP_LOCATION_PATHS = 0x00000023,
        }

        /// <summary>
        /// Header that begins every class-install parameter block; its cbSize must be the size of
        /// this header alone, not of the whole block that contains it.
        /// </summary>
        private struct SP_CLASSINSTALL_HEADER
        {
            public uint cbSize;
            public uint InstallFunction;
        }

        /// <summary>
        /// Per-device record filled by SetupDiEnumDeviceInfo; cbSize is set to the marshalled size
        /// before use, classGuid is what the scans filter on, and devInst is the devnode handle
        /// handed to the CM_* functions.
        /// </summary>
        private struct SP_DEVINFO_DATA
        {
            public uint cbSize;
            public Guid classGuid;
            public uint devInst;
            public IntPtr reserved;
        }

        /// <summary>
        /// Parameter block for a DIF_PROPERTYCHANGE request; its full marshalled size is passed as
        /// ClassInstallParamsSize to SetupDiSetClassInstallParams.
        /// </summary>
        private struct SP_PROPCHANGE_PARAMS
        {
            public SP_CLASSINSTALL_HEADER ClassInstallHeader;
            public uint StateChange;
            public uint Scope;
            public uint HwProfile;
        }

        /// <summary>
        /// Values written to SP_PROPCHANGE_PARAMS.StateChange; FixNH50Ax_HDA uses Disable and then
        /// Enable, and FixNH50Ax_USB31 uses Enable.
        /// </summary>
        internal enum StateChangeAction
        {
            Enable = 1,
            Disable = 2,
            PropChange = 3,
            Start = 4,
            Stop = 5,
        }

        /// <summary>
        /// Values written to SP_PROPCHANGE_PARAMS.Scope; the property-change calls here use
        /// ConfigSpecific together with HwProfile 0.
        /// </summary>
        internal enum Scopes
        {
            Global = 0x00000001,
            ConfigSpecific = 0x00000002,
            ConfigGeneral = 0x00000004,
        }


        /// <summary>
        /// CONFIGRET success value; any other result from CM_Get_DevNode_Status makes a scan skip
        /// that device and move on to the next index.
        /// </summary>
        const int CR_SUCCESS = 0x00000000;

        private const int DeviceFailed = 0;
        private const int DeviceDisabled = 1;
        private const int DeviceStopping = 2;
        private const int DeviceRunning = 3;
        private const int DeviceProblem = 4;


        /// <summary>
        /// Returns false and sets ERROR_NO_MORE_ITEMS once memberIndex passes the last device in
        /// the set, which is the only normal way out of the scan loops.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiEnumDeviceInfo(
            IntPtr deviceInfoSet,
            uint memberIndex,
            out SP_DEVINFO_DATA deviceInfoData);

        /// <summary>
        /// Frees a set returned by SetupDiGetClassDevsW; every scan calls it in its finally block
        /// when the handle is non-zero.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiDestroyDeviceInfoList(IntPtr handle);


        /// <summary>
        /// Attaches classInstallParams to one device in the set; the request only takes effect when
        /// SetupDiChangeState is called for that same device.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiSetClassInstallParams(
            IntPtr deviceInfoSet,
            [In] ref SP_DEVINFO_DATA deviceInfoData,
            [In] ref SP_PROPCHANGE_PARAMS classInstallParams,
            uint ClassInstallParamsSize);

        /// <summary>
        /// Returns a device information set handle that the caller owns and must free with
        /// SetupDiDestroyDeviceInfoList.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        static private extern IntPtr SetupDiGetClassDevsW([In] ref Guid ClassGuid,
            [MarshalAs(UnmanagedType.LPWStr)] string Enumerator, IntPtr parent, uint flags);

        /// <summary>
        /// Carries out the class-install request most recently attached with
        /// SetupDiSetClassInstallParams.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiChangeState(
            IntPtr deviceInfoSet,
            [In] ref SP_DEVINFO_DATA deviceInfoData
            );

        /// <summary>
        /// Removes the device from the system; FixNH50Ax_USB31 calls it before requesting Enable
        /// for the same record.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiRemoveDevice(
            IntPtr deviceInfoSet,
            [In] ref SP_DEVINFO_DATA deviceInfoData
            );   

        /// <summary>
        /// Copies the property into PropertyBuffer, up to PropertyBufferSize bytes, and writes the
        /// byte count the property needs into RequiredSize.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiGetDeviceRegistryPropertyW(
            IntPtr DeviceInfoSet,
            [In] ref SP_DEVINFO_DATA DeviceInfoData,
            uint Property,
            out uint PropertyRegDataType,
            IntPtr PropertyBuffer,
            uint PropertyBufferSize,
            [In] [Out] ref uint RequiredSize
        );

        /// <summary>
        /// Fills pulStatus with DN_* flag bits and pulProblemNumber with a CM_PROB_* code for the
        /// devnode dnDevInst.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        private static extern int CM_Get_DevNode_Status(ref int pulStatus, ref int pulProblemNumber, uint dnDevInst, int ulFlags);
        /// <summary>
        /// Status bit tested on pulStatus; when it is set the device is reported with a problem,
        /// and several routines only cycle devices that have it.
        /// </summary>
        const int DN_HAS_PROBLEM = 0x00000400;
        const int CM_PROB_DISABLED = 22;
        const int DN_PRIVATE_PROBLEM = 0x00008000;
        const int DN_STARTED = 0x00000008;

        /// <summary>
        /// Flag for CM_Locate_DevNode; with a null device ID it locates the root devnode of the
        /// local machine.
        /// </summary>
        const int CM_LOCATE_DEVNODE_NORMAL = 0;


        [DllImport("User32.dll")]
        static extern Int32 SendMessage(int hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);

        [DllImport("user32.dll")]
        static extern int FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Layout handed to SendMessage by reference; all three fields are declared as 32-bit
        /// integers.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public int dwData;
            public int cbData;
            public UInt32 lpData;
        }

        /// <summary>
        /// Reads one key from an INI section into retStr, copying def when the key is missing,
        /// limited to bufferSize characters.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        public static extern int GetPrivateProfileString(string section, string key,
            string def, StringBuilder retStr, int bufferSize, string filePath);

        [DllImport("DataAddress.dll")]
        static extern uint DataAddress(IntPtr data1);

        /// <summary>
        /// Each CM_* function here returns a CONFIGRET value, and 0 is success.
        /// </summary>
        [DllImport("cfgmgr32.dll")]
        public static extern uint CM_Locate_DevNode(ref uint DevInst, string pDeviceID, uint Flags);

        [DllImport("cfgmgr32.dll", SetLastError = true)]
        public static extern uint CM_Reenumerate_DevNode(uint DevInst, uint Flags);

        [DllImport("CfgMgr32.dll", SetLastError = true)]
        public static extern Int32 CM_Disable_DevNode(uint dnDevInst, uint ulFlags);

        [DllImport("CfgMgr32.dll", SetLastError = true)]
        public static extern Int32 CM_Enable_DevNode(uint dnDevInst, uint ulFlags);        

        /// <summary>
        /// Opens a registry key that belongs to the device described by deviceInfoData; the handle
        /// it returns is closed with RegCloseKey.
        /// </summary>
        [DllImport("Setupapi", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr SetupDiOpenDevRegKey(IntPtr hDeviceInfoSet,
                                                            ref SP_DEVINFO_DATA deviceInfoData,
                                                            uint scope,
                                                            uint hwProfile,
                                                            uint parameterRegistryValueKind,
                                                            uint samDesired);
        /// <summary>
        /// lpcbData goes in as the size of lpData and comes back as the number of bytes the value
        /// holds.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueExW", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern int RegQueryValueEx(
                                            IntPtr hKey,
                                            string lpValueName,
                                            int lpReserved,
                                            out uint lpType,
                                            [Out] byte[] lpData,
                                            ref uint lpcbData
                                        );

        [DllImport("advapi32.dll", EntryPoint = "RegCloseKey", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        static extern int RegCloseKey(IntPtr hKey);

        /// <summary>
        /// Flags for SetupUninstallOEMInf; SUOI_FORCEDELETE removes the INF even when a device
        /// still uses it.
        /// </summary>
        enum SetupUOInfFlags : uint
        {
            NONE = 0x00000000, //No flags.
            SUOI_FORCEDELETE = 0x00000001, //Version 5.0 and later. Force deletion of this INF.
        }
            [DllImport("setupapi.dll", SetLastError = true)]
        static extern bool SetupUninstallOEMInf(string InfFileName, SetupUOInfFlags Flags, IntPtr Reserved);

        [STAThread]
        static void Main(string[] args)
        {
            // Only args[0] is read, and any further arguments are ignored.
            if (args.Length > 0)
            {
                // Stored in the static field so that ExecWorkaround receives either the argument
                // or the default empty string.
                workaroundFunction = args[0];
            }
            // With no arguments the empty string matches no branch, so the only effect is an
            // "Unknown function" log entry.
            ExecWorkaround(workaroundFunction);
        }

        /// <summary>
        /// Defaults to empty; only Main assigns it.
        /// </summary>
        public static string workaroundFunction = "";

        /// <summary>
        /// Dispatches by case-insensitive substring test, in the order written, and stops at the
        /// first branch that matches. For example "CCDOFF" lowers to "ccdoff", which fails every
        /// earlier test including "ccdon", so it reaches V150PNxSetCCD(0). Putting a new key
        /// earlier in the chain can take over arguments that contain it.
        /// </summary>
        public static void ExecWorkaround(string function)
        {

            if (
                function.ToLower().Contains("utp")
                )
            {
                // Writes a single registry value for one fixed USB device instance; there is no
                // device scan or rescan in this branch.
                UncheckFingerPrintReaderSavePower();
            }
            else if(function.ToLower().Contains("dlp"))
            {
                // 0x01 for Power Saving enabled
                // 0x0 for Power Saving disabled
                DisableNetworkPowerSavingMode();
            }
            else if (function.ToLower().Contains("elp"))
            {
                // Adjusts the network class subkeys and then two fixed WDF keys; see
                // EnableNetworkPowerSavingMode.
                EnableNetworkPowerSavingMode();
            }
            else if (function.ToLower().Contains("rc"))
            {
                // Cycles the first matching card-reader devnode. The 5-second pause below comes
                // before the root rescan.
                FixNLxxRU_CardReader_DisableEnable();
                DebugLog("CC30workaround, CardReader_DisableEnable");
                System.Threading.Thread.Sleep(5000);
                // The return code (0, -1 or -2) is not checked, so a failed rescan still leads to
                // the log line below.
                ScanForHardwareChanges();
                DebugLog("CC30workaround, ScanForHardwareChanges");
            }
            else if (function.ToLower().Contains("fh"))
            {
                // Three separate scans, each with its own device set; the HDA and first USB fix
                // use class-installer calls, while the last uses direct CM disable/enable, after a
                // 1-second pause.
                FixNH50Ax_HDA();
                FixNH50Ax_USB31();
                System.Threading.Thread.Sleep(1000);
                FixNH50ADS_USB31();
                DebugLog("CC30workaround, Fix HDA");               
            }
            else if (function.ToLower().Contains("fpm"))
            {
                // The fix cycles the first matching pointing device without checking its status;
                // the 2-second pause lets it come back before the whole tree is rescanned.
                FixNHxxEREP_PS2Mouse_DisableEnable();
                System.Threading.Thread.Sleep(2000);
                ScanForHardwareChanges();
                DebugLog("CC30workaround, fix PS2 Mouse");
            }
            else if (function.ToLower().Contains("ccdon"))
            {
                // 1 enables the matching USB devnode; ccdoff passes 0, which disables it.
                V150PNxSetCCD(1);
                DebugLog("CC30workaround, CCD On");
            }
            else if (function.ToLower().Contains("ccdoff"))
            {
                V150PNxSetCCD(0);
                DebugLog("CC30workaround, CCD Off");
            }
            else if (function.ToLower().Contains("rdl"))
            {
                // Sets a DWORD in every numbered display-class subkey under CurrentControlSet.
                NP60HPHL_RemoveHDRLimit();
                DebugLog("CC30workaround, Unlock HDR Limit");
            }
            else if (function.ToLower().Contains("fs3fs"))
            {
                // Same kind of write as the rdl branch, but under ControlSet001 and with a
                // different value name; no device is cycled.
                NP60PNPHL_FixS3ResumeScreenFlicker();
                DebugLog("CC30workaround, Fix 165MHz Panel S3 resume Screen Flicker");
            }
            else if (function.ToLower().Contains("165owa"))
            {
                // Does the same registry write as fs3fs and then also cycles the first matching
                // display adapter.
                NP60PNPHL_FixS3ResumeScreenFlickerAndDisableEnableIntelVGA();
                DebugLog("CC30workaround, Fix 165MHz Panel S3 resume Screen Flicker And Reset VGA");
            }
            else if (function.ToLower().Contains("npcfon"))
            {
                // Enables the matching software-device node; npcfoff passes 0 to disable it.
                V150PNxSetNPCF(1);
            }
            else if (function.ToLower().Contains("npcfoff"))
            {
                V150PNxSetNPCF(0);
            }
            else if (function.ToLower().Contains("c2"))
            {
                // All Unlock C2 methods defeat resume less than 2 mins, so sleep first then change to C2
                System.Threading.Thread.Sleep(120000);

                // Runs only after the two-minute wait above; the call itself is a single DCHU
                // package request.
                FixNH5xJNx_Unlock_C2();
                DebugLog("CC30workaround, Fix Unlock C2");           
            }
            else if (function.ToLower().Contains("ucsi"))
            {
                // Waits 15 seconds first, then cycles the matching connector-manager device only
                // if it reports a problem, then rescans from the root.
                System.Threading.Thread.Sleep(15000);
                FixPDxxPNx_USCI_DisableEnable();
                System.Threading.Thread.Sleep(100);
                ScanForHardwareChanges();
                DebugLog("CC30workaround, USCI Device Disable/Enable");
            }
            else if (function.ToLower().Contains("dtt_isst"))
            {
                // Problem devices are cycled on worker threads, so the short pause before the
                // rescan does not wait for those threads to finish.
                System.Threading.Thread.Sleep(15000);
                FixPDxxPNx_DTT_ISST_DisableEnable();             
                System.Threading.Thread.Sleep(100);
                ScanForHardwareChanges();
                DebugLog("CC30workaround, DTT/iSST Device Disable/Enable");
            }
            else if (function.ToLower().Contains("tbt3"))
            {
                // Add delay 10 secs first
                System.Threading.Thread.Sleep(10000);
                // Problem devices found are cycled on worker threads under mutexTbt3; no rescan
                // follows in this branch.
                Check_TBT3_Device_DisableEnable();
                DebugLog("CC30workaround, TBT3 Device Disable/Enable ");
            }
            else if (function.ToLower().Contains("clsp"))
            {
                // arg value 0
                if ( function.ToLower().Contains("0") )
                {                  
                    // "0" is tested before "1", so "clsp10" gives 0; an argument with neither
                    // digit does nothing and logs nothing.
                    CheckRealtekLanPowerSaving(0);     
                }
                // arg value 1
                else if (  function.ToLower().Contains("1") )
                {
                    CheckRealtekLanPowerSaving(1);
                }
            }
            else
            {
                // Reached by any argument that contains none of the keys above, including the
                // empty default.
                DebugLog("CC30workaround, Unknown function=" + function);
            }
        }
         
        /// <summary>
        /// Setup class GUIDs compared with SP_DEVINFO_DATA.classGuid. Guid equality ignores the
        /// letter case of the source text, so ComPort and Ports hold the same value.
        /// </summary>
        static System.Guid ComPort = new System.Guid("4d36e978-e325-11ce-bfc1-08002be10318");
        static System.Guid USB = new System.Guid("36fc9e60-c465-11cf-8056-444553540000");
        static System.Guid Sensor = new System.Guid("5175d334-c371-4806-b3ba-71fd53c9258d");
        static System.Guid Net = new System.Guid("4D36E972-E325-11CE-BFC1-08002BE10318");
        static System.Guid CDROM = new System.Guid("4D36E965-E325-11CE-BFC1-08002BE10318");
        static System.Guid DiskDrive = new System.Guid("4D36E967-E325-11CE-BFC1-08002BE10318");
        static System.Guid Display = new System.Guid("4D36E968-E325-11CE-BFC1-08002BE10318");
        static System.Guid FDC = new System.Guid("4D36E969-E325-11CE-BFC1-08002BE10318");
        static System.Guid FloppyDisk = new System.Guid("4D36E980-E325-11CE-BFC1-08002BE10318");
        static System.Guid HDC = new System.Guid("4D36E96A-E325-11CE-BFC1-08002BE10318");
        static System.Guid HIDClass = new System.Guid("745A17A0-74D3-11D0-B6FE-00A0C90F57DA");
        static System.Guid IEEE1394 = new System.Guid("6BDD1FC1-810F-11D0-BEC7-08002BE2092F");
        static System.Guid Image = new System.Guid("6BDD1FC6-810F-11D0-BEC7-08002BE2092F");
        static System.Guid Keyboard = new System.Guid("4D36E96B-E325-11CE-BFC1-08002BE10318");
        static System.Guid Modem = new System.Guid("4D36E96D-E325-11CE-BFC1-08002BE10318");
        static System.Guid Mouse = new System.Guid("4D36E96F-E325-11CE-BFC1-08002BE10318");
        static System.Guid Media = new System.Guid("4D36E96C-E325-11CE-BFC1-08002BE10318");
        static System.Guid Ports = new System.Guid("4D36E978-E325-11CE-BFC1-08002BE10318");
        static System.Guid SCSIAdapter = new System.Guid("4D36E97B-E325-11CE-BFC1-08002BE10318");
        static System.Guid SystemGuid = new System.Guid("4D36E97D-E325-11CE-BFC1-08002BE10318");
        static System.Guid MTD = new System.Guid("4D36E970-E325-11CE-BFC1-08002BE10318");
        static System.Guid SoftwareDevices = new System.Guid("62F9C741-B25A-46CE-B54C-9BCCCE08B6F2");
        static System.Guid UCM = new System.Guid("e6f1aa1c-7f3b-4473-b2e8-c97d8ac71d53");
        static System.Guid Software_Component = new System.Guid("5c4c3332-344d-483c-8739-259e934c9cc8");
        static System.Guid Bluetooth = new System.Guid("e0cbf06c-cd8b-4647-bb8a-263b43f0f974");


        /// <summary>
        /// Opens a new EventLog object on each call and writes an information entry under the given
        /// source and log. EventLog.WriteEntry registers the source if it does not exist yet, and
        /// that step needs administrative rights.
        /// </summary>
        public static void DebugLog(string log)
        {
            System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
            eventLog.Source = "PowerBIOSServer_Out";
            eventLog.Log = "OutLog";
            eventLog.WriteEntry(log);
        }

        /// <summary>
        /// Scans the network adapter class subkeys, sets PowerSavingMode to the string "0" in the
        /// first subkey that has that value, and stops.
        /// </summary>
        private static void DisableNetworkPowerSavingMode()
        {
            string pcieGBEParentKey = "SYSTEM\\CurrentControlSet\\Control\\Class\\{4d36e972-e325-11ce-bfc1-08002be10318}";
            string pcieGBEParentDeviceparameterKey = null;
            Microsoft.Win32.RegistryKey parentRegistryKey = Microsoft.Win32.Registry.LocalMachine;
            // Opened writable because the subkeys are read through it; the write itself goes
            // through Registry.SetValue with a full path.
            Microsoft.Win32.RegistryKey parentKey = parentRegistryKey.OpenSubKey(pcieGBEParentKey, true);

            Microsoft.Win32.RegistryKey pSubKey = null;
            string[] strSubKeyNames = parentKey.GetSubKeyNames();
            foreach (string strSubKeyName in strSubKeyNames)
            {
                pSubKey = parentKey.OpenSubKey(strSubKeyName);
                // A subkey is matched when GetValue returns non-null for PowerSavingMode, so a
                // subkey without that value is passed over and the loop continues.
                if (pSubKey.GetValue("PowerSavingMode") != null)
                {
                    // find key then break
                    pcieGBEParentDeviceparameterKey = pSubKey.ToString();
                    // RegistryKey.ToString returns the full path starting with HKEY_LOCAL_MACHINE,
                    // which is the form Registry.SetValue expects; a string argument is stored as
                    // REG_SZ.
                    Microsoft.Win32.Registry.SetValue(pcieGBEParentDeviceparameterKey, "PowerSavingMode", "0");
                    DebugLog("CC30workaround, Disable Realtek PCIe GBE Family Controller, PowerSavingMode=0");
                    break;
                }

            }

        }


        /// <summary>
        /// Unlike the disable path, does not stop at the first adapter: every class subkey except
        /// "Properties" is checked. It then rewrites idle and wake settings under two fixed WDF
        /// keys, but only for values that already exist.
        /// </summary>
        private static void EnableNetworkPowerSavingMode()
        {
            string pcieGBEParentKey = "SYSTEM\\CurrentControlSet\\Control\\Class\\{4d36e972-e325-11ce-bfc1-08002be10318}";
            string pcieGBEParentDeviceparameterKey = null;
            Microsoft.Win32.RegistryKey parentRegistryKey = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey parentKey = parentRegistryKey.OpenSubKey(pcieGBEParentKey, true);

            Microsoft.Win32.RegistryKey pSubKey = null;
            string[] strSubKeyNames = parentKey.GetSubKeyNames();
            foreach (string strSubKeyName in strSubKeyNames)
            {
                // Compared in lowercase, so "Properties" in any letter case is skipped before
                // OpenSubKey is tried on it.
                if (strSubKeyName.ToLower().Equals("properties"))
                {
                    continue;
                }
                pSubKey = parentKey.OpenSubKey(strSubKeyName);

                // Values are handled in the order GetValueNames returns them. With
                // [PowerSavingMode, PnPCapabilities] only PowerSavingMode is written, because the
                // break below fires first; with the reverse order both are written.
                string[] valuenames = pSubKey.GetValueNames();
                bool hasPowerSavemodeValue = false;
                foreach (string saveEntry in valuenames)
                {
                    if (saveEntry.Equals("PowerSavingMode"))
                    {
                        pcieGBEParentDeviceparameterKey = pSubKey.ToString();
                        // Stored as the string "1" (REG_SZ), the same type the disable path
                        // writes.
                        Microsoft.Win32.Registry.SetValue(pcieGBEParentDeviceparameterKey, "PowerSavingMode", "1");
                        DebugLog("CC30workaround, Enable Realtek PCIe GBE Family Controller, PowerSavingMode=1");
                        hasPowerSavemodeValue = true;
                    }
                    if (saveEntry.Equals("PnPCapabilities"))
                    {
                        // Stored as the DWORD 256, and only when the subkey already has a
                        // PnPCapabilities value.
                        Microsoft.Win32.Registry.SetValue(pSubKey.ToString(), "PnPCapabilities", 256, Microsoft.Win32.RegistryValueKind.DWord);
                        DebugLog("CC30workaround, Enable Realtek PCIe GBE Family Controller, PnPCapabilities=1");
                    }

                    if (hasPowerSavemodeValue)
                    {   //find it then escape
                        break;
                    }
                }

                // Closes the read handle for this subkey; the writes were made through separate
                // Registry.SetValue calls.
                pSubKey.Close();
            }

            // Fixed path to a single device instance under ControlSet001; if the key does not
            // exist, OpenSubKey returns null and this block is skipped.
            string intelLanWDFParentDeviceparameterKey = "SYSTEM\\ControlSet001\\Enum\\PCI\\VEN_10EC&DEV_8168&SUBSYS_96001558&REV_15\\01000000684CE00000\\Device Parameters\\WDF";
            Microsoft.Win32.RegistryKey intelLanParentRegistryKey = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey intelLanParentKey = intelLanParentRegistryKey.OpenSubKey(intelLanWDFParentDeviceparameterKey, true);
            if (intelLanParentKey != null)
            {
                string[] valuenames = intelLanParentKey.GetValueNames();
                foreach (string saveEntry in valuenames)
                {
                    if (saveEntry.Equals("IdleInWorkingState"))
                    {
                        intelLanWDFParentDeviceparameterKey = intelLanParentKey.ToString();
                        // Only value names that already exist are rewritten, each to the DWORD 1;
                        // no missing value is created.
                        Microsoft.Win32.Registry.SetValue(intelLanWDFParentDeviceparameterKey, "IdleInWorkingState", 1, Microsoft.Win32.RegistryValueKind.DWord);
                        DebugLog("CC30workaround, Enable Realtek PCIe GBE Family Controller, IdleInWorkingState=1");
                    }

                    if (saveEntry.Equals("WakeFromSleepState"))
                    {
                        intelLanWDFParentDeviceparameterKey = intelLanParentKey.ToString();
                        Microsoft.Win32.Registry.SetValue(intelLanWDFParentDeviceparameterKey, "WakeFromSleepState", 1, Microsoft.Win32.RegistryValueKind.DWord);
                        DebugLog("CC30workaround, Enable Realtek PCIe GBE Family Controller, WakeFromSleepState=1");
                    }
                }
            }

            // A second fixed instance path that differs only in its subsystem ID; it is handled
            // exactly like the first block.
            string intelLan2WDFParentDeviceparameterKey = "SYSTEM\\ControlSet001\\Enum\\PCI\\VEN_10EC&DEV_8168&SUBSYS_A5011558&REV_15\\01000000684CE00000\\Device Parameters\\WDF";
            Microsoft.Win32.RegistryKey intelLanParentRegistryKey2 = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey intelLanParentKey2 = intelLanParentRegistryKey.OpenSubKey(intelLan2WDFParentDeviceparameterKey, true);
            if (intelLanParentKey2 != null)
            {
                string[] valuenames = intelLanParentKey2.GetValueNames();
                foreach (string saveEntry in valuenames)
                {
                    if (saveEntry.Equals("IdleInWorkingState"))
                    {
                        intelLanWDFParentDeviceparameterKey = intelLanParentKey2.ToString();
                        Microsoft.Win32.Registry.SetValue(intelLanWDFParentDeviceparameterKey, "IdleInWorkingState", 1, Microsoft.Win32.RegistryValueKind.DWord);
                        DebugLog("CC30workaround, Enable Realtek PCIe GBE Family Controller, IdleInWorkingState=1");
                    }

                    if (saveEntry.Equals("WakeFromSleepState"))
                    {
                        intelLanWDFParentDeviceparameterKey = intelLanParentKey2.ToString();
                        Microsoft.Win32.Registry.SetValue(intelLanWDFParentDeviceparameterKey, "WakeFromSleepState", 1, Microsoft.Win32.RegistryValueKind.DWord);
                        DebugLog("CC30workaround, Enable Realtek PCIe GBE Family Controller, WakeFromSleepState=1");
                    }
                }
            }
        }

        /// <summary>
        /// Sets IdleInWorkingState to 0 under the WDF parameters of one fixed USB device instance
        /// and logs either success or that the key was missing.
        /// </summary>
        private static void UncheckFingerPrintReaderSavePower()
        {
            string parentKey = "SYSTEM\\CurrentControlSet\\Enum\\USB\\VID_04F3&PID_0C63\\5&2698d51a&0&5\\Device Parameters\\WDF";
            Microsoft.Win32.RegistryKey parentRegistryKey = Microsoft.Win32.Registry.LocalMachine;
            // Opened writable; a null result means the key does not exist, which is handled in the
            // else branch.
            parentRegistryKey = parentRegistryKey.OpenSubKey(parentKey, true);

            if (parentRegistryKey != null)
            {
                // An int passed to RegistryKey.SetValue is stored as REG_DWORD.
                parentRegistryKey.SetValue("IdleInWorkingState", 0);
                DebugLog("CC30workaround, UncheckFingerPrintReaderSavePower, IdleInWorkingState=0");
                parentRegistryKey.Close();
            }
            else
            {
                DebugLog("CC30workaround, UncheckFingerPrintReaderSavePower, pRegKey=null");
            }
        }



        /// <summary>
        /// Throws ApplicationException when the error code is non-zero. The default -1 means the
        /// code is read from Marshal.GetLastWin32Error; any other value is used as given. Every
        /// caller here catches the exception and returns, so a throw ends the scan.
        /// </summary>
        private static void CheckError(string message, int lasterror = -1)
        {

            int errorCode = lasterror == -1 ? Marshal.GetLastWin32Error() : lasterror;

            if (errorCode != 0)
                throw new System.ApplicationException(
                    String.Format("Error disabling hardware device (Code {0}): {1}", errorCode,
                                  message));
        }

        /// <summary>
        /// Reads a device registry property through a fixed 512-byte unmanaged buffer and decodes
        /// it as UTF-16. It returns null on ERROR_INVALID_DATA and throws through CheckError on any
        /// other non-zero last error. The buffer is freed in finally on every path.
        /// </summary>
        private static string GetStringPropertyForDevice(IntPtr info, SP_DEVINFO_DATA devdata, uint propId)
        {
            uint proptype, buffersize;
            IntPtr buffer = IntPtr.Zero;
            try
            {
                // 512 bytes hold 256 UTF-16 characters. A larger property makes the call fail, and
                // its error is not ERROR_INVALID_DATA, so CheckError throws.
                const uint bufsize = 512;
                buffer = Marshal.AllocHGlobal((int)bufsize);

                uint zero = 0;
                // The bool result is not read; success or failure is judged afterwards from the
                // last Win32 error.
                SetupDiGetDeviceRegistryPropertyW(info, ref devdata, propId,
                                                  out proptype, buffer, bufsize, ref zero);

                // RequiredSize is capped at the buffer size so the copy never reads past the
                // allocation. For example, a RequiredSize of 60 copies 60 bytes, or 30 characters
                // including the NULs.
                byte[] buff = new byte[Math.Min(zero, bufsize)];
                Marshal.Copy(buffer, buff, 0, buff.Length);

                // ERROR_INVALID_DATA occurs when disabling a problematic device that does not itself have an error, e.g. a parent device
                int error = Marshal.GetLastWin32Error();
                if (error == ERROR_INVALID_DATA)
                    return null;
                CheckError("SetupDiGetDeviceProperty", error);

                // Hardware IDs are a multi-string, and the decoded text keeps the NUL separators,
                // so one Contains test checks every ID of the device at once.
                return Encoding.Unicode.GetString(buff);
            }
            finally
            {
                if (buffer != IntPtr.Zero) Marshal.FreeHGlobal(buffer);
            }

        }

        

        /// <summary>
        /// Returns 0 on success, -1 if the root devnode cannot be found and -2 if re-enumerating it
        /// fails. Re-enumerating from the root covers the whole device tree.
        /// </summary>
        public static int ScanForHardwareChanges()
        {
            // Locate the root device node.
            // If you pass NULL for MachineName and specify the CM_LOCATE_DEVNODE_NORMAL flag, the root device node on the local machine is located.
            uint rootDevInst = 0;
            uint cmRet = CM_Locate_DevNode(ref rootDevInst, null, CM_LOCATE_DEVNODE_NORMAL);
            if (cmRet != 0)
                return -1;

            // The flag value is passed unchanged to CM_Reenumerate_DevNode; any non-zero CONFIGRET
            // becomes -2.
            cmRet = CM_Reenumerate_DevNode(rootDevInst, 0x00000004);
            if (cmRet != 0)
                return -2;

            return 0;
        }


        // set NH50Ax HDA back to normal status
        private static void FixNH50Ax_HDA()
        {
            // Class filter left empty because DIGCF_ALLCLASSES returns every class; the filtering
            // is done by comparing classGuid in the loop.
            Guid guid = System.Guid.Empty;
            IntPtr info = IntPtr.Zero;

            bool cmStatBool = false;
            try
            {
                // 1st call SetupDiGetClassDevs(), Flags=4: DIGCF_ALLCLASSES
                info = SetupDiGetClassDevsW(ref guid, null, IntPtr.Zero, DIGCF_ALLCLASSES);
                // A failure here throws into the catch below, which returns without logging; the
                // finally block still frees a non-zero handle.
                CheckError("SetupDiGetClassDevs", -1);

                // 2rd loop to device
                SP_DEVINFO_DATA devdata = new SP_DEVINFO_DATA { cbSize = (uint)Marshal.SizeOf(typeof(SP_DEVINFO_DATA)) };
                uint i;
                // No upper bound: the loop ends only at ERROR_NO_MORE_ITEMS, at the break after
                // the first matching device, or on an exception.
                for (i = 0; ; i++)
                {
                    SetupDiEnumDeviceInfo(info, i, out devdata);
                    if (Marshal.GetLastWin32Error() == ERROR_NO_MORE_ITEMS)
                    {
                        break;
                    }

                    string devInstString;
                    devInstString = "";

                    // 3rd find specific class guid
                    if (devdata.classGuid == SystemGuid)
                    {

                        string cstrDevInst = devdata.devInst.ToString();
                        // 4th find specific HardwareID
                        devInstString = GetStringPropertyForDevice(info, devdata, (uint)SPDRP.SPDRP_HARDWAREID);
                        // Null means the property read reported ERROR_INVALID_DATA, and the device
                        // is skipped.
                        if (devInstString != null)
                        {
                            // Either substring is enough; both are matched against the whole
                            // multi-string of hardware IDs.
                            if (devInstString.Contains("PCI\\VEN_10DE&DEV_1AEB") ||
                                devInstString.Contains("PCI\\VEN_10DE&DEV_10F9")) // PCI\VEN_10DE&DEV_10F9&SUBSYS_10F910DE&REV_A1
                            {
                                int pStatus = 0; // ptr to flags that describe the device's status
                                int pProblem = 0; // ptr to device problem number
                                int Result = CM_Get_DevNode_Status(ref pStatus, ref pProblem, devdata.devInst, 0x00000000);

                                if (Result != CR_SUCCESS)
                                {
                                    // Moves on to the next index, so a later device with the same
                                    // ID can still be handled.
                                    continue;
                                }

                                // A matching device that reports no problem is left alone, but the
                                // break below still ends the scan.
                                if ((pStatus & DN_HAS_PROBLEM) != 0)
                                {
                                    DebugLog("Fix " + devInstString);

                                    // cbSize is the header's own size even though the whole
                                    // SP_PROPCHANGE_PARAMS is passed later.
                                    SP_CLASSINSTALL_HEADER header = new SP_CLASSINSTALL_HEADER { cbSize = (uint)Marshal.SizeOf(typeof(SP_CLASSINSTALL_HEADER)), InstallFunction = DIF_PROPERTYCHANGE };
                                    SP_PROPCHANGE_PARAMS @params = new SP_PROPCHANGE_PARAMS
                                    {
                                        ClassInstallHeader = header,
                                        StateChange = (uint)StateChangeAction.Disable,
                                        Scope = (uint)Scopes.ConfigSpecific,
                                        HwProfile = 0
                                    };

                                    // Attaches the Disable request to this device; it takes effect
                                    // only in the SetupDiChangeState call that follows.
                                    cmStatBool = SetupDiSetClassInstallParams(info, ref devdata, ref @params,
                                               (uint)Marshal.SizeOf(typeof(SP_PROPCHANGE_PARAMS)));
                                    CheckError("SetupDiSetClassInstallParams", -1);

                                    // The last error read right after this call is kept in
                                    // nLastError, but CheckError reads it again itself.
                                    cmStatBool = SetupDiChangeState(info, ref devdata);

                                    int nLastError = Marshal.GetLastWin32Error();
                                    CheckError("SetupDiChangeState", -1);

                                    System.Threading.Thread.Sleep(2000);

                                    // The same parameter block is reused, and only StateChange is
                                    // flipped, so the header, scope and profile stay the same for
                                    // the Enable request.
                                    @params.StateChange = (uint)StateChangeAction.Enable;

                                    cmStatBool = SetupDiSetClassInstallParams(info, ref devdata, ref @params,
                                                           (uint)Marshal.SizeOf(typeof(SP_PROPCHANGE_PARAMS)));
                                    CheckError("SetupDiSetClassInstallParams", -1);

                                    cmStatBool = SetupDiChangeState(info, ref devdata);
                                    nLastError = Marshal.GetLastWin32Error();
                                    CheckError("SetupDiChangeState", -1);

                                }

                                // Stops after the first device whose hardware ID matched and whose
                                // status could be read, whether it was cycled or not.
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception, from CheckError or from the interop calls, ends the fix with no
                // log entry.
                return;
            }
            finally
            {
                // Runs on every exit path, including the early return from the catch block.
                if (info != IntPtr.Zero) SetupDiDestroyDeviceInfoList(info);
            }
        }

        // set NH50Ax USB31 back to normal status
        private static void FixNH50Ax_USB31()
        {
            Guid guid = System.Guid.Empty;
            IntPtr info = IntPtr.Zero;

            bool cmStatBool = false;
            try
            {
                // 1st call SetupDiGetClassDevs(), Flags=4: DIGCF_ALLCLASSES
                info = SetupDiGetClassDevsW(ref guid, null, IntPtr.Zero, DIGCF_ALLCLASSES);
                CheckError("SetupDiGetClassDevs", -1);

                // 2rd loop to device
                SP_DEVINFO_DATA devdata = new SP_DEVINFO_DATA { cbSize = (uint)Marshal.SizeOf(typeof(SP_DEVINFO_DATA)) };
                uint i;
                for (i = 0; ; i++)
                {
                    SetupDiEnumDeviceInfo(info, i, out devdata);
                    if (Marshal.GetLastWin32Error() == ERROR_NO_MORE_ITEMS)
                    {
                        break;
                    }

                    string devInstString;
                    devInstString = "";

                    // 3rd find specific class guid
                    if (devdata.classGuid == USB)
                    {

                        string cstrDevInst = devdata.devInst.ToString();
                        // 4th find specific HardwareID
                        devInstString = GetStringPropertyForDevice(info, devdata, (uint)SPDRP.SPDRP_HARDWAREID);
                        
                        if (devInstString != null)
                        {
                            // Either of two USB controller hardware IDs selects the device.
                            if (devInstString.Contains("PCI\\VEN_10DE&DEV_1AEC") ||
                                devInstString.Contains("PCI\\VEN_10DE&DEV_1ADA"))
                            {
                                int pStatus = 0; // ptr to flags that describe the device's status
                                int pProblem = 0; // ptr to device problem number
                                int Result = CM_Get_DevNode_Status(ref pStatus, ref pProblem, devdata.devInst, 0x00000000);

                                if (Result != CR_SUCCESS)
                                {
                                    continue;
                                }

                                if ((pStatus & DN_HAS_PROBLEM) != 0)
                                {
                                    DebugLog("Fix " + devInstString);


                                    // The bool result is not checked; the Enable request below
                                    // runs whether or not the removal succeeded.
                                    bool removeStat = SetupDiRemoveDevice(info, ref devdata);

                                    System.Threading.Thread.Sleep(2000); // Sleep 2000 moseconds
                                    SP_CLASSINSTALL_HEADER header = new SP_CLASSINSTALL_HEADER { cbSize = (uint)Marshal.SizeOf(typeof(SP_CLASSINSTALL_HEADER)), InstallFunction = DIF_PROPERTYCHANGE };
                                    // The same device record is used after removal, with an Enable
                                    // request sent through the class installer.
                                    SP_PROPCHANGE_PARAMS @params = new SP_PROPCHANGE_PARAMS
                                    {
                                        ClassInstallHeader = header,
                                        StateChange = (uint)StateChangeAction.Enable,
                                        Scope = (uint)Scopes.ConfigSpecific,
                                        HwProfile = 0
                                    };

                                    cmStatBool = SetupDiSetClassInstallParams(info, ref devdata, ref @params,
                                               (uint)Marshal.SizeOf(typeof(SP_PROPCHANGE_PARAMS)));
                                    CheckError("SetupDiSetClassInstallParams", -1);

                                    cmStatBool = SetupDiChangeState(info, ref devdata);

                                    int nLastError = Marshal.GetLastWin32Error();
                                    CheckError("SetupDiChangeState", -1);

                                }

                                // Ends the scan after the first matching device whose status could
                                // be read.
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (info != IntPtr.Zero) SetupDiDestroyDeviceInfoList(info);
            }
        }

        // set NH50ADS USB back to normal status
        private static void FixNH50ADS_USB31()
        {
            Guid guid = System.Guid.Empty;
            IntPtr info = IntPtr.Zero;

            bool cmStatBool = false;
            try
            {
                // 1st call SetupDiGetClassDevs(), Flags=4: DIGCF_ALLCLASSES
                info = SetupDiGetClassDevsW(ref guid, null, IntPtr.Zero, DIGCF_ALLCLASSES);
                CheckError("SetupDiGetClassDevs", -1);

                // 2rd loop to device
                SP_DEVINFO_DATA devdata = new SP_DEVINFO_DATA { cbSize = (uint)Marshal.SizeOf(typeof(SP_DEVINFO_DATA)) };
                uint i;
                for (i = 0; ; i++)
                {
                    SetupDiEnumDeviceInfo(info, i, out devdata);
                    if (Marshal.GetLastWin32Error() == ERROR_NO_MORE_ITEMS)
                    {
                        break;
                    }

                    string devInstString;
                    devInstString = "";

                    // 3rd find specific class guid
                    if (devdata.classGuid == USB)
                    {

                        string cstrDevInst = devdata.devInst.ToString();
                        // 4th find specific HardwareID
                        devInstString = GetStringPropertyForDevice(info, devdata, (uint)SPDRP.SPDRP_HARDWAREID);
                        if (devInstString != null)
                        {
                            if (devInstString.Contains("PCI\\VEN_10DE&DEV_1ADB"))
                            {
                                int pStatus = 0; // ptr to flags that describe the device's status
                                int pProblem = 0; // ptr to device problem number
                                int Result = CM_Get_DevNode_Status(ref pStatus, ref pProblem, devdata.devInst, 0x00000000);

                                if (Result != CR_SUCCESS)
                                {
                                    continue;
                                }
                                // Only a successful status query is required here; the status
                                // flags themselves are not checked, and neither CM result is
                                // checked.
                                Result = CM_Disable_DevNode(devdata.devInst, 0);
                                System.Threading.Thread.Sleep(500);
                                Result = CM_Enable_DevNode(devdata.devInst, 0);

                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (info != IntPtr.Zero) SetupDiDestroyDeviceInfoList(info);
            }
        }

        //"Fix NL5xSU_SU -Card Reader  
        public static void FixNLxxRU_CardReader_DisableEnable()
        {
            Guid guid = System.Guid.Empty;
            IntPtr info = IntPtr.Zero;

            bool cmStatBool = false;
            try
            {
                // 1st call SetupDiGetClassDevs(), Flags=4: DIGCF_ALLCLASSES
                info = SetupDiGetClassDevsW(ref guid, null, IntPtr.Zero, DIGCF_ALLCLASSES);
                CheckError("SetupDiGetClassDevs", -1);

                // 2rd loop to device
                SP_DEVINFO_DATA devdata = new SP_DEVINFO_DATA { cbSize = (uint)Marshal.SizeOf(typeof(SP_DEVINFO_DATA)) };
                uint i;
                for (i = 0; ; i++)
                {
                    SetupDiEnumDeviceInfo(info, i, out devdata);
                    if (Marshal.GetLastWin32Error() == ERROR_NO_MORE_ITEMS)
                    {
                        break;
                    }

                    string devInstString;
                    devInstString = "";

                    // 3rd find specific class guid
                    if (devdata.classGuid == MTD || devdata.classGuid == SCSIAdapter)
                    {

                        string cstrDevInst = devdata.devInst.ToString();
                        // 4th find specific HardwareID
                        devInstString = GetStringPropertyForDevice(info, devdata, (uint)SPDRP.SPDRP_HARDWAREID);
                        if (devInstString != null)
                        {
                            if (devInstString.Contains("PCI\\VEN_1217&DEV_8621") ||
                                devInstString.Contains("PCI\\VEN_10EC&DEV_522A") ||
                                devInstString.Contains("PCI\\VEN_10EC&DEV_5287")) // PCI\VEN_10EC&DEV_5287&SUBSYS_52878665&REV_05\4&1F64AEC4&0&00E0
                            {
                                int pStatus = 0; // ptr to flags that describe the device's status
                                int pProblem = 0; // ptr to device problem number
                                int Result = CM_Get_DevNode_Status(ref pStatus, ref pProblem, devdata.devInst, 0x00000000);

                                if (Result != CR_SUCCESS)
                                {
                                    continue;
                                }

                                // Disable is sent three times, 100 ms apart, and the device is
                                // re-enabled after a further 2 seconds; no CM result is checked.
                                Result = CM_Disable_DevNode(devdata.devInst, 0);
                                System.Threading.Thread.Sleep(100);
                                Result = CM_Disable_DevNode(devdata.devInst, 0);
                                System.Threading.Thread.Sleep(100);
                                Result = CM_Disable_DevNode(devdata.devInst, 0);
                                System.Threading.Thread.Sleep(2000);
                                Result = CM_Enable_DevNode(devdata.devInst, 0);

                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (info != IntPtr.Zero) SetupDiDestroyDeviceInfoList(info);
            }
        }
        //Find PS2 Mouse and Disable/Enable
        public static void FixNHxxEREP_PS2Mouse_DisableEnable()
        {
            Guid guid = System.Guid.Empty;
            IntPtr info = IntPtr.Zero;

            bool cmStatBool = false;
            try
            {
                // 1st call SetupDiGetClassDevs(), Flags=4: DIGCF_ALLCLASSES
                info = SetupDiGetClassDevsW(ref guid, null, IntPtr.Zero, DIGCF_ALLCLASSES);
                CheckError("SetupDiGetClassDevs", -1);

                // 2rd loop to device
                SP_DEVINFO_DATA devdata = new SP_DEVINFO_DATA { cbSize = (uint)Marshal.SizeOf(typeof(SP_DEVINFO_DATA)) };
                uint i;
                for (i = 0; ; i++)
                {
                    SetupDiEnumDeviceInfo(info, i, out devdata);
                    if (Marshal.GetLastWin32Error() == ERROR_NO_MORE_ITEMS)
                    {
                        break;
                    }

                    string devInstString;
                    devInstString = "";

                    // 3rd find specific class guid
                    if (devdata.classGuid == Mouse)
                    {

                        string cstrDevInst = devdata.devInst.ToString();
                        // 4th find specific HardwareID
                        devInstString = GetStringPropertyForDevice(info, devdata, (uint)SPDRP.SPDRP_HARDWAREID);
                        if (devInstString != null)
                        {
                            if (devInstString.Contains("ACPI\\VEN_SYNA&DEV_1201") ||
                                devInstString.Contains("ACPI\\VEN_ETD&DEV_0465") ||
                                devInstString.Contains("ACPI\\VEN_FTE&DEV_1000"))
                            {
                                int pStatus = 0; // ptr to flags that describe the device's status
                                int pProblem = 0; // ptr to device problem number
                                // Unlike the other scans, the status result is overwritten at
                                // once, so the device is cycled even when the status query fails.
                                int Result = CM_Get_DevNode_Status(ref pStatus, ref pProblem, devdata.devInst, 0x00000000);

                                Result = CM_Disable_DevNode(devdata.devInst, 0);
                                System.Threading.Thread.Sleep(1000);
                                Result = CM_Enable_DevNode(devdata.devInst, 0);

                                break;
                            }
                        }
                    }
                }

            }
            catch
            {
                return;
            }
            finally
            {
                if (info != IntPtr.Zero) SetupDiDestroyDeviceInfoList(info);
            }
        }

        /// <summary>
        /// OnOff 1 enables and OnOff 0 disables the first USB device that matches one hardware ID.
        /// Any other value changes nothing, but the scan still stops at that device.
        /// </summary>
        public static void V150PNxSetCCD(int OnOff)
        {
            Guid guid = System.Guid.Empty;
            IntPtr info = IntPtr.Zero;

            bool cmStatBool = false;
            try
            {
                // 1st call SetupDiGetClassDevs(), Flags=4: DIGCF_ALLCLASSES
                info = SetupDiGetClassDevsW(ref guid, null, IntPtr.Zero, DIGCF_ALLCLASSES);
                CheckError("SetupDiGetClassDevs", -1);

                // 2rd loop to device
                SP_DEVINFO_DATA devdata = new SP_DEVINFO_DATA { cbSize = (uint)Marshal.SizeOf(typeof(SP_DEVINFO_DATA)) };
                uint i;
                for (i = 0; ; i++)
                {
                    SetupDiEnumDeviceInfo(info, i, out devdata);
                    if (Marshal.GetLastWin32Error() == ERROR_NO_MORE_ITEMS)
                    {
                        break;
                    }

                    string devInstString;
                    devInstString = "";

                    if (devdata.classGuid == USB)
                    {


                        string cstrDevInst = devdata.devInst.ToString();
                        // 4th find specific HardwareID
                        devInstString = GetStringPropertyForDevice(info, devdata, (uint)SPDRP.SPDRP_HARDWAREID);
                        if (devInstString != null)
                        {
                            if (devInstString.Contains("USB\\VID_04F2&PID_B729"))
                            {
                                int pStatus = 0; // ptr to flags that describe the device's status
                                int pProblem = 0; // ptr to device problem number
                                // The status result is not consulted; the device is acted on once
                                // its ID matches.
                                int Result = CM_Get_DevNode_Status(ref pStatus, ref pProblem, devdata.devInst, 0x00000000);
                                if (OnOff == 1)
                                {
                                    Result = CM_Enable_DevNode(devdata.devInst, 0);
                                }

                                if (OnOff == 0)
                                {
                                    // Disable is sent three times, 100 ms apart, with the flag
                                    // value 8 instead of the 0 used by the other routines.
                                    Result = CM_Disable_DevNode(devdata.devInst, 8);
                                    System.Threading.Thread.Sleep(100);
                                    Result = CM_Disable_DevNode(devdata.devInst, 8);
                                    System.Threading.Thread.Sleep(100);
                                    Result = CM_Disable_DevNode(devdata.devInst, 8);
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (info != IntPtr.Zero) SetupDiDestroyDeviceInfoList(info);
            }
        }


        /// <summary>
        /// Same on/off logic as V150PNxSetCCD, applied to the first software-device node that
        /// matches one ACPI hardware ID.
        /// </summary>
        public static void V150PNxSetNPCF(int OnOff)
        {
            Guid guid = System.Guid.Empty;
            IntPtr info = IntPtr.Zero;

            bool cmStatBool = false;
            try
            {
                // 1st call SetupDiGetClassDevs(), Flags=4: DIGCF_ALLCLASSES
                info = SetupDiGetClassDevsW(ref guid, null, IntPtr.Zero, DIGCF_ALLCLASSES);
                CheckError("SetupDiGetClassDevs", -1);

                // 2rd loop to device
                SP_DEVINFO_DATA devdata = new SP_DEVINFO_DATA { cbSize = (uint)Marshal.SizeOf(typeof(SP_DEVINFO_DATA)) };
                uint i;
                for (i = 0; ; i++)
                {
                    SetupDiEnumDeviceInfo(info, i, out devdata);
                    if (Marshal.GetLastWin32Error() == ERROR_NO_MORE_ITEMS)
                    {
                        break;
                    }

                    string devInstString;
                    devInstString = "";
                    if (devdata.classGuid == SoftwareDevices)
                    {

                        string cstrDevInst = devdata.devInst.ToString();
                        // 4th find specific HardwareID
                        devInstString = GetStringPropertyForDevice(info, devdata, (uint)SPDRP.SPDRP_HARDWAREID);
                        if (devInstString != null)
                        {
                            if (devInstString.Contains("ACPI\\VEN_NVDA&DEV_0820"))
                            {
                                int pStatus = 0; // ptr to flags that describe the device's status
                                int pProblem = 0; // ptr to device problem number
                                int Result = CM_Get_DevNode_Status(ref pStatus, ref pProblem, devdata.devInst, 0x00000000);

                                if (OnOff == 1)
                                {
                                    Result = CM_Enable_DevNode(devdata.devInst, 0);
                                }

                                if (OnOff == 0)
                                {
                                    Result = CM_Disable_DevNode(devdata.devInst, 8);
                                    System.Threading.Thread.Sleep(100);
                                    Result = CM_Disable_DevNode(devdata.devInst, 8);
                                    System.Threading.Thread.Sleep(100);
                                    Result = CM_Disable_DevNode(devdata.devInst, 8);
                                }
                                break;
                            }
                        }
                    }
                }


            }
            catch
            {
                return;
            }
            finally
            {
                if (info != IntPtr.Zero) SetupDiDestroyDeviceInfoList(info);
            }
        }

        /// <summary>
        /// Writes the DWORD 1 to every numbered subkey of the display adapter class under
        /// CurrentControlSet; subkeys whose names are not numbers are skipped.
        /// </summary>
        public static void NP60HPHL_RemoveHDRLimit()
        {
            string parentKey = "SYSTEM\\CurrentControlSet\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}";
            Microsoft.Win32.RegistryKey parentRegistryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(parentKey, true);
            string[] strSubKeyNames = parentRegistryKey.GetSubKeyNames();

            foreach (string strSubKeyName in strSubKeyNames)
            {
                int dtest = 0;
                // Numbered subkeys such as "0000" parse as 0 and are written; a name like
                // "Properties" fails to parse and is skipped.
                if (int.TryParse(strSubKeyName, out dtest)) //here will check if string can be converted to an int
                {
                    // Opened writable so that SetValue can store the DWORD directly; the handle is
                    // closed right after the write.
                    Microsoft.Win32.RegistryKey subkey = parentRegistryKey.OpenSubKey(strSubKeyName, true);
                    subkey.SetValue("LFP_NitRanges_FFFF", 0x00000001, Microsoft.Win32.RegistryValueKind.DWord);
                    subkey.Close();
                }
            }

            parentRegistryKey.Close();
        }

        /// <summary>
        /// Same numbered-subkey walk as NP60HPHL_RemoveHDRLimit, but under ControlSet001, setting a
        /// different value name to the DWORD 1.
        /// </summary>
        public static void NP60PNPHL_FixS3ResumeScreenFlicker()
        {
            string parentKey = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}";
            Microsoft.Win32.RegistryKey parentRegistryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(parentKey, true);

            string[] strSubKeyNames = parentRegistryKey.GetSubKeyNames();

            foreach (string strSubKeyName in strSubKeyNames)
            {
                int dtest = 0;
                if (int.TryParse(strSubKeyName, out dtest)) //here will check if string can be converted to an int
                {
                    Microsoft.Win32.RegistryKey subkey = parentRegistryKey.OpenSubKey(strSubKeyName, true);
                    subkey.SetValue("ParadeMuxEdpLinkRateDataReloadTrigger", 0x00000001, Microsoft.Win32.RegistryValueKind.DWord);
                    subkey.Close();
                }
            }
            parentRegistryKey.Close();
        }

        /// <summary>
        /// Performs the same registry write as NP60PNPHL_FixS3ResumeScreenFlicker, then scans for
        /// one display adapter ID and cycles it. Only the device scan is inside the try block, so
        /// an exception in the registry part is not caught here.
        /// </summary>
        public static void NP60PNPHL_FixS3ResumeScreenFlickerAndDisableEnableIntelVGA()
        {
            string parentKey = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}";
            Microsoft.Win32.RegistryKey parentRegistryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(parentKey, true);

            string[] strSubKeyNames = parentRegistryKey.GetSubKeyNames();

            foreach (string strSubKeyName in strSubKeyNames)
            {
                int dtest = 0;
                if (int.TryParse(strSubKeyName, out dtest)) //here will check if string can be converted to an int
                {
                    Microsoft.Win32.RegistryKey subkey = parentRegistryKey.OpenSubKey(strSubKeyName, true);
                    subkey.SetValue("ParadeMuxEdpLinkRateDataReloadTrigger", 0x00000001, Microsoft.Win32.RegistryValueKind.DWord);
                    subkey.Close();
                }
            }
            parentRegistryKey.Close();

            Guid guid = System.Guid.Empty;
            IntPtr info = IntPtr.Zero;

            bool cmStatBool = false;
            try
            {
                // 1st call SetupDiGetClassDevs(), Flags=4: DIGCF_ALLCLASSES
                info = SetupDiGetClassDevsW(ref guid, null, IntPtr.Zero, DIGCF_ALLCLASSES);
                CheckError("SetupDiGetClassDevs", -1);

                // 2rd loop to device
                SP_DEVINFO_DATA devdata = new SP_DEVINFO_DATA { cbSize = (uint)Marshal.SizeOf(typeof(SP_DEVINFO_DATA)) };
                uint i;
                for (i = 0; ; i++)
                {
                    SetupDiEnumDeviceInfo(info, i, out devdata);
                    if (Marshal.GetLastWin32Error() == ERROR_NO_MORE_ITEMS)
                    {
                        break;
                    }

                    string devInstString;
                    devInstString = "";

                    // 3rd find specific class guid
                    if (devdata.classGuid == Display)
                    {

                        string cstrDevInst = devdata.devInst.ToString();
                        // 4th find specific HardwareID
                        devInstString = GetStringPropertyForDevice(info, devdata, (uint)SPDRP.SPDRP_HARDWAREID);
                        if (devInstString != null)
                        {
                            if (devInstString.Contains("PCI\\VEN_8086&DEV_46A6")) //PCI\VEN_8086&DEV_46A6&SUBSYS_96001558&REV_0C
                            {
                                int pStatus = 0; // ptr to flags that describe the device's status
                                int pProblem = 0; // ptr to device problem number
                                int Result = CM_Get_DevNode_Status(ref pStatus, ref pProblem, devdata.devInst, 0x00000000);

                                // Three disables sent back to back with no pause, then one second
                                // before enabling; neither the status nor the CM results are
                                // checked.
                                Result = CM_Disable_DevNode(devdata.devInst, 0);
                                Result = CM_Disable_DevNode(devdata.devInst, 0);
                                Result = CM_Disable_DevNode(devdata.devInst, 0);
                                System.Threading.Thread.Sleep(1000);
                                Result = CM_Enable_DevNode(devdata.devInst, 0);

                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (info != IntPtr.Zero) SetupDiDestroyDeviceInfoList(info);
            }
        }


        /// <summary>
        /// Builds a 256-byte input buffer whose first two bytes are set and whose other bytes stay
        /// zero, and passes it with type 4 and a second 256-byte buffer to DCHU.SetWMIPackageEx.
        /// The result is not read.
        /// </summary>
        private static void FixNH5xJNx_Unlock_C2()
        {
            byte[] buffer1 = new byte[256];
            byte[] buffer2 = new byte[256];
            buffer1[0] = 0x1A;
            buffer1[1] = 0x01;
            int type = 4;
            DCHU.SetWMIPackageEx(type, buffer1, ref buffer2);
        }

        /// <summary>
        /// Cycles the first connector-manager-class device that matches the hardware ID, but only
        /// when its status has DN_HAS_PROBLEM; the sequence is three disables 100 ms apart, then an
        /// enable after 2 seconds.
        /// </summary>
        private static void FixPDxxPNx_USCI_DisableEnable()
        {
            Guid guid = System.Guid.Empty;
            IntPtr info = IntPtr.Zero;

            bool cmStatBool = false;
            try
            {
                // 1st call SetupDiGetClassDevs(), Flags=4: DIGCF_ALLCLASSES
                info = SetupDiGetClassDevsW(ref guid, null, IntPtr.Zero, DIGCF_ALLCLASSES);
                CheckError("SetupDiGetClassDevs", -1);

                // 2rd loop to device
                SP_DEVINFO_DATA devdata = new SP_DEVINFO_DATA { cbSize = (uint)Marshal.SizeOf(typeof(SP_DEVINFO_DATA)) };
                uint i;
                for (i = 0; ; i++)
                {
                    SetupDiEnumDeviceInfo(info, i, out devdata);
                    if (Marshal.GetLastWin32Error() == ERROR_NO_MORE_ITEMS)
                    {
                        break;
                    }

                    string devInstString;
                    devInstString = "";

                    // 3rd find specific class guid
                    if (devdata.classGuid == UCM)
                    {

                        string cstrDevInst = devdata.devInst.ToString();
                        // 4th find specific HardwareID
                        devInstString = GetStringPropertyForDevice(info, devdata, (uint)SPDRP.SPDRP_HARDWAREID);
                        if (devInstString != null)
                        {
                            if (devInstString.Contains("ACPI\\VEN_USB&DEV_C000")) // UCSI0_ACPI_HID(USBC000)
                            {
                                int pStatus = 0; // ptr to flags that describe the device's status
                                int pProblem = 0; // ptr to device problem number
                                int Result = CM_Get_DevNode_Status(ref pStatus, ref pProblem, devdata.devInst, 0x00000000);

                                if (Result != CR_SUCCESS)
                                {
                                    continue;
                                }

                                if ((pStatus & DN_HAS_PROBLEM) != 0)
                                {
                                    Result = CM_Disable_DevNode(devdata.devInst, 0);
                                    System.Threading.Thread.Sleep(100);
                                    Result = CM_Disable_DevNode(devdata.devInst, 0);
                                    System.Threading.Thread.Sleep(100);
                                    Result = CM_Disable_DevNode(devdata.devInst, 0);
                                    System.Threading.Thread.Sleep(2000);
                                    Result = CM_Enable_DevNode(devdata.devInst, 0);
                                }

                                // The scan stops at the first matching device whose status could
                                // be read, whether it was cycled or not.
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (info != IntPtr.Zero) SetupDiDestroyDeviceInfoList(info);
            }
        }

        /// <summary>
        /// Checks both the System and Software Component classes. It does not stop at the first
        /// match: each matching device with a problem is cycled by DeviceDisableEnable on its own
        /// new thread, so several devices can be cycled at the same time.
        /// </summary>
        private static void FixPDxxPNx_DTT_ISST_DisableEnable()
        {
            Guid guid = System.Guid.Empty;
            IntPtr info = IntPtr.Zero;

            bool cmStatBool = false;
            try
            {
                // 1st call SetupDiGetClassDevs(), Flags=4: DIGCF_ALLCLASSES
                info = SetupDiGetClassDevsW(ref guid, null, IntPtr.Zero, DIGCF_ALLCLASSES);
                CheckError("SetupDiGetClassDevs", -1);

                // 2rd loop to device
                SP_DEVINFO_DATA devdata = new SP_DEVINFO_DATA { cbSize = (uint)Marshal.SizeOf(typeof(SP_DEVINFO_DATA)) };
                uint i;
                for (i = 0; ; i++)
                {
                    SetupDiEnumDeviceInfo(info, i, out devdata);
                    if (Marshal.GetLastWin32Error() == ERROR_NO_MORE_ITEMS)
                    {
                        break;
                    }

                    string devInstString;
                    devInstString = "";

                    // 3rd find specific class guid
                    // For DTT and iSST, control hub
                    if (devdata.classGuid == SystemGuid || devdata.classGuid == Software_Component)
                    {
                        string cstrDevInst = devdata.devInst.ToString();
                        // 4th find specific HardwareID
                        devInstString = GetStringPropertyForDevice(info, devdata, (uint)SPDRP.SPDRP_HARDWAREID);
                        if (devInstString != null)
                        {
                            // {DD8E82AE-334B-49A2-AEAE-AEB0FD5C40DD} is for DTT
                            // SWC\VID8086_DTT_1.0 is for iSST, control hub
                            if (devInstString.Contains("DD8E82AE-334B-49A2-AEAE-AEB0FD5C40DD") || devInstString.Contains("SWC\\VID8086_DTT_1.0"))
                            {
                                // Logged for every match before the status check, so it also
                                // appears for devices that turn out to have no problem.
                                DebugLog("CC30workaround, Found, devicepath=" + devInstString.ToString());
                                int pStatus = 0; // ptr to flags that describe the device's status
                                int pProblem = 0; // ptr to device problem number
                                int Result = CM_Get_DevNode_Status(ref pStatus, ref pProblem, devdata.devInst, 0x00000000);

                                if (Result != CR_SUCCESS)
                                {
                                    continue;
                                }

                                if ((pStatus & DN_HAS_PROBLEM) != 0)
                                {
                                    // New threads are foreground threads by default, so the
                                    // process stays alive until each cycle finishes even after
                                    // ExecWorkaround returns.
                                    System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(DeviceDisableEnable));
                                    // Only the devnode handle is passed, boxed as a uint, so the
                                    // thread does not depend on the device set that the finally
                                    // block frees.
                                    t.Start(devdata.devInst);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (info != IntPtr.Zero) SetupDiDestroyDeviceInfoList(info);
            }

        }

        /// <summary>
        /// An unnamed mutex, so it only orders callers inside this process.
        /// </summary>
        static System.Threading.Mutex mutexTbt3 = new System.Threading.Mutex();
        /// <summary>
        /// Takes mutexTbt3, then starts a DeviceDisableEnable thread for each USB-class device with
        /// the USB4 hardware ID that reports a problem. The scan continues past the first match.
        /// </summary>
        private static void Check_TBT3_Device_DisableEnable()
        {
            // Blocks until this thread owns the mutex.
            mutexTbt3.WaitOne();
            Guid guid = System.Guid.Empty;
            IntPtr info = IntPtr.Zero;

            bool cmStatBool = false;
            try
            {
                // 1st call SetupDiGetClassDevs(), Flags=4: DIGCF_ALLCLASSES
                info = SetupDiGetClassDevsW(ref guid, null, IntPtr.Zero, DIGCF_ALLCLASSES);
                CheckError("SetupDiGetClassDevs", -1);

                // 2rd loop to device
                SP_DEVINFO_DATA devdata = new SP_DEVINFO_DATA { cbSize = (uint)Marshal.SizeOf(typeof(SP_DEVINFO_DATA)) };
                uint i;
                for (i = 0; ; i++)
                {
                    SetupDiEnumDeviceInfo(info, i, out devdata);
                    if (Marshal.GetLastWin32Error() == ERROR_NO_MORE_ITEMS)
                    {
                        break;
                    }

                    string devInstString;
                    devInstString = "";

                    // 3rd find specific class guid
                    if (devdata.classGuid == USB)
                    {

                        string cstrDevInst = devdata.devInst.ToString();
                        // 4th find specific HardwareID
                        devInstString = GetStringPropertyForDevice(info, devdata, (uint)SPDRP.SPDRP_HARDWAREID);
                        
                        if (devInstString != null)
                        {
                            // USB4\VID_8086&PID_15EF
                            if (devInstString.Contains("USB4\\VID_8086&PID_15EF"))
                            {
                                int pStatus = 0; // ptr to flags that describe the device's status
                                int pProblem = 0; // ptr to device problem number
                                int Result = CM_Get_DevNode_Status(ref pStatus, ref pProblem, devdata.devInst, 0x00000000);

                                if (Result != CR_SUCCESS)
                                {
                                    continue;
                                }

                                if ((pStatus & DN_HAS_PROBLEM) != 0)
                                {
                                    System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(DeviceDisableEnable));
                                    t.Start(devdata.devInst);
                                }
                            }
                        }
                    }
                }
                // Released once the scan is done, which can be before the worker threads it
                // started have finished cycling their devices.
                mutexTbt3.ReleaseMutex();
            }
            catch
            {
                return;
            }   
            finally
            {
                if (info != IntPtr.Zero) SetupDiDestroyDeviceInfoList(info);
            }
        }

        /// <summary>
        /// Cycles the first Bluetooth-class device with the given USB hardware ID, using the
        /// three-disables-then-enable sequence. A message box naming the match is shown first.
        /// </summary>
        private static void AX200BT_Device_DisableEnable()
        {
            Guid guid = System.Guid.Empty;
            IntPtr info = IntPtr.Zero;

            bool cmStatBool = false;
            try
            {
                // 1st call SetupDiGetClassDevs(), Flags=4: DIGCF_ALLCLASSES
                info = SetupDiGetClassDevsW(ref guid, null, IntPtr.Zero, DIGCF_ALLCLASSES);
                CheckError("SetupDiGetClassDevs", -1);

                // 2rd loop to device
                SP_DEVINFO_DATA devdata = new SP_DEVINFO_DATA { cbSize = (uint)Marshal.SizeOf(typeof(SP_DEVINFO_DATA)) };
                uint i;
                for (i = 0; ; i++)
                {
                    SetupDiEnumDeviceInfo(info, i, out devdata);
                    if (Marshal.GetLastWin32Error() == ERROR_NO_MORE_ITEMS)
                    {
                        break;
                    }

                    string devInstString;
                    devInstString = "";

                    // 3rd find specific class guid
                    if (devdata.classGuid == Bluetooth)
                    {

                        string cstrDevInst = devdata.devInst.ToString();
                        // 4th find specific HardwareID
                        devInstString = GetStringPropertyForDevice(info, devdata, (uint)SPDRP.SPDRP_HARDWAREID);

                        if (devInstString != null)
                        {
                            // USB\VID_8087&PID_0029
                             if (devInstString.Contains("USB\\VID_8087&PID_0029"))
                            {
                                // A modal message box: the disable/enable sequence does not start
                                // until the user dismisses it.
                                System.Windows.Forms.MessageBox.Show("Found, devicepath=" + devInstString.ToString());
                                int pStatus = 0; // ptr to flags that describe the device's status
                                int pProblem = 0; // ptr to device problem number
                                int Result = CM_Get_DevNode_Status(ref pStatus, ref pProblem, devdata.devInst, 0x00000000);

                                if (Result != CR_SUCCESS)
                                {
                                    continue;
                                }

                                Result = CM_Disable_DevNode(devdata.devInst, 0);
                                System.Threading.Thread.Sleep(100);
                                Result = CM_Disable_DevNode(devdata.devInst, 0);
                                System.Threading.Thread.Sleep(100);
                                Result = CM_Disable_DevNode(devdata.devInst, 0);
                                System.Threading.Thread.Sleep(2000);
                                Result = CM_Enable_DevNode(devdata.devInst, 0);

                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (info != IntPtr.Zero) SetupDiDestroyDeviceInfoList(info);
            }
        }


        /// <summary>
        /// Thread entry point: cycles one devnode with three disables 100 ms apart and an enable 2
        /// seconds later, and logs before and after. obj must be a boxed uint, otherwise the cast
        /// throws InvalidCastException on the worker thread.
        /// </summary>
        private static void DeviceDisableEnable(Object obj)
        {
            uint devinst = (uint)obj;
            DebugLog("CC30workaround, DeviceDisableEnable, devInst=" + devinst.ToString());
            int result = CM_Disable_DevNode(devinst, 0);
            System.Threading.Thread.Sleep(100);
            result = CM_Disable_DevNode(devinst, 0);
            System.Threading.Thread.Sleep(100);
            result = CM_Disable_DevNode(devinst, 0);
            System.Threading.Thread.Sleep(2000);
            result = CM_Enable_DevNode(devinst, 0);
            DebugLog("CC30workaround, DeviceDisableEnable, devInst=" + devinst.ToString() + " done.");
        }

        /// <summary>
        /// Writes value as the DWORD IdleInWorkingState for every PCI enumeration subkey whose name
        /// contains both vendor and device substrings, ignoring letter case. Each write goes to a
        /// fixed instance segment under that subkey.
        /// </summary>
        private static void CheckRealtekLanPowerSaving(int value)
        {
            string rootRegKey = "SYSTEM\\ControlSet001\\Enum\\PCI";
            Microsoft.Win32.RegistryKey parentRegistryKey = Microsoft.Win32.Registry.LocalMachine;
            parentRegistryKey = parentRegistryKey.OpenSubKey(rootRegKey, true);

            // Read before the try block, so an exception from opening or listing the PCI key is
            // not caught here.
            string[] strSubKeyNames = parentRegistryKey.GetSubKeyNames();

            string Indirectkey = "";
            try
            {
                foreach (string strSubKeyName in strSubKeyNames)
                {
                    if ( strSubKeyName.ToLower().Contains("ven_10ec") &&
                         strSubKeyName.ToLower().Contains("dev_8168")
                         )
                    {
                        // The instance segment is fixed, so the path points at one instance name
                        // under every matching subkey.
                        Indirectkey = "HKEY_LOCAL_MACHINE\\SYSTEM\\ControlSet001\\Enum\\PCI\\" + strSubKeyName + "\\01000000684CE00000\\Device Parameters\\WDF";
                        DebugLog("CC30workaround, CheckRealtekLanPowerSaving, lanKey=" + Indirectkey);
                        object v = value;
                        // Registry.SetValue creates any key on the path that does not exist yet,
                        // so the write can create the WDF key when that instance has none.
                        Microsoft.Win32.Registry.SetValue(Indirectkey, "IdleInWorkingState", v, Microsoft.Win32.RegistryValueKind.DWord);
                        DebugLog("CC30workaround, CheckRealtekLanPowerSaving, IdleInWorkingState=" + value);
                    }

                    
                }
                
                // Only closed when the loop finishes; an exception skips this line and goes to the
                // log below.
                parentRegistryKey.Close();              

            }
            catch (Exception e)
            {
                // Logs the whole exception, including its message and stack trace, and returns
                // normally.
                DebugLog("CC30workaround, CheckRealtekLanPowerSaving, exp=" + e);
            }
        }
    }
}
