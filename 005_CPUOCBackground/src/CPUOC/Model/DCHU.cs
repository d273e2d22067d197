/*
 * Wraps a native DCHU library in static methods that read and write overclocking values and
 * monitored CPU readings. Most getters and setters address page 6 of an app-settings store at
 * fixed byte offsets: readings at 9–23, a full-screen flag at 31, a saved flag at 32, power limits
 * at 33 and 37 and a time window at 41, VR limit at 49, core ratios at 53–60 and 75–84, voltages
 * at 61, 65 and 69, and modes at 73 and 74. Getters zero-fill a small buffer, let the native call
 * fill its first bytes, then decode it with BitConverter. Setters encode a value with BitConverter
 * and send its first 1 or 4 bytes. Command-based calls push a 4-byte value or fetch a 256-byte
 * package.
 */
using System;
using System.Runtime.InteropServices;

namespace CPUOC.Model
{
    class DCHU
    {
        /// <summary>
        /// Native call that fills data with an integer for the given command; exposed through
        /// GetDCHU_Data(int, ref int).
        /// </summary>
        [DllImport("InsydeDCHU.dll", CharSet = CharSet.Auto)]
        private static extern int GetDCHU_Data_Integer(int command, ref int data);
        /// <summary>
        /// Native call that sends length bytes of buffer for a command; SetWMI and the string
        /// overload below both end here.
        /// </summary>
        [DllImport("InsydeDCHU.dll", CharSet = CharSet.Auto)]
        public static extern int SetDCHU_Data(int command, Byte[] buffer, int length);
        /// <summary>
        /// Takes a reference to one byte, so passing an array's first element lets the native side
        /// fill the array in place.
        /// </summary>
        [DllImport("InsydeDCHU.dll", CharSet = CharSet.Auto)]
        public static extern int GetDCHU_Data_Buffer(int command, ref byte buffer);

        /// <summary>
        /// The ref-byte overload is the native call and the array overload further down is a
        /// managed wrapper; passing ref b[0] gives the native side the start of the array, so
        /// length must not exceed the array the caller allocated.
        /// </summary>
        [DllImport("InsydeDCHU.dll", CharSet = CharSet.Auto)]
        public static extern int ReadAppSettings(int page, int offset, int length, ref byte buffer);

        /// <summary>
        /// Native write counterpart; setters that pass a 4-byte BitConverter array with length 1
        /// send only its first byte.
        /// </summary>
        [DllImport("InsydeDCHU.dll", CharSet = CharSet.Auto)]
        public static extern int WriteAppSettings(int page, int offset, int length,ref byte buffer);
        /// <summary>
        /// Every method is static, so an instance carries nothing.
        /// </summary>
        public DCHU()
        {
            
        }
        /// <summary>
        /// Set values in HW using WMI via DCHU services.
        /// </summary>
        /// <param name="command">Index in Wmi_Get_Set_Actions[] enum</param>
        public static int SetWMI(int command, uint data)
        {
            // The 256-byte array is replaced by the 4-byte result of GetBytes, so exactly 4 bytes
            // are sent, in the machine's byte order.
            byte[] bytes = new byte[256];
            try
            {
                bytes = BitConverter.GetBytes(data);
                // Collapses the outcome to a flag: 0 when the native call returns 0 or anything
                // throws, 1 for any other native result.
                if (SetDCHU_Data(command, bytes, bytes.Length) == 0)
                    return 0;

            }
            catch (Exception)
            {
                return 0;
            }
            return 1;
        }

        public static int GetDCHU_Data(int command, ref int data)
        {
            int retVal;
    
            // Convert.ToInt32 on an int returns it unchanged; the native return code passes
            // through and exceptions are not caught.
            retVal = GetDCHU_Data_Integer(Convert.ToInt32(command), ref data);

            return retVal;
        }

        public static int SetDCHU_Data(string strData)
        {
            // The same string supplies the command number, the first data byte and, by its
            // character count, the length: "12" sends command 12 with buffer[0] = 12 and length 2.
            // A non-numeric string throws FormatException and a value outside 0–255 makes
            // Convert.ToByte throw OverflowException; neither is caught.
            int command = Convert.ToInt32(strData);
            Byte[] bBuffer = new Byte[256];
            bBuffer[0] = Convert.ToByte(strData);
            int retVal = SetDCHU_Data(command, bBuffer, strData.Length);
            return retVal;
        }

