/*
 * Wraps the static DCHU firmware interface for the view models. It returns live sensor readings
 * and tests single bits of numbered firmware data items to decide feature support. It also reads
 * and writes one-byte application settings and forwards each tuning value to its DCHU setter.
 * Graphics voltage is the one setter filtered by the customer id read from WMI package 17.
 */
using System;
using System.Text;
using CPUOC.Model;
using static CPUOC30.Model.DCHUModel;

namespace CPUOC30.Model
{
    class DCHUModel
    {
        #region CPU Monitor

        public int GetCPUFrequency()
        {
            return DCHU.GetCPU_Freq();
        }

        public string GetCPUVoltage()
        {
            return DCHU.GetCPU_Voltage().ToString();
        }

        public int GetCPUTemperature()
        {
            return DCHU.GetCPU_Temperature();
        }

        public int GetCPUUtilization()
        {
            return DCHU.GetCPU_Utilization();
        }

        public int GetMemoryFrequency()
        {
            return DCHU.GetRAMClock();
        }
        #endregion

        #region Check CPU OC Support State

        /// <summary>
        /// Reads item 16 and tests bit 0x40 of the first byte BitConverter yields, which is the
        /// lowest byte on little-endian machines. For example, a low byte of 0x41 gives true and
        /// 0x01 gives false.
        /// </summary>
        public bool IsSupport_CPUOC_WMI16()
        {
            int data = 0;

            DCHU.GetDCHU_Data(16, ref data);
            byte[] dataByte = BitConverter.GetBytes(data);
            if ((dataByte[0] & 0x40) == 0)
            {
                return false; 
            }

            return true;
        }

        public bool IsSupport_CPUOC_Wmi122Bit23() 
        {
            int data = 0;
            DCHU.GetDCHU_Data(122, ref data);
            // 8388608 is 1 << 23, so only bit 23 of item 122 decides the result.
            if ((data & 8388608) == 0)
            {
                return false;
            }

            return true;
        }

        public bool IsControlCenterControlCPU_UnderVolting()
        {
            int data = 0;
            DCHU.GetDCHU_Data(96, ref data);
            // A set bit 64 in item 96 yields false; any value with that bit clear, including 0,
            // yields true.
            if ((data & 64) == 64) { return false; }
            return true;
        }

        public byte GetCustomId()
        {
            Byte[] OemCustomGetArray = new Byte[256];
            // The new 256-byte array is replaced by the returned package, and byte 2 of that
            // package is compared against Customer values.
            OemCustomGetArray = DCHU.GetWMIPackage(17);
            return OemCustomGetArray[2];
        }

        public byte GetUILanguage() 
        {
            int option = 1;
            int subOption = 0x02;
            int readCount = 0x01;

            try
            {
                Byte[] SettingData = DCHU.ReadAppSettings(option, subOption, readCount);
                // A stored language value of 6 becomes 0x12 only when the customer id equals
                // Customer.MIVOLIX (5). Any exception is logged and yields 0.
                if (SettingData[0] == 6 && GetCustomId()==(byte)Customer.MIVOLIX) { return 0x12; }
                return SettingData[0];
            }
            catch (Exception ex) 
            {
                DebugLog.WriteDbgLog2Outlog("Get UILanguage Error, Message=" + ex.Message);
                return 0x00;
            }
        }
        #endregion

        #region FullScreen Support
        public int GetFullScreen()
        {
            return DCHU.GetFullScreen();
        }

        public void SetFullScreen(int fullScreen)
        {
            DCHU.SetFullScreen(fullScreen);
        }
        #endregion

        #region Power Mode Support

        public int GetPowerMode()
        {
            int readLength = 0x01;
            Byte[] getModeMethod = new Byte[readLength];

            int option = 0x00000001;
            int suboption = 0x00000001;

            // Reads one byte for option 1, sub-option 1 into the buffer's first element and
            // returns it as 0 to 255.
            DCHU.ReadAppSettings(option, suboption, readLength, ref getModeMethod[0]);
            return getModeMethod[0];
        }

        #endregion

        #region Interface To DCHU

        public void SetIsSaved(int isSaved)
        {
            // Only one byte is written, the first byte from BitConverter. On little-endian
            // machines, 1 stores 1 while 256 would store 0.
            Byte[] isSavedByte = BitConverter.GetBytes(isSaved);
            DCHU.WriteAppSettings(6, 32, 1, ref isSavedByte[0]);
        }

        public int GetIsSaved()
        {
            Byte[] isSavedByte = { 0, 0, 0, 0 };
            // Reads one byte into the first of four zeroed bytes, so on little-endian machines
            // ToInt32 yields 0 to 255, matching what SetIsSaved stores. The value is also logged.
            DCHU.ReadAppSettings(6, 32, 1, ref isSavedByte[0]);
            int _intOneDat = System.BitConverter.ToInt32(isSavedByte, 0);
            DebugLog.WriteDbgLog2Outlog("IsSaved= " + _intOneDat.ToString());

            return _intOneDat;
        }

        public void SetPowerLimit1CurrentValue(int pl1)
        {
            DCHU.SetPowerLimit1CurrentValue(pl1);
        }

        public void SetPowerLimitTimeCurrentValue(float plTime)
        {
            DCHU.SetPowerLimitTimeCurrentValue(plTime);
        }

        public void SetPowerLimit2CurrentValue(int pl2)
        {
            DCHU.SetPowerLimit2CurrentValue(pl2);
        }

        public void SetCPUVR(int vr)
        {
            DCHU.SetCPUVR(vr);
        }

        public void SetCPUVRAuto(bool auto)
        {
            if (auto == true)
            { DCHU.SetCPUVRAuto(1); }
            else
            { DCHU.SetCPUVRAuto(0); }
        }

        public void SetCoreVoltage(int offset)
        {
            DCHU.SetCoreVoltage(offset);
        }

        public void SetOverrideVoltage(float overRide)
        {
            DCHU.SetOverrideVoltage(overRide);
        }

        public void SetGraphicsVoltage(int gt)
        {
            // Only customer id 1 (Customer.Braritix) passes the graphics offset on; for any other
            // id the call does nothing. The id is read from firmware on every call.
            if (GetCustomId() == (byte)Customer.Braritix)
            {
                DCHU.SetGraphicsVoltage(gt);
            }
        }

        public void SetCoreRatio(int id, int ratio)
        {
            DCHU.SetCoreRatio(id, ratio);
        }

        #endregion

        #region Define

        /// <summary>
        /// Numbered 0 to 6 in declaration order. GetCustomId's byte is compared with these values
        /// after casting them to byte.
        /// </summary>
        public enum Customer
        {
            Standard,
            Braritix,
            SOLRELOR,
            Dorletia,
            Gigabyte,
            MIVOLIX,
            Britedor
        }
        #endregion

    }
}
