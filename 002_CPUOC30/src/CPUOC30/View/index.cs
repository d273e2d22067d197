/*
 * Code-behind for the tuning window: it copies values from the IndexViewModel held in DataContext
 * into the controls, switches between the settings panels, keeps each slider in step with its
 * combo box, and decides when the save button becomes enabled. Panel switching is ignored unless
 * powerMode is 2, and CheckSaveButtonStatus enables saving only in that mode and only once
 * IsInitFinished is set. Restoring defaults reloads the view model, rewrites the controls, pushes
 * the values back through the view model and then disables saving, in that order. The ratio
 * sliders keep ratio 1 ≥ ratio 2 ≥ ratio 3 by pushing their neighbours.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Markup;
using System.Windows.Resources;
using System.IO;
using GalaSoft.MvvmLight.Messaging;

namespace CPUOC30.View {
    /// <summary>
    /// index.xaml 的互動邏輯
    /// </summary>
    public partial class index : Window {
        /// <summary>
        /// Shows the load value as text and picks one of the utilization_N.png images for the bar.
        /// If the text already shows this value, it returns at once, so the image is not reloaded
        /// and the collection below does not run.
        /// </summary>
        private void UpdateUI_CPUUtiliztion(int util) {
            if (CPU_util_TEXTBOX.Text == util.ToString()) {
                return;
            }
            CPU_util_TEXTBOX.Text = util.ToString();

            // The text keeps the raw value, but the image index is clamped to 0..100: 130 shows
            // "130" with utilization_100.png, and -5 shows "-5" with utilization_0.png.
            if (util < 0) { util = 0; }
            if (util > 100) { util = 100; }
            string CPU_Util_Str = "../Assets/utilization_" + util.ToString() + ".png";
            BitmapImage bitmapImage = new BitmapImage(new Uri(CPU_Util_Str, UriKind.Relative));
            cpu_unilization_bar_IMAGE.Source = bitmapImage;
            // Forces a full collection and waits for finalizers on every change of value, so the
            // replaced bitmap is reclaimed at once; both calls block the UI thread while they run.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }
        /// <summary>
        /// Load Multi Language
        /// </summary>
        private void LoadMultiLang() {
            // Every control gets its text from TranslationLanguage, looked up by an
            // underscore-prefixed key. This needs DataContext to be an IndexViewModel already;
            // otherwise each cast fails. The "_CPUVoltage" key is used twice, for this heading and
            // for CPU_Voltage_LABEL.
            this.TextBox_CPU_Voltage.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_CPUVoltage");
            this.TextBox_Utilization.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_Utilization");
            this.TextBox_CPUSetting.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_CPUSetting");

            //System Overclocking CPU Ratio Override
            this.CPU_ratio_LABEL.Content = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_CPURatioOverride");
            this.power_limit_LABEL.Content = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_PowerLimit");
            this.CPU_Voltage_LABEL.Content = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_CPUVoltage");
            this.CPU_VR_LABEL.Content = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_CPUVRLimit");
            this.cache_ratio_LABEL.Content = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_CacheRationOverride");
            this.TextBox_Memory_Clock.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_MemoryClock");
            this.T_CPU_PL1.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_PowerLimit1");
            this.T_CPU_PLT.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_PowerLimitTime");
            this.T_CPU_PL2.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_PowerLimit2");
            this.BTN_CPUAdaptive.Content = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_Adaptive");
            this.T_CPUAdaptive_overrideINC.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_CoreAndCacheVoltage");
            this.T_CPUAdaptive_OffsetINC.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_CoreAndCacheOffset");
            this.T_CPUAdaptive_GraphicsINC.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_GraphicsOffset");
            this.check_VRAuto.Content = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_AUTOMATIC");
            this.T_CPU_VRINC.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_VRLimit");
            this.TextBox_TurboMax.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_TurboMax");
            this.TextBox_CoreBase.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_CoreBase");
            this.TextBox_Temperature.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_Temperature");

            // The "_Default" text is also used by UpdateUI_DefaultInfo as the selected item of the
            // voltage-override combo box, so the translated string has to match an item in that
            // list.
            this.default_LABEL.Content = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_Default");
            this.save_LABEL.Content = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_Save");

            //for Dialog Box
            this.T_Dialog_info.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_MsgCPUOC");
            // These strings belong to the confirmation panel that save_MouseLeftButtonDown makes
            // visible.
            this.BTN_OK.Content = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_OK");
            this.BTN_Cancel.Content = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_Cancel");
        }

        /// <summary>
        /// Closes the window outright; pending changes are not checked first.
        /// </summary>
        private void Button_Click_Close(object sender, RoutedEventArgs e) {
            this.Close();
        }

        private void Button_Click_Minimize(object sender, RoutedEventArgs e) {
            this.WindowState = WindowState.Minimized;
        }
        
        /// <summary>
        /// Toggles between full screen and the fitted, centred window, using isWindowsFullscreen as
        /// the only record of the current state. The button icon shows the action the next click
        /// will take: ic_fullscreen after returning to the fitted window, ic_window after going
        /// full screen.
        /// </summary>
        private void Button_Click_Window(object sender, RoutedEventArgs e) {
            if (isWindowsFullscreen) {
                WindowFitSize();
                CenterWindowOnScreen();
                Uri iconWindow = new Uri("../Assets/ic_fullscreen.png", UriKind.Relative);
                // The icon is read as an application resource stream, so the PNG has to be packed
                // into the application under that relative path.
                StreamResourceInfo streamInfo = Application.GetResourceStream(iconWindow);
                BitmapFrame readme = BitmapFrame.Create(streamInfo.Stream);
                ImageBrush bitMap = new ImageBrush();
                bitMap.ImageSource = readme;
                this.btnWindow.Background = bitMap;
                // The flag is flipped only after the window and icon have changed, so the next
                // click takes the other branch.
                isWindowsFullscreen = false;
            } else {
                WindowFullSrceen();
                Uri iconWindow = new Uri("../Assets/ic_window.png", UriKind.Relative);
                StreamResourceInfo streamInfo = Application.GetResourceStream(iconWindow);
                BitmapFrame readme = BitmapFrame.Create(streamInfo.Stream);
                ImageBrush bitMap = new ImageBrush();
                bitMap.ImageSource = readme;
                this.btnWindow.Background = bitMap;
                isWindowsFullscreen = true;
            }

        }

        /// <summary>
        /// Enables saving, but never disables it. The IsInitFinished check stops saving from being
        /// enabled by control writes made during start-up. The powerMode check limits saving to
        /// performance mode 2. Disabling is left to the caller, as default_MouseLeftButtonDown
        /// does.
        /// </summary>
        private void CheckSaveButtonStatus() {
            if (IsInitFinished && powerMode == 2) {
                SetSaveBtnEnable(true);
            } 
        }

        /// <summary>
        /// Has the view model load its default values with GetDefaultInfo, then writes each value
        /// into its control. Power limits and ratios are written as text, and the voltage lists are
        /// set by SelectedItem.
        /// </summary>
        private void UpdateUI_DefaultInfo()
        {
            ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).GetDefaultInfo();
            comboBox_CPUPL1Minc.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).PL1.ToString();
            comboBox_CPUPLTMinc.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).PL_Time.ToString();
            comboBox_CPUPL2Minc.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).PL2.ToString();
            // In automatic VR mode the check box is set and the VR limit grid is hidden. Only the
            // manual branch writes the VR limit value and makes its grid visible.
            if (((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).CPU_VR_Auto)
            {
                check_VRAuto.IsChecked = true;
                grid_VRlimit.Visibility = Visibility.Hidden;
            }
            else
            {
                check_VRAuto.IsChecked = false;
                comboBox_CPUVRMinc.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).CPU_VR.ToString();
                grid_VRlimit.Visibility = Visibility.Visible;
            }

            // The three voltage combo boxes are filled only when
            // IsControlCenterControlCPU_UnderVolting is true; otherwise they keep their earlier
            // selection.
            if (((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).IsControlCenterControlCPU_UnderVolting)
            {
                comboBox_CPUAdaptive_Offset.SelectedItem = (decimal)((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).Voltage_Offset;
                // An override of 0 stands for the translated "_Default" entry rather than the
                // number 0, so it is selected by that string. Any other value is selected as its
                // text, the form the list holds.
                if (((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).Voltage_Override == 0) {
                    comboBox_CPUAdaptive_override.SelectedItem = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).TranslationLanguage("_Default");
                } else {
                    comboBox_CPUAdaptive_override.SelectedItem = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).Voltage_Override.ToString();
                }
                
                comboBox_CPUAdaptive_Graphics.SelectedItem = (decimal)((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).Voltage_GT;
                // The graphics offset row is shown only when Custom_Id is 1. Hidden, unlike
                // Collapsed, keeps the row's layout space.
                if (((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).Custom_Id == 1)
                {
                    SP_CPUAdaptive_Graphics.Visibility = Visibility.Visible;
                }
                else
                {
                    SP_CPUAdaptive_Graphics.Visibility = Visibility.Hidden;
                }
            }
            // P_Core_1 has to be read before Turbo_Max is derived from it on the next line.
            comboBox_CPURatioMinc1.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).P_Core_1.ToString();
            ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).Turbo_Max = (int)((decimal)((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).P_Core_1 * ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).Reference);
            CPU_TurboMax_TEXTBOX.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).Turbo_Max.ToString();
            // The remaining nine P-core ratios and then the sixteen E-core ratios are each written
            // as text into their own combo box.
            comboBox_CPURatioMinc2.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).P_Core_2.ToString();
            comboBox_CPURatioMinc3.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).P_Core_3.ToString();
            comboBox_CPURatioMinc4.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).P_Core_4.ToString();
            comboBox_CPURatioMinc5.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).P_Core_5.ToString();
            comboBox_CPURatioMinc6.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).P_Core_6.ToString();
            comboBox_CPURatioMinc7.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).P_Core_7.ToString();
            comboBox_CPURatioMinc8.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).P_Core_8.ToString();
            comboBox_CPURatioMinc9.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).P_Core_9.ToString();
            comboBox_CPURatioMinc10.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).P_Core_10.ToString();
            comboBox_CPURatioMincE1.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).E_Core_1.ToString();
            comboBox_CPURatioMincE2.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).E_Core_2.ToString();
            comboBox_CPURatioMincE3.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).E_Core_3.ToString();
            comboBox_CPURatioMincE4.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).E_Core_4.ToString();
            comboBox_CPURatioMincE5.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).E_Core_5.ToString();
            comboBox_CPURatioMincE6.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).E_Core_6.ToString();
            comboBox_CPURatioMincE7.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).E_Core_7.ToString();
            comboBox_CPURatioMincE8.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).E_Core_8.ToString();
            comboBox_CPURatioMincE9.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).E_Core_9.ToString();
            comboBox_CPURatioMincE10.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).E_Core_10.ToString();
            comboBox_CPURatioMincE11.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).E_Core_11.ToString();
            comboBox_CPURatioMincE12.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).E_Core_12.ToString();
            comboBox_CPURatioMincE13.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).E_Core_13.ToString();
            comboBox_CPURatioMincE14.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).E_Core_14.ToString();
            comboBox_CPURatioMincE15.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).E_Core_15.ToString();
            comboBox_CPURatioMincE16.Text = ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).E_Core_16.ToString();
        }
        /// <summary>
        /// Restores defaults whatever the power mode, because this handler has no powerMode check.
        /// </summary>
        private void default_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Model.DebugLog.WriteDbgLog2Outlog("CPUOC, Set Default");

            // The controls are rewritten before the values are pushed and before saving is
            // disabled. Any change handlers fired by these writes may enable saving, and the
            // disable that follows has to come last.
            UpdateUI_DefaultInfo();
            ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).SetXTUInfoToInsydeBuffer();
            // After the defaults are restored, saving starts disabled and the saved flag in the
            // view model is reset to 0.
            SetSaveBtnEnable(false);
            ((CPUOC30.ViewModel.IndexViewModel)(this.DataContext)).SetIsSaved(0);
            
        }

        /// <summary>
        /// Nothing is written here. It only shows the confirmation panel whose message and
        /// OK/Cancel texts are set in LoadMultiLang.
        /// </summary>
        private void save_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            Apps_DialogBox.Visibility = Visibility.Visible;
        }
        

        /// <summary>
        /// Shows the ratio override panel and hides the other three. The ratio icon is switched to
        /// its selected image and the other four to normal. The ratio label turns white and the
        /// other three labels turn grey (ARGB 255,102,102,102). Outside powerMode 2 the click is
        /// ignored.
        /// </summary>
        private void CPU_ratio_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            if (powerMode != 2) {
                return;
            }
            // hide apps window
            this.Apps_CPU_VR_Limit.Visibility = Visibility.Hidden;
            this.Apps_CPU_Voltage.Visibility = Visibility.Hidden;
            this.Apps_CPU_Ratio_Override.Visibility = Visibility.Visible;
            this.Apps_Power_Limit.Visibility = Visibility.Hidden;
            //Change Icon
            BitmapImage tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cpu_ratio_override_selected.png", UriKind.Relative));
            CPU_ratio_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cache_ratio_override_normal.png", UriKind.Relative));
            cache_ratio_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cpu_voltage_normal.png", UriKind.Relative));
            CPU_Voltage_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cpu_vr_limit_normal.png", UriKind.Relative));
            CPU_VR_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_power_limit_normal.png", UriKind.Relative));
            power_limit_IMAGE.Source = tmpBitmap;
            //Change Ruuning mode text's color
            this.power_limit_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
            this.CPU_VR_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
            this.CPU_Voltage_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
            // White marks the selected section. The same white/grey scheme is used by the other
            // section handlers below.
            this.CPU_ratio_LABEL.Foreground = new SolidColorBrush(Colors.White);
        }


        /// <summary>
        /// Same pattern as the ratio handler, with the VR limit panel, icon and label as the
        /// selected ones.
        /// </summary>
        private void CPU_VR_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            if (powerMode != 2) {
                return;
            }

            // hide apps window
            this.Apps_CPU_VR_Limit.Visibility = Visibility.Visible;
            this.Apps_CPU_Voltage.Visibility = Visibility.Hidden;
            this.Apps_CPU_Ratio_Override.Visibility = Visibility.Hidden;
            this.Apps_Power_Limit.Visibility = Visibility.Hidden;
            //Change Icon
            BitmapImage tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cpu_ratio_override_normal.png", UriKind.Relative));
            CPU_ratio_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cache_ratio_override_normal.png", UriKind.Relative));
            cache_ratio_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cpu_voltage_normal.png", UriKind.Relative));
            CPU_Voltage_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cpu_vr_limit_selected.png", UriKind.Relative));
            CPU_VR_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_power_limit_normal.png", UriKind.Relative));
            power_limit_IMAGE.Source = tmpBitmap;
            //Change Ruuning mode text's color
            this.power_limit_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
            this.CPU_VR_LABEL.Foreground = new SolidColorBrush(Colors.White);
            this.CPU_Voltage_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
            this.CPU_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
        }

        /// <summary>
        /// Same pattern, with the voltage panel, icon and label as the selected ones.
        /// </summary>
        private void CPU_Voltage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            if (powerMode != 2) {
                return;
            }

            // hide apps window
            this.Apps_CPU_VR_Limit.Visibility = Visibility.Hidden;
            this.Apps_CPU_Voltage.Visibility = Visibility.Visible;
            this.Apps_CPU_Ratio_Override.Visibility = Visibility.Hidden;
            this.Apps_Power_Limit.Visibility = Visibility.Hidden;
            //Change Icon
            BitmapImage tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cpu_ratio_override_normal.png", UriKind.Relative));
            CPU_ratio_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cache_ratio_override_normal.png", UriKind.Relative));
            cache_ratio_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cpu_voltage_selected.png", UriKind.Relative));
            CPU_Voltage_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cpu_vr_limit_normal.png", UriKind.Relative));
            CPU_VR_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_power_limit_normal.png", UriKind.Relative));
            power_limit_IMAGE.Source = tmpBitmap;
            //Change Ruuning mode text's color
            this.power_limit_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
            this.CPU_VR_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
            this.CPU_Voltage_LABEL.Foreground = new SolidColorBrush(Colors.White);
            this.CPU_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
        }

        /// <summary>
        /// Same pattern, with the power limit panel, icon and label as the selected ones.
        /// </summary>
        private void power_limit_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            if (powerMode != 2) {
                return;
            }

            // hide apps window
            this.Apps_CPU_VR_Limit.Visibility = Visibility.Hidden;
            this.Apps_CPU_Voltage.Visibility = Visibility.Hidden;
            this.Apps_CPU_Ratio_Override.Visibility = Visibility.Hidden;
            this.Apps_Power_Limit.Visibility = Visibility.Visible;
            //Change Icon
            BitmapImage tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cpu_ratio_override_normal.png", UriKind.Relative));
            CPU_ratio_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cache_ratio_override_normal.png", UriKind.Relative));
            cache_ratio_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cpu_voltage_normal.png", UriKind.Relative));
            CPU_Voltage_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cpu_vr_limit_normal.png", UriKind.Relative));
            CPU_VR_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_power_limit_selected.png", UriKind.Relative));
            power_limit_IMAGE.Source = tmpBitmap;
            //Change Ruuning mode text's color
            this.power_limit_LABEL.Foreground = new SolidColorBrush(Colors.White);
            this.CPU_VR_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
            this.CPU_Voltage_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
            this.CPU_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
        }

        /// <summary>
        /// Selects the cache icon but hides all four panels and turns the four labels grey.
        /// cache_ratio_LABEL is not recoloured by this handler or by any of the others.
        /// </summary>
        private void cache_ratio_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            if (powerMode != 2) {
                return;
            }
            // hide apps window
            this.Apps_CPU_VR_Limit.Visibility = Visibility.Hidden;
            this.Apps_CPU_Voltage.Visibility = Visibility.Hidden;
            this.Apps_CPU_Ratio_Override.Visibility = Visibility.Hidden;
            this.Apps_Power_Limit.Visibility = Visibility.Hidden;
            //Change Icon
            BitmapImage tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cpu_ratio_override_normal.png", UriKind.Relative));
            CPU_ratio_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cache_ratio_override_selected.png", UriKind.Relative));
            cache_ratio_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cpu_voltage_normal.png", UriKind.Relative));
            CPU_Voltage_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_cpu_vr_limit_normal.png", UriKind.Relative));
            CPU_VR_IMAGE.Source = tmpBitmap;
            tmpBitmap = new BitmapImage(new Uri(@"../Assets/btn_power_limit_normal.png", UriKind.Relative));
            power_limit_IMAGE.Source = tmpBitmap;
            //Change Ruuning mode text's color
            this.power_limit_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
            this.CPU_VR_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
            this.CPU_Voltage_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
            this.CPU_ratio_LABEL.Foreground = new SolidColorBrush(Color.FromArgb(255, 102, 102, 102));
        }

        /// <summary>
        /// Unchecking shows the manual VR grid and checking hides it; a null IsChecked leaves
        /// visibility unchanged. Saving is enabled directly here, without the IsInitFinished and
        /// powerMode checks used by CheckSaveButtonStatus.
        /// </summary>
        private void check_VRAuto_Click(object sender, RoutedEventArgs e) {

            if (check_VRAuto.IsChecked == false) {
                grid_VRlimit.Visibility = Visibility.Visible;
            } else if (check_VRAuto.IsChecked == true) {
                grid_VRlimit.Visibility = Visibility.Hidden;
            }
            SetSaveBtnEnable(true);
        }

        /// <summary>
        /// Each slider and combo box pair mirrors one value, with the slider value serving as the
        /// list index; the cast truncates, so 3.7 selects index 3. The two handlers set each other,
        /// but WPF raises ValueChanged and SelectionChanged only on a real change, so the loop
        /// stops after one round trip.
        /// </summary>
        private void SL_VR_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            comboBox_CPUVRMinc.SelectedIndex = (int)SL_VR.Value;
            CheckSaveButtonStatus();
        }

        /// <summary>
        /// With no selection the index is -1; the slider then coerces that value to its Minimum.
        /// </summary>
        private void comboBox_CPUVRMinc_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            SL_VR.Value = (double)comboBox_CPUVRMinc.SelectedIndex;
            CheckSaveButtonStatus();
        }

        /// <summary>
        /// Same slider-to-list mirroring for the core and cache voltage override.
        /// </summary>
        private void SL_CPUoverride_override_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            comboBox_CPUAdaptive_override.SelectedIndex = (int)SL_CPUAdaptive_override.Value;
            CheckSaveButtonStatus();
        }

        private void comboBox_CPUoverride_override_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            SL_CPUAdaptive_override.Value = (double)comboBox_CPUAdaptive_override.SelectedIndex;
            CheckSaveButtonStatus();
        }

        /// <summary>
        /// Same mirroring for the core and cache voltage offset.
        /// </summary>
        private void SL_CPUAdaptive_CPUcache_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            comboBox_CPUAdaptive_Offset.SelectedIndex = (int)SL_CPUAdaptive_offset.Value;
            CheckSaveButtonStatus();
        }

        private void comboBox_CPUAdaptive_CPUcache_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            SL_CPUAdaptive_offset.Value = (double)comboBox_CPUAdaptive_Offset.SelectedIndex;
            CheckSaveButtonStatus();
        }

        /// <summary>
        /// Same mirroring for the graphics voltage offset.
        /// </summary>
        private void SL_CPUAdaptive_Graphics_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            comboBox_CPUAdaptive_Graphics.SelectedIndex = (int)SL_CPUAdaptive_Graphics.Value;
            CheckSaveButtonStatus();
        }

        private void comboBox_CPUAdaptive_Graphics_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            SL_CPUAdaptive_Graphics.Value = (double)comboBox_CPUAdaptive_Graphics.SelectedIndex;
            CheckSaveButtonStatus();
        }

        /// <summary>
        /// If ratio 1 is moved below ratio 2, ratio 2 is pulled down to match. That raises
        /// SL_ratio2_ValueChanged, which in turn pulls ratio 3 down. Example: with 48/46/45, moving
        /// ratio 1 to 44 gives 44/44/44.
        /// </summary>
        private void SL_ratio1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            SL_ratio1.Focus();

            if (SL_ratio1.Value < SL_ratio2.Value)
                SL_ratio2.Value = SL_ratio1.Value;

            // The list index equals the ratio value, so combo box entry N has to stand for ratio
            // N.
            comboBox_CPURatioMinc1.SelectedIndex = (int)SL_ratio1.Value;

            CheckSaveButtonStatus();
        }

        /// <summary>
        /// Setting the slider runs SL_ratio1_ValueChanged, so choosing from the list also enforces
        /// the ordering of the lower ratios. Focus is returned to the combo box after the slider
        /// handler has focused the slider.
        /// </summary>
        private void comboBox_CPURatioMinc1_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            SL_ratio1.Value = (double)comboBox_CPURatioMinc1.SelectedIndex;
            comboBox_CPURatioMinc1.Focus();
            CheckSaveButtonStatus();
        }

        /// <summary>
        /// Ratio 2 is bounded both ways. Lowering it pulls ratio 3 down, and raising it above ratio
        /// 1 pushes ratio 1 up. Example: with 44/44/44, moving ratio 2 to 46 gives 46/46/44. The
        /// nested handlers find nothing more to change, so the cascade stops.
        /// </summary>
        private void SL_ratio2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            SL_ratio2.Focus();

            if (SL_ratio2.Value < SL_ratio3.Value)
                SL_ratio3.Value = SL_ratio2.Value;

            if (SL_ratio2.Value > SL_ratio1.Value)
                SL_ratio1.Value = SL_ratio2.Value;

            comboBox_CPURatioMinc2.SelectedIndex = (int)SL_ratio2.Value;

            CheckSaveButtonStatus();
        }

        /// <summary>
        /// Same as the ratio 1 list handler: the slider handler runs first and enforces the
        /// ordering, and focus then goes back to this combo box.
        /// </summary>
        private void comboBox_CPURatioMinc2_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            SL_ratio2.Value = (double)comboBox_CPURatioMinc2.SelectedIndex;
            comboBox_CPURatioMinc2.Focus();
            CheckSaveButtonStatus();
        }
    }
}
