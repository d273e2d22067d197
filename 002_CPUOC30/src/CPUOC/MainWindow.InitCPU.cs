/*
 * Creates the CPU monitor object, logs the CPU name and turbo range it reports, and copies those
 * values plus the maximum memory speed into globalBuffer and the ini file.
 */
#region
using CPUOC.Model;
using CPUOC30.Model;
using System.Management;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
#endregion

namespace CPUOC
{
    public partial class MainWindow : Window
    {

        private void Init_CPU()
        {
            XTUInfo = new CC.SystemMonitor.CPU_XTU();
            if (XTUInfo == null)
            {
                DebugLog.WriteDbgLog2Inlog("CPUOC, XTUInfo == null");
            }
            // init_xtu is called before any myCPUData or myMemoryData field is read below.
            XTUInfo.init_xtu();
            DebugLog.WriteDbgLog2Inlog("CPUOC, CPU Name: " + XTUInfo.myCPUData.CPU_NAME + " Turbo_min: " + XTUInfo.myCPUData.Turbo_min.ToString() + " Turbo_max: " + XTUInfo.myCPUData.Turbo_max.ToString());
            globalBuffer.CPU_NAME = XTUInfo.myCPUData.CPU_NAME;
            globalBuffer.Turbo_min = XTUInfo.myCPUData.Turbo_min;
            globalBuffer.Turbo_max = XTUInfo.myCPUData.Turbo_max;
            globalBuffer.speed_max = XTUInfo.myMemoryData.speed_max;

            //寫入ini
            ini.Write("CPU_NAME", XTUInfo.myCPUData.CPU_NAME, "CPUData");
            // Numbers are written as text through ToString; the turbo limits share the CPUData
            // group with the CPU name, while the memory speed limit goes under MemoryData.
            ini.Write("TURBO_MIN", XTUInfo.myCPUData.Turbo_min.ToString(), "CPUData");
            ini.Write("TURBO_MAX", XTUInfo.myCPUData.Turbo_max.ToString(), "CPUData");
            ini.Write("SPEED_MAX", XTUInfo.myMemoryData.speed_max.ToString(), "MemoryData");
        }


    }
}