        public static int GetDCHU_Data(int command, ref byte buffer)
        {
            int retVal;

            retVal = GetDCHU_Data_Buffer(command, ref buffer);

            return retVal;
        }

        public static int WriteAppSettings(int page, int offset, int length, byte[] buffer)
        {
            int result;
            // An empty buffer makes buffer[0] throw IndexOutOfRangeException and a null one
            // NullReferenceException; both are inside the try, so any exception becomes a return
            // of 0, otherwise the native code is returned.
            try
            {
                result = WriteAppSettings(page, offset, length,ref buffer[0]);

            }
            catch (Exception)
            {

                return 0;
            }
            return result;
        }
        public static byte[] ReadAppSettings(int page, int offset, int length)
        {
            // A negative length throws here, outside the try; a length of 0 makes b[0] throw
            // inside it, so an empty array comes back. If the native call throws, the caller gets
            // zeros it cannot tell from stored zeros.
            byte[] b = new byte[length];
            try
            {
                 int i = ReadAppSettings(page, offset, length, ref b[0]);


            }
            catch (Exception)
            {

            
            }
            return b;
        }
        /// <summary>
        /// PL1 current value set in EC
        /// </summary>
        public static int GetPowerLimit1CurrentValue()
        {
            // Reads 4 bytes at offset 33 as a 32-bit integer; this calls the native import
            // directly, so a failure such as DllNotFoundException reaches the caller.
            byte[] reading = new byte[4] { 0x00, 0x00, 0x00, 0x00 };

            ReadAppSettings(6, 33, 4, ref reading[0]);
            int ret = BitConverter.ToInt32(reading, 0);
            return ret;
        }
        /// <summary>
        /// Power Limit Time Window 
        /// </summary>
        public static float GetPowerLimitTimeValue()
        {
            // Offset 41 is written as a 4-byte float by SetPowerLimitTimeCurrentValue, hence
            // ToSingle rather than ToInt32.
            byte[] reading = new byte[4] { 0x00, 0x00, 0x00, 0x00 };
            ReadAppSettings(6, 41, 4, ref reading[0]);
            float ret = BitConverter.ToSingle(reading, 0);
            return ret;
        }
        /// <summary>
        /// PL2 current value read from EC
        /// </summary>
        public static int GetPowerLimit2CurrentValue()
        {
            byte[] reading = new byte[4] { 0x00, 0x00, 0x00, 0x00 };
            ReadAppSettings(6, 37, 4, ref reading[0]);
            int ret = BitConverter.ToInt32(reading, 0);

            return ret;
        }

        public static int GetCPUVRAuto()
        {
            byte[] reading = new byte[4] { 0x00, 0x00, 0x00, 0x00 };
            // Only one byte is read into the zero-filled 4-byte buffer, so on a little-endian
            // machine ToInt32 yields 0–255: a stored 0x01 gives 1.
            ReadAppSettings(6, 74, 1, ref reading[0]);
            int ret = BitConverter.ToInt32(reading, 0);
            return ret;
        }

        /// <summary>
        /// CPU VR Limit Current Value
        /// </summary>
        public static int GetCPUVRCurrentValue()
        {
            byte[] reading = new byte[4] { 0x00, 0x00, 0x00, 0x00 };
            // Pairs with SetCPUVR, which writes the full 4-byte integer at offset 49.
            ReadAppSettings(6, 49, 4, ref reading[0]);

            int ret = BitConverter.ToInt32(reading, 0);
            return ret;
        }

        public static int GetCPUVoltageOffset()
        {
            byte[] reading = new byte[4] { 0x00, 0x00, 0x00, 0x00 };

            // Reads offset 61, the field SetCoreVoltage writes.
            ReadAppSettings(6, 61, 4, ref reading[0]);


            int ret = BitConverter.ToInt32(reading, 0);
            return ret;
        }

        public static int GetGraphicsVoltage()
        {
            byte[] reading = new byte[4] { 0x00, 0x00, 0x00, 0x00 };

            // Reads offset 69, the field SetGraphicsVoltage writes.
            ReadAppSettings(6, 69, 4, ref reading[0]);

            int ret = BitConverter.ToInt32(reading, 0);
            return ret;
        }

