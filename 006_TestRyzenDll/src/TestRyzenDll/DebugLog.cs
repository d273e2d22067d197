/*
 * Writes single entries to one of two fixed event logs, creating and disposing a new EventLog for
 * every call.
 */
using System.Diagnostics;


namespace TestRyzenDll
{
    class DebugLog
    {
        static public void WriteDbgLog2Outlog(string log)
        {
            using (EventLog outlog = new System.Diagnostics.EventLog())
            {

                        
            outlog.Source = "PowerBIOSServer_Out";
            outlog.Log = "OutLog";
            outlog.WriteEntry(log);            
            }
        }

        static public void WriteDbgLog2Inlog(string log)
        {
            using (EventLog inlog = new System.Diagnostics.EventLog())
            {

            // Entries for this log are skipped when PowerBiosServerLog does not exist, whereas
            // WriteDbgLog2Outlog writes without any such check.
            if (System.Diagnostics.EventLog.Exists("PowerBiosServerLog") == false)
                return;

            inlog.Source = "PowerBiosServerSource";
            inlog.Log = "PowerBiosServerLog";
            inlog.WriteEntry(log);
            }
        }

    }
}
