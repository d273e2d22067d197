/*
 * The index window's start checks, window sizing, power-mode switch, button states and per-second
 * timer, which the other pieces call: each check logs, tells the user and ends the program when
 * it fails, the way the main window's XTU check does.
 */
using CPUOC30.Model;
using Intel.Overclocking.SDK.ServiceInfo;
using System;
using System.Windows;
using System.Windows.Media;

namespace CPUOC30.View
{
    public partial class index : Window
    {
        /// <summary>
        /// Runs the window's start checks for platform compatibility, XTU service status and CPU OC
        /// support, and sizes the window. Each check returns true to go on or hands off to Quit,
        /// which logs, may show a message and ends the process. CheckFullScreen either fills the
        /// primary screen or keeps the raw design size, stores the scale factors rateW and rateH,
        /// and writes the choice back to the view model. SwitchPowerMode reads the power mode from
        /// the view model and sets the panels, labels and buttons to match. PowerModeNames is
        /// indexed by the power mode number, and slot 2 holds no name.
        /// </summary>
        private static readonly string[] PowerModeNames = { "_Quiet", "_PowerSaving", null, "_Entertainment" };

        private bool CheckPlatformCompatibility()
        {
            // Asked of the XTU service directly: the view model, and its model, come after this check.
            var issues = ServiceInfoLibrary.Instance.ListPlatformCompatibilityIssues();
            // An empty issue list means the platform passes.
            if (issues.Count == 0)
                return true;
            // The issues are joined with commas for the log and with line breaks for the message
            // box.
            return Quit("CPUOC, Platform Compatibility Issues: " + string.Join(", ", issues), string.Join("\r\n", issues));
        }

        private bool IsSupportCPUOC()
        {
            // DataContext must already be an IndexViewModel, otherwise the cast throws.
            int support = ((ViewModel.IndexViewModel)DataContext).CheckSupportCPUOC();
            // Only these two codes stop the program; any other value counts as supported, and the
            // null message means the log is written but no box is shown.
            if (support == WMI6)
                return Quit("CPUOC, Not Support CPU OC, WMI16", null);
            if (support == WMI122Bit23)
                return Quit("CPUOC, Not Support CPU OC, WMI122 Bit23", null);
            return true;
        }

        private bool CheckXTUServiceStatus()
        {
            int status = ((ViewModel.IndexViewModel)DataContext).CheckXTUServiceStatus();
            // Any status other than the two failure codes lets start-up continue.
            if (status == XTU_NOT_FOUND)
                return Quit("CPUOC, XTU Not Found", "Intel XTU SDK NOT FOUND.");
            if (status == XTU_NOT_RUNNING)
                return Quit("CPUOC, XTU Service is not running", "Intel XTU SDK NOT RUNNING.");
            return true;
        }

        private bool Quit(string log, string message)
        {
            DebugLog.WriteDbgLog2Inlog(log);
            if (message != null)
                MessageBox.Show(message);
            DebugLog.WriteDbgLog2Inlog("Close_Loading");
            // Environment.Exit does not return, so the false below only fits the bool signature
            // the checks share.
            Environment.Exit(Environment.ExitCode);
            return false;
        }

        private void CheckFullScreen()
        {
            if (((ViewModel.IndexViewModel)DataContext).IsFullScreen == FULLSCREEN)
            {
                WindowFullSrceen();
                isWindowsFullscreen = true;
            }
            else
            {
                WindowFitSize();
                CenterWindowOnScreen();
            }
        }

        private void WindowFullSrceen()
        {
            // Restoring the window to Normal first makes the position and size set next apply to
            // the visible window.
            WindowState = WindowState.Normal;
            Left = 0;
            Top = 0;
            // The size is capped by both maxW/maxH and the screen, and rateW is the raw width over
            // the shown width, so a raw 1920 shown at 1536 gives 1.25.
            Width = Math.Min(maxW, SystemParameters.PrimaryScreenWidth);
            Height = Math.Min(maxH, SystemParameters.PrimaryScreenHeight);
            rateW = (float)(_dbRawWidth / Width);
            rateH = (float)(_dbRawHeight / Height);
            ((ViewModel.IndexViewModel)DataContext).IsFullScreen = FULLSCREEN;
        }