        public static float GetOverrideVoltageValue()
        {
            byte[] reading = new byte[4] { 0x00, 0x00, 0x00, 0x00 };

            // Offset 65 is written as a float by SetOverrideVoltage, so it is decoded with
            // ToSingle.
            ReadAppSettings(6, 65, 4, ref reading[0]);

            float ret = BitConverter.ToSingle(reading, 0);
            return ret;
        }
        /// <summary>
        /// Maps an id to a one-byte slot: 29, 30, 31, 32, 42, 43, 96 and 97 go to offsets 53–60,
        /// 107 and 108 to 75 and 76, and 4500–4507 to 77–84. Unlike SetCoreRatio, ids 1–10 are not
        /// mapped; those and any other unknown id skip the read and return 0.
        /// </summary>
        public static int GetCPUCoreRatioCurrentValue(int id)
        {
            byte[] reading = new byte[4] { 0x00, 0x00, 0x00, 0x00 };

            int ret = 0;
            switch (id)
            {
                case 29:
                    ReadAppSettings(6, 53, 1, ref reading[0]);
                    break;
                case 30:
                    ReadAppSettings(6, 54, 1, ref reading[0]);
                    break;
                case 31:
                    ReadAppSettings(6, 55, 1, ref reading[0]);
                    break;
                case 32:
                    ReadAppSettings(6, 56, 1, ref reading[0]);
                    break;
                case 42:
                    ReadAppSettings(6, 57, 1, ref reading[0]);
                    break;
                case 43:
                    ReadAppSettings(6, 58, 1, ref reading[0]);
                    break;
                case 96:
                    ReadAppSettings(6, 59, 1, ref reading[0]);
                    break;
                case 97:
                    ReadAppSettings(6, 60, 1, ref reading[0]);
                    break;
                case 107:
                    ReadAppSettings(6, 75, 1, ref reading[0]);
                    break;
                case 108:
                    ReadAppSettings(6, 76, 1, ref reading[0]);
                    break;
                case 4500:
                    ReadAppSettings(6, 77, 1, ref reading[0]);
                    break;
                case 4501:
                    ReadAppSettings(6, 78, 1, ref reading[0]);
                    break;
                case 4502:
                    ReadAppSettings(6, 79, 1, ref reading[0]);
                    break;
                case 4503:
                    ReadAppSettings(6, 80, 1, ref reading[0]);
                    break;
                case 4504:
                    ReadAppSettings(6, 81, 1, ref reading[0]);
                    break;
                case 4505:
                    ReadAppSettings(6, 82, 1, ref reading[0]);
                    break;
                case 4506:
                    ReadAppSettings(6, 83, 1, ref reading[0]);
                    break;
                case 4507:
                    ReadAppSettings(6, 84, 1, ref reading[0]);
                    break;
                default:
                    break;
            }

            // With a single byte read the result is 0–255; a stored ratio byte of 45 returns 45.
            ret = BitConverter.ToInt32(reading, 0);
            return ret;
        }

        /// <summary>
        /// Reads the one-byte mode at offset 73, the slot both SetCPUVoltageMode and SetVoltageMode
        /// write.
        /// </summary>
        public static int GetCPUVoltageMode()
        {
            byte[] reading = new byte[4] { 0x00, 0x00, 0x00, 0x00 };
            ReadAppSettings(6, 73, 1, ref reading[0]);
   
            int ret = BitConverter.ToInt32(reading, 0);
            return ret;

        }

