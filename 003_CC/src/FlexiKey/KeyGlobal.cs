/*
 * Shared FlexiKey definitions: action, device and make/break kinds of a key, the mouse buttons
 * the page can map, and the scan-code names shown for recorded keys.
 */
using System.Collections.Generic;

namespace CC.FlexiKey
{
    public static class KeyGlobal
    {
        /// <summary>What a mapped key does; the mouse page shows the value as text in a Tag.</summary>
        public enum KeyActionType { none, keypress, launch, text, disable }

        public enum DeviceType { none, keyboard, mouse }

        /// <summary>Key down (make, hook status 0) or key up (break, hook status 1).</summary>
        public enum MakeBreak { KeyMake, KeyBreak }

        /// <summary>Stored FlexiKey_KB_Enable / FlexiKey_Mouse_Enable values.</summary>
        public enum Enable_Status { disable, enable }

        /// <summary>
        /// Mouse buttons by their check box names, with the Windows virtual-key code of the
        /// button as the key code.
        /// </summary>
        public enum GarneliaMouse
        {
            CB_MouseMouse_Left = 0x01,
            CB_MouseMouse_Right = 0x02,
            CB_MouseMouse_Mid = 0x04,
            CB_MouseMouse_Backward = 0x05,
            CB_MouseMouse_Foward = 0x06
        }

        public static HookKeysTable hookKeysTable;
    }

    /// <summary>
    /// Names of keyboard scan codes (set 1; extended keys carry 0xE0 in the high byte, so right
    /// Ctrl is 0xE01D), as the check box names and the keyboard hook give them.
    /// </summary>
    public class HookKeysTable
    {
        readonly Dictionary<int, string> names = new Dictionary<int, string>();

        public HookKeysTable()
        {
            string[] main =
            {
                null, "Esc", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "-", "=", "Backspace", "Tab",
                "Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P", "[", "]", "Enter", "L-Ctrl", "A", "S",
                "D", "F", "G", "H", "J", "K", "L", ";", "'", "`", "L-Shift", "\\", "Z", "X", "C", "V",
                "B", "N", "M", ",", ".", "/", "R-Shift", "Num *", "L-Alt", "Space", "Caps Lock", "F1", "F2", "F3", "F4", "F5",
                "F6", "F7", "F8", "F9", "F10", "Num Lock", "Scroll Lock", "Num 7", "Num 8", "Num 9", "Num -", "Num 4", "Num 5", "Num 6", "Num +", "Num 1",
                "Num 2", "Num 3", "Num 0", "Num .", null, null, "\\", "F11", "F12"
            };
            for (int i = 1; i < main.Length; i++)
                if (main[i] != null)
                    names[i] = main[i];
            names[0x70] = "Kana";
            names[0x73] = "Ro";
            names[0x79] = "Henkan";
            names[0x7B] = "Muhenkan";
            names[0x7D] = "Yen";
            names[0xE01C] = "Num Enter";
            names[0xE01D] = "R-Ctrl";
            names[0xE035] = "Num /";
            names[0xE037] = "PrtSc";
            names[0xE038] = "R-Alt";
            names[0xE047] = "Home";
            names[0xE048] = "Up";
            names[0xE049] = "PgUp";
            names[0xE04B] = "Left";
            names[0xE04D] = "Right";
            names[0xE04F] = "End";
            names[0xE050] = "Down";
            names[0xE051] = "PgDn";
            names[0xE052] = "Insert";
            names[0xE053] = "Delete";
            names[0xE05B] = "L-Win";
            names[0xE05C] = "R-Win";
            names[0xE05D] = "Menu";
        }

        /// <summary>
        /// The name of a scan code given in decimal; a code with no name comes back in hex
        /// (0x...), and text that is no number comes back as it is.
        /// </summary>
        public string GetScanCodeKeysDisplay(string scanCode)
        {
            int code;
            if (!int.TryParse(scanCode, out code))
                return scanCode;
            string name;
            return names.TryGetValue(code, out name) ? name : "0x" + code.ToString("X");
        }
    }
}
