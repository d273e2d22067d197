// Stand-in for the Intel XTU SDK: the store behind the tuning, monitoring and service-info stand-ins.
// It keeps everything in the text file named by the XTU_STATE environment variable (default ./xtu.state),
// one entry a line (numbers in invariant culture):
//   control <id> <default> <requiresReboot 0|1> [<supported value>,<supported value>,...]
//   active <id> <value>          (written by Tune; a control without one is at its default)
//   monitor <id> <value> [<maximum>]
//   issue <platform compatibility issue text>
//   info <service info text>     (in order; without any, entry 0 is this machine's processor name)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Intel.Overclocking.SDK
{
    internal static partial class XtuState
    {
        private static readonly object sync = new object();

        internal static string Path
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("XTU_STATE");
                return string.IsNullOrEmpty(path) ? "xtu.state" : path;
            }
        }

        internal static bool Exists()
        {
            return File.Exists(Path);
        }

        internal static List<string[]> Read(string kind)
        {
            lock (sync)
            {
                List<string[]> rows = new List<string[]>();
                if (!File.Exists(Path))
                    return rows;
                foreach (string line in File.ReadAllLines(Path))
                {
                    string[] parts = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length > 1 && parts[0] == kind)
                        rows.Add(parts);
                }
                return rows;
            }
        }

        internal static string Text(string[] row)
        {
            return string.Join(" ", row.Skip(1));
        }

        internal static decimal Number(string text)
        {
            return decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        internal static uint Id(string text)
        {
            return uint.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>Replaces the active value of one control, keeping every other line.</summary>
        internal static void WriteActive(uint id, decimal value)
        {
            lock (sync)
            {
                List<string> lines = File.Exists(Path) ? File.ReadAllLines(Path).ToList() : new List<string>();
                string key = "active " + id.ToString(CultureInfo.InvariantCulture);
                lines.RemoveAll(l => l.Trim() == key || l.Trim().StartsWith(key + " ", StringComparison.Ordinal));
                lines.Add(key + " " + value.ToString(CultureInfo.InvariantCulture));
                File.WriteAllLines(Path, lines);
            }
        }

        internal static decimal? Active(uint id)
        {
            string[] row = Read("active").LastOrDefault(r => r.Length > 2 && Id(r[1]) == id);
            return row == null ? (decimal?)null : Number(row[2]);
        }

        internal static string ProcessorName()
        {
            string name = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER");
            if (string.IsNullOrEmpty(name) && File.Exists("/proc/cpuinfo"))
            {
                string line = File.ReadAllLines("/proc/cpuinfo").FirstOrDefault(l => l.StartsWith("model name", StringComparison.Ordinal));
                if (line != null)
                    name = line.Substring(line.IndexOf(':') + 1).Trim();
            }
            return name ?? "";
        }
    }
}
