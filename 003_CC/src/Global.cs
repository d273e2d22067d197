/*
 * State and services the control center's pages share: the stored settings under
 * HKCU\Software\ControlCenter2.0 (RW_REG), the feature support flags (support_bit), the
 * translated interface strings of mtlanguage.ini (MultiLang) and the messages to the hot-key tray
 * program (garnelia_msg). 004's members of this class are in 004_CC/src/Global.Led.cs.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using Garnelia.CleDef;
using Microsoft.Win32;

namespace CC
{
    /// <summary>
    /// Messages to the hot-key tray program; each is broadcast as the window message registered
    /// under its name.
    /// </summary>
    public enum HK_SCAI_Message
    {
        SET_HEADPHONE,
        gethotkey_yccc02,
        FlexiAccess_Inform_FlexiKey
    }

    public static partial class Global
    {
        /// <summary>
        /// True until the FlexiKey page is first opened, so the values loaded into its controls
        /// are not written back to the controller.
        /// </summary>
        public static bool FlexikeyInitialFlag = true;

        public static partial class RW_REG
        {
            public const string Path = @"Software\ControlCenter2.0";

            internal static int GetInt(string name, int def)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Path))
                {
                    object value = key.GetValue(name);
                    return value is int ? (int)value : def;
                }
            }

            internal static void SetInt(string name, int value)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Path))
                    key.SetValue(name, value, RegistryValueKind.DWord);
            }

            internal static string GetString(string name)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Path))
                    return key.GetValue(name, "").ToString();
            }

            internal static void SetString(string name, string value)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Path))
                    key.SetValue(name, value);
            }

            public static int FlexiKey_KB_Enable
            {
                get { return GetInt("FlexiKey_KB_Enable", 0); }
                set { SetInt("FlexiKey_KB_Enable", value); }
            }

            public static int FlexiKey_Mouse_Enable
            {
                get { return GetInt("FlexiKey_Mouse_Enable", 0); }
                set { SetInt("FlexiKey_Mouse_Enable", value); }
            }

            /// <summary>0 off; 1, 2 and 3 on (2: a phone is connected).</summary>
            public static int FlexiAccessStatus
            {
                get { return GetInt("FlexiAccessStatus", 0); }
                set { SetInt("FlexiAccessStatus", value); }
            }

            /// <summary>Name, port and address that the remote-access service records.</summary>
            public static string FA_ClientName { get { return GetString("FA_ClientName"); } }
            public static string FA_Port { get { return GetString("FA_Port"); } }
            public static string FA_IP { get { return GetString("FA_IP"); } }

            /// <summary>Headphone mode: 2 direct, 3 music, 4 game, 5 theater.</summary>
            public static int HeadPhone { get { return GetInt("HeadPhone", 0); } }

            /// <summary>Skin colour as 0xRRGGBB.</summary>
            public static int window_Color
            {
                get { return GetInt("window_Color", 0); }
                set { SetInt("window_Color", value); }
            }

            /// <summary>0 MSHybrid, 1 discrete GPU.</summary>
            public static int Get_GPUSwitchStatus()
            {
                return GetInt("GPUSwitchStatus", 0);
            }

            public static int Support_Page_SystemMonitor()
            {
                return GetInt("Support_Page_SystemMonitor", 0);
            }
        }

        /// <summary>Features the machine has, as the installer records them under RW_REG.Path.</summary>
        public static partial class support_bit
        {
            public static bool Switch_MSHybrid_DGPU { get { return RW_REG.GetInt("Support_Switch_MSHybrid_DGPU", 0) == 1; } }
            public static bool _3DHP { get { return RW_REG.GetInt("Support_3DHP", 0) == 1; } }
            public static bool ESS { get { return RW_REG.GetInt("Support_ESS", 0) == 1; } }
            public static bool OC_GPU { get { return RW_REG.GetInt("Support_OC_GPU", 0) == 1; } }
        }

        public static partial class MultiLang
        {
            [DllImport("kernel32")]
            static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

            /// <summary>
            /// The mtlanguage.ini section of a controller UI language: the system culture for
            /// system, en-us for en_gb and unknown codes, else the code's name with a dash.
            /// </summary>
            public static string Section(byte language)
            {
                UI_Language lang = (UI_Language)language;
                if (lang == UI_Language.system)
                    return CultureInfo.CurrentCulture.Name.ToLower();
                if (lang == UI_Language.en_gb || !Enum.IsDefined(typeof(UI_Language), lang))
                    return "en-us";
                return lang.ToString().Replace('_', '-');
            }

            /// <summary>
            /// The text of key in the controller's UI language, else in en-us, else "null".
            /// </summary>
            public static string Translation(string key)
            {
                StringBuilder sb = new StringBuilder(255);
                string path = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + "\\mtlanguage.ini";
                GetPrivateProfileString(Section((byte)DCHU.ReadAcpiUILanguage()), key, "null", sb, 255, path);
                if (sb.ToString().Equals("null"))
                    GetPrivateProfileString("en-us", key, "null", sb, 255, path);
                return sb.ToString();
            }
        }

        public static partial class garnelia_msg
        {
            static readonly IntPtr HWND_BROADCAST = new IntPtr(0xffff);

            [DllImport("user32", CharSet = CharSet.Unicode)]
            static extern uint RegisterWindowMessage(string name);

            [DllImport("user32")]
            static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

            public static void SendToHKTray(HK_SCAI_Message message, int data = 0)
            {
                PostMessage(HWND_BROADCAST, RegisterWindowMessage(message.ToString()), new IntPtr(data), IntPtr.Zero);
            }
        }
    }
}
