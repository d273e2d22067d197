/*
 * The code behind this WPF window reads values from the IndexViewModel held in its DataContext and
 * writes them into named controls. One routine sets slider maximums, min/max labels and combo box
 * item sources from the view model's value lists. A second routine calls four gauge refreshers in
 * a fixed order: the clock dial image, the usage bar image, the memory bar visibility and the
 * temperature needle rotation. Every method casts DataContext to IndexViewModel on each access, so
 * all of them assume that the view model is already attached. The clock refresher compares the new
 * reading with OLD_CPU_clock and writes Current_CPU_clock_offset, which is state that carries over
 * between calls.
 */
using CPUOC30.ViewModel;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace CPUOC30.View
{
    /// <summary>
    /// index.xaml 的交互逻辑
    /// </summary>
    public partial class index : Window
    {
        /// <summary>
        /// 更新ComboBox和slider数据
        /// </summary>
        private void UpdateUI_ScaleDataList()
        {
            // Power limit 1 sets the pattern the other groups follow. The slider Maximum is the
            // list's Count, the Min label shows entry [0] and the Max label shows entry [Count -
            // 1], and the combo box lists the same collection. An empty list throws at the [0]
            // index before any later control is filled.
            SL_powerlimit1.DataContext = (this.DataContext as IndexViewModel).PL1PL2DataList;
            SL_powerlimit1.Maximum = (this.DataContext as IndexViewModel).PL1PL2DataList.Count;
            T_PL1Min.Text = (this.DataContext as IndexViewModel).PL1PL2DataList[0].ToString();
            T_PL1Max.Text = (this.DataContext as IndexViewModel).PL1PL2DataList[(this.DataContext as IndexViewModel).PL1PL2DataList.Count - 1].ToString();
            comboBox_CPUPL1Minc.ItemsSource = (this.DataContext as IndexViewModel).PL1PL2DataList;

            // Power limit 2 reuses PL1's DataContext, Maximum, label text and ItemsSource, so both
            // limits offer the same values. These lines copy from the PL1 controls, so they must
            // run after those controls are filled.
            SL_powerlimit2.DataContext = SL_powerlimit1.DataContext;
            SL_powerlimit2.Maximum = SL_powerlimit1.Maximum;
            T_PL2Min.Text = T_PL1Min.Text;
            T_PL2Max.Text = T_PL1Max.Text;
            comboBox_CPUPL2Minc.ItemsSource = comboBox_CPUPL1Minc.ItemsSource;


            // The power limit time slider uses its own PLTimeDataList with the same Count,
            // first-entry and last-entry pattern.
            SL_powerlimitTime.DataContext = (this.DataContext as IndexViewModel).PLTimeDataList;
            SL_powerlimitTime.Maximum = (this.DataContext as IndexViewModel).PLTimeDataList.Count;
            T_PLTMin.Text = (this.DataContext as IndexViewModel).PLTimeDataList[0].ToString();
            T_PLTMax.Text = (this.DataContext as IndexViewModel).PLTimeDataList[(this.DataContext as IndexViewModel).PLTimeDataList.Count - 1].ToString();
            comboBox_CPUPLTMinc.ItemsSource = (this.DataContext as IndexViewModel).PLTimeDataList;


            // The VR slider gets its own list as DataContext, like the power-limit sliders.
            SL_VR.DataContext = (this.DataContext as IndexViewModel).VRDataList;
            SL_VR.Maximum = (this.DataContext as IndexViewModel).VRDataList.Count;
            T_CVRMin.Text = (this.DataContext as IndexViewModel).VRDataList[0].ToString();
            T_CVRMax.Text = (this.DataContext as IndexViewModel).VRDataList[(this.DataContext as IndexViewModel).VRDataList.Count - 1].ToString();
            comboBox_CPUVRMinc.ItemsSource = (this.DataContext as IndexViewModel).VRDataList;


            // The three adaptive voltage groups (offset, graphics, override) get only Maximum,
            // labels and combo items here. No DataContext is assigned to their sliders in this
            // method.
            SL_CPUAdaptive_offset.Maximum = (this.DataContext as IndexViewModel).VoltageOffsetDataList.Count;
            T_CPUAdaptive_offsetMin.Text = (this.DataContext as IndexViewModel).VoltageOffsetDataList[0].ToString();
            T_CPUAdaptive_offsetMax.Text = (this.DataContext as IndexViewModel).VoltageOffsetDataList[(this.DataContext as IndexViewModel).VoltageOffsetDataList.Count - 1].ToString();
            comboBox_CPUAdaptive_Offset.ItemsSource = (this.DataContext as IndexViewModel).VoltageOffsetDataList;

            SL_CPUAdaptive_Graphics.Maximum = (this.DataContext as IndexViewModel).GraphicsVoltageOffsetDataList.Count;
            T_CPUAdaptive_GraphicsMin.Text = (this.DataContext as IndexViewModel).GraphicsVoltageOffsetDataList[0].ToString();
            T_CPUAdaptive_GraphicsMax.Text = (this.DataContext as IndexViewModel).GraphicsVoltageOffsetDataList[(this.DataContext as IndexViewModel).GraphicsVoltageOffsetDataList.Count - 1].ToString();
            comboBox_CPUAdaptive_Graphics.ItemsSource = (this.DataContext as IndexViewModel).GraphicsVoltageOffsetDataList;

            SL_CPUAdaptive_override.Maximum = (this.DataContext as IndexViewModel).OverrideVoltageDataList.Count;
            T_CPUAdaptive_overrideMin.Text = (this.DataContext as IndexViewModel).OverrideVoltageDataList[0].ToString();
            T_CPUAdaptive_overrideMax.Text = (this.DataContext as IndexViewModel).OverrideVoltageDataList[(this.DataContext as IndexViewModel).OverrideVoltageDataList.Count - 1].ToString();
            comboBox_CPUAdaptive_override.ItemsSource = (this.DataContext as IndexViewModel).OverrideVoltageDataList;

            // Core ratio 1 is the only ratio group filled directly from CPUCoreDataList. Every
            // other ratio slider copies its Maximum and label text from this one.
            SL_ratio1.Maximum = (this.DataContext as IndexViewModel).CPUCoreDataList.Count;
            T_ratioIncMin1.Text = (this.DataContext as IndexViewModel).CPUCoreDataList[0].ToString();
            T_ratioIncMax1.Text = (this.DataContext as IndexViewModel).CPUCoreDataList[(this.DataContext as IndexViewModel).CPUCoreDataList.Count - 1].ToString();
            comboBox_CPURatioMinc1.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            // Ratio groups 2 to 10 copy SL_ratio1.Maximum and the ratio 1 label text, so they
            // depend on the lines above having run first. Each combo box still binds to
            // CPUCoreDataList itself rather than to another combo's ItemsSource.
            SL_ratio2.Maximum = SL_ratio1.Maximum;
            T_ratioIncMin2.Text = T_ratioIncMin1.Text;
            T_ratioIncMax2.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMinc2.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratio3.Maximum = SL_ratio1.Maximum;
            T_ratioIncMin3.Text = T_ratioIncMin1.Text;
            T_ratioIncMax3.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMinc3.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratio4.Maximum = SL_ratio1.Maximum;
            T_ratioIncMin4.Text = T_ratioIncMin1.Text;
            T_ratioIncMax4.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMinc4.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratio5.Maximum = SL_ratio1.Maximum;
            T_ratioIncMin5.Text = T_ratioIncMin1.Text;
            T_ratioIncMax5.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMinc5.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratio6.Maximum = SL_ratio1.Maximum;
            T_ratioIncMin6.Text = T_ratioIncMin1.Text;
            T_ratioIncMax6.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMinc6.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratio7.Maximum = SL_ratio1.Maximum;
            T_ratioIncMin7.Text = T_ratioIncMin1.Text;
            T_ratioIncMax7.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMinc7.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratio8.Maximum = SL_ratio1.Maximum;
            T_ratioIncMin8.Text = T_ratioIncMin1.Text;
            T_ratioIncMax8.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMinc8.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratio9.Maximum = SL_ratio1.Maximum;
            T_ratioIncMin9.Text = T_ratioIncMin1.Text;
            T_ratioIncMax9.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMinc9.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratio10.Maximum = SL_ratio1.Maximum;
            T_ratioIncMin10.Text = T_ratioIncMin1.Text;
            T_ratioIncMax10.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMinc10.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            // The E1 to E16 ratio groups follow the same copy pattern from ratio group 1 and share
            // the same core value list.
            SL_ratioE1.Maximum = SL_ratio1.Maximum;
            T_ratioIncMinE1.Text = T_ratioIncMin1.Text;
            T_ratioIncMaxE1.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMincE1.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratioE2.Maximum = SL_ratio1.Maximum;
            T_ratioIncMinE2.Text = T_ratioIncMin1.Text;
            T_ratioIncMaxE2.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMincE2.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratioE3.Maximum = SL_ratio1.Maximum;
            T_ratioIncMinE3.Text = T_ratioIncMin1.Text;
            T_ratioIncMaxE3.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMincE3.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratioE4.Maximum = SL_ratio1.Maximum;
            T_ratioIncMinE4.Text = T_ratioIncMin1.Text;
            T_ratioIncMaxE4.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMincE4.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratioE5.Maximum = SL_ratio1.Maximum;
            T_ratioIncMinE5.Text = T_ratioIncMin1.Text;
            T_ratioIncMaxE5.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMincE5.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratioE6.Maximum = SL_ratio1.Maximum;
            T_ratioIncMinE6.Text = T_ratioIncMin1.Text;
            T_ratioIncMaxE6.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMincE6.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratioE7.Maximum = SL_ratio1.Maximum;
            T_ratioIncMinE7.Text = T_ratioIncMin1.Text;
            T_ratioIncMaxE7.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMincE7.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratioE8.Maximum = SL_ratio1.Maximum;
            T_ratioIncMinE8.Text = T_ratioIncMin1.Text;
            T_ratioIncMaxE8.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMincE8.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratioE9.Maximum = SL_ratio1.Maximum;
            T_ratioIncMinE9.Text = T_ratioIncMin1.Text;
            T_ratioIncMaxE9.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMincE9.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratioE10.Maximum = SL_ratio1.Maximum;
            T_ratioIncMinE10.Text = T_ratioIncMin1.Text;
            T_ratioIncMaxE10.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMincE10.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratioE11.Maximum = SL_ratio1.Maximum;
            T_ratioIncMinE11.Text = T_ratioIncMin1.Text;
            T_ratioIncMaxE11.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMincE11.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratioE12.Maximum = SL_ratio1.Maximum;
            T_ratioIncMinE12.Text = T_ratioIncMin1.Text;
            T_ratioIncMaxE12.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMincE12.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratioE13.Maximum = SL_ratio1.Maximum;
            T_ratioIncMinE13.Text = T_ratioIncMin1.Text;
            T_ratioIncMaxE13.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMincE13.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratioE14.Maximum = SL_ratio1.Maximum;
            T_ratioIncMinE14.Text = T_ratioIncMin1.Text;
            T_ratioIncMaxE14.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMincE14.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratioE15.Maximum = SL_ratio1.Maximum;
            T_ratioIncMinE15.Text = T_ratioIncMin1.Text;
            T_ratioIncMaxE15.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMincE15.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;

            SL_ratioE16.Maximum = SL_ratio1.Maximum;
            T_ratioIncMinE16.Text = T_ratioIncMin1.Text;
            T_ratioIncMaxE16.Text = T_ratioIncMax1.Text;
            comboBox_CPURatioMincE16.ItemsSource = (this.DataContext as IndexViewModel).CPUCoreDataList;
        }
        /// <summary>
        /// 更新每秒组件
        /// </summary>
        private void UpdateUI_PerCesond()
        {
            // The four gauges are refreshed in sequence. Each one reads its own view model
            // property independently, so their order does not change any result.
            UpdateUI_CPUFrequency();
            UpdateUI_CPUUtiliztion();

            UpdateUI_Memory_Frequency();
            UpdateUI_CPUTemperature();
        }
        /// <summary>
        /// 更新CPU温度
        /// </summary>
        private void UpdateUI_CPUTemperature()
        {
            // The needle angle is 135 + 1.8 × temperature. A reading of 0 gives 135 degrees, 50
            // gives 225 and 100 gives 315, which is a 180 degree sweep across 0 to 100. The
            // reading is not clamped, so values outside that range rotate past those ends.
            int Temperature_Per_Second = (this.DataContext as IndexViewModel).Temperature_Per_Second;
            double Rotation_CPU_Angle = 135 + (Temperature_Per_Second) * 1.8;
            System.Windows.Media.RotateTransform rotateTransform_cpu = new System.Windows.Media.RotateTransform(Rotation_CPU_Angle);
            // Both needle layers are given the same RotateTransform instance, so they always show
            // the same angle.
            cpu_needle_layer1_IMAGE.RenderTransform = rotateTransform_cpu;
            cpu_needle_layer2_IMAGE.RenderTransform = rotateTransform_cpu;
        }

        /// <summary>
        /// 更新内存频率
        /// </summary>
        private void UpdateUI_Memory_Frequency()
        {
            // All six bar images are hidden first so that the if-chain below leaves exactly one of
            // them visible. RamClock_0_Bar_IMAGE is only hidden in this method.
            int RamClockInMemory_Frequency_Per_Second = (this.DataContext as IndexViewModel).Memory_Frequency_Per_Second;

            RamClock_0_Bar_IMAGE.Visibility = Visibility.Hidden;
            RamClock_405_Bar_IMAGE.Visibility = Visibility.Hidden;
            RamClock_810_Bar_IMAGE.Visibility = Visibility.Hidden;
            RamClock_2999_Bar_IMAGE.Visibility = Visibility.Hidden;
            RamClock_4006_Bar_IMAGE.Visibility = Visibility.Hidden;
            RamClock_Full_Bar_IMAGE.Visibility = Visibility.Hidden;
            // The bar is chosen by threshold. Up to 405 shows the 405 bar, including zero or
            // negative readings, and up to 810 shows the 810 bar. Below Memory_Speed_Max shows the
            // 2999 bar. At or above the maximum by less than 10 shows the 4006 bar, and anything
            // further above shows the full bar. With Memory_Speed_Max 3200, a reading of 2666
            // shows the 2999 bar, 3205 shows the 4006 bar and 3210 shows the full bar.
            if (RamClockInMemory_Frequency_Per_Second <= 405)
                RamClock_405_Bar_IMAGE.Visibility = Visibility.Visible;
            else if (RamClockInMemory_Frequency_Per_Second <= 810)
                RamClock_810_Bar_IMAGE.Visibility = Visibility.Visible;
            else if (RamClockInMemory_Frequency_Per_Second < (this.DataContext as IndexViewModel).Memory_Speed_Max)
                RamClock_2999_Bar_IMAGE.Visibility = Visibility.Visible;
            else if (RamClockInMemory_Frequency_Per_Second - (this.DataContext as IndexViewModel).Memory_Speed_Max < 10)
                RamClock_4006_Bar_IMAGE.Visibility = Visibility.Visible;
            else
                RamClock_Full_Bar_IMAGE.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// 更新CPU利用率
        /// </summary>
        private void UpdateUI_CPUUtiliztion()
        { 
            // The usage value is clamped to 0..100, so the file name always falls between
            // utilization_0.png and utilization_100.png. A reading of 105 loads utilization_100,
            // and -3 loads utilization_0.
            int CPU_Usage_Per_Second = (this.DataContext as IndexViewModel).CPU_Usage_Per_Second;
            if (CPU_Usage_Per_Second < 0) CPU_Usage_Per_Second = 0;
            if (CPU_Usage_Per_Second > 100) CPU_Usage_Per_Second = 100;
            string CPUUtilizationImagePath = @"../Assets/utilization_" + CPU_Usage_Per_Second + ".png";
            // A new BitmapImage is built from a relative URI on every call, so one of 101 image
            // files is loaded per refresh.
            BitmapImage cpu_unilization_image = new BitmapImage(new Uri(CPUUtilizationImagePath, UriKind.Relative));
            cpu_unilization_bar_IMAGE.Source = cpu_unilization_image;

            // Each refresh forces a full garbage collection and then blocks until pending
            // finalizers have run.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }


        /// <summary>
        /// 更新监控CPU频率值表盘
        /// </summary>
        private void UpdateUI_CPUFrequency()
        {
            int CPU_Frequency_Per_Second = (this.DataContext as IndexViewModel).CPU_Frequency_Per_Second;
            // The dial image is replaced only when the reading differs from OLD_CPU_clock.
            // OLD_CPU_clock is read but not assigned in this method.
            if (OLD_CPU_clock != CPU_Frequency_Per_Second)
            {
               
                // Integer division truncates toward zero. Going from 1100 to 3000 gives (3000 -
                // 1100) / 19 = 100, and any change smaller than 19 in either direction gives 0.
                Current_CPU_clock_offset = (CPU_Frequency_Per_Second - OLD_CPU_clock) / 19;
              
                int img_path_index = 0;
                // The branches pick one of the dial images clock_0 through clock_12. A reading at
                // or above Turbo_Max gives 12, a reading between Turbo_Min and Turbo_Max gives 11,
                // and a zero reading or a zero Turbo_Max gives 0.
                if ((this.DataContext as IndexViewModel).Turbo_Max != 0 && CPU_Frequency_Per_Second >= (this.DataContext as IndexViewModel).Turbo_Max)
                {
                    img_path_index = 12;
                }
                else if (CPU_Frequency_Per_Second == 0 || (this.DataContext as IndexViewModel).Turbo_Max == 0)
                {
                    img_path_index = 0;
                }
                else if (CPU_Frequency_Per_Second >= (this.DataContext as IndexViewModel).Turbo_Min && CPU_Frequency_Per_Second < (this.DataContext as IndexViewModel).Turbo_Max)
                {
                    img_path_index = 11;
                }
                else
                {
                    // Below Turbo_Min, the index scales the reading into tenths of Turbo_Min. With
                    // Turbo_Min 3000 the divisor is 300, so 2100 maps to 7 and 2999 maps to 9. A
                    // Turbo_Min below 10 makes the divisor 0, and the division then throws
                    // DivideByZeroException.
                    img_path_index = CPU_Frequency_Per_Second / ((this.DataContext as IndexViewModel).Turbo_Min / 10);
                }
                // The index is concatenated into the asset path, so a reading of 2100 with
                // Turbo_Min 3000 loads ../Assets/clock_7.png.
                string CPUColckImagePath = @"../Assets/clock_" + img_path_index + ".png";
                BitmapImage cpu_colck_image = new BitmapImage(new Uri(CPUColckImagePath, UriKind.Relative));
                cpu_clock_IMAGE.Source = cpu_colck_image;
            }
        }
    }
}
