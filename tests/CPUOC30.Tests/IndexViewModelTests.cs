/*
 * Tests IndexViewModel's settings against firmware packages stored with DCHU.SetDCHU_Data and
 * control lines in an xtu.state file in the State base's folder. Initial loads the current values,
 * and SetXTUInfoToInsydeBuffer saves them for the next Initial. GetDefaultInfo restores defaults
 * from the firmware package where it holds a value and from the xtu controls where it does not.
 * CheckSupportCPUOC tests bits in two firmware WMI values.
 */
using System;
using System.IO;
using CPUOC.Model;
using CPUOC30.Model;
using CPUOC30.ViewModel;
using Xunit;

namespace CPUOC30.Tests
{
    public class IndexViewModelTests : State
    {
        public IndexViewModelTests()
        {
            // Seeds the controls that every test reads. Each line is "control", a control number
            // and its value, then further fields, with a comma-separated list on some lines.
            File.WriteAllLines(Path.Combine(dir, "xtu.state"), new[] { "control 0 40 0", "control 1 100 0", "control 48 35 0 10,35,45,55", "control 29 44 0", "control 66 28 0 1,28,56", "control 47 90 0", "control 49 90 0 90,100" });
        }

        [Fact]
        public void SavedValuesAreReadBackByTheNextStart()
        {
            IndexViewModel viewModel = new IndexViewModel();
            viewModel.Initial();
            viewModel.PL1 = 55;
            viewModel.P_Core_1 = 48;
            // A new model's Initial must read back the PL1 and core ratio that were saved.
            // Turbo_Max then reads 4800, which is the ratio 48 times 100.
            viewModel.SetXTUInfoToInsydeBuffer();

            IndexViewModel next = new IndexViewModel();
            next.Initial();

            Assert.Equal(55, next.PL1);
            Assert.Equal(48, next.P_Core_1);
            Assert.Equal(4800, next.Turbo_Max);
        }
    
        [Fact]
        public void DefaultsTakeTheFirmwarePackageInWattsAndXtuWhereItHasNone()
        {
            byte[] buffer = new byte[256];
            // 45000 mW at offset 8 is read as a PL1 of 45 W. The package holds nothing for PL2, so
            // its default of 90 comes from the xtu controls.
            BitConverter.GetBytes(45000).CopyTo(buffer, 8);   // PL1 in milliwatts
            DCHU.SetDCHU_Data(18, buffer, buffer.Length);
            IndexViewModel viewModel = new IndexViewModel();
            viewModel.Initial();
            viewModel.PL1 = 60;
            viewModel.PL2 = 100;

            viewModel.GetDefaultInfo();

            Assert.Equal(45, viewModel.PL1);
            Assert.Equal(90, viewModel.PL2);
        }

        [Fact]
        public void RestoredVoltagesAreTheFirmwareDefaultsAndItemsOfTheirLists()
        {
            byte[] buffer = new byte[256];
            // These values are stored as positive bytes and read back as negative offsets: 50 at
            // offset 176 gives -50, and 100 at offset 180 gives -100. The override default of 1
            // comes from xtu control 2.
            buffer[176] = 50;    // core and cache offset -50
            buffer[180] = 100;   // graphics offset -100
            DCHU.SetDCHU_Data(18, buffer, buffer.Length);
            File.AppendAllLines(Path.Combine(dir, "xtu.state"), new[] { "control 2 1 0" });   // voltage override 1
            IndexViewModel viewModel = new IndexViewModel();
            viewModel.Initial();
            viewModel.Voltage_Offset = -10;
            viewModel.Voltage_GT = -20;
            viewModel.Voltage_Override = 1.5f;

            viewModel.GetDefaultInfo();

            Assert.Equal(-50, viewModel.Voltage_Offset);
            Assert.Equal(-100, viewModel.Voltage_GT);
            Assert.Equal(1, viewModel.Voltage_Override);
            // The window selects them in its lists as decimal, decimal and text.
            Assert.Contains((decimal)viewModel.Voltage_Offset, viewModel.VoltageOffsetDataList);
            Assert.Contains((decimal)viewModel.Voltage_GT, viewModel.GraphicsVoltageOffsetDataList);
            Assert.Contains(viewModel.Voltage_Override.ToString(), viewModel.OverrideVoltageDataList);
        }

        [Fact]
        public void AutoMarkerAsTheVrDefaultMakesVrAutomatic()
        {
            // Using decimal.MaxValue as the VR control's value and first list item marks it
            // automatic. Initial then sets CPU_VR_Auto and leaves CPU_VR at 0.
            string auto = decimal.MaxValue.ToString();
            File.AppendAllLines(Path.Combine(dir, "xtu.state"), new[] { "control 102 " + auto + " 0 " + auto + ",100,140" });
            IndexViewModel viewModel = new IndexViewModel();

            viewModel.Initial();

            Assert.True(viewModel.CPU_VR_Auto);
            Assert.Equal(0, viewModel.CPU_VR);
        }

        [Fact]
        public void MemoryMaximumIsTheSpeedOfTheRamRead()
        {
            OverClockModel model = new OverClockModel();
            model.memory_speed_max = 3200;   // whatever it held before the read

            // Initial overwrites the earlier 3200 with the speed it reads, even when that speed is
            // 0.
            model.Initial();

            // Mono has no WMI: no memory module is read, so the RAM's speed is 0.
            Assert.Equal(0, model.memory_speed_max);
        }

        [Theory]
        [InlineData(0x00, 0x000000, -1)]
        [InlineData(0x40, 0x000000, -2)]
        [InlineData(0x40, 0x800000, 0)]
        public void OverclockingSupportReportsTheFirstMissingFirmwareBit(int wmi16, int wmi122, int expected)
        {
            DCHU.SetWMI(0x10, (uint)wmi16);
            DCHU.SetWMI(0x7A, (uint)wmi122);

            // If WMI 0x10 lacks bit 0x40, the result is -1. If that bit is set but WMI 0x7A lacks
            // 0x800000, the result is -2. With both bits set, the result is 0.
            Assert.Equal(expected, new IndexViewModel().CheckSupportCPUOC());
        }
    }
}
