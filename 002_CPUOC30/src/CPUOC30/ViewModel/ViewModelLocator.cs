/*
 * Registers MainViewModel with the default SimpleIoc container and resolves it through the service
 * locator, so Main returns the same shared instance on every read.
 */
using GalaSoft.MvvmLight.Ioc;
using CommonServiceLocator;

namespace CPUOC30.ViewModel
{
    public class ViewModelLocator
    {
        public ViewModelLocator()
        {
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            SimpleIoc.Default.Register<MainViewModel>();
        }

        public MainViewModel Main
        {
            get
            {
                return ServiceLocator.Current.GetInstance<MainViewModel>();
            }
        }

        public static void Cleanup()
        {
        }
    }
}
