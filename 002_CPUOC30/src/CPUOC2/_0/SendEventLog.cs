/*
 * Writes a fixed marker string to the CPUOC30 debug log when called.
 */
namespace CPUOC2._0
{
    static class SendEventLog
    {
        public static void StartUpdate_XTU_PerSecond()
        {
            CPUOC30.Model.DebugLog.WriteDbgLog2Inlog("cpuoc_bg_104");
        }
    }
}
