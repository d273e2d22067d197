/*
 * Index names the overclock model uses with the static DCHU: data buffer ids, application-setting
 * offsets, the byte layout of the share package (buffer 18, as the background program reads it in
 * CPU_XTU.Read_package_WMI18) and the slider list types the index view model asks for.
 */
namespace CPUOC.Model
{
    enum GET_DCHU_DATA_BUF
    {
        GET_DATA_BUF_SHARE_PACKAGE = 18
    }

    enum RI_AP_SETTING
    {
        APSETTING_OC_VERSION_MAJOR = 0,
        APSETTING_OC_VERSION_MINOR = 1,
        APSETTING_OC_VERSION_BUILD = 2,
        APSETTING_OC_VERSION_REVISION = 3
    }

    enum OC_WMI_18
    {
        CPU_PL1_0 = 8, CPU_PL1_1, CPU_PL1_2, CPU_PL1_3,
        CPU_PL2_0 = 12, CPU_PL2_1, CPU_PL2_2, CPU_PL2_3,
        CPU_Volt_Offset_0 = 176, CPU_Volt_Offset_1,
        GT_Volt_Offset_0 = 180, GT_Volt_Offset_1,
        PL_Time_0 = 219, PL_Time_1,
        VR_Current_0 = 221, VR_Current_1, VR_Current_2, VR_Current_3
    }

    enum WMI_18_Memmory_INFO
    {
        Memory_Version_0 = 0, Memory_Version_1,
        Memory_VoltageUnit_0 = 16, Memory_VoltageUnit_1,
        Memory_Voltage_0 = 18, Memory_Voltage_1,
        Memory_Default_Voltage_0 = 20, Memory_Default_Voltage_1,
        Memory_Voltage_Support_0 = 22,
        Memory_Address_1 = 46,
        Memory_XMP_1_0 = 48,
        Memory_XMP_2_0 = 80,
        Memory_XMP_3_0 = 112,
        Memory_XMP_4_0 = 144,
        Memory_CPU_Max_Core_Ratio_1 = 208,
        Memory_CPU_HyperThreading_Ratio_1 = 209,
        Memory_Analog_Ratio_1 = 210,
        Memory_Graphics_Ratio_1 = 211,
        Memory_CPU_Core_1_Ratio_1 = 213,
        Memory_CPU_Core_2_Ratio_1,
        Memory_CPU_Core_3_Ratio_1,
        Memory_CPU_Core_4_Ratio_1,
        Memory_CPU_Core_5_Ratio_1,
        Memory_CPU_Core_6_Ratio_1
    }

    enum TUNING_DATA_TYPE
    {
        PL1 = 1,
        PL_Time = 2,
        CPU_VR = 3,
        Voltage_Override = 4,
        Voltage_GT = 5,
        Core_Ratio = 6
    }
}
