/*
 * The main window's data: the ranges read from XTU.ini and the current values read from XTU and
 * the controller, as the window fills and saves them. A struct, so the window's field needs no new.
 */
namespace CPUOC
{
    public struct GlobalBuffer
    {
        public string CPU_NAME;
        public string Current_voltage;
        public int CPU_Current_freq_speed, Current_Temp, Current_usage, memory_current_freq_speed, speed_max;
        public int Turbo_min, Turbo_max, CPU_VoltageMode;
        public int PowerLimit_1_Minimum, PowerLimit_1_Maximum, PowerLimit_1_Current_Value, PowerLimit_2_Current_Value;
        public int PowerLimit_Time_DataList_Count;
        public float PowerLimit_Time_Current;
        public bool CPUVR_Auto;
        public int CPUVR_MIN, CPUVR_MAX, CPUVR_Current_Value;
        public int CPU_Core_1_Ratio_DataList_Count;
        public int CPU_Core_1_Current_Ratio, CPU_Core_2_Current_Ratio, CPU_Core_3_Current_Ratio, CPU_Core_4_Current_Ratio,
            CPU_Core_5_Current_Ratio, CPU_Core_6_Current_Ratio, CPU_Core_7_Current_Ratio, CPU_Core_8_Current_Ratio,
            CPU_Core_9_Current_Ratio, CPU_Core_10_Current_Ratio;
        public float Voltage_Override_MIN, Voltage_Override_MAX, Voltage_Override_Value;
        public int Voltage_Core_Offset_MIN, Voltage_Core_Offset_MAX, Voltage_Core_Offset_Value;
        public int Voltage_Graphics_MIN, Voltage_Graphics_MAX, Voltage_Graphics_Value;
    }
}
