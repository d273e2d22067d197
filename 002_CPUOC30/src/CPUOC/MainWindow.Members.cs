/*
 * Members of the main window that its other pieces use: the power modes (the order of
 * CPUOC30.View.index.ModeType), the scale lists, the pointer and CPU-usage samples, the
 * per-second timer, the clock animation state, the customer id and under-volting flag read from
 * the controller, and the texts of the window.
 */
using CPUOC30.Model;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Threading;

namespace CPUOC
{
    public partial class MainWindow : Window
    {
        private static class EnumPowerMode
        {
            public const int QuietMode = 0;
            public const int PowerSavingMode = 1;
            public const int PerformanceMode = 2;
            public const int EntertainmentMode = 3;
        }

        private readonly List<decimal> PL1PL2DataList = new List<decimal>();
        private readonly List<decimal> PLTimeDataList = new List<decimal>();
        private readonly List<decimal> VRDataList = new List<decimal>();
        private readonly List<decimal> VoltageOffsetDataList = new List<decimal>();
        private readonly List<decimal> GraphicsVoltageOffsetDataList = new List<decimal>();
        private readonly List<string> OverrideVoltageDataList = new List<string>();
        private readonly List<decimal> CPUCore1DataList = new List<decimal>();

        private Point point;
        private bool isWindowsFullscreen = false;
        private CounterSample oldCpuUsageValue, newCpuUsageValue;
        private readonly DispatcherTimer SystemMonitor_timer = new DispatcherTimer();
        private int OLD_CPU_clock = 0, Current_CPU_clock = 0, Current_CPU_clock_offset = 0;

        private byte custom_id => GetCustomId();
        private bool IsControlCenterControlCPU_UnderVolting => new DCHUModel().IsControlCenterControlCPU_UnderVolting();

        private void LoadMultiLang()
        {
            CPU_ratio_LABEL.Content = TranslationLanguage("_CPURatioOverride");
            power_limit_LABEL.Content = TranslationLanguage("_PowerLimit");
            CPU_Voltage_LABEL.Content = TranslationLanguage("_CPUVoltage");
            CPU_VR_LABEL.Content = TranslationLanguage("_CPUVRLimit");
            cache_ratio_LABEL.Content = TranslationLanguage("_CacheRationOverride");
            BTN_CPUAdaptive.Content = TranslationLanguage("_Adaptive");
            check_VRAuto.Content = TranslationLanguage("_AUTOMATIC");
            default_LABEL.Content = TranslationLanguage("_Default");
            save_LABEL.Content = TranslationLanguage("_Save");
        }
    }
}
