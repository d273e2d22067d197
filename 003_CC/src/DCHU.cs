/*
 * Wraps a native driver library that reads and writes firmware-held data, addressed either by
 * numeric command or, for app settings, by page and offset. Private extern imports are exposed
 * through static wrappers, and most of these pass the first element of a managed byte array by
 * reference so the native call fills or reads that array in place. Several wrappers swallow
 * exceptions and return 0 or a zero-filled buffer instead.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32.SafeHandles;
using System.Windows;
using System.Windows.Threading;
using System.Management;


namespace CC
{
    class DCHU
    {
        [DllImport("InsydeDCHU_x86.dll")]
        private static extern int GetDCHU_Data_Integer(int command, ref int data);

        [DllImport("InsydeDCHU_x86.dll")]
        private static extern int SetDCHU_Data(int command, byte[] buffer, int length);

        [DllImport("InsydeDCHU_x86.dll")]
        private static extern int GetDCHU_Data_Buffer(int command, ref byte buffer);

        [DllImport("InsydeDCHU_x86.dll")]
        public static extern int ReadAppSettings(int page, int offset, int length, ref byte buffer);

        [DllImport("InsydeDCHU_x86.dll")]
        public static extern int WriteAppSettings(int page, int offset, int length, ref byte buffer);

        [DllImport("InsydeDCHU.dll")]
        public static extern int SetDCHU_DataEx(int command, byte[] buffer, int length, ref byte OutputBuffer);

        /// <summary>
        /// Always tells the native side the input length is 256, whatever buffer holds, and results
        /// land in o_buffer from its first element on. Any exception, including one from an empty
        /// o_buffer, yields 0.
        /// </summary>
        public static int SetWMIPackageEx(int command, byte[] buffer, ref byte[] o_buffer)
        {
            int ret = 0;
            try
            {
                byte[] o_buffer1 = new byte[256];
                ret = SetDCHU_DataEx(command, buffer, 256, ref o_buffer[0]);
            }
            catch
            {
                return 0;
            }
            return ret;
        }

        public static int GetDCHU_Data(int command, ref int data)
        {
            int ret = GetDCHU_Data_Integer(Convert.ToInt32(command), ref data);
            return ret;
        }

        /// <summary>
        /// One string is parsed as both the command number and the single payload byte, and its
        /// character count becomes the length: "3" gives command 3, buffer[0] = 3, length 1. Values
        /// above 255 make Convert.ToByte throw, uncaught here.
        /// </summary>
        public static int SetDCHU_Data(string strData)
        {            
            int command = Convert.ToInt32(strData);
            byte[] buffer = new byte[256];
            buffer[0] = Convert.ToByte(strData);
            int ret = SetDCHU_Data(command, buffer, strData.Length);            
            return ret;
        }

        public static int GetDCHU_Data(int command, ref byte buffer)
        {
            int ret = GetDCHU_Data_Buffer(command, ref buffer);
            return ret;
        }

        public static byte[] GetWMIPackage(int command)
        {
            byte[] o_buffer = new byte[256];
            try
            {                
                // The native return code is discarded, so on failure the caller just gets whatever
                // the buffer holds, all zeros if nothing was written.
                GetDCHU_Data_Buffer(command, ref o_buffer[0]);
            }
            catch
            {
            }
            return o_buffer;
        }

        public static int WriteAppSettings(int page, int offset, int length, byte[] buffer)
        {           
            try
            {
                return WriteAppSettings(page, offset, length, ref buffer[0]);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// A length of 0 makes buffer[0] throw, and the catch then returns the empty array.
        /// </summary>
        public static byte[] ReadAppSettings(int page, int offset, int length)
        {
            byte[] buffer = new byte[length];
            try
            {
                ReadAppSettings(page, offset, length, ref buffer[0]);
            }
            catch
            {
            }
            return buffer;
        }

        public static int ReadAcpiUILanguage()
        {
            // 0x102 splits into page 1 (0x102 / 0x100) and offset 2 (0x102 % 0x100).
            int main_num = 0x00000102;
            int page = main_num / 0x100;
            int offset = main_num % 0x100;
            int length = 1;
            byte[] buffer = new byte[length];
            ReadAppSettings(page, offset, length, ref buffer[0]);
            int ret = buffer[0];
            return ret;
        }

    }
}
