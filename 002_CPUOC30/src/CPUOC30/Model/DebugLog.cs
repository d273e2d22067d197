/*
 * Writes diagnostic text to two Windows event logs, OutLog and PowerBiosServerLog, each under its
 * own source name. The write methods return false without writing when the target log does not
 * exist, and true after writing.
 */
using System.Diagnostics;

namespace CPUOC30.Model
{
    class DebugLog
    {
        public static bool IsOutLogSourceExist() 
        {
            return EventLog.Exists("OutLog");
        }

        public static bool IsPowerBiosServerLogSourceExist()
        {
            return EventLog.Exists("PowerBiosServerLog");
        }

        /// <summary>
        /// A missing log gives a silent false return, and the callers shown ignore the result.
        /// </summary>
        public static bool WriteDbgLog2Outlog(string log)
        {

            if (!EventLog.Exists("OutLog"))
            {
                return false;
            }
            else
            {
                using (EventLog LogInfo = new EventLog())
                {
                    LogInfo.Source = "PowerBIOSServer_Out";
                    LogInfo.Log = "OutLog";

                    LogInfo.WriteEntry(log);
                }
                return true; 
            }
        }

        /// <summary>
        /// IndexViewModel calls this after each save. It returns false without writing when
        /// PowerBiosServerLog is absent.
        /// </summary>
        public static bool WriteDbgLog2Inlog(string log)
        {
            if (!EventLog.Exists("PowerBiosServerLog"))
            {
                return false;
            }
            else
            {
                using (EventLog LogInfo = new EventLog())
                {
                    LogInfo.Source = "PowerBIOSServerSource";
                    LogInfo.Log = "PowerBIOSServerLog";

                    LogInfo.WriteEntry(log);
                }
                return true;
            }
        }
    }
}
