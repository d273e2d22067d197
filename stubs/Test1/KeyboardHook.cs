// Stand-in for the keyboard hook library Test1: while enabled, a Windows low-level keyboard hook
// reports every key event (scan code, down or up, delay since the previous event). Windows only.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Test1
{
    public class KeyboardEventArgs : EventArgs
    {
        /// <summary>Scan code; extended keys carry 0xE0 in the high byte (right Ctrl is 0xE01D).</summary>
        public int KeyValue;
        /// <summary>0 key down (make), 1 key up (break).</summary>
        public int Status;
        /// <summary>Milliseconds since the event before it; 0 for the first.</summary>
        public int DelayTime;
    }

    public class Class1
    {
        const int WH_KEYBOARD_LL = 13;
        const int LLKHF_EXTENDED = 0x01, LLKHF_UP = 0x80;

        [StructLayout(LayoutKind.Sequential)]
        struct KBDLLHOOKSTRUCT
        {
            public int vkCode, scanCode, flags, time;
            public IntPtr dwExtraInfo;
        }

        delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32", SetLastError = true)]
        static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("user32")]
        static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32")]
        static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32")]
        static extern IntPtr GetModuleHandle(string name);

        public event EventHandler KeyPress;

        readonly HookProc proc;
        IntPtr hook = IntPtr.Zero;
        int lastTime = -1;

        public Class1()
        {
            proc = OnKey;
        }

        /// <summary>Installs the hook when set true and removes it when set false.</summary>
        public bool Enable
        {
            get { return hook != IntPtr.Zero; }
            set
            {
                if (value && hook == IntPtr.Zero)
                {
                    lastTime = -1;
                    hook = SetWindowsHookEx(WH_KEYBOARD_LL, proc, GetModuleHandle(Process.GetCurrentProcess().MainModule.ModuleName), 0);
                }
                else if (!value && hook != IntPtr.Zero)
                {
                    UnhookWindowsHookEx(hook);
                    hook = IntPtr.Zero;
                }
            }
        }

        IntPtr OnKey(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if (nCode >= 0)
            {
                KBDLLHOOKSTRUCT key = (KBDLLHOOKSTRUCT)Marshal.PtrToStructure(lParam, typeof(KBDLLHOOKSTRUCT));
                KeyboardEventArgs args = new KeyboardEventArgs
                {
                    KeyValue = key.scanCode | ((key.flags & LLKHF_EXTENDED) != 0 ? 0xE000 : 0),
                    Status = (key.flags & LLKHF_UP) != 0 ? 1 : 0,
                    DelayTime = lastTime < 0 ? 0 : key.time - lastTime
                };
                lastTime = key.time;
                KeyPress?.Invoke(this, args);
            }
            return CallNextHookEx(hook, nCode, wParam, lParam);
        }
    }
}
