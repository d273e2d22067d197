/*
 * Empty view model that the locator registers; it holds no state or commands.
 */
using CPUOC30.Model;
using GalaSoft.MvvmLight;
using System.ServiceProcess;

namespace CPUOC30.ViewModel
{
    public class MainViewModel : ViewModelBase
    {
        public MainViewModel()
        {
        }
    }
}
