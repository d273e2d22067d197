/*
 * Builds the option lists for the CPU tuning controls and fills those controls with the current
 * settings. The settings are power limits, a power-limit time window, a VR value, core and
 * graphics voltage offsets, an override voltage and up to ten core ratios. Some ranges come from
 * `ini` and others are fixed in code. The lists and the values they are matched against live in
 * fields and in `globalBuffer`, so `LoadDataListFromXTUIni` must run before `Update_XTU_INFO`,
 * which indexes the lists directly. Separately, `UpdateUIPerSecond` samples live clock, voltage,
 * temperature and RAM clock from `DCHU`, and CPU utilization from a performance counter, then
 * redraws the gauges. `GetCPUTotalUsage` keeps its previous counter sample in fields between
 * calls.
 */
using CPUOC.Model;
using CPUOC30.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;


namespace CPUOC
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Rebuilds all seven option lists from scratch. Each list is cleared first so a second
        /// call replaces the entries instead of appending duplicates.
        /// </summary>
        private void LoadDataListFromXTUIni() 
        {
            PL1PL2DataList.Clear();
            PLTimeDataList.Clear();
            VRDataList.Clear();
            VoltageOffsetDataList.Clear();
            GraphicsVoltageOffsetDataList.Clear();
            OverrideVoltageDataList.Clear();
            CPUCore1DataList.Clear();

            // The power limit list runs in steps of 1 from the ini minimum up to a fixed 330. For
            // example, a minimum of 15 gives 316 entries (15..330), and PL1 and PL2 share this
            // list. Text that is not numeric makes `Convert.ToInt32` throw `FormatException`.
            globalBuffer.PowerLimit_1_Minimum = Convert.ToInt32(ini.Read("MIN", "PowerLimit_1"));           
            globalBuffer.PowerLimit_1_Maximum = 330;
            for (int i = globalBuffer.PowerLimit_1_Minimum; i <= globalBuffer.PowerLimit_1_Maximum; i++)
            {
                decimal t = Convert.ToDecimal(i);
                PL1PL2DataList.Add(t);
            }

            // Time-window values are read one key at a time. A count of 3 reads `DATALIST_0`,
            // `DATALIST_1` and `DATALIST_2` in order. The list needs at least one entry, because
            // `Update_XTU_INFO` reads its first and last items.
            globalBuffer.PowerLimit_Time_DataList_Count = Convert.ToInt32(ini.Read("DATALIST_COUNT", "PowerLimit_Time"));          
            for (int i = 0; i < globalBuffer.PowerLimit_Time_DataList_Count; i++)
            {
                string str = "DATALIST_" + i.ToString();
                decimal t =Convert.ToDecimal( ini.Read(str, "PowerLimit_Time"));
                PLTimeDataList.Add(t);
            }

            // The VR range is fixed in code, not read from ini: -50..255 inclusive gives 306
            // entries.
            globalBuffer.CPUVR_MIN =-50;     
            globalBuffer.CPUVR_MAX =255;     
            for (int i = globalBuffer.CPUVR_MIN; i <= globalBuffer.CPUVR_MAX; i++)
            {
                decimal t = Convert.ToDecimal(i);
                VRDataList.Add(t);
            }

                // The voltage mode is forced to 1, which is the only mode `Update_XTU_INFO`
                // handles without logging an error. The offset and override limits below are also
                // fixed in code.
                globalBuffer.CPU_VoltageMode = 1;
                globalBuffer.Voltage_Core_Offset_MAX = 100;
                globalBuffer.Voltage_Core_Offset_MIN = -200;
                globalBuffer.Voltage_Override_MAX = 2.0f;
                globalBuffer.Voltage_Override_MIN = 0.5f;
                globalBuffer.Voltage_Graphics_MAX = 100;
                globalBuffer.Voltage_Graphics_MIN = -200;

                // Steps of 10 from -200 to 100 give 31 entries: -200, -190, …, 0, …, 100.
                for (int i = globalBuffer.Voltage_Core_Offset_MIN; i <= globalBuffer.Voltage_Core_Offset_MAX; i = i + 10)
                {
                    decimal t = Convert.ToDecimal(i);
                    VoltageOffsetDataList.Add(t);
                }

                // The graphics offset list uses the same step of 10 over its own limits, which
                // currently also give 31 entries.
                for (int i = globalBuffer.Voltage_Graphics_MIN; i <= globalBuffer.Voltage_Graphics_MAX; i = i + 10)
                {
                    decimal t = Convert.ToDecimal(i);
                    GraphicsVoltageOffsetDataList.Add(t);
                }

                // The override limits are scaled by 10 so that a loop stepping by 1 yields tenths.
                // 0.5 and 2.0 become 5 and 20, and the loop produces 16 values: 0.5, 0.6, …, 2.0.
                float Override_MIN = Convert.ToSingle(globalBuffer.Voltage_Override_MIN * 10);
                float Override_MAX = Convert.ToSingle(globalBuffer.Voltage_Override_MAX * 10);

                // `"default"` is added first so it sits at index 0. `Update_XTU_INFO` shows it as
                // the minimum label and selects it when the stored override value is zero.
                OverrideVoltageDataList.Add("default");
                for (float i = Override_MIN; i <= Override_MAX; i++)
                {
                    float f = i / 10;
                    // The values are stored as strings formatted with the current culture.
                    // `Update_XTU_INFO` selects an entry by string equality, so both sides must
                    // format the number the same way.
                    String t = Convert.ToString(f);
                    OverrideVoltageDataList.Add(t);
                }


            // One ratio list is read from ini and shared by all ten core-ratio rows.
            globalBuffer.CPU_Core_1_Ratio_DataList_Count = Convert.ToInt32(ini.Read("DATALIST_COUNT", "CPU_Core_1"));
            for (int i = 0; i < globalBuffer.CPU_Core_1_Ratio_DataList_Count; i++)
            {
                string str = "DATALIST_" + i.ToString();
                decimal t = Convert.ToDecimal(ini.Read(str, "CPU_Core_1"));
                CPUCore1DataList.Add(t);
            }

        }


       /// <summary>
       /// Update UI Information
       /// </summary>
        private void Update_XTU_INFO()
        {
            // Pushes the lists and the current values in `globalBuffer` into the sliders, labels
            // and combo boxes. Each block reads element 0 and the last element of its list, so
            // every list it touches must already be loaded and non-empty. A current value of -1 or
            // less means that setting is skipped.
            decimal t;
          if(SupportPL)
          {

               // The PL2 slider, labels and combo-box items are copied from the PL1 controls here.
               // They are therefore configured only when the PL1 value is present, even though the
               // PL2 value is checked separately below.
               if (globalBuffer.PowerLimit_1_Current_Value > -1)
               {
                   t = Convert.ToDecimal(globalBuffer.PowerLimit_1_Current_Value);
                   SL_powerlimit1.DataContext = PL1PL2DataList;
                   // The slider maximum is set to the number of entries, not to the last value.
                   // For example, 316 entries give a maximum of 316 even though the last watt
                   // value is 330.
                   SL_powerlimit1.Maximum = Convert.ToDouble(PL1PL2DataList.Count);
                   T_PL1Min.Text = PL1PL2DataList[0].ToString();
                   T_PL1Max.Text = PL1PL2DataList[PL1PL2DataList.Count - 1].ToString();
                   comboBox_CPUPL1Minc.ItemsSource = PL1PL2DataList;                
                   SL_powerlimit2.DataContext = SL_powerlimit1.DataContext;
                   SL_powerlimit2.Maximum = SL_powerlimit1.Maximum;
                   T_PL2Min.Text = T_PL1Min.Text;
                   T_PL2Max.Text = T_PL1Max.Text;
                   comboBox_CPUPL2Minc.ItemsSource = comboBox_CPUPL1Minc.ItemsSource;

                   if(t ==PL1PL2DataList[0])
                   {
                       comboBox_CPUPL1Minc.Text = globalBuffer.PowerLimit_1_Current_Value.ToString();
                   }
                   else
                   {
                       comboBox_CPUPL1Minc.Text = t.ToString();
                   }             
               }

               // The time-window value is written as combo-box text rather than selected, so a
               // value that is not in the list still shows.
               if (globalBuffer.PowerLimit_Time_Current > -1f)
               {
                   t = Convert.ToDecimal(globalBuffer.PowerLimit_Time_Current);
                   SL_powerlimitTime.DataContext = PLTimeDataList;
                   SL_powerlimitTime.Maximum = Convert.ToDouble(PLTimeDataList.Count);
                   T_PLTMin.Text = PLTimeDataList[0].ToString();
                   T_PLTMax.Text = PLTimeDataList[PLTimeDataList.Count - 1].ToString();
                   comboBox_CPUPLTMinc.ItemsSource = PLTimeDataList;                                   
                   comboBox_CPUPLTMinc.Text = t.ToString();
               }
             
               
              if(globalBuffer.PowerLimit_2_Current_Value > -1)
              {
                  t = Convert.ToDecimal(globalBuffer.PowerLimit_2_Current_Value);
                  // The PL2 block compares against the shared list, so it still depends on
                  // `LoadDataListFromXTUIni` having filled `PL1PL2DataList`.
                  if (t == PL1PL2DataList[0])
                  {
                      comboBox_CPUPL2Minc.Text = globalBuffer.PowerLimit_2_Current_Value.ToString();
                  }
                  else
                  {
                      comboBox_CPUPL2Minc.Text = t.ToString();
                  }
              }                     
          }

          // The VR controls are filled only when a current VR value was read.
          if (globalBuffer.CPUVR_Current_Value > -1)
          {
                    t = Convert.ToDecimal(globalBuffer.CPUVR_Current_Value);
                    SL_VR.DataContext = VRDataList;
                    SL_VR.Maximum = Convert.ToDouble(VRDataList.Count);
                    T_CVRMin.Text = VRDataList[0].ToString();
                    T_CVRMax.Text = VRDataList[VRDataList.Count - 1].ToString();
                    comboBox_CPUVRMinc.ItemsSource = VRDataList;
                    // In auto mode the auto checkbox is shown and ticked, and the manual limit
                    // grid is collapsed.
                    if (globalBuffer.CPUVR_Auto)
                    {
                        check_VRAuto.Visibility = Visibility.Visible;
                        check_VRAuto.IsChecked = true;
                        // When the value's text equals this fixed string, the first list entry is
                        // selected in place of the value itself.
                        if(t.ToString()== "79228162514264337593543950335")
                        {
                            comboBox_CPUVRMinc.SelectedItem = VRDataList[0];
                        }
                        else
                        {
                            comboBox_CPUVRMinc.SelectedItem = t;
                        }
                        grid_VRlimit.Visibility = Visibility.Collapsed;                                          
                    }
                    else
                    {
                        // In manual mode the value is selected directly. The VR entries are whole
                        // numbers, so a matching decimal value selects its entry.
                        check_VRAuto.IsChecked = false ;
                        comboBox_CPUVRMinc.SelectedItem = t;
                    }
             
          }

       
          // Undervolting controls appear only when this flag is set. Otherwise the else branch
          // hides the voltage image, its label and `Apps_CPU_Voltage`.
          if (IsControlCenterControlCPU_UnderVolting)
           {

                    t = Convert.ToDecimal(globalBuffer.Voltage_Core_Offset_Value);
                    SL_CPUAdaptive_CPUCoreCache.Maximum = Convert.ToDouble(VoltageOffsetDataList.Count);
                    T_CPUAdaptive_CPUCoreCacheMin.Text = VoltageOffsetDataList[0].ToString();
                    T_CPUAdaptive_CPUCoreCacheMax.Text = VoltageOffsetDataList[VoltageOffsetDataList.Count - 1].ToString();
                    comboBox_CPUAdaptive_CPUCoreCache.ItemsSource = VoltageOffsetDataList;
                    // `SelectedItem` is set to a decimal, which matches a list entry only when the
                    // offset is one of the multiples of 10 in the list.
                    comboBox_CPUAdaptive_CPUCoreCache.SelectedItem = t;
           

                    t = Convert.ToDecimal(globalBuffer.Voltage_Graphics_Value);
                    SL_CPUAdaptive_Graphics.Maximum = Convert.ToDouble(GraphicsVoltageOffsetDataList.Count);
                    T_CPUAdaptive_GraphicsMin.Text = GraphicsVoltageOffsetDataList[0].ToString();
                    T_CPUAdaptive_GraphicsMax.Text = GraphicsVoltageOffsetDataList[GraphicsVoltageOffsetDataList.Count - 1].ToString();
                    comboBox_CPUAdaptive_Graphics.ItemsSource = GraphicsVoltageOffsetDataList;
                    comboBox_CPUAdaptive_Graphics.SelectedItem = t;
            

                    // The float override value goes through decimal to a string so it can match
                    // the string list. For example, 1.2f becomes "1.2" and selects that entry,
                    // while zero gives "0" and selects "default".
                    t = Convert.ToDecimal(globalBuffer.Voltage_Override_Value);
                    string s = Convert.ToString(t);
                    SL_CPUAdaptive_override.Maximum = Convert.ToDouble(OverrideVoltageDataList.Count);
                    T_CPUAdaptive_overrideMin.Text = OverrideVoltageDataList[0].ToString();
                    T_CPUAdaptive_overrideMax.Text = OverrideVoltageDataList[OverrideVoltageDataList.Count - 1].ToString();
                    comboBox_CPUAdaptivee_override.ItemsSource = OverrideVoltageDataList;
                    if (s == "0")
                    {
                        comboBox_CPUAdaptivee_override.SelectedItem = "default"; 
                    }
                    else
                    {
                        comboBox_CPUAdaptivee_override.SelectedItem = s;
                    }


                    // With mode 1, the core offset and override rows are shown. The graphics
                    // offset row is shown only when `custom_id` is 1; any other mode is only
                    // logged.
                    if (globalBuffer.CPU_VoltageMode == 1)
                    {
                        BTN_CPUAdaptive.IsChecked = true;
                        CPUAdaptive_CPUCoreCache_value.Visibility = Visibility.Visible;                      
                        CPUAdaptive_override_value.Visibility = Visibility.Visible;
                        if(custom_id == 1)
                        {
                            SP_CPUAdaptive_Graphics.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            SP_CPUAdaptive_Graphics.Visibility = Visibility.Collapsed;
                        }

                    }
                    else
                    {
                        DebugLog.WriteDbgLog2Inlog("CPUOC, Voltage Mode Error, globalBuffer.CPU_VoltageMode =" + globalBuffer.CPU_VoltageMode.ToString());
                    }

           }
          else
          {
              CPU_Voltage_IMAGE.Visibility = Visibility.Collapsed;
              CPU_Voltage_LABEL.Visibility = Visibility.Collapsed;
              Apps_CPU_Voltage.Visibility = Visibility.Collapsed;
          }

           // `Count` counts the core-ratio rows that are kept, so the list height below can be
           // sized to them.
           int Count = 0;
           // A ratio of 0 or less means the core has no value, and its row is removed from
           // `SP_ratioOverride`.
           if (globalBuffer.CPU_Core_1_Current_Ratio > 0)
           {
                Count = Count + 1;
               
                    t = Convert.ToDecimal(globalBuffer.CPU_Core_1_Current_Ratio);
                    SL_ratio1.Maximum = Convert.ToDouble(CPUCore1DataList.Count);
                    T_ratioIncMin1.Text = CPUCore1DataList[0].ToString();
                    T_ratioIncMax1.Text = CPUCore1DataList[CPUCore1DataList.Count - 1].ToString();
                    comboBox_CPURatioMinc1.ItemsSource = CPUCore1DataList;
                    comboBox_CPURatioMinc1.Text = t.ToString();

            
           }
           else
           {
               SP_ratioOverride.Children.Remove(SP_ratio1);
           }
        
           if (globalBuffer.CPU_Core_2_Current_Ratio > 0)
           {
               Count = Count + 1;               
                   t = Convert.ToDecimal(globalBuffer.CPU_Core_2_Current_Ratio);
                   // Rows 2 to 10 copy row 1's slider maximum and min/max labels, so row 1 must be
                   // set up first. If core 1 has no ratio, they copy whatever row 1 already holds.
                   SL_ratio2.Maximum = SL_ratio1.Maximum;
                   T_ratioIncMin2.Text = T_ratioIncMin1.Text;
                   T_ratioIncMax2.Text = T_ratioIncMax1.Text;
                   comboBox_CPURatioMinc2.ItemsSource = CPUCore1DataList;
                   comboBox_CPURatioMinc2.Text = t.ToString();
               

           }
           else
           {
               SP_ratioOverride.Children.Remove(SP_ratio2);
           }
           
                if (globalBuffer.CPU_Core_3_Current_Ratio > 0)
                {
                    Count = Count + 1;
                   
                      t = Convert.ToDecimal(globalBuffer.CPU_Core_3_Current_Ratio);
                      SL_ratio3.Maximum = SL_ratio1.Maximum;
                      T_ratioIncMin3.Text = T_ratioIncMin1.Text;
                      T_ratioIncMax3.Text = T_ratioIncMax1.Text;
                      comboBox_CPURatioMinc3.ItemsSource = CPUCore1DataList;
                      comboBox_CPURatioMinc3.Text = t.ToString();
                      
                }
                else
                {
                    SP_ratioOverride.Children.Remove(SP_ratio3);
                }
           
           
                if (globalBuffer.CPU_Core_4_Current_Ratio > 0)
                {
                    Count = Count + 1;
                   
                        t = Convert.ToDecimal(globalBuffer.CPU_Core_4_Current_Ratio);
                        SL_ratio4.Maximum = SL_ratio1.Maximum;
                        T_ratioIncMin4.Text = T_ratioIncMin1.Text;
                        T_ratioIncMax4.Text = T_ratioIncMax1.Text;
                        comboBox_CPURatioMinc4.ItemsSource = CPUCore1DataList;
                        comboBox_CPURatioMinc4.Text = t.ToString();
                    
                }
                else
                {
                    SP_ratioOverride.Children.Remove(SP_ratio4);
                }
           
           
                if (globalBuffer.CPU_Core_5_Current_Ratio > 0)
                {
                    Count = Count + 1;
                   
                        t = Convert.ToDecimal(globalBuffer.CPU_Core_5_Current_Ratio);
                        SL_ratio5.Maximum = SL_ratio1.Maximum;
                        T_ratioIncMin5.Text = T_ratioIncMin1.Text;
                        T_ratioIncMax5.Text = T_ratioIncMax1.Text;
                        comboBox_CPURatioMinc5.ItemsSource = CPUCore1DataList;
                        comboBox_CPURatioMinc5.Text = t.ToString();
                    
                }
                else
                {
                    SP_ratioOverride.Children.Remove(SP_ratio5);
                }
           
           
                if (globalBuffer.CPU_Core_6_Current_Ratio > 0)
                {
                    Count = Count + 1;
                   
                        t = Convert.ToDecimal(globalBuffer.CPU_Core_6_Current_Ratio);
                        SL_ratio6.Maximum = SL_ratio1.Maximum;
                        T_ratioIncMin6.Text = T_ratioIncMin1.Text;
                        T_ratioIncMax6.Text = T_ratioIncMax1.Text;
                        comboBox_CPURatioMinc6.ItemsSource = CPUCore1DataList;
                        comboBox_CPURatioMinc6.Text = t.ToString();
                    
                }
                else
                {
                    SP_ratioOverride.Children.Remove(SP_ratio6);
                }
           

                if (globalBuffer.CPU_Core_7_Current_Ratio > 0)
                {
                    // Rows 7 to 10 are also set to Visible explicitly when they have a ratio.
                    SP_ratio7.Visibility = Visibility.Visible;                  
                    Count = Count + 1;
                   
                        t = Convert.ToDecimal(globalBuffer.CPU_Core_7_Current_Ratio);
                        SL_ratio7.Maximum = SL_ratio1.Maximum;
                        T_ratioIncMin7.Text = T_ratioIncMin1.Text;
                        T_ratioIncMax7.Text = T_ratioIncMax1.Text;
                        comboBox_CPURatioMinc7.ItemsSource = CPUCore1DataList;
                        comboBox_CPURatioMinc7.Text = t.ToString();
                   
                }
                else
                {
                    SP_ratioOverride.Children.Remove(SP_ratio7);
                }
           
           
                if (globalBuffer.CPU_Core_8_Current_Ratio > 0)
                {  
                    SP_ratio8.Visibility = Visibility.Visible;
                    Count = Count + 1;
                    
                        t = Convert.ToDecimal(globalBuffer.CPU_Core_8_Current_Ratio);
                        SL_ratio8.Maximum = SL_ratio1.Maximum;
                        T_ratioIncMin8.Text = T_ratioIncMin1.Text;
                        T_ratioIncMax8.Text = T_ratioIncMax1.Text;
                        comboBox_CPURatioMinc8.ItemsSource = CPUCore1DataList;
                        comboBox_CPURatioMinc8.Text = t.ToString();
                        
                }
                else
                {
                    SP_ratioOverride.Children.Remove(SP_ratio8);
                }
           
                if (globalBuffer.CPU_Core_9_Current_Ratio > 0)
                {
                    SP_ratio9.Visibility = Visibility.Visible;                  
                    Count = Count + 1;
                   
                        t = Convert.ToDecimal(globalBuffer.CPU_Core_9_Current_Ratio);
                        SL_ratio9.Maximum = SL_ratio1.Maximum;
                        T_ratioIncMin9.Text = T_ratioIncMin1.Text;
                        T_ratioIncMax9.Text = T_ratioIncMax1.Text;
                        comboBox_CPURatioMinc9.ItemsSource = CPUCore1DataList;
                        comboBox_CPURatioMinc9.Text = t.ToString();
                   
                }
                else
                {
                    SP_ratioOverride.Children.Remove(SP_ratio9);
                }


                if (globalBuffer.CPU_Core_10_Current_Ratio > 0)
                {
                    SP_ratio10.Visibility = Visibility.Visible;
                    Count = Count + 1;
                   
                        t = Convert.ToDecimal(globalBuffer.CPU_Core_10_Current_Ratio);
                        SL_ratio10.Maximum = SL_ratio1.Maximum;
                        T_ratioIncMin10.Text = T_ratioIncMin1.Text;
                        T_ratioIncMax10.Text = T_ratioIncMax1.Text;
                        comboBox_CPURatioMinc10.ItemsSource = CPUCore1DataList;
                        comboBox_CPURatioMinc10.Text = t.ToString();
                    
                }
                else
                {
                    SP_ratioOverride.Children.Remove(SP_ratio10);
                }

                // Each kept row is given 100 units of height. For example, eight cores with ratios
                // set the height to 800.
                SP_CPU_Ratio_OverrideList.Height = Count * 100;
            }


        /// <summary>
        /// Update the UI Information form DCHU
        /// </summary>
        private void UpdateUIPerSecond()
        { 
            // Samples the live readings from `DCHU` into `globalBuffer` first, then refreshes each
            // gauge from those values.
            globalBuffer.CPU_Current_freq_speed = DCHU.GetCPU_Freq();
            globalBuffer.Current_voltage = DCHU.GetCPU_Voltage().ToString();
            globalBuffer.Current_Temp = DCHU.GetCPU_Temperature();
            globalBuffer.Current_usage = DCHU.GetCPU_Utilization();            
            globalBuffer.memory_current_freq_speed  = DCHU.GetRAMClock();

            UpdateUI_CPU_freq();
            CPU_voltage_TEXTBOX.Text = globalBuffer.Current_voltage.ToString();
            // The utilization gauge uses the performance-counter result rather than the `DCHU`
            // utilization stored in `globalBuffer.Current_usage`.
            UpdateUI_CPUUtiliztion(GetCPUTotalUsage());           
            UpdateUI_RAM_Clock(globalBuffer.memory_current_freq_speed);
            UpdateUI_CPUTemp(globalBuffer.Current_Temp);
        }


        private void UpdateUI_CPUTemp(int CPU_Temp_new)
        {
            // The needle starts at 135 degrees and turns 1.8 degrees per degree of temperature.
            // For example, 50 gives 225 degrees and 100 gives 315 degrees. Both needle layers
            // share one transform.
            double angle_temp = 135d + (CPU_Temp_new * 1.8d);
            RotateTransform rotateTransform = new RotateTransform(angle_temp);
            cpu_needle_layer1_IMAGE.RenderTransform = rotateTransform;
            cpu_needle_layer2_IMAGE.RenderTransform = rotateTransform;
            cpu_temperature_TEXTBOX.Text = CPU_Temp_new.ToString();
        }


        private void UpdateUI_RAM_Clock(int clock)
        {
            // Skips redrawing when the displayed clock already matches.
            if (RAMClock_TEXTBOX.Text == clock.ToString()) return;
            RamClock_0_Bar_IMAGE.Visibility = Visibility.Hidden;
            RamClock_405_Bar_IMAGE.Visibility = Visibility.Hidden;
            RamClock_810_Bar_IMAGE.Visibility = Visibility.Hidden;
            RamClock_2999_Bar_IMAGE.Visibility = Visibility.Hidden;
            RamClock_4006_Bar_IMAGE.Visibility = Visibility.Hidden; 
            RamClock_Full_Bar_IMAGE.Visibility = Visibility.Hidden;
            // Exactly one bar image is shown after all are hidden. With `speed_max` 3200, a clock
            // of 300 shows the 405 bar, 700 shows the 810 bar, 3000 shows the 2999 bar, 3205 shows
            // the 4006 bar (5 over the max) and 3300 shows the full bar.
            if (clock <= 405) RamClock_405_Bar_IMAGE.Visibility = Visibility.Visible; else
            if (clock <= 810) RamClock_810_Bar_IMAGE.Visibility = Visibility.Visible; else
            if (clock < globalBuffer.speed_max) RamClock_2999_Bar_IMAGE.Visibility = Visibility.Visible; else
            if ((clock - globalBuffer.speed_max) < 10) RamClock_4006_Bar_IMAGE.Visibility = Visibility.Visible; else
                RamClock_Full_Bar_IMAGE.Visibility = Visibility.Visible;
            RAMClock_TEXTBOX.Text = clock.ToString();
        }


        private int GetCPUTotalUsage()
        {
            int Usage = 0;
            // A new counter is created and disposed on each call. The history needed for a rate
            // lives in the `newCpuUsageValue` and `oldCpuUsageValue` fields.
            PerformanceCounter CPUUtilizationCounter = new PerformanceCounter("Processor Information", "% Processor Utility", "_Total");
            try
            {
                // On the first call the stored sample still has a `BaseValue` of 0. The method
                // only records a sample and returns 0, so a real value appears from the second
                // call onward.
                if (newCpuUsageValue.BaseValue == 0)
                {
                    newCpuUsageValue = CPUUtilizationCounter.NextSample();
                    return 0;
                }

                oldCpuUsageValue = newCpuUsageValue;       
                newCpuUsageValue = CPUUtilizationCounter.NextSample();
                // `CounterSample.Calculate` turns the two samples into a percentage over the
                // interval between the previous call and this one.
                float cpuValue = CounterSample.Calculate(oldCpuUsageValue, newCpuUsageValue);

                Usage = (int)cpuValue;
                // Rounds half up using the first decimal digit: 42.6 gives 426 % 10 = 6, so the
                // result is 43, while 42.4 stays 42. Results above 100 are capped at 100.
                if ((cpuValue * 10) % 10 >= 5)
                {
                    Usage = (int)cpuValue + 1;
                }
                if (Usage > 100)
                {
                    Usage = 100;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                CPUUtilizationCounter.Dispose();
            }
            return Usage;
        }

        private void UpdateUI_CPUUtiliztion(int util)
        {
           
            // The text is compared and written before clamping, so out-of-range values still
            // appear unclamped in the text box, while the image uses the clamped value.
            if (CPU_util_TEXTBOX.Text == util.ToString()) return;
            CPU_util_TEXTBOX.Text = util.ToString();
            if (util < 0) util = 0;
            if (util > 100) util = 100;
            // One image per whole percent is loaded by relative path, for example
            // `Assets/utilization_57.png`, so assets are expected for 0 through 100.
            string IMG_URL = "Assets/utilization_" + util.ToString() + ".png";
            BitmapImage CPU_Unit = new BitmapImage(new Uri(IMG_URL, UriKind.Relative));
            cpu_unilization_bar_IMAGE.Source = CPU_Unit;
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private void UpdateUI_CPU_freq()
        {
            Current_CPU_clock = globalBuffer.CPU_Current_freq_speed;
            // The gauge is redrawn only when the clock differs from `OLD_CPU_clock`.
            if (OLD_CPU_clock != Current_CPU_clock)
            {
                Current_CPU_clock_offset = (Current_CPU_clock - OLD_CPU_clock) / 19;
                CPU_Core_TEXTBOX.Text = Current_CPU_clock.ToString();
                CPU_Core_Reflection_TEXTBOX.Text = Current_CPU_clock.ToString();
                int Used;
                // Picks a clock image index. With `Turbo_max` 4700 and `Turbo_min` 3000: a clock
                // of 4800 gives 12, 3500 gives 11, and 2400 gives 2400 / 300 = 8. The `>=
                // Turbo_max` test runs before the zero test.
                if (Current_CPU_clock >= globalBuffer.Turbo_max)
                    Used = 12;
                else if (Current_CPU_clock == 0 || globalBuffer.Turbo_max == 0)
                    Used = 0;
                else if (Current_CPU_clock >= globalBuffer.Turbo_min && Current_CPU_clock < globalBuffer.Turbo_max)
                    Used = 11;
                else Used = Current_CPU_clock / (globalBuffer.Turbo_min / 10);
                // The index maps to a relative asset name such as `Assets/clock_8.png`.
                string IMG_URL = "Assets/clock_" + Used.ToString() + ".png";
                BitmapImage clock_img = new BitmapImage(new Uri(IMG_URL, UriKind.Relative));
                cpu_clock_IMAGE.Source = clock_img;
            }


            
        }

        /// <summary>
        /// Shows or collapses the cache ratio image and its label together, so the two never
        /// disagree.
        /// </summary>
        private void ShowCacheRatio(bool isSupportCacheRatio)
        {
            if (isSupportCacheRatio)
            {
                cache_ratio_IMAGE.Visibility = Visibility.Visible;
                cache_ratio_LABEL.Visibility = Visibility.Visible;
            }
            else
            {
                cache_ratio_IMAGE.Visibility = Visibility.Collapsed;
                cache_ratio_LABEL.Visibility = Visibility.Collapsed;
            }
        }









    }
    
}
