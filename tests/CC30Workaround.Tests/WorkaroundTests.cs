/*
 * Runs the CC30Workaround modes through Program.ExecWorkaround and checks their effects: registry
 * values under the HKLM control sets, the lines of a device list file, a controller package, and
 * entries in the OutLog event log. The static constructor points Mono's registry, event log,
 * device list and controller state at a per-process temporary folder before any test runs. Dispose
 * deletes both control set trees and the device list after each test, so each test sees only what
 * it creates. Run writes the device list, runs a mode, and returns the list as the mode left it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using CC30Workaround;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CC30Workaround.Tests
{
    // Runs the modes of CC30Workaround under Mono against the stand-ins of stubs/native: a device list file,
    // a controller state file, a registry folder and a local event log, all under a temporary folder.
    public class WorkaroundTests : IDisposable
    {
        /// <summary>
        /// Device class GUIDs used as the first field of device list lines, so that a mode's class
        /// filter can be checked.
        /// </summary>
        const string Mouse = "4d36e96f-e325-11ce-bfc1-08002be10318";
        const string Usb = "36fc9e60-c465-11cf-8056-444553540000";
        const string Mtd = "4D36E970-E325-11CE-BFC1-08002BE10318";
        const string SystemDevices = "4D36E97D-E325-11CE-BFC1-08002BE10318";
        const string SoftwareDevices = "62F9C741-B25A-46CE-B54C-9BCCCE08B6F2";

        /// <summary>
        /// The process id in the folder name keeps separate test runs from sharing registry and log
        /// files.
        /// </summary>
        static readonly string Root = Path.Combine(Path.GetTempPath(), "cc30workaround-tests-" + Process.GetCurrentProcess().Id);
        static readonly string Devices = Path.Combine(Root, "devices.txt");

        /// <summary>
        /// These variables are set once, before any test runs, so every mode executed in this
        /// process uses the same temporary locations.
        /// </summary>
        static WorkaroundTests()
        {
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(Root, "eventlog"));
            Environment.SetEnvironmentVariable("SETUPAPI_DEVICES", Devices);
            Environment.SetEnvironmentVariable("INSYDEDCHU_STATE", Path.Combine(Root, "insydedchu.state"));
        }

        public void Dispose()
        {
            // Both control sets are removed because the tests write under CurrentControlSet and
            // ControlSet001. The false argument skips a tree that a test did not create.
            foreach (var top in new[] { "SYSTEM\\CurrentControlSet", "SYSTEM\\ControlSet001" })
                Registry.LocalMachine.DeleteSubKeyTree(top, false);
            File.Delete(Devices);
        }

        static RegistryKey Key(string path) => Registry.LocalMachine.CreateSubKey(path);

        /// <summary>
        /// Each device line is a class and a hardware id followed by two numbers. In the tests
        /// below, a restart sets the first number to 0, and the off and on modes set the second
        /// number to 0 or 1.
        /// </summary>
        static string[] Run(string mode, params string[] devices)
        {
            File.WriteAllLines(Devices, devices);
            Program.ExecWorkaround(mode);
            return File.ReadAllLines(Devices);
        }

        /// <summary>
        /// Returns true if any OutLog entry contains the text. This includes entries from earlier
        /// tests, because Dispose leaves the log folder in place.
        /// </summary>
        static bool Logged(string text)
        {
            using (var log = new EventLog("OutLog"))
                return log.Entries.Cast<EventLogEntry>().Any(e => e.Message.Contains(text));
        }

        [Fact]
        public void Utp_TurnsOffFingerprintReaderIdle_AndLogsAMissingKey()
        {
            const string path = "SYSTEM\\CurrentControlSet\\Enum\\USB\\VID_04F3&PID_0C63\\5&2698d51a&0&5\\Device Parameters\\WDF";
            // Without the WDF key, the mode only logs the null key. The second run, after the key
            // is created, changes IdleInWorkingState from 1 to 0.
            Program.ExecWorkaround("utp");
            Assert.True(Logged("UncheckFingerPrintReaderSavePower, pRegKey=null"));

            Key(path).SetValue("IdleInWorkingState", 1);
            Program.ExecWorkaround("utp");
            Assert.Equal(0, Key(path).GetValue("IdleInWorkingState"));
        }

        [Fact]
        public void DlpAndElp_SwitchTheLanPowerSavingMode()
        {
            const string lan = "SYSTEM\\CurrentControlSet\\Control\\Class\\{4d36e972-e325-11ce-bfc1-08002be10318}";
            // The class key also holds a non-numbered Properties subkey and an adapter 0000 with a
            // different description. After both modes, only 0001 carries PowerSavingMode.
            Key(lan + "\\Properties");
            Key(lan + "\\0000").SetValue("DriverDesc", "other adapter");
            var adapter = Key(lan + "\\0001");
            adapter.SetValue("PowerSavingMode", "1");
            adapter.SetValue("PnPCapabilities", 24, RegistryValueKind.DWord);

            Program.ExecWorkaround("dlp");
            Assert.Equal("0", Key(lan + "\\0001").GetValue("PowerSavingMode"));

            Program.ExecWorkaround("elp");
            Assert.Equal("1", Key(lan + "\\0001").GetValue("PowerSavingMode"));
            // elp also rewrites PnPCapabilities from 24 to 256.
            Assert.Equal(256, Key(lan + "\\0001").GetValue("PnPCapabilities"));
            Assert.Null(Key(lan + "\\0000").GetValue("PowerSavingMode"));
        }

        [Fact]
        public void RdlAndFs3fs_SetTheDisplayValuesOnNumberedAdaptersOnly()
        {
            const string current = "SYSTEM\\CurrentControlSet\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}";
            const string set001 = "SYSTEM\\ControlSet001\\Control\\Class\\{4d36e968-e325-11ce-bfc1-08002be10318}";
            Key(current + "\\0000");
            Key(current + "\\Configuration");
            Key(set001 + "\\0001");

            // Between them, the two modes give values to the numbered adapter keys 0000 in
            // CurrentControlSet and 0001 in ControlSet001, and nothing to the Configuration
            // subkey.
            Program.ExecWorkaround("rdl");
            Program.ExecWorkaround("fs3fs");

            Assert.Equal(1, Key(current + "\\0000").GetValue("LFP_NitRanges_FFFF"));
            Assert.Null(Key(current + "\\Configuration").GetValue("LFP_NitRanges_FFFF"));
            Assert.Equal(1, Key(set001 + "\\0001").GetValue("ParadeMuxEdpLinkRateDataReloadTrigger"));
        }

        [Fact]
        public void Clsp_SetsIdleInWorkingStateOfTheRealtekLan()
        {
            const string pci = "SYSTEM\\ControlSet001\\Enum\\PCI";
            Key(pci + "\\VEN_10EC&DEV_8168&SUBSYS_96001558&REV_15");
            Key(pci + "\\VEN_8086&DEV_15F3");
            const string wdf = pci + "\\VEN_10EC&DEV_8168&SUBSYS_96001558&REV_15\\01000000684CE00000\\Device Parameters\\WDF";

            // The instance subkey 01000000684CE00000 sits under the VEN_10EC device. clsp1 writes
            // 1 and clsp0 writes 0, and the other PCI device gets no such subkey.
            Program.ExecWorkaround("clsp1");
            Assert.Equal(1, Key(wdf).GetValue("IdleInWorkingState"));
            Program.ExecWorkaround("clsp0");
            Assert.Equal(0, Key(wdf).GetValue("IdleInWorkingState"));
            Assert.Null(Registry.LocalMachine.OpenSubKey(pci + "\\VEN_8086&DEV_15F3\\01000000684CE00000"));
        }

        [Fact]
        public void Rc_RestartsTheCardReader()
        {
            // The card reader line's first number goes from 10 to 0 after the restart, and a
            // hardware rescan is logged.
            var after = Run("rc", Mtd + " PCI\\VEN_10EC&DEV_5287&SUBSYS_52878665&REV_05 10 1");
            Assert.Equal(Mtd + " PCI\\VEN_10EC&DEV_5287&SUBSYS_52878665&REV_05 0 1", after[0]);
            Assert.True(Logged("CC30workaround, ScanForHardwareChanges"));
        }

        [Fact]
        public void Fpm_RestartsOnlyThePs2MouseOfTheMouseClass()
        {
            // The same hardware id appears under both the USB class and the mouse class. Only the
            // mouse-class line is restarted, going from 43 to 0.
            var after = Run("fpm",
                Usb + " ACPI\\VEN_SYNA&DEV_1201 43 1",
                Mouse + " ACPI\\VEN_SYNA&DEV_1201 43 1");
            Assert.Equal(Usb + " ACPI\\VEN_SYNA&DEV_1201 43 1", after[0]);
            Assert.Equal(Mouse + " ACPI\\VEN_SYNA&DEV_1201 0 1", after[1]);
        }

        [Fact]
        public void Fh_BringsBackTheAudioAndUsbControllersWithAProblem()
        {
            var after = Run("fh",
                SystemDevices + " PCI\\VEN_10DE&DEV_10F9 10 1",
                Usb + " PCI\\VEN_10DE&DEV_1AEC 10 1",
                Usb + " PCI\\VEN_10DE&DEV_1ADB 10 1");
            // Mono's file event log cannot read back the NUL terminators of the hardware ids that "Fix" logs.
            Directory.Delete(Path.Combine(Root, "eventlog"), true);
            // All three devices with first number 10 are restarted to 0, whichever of the two
            // classes they belong to.
            Assert.Equal(new[] {
                SystemDevices + " PCI\\VEN_10DE&DEV_10F9 0 1",
                Usb + " PCI\\VEN_10DE&DEV_1AEC 0 1",
                Usb + " PCI\\VEN_10DE&DEV_1ADB 0 1" }, after);
        }

        [Fact]
        public void CcdAndNpcf_DisableAndEnableTheirDevice()
        {
            string camera = Usb + " USB\\VID_04F2&PID_B729", npcf = SoftwareDevices + " ACPI\\VEN_NVDA&DEV_0820";

            // Off and on change only the last number, from 1 to 0 and back, and leave the first
            // number at 0.
            Assert.Equal(camera + " 0 0", Run("ccdoff", camera + " 0 1")[0]);
            Assert.Equal(camera + " 0 1", Run("ccdon", camera + " 0 0")[0]);
            Assert.Equal(npcf + " 0 0", Run("npcfoff", npcf + " 0 1")[0]);
            Assert.Equal(npcf + " 0 1", Run("npcfon", npcf + " 0 0")[0]);
        }

        [Fact]
        public void C2_SendsTheUnlockPackageToTheController()
        {
            // ExecWorkaround("c2") waits two minutes before this call.
            typeof(Program).GetMethod("FixNH5xJNx_Unlock_C2", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            // The package stored under command 4 is what the unlock call sent. Only its first
            // three bytes are checked.
            byte[] package = CC.DCHU.GetWMIPackage(4);
            Assert.Equal(new byte[] { 0x1A, 0x01, 0x00 }, package.Take(3));
        }

        [Fact]
        public void UnknownMode_IsLogged()
        {
            Program.ExecWorkaround("nosuchmode");
            // An unrecognised mode name is logged exactly as given.
            Assert.True(Logged("CC30workaround, Unknown function=nosuchmode"));
        }
    }
}
