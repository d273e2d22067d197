/*
 * Checks how DCHUModel reads back firmware values that each test first stores through DCHU
 * setters. CPU overclocking support needs set bits in both WMI 16 and WMI 122, undervolting
 * control depends on one WMI 96 bit, and the custom id comes from package 17.
 */
using CPUOC.Model;
using CPUOC_Background.Model;
using Xunit;

namespace CPUOC_Background.Tests
{
    public class DCHUModelTests : State
    {
        [Theory]
        [InlineData(0x40, 0x800000, true)]
        [InlineData(0x00, 0x800000, false)]
        [InlineData(0x40, 0x000000, false)]
        public void CpuOverclockingIsSupportedOnlyWithBothFirmwareBits(int wmi16, int wmi122, bool supported)
        {
            DCHU.SetWMI(0x10, (uint)wmi16);
            DCHU.SetWMI(0x7A, (uint)wmi122);
            DCHUModel model = new DCHUModel();

            Assert.Equal(supported, model.IsSupport_CPUOC_WMI16() && model.IsSupport_CPUOC_Wmi122Bit23());
        }

        [Theory]
        [InlineData(0x40, false)]
        [InlineData(0x00, true)]
        public void UnderVoltingIsControlledHereUnlessFirmwareBitIsSet(int wmi96, bool controlledHere)
        {
            DCHU.SetWMI(0x60, (uint)wmi96);

            Assert.Equal(controlledHere, new DCHUModel().CheckUnderVoltingController());
        }

        [Fact]
        public void CustomIdIsTheThirdByteOfPackage17()
        {
            // Package 0x11 is 17. Its bytes 9, 9, 1, 9 put the expected 1 only at index 2, so
            // reading any other offset would give 9.
            DCHU.SetDCHU_Data(0x11, new byte[] { 9, 9, 1, 9 }, 4);

            Assert.Equal(1, new DCHUModel().GetCustomId());
        }
    }
}
