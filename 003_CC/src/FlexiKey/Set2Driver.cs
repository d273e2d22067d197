/*
 * Hands the FlexiKey settings to the input filter driver, which reads them from
 * HKCU\Software\ControlCenter2.0\FlexiKey (the key Page_FlexiKey.Init creates):
 *   KbFilter, MouseFilter     DWORD 1 = the device's mapped keys are filtered, 0 = none are
 *   Keyboard\<code>, Mouse\<code>  one subkey per mapped key: Action (DWORD, KeyActionType),
 *                             Keys (keypress), Path and EventId (launch), Text, StartKey and
 *                             SendKey (text); key lists are lines "<code> <0 make|1 break> <delay ms>"
 *   KbSta                     DWORD 1 while the driver counts key presses
 *   KbStaLog                  values "<code>" = press count, written by the driver
 * The driver itself is not part of this program.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace CC.FlexiKey
{
    public class Set2Driver
    {
        public const string Path = @"Software\ControlCenter2.0\FlexiKey";

        static RegistryKey Open(string sub = null)
        {
            return Registry.CurrentUser.CreateSubKey(sub == null ? Path : Path + "\\" + sub);
        }

        static void SetValue(string name, int value)
        {
            using (RegistryKey key = Open())
                key.SetValue(name, value, RegistryValueKind.DWord);
        }

        static void Clean(string device)
        {
            using (RegistryKey key = Open())
                key.DeleteSubKeyTree(device, false);
        }

        public void SetKbCleanFilter() { Clean("Keyboard"); }
        public void SetMouseCleanFilter() { Clean("Mouse"); }
        public void SetKbEnableFilter() { SetValue("KbFilter", 1); }
        public void SetKbDisableFilter() { SetValue("KbFilter", 0); }
        public void SetMouseEnableFilter() { SetValue("MouseFilter", 1); }
        public void SetMouseDisableFilter() { SetValue("MouseFilter", 0); }

        static string[] Lines(List<MacrokeyContent> keys)
        {
            return keys.Select(k => k.KeyCode + " " + (int)k.KeyMakeBreak + " " + k.KeyDelay).ToArray();
        }

        /// <summary>Writes the key's subkey, replacing what it held, and returns it open.</summary>
        static RegistryKey SetKey(KeyInfo info)
        {
            string device = info.Device == KeyGlobal.DeviceType.mouse ? "Mouse" : "Keyboard";
            using (RegistryKey parent = Open(device))
                parent.DeleteSubKeyTree(info.KeyCode.ToString(), false);
            RegistryKey key = Open(device + "\\" + info.KeyCode);
            key.SetValue("Action", (int)info.ActionType, RegistryValueKind.DWord);
            return key;
        }

        public void SetMacroKey(KeyInfo info)
        {
            using (RegistryKey key = SetKey(info))
                key.SetValue("Keys", Lines(info.MacroKey), RegistryValueKind.MultiString);
        }

        public void SetLaunchApp(KeyInfo info)
        {
            using (RegistryKey key = SetKey(info))
            {
                key.SetValue("Path", info.AppPath ?? "");
                key.SetValue("EventId", info.AppEventId, RegistryValueKind.DWord);
            }
        }

        public void SetTextMacro(KeyInfo info)
        {
            using (RegistryKey key = SetKey(info))
            {
                key.SetValue("Text", info.TextContent ?? "");
                key.SetValue("StartKey", Lines(info.StartKey), RegistryValueKind.MultiString);
                key.SetValue("SendKey", Lines(info.SendKey), RegistryValueKind.MultiString);
            }
        }

        public void SetKeyDisable(KeyInfo info)
        {
            SetKey(info).Dispose();
        }

        /// <summary>Clears the last log and lets the driver count again.</summary>
        public static void StartKbSta()
        {
            using (RegistryKey key = Open())
                key.DeleteSubKeyTree("KbStaLog", false);
            SetValue("KbSta", 1);
        }

        /// <summary>Stops the count; false when no count was running.</summary>
        public static bool StopKbSta()
        {
            bool running;
            using (RegistryKey key = Open())
                running = (key.GetValue("KbSta") as int?) == 1;
            SetValue("KbSta", 0);
            return running;
        }

        /// <summary>
        /// The counted keys, each with its level: 1 for 1 to 4 presses, 2 for 5 to 8, 3 for 9 to
        /// 12, 4 for 13 to 16, 5 above, 0 for none.
        /// </summary>
        public static List<KbStaClass> GetKbStaLog()
        {
            List<KbStaClass> log = new List<KbStaClass>();
            using (RegistryKey key = Open("KbStaLog"))
            {
                foreach (string name in key.GetValueNames())
                {
                    int code, count = (key.GetValue(name) as int?) ?? 0;
                    if (!int.TryParse(name, out code))
                        continue;
                    log.Add(new KbStaClass { KeyCode = code, KeyCount = count, StaLevel = count <= 0 ? 0 : System.Math.Min((count + 3) / 4, 5) });
                }
            }
            return log;
        }
    }
}
