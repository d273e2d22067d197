/*
 * Checks that DCHUModel.GetCustomId returns the byte at index 2 of the data stored under command
 * 0x11, here the single 1 among the 9s.
 */
using CPUOC.Model;
using CPUOC30.Model;
using Xunit;

namespace CPUOC30.Tests
{
    public class DCHUModelTests : State
    {
        [Fact]
        public void CustomIdIsTheThirdByteOfPackage17()
        {
            DCHU.SetDCHU_Data(0x11, new byte[] { 9, 9, 1, 9 }, 4);

            Assert.Equal(1, new DCHUModel().GetCustomId());
        }
    }
}
