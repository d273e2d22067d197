// Start of the overclocking program: App.xaml opens the index window and holds the ViewModelLocator.
using System.Windows;

namespace CPUOC30
{
    public partial class App : Application
    {
    }
}