        public static void SetCPUVoltageMode(int mode)
        {
            // Sends only b[0], the low byte of mode on a little-endian machine, so a mode of 256
            // is stored as 0; native exceptions propagate here, unlike in SetVoltageMode.
            byte[] b = BitConverter.GetBytes(mode);
            byte[] reading = new byte[4] { 0x00, 0x00, 0x00, 0x00 };

            WriteAppSettings(6, 73, 1, ref b[0]);
        }
        /// <summary>
        /// Ids 1–10 are aliases for 29, 30, 31, 32, 42, 43, 96, 97, 107 and 108 (1 or 29 → 53, 10
        /// or 108 → 76), and 4500–4507 map to 77–84; unknown ids write nothing. Only the low byte
        /// is stored, so a ratio of 300 becomes 44.
        /// </summary>
        public static void SetCoreRatio(int id, int ratio)
        {
            byte[] b = BitConverter.GetBytes(ratio);

            switch (id)
            {
                case 1:
                case 29:
                    WriteAppSettings(6, 53, 1, ref b[0]);
                    break;
                case 2:
                case 30:
                    WriteAppSettings(6, 54, 1, ref b[0]);
                    break;
                case 3:
                case 31:
                    WriteAppSettings(6, 55, 1, ref b[0]);

                    break;
                case 4:
                case 32:
                    WriteAppSettings(6, 56, 1, ref b[0]);

                    break;
                case 5:
                case 42:
                    WriteAppSettings(6, 57, 1, ref b[0]);

                    break;
                case 6:
                case 43:
                    WriteAppSettings(6, 58, 1, ref b[0]);

                    break;
                case 7:
                case 96:

                    WriteAppSettings(6, 59, 1, ref b[0]);

                    break;
                case 8:
                case 97:

                    WriteAppSettings(6, 60, 1, ref b[0]);

                    break;
                case 9:
                case 107:
                    WriteAppSettings(6, 75, 1, ref b[0]);

                    break;
                case 10:
                case 108:
                    WriteAppSettings(6, 76, 1, ref b[0]);


                    break;
                case 4500:
                    WriteAppSettings(6, 77, 1, ref b[0]);


                    break;
                case 4501:
                    WriteAppSettings(6, 78, 1, ref b[0]);

                    break;
                case 4502:
                    WriteAppSettings(6, 79, 1, ref b[0]);

                    break;
                case 4503:
                    WriteAppSettings(6, 80, 1, ref b[0]);
                    break;
                case 4504:
                    WriteAppSettings(6, 81, 1, ref b[0]);
                    break;
                case 4505:
                    WriteAppSettings(6, 82, 1, ref b[0]);
                    break;
                case 4506:
                    WriteAppSettings(6, 83, 1, ref b[0]);
                    break;
                case 4507:
                    WriteAppSettings(6, 84, 1, ref b[0]);
                    break;
                default:
                    break;

            }
        }

       /// <summary>
       /// Writes the low byte of v to offset 32, the byte just before the PL1 field.
       /// </summary>
       public static void SetIsSavedFlag(int v)
        {
            byte[] b = BitConverter.GetBytes(v);
            WriteAppSettings(6, 32, 1, ref b[0]);
        }
        /// <summary>
        /// Set PL1 current value in WMI
        /// </summary>
        /// <param name="PL1"></param>
        public static void SetPowerLimit1CurrentValue(int PL1)
        {
            byte[] b = BitConverter.GetBytes(PL1);

            // Writes all 4 bytes so GetPowerLimit1CurrentValue reads back the same integer.
            WriteAppSettings(6, 33, 4, ref b[0]);

        }

        public static void SetPowerLimitTimeCurrentValue(float PL_Time)
        {

            // Encodes the window as a 4-byte float to match the ToSingle decoding in
            // GetPowerLimitTimeValue.
            byte[] b = BitConverter.GetBytes(PL_Time);
            WriteAppSettings(6, 41, 4, ref b[0]);

        }

        /// <summary>
        /// Set PL2 current value in WMI
        /// </summary>
        /// <param name="PL2"></param>
        public static void SetPowerLimit2CurrentValue(int PL2)
        {
            byte[] b = BitConverter.GetBytes(PL2);

            WriteAppSettings(6, 37, 4, ref b[0]);
        }

        /// <summary>
        /// Set CPU VR Limit
        /// </summary>
        /// <param name="VR_Limit"></param>
        public static void SetCPUVR(int VR_Limit)
        {
            byte[] b = BitConverter.GetBytes(VR_Limit);

            WriteAppSettings(6, 49, 4, ref b[0]);
        }

        /// <summary>
        /// GetCPUVoltageOffset reads offset 61 back as a signed 32-bit integer, so negative values
        /// round-trip.
        /// </summary>
        public static void SetCoreVoltage(int voltage)
        {
            byte[] b = BitConverter.GetBytes(voltage);

            WriteAppSettings(6, 61, 4, ref b[0]);
        }

        public static void SetGraphicsVoltage(int voltage)
        {
            byte[] b = BitConverter.GetBytes(voltage);

            WriteAppSettings(6, 69, 4, ref b[0]);
        }

