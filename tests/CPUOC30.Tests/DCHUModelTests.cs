using System;
using System.IO;
using CPUOC.Model;
using CPUOC30.Model;
using Xunit;

// The controller stand-in keeps its values in a file named by an environment variable: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CPUOC30.Tests
{
    public class DCHUModelTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cpuoc30_" + Guid.NewGuid().ToString("N"));

        public DCHUModelTests()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("INSYDEDCHU_STATE", Path.Combine(dir, "dchu.state"));
            Environment.SetEnvironmentVariable("XTU_STATE", Path.Combine(dir, "xtu.state"));
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CustomIdIsTheThirdByteOfPackage17()
        {
            DCHU.SetDCHU_Data(0x11, new byte[] { 9, 9, 1, 9 }, 4);

            Assert.Equal(1, new DCHUModel().GetCustomId());
        }
    }
}
