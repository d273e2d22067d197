/*
 * The FlexiKey data that profiles hold and XmlRW stores: one recorded key event, one mapped key,
 * one profile, and one key's count from the driver's usage statistics.
 */
using System.Collections.Generic;

namespace CC.FlexiKey
{
    /// <summary>One recorded key event of a macro.</summary>
    public class MacrokeyContent
    {
        public int KeyCode;
        public string KeyDisplay;
        public KeyGlobal.MakeBreak KeyMakeBreak;
        /// <summary>Milliseconds since the event before it.</summary>
        public int KeyDelay;
        /// <summary>Keys pressed together share a group number.</summary>
        public int KeysGroup;
    }

    /// <summary>One keyboard key or mouse button and the action mapped to it.</summary>
    public class KeyInfo
    {
        public string CheckBoxName;
        public int KeyCode;
        public string KeyName;
        public KeyGlobal.DeviceType Device;
        public KeyGlobal.KeyActionType ActionType;
        public bool IsSelected;
        public string Tip;
        /// <summary>keypress: the recorded events and the last group number.</summary>
        public List<MacrokeyContent> MacroKey = new List<MacrokeyContent>();
        public bool IsKeypressDelay;
        public int MacroKeyGruopFlag;
        /// <summary>launch: the program and the event id the driver raises for it.</summary>
        public string AppPath;
        public int AppEventId;
        /// <summary>text: the keys that start and send the text.</summary>
        public List<MacrokeyContent> StartKey = new List<MacrokeyContent>();
        public List<MacrokeyContent> SendKey = new List<MacrokeyContent>();
        public string TextContent;
    }

    public class ProfileInfo
    {
        public string ProfileName;
        public string ProfileIconPath;
        public int ProfileIndex;
        public bool IsSelected;
        public bool IsKbEnable;
        public bool IsMouseEnable;
        /// <summary>The profile's keys that have an action.</summary>
        public List<KeyInfo> profileData = new List<KeyInfo>();
    }

    /// <summary>A key's press count in a statistics run and its colour level (0 to 5).</summary>
    public class KbStaClass
    {
        public int KeyCode;
        public int KeyCount;
        public int StaLevel;
    }
}
