using System;
using System.IO;
using CC;

namespace CC.Tests
{
    /// <summary>Gives each LED test a fresh controller (the InsydeDCHU stand-in's state file).</summary>
    public abstract class LedState : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cc_led_" + Guid.NewGuid().ToString("N"));

        protected LedState()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("INSYDEDCHU_STATE", Path.Combine(dir, "dchu.state"));
        }

        /// <summary>Stores a package under a controller command, as the firmware holds it.</summary>
        protected static void Controller(int command, params (int at, byte value)[] bytes)
        {
            byte[] buffer = new byte[256];
            byte[] reply = new byte[256];
            foreach (var b in bytes)
                buffer[b.at] = b.value;
            DCHU.SetWMIPackageEx(command, buffer, ref reply);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }
    }
}
