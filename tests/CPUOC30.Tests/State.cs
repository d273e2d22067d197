using System;
using System.IO;
using Xunit;

// The controller and XTU stand-ins keep their values in files named by environment variables: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CPUOC30.Tests
{
    /// <summary>Gives each test fresh controller and XTU state files.</summary>
    public abstract class State : IDisposable
    {
        protected readonly string dir = Path.Combine(Path.GetTempPath(), "cpuoc30_" + Guid.NewGuid().ToString("N"));

        protected State()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("INSYDEDCHU_STATE", Path.Combine(dir, "dchu.state"));
            Environment.SetEnvironmentVariable("XTU_STATE", Path.Combine(dir, "xtu.state"));
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }
    }
}