        /// <summary>
        /// Get CPU Voltage, etc
        /// </summary>
        /// <param name="command"></param>
        public static byte[] GetWMIPackage(int command)
        {
            // Passes the first element of a 256-byte buffer so the native side can fill it;
            // exceptions are swallowed and the caller then gets all zeros.
            byte[] buffer = new byte[256];

            try
            {
                int ret;
                ret = GetDCHU_Data_Buffer(command, ref buffer[0]);
            }
            catch (Exception)
            {


            }
            return buffer;
        }
        /// <summary>
        /// Stores only the low byte at offset 74; GetCPUVRAuto reads it back as 0–255.
        /// </summary>
        public static void SetCPUVRAuto(int auto)
        {
            byte[] b = BitConverter.GetBytes(auto);

            WriteAppSettings(6, 74, 1, ref b[0]);
        }

        /// <summary>
        /// Goes through the array wrapper, which turns exceptions into 0, while SetCPUVoltageMode
        /// writes the same offset through the native import directly.
        /// </summary>
        public static void SetVoltageMode(int mode)
        {
            byte[] b = BitConverter.GetBytes(mode);

            WriteAppSettings(6, 73, 1, b);
        }

        /// <summary>
        /// Writes a 4-byte float at 65, matching the ToSingle read in GetOverrideVoltageValue.
        /// </summary>
        public static void SetOverrideVoltage(float OverRide)
        {
            byte[] b = BitConverter.GetBytes(OverRide);

            WriteAppSettings(6, 65, 4, ref b[0]);
        }
        /// <summary>
        /// Offsets 9–23 hold readings: a 4-byte integer at 9, an 8-byte double at 13, one-byte
        /// utilization at 21 and temperature at 22, and a 4-byte RAM clock at 23.
        /// </summary>
        public static int GetCPU_Freq()
        {
            byte[] reading = new byte[4] { 0x00, 0x00, 0x00, 0x00 };

            ReadAppSettings(6, 9, 4, ref reading[0]);

            int ret = BitConverter.ToInt32(reading, 0);
            return ret;
        }
        public static double GetCPU_Voltage()
        {
            // Uses an 8-byte buffer because offset 13 holds a double spanning 13–20, right up to
            // the utilization byte at 21.
            byte[] reading = new byte[8] { 0x00, 0x00, 0x00, 0x00,0x00,0x00,0x00,0x00 };

            ReadAppSettings(6, 13, 8, ref reading[0]);

            double ret = BitConverter.ToDouble(reading, 0);
            return ret;
        }

        public static int GetCPU_Utilization()
        {
            byte[] reading = new byte[4] { 0x00, 0x00, 0x00, 0x00 };
            // One byte, so utilization comes back as 0–255.
            ReadAppSettings(6, 21, 1, ref reading[0]);
      
 
            int ret = BitConverter.ToInt32(reading, 0);
            return ret;
        }

        public static int GetRAMClock()
        {
            byte[] reading = new byte[4] { 0x00, 0x00, 0x00, 0x00 };
            ReadAppSettings(6, 23, 4, ref reading[0]);
           
            int ret = BitConverter.ToInt32(reading, 0);
            return ret;
        }

        public static int GetCPU_Temperature()
        {
            byte[] reading = new byte[4] { 0x00, 0x00, 0x00, 0x00 };
            // One byte at 22 decoded into a zero-filled int, so the result is 0–255 and never
            // negative.
            ReadAppSettings(6, 22, 1, ref reading[0]);
         
            int ret = BitConverter.ToInt32(reading, 0);
            return ret;
        }

        /// <summary>
        /// Stores the low byte of fullScreen at offset 31, which GetFullScreen reads back as 0–255.
        /// </summary>
        public static void SetFullScreen(int fullScreen)
        {
            byte[] b = BitConverter.GetBytes(fullScreen);
            WriteAppSettings(6, 31, 1, ref b[0]);
        }

        public static int GetFullScreen()
        {
            byte[] reading = new byte[4] { 0x00, 0x00, 0x00, 0x00 };
            ReadAppSettings(6, 31, 1, ref reading[0]);
            int ret = BitConverter.ToInt32(reading, 0);
            return ret;

        }
    }
}
