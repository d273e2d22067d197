/*
 * Checks how XTUModel builds its current and default tuning values from XTU controls and monitors,
 * controller values and the command 18 firmware package. Each test writes that state through
 * State's helpers and DCHU setters, then constructs a fresh XTUModel, which reads everything in
 * its constructor. Per-second readings are the exception and are taken only by Read_PerSecondInfo.
 */
using System;
using CPUOC.Model;
using CPUOC_Background.Model;
using Xunit;

namespace CPUOC_Background.Tests
{
    public class XTUModelTests : State
    {
        [Fact]
        public void SavedOverclockValuesAreLoadedFromTheController()
        {
            Xtu("control 48 35 0 10,35,45,55", "control 29 44 0");
            // With the saved flag set, PL1, PL2, VR auto and the ratio come from the controller,
            // not from the XTU defaults of 35 and 44.
            DCHU.SetIsSavedFlag(1);
            DCHU.SetPowerLimit1CurrentValue(55);
            DCHU.SetPowerLimit2CurrentValue(90);
            DCHU.SetCPUVRAuto(1);
            DCHU.SetCoreRatio(29, 48);

            XTUModel model = new XTUModel();

            Assert.Equal(55, model.Current_PL1);
            Assert.Equal(90, model.Current_PL2);
            Assert.True(model.Current_CPU_VR_Auto);
            Assert.Equal(48, model.Current_Ratio[29]);
        }

        [Fact]
        public void CoreNumbersOfTheOlderCallersWriteTheSameRatioBytesAsXtuIds()
        {
            // Core numbers 1, 4 and 10 land on XTU ids 29, 32 and 108, so reading by XTU id sees
            // the byte that was written by core number.
            DCHU.SetCoreRatio(1, 50);
            DCHU.SetCoreRatio(4, 49);
            DCHU.SetCoreRatio(10, 47);

            Assert.Equal(50, DCHU.GetCPUCoreRatioCurrentValue(29));
            Assert.Equal(49, DCHU.GetCPUCoreRatioCurrentValue(32));
            Assert.Equal(47, DCHU.GetCPUCoreRatioCurrentValue(108));
        }

        /// <summary>
        /// Each magnitude must come out as 45 watts, so the model has to rescale whichever unit the
        /// firmware stored.
        /// </summary>
        [Theory]
        [InlineData(45000000)]   // microwatts
        [InlineData(45000)]      // milliwatts
        [InlineData(45)]         // watts
        public void UnsavedValuesTakeTheFirmwareDefaultInWatts(int pl1)
        {
            Xtu("control 48 35 0 10,35,45,55", "control 29 44 0");
            byte[] b = BitConverter.GetBytes(pl1);
            // Bytes 8 to 11 of package 18 hold the PL1 value, and byte 208 holds a ratio default
            // of 46, which must win over XTU's 44 for id 29.
            Package18((8, b[0]), (9, b[1]), (10, b[2]), (11, b[3]), (208, 46));

            XTUModel model = new XTUModel();

            Assert.Equal(45, model.Current_PL1);
            Assert.Equal(46, model.GetCoreRatioDefault(29));
        }

        [Fact]
        public void UnsavedValuesFallBackToXtuDefaultsWhenFirmwareHasNone()
        {
            // Without package 18 or a saved flag, the defaults are the second field of each
            // control. The active line for 32 does not replace its 43, and id 30, which has no
            // control, gives 0.
            Xtu("control 48 35 0 10,35,45,55", "control 29 44 0", "control 32 43 0", "active 32 41");

            XTUModel model = new XTUModel();

            Assert.Equal(35, model.Current_PL1);
            Assert.Equal(44, model.GetCoreRatioDefault(29));
            Assert.Equal(43, model.GetCoreRatioDefault(32));
            Assert.Equal(0, model.GetCoreRatioDefault(30));
        }

        [Fact]
        public void AutoMarkerInSupportedValuesMeansVrAutoAndIsNotAPowerLimit()
        {
            string auto = decimal.MaxValue.ToString();
            // decimal.MaxValue among the supported values marks VR auto rather than a power limit,
            // so the PL1 minimum is 10, the smallest of the remaining values.
            Xtu("control 48 35 0 " + auto + ",10,11,12", "control 102 140 0 " + auto + ",100,140");

            XTUModel model = new XTUModel();

            Assert.Equal(10, model.PL1_Min_From_XTU);
            Assert.True(model.CPU_VR_Auto_Default_From_XTU);
            Assert.True(model.Default_CPU_VR_Auto);
            Assert.Equal(140, model.Default_CPU_VR);
        }

        [Fact]
        public void AutoMarkerAsTheVrDefaultLeavesTheNumericDefaultAtZero()
        {
            string auto = decimal.MaxValue.ToString();
            // Here the default of control 102 is itself the auto marker, so VR auto is set and no
            // number is left for Default_CPU_VR.
            Xtu("control 48 35 0 10,35", "control 102 " + auto + " 0 " + auto + ",100,140");

            XTUModel model = new XTUModel();

            Assert.True(model.Default_CPU_VR_Auto);
            Assert.Equal(0, model.Default_CPU_VR);
        }

        [Theory]
        [InlineData("control 1 125 0", 5000)]     // reference clock control
        [InlineData("monitor 15 102", 4080)]      // reference clock monitor
        [InlineData("monitor 15 0", 4000)]        // neither: 100 MHz
        public void TurboMinimumIsTheNonTurboRatioTimesTheReferenceClock(string reference, int turboMin)
        {
            // turbo_min is the non-turbo ratio of 40 from control 0 times the reference clock: 40
            // × 125 = 5000 and 40 × 102 = 4080, while a monitor reading of 0 falls back to 100
            // MHz, giving 4000.
            Xtu(reference);

            XTUModel model = new XTUModel();

            Assert.Equal(turboMin, model.turbo_min);
        }

        [Fact]
        public void WriteXtuAppliesTheValueAndReportsWhetherARebootIsNeeded()
        {
            Xtu("control 48 35 1 35,60", "control 29 44 0");
            XTUModel model = new XTUModel();

            // The third field of control 48 is 1, and this test expects that to come back as
            // reboot.
            Assert.True(model.Write_XTU(48, 60, out bool reboot));
            Assert.True(reboot);
            Assert.Equal(60, model.TuningControls.Find(x => x.Id == 48).ActiveValue);
        }

        [Fact]
        public void PerSecondInfoComesFromTheMonitorsAndTheControllerTemperature()
        {
            // 3.456 is read as 3460 MHz and 3200.4 rounds to 3200. The monitor with the large id
            // supplies the voltage, checked here to four places.
            Xtu("monitor 5 3.456", "monitor 17 3200.4", "monitor 2768240644 1.23456");
            byte[] temp = new byte[256];
            // Byte 18 of package 12 carries the temperature.
            temp[18] = 67;
            DCHU.SetDCHU_Data(12, temp, temp.Length);
            XTUModel model = new XTUModel();

            model.Read_PerSecondInfo();

            Assert.Equal(3460, model.CPU_Frequency_Per_Second);
            Assert.Equal(3200, model.Memory_Frequency_Per_Second);
            Assert.Equal(67, model.Temperature_Per_Second);
            Assert.Equal(1.2346, Convert.ToDouble(model.Voltage_Per_Second), 4);
        }
    }
}
