/*
 * Reads the active, default and supported values of CPU tuning controls from
 * XTUInfo.TuningControls, copies them into XTUInfo.myCPUData and writes them into named ini
 * sections. Read_XTU_SetINFO works through fixed groups in order: power limits (only when
 * SupportPL), CPU VR, voltages (only when SupportVoltage), then core ratios for ten control ids.
 * For power limits and VR, the current value comes from DCHU only in power mode 2 with the saved
 * flag set; otherwise it is copied from the stored defaults. When a control is absent, zeros (and
 * TRUE for the VR auto flags) are written so the section still gets its keys. Log text is gathered
 * in one string and written once at the end, so an exception partway through leaves no log.
 */
using CPUOC.Model;
using CPUOC30.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Intel.Overclocking.SDK;
using Intel.Overclocking.SDK.Tuning;
using CC;
using Microsoft.Win32;
using System.Management;
using System.Windows.Threading;
using System.Windows.Automation.Peers;
using System.Windows.Media.TextFormatting;

namespace CPUOC
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Reads the *_Default fields of myCPUData as they stand, so whatever those fields hold at
        /// call time is what gets copied into the current fields and the ini. Several fallback
        /// branches also overwrite those defaults with 0, which changes what later calls see.
        /// </summary>
        void Read_XTU_SetINFO()
        {
            string strMsg = "";
            decimal Current = 0;
            List<decimal> nValuelist = new List<decimal>(); ;
            // Only a result of 2 lets saved values from DCHU be used below; any other mode sends
            // every power-limit and VR branch to the defaults.
            int nPowerMode = CheckPowerMode();
            byte[] nIsSaved = new byte[4];
            // The setting is read into a four-byte buffer through a ref to its first element.
            // Bytes the call does not fill stay zero.
            DCHU.ReadAppSettings(6, 32, 0x01, ref nIsSaved[0]);
            // BitConverter joins the four bytes in the platform's byte order; the saved branches
            // run only when the result is exactly 1.
            int IsSaved = BitConverter.ToInt32(nIsSaved, 0);
            strMsg += "CPUOC, Read_XTU_SetINFO, nPowerMode=" + nPowerMode + ", IsSaved=" + IsSaved + "\r\n";

            // When SupportPL is false, none of the PowerLimit_1, PowerLimit_Time or PowerLimit_2
            // sections are written and the PL fields of myCPUData are left untouched.
            if (SupportPL)
            {
                // List.Find returns the first control with this Id, or null when there is none.
                // Each Find call below searches the list again.
                if (XTUInfo.TuningControls.Find(x => x.Id == 48) != null)
                {
                    Current = XTUInfo.TuningControls.Find(x => x.Id == 48).ActiveValue;
                    nValuelist = XTUInfo.TuningControls.Find(x => x.Id == 48).SupportedValues;


                    // Drops entries whose text equals decimal.MaxValue and keeps the rest in
                    // order. For example, {15, 28, decimal.MaxValue} becomes {15, 28}.
                    List<decimal> temp = new List<decimal>();
                    for (int i = 0; i < nValuelist.Count; i++)
                    {
                        if (nValuelist[i].ToString() != "79228162514264337593543950335")
                            temp.Add(nValuelist[i]);
                    }

                    // Decision table: mode 2 with IsSaved 1 takes the value from DCHU; mode 2
                    // without it, or any other mode, copies PL1_Default.
                    if (nPowerMode == 2)
                    {
                        if (IsSaved == 1)
                        {
                            XTUInfo.myCPUData.Current_PL1 = Convert.ToInt32(DCHU.GetPowerLimit1CurrentValue());
                            strMsg += "CPUOC, Read_XTU_SetINFO, nPowerMode == 2 && IsSaved == 1, XTUInfo.myCPUData.Current_PL1=" + XTUInfo.myCPUData.Current_PL1 + "\r\n";

                        }
                        else
                        {
                            XTUInfo.myCPUData.Current_PL1 = XTUInfo.myCPUData.PL1_Default;
                            strMsg += "CPUOC, Read_XTU_SetINFO, nPowerMode == 2 && IsSaved != 1, XTUInfo.myCPUData.Current_PL1=" + XTUInfo.myCPUData.Current_PL1 + "\r\n";
                        }
                    }
                    else
                    {
                        XTUInfo.myCPUData.Current_PL1 = XTUInfo.myCPUData.PL1_Default;
                        strMsg += "CPUOC, Read_XTU_SetINFO, nPowerMode == " + nPowerMode + ", XTUInfo.myCPUData.Current_PL1=" + XTUInfo.myCPUData.Current_PL1 + "\r\n";
                    }

                    // MIN is the first filtered supported value, cast to Int32, which truncates
                    // (15.75 is written as "15"). The list must hold at least one value other than
                    // decimal.MaxValue for temp[0] to exist.
                    ini.Write("MIN", ((Int32)temp[0]).ToString(), "PowerLimit_1");

                    ini.Write("CURRENT_VALUE", XTUInfo.myCPUData.Current_PL1.ToString(), "PowerLimit_1");
                    ini.Write("DEFAULT_VALUE", XTUInfo.myCPUData.PL1_Default.ToString(), "PowerLimit_1");
                    
                }
                else
                {
                    strMsg += "CPUOC, Read_XTU_SetINFO, PL1, XTU 48 == null\r\n";
                    // Fallback zeros both the ini keys and the myCPUData fields, including
                    // PL1_Default, so a later call also reads 0 as the default.
                    ini.Write("MIN", "0", "PowerLimit_1");

                    ini.Write("CURRENT_VALUE", "0", "PowerLimit_1");
                    XTUInfo.myCPUData.Current_PL1 = 0;
                    ini.Write("DEFAULT_VALUE", "0", "PowerLimit_1");
                    XTUInfo.myCPUData.PL1_Default = 0;
                }

                if (XTUInfo.TuningControls.Find(x => x.Id == 66) != null)
                {
                    Current = XTUInfo.TuningControls.Find(x => x.Id == 66).ActiveValue;
                    nValuelist = XTUInfo.TuningControls.Find(x => x.Id == 66).SupportedValues;


                    List<decimal> temp = new List<decimal>();
                    for (int i = 0; i < nValuelist.Count; i++)
                    {
                        if (nValuelist[i].ToString() != "79228162514264337593543950335")
                            temp.Add(nValuelist[i]);
                    }

                    if (nPowerMode == 2)
                    {
                        if (IsSaved == 1)
                        {
                            // Unlike PL1 and PL2, the time value is kept as a float.
                            XTUInfo.myCPUData.Current_PLTime = Convert.ToSingle(DCHU.GetPowerLimitTimeValue());
                            strMsg += "CPUOC, Read_XTU_SetINFO, nPowerMode == 2 && IsSaved == 1, XTUInfo.myCPUData.Current_PLTime=" + XTUInfo.myCPUData.Current_PLTime + "\r\n";
                        }
                        else
                        {
                            XTUInfo.myCPUData.Current_PLTime = XTUInfo.myCPUData.PLTime_Default;
                            strMsg += "CPUOC, Read_XTU_SetINFO, nPowerMode == 2 && IsSaved != 1, XTUInfo.myCPUData.Current_PLTime=" + XTUInfo.myCPUData.Current_PLTime + "\r\n";
                        }
                    }
                    else
                    {
                        XTUInfo.myCPUData.Current_PLTime = XTUInfo.myCPUData.PLTime_Default;
                        strMsg += "CPUOC, Read_XTU_SetINFO, nPowerMode == " + nPowerMode + ", XTUInfo.myCPUData.Current_PLTime=" + XTUInfo.myCPUData.Current_PLTime + "\r\n";
                    }
                    
                    // The count is written before the entries, so a reader can loop DATALIST_0 to
                    // DATALIST_(count-1). For example, temp {1, 2, 4} gives DATALIST_COUNT=3,
                    // DATALIST_0=1, DATALIST_1=2, DATALIST_2=4.
                    ini.Write("DATALIST_COUNT", temp.Count.ToString(), "PowerLimit_Time");

                    for (int i = 0; i < temp.Count; i++)
                    {
                        string key = "DATALIST_" + i;
                        // decimal.ToString uses the current culture, so a fractional value such as
                        // 2.5 may be written with a comma separator.
                        string value = temp[i].ToString();
                        ini.Write(key, value, "PowerLimit_Time");
                    }

                    ini.Write("CURRENT_VALUE", XTUInfo.myCPUData.Current_PLTime.ToString(), "PowerLimit_Time");
                    ini.Write("DEFAULT_VALUE", XTUInfo.myCPUData.PLTime_Default.ToString(), "PowerLimit_Time");                   
                }
                else
                {
                    // This fallback writes only CURRENT_VALUE and DEFAULT_VALUE. No DATALIST_COUNT
                    // or DATALIST_n keys are written here.
                    strMsg += "CPUOC, Read_XTU_SetINFO, PL time, XTU 66 == null\r\n";
                    ini.Write("CURRENT_VALUE", "0", "PowerLimit_Time");
                    XTUInfo.myCPUData.Current_PLTime = 0;
                    ini.Write("DEFAULT_VALUE", "0", "PowerLimit_Time");
                    XTUInfo.myCPUData.PLTime_Default = 0;
                }

                // Control 49 gates this block, but values are read from control 47. If 49 exists
                // and 47 does not, no PowerLimit_2 keys are written and Current_PL2 and
                // PL2_Default keep their previous values.
                if (XTUInfo.TuningControls.Find(x => x.Id == 49) != null)
                {
                    if (XTUInfo.TuningControls.Find(x => x.Id == 47) != null)
                    {
                        // Same choice as PL1: the DCHU value is used only in mode 2 with IsSaved
                        // 1; otherwise PL2_Default is copied.
                        Current = XTUInfo.TuningControls.Find(x => x.Id == 47).ActiveValue;

                        if (nPowerMode == 2)
                        {
                            if (IsSaved == 1)
                            {
                                XTUInfo.myCPUData.Current_PL2 = Convert.ToInt32(DCHU.GetPowerLimit2CurrentValue());
                                strMsg += "CPUOC, Read_XTU_SetINFO, nPowerMode == 2 && IsSaved == 1, XTUInfo.myCPUData.Current_PL2=" + XTUInfo.myCPUData.Current_PL2 + "\r\n";
                            }
                            else
                            {
                                XTUInfo.myCPUData.Current_PL2 = XTUInfo.myCPUData.PL2_Default;
                                strMsg += "CPUOC, Read_XTU_SetINFO, nPowerMode == 2 && IsSaved != 1, XTUInfo.myCPUData.Current_PL2=" + XTUInfo.myCPUData.Current_PL2 + "\r\n";
                            }
                        }
                        else
                        {
                            XTUInfo.myCPUData.Current_PL2 = XTUInfo.myCPUData.PL2_Default;
                            strMsg += "CPUOC, Read_XTU_SetINFO, nPowerMode == " + nPowerMode + ", XTUInfo.myCPUData.Current_PL2=" + XTUInfo.myCPUData.Current_PL2 + "\r\n";
                        }
                        
                        ini.Write("CURRENT_VALUE", XTUInfo.myCPUData.Current_PL2.ToString(), "PowerLimit_2");
                        ini.Write("DEFAULT_VALUE", XTUInfo.myCPUData.PL2_Default.ToString(), "PowerLimit_2");
                        
                    }
                }
                else
                {
                    // Reached only when control 49 is absent, whatever control 47 holds.
                    strMsg += "CPUOC, Read_XTU_SetINFO, PL2, XTU 0x31 == null\r\n";
                    ini.Write("CURRENT_VALUE", "0", "PowerLimit_2");
                    XTUInfo.myCPUData.Current_PL2 = 0;
                    ini.Write("DEFAULT_VALUE", "0", "PowerLimit_2");
                    XTUInfo.myCPUData.PL2_Default = 0;

                }
            }

            // This block is gated by control 102 and SupportVR, and is independent of SupportPL.
            // Both conditions must hold, or the fallback writes TRUE and zeros.
            if (XTUInfo.TuningControls.Find(x => x.Id == 102) != null && SupportVR == true)
            {
                Current = XTUInfo.TuningControls.Find(x => x.Id == 102).ActiveValue;
                nValuelist = XTUInfo.TuningControls.Find(x => x.Id == 102).SupportedValues;

                List<decimal> temp = new List<decimal>();
                bool bAuto = false;
                for (int i = 0; i < nValuelist.Count; i++)
                {
                    // The decimal.MaxValue entry is not kept in temp; it sets bAuto instead.
                    if (nValuelist[i].ToString() != "79228162514264337593543950335")
                        temp.Add(nValuelist[i]);
                    else
                        bAuto = true;
                }

                if (nPowerMode == 2)
                {
                    if (IsSaved == 1)
                    {
                        // GetCPUVRAuto is called up to twice. A result other than 1 or 0 leaves
                        // Current_VRAuto as it was before this call.
                        if (DCHU.GetCPUVRAuto() == 1)
                            XTUInfo.myCPUData.Current_VRAuto = true;
                        else if (DCHU.GetCPUVRAuto() == 0)
                            XTUInfo.myCPUData.Current_VRAuto = false;

                        XTUInfo.myCPUData.Current_VR = Convert.ToInt32(DCHU.GetCPUVRCurrentValue());
                        strMsg += "CPUOC, Read_XTU_SetINFO, nPowerMode == 2 && IsSaved == 1, XTUInfo.myCPUData.Current_VR=" + XTUInfo.myCPUData.Current_VR + ", auto=" + XTUInfo.myCPUData.Current_VRAuto + "\r\n";
                    }
                    else
                    {
                        XTUInfo.myCPUData.Current_VRAuto = XTUInfo.myCPUData.Default_VRAuto;
                        // VR_Default is cast to int, which truncates toward zero, so 1.9 becomes
                        // 1.
                        XTUInfo.myCPUData.Current_VR = (int)XTUInfo.myCPUData.VR_Default;
                        strMsg += "CPUOC, Read_XTU_SetINFO, nPowerMode == 2 && IsSaved != 1, XTUInfo.myCPUData.Current_VR=" + XTUInfo.myCPUData.Current_VR + ", auto=" + XTUInfo.myCPUData.Current_VRAuto + "\r\n";
                    }
                }
                else
                {
                    // For any mode other than 2, the auto flag and the value both come from the
                    // defaults, as in the unsaved case above.
                    XTUInfo.myCPUData.Current_VRAuto = XTUInfo.myCPUData.Default_VRAuto;
                    XTUInfo.myCPUData.Current_VR = (int)XTUInfo.myCPUData.VR_Default;
                    strMsg += "CPUOC, Read_XTU_SetINFO, nPowerMode == 2 && IsSaved != 1, XTUInfo.myCPUData.Current_VR=" + XTUInfo.myCPUData.Current_VR + ", auto=" + XTUInfo.myCPUData.Current_VRAuto + "\r\n";
                }

                // bool.ToString writes "True" or "False", while the fallback below writes "TRUE".
                // Readers of CPU_VR must compare case-insensitively to treat both alike.
                ini.Write("CURRENT_AUTO", XTUInfo.myCPUData.Current_VRAuto.ToString(), "CPU_VR");
                ini.Write("DEFAULT_AUTO", XTUInfo.myCPUData.Default_VRAuto.ToString(), "CPU_VR");

                ini.Write("CURRENT_VALUE", XTUInfo.myCPUData.Current_VR.ToString(), "CPU_VR");
                ini.Write("DEFAULT_VALUE", XTUInfo.myCPUData.VR_Default.ToString(), "CPU_VR");
            }
            else
            {
                strMsg += "CPUOC, Read_XTU_SetINFO CPU VR, XTU 102 == null or SupportVR =" + SupportVR + "\r\n";
                // Fallback sets both auto flags to true and zeros the value and its default in the
                // ini and in myCPUData.
                ini.Write("CURRENT_AUTO", "TRUE", "CPU_VR");
                XTUInfo.myCPUData.Current_VRAuto = true;
                ini.Write("DEFAULT_AUTO", "TRUE", "CPU_VR");
                XTUInfo.myCPUData.Default_VRAuto = true;
                ini.Write("CURRENT_VALUE", "0", "CPU_VR");
                XTUInfo.myCPUData.Current_VR = 0;
                ini.Write("DEFAULT_VALUE", "0", "CPU_VR");
                XTUInfo.myCPUData.VR_Default = 0;
            }

            // When SupportVoltage is false, the else branch zeros all the voltage sections and
            // fields, and the ini MODE is still written as 1.
            if (SupportVoltage)
            {
                if (XTUInfo.TuningControls.Find(x => x.Id == 2) != null)
                {
                    Current = XTUInfo.TuningControls.Find(x => x.Id == 2).ActiveValue;

                    // Zero stores 0. Any other active value is cast to Int32, which truncates
                    // toward zero, so -50.6 becomes -50.
                    if (Current == decimal.Zero)
                    {
                        XTUInfo.myCPUData.Current_Voltage_override = 0;
                    }
                    else
                    {
                        XTUInfo.myCPUData.Current_Voltage_override = (Int32)Current;
                    }

                    // Mode is set to 1 and the override default to 0 whether or not the control
                    // reports a value.
                    XTUInfo.myCPUData.Current_Voltage_mode = 1;
                    XTUInfo.myCPUData.default_Voltage_override = 0;
                }
                else
                {
                    strMsg += "CPUOC, Read_XTU_SetINFO, CPU Voltage, XTU 0x02 == null \r\n";
                    //mode
                    XTUInfo.myCPUData.Current_Voltage_mode = 1;
                    XTUInfo.myCPUData.Current_Voltage_override = 0;
                    XTUInfo.myCPUData.default_Voltage_override = 0;
                }
                // These writes follow both branches, so MODE and the Voltage_Override keys are
                // always written when SupportVoltage is true.
                ini.Write("MODE", XTUInfo.myCPUData.Current_Voltage_mode.ToString(), "Voltage");
                ini.Write("CURRENT_VALUE", XTUInfo.myCPUData.Current_Voltage_override.ToString(), "Voltage_Override");
                ini.Write("DEFAULT_VALUE", XTUInfo.myCPUData.default_Voltage_override.ToString(), "Voltage_Override");



                if (XTUInfo.TuningControls.Find(x => x.Id == 34) != null)
                {
                    Current = XTUInfo.TuningControls.Find(x => x.Id == 34).ActiveValue;
                    // The same truncated value of control 34 is stored in both
                    // Current_Voltage_Offset and Current_CacheRatio.
                    XTUInfo.myCPUData.Current_Voltage_Offset = (Int32)Current;
                    XTUInfo.myCPUData.Current_CacheRatio = (Int32)Current;
                }
                else
                {
                    strMsg += "CPUOC, Read_XTU_SetINFO, CPU voltage offset, XTU 0x22 == null \r\n";
                    XTUInfo.myCPUData.Current_Voltage_Offset = 0;
                    XTUInfo.myCPUData.Current_CacheRatio = 0;
                }
                ini.Write("CURRENT_VALUE", XTUInfo.myCPUData.Current_Voltage_Offset.ToString(), "Voltage_Offset");
                // DEFAULT_VALUE comes from default_voltage_offset as already stored in myCPUData.
                // This branch never assigns it.
                ini.Write("DEFAULT_VALUE", XTUInfo.myCPUData.default_voltage_offset.ToString(), "Voltage_Offset");


                // When control 83 is missing, the GT offset becomes 0 and nothing is logged,
                // unlike the other voltage controls.
                if (XTUInfo.TuningControls.Find(x => x.Id == 83) != null)
                {
                    Current = XTUInfo.TuningControls.Find(x => x.Id == 83).ActiveValue;
                    XTUInfo.myCPUData.Current_voltage_GT_offset = (Int32)Current;
                }
                else
                {
                    XTUInfo.myCPUData.Current_voltage_GT_offset = 0;
                }
                ini.Write("CURRENT_VALUE", XTUInfo.myCPUData.Current_voltage_GT_offset.ToString(), "Voltage_GT");
                // As with the offset, the GT default is written from the field as already stored.
                ini.Write("DEFAULT_VALUE", XTUInfo.myCPUData.default_voltage_GT_offset.ToString(), "Voltage_GT");
            }
            else
            {
                //mode
                ini.Write("MODE", "1", "Voltage");
                // Without voltage support, every current and default voltage field is zeroed along
                // with its ini key.
                XTUInfo.myCPUData.Current_Voltage_mode = 1;


                ini.Write("CURRENT_VALUE", "0", "Voltage_Offset");
                XTUInfo.myCPUData.Current_Voltage_Offset = 0;
                ini.Write("DEFAULT_VALUE", "0", "Voltage_Offset");
                XTUInfo.myCPUData.default_voltage_offset = 0;

                ini.Write("CURRENT_VALUE", "0", "Voltage_GT");
                XTUInfo.myCPUData.Current_voltage_GT_offset = 0;
                ini.Write("DEFAULT_VALUE", "0", "Voltage_GT");
                XTUInfo.myCPUData.default_voltage_GT_offset = 0;

                ini.Write("CURRENT_VALUE", "0", "Voltage_Override");
                XTUInfo.myCPUData.Current_Voltage_override = 0;
                ini.Write("DEFAULT_VALUE", "0", "Voltage_Override");
                XTUInfo.myCPUData.default_Voltage_override = 0;
            }


            // The core-1 ratio is the only ratio whose supported-value list is written to the ini.
            if (XTUInfo.TuningControls.Find(x => x.Id == 29) != null)
            {
                Current = XTUInfo.TuningControls.Find(x => x.Id == 29).ActiveValue;
                nValuelist = XTUInfo.TuningControls.Find(x => x.Id == 29).SupportedValues;
                // The default ratio comes straight from the control's DefaultValue and goes only
                // to the ini. myCPUData gets no default ratio here.
                decimal dDefault = XTUInfo.TuningControls.Find(x => x.Id == 29).DefaultValue;

                XTUInfo.myCPUData.Current_Ratio1 = (Int32)Current;
                // The list is written unfiltered, unlike the power-limit lists, so a
                // decimal.MaxValue entry would be written as its full digit string.
                ini.Write("DATALIST_COUNT", nValuelist.Count.ToString(), "CPU_Core_1");

                for (int i = 0; i < nValuelist.Count; i++)
                {
                    string key = "DATALIST_" + i;
                    string value = nValuelist[i].ToString();
                    ini.Write(key, value, "CPU_Core_1");
                }

                ini.Write("CURRENT_RATIO", XTUInfo.myCPUData.Current_Ratio1.ToString(), "CPU_Core_1");
                ini.Write("DEFAULT_RATIO", dDefault.ToString(), "CPU_Core_1");
            }
            else
            {
                // Fallback writes zeros to the ini but leaves Current_Ratio1 at its previous
                // value, and writes no DATALIST keys.
                strMsg += "CPUOC, Read_XTU_SetINFO, Core 1, XTU 29 == null\r\n";
                ini.Write("CURRENT_RATIO", "0", "CPU_Core_1");
                ini.Write("DEFAULT_RATIO", "0", "CPU_Core_1");
            }


            // Cores 2 to 10 follow one pattern. Control ids 30, 31, 32, 42, 43, 96, 97, 107 and
            // 108 map in order to CPU_Core_2 through CPU_Core_10, and to Current_Ratio2 through
            // Current_Ratio10.
            if (XTUInfo.TuningControls.Find(x => x.Id == 30) != null)
            {
                Current = XTUInfo.TuningControls.Find(x => x.Id == 30).ActiveValue;
                decimal dDefault = XTUInfo.TuningControls.Find(x => x.Id == 30).DefaultValue;
                // The (Int32) cast truncates a fractional ratio, so 45.9 is stored and written as
                // 45.
                XTUInfo.myCPUData.Current_Ratio2 = (Int32)Current;
                ini.Write("CURRENT_RATIO", XTUInfo.myCPUData.Current_Ratio2.ToString(), "CPU_Core_2");
                ini.Write("DEFAULT_RATIO", dDefault.ToString(), "CPU_Core_2");
            }
            else
            {
                // As with core 1, a missing control writes zeros to the ini but does not reset the
                // matching Current_RatioN field. The same holds for the core blocks that follow.
                strMsg += "CPUOC, Read_XTU_SetINFO XTU, Core 2, 30 == null\r\n";
                ini.Write("CURRENT_RATIO", "0", "CPU_Core_2");
                ini.Write("DEFAULT_RATIO", "0", "CPU_Core_2");
            }


            if (XTUInfo.TuningControls.Find(x => x.Id == 31) != null)
            {
                Current = XTUInfo.TuningControls.Find(x => x.Id == 31).ActiveValue;
                decimal dDefault = XTUInfo.TuningControls.Find(x => x.Id == 31).DefaultValue;
                XTUInfo.myCPUData.Current_Ratio3 = (Int32)Current;
                ini.Write("CURRENT_RATIO", XTUInfo.myCPUData.Current_Ratio3.ToString(), "CPU_Core_3");
                ini.Write("DEFAULT_RATIO", dDefault.ToString(), "CPU_Core_3");
            }
            else
            {
                strMsg += "CPUOC, Read_XTU_SetINFO, Core 3, XTU 31 == null\r\n";
                ini.Write("CURRENT_RATIO", "0", "CPU_Core_3");
                ini.Write("DEFAULT_RATIO", "0", "CPU_Core_3");
            }

            if (XTUInfo.TuningControls.Find(x => x.Id == 32) != null)
            {
                Current = XTUInfo.TuningControls.Find(x => x.Id == 32).ActiveValue;
                decimal dDefault = XTUInfo.TuningControls.Find(x => x.Id == 32).DefaultValue;
                XTUInfo.myCPUData.Current_Ratio4 = (Int32)Current;
                ini.Write("CURRENT_RATIO", XTUInfo.myCPUData.Current_Ratio4.ToString(), "CPU_Core_4");
                ini.Write("DEFAULT_RATIO", dDefault.ToString(), "CPU_Core_4");
            }
            else
            {
                strMsg += "CPUOC, Read_XTU_SetINFO, Core 4, XTU 32 == null\r\n";
                ini.Write("CURRENT_RATIO", "0", "CPU_Core_4");
                ini.Write("DEFAULT_RATIO", "0", "CPU_Core_4");
            }

            if (XTUInfo.TuningControls.Find(x => x.Id == 42) != null)
            {
                Current = XTUInfo.TuningControls.Find(x => x.Id == 42).ActiveValue;
                decimal dDefault = XTUInfo.TuningControls.Find(x => x.Id == 42).DefaultValue;
                XTUInfo.myCPUData.Current_Ratio5 = (Int32)Current;
                ini.Write("CURRENT_RATIO", XTUInfo.myCPUData.Current_Ratio5.ToString(), "CPU_Core_5");
                ini.Write("DEFAULT_RATIO", dDefault.ToString(), "CPU_Core_5");
            }
            else
            {
                strMsg += "CPUOC, Read_XTU_SetINFO, Core 5, XTU 0x2A == null\r\n";
                ini.Write("CURRENT_RATIO", "0", "CPU_Core_5");
                ini.Write("DEFAULT_RATIO", "0", "CPU_Core_5");
            }

            if (XTUInfo.TuningControls.Find(x => x.Id == 43) != null)
            {
                Current = XTUInfo.TuningControls.Find(x => x.Id == 43).ActiveValue;
                decimal dDefault = XTUInfo.TuningControls.Find(x => x.Id == 43).DefaultValue;
                XTUInfo.myCPUData.Current_Ratio6 = (Int32)Current;
                ini.Write("CURRENT_RATIO", XTUInfo.myCPUData.Current_Ratio6.ToString(), "CPU_Core_6");
                ini.Write("DEFAULT_RATIO", dDefault.ToString(), "CPU_Core_6");
            }
            else
            {
                strMsg += "CPUOC, Read_XTU_SetINFO, Core 6, XTU 0x2B == null\r\n";
                ini.Write("CURRENT_RATIO", "0", "CPU_Core_6");
                ini.Write("DEFAULT_RATIO", "0", "CPU_Core_6");
            }

            if (XTUInfo.TuningControls.Find(x => x.Id == 96) != null)
            {
                Current = XTUInfo.TuningControls.Find(x => x.Id == 96).ActiveValue;
                decimal dDefault = XTUInfo.TuningControls.Find(x => x.Id == 96).DefaultValue;
                XTUInfo.myCPUData.Current_Ratio7 = (Int32)Current;
                ini.Write("CURRENT_RATIO", XTUInfo.myCPUData.Current_Ratio7.ToString(), "CPU_Core_7");
                ini.Write("DEFAULT_RATIO", dDefault.ToString(), "CPU_Core_7");
            }
            else
            {
                strMsg += "CPUOC, Read_XTU_SetINFO, Core 7, XTU 0x60 == null\r\n";
                ini.Write("CURRENT_RATIO", "0", "CPU_Core_7");
                ini.Write("DEFAULT_RATIO", "0", "CPU_Core_7");
            }

            if (XTUInfo.TuningControls.Find(x => x.Id == 97) != null)
            {
                Current = XTUInfo.TuningControls.Find(x => x.Id == 97).ActiveValue;
                decimal dDefault = XTUInfo.TuningControls.Find(x => x.Id == 97).DefaultValue;
                XTUInfo.myCPUData.Current_Ratio8 = (Int32)Current;
                ini.Write("CURRENT_RATIO", XTUInfo.myCPUData.Current_Ratio8.ToString(), "CPU_Core_8");
                ini.Write("DEFAULT_RATIO", dDefault.ToString(), "CPU_Core_8");
            }
            else
            {
                strMsg += "CPUOC, Read_XTU_SetINFO, Core 8, XTU 0x61 == null\r\n";
                ini.Write("CURRENT_RATIO", "0", "CPU_Core_8");
                ini.Write("DEFAULT_RATIO", "0", "CPU_Core_8");
            }

            if (XTUInfo.TuningControls.Find(x => x.Id == 107) != null)
            {
                Current = XTUInfo.TuningControls.Find(x => x.Id == 107).ActiveValue;
                decimal dDefault = XTUInfo.TuningControls.Find(x => x.Id == 107).DefaultValue;
                XTUInfo.myCPUData.Current_Ratio9 = (Int32)Current;
                ini.Write("CURRENT_RATIO", XTUInfo.myCPUData.Current_Ratio9.ToString(), "CPU_Core_9");
                ini.Write("DEFAULT_RATIO", dDefault.ToString(), "CPU_Core_9");
            }
            else
            {
                strMsg += "CPUOC, Read_XTU_SetINFO, Core 9, XTU 0x6b == null\r\n";
                ini.Write("CURRENT_RATIO", "0", "CPU_Core_9");
                ini.Write("DEFAULT_RATIO", "0", "CPU_Core_9");
            }

            if (XTUInfo.TuningControls.Find(x => x.Id == 108) != null)
            {
                Current = XTUInfo.TuningControls.Find(x => x.Id == 108).ActiveValue;
                decimal dDefault = XTUInfo.TuningControls.Find(x => x.Id == 108).DefaultValue;
                XTUInfo.myCPUData.Current_Ratio10 = (Int32)Current;
                ini.Write("CURRENT_RATIO", XTUInfo.myCPUData.Current_Ratio10.ToString(), "CPU_Core_10");
                ini.Write("DEFAULT_RATIO", dDefault.ToString(), "CPU_Core_10");
            }
            else
            {
                strMsg += "CPUOC, Read_XTU_SetINFO, Core 10, XTU 0x6c == null\r\n";
                ini.Write("CURRENT_RATIO", "0", "CPU_Core_10");
                ini.Write("DEFAULT_RATIO", "0", "CPU_Core_10");
            }

            // This is the only log write. Every branch above appends to strMsg, so the whole pass
            // appears as one entry.
            DebugLog.WriteDbgLog2Outlog(strMsg);
        }
    }
}
