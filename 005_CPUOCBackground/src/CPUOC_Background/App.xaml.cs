using System.Windows;

namespace CPUOC_Background
{
    /// <summary>
    /// Opens the Background window: it checks CPU overclocking support, loads the stored values
    /// through XTUModel and applies them when the firmware asks (event log codes 104-10c).
    /// MainWindow is the older listener for the same codes and is not opened beside it.
    /// </summary>
    public partial class App : Application
    {
    }
}
