/*
 * Wraps a native BIOS interface library and a kernel ACPI device so callers can read and write
 * numbered settings, change bits in one byte of an indexed RAM location, and receive ACPI notify
 * values as events. The Get/Set wrappers call the native exports synchronously on the caller's
 * thread, and most of them log each call through DebugLog. Notifications run separately: starting
 * backgroundWorker1 runs DoEventWork, which opens the device and arms a wait event. It then loops,
 * reading each notify value and raising RaiseCustomEvent on the worker thread until it sees
 * cancellation. SetH2RAM and GetH2RAM depend on call order, selecting an index with one command
 * before reading or writing with others.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;


namespace TestRyzenDll
{
    public class DCHU
    {
        // OSD Event
        public class CustomEventArgs : EventArgs
        {
            /// <summary>
            /// Text carried to subscribers; DoEventWork fills it with the decimal string of the
            /// 64-bit notify value.
            /// </summary>
            private string message;
            public string Message { get { return message; } set { message = value; } }
            public CustomEventArgs(string s)
            {
                message = s;
            }
        }
        public event EventHandler<CustomEventArgs> RaiseCustomEvent;
        /// <summary>
        /// The delegate is copied into a local before the null check, so a handler removed on
        /// another thread between the check and the call cannot turn the invocation into a null
        /// dereference. Handlers run on whichever thread calls this method, which for notifications
        /// is the background worker thread.
        /// </summary>
        public virtual void OnRaiseCustomEvent(CustomEventArgs e)
        {
            EventHandler<CustomEventArgs> raiseEvent = RaiseCustomEvent;
            if (raiseEvent != null)
            {
                raiseEvent(this, e);
            }
        }

        /// <summary>
        /// Their source and log names are set in the constructor, but the wrappers below write
        /// through DebugLog, which creates its own EventLog for each entry.
        /// </summary>
        EventLog inlog;
        EventLog outlog;


        // import Device Control code
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr CreateFile(
                string filename,
                [MarshalAs(UnmanagedType.U4)] FileAccess access,
                [MarshalAs(UnmanagedType.U4)] FileShare sharing,
                IntPtr SecurityAttributes,
                [MarshalAs(UnmanagedType.U4)] FileMode mode,
                [MarshalAs(UnmanagedType.U4)] FileOptions options,
                IntPtr template);

        const uint CTLCODE = 0xDAF52480;

        const uint IOCTL_ACPIBIOS_READ_METHOD = 0x00322400;
        /// <summary>
        /// DoEventWork sends WAIT_EVENT once to register its event handle with the device, then
        /// sends GET_NOTIFY_VALUE once for every time that event is signaled.
        /// </summary>
        const uint IOCTL_ACPIBIOS_WAIT_EVENT = 0x00322404;
        const uint IOCTL_ACPIBIOS_GET_NOTIFY_VALUE = 0x00322408;

        /// <summary>
        /// No time limit for WaitForSingleObject, so the notification loop blocks until the device
        /// signals.
        /// </summary>
        const uint INFINITE = 0xFFFFFFFF;
        const uint WAIT_ABANDONED = 0x80;
        const uint WAIT_OBJECT_0 = 0x00;
        const uint WAIT_TIMEOUT = 0x00000102;

        DEVICE_DATA deviceData;

        /// <summary>
        /// Holds the event handle passed to the device; DoEventWork creates it, waits on it, and
        /// closes it in its finally block, setting the field back to zero.
        /// </summary>
        ACPI_HSA_WAIT_EVENT HsaWaitEvent;

        /// <summary>
        /// data is passed by reference and filled by the native side; the int return is the native
        /// result code.
        /// </summary>
        [DllImport("InsydeDCHU.dll")]
        public static extern int GetDCHU_Data_Integer(int command, ref int data);

        [DllImport("InsydeDCHU.dll")]
        public static extern int SetDCHU_Data(int command, [In] byte[] buffer, int length);

        /// <summary>
        /// The native side writes into memory starting at the referenced byte, so callers pass the
        /// first element of an array big enough for the reply; GetWMIPackage uses 256 bytes.
        /// </summary>
        [DllImport("InsydeDCHU.dll")]
        public static extern int GetDCHU_Data_Buffer(int command, ref byte buffer);


        /// <summary>
        /// Both take a reference to the first byte of a caller array, which must hold at least
        /// length bytes.
        /// </summary>
        [DllImport("InsydeDCHU.dll")]
        public static extern int ReadAppSettings(int page, int offset, int length, ref byte buffer);

        [DllImport("InsydeDCHU.dll")]
        public static extern int WriteAppSettings(int page, int offset, int length, ref byte buffer);

        // Output data
        [DllImport("InsydeDCHU.dll")]
        public static extern int SetDCHU_DataEx(int command, [In] byte[] buffer, int length, ref byte o_buffer);



        // CLV0001 ACPI Device METHOD Interface
        [DllImport("kernel32.dll", EntryPoint = "DeviceIoControl", SetLastError = true)]
        private static extern int DeviceIoControl1(
                IntPtr hDevice,
                uint dwIoControlCode,
                ref ACPI_HSA_WAIT_EVENT _HSA_WAIT_EVENT,
                int nInBufferSize,
                [Out] byte[] lpOutbuffer,
                uint nOutBufferSize,
                ref uint lpByteReturned,
                IntPtr lpOverlapped);

        /// <summary>
        /// Second binding of DeviceIoControl with no input (the value and size are both passed as
        /// 0) and an 8-byte Int64 as output, used to fetch the notify value.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "DeviceIoControl", SetLastError = true)]
        private static extern int DeviceIoControl2(
                IntPtr hDevice,
                uint dwIoControlCode,
                int tmp,
                int nInBufferSize,
                [In, Out] ref Int64 lpOutbuffer,
                uint nOutBufferSize,
                ref uint lpByteReturned,
                IntPtr lpOverlapped);

        /// <summary>
        /// Returns one of the WAIT_ constants; DoEventWork does not inspect the result.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern uint WaitForSingleObject(IntPtr hHandle, uint dwMilliseconds);

        [DllImport("kernel32.dll")]
        public static extern bool ResetEvent(IntPtr hEvent);

        [DllImport("kernel32.dll")]
        private static extern void CloseHandle(IntPtr hdl);

        /// <summary>
        /// DoEventWork asks for a manual-reset event, which stays signaled until ResetEvent is
        /// called.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);

        // For GUID define
        struct ACPI_HSA_INPUT
        {
            public Guid MethodGuid;
            public ulong MethodRevision;
            public ulong MethodNameAsUlong;
            public ulong FunctionIndex;
            public ulong FunctionParameter;
        }

        struct ACPI_HSA_WAIT_EVENT
        {
            /// <summary>
            /// The struct's only field, so it marshals as a single pointer-sized handle; that size
            /// is what DoEventWork passes as the input length with WAIT_EVENT.
            /// </summary>
            public IntPtr HsaEvent;
        }

        /// <summary>
        /// The device path opened in DoEventWork contains this same GUID as literal text.
        /// </summary>
        static Guid DEVINTERFACE_ACPI_BRIDGE = new Guid(0x86994c74, 0xad43, 0x4812, 0xB7, 0xE7, 0x0C, 0x42, 0x0B, 0x5C, 0x5F, 0xD7);

        static Guid ACPIBIOS_READ = new Guid(0x93F224E4, 0xFBDC, 0x4BBF, 0xAD, 0xD6, 0xDB, 0x71, 0xBD, 0xC0, 0xAF, 0xAD);
        static Guid ACPIBIOS_WRITE = new Guid(0x0B6D7934, 0x1EB5, 0x453E, 0x58, 0x25, 0xD9, 0x45, 0x07, 0x2A, 0x45, 0xAA);
        static Guid ACPIBIOS_EVENT = new Guid(0x6076EF27, 0x160E, 0x4686, 0x35, 0xE5, 0x92, 0x4A, 0x50, 0xB4, 0xDE, 0xAA);

        /// <summary>
        /// Packed with no padding; DoEventWork creates a fresh instance each time it starts.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        struct DEVICE_DATA
        {
            public bool HandlesOpen;
            public int DeviceHandle;
            public char DevicePath;
            public IntPtr HsaEvent;
            public bool Waiting;
            public int NotifyValue;
        }

        [StructLayout(LayoutKind.Explicit)]
        public struct ACPI_METHOD_ARGUMENT_V1
        {
            [FieldOffset(0)]
            public UInt16 Type;
            [FieldOffset(4)]
            public UInt16 DataLength;
            [FieldOffset(8)]
            public Int64 length;
            [FieldOffset(16)]
            public byte[] data;
        };

        /// <summary>
        /// Starting it runs backgroundWorker1_DoWork, which the constructor subscribes;
        /// cancellation requested on this worker ends the loop only after the next notification.
        /// </summary>
        public readonly BackgroundWorker backgroundWorker1 = new BackgroundWorker();

        /// <summary>
        /// Sets up both event logs and wires the worker; if assigning a source or log name throws,
        /// the message is written to outlog.
        /// </summary>
        public DCHU()
        {
            inlog = new System.Diagnostics.EventLog();
            outlog = new System.Diagnostics.EventLog();
            backgroundWorker1.DoWork += backgroundWorker1_DoWork;

            try
            {
                this.outlog.Source = "PowerBIOSServer_Out";
                this.outlog.Log = "OutLog";

                this.inlog.Source = "PowerBiosServerSource";
                this.inlog.Log = "PowerBiosServerLog";
            }
            catch (System.Exception ex)
            {
                this.outlog.WriteEntry(ex.Message);
            }
        }

        /// <summary>
        /// Returns whatever the native call left in data, which starts at 0, so a call that throws
        /// yields 0. Exceptions are swallowed, and the native result code is not passed back.
        /// </summary>
        public int GetWMI(int command)
        {
            int data = 0;

            try
            {
                // Call Native DLL Function
                GetDCHU_Data_Integer(command, ref data);

                // for Debug
                DebugLog.WriteDbgLog2Outlog("Get WMI=" + command.ToString() + " Data=" + data.ToString());
            }
            catch
            {
            }
            return data;
        }

        /// <summary>
        /// Allocates exactly length bytes for the native call to fill; length 0 makes buffer[0]
        /// throw IndexOutOfRangeException, which is rethrown like any other failure.
        /// </summary>
        public byte[] ReadAppSettings(int page, int offset, int length)
        {
            byte[] buffer = new byte[length];
            try
            {
                // Call Native DLL Function
                ReadAppSettings(page, offset, length, ref buffer[0]);
            }
            catch
            {
                throw;
            }
            return buffer;

        }

        /// <summary>
        /// Passes the first element by reference so the native side reads from the array itself; an
        /// empty or null buffer throws and is reported as 0, the same as any other exception.
        /// </summary>
        public int WriteAppSettings(int page, int offset, int length, byte[] buffer)
        {
            int result;
            try
            {
                // Call Native DLL Function
                result = WriteAppSettings(page, offset, length, ref buffer[0]);
            }
            catch
            {
                return 0;
            }
            return result;
        }



        /// <summary>
        /// Sends data as the 4 bytes from BitConverter, in machine byte order, so on little-endian
        /// x86/x64 the value 0x12345678 goes out as 78 56 34 12. Returns the native result, or 0 if
        /// anything throws.
        /// </summary>
        public int SetWMI(int command, uint data)
        {
            // the wmi_data
            byte[] buffer = new byte[256];

            // Result of setting wmi
            int result = 99; // 99 is unknown error

            try
            {
                // Convert wmi data to byte[]
                buffer = BitConverter.GetBytes(data);

                // Call Native DLL Function
                result = SetDCHU_Data(command, buffer, buffer.Length);

                // for Debug
                DebugLog.WriteDbgLog2Outlog("Set WMI=" + command.ToString() + " Data=" + data.ToString());
            }
            catch
            {
                return 0;
            }
            return result;
        }

        /// <summary>
        /// Uses the same 4-byte encoding, but byte 3 (the most significant on little-endian) is
        /// replaced by SubCommand. Example: data 0x00001234 with SubCommand 2 sends 34 12 00 02, so
        /// any bits in the top byte of data are dropped. A SubCommand outside 0..255 makes
        /// Convert.ToByte throw OverflowException, and the method returns 0.
        /// </summary>
        public int SetWMI(int command, int SubCommand, uint data)
        {
            int result = 0;
            byte[] buffer = new byte[256];
            try
            {
                buffer = BitConverter.GetBytes(data);
                buffer[3] = Convert.ToByte(SubCommand);
                result = SetDCHU_Data(command, buffer, buffer.Length);

                // for Debug
                DebugLog.WriteDbgLog2Outlog("Set WMI=" + command.ToString() + " SubCMD=" + SubCommand.ToString() + " Data=" + data.ToString());
            }
            catch
            {
                return 0;
            }
            return result;
        }


        /// <summary>
        /// Always returns a 256-byte array, and bytes the native call does not write stay zero. The
        /// native result is only logged, and exceptions reach the caller.
        /// </summary>
        public byte[] GetWMIPackage(int command)
        {
            // the buffer
            byte[] data = new byte[256];

            try
            {
                // Call Native DLL Function                
                int result = GetDCHU_Data_Buffer(command, ref data[0]);

                // for Debug
                DebugLog.WriteDbgLog2Outlog("GetWMI Package CMD=" + command.ToString() + " result=" + result.ToString());
            }
            catch
            {
                throw;
            }

            return data;

        }



        /// <summary>
        /// Sends the whole buffer with its own length; returns the native result, or 0 on any
        /// exception, including a null buffer.
        /// </summary>
        public int SetWMIPackage(int command, byte[] buffer)
        {
            int result = 0;
            try
            {
                // Call Native DLL Function
                result = SetDCHU_Data(command, buffer, buffer.Length);

                DebugLog.WriteDbgLog2Outlog("SetWMI Package CMD=" + command.ToString());
            }
            catch
            {
                return 0;
            }
            return result;
        }

        /// <summary>
        /// Index must be selected before each read, and command 117 receives only the new value, so
        /// it acts on whatever index was selected last. Only byte 0 of the reply is used, so
        /// current is 0..255. With Data 0, the Mask bits are cleared: current 0xFF with Mask 0x0F
        /// gives 0xF0. Otherwise, bits outside Mask are kept and Data is ORed in as given: current
        /// 0xFF, Mask 0x0F, Data 0x05 gives 0xF0 | 0x05 = 0xF5.
        /// </summary>
        public void SetH2RAM(uint Index, uint Data, uint Mask)
        {
            uint current = 0;

            // Select the RAM index, then read its value
            SetWMI(107, Index);
            current = GetWMIPackage(115)[0];

            uint value = 0;
            if (Data == 0)
            {
                value = current & ~Mask;
            }
            else
            {
                uint kept = 0;
                Mask = ~Mask;
                kept = current & Mask;
                value = Data | kept;
            }

            SetWMI(117, value);
        }

        /// <summary>
        /// Same select-then-read sequence as SetH2RAM, returning only the first byte of the
        /// 256-byte reply, widened to uint.
        /// </summary>
        public uint GetH2RAM(uint Index)
        {
            SetWMI(107, Index);
            return GetWMIPackage(115)[0];
        }

        /// <summary>
        /// o_buffer must already hold as many bytes as the native call writes, because only a
        /// reference to its first element is passed; an empty array throws, and the method returns
        /// 0. The array reference itself is never replaced.
        /// </summary>
        public int SetWMIPackageEx(int command, byte[] buffer, ref byte[] o_buffer)
        {
            int result = 0;
            try
            {
                // Call Native DLL Function
                result = SetDCHU_DataEx(command, buffer, buffer.Length, ref o_buffer[0]);

                DebugLog.WriteDbgLog2Outlog("SetWMI Package CMD=" + command.ToString());
            }
            catch
            {
                return 0;
            }
            return result;
        }


        /// <summary>
        /// Cancellation is checked once here, before the device is opened; after that, DoEventWork
        /// sees it only between notifications.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Set to cancelled
            if (backgroundWorker1.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // Work with device
            BackgroundWorker worker = (BackgroundWorker)sender;
            DoEventWork(worker, e);
        }

        // Create a loop wait event thread
        private void DoEventWork(BackgroundWorker worker, DoWorkEventArgs e)
        {

            uint needBytes = 256;
            uint retBytes = 0;

            // Access to device
            var handle = CreateFile(
               @"\\?\ACPI#CLV0001#1#{86994c74-ad43-4812-b7e7-0c420b5c5fd7}",
               FileAccess.ReadWrite,
               FileShare.None,
               IntPtr.Zero,
               FileMode.Open,
               FileOptions.None,
               IntPtr.Zero
            );

            // CreateFile returns INVALID_HANDLE_VALUE (-1) on failure, and the parameterless
            // Win32Exception takes the error code saved by SetLastError. This throw comes before
            // the try, so nothing is open yet, and BackgroundWorker delivers the exception to
            // RunWorkerCompleted.
            if (handle == new IntPtr(-1))
            {
                throw new Win32Exception();
            }

            try
            {

                // Create event call back
                deviceData = new DEVICE_DATA();
                // These fields are reset on each run; the handle actually waited on lives in
                // HsaWaitEvent, not in deviceData.HsaEvent.
                deviceData.Waiting = false;
                deviceData.HsaEvent = IntPtr.Zero;
                deviceData.NotifyValue = 0;

                // Creates an unnamed, manual-reset event that starts non-signaled; because it is
                // manual-reset, it would stay signaled and the wait would return at once unless
                // the loop reset it after each wake.
                HsaWaitEvent.HsaEvent = CreateEvent(IntPtr.Zero, true, false, null);

                // Setup event
                DeviceIoControl1(handle,
                 IOCTL_ACPIBIOS_WAIT_EVENT,
                 ref HsaWaitEvent,
                 Marshal.SizeOf(typeof(ACPI_HSA_WAIT_EVENT)),
                 null,
                 needBytes,
                 ref retBytes,
                 IntPtr.Zero
                );

                // Cancellation is tested only after a notification arrives, because the wait has
                // no timeout; a cancelled worker stays blocked until the device signals once more.
                while (!worker.CancellationPending)
                {
                    // Wait timeout is infinite
                    WaitForSingleObject(HsaWaitEvent.HsaEvent, INFINITE);

                    // Clear the event
                    ResetEvent(HsaWaitEvent.HsaEvent);

                    // A fresh 64-bit slot for each notification, filled by the GET_NOTIFY_VALUE
                    // request and then printed and raised as decimal text.
                    Int64 aRes = 0;

                    // Get Event Value back
                    DeviceIoControl2(handle,
                                    IOCTL_ACPIBIOS_GET_NOTIFY_VALUE,
                                    0, 0,
                                    ref aRes, 8,
                                    ref retBytes,
                                    IntPtr.Zero);

                    Console.WriteLine(aRes);

                    // Fire event!                    
                    OnRaiseCustomEvent(new CustomEventArgs(aRes.ToString()));

                }
                // Marks the run as cancelled once the loop exits, so RunWorkerCompleted reports
                // Cancelled.
                e.Cancel = true;
            }
            finally
            {
                // Runs after normal exit and after exceptions inside the try. The event handle is
                // set back to zero after closing so the next run starts from a cleared field, and
                // the device handle is closed in both cases.
                if (HsaWaitEvent.HsaEvent != IntPtr.Zero)
                {
                    CloseHandle(HsaWaitEvent.HsaEvent);
                    HsaWaitEvent.HsaEvent = IntPtr.Zero;
                }
                CloseHandle(handle);
            }
        }


    }


}
