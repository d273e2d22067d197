/*
 * The control center's start: shows the loading window and, once it has been painted, creates the
 * pages in the host window, initialises them, then opens them and closes the loading window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace CC
{
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            new App().Run();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            loading splash = new loading();
            splash.Show();
            // The pages are built once the loading window has been painted.
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => Open(splash)));
        }

        void Open(loading splash)
        {
            Page_FlexiKey flexiKey = new Page_FlexiKey();
            Page_extra_setting extraSetting = new Page_extra_setting();
            // The LED page runs Init_UI and Open_UI itself when it is loaded.
            Page_LED_Device led = new Page_LED_Device();
            StackPanel pages = new StackPanel();
            pages.Children.Add(flexiKey);
            pages.Children.Add(extraSetting);
            pages.Children.Add(led);
            Window host = new Window { Title = "Control Center", Content = new ScrollViewer { Content = pages } };
            MainWindow = host;
            host.Closed += (s, a) => { flexiKey.Close_UI(); led.Close_UI(); };

            flexiKey.Init();
            extraSetting.init();

            host.Show();
            flexiKey.Open_UI();
            extraSetting.Open_UI();
            splash.Close();
        }
    }
}
