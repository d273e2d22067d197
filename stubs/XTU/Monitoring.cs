// Stand-in for the Intel XTU SDK: monitors (Intel.Overclocking.SDK.Monitoring), read from the XtuState file.
using System.Collections.Generic;
using System.Linq;

namespace Intel.Overclocking.SDK.Monitoring
{
    public partial class MonitorInfo
    {
        public List<ClientMonitor> GetAvailableMonitors()
        {
            return XtuState.Read("monitor").Select(r => new ClientMonitor
            {
                Id = XtuState.Id(r[1]),
                Maximum = r.Length > 3 ? XtuState.Number(r[3]) : 0
            }).ToList();
        }

        /// <summary>The monitor's current reading; 0 for a monitor that is not there.</summary>
        public double GetMonitorValue(uint id)
        {
            string[] row = XtuState.Read("monitor").LastOrDefault(r => r.Length > 2 && XtuState.Id(r[1]) == id);
            return row == null ? 0 : (double)XtuState.Number(row[2]);
        }
    }

    public partial class ClientMonitor
    {
        public uint Id { get; set; }
        public decimal Maximum { get; set; }
    }

    /// <summary>Monitor ids under the names CPU_XTU uses (the numbers XTUModel reads the same monitors by).</summary>
    public enum ClientMonitors : uint
    {
        ProcessorFrequency = 5,
        DRAMFrequency = 17,
        ProcessorVoltage = 2768240644,
    }

    /// <summary>Monitor ids under the names 002's OverClockModel uses.</summary>
    public enum MonitoringIds : uint
    {
        MpMonitorControllerClockFrequency = 15,
    }
}
