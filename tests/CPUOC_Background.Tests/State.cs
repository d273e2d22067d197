using System;
using System.IO;
using Xunit;

// The controller and XTU stand-ins keep their values in files named by environment variables: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CPUOC_Background.Tests
{
    /// <summary>Gives each test fresh controller and XTU state files.</summary>
    public abstract class State : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cpuoc_bg_" + Guid.NewGuid().ToString("N"));

        protected State()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("INSYDEDCHU_STATE", Path.Combine(dir, "dchu.state"));
            Environment.SetEnvironmentVariable("XTU_STATE", Path.Combine(dir, "xtu.state"));
        }

        /// <summary>Writes the XTU controls and monitors; control 0 (the non-turbo ratio) is always there.</summary>
        protected static void Xtu(params string[] lines)
        {
            File.WriteAllLines(Environment.GetEnvironmentVariable("XTU_STATE"), new[] { "control 0 40 0" });
            File.AppendAllLines(Environment.GetEnvironmentVariable("XTU_STATE"), lines);
        }

        /// <summary>Stores the firmware's command 18 package with the given bytes set.</summary>
        protected static void Package18(params (int index, byte value)[] bytes)
        {
            byte[] buffer = new byte[256];
            foreach (var b in bytes)
                buffer[b.index] = b.value;
            CPUOC.Model.DCHU.SetDCHU_Data(18, buffer, buffer.Length);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }
    }
}
