/*
 * Holds the lighting page's state fields and declares the native `perkey_api.dll` entry points it
 * calls. These are one init call, one call that sends a command with four data bytes, and one call
 * that reads LED data into a caller-supplied buffer.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace CC
{
    /// <summary>
    /// Page_LED_Device.xaml 的互動邏輯
    /// </summary>
    public partial class Page_LED_Device : UserControl
    {
        /// <summary>
        /// Keyboard Type Define
        /// </summary>
        private int KBType;
        private int PerKeyType = 0; // per key type
        private int PerKeyLang = 0; //jump change
        bool txt_color_isKeyboardFocus = false;

        bool sleep_timer_init = false;

        const int MIN_KB_SLEEP_TIME = 5;
        const int DEFAULT_SLEEP_TIME = 30;

        Point start_point;
        Point end_point;

        private bool is_mouse_trigger;

        //X170 lightbar
        bool x170LightBar_InitStatus;

        /// <summary>
        /// Cdecl means the caller clears the arguments off the stack, so this must match how the
        /// native library exports it.
        /// </summary>
        [DllImport("perkey_api.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr InitPerkeyIo();

        [DllImport("perkey_api.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetLEDStatus(byte cmd, byte data0, byte data1, byte data2, byte data3);

        /// <summary>
        /// The byte array is passed as a pointer to its first element, so data the native side
        /// writes lands in `arr`; being a byte, `size` tops out at 255.
        /// </summary>
        [DllImport("perkey_api.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetLedData(byte cmd, byte type, byte[] arr, byte size);

    }
}
