/*
 * Wraps reads from the global CPUOC.Model.DCHU helper. Three methods read a DCHU data index and
 * test one bit, one picks a byte from a WMI package, and three read app settings into a byte
 * buffer. No state is kept between calls.
 */
using CPUOC;
using CPUOC.Model;
using System;
using System.Text;

namespace CPUOC_Background.Model
{
    class DCHUModel
    {
        public DCHUModel()
        {

        }

        public bool CheckUnderVoltingController()
        {
            int data = 0;
            global::CPUOC.Model.DCHU.GetDCHU_Data(0x60, ref data);//96
            // The result is inverted: data 0x41 returns false, and 0x01 returns true.
            if ((data & 0x40) == 0x40)
            {
                return false;
            }

            return true;
        }

        public bool IsSupport_CPUOC_WMI16()
        {
            int data = 0;
            global::CPUOC.Model.DCHU.GetDCHU_Data(0x10, ref data);//16
            byte[] tempData = new byte[4];
            // GetBytes replaces the preallocated array, and on little-endian systems element 0 is
            // the low byte, so this tests the same bit as data & 0x40.
            tempData = BitConverter.GetBytes(data);
            if ((tempData[0] & 0x40) == 0)
            {
                return false;
            }
            return true;
        }
        
        public bool IsSupport_CPUOC_Wmi122Bit23()
        {
            int data = 0;
            global::CPUOC.Model.DCHU.GetDCHU_Data(0x7A, ref data);//122
            // Only bit 23 (mask 0x800000) decides the result.
            if( (data & 0x800000) ==0)
            {
                return false;
            }
            return true;
        }
 
        public byte GetCustomId()
        {
            byte[] data = new byte[0x100];
            data = global::CPUOC.Model.DCHU.GetWMIPackage(0x11);
            // The 0x100 array is replaced by the call's result, and element 2 is returned.
            return data[2];
        }

        public int GetCurrentPowerMode()
        {
            int dataLength = 1; 
            byte[] data = new byte[dataLength];
            int enumFlag = 1;
            int VariableUniqueID = 1; //VariableUID_Power_Mode
            int status;
            // status is never checked, and the call writes into the array through data[0].
            status = global::CPUOC.Model.DCHU.ReadAppSettings(VariableUniqueID, enumFlag, dataLength, ref data[0]);
            return data[0];
        }

        public int IsSaved()
        {
            byte[] data = new byte[4];
            global::CPUOC.Model.DCHU.ReadAppSettings(6, 32, 1, ref data[0]);
            // All four bytes are converted though length 1 is requested, and bytes 1-3 start as
            // zero.
            int data2 = BitConverter.ToInt32(data, 0);
            DebugLog.WriteDbgLog2Inlog("CPUOC_BG, IsSaved= " + data2.ToString());
            return data2;
        }

        public int GetCoreRatioDefaultOffset()
        {
            byte[] data = new byte[1];
            global::CPUOC.Model.DCHU.ReadAppSettings(6, 252, 1, ref data[0]); // _21494_CorePowerManagement_CPU_GT_OC_Default_Settings_I
            return data[0];
        }
    }
}