        private void WindowFitSize()
        {
            Width = _dbRawWidth;
            Height = _dbRawHeight;
            rateW = 1;
            rateH = 1;
            ((ViewModel.IndexViewModel)DataContext).IsFullScreen = 0;
        }

        private void CenterWindowOnScreen()
        {
            // The window is centred in the work area, which leaves out the taskbar, and the offset
            // adds back a taskbar on the left or top; a 1920-wide work area and a 1280 window give
            // Left 320.
            Left = (SystemParameters.WorkArea.Width - Width) / 2 + SystemParameters.WorkArea.Left;
            Top = (SystemParameters.WorkArea.Height - Height) / 2 + SystemParameters.WorkArea.Top;
        }

        /// <summary>
        /// Shows the tuning panels and enables the default button in performance mode only; the
        /// other modes show the name of the mode and the hint to switch it.
        /// </summary>
        private void SwitchPowerMode()
        {
            var viewModel = (ViewModel.IndexViewModel)DataContext;
            powerMode = viewModel.GetPowerMode();
            bool performance = powerMode == (int)ModeType.performance;
            if (!performance)
            {
                // The bounds check shows error text rather than indexing past the name table.
                current_power_mode_LABEL.Content = powerMode >= 0 && powerMode < PowerModeNames.Length
                    ? viewModel.TranslationLanguage(PowerModeNames[powerMode]) : "error: power mode=" + powerMode;
                switch_power_mode_description_LABEL.Content = viewModel.TranslationLanguage("_FN3");
            }
            switch_power_mode_description_LABEL.Visibility = performance ? Visibility.Hidden : Visibility.Visible;
            Apps_PowerMode_Description.Visibility = performance ? Visibility.Hidden : Visibility.Visible;
            Apps_CPU_Ratio_Override.Visibility = performance ? Visibility.Visible : Visibility.Hidden;
            // The VR limit, voltage and power limit panels are hidden in every mode; only the
            // ratio override shows, and only in performance mode.
            Apps_CPU_VR_Limit.Visibility = Visibility.Hidden;
            Apps_CPU_Voltage.Visibility = Visibility.Hidden;
            Apps_Power_Limit.Visibility = Visibility.Hidden;
            SetDefaultBtnEnable(performance);
            // Outside performance mode save is turned off, while in performance mode its state is
            // left as it was.
            if (!performance)
                SetSaveBtnEnable(false);
            var cursor = performance ? System.Windows.Input.Cursors.Hand : System.Windows.Input.Cursors.Arrow;
            foreach (var label in new[] { CPU_ratio_LABEL, cache_ratio_LABEL, CPU_Voltage_LABEL, CPU_VR_LABEL, power_limit_LABEL })
            {
                // Only the CPU ratio label turns white in performance mode; the rest stay in the
                // grey that disabled buttons also use.
                label.Foreground = new SolidColorBrush(performance && label == CPU_ratio_LABEL ? Colors.White : Color.FromArgb(255, 102, 102, 102));
                label.Cursor = cursor;
            }
            foreach (var image in new[] { CPU_ratio_IMAGE, cache_ratio_IMAGE, CPU_Voltage_IMAGE, CPU_VR_IMAGE, power_limit_IMAGE })
                image.Cursor = cursor;
        }

        private void SetSaveBtnEnable(bool isEnable)
        {
            SetButtonEnable(save_LABEL, isEnable);
        }

        private void SetDefaultBtnEnable(bool isEnable)
        {
            SetButtonEnable(default_LABEL, isEnable);
        }

        private static void SetButtonEnable(System.Windows.Controls.Label label, bool isEnable)
        {
            label.Foreground = new SolidColorBrush(isEnable ? Colors.White : Color.FromArgb(255, 102, 102, 102));
            label.IsEnabled = isEnable;
        }

        private void UpdatePerSecond_Tick(object sender, EventArgs e)
        {
            ((ViewModel.IndexViewModel)DataContext).GetPerSecondInfo();
            // The view model is refreshed first so the UI update reads this second's values.
            UpdateUI_PerCesond();
        }
    }
}
