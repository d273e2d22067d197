using System.Diagnostics;

namespace CPUOC_Background
{
    /// <summary>
    /// Writes the program's diagnostic text to the Windows event logs: OutLog for its own trace,
    /// PowerBiosServerLog for the log the windows listen to. Returns false when the log is not there.
    /// </summary>
    internal static class DebugLog
    {
        public static bool WriteDbgLog2Outlog(string log)
        {
            return Write("OutLog", "PowerBIOSServer_Out", log);
        }

        public static bool WriteDbgLog2Inlog(string log)
        {
            return Write("PowerBiosServerLog", "PowerBiosServerSource", log);
        }

        private static bool Write(string logName, string source, string log)
        {
            if (!EventLog.Exists(logName))
                return false;
            EventLog.WriteEntry(source, log);
            return true;
        }
    }
}
