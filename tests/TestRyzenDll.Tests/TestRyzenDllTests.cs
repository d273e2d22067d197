/*
 * Exercises DCHU and garnelia_AMD_dll through files named by environment variables, which the
 * static constructor points at a per-process temporary folder. The WMI, H2RAM and app-settings
 * tests write values and read them back. The notification test feeds codes from a file to the
 * background worker and waits for RaiseCustomEvent. The AMD test checks the command lines recorded
 * in the ryzen state file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Collections.Concurrent;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TestRyzenDll.Tests
{
    // Drives DCHU and garnelia_AMD_dll under Mono against the controller and ryzen.dll stand-ins of stubs/native.
    public class TestRyzenDllTests
    {
        /// <summary>
        /// Keying the folder by process id keeps separate runs apart. Tests in one process share
        /// these files, which is why parallel execution is turned off.
        /// </summary>
        static readonly string Root = Path.Combine(Path.GetTempPath(), "testryzendll-tests-" + Process.GetCurrentProcess().Id);
        static readonly string Ryzen = Path.Combine(Root, "ryzen.state");

        static TestRyzenDllTests()
        {
            Directory.CreateDirectory(Root);
            // Mono's local event log type writes entries into this folder.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(Root, "eventlog"));
            Environment.SetEnvironmentVariable("INSYDEDCHU_STATE", Path.Combine(Root, "insydedchu.state"));
            Environment.SetEnvironmentVariable("RYZEN_STATE", Ryzen);
        }

        [Fact]
        public void Wmi_ValuesAndPackagesAreReadBack()
        {
            var dchu = new DCHU();
            dchu.SetWMI(30, 0x12345u);
            Assert.Equal(0x12345, dchu.GetWMI(30));

            // The assertion expects 0x40 in byte 0 and 2 in byte 3 of package 31.
            dchu.SetWMI(31, 2, 0x40u);
            Assert.Equal(new byte[] { 0x40, 0, 0, 2 }, dchu.GetWMIPackage(31).Take(4));

            dchu.SetWMIPackage(32, new byte[] { 9, 8, 7 });
            // A three-byte package reads back padded, with byte 3 as 0.
            Assert.Equal(new byte[] { 9, 8, 7, 0 }, dchu.GetWMIPackage(32).Take(4));
        }

        [Fact]
        public void H2Ram_SetsAndClearsMaskedBitsOfTheSelectedIndex()
        {
            var dchu = new DCHU();
            dchu.SetH2RAM(0x40, 0x81, 0x81);
            dchu.SetH2RAM(0x41, 0x0F, 0x0F);
            dchu.SetH2RAM(0x40, 0x04, 0x04);
            // The second argument is the value and the third is the mask. 0x81 followed by 0x04 at
            // index 0x40 gives 0x85, while index 0x41 keeps its own 0x0F.
            Assert.Equal(0x85u, dchu.GetH2RAM(0x40));

            dchu.SetH2RAM(0x40, 0, 0x01);
            // Value 0 under mask 0x01 clears only bit 0: 0x85 becomes 0x84.
            Assert.Equal(0x84u, dchu.GetH2RAM(0x40));
            Assert.Equal(0x0Fu, dchu.GetH2RAM(0x41));
        }

        [Fact]
        public void AppSettings_AreReadBackAtTheirOffset()
        {
            var dchu = new DCHU();
            dchu.WriteAppSettings(2, 10, 2, new byte[] { 5, 6 });
            // The two bytes were written at offset 10, so reading three bytes from offset 9 begins
            // with the unwritten byte, 0.
            Assert.Equal(new byte[] { 0, 5, 6 }, dchu.ReadAppSettings(2, 9, 3));
        }

        [Fact]
        public void Notifications_ReachRaiseCustomEventInOrder()
        {
            string notify = Path.Combine(Root, "acpi_notify.txt");
            Environment.SetEnvironmentVariable("ACPI_NOTIFY", notify);
            File.WriteAllLines(notify, new[] { "128", "0x93" });
            var values = new BlockingCollection<string>();
            var dchu = new DCHU();
            dchu.RaiseCustomEvent += (sender, e) => values.Add(e.Message);
            SynchronizationContext.SetSynchronizationContext(null); // xunit's context would wait for the endless worker

            dchu.backgroundWorker1.RunWorkerAsync();

            // Each wait is bounded at 5000 ms, so a lost event fails the test instead of hanging
            // it.
            Assert.True(values.TryTake(out string first, 5000));
            Assert.True(values.TryTake(out string second, 5000));
            Assert.Equal(new[] { "128", "147" }, new[] { first, second });
        }

        [Fact]
        public void AmdSetters_HandTheirValuesToRyzenDll()
        {
            // Deleting the file first leaves only this test's calls, in call order.
            File.Delete(Ryzen);
            var amd = new garnelia_AMD_dll();
            amd.garnelia_SetPowerConsumption(45000, 55000, 90000);
            amd.garnelia_SetOverclockFreqAllCores(4200);
            amd.garnelia_SetOverclockCPUVoltage(1.25f);
            amd.garnelia_SetMemCtrlTrfc4(300);
            amd.Garnelia_SetEnableDisableSMT(0);

            uint ppt = 0;
            amd.garnelia_GetFusedPPTLimit(ref ppt);
            // SetPowerConsumption records the PPT, TDC and EDC limits in that order, and the PPT
            // value is the one read back.
            Assert.Equal(45000u, ppt);
            Assert.Equal(new[] { "SetPPTLimit 45000", "SetTDCLimit 55000", "SetEDCLimit 90000", "SetOverclockFreqAllCores 4200",
                                 "SetOverclockCPUVoltage 1.25", "SetMemCtrlTrfc4 300", "EnableDisableSMT 0" },
                         File.ReadAllLines(Ryzen));
        }
    }
}
