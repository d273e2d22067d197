/*
 * Exercises the FlexiKey settings: profiles saved to and loaded from an XML file through XmlRW,
 * key actions written by Set2Driver into per-device registry subkeys, the key statistics log with
 * its colour levels, and the display names of recorded scan codes. The Registry_ base deletes the
 * FlexiKey registry key before and after each test, so registry assertions see only what that test
 * wrote. Key(code, ...) and Macro() build the macro entries used by both the save tests and the
 * driver tests. The base's Key() and Key(sub) open the registry key that the driver writes.
 */
using System.Collections.Generic;
using System.IO;
using CC.FlexiKey;
using Xunit;
using static CC.FlexiKey.KeyGlobal;

namespace CC.Tests
{
    public class FlexiKeyTests : Registry_
    {
        /// <summary>
        /// Builds one macro step. KeyDisplay is "k" plus the decimal code, so 0x1D gives "k29".
        /// </summary>
        static MacrokeyContent Key(int code, MakeBreak makeBreak, int delay, int group = 0)
        {
            return new MacrokeyContent { KeyCode = code, KeyMakeBreak = makeBreak, KeyDelay = delay, KeysGroup = group, KeyDisplay = "k" + code };
        }

        /// <summary>
        /// Builds a keypress macro on key 59 with four steps: two makes, then the two breaks in
        /// reverse order, with delays 0, 20, 30 and 40. The driver test expects these steps as the
        /// Keys strings "29 0 0" through "29 1 40".
        /// </summary>
        static KeyInfo Macro()
        {
            KeyInfo info = new KeyInfo { CheckBoxName = "CB_keyCode_59", KeyCode = 59, Device = DeviceType.keyboard, ActionType = KeyActionType.keypress, Tip = "copy" };
            info.MacroKey.Add(Key(0x1D, MakeBreak.KeyMake, 0));
            info.MacroKey.Add(Key(0x2E, MakeBreak.KeyMake, 20));
            info.MacroKey.Add(Key(0x2E, MakeBreak.KeyBreak, 30));
            info.MacroKey.Add(Key(0x1D, MakeBreak.KeyBreak, 40));
            return info;
        }

        [Fact]
        public void ProfilesComeBackFromTheXmlFileAsSaved()
        {
            // GetTempFileName creates an empty file, which Save2Xml writes over. The file is
            // deleted before the asserts run, so it is removed whether or not an assert fails.
            string file = Path.GetTempFileName();
            // The second profile holds a text action on a mouse button with its own start key. The
            // round trip therefore covers the mouse device, TextContent and the StartKey list as
            // well as the macro.
            KeyInfo text = new KeyInfo { CheckBoxName = "CB_MouseMouse_Mid", KeyCode = (int)GarneliaMouse.CB_MouseMouse_Mid, Device = DeviceType.mouse, ActionType = KeyActionType.text, TextContent = "hello" };
            text.StartKey.Add(Key(0x3B, MakeBreak.KeyMake, 0));
            List<ProfileInfo> saved = new List<ProfileInfo>
            {
                new ProfileInfo { ProfileName = "Profile0", IsSelected = false, IsKbEnable = true, profileData = { Macro() } },
                new ProfileInfo { ProfileName = "Profile1", IsSelected = true, IsMouseEnable = true, ProfileIndex = 1, profileData = { text } }
            };

            XmlRW.Save2Xml(saved, file);
            Assert.True(XmlRW.LoadXml(file, out List<ProfileInfo> loaded));
            File.Delete(file);

            Assert.Equal(new[] { "Profile0", "Profile1" }, loaded.ConvertAll(p => p.ProfileName).ToArray());
            // Only Profile1 was saved as selected, so the first selected index read back must be
            // 1.
            Assert.Equal(1, loaded.FindIndex(p => p.IsSelected));
            Assert.True(loaded[0].IsKbEnable && !loaded[0].IsMouseEnable);
            KeyInfo macro = loaded[0].profileData[0];
            Assert.Equal(KeyActionType.keypress, macro.ActionType);
            Assert.Equal("copy", macro.Tip);
            // The round trip must keep the order of the steps and their make/break flags, not only
            // the count.
            Assert.Equal(new[] { MakeBreak.KeyMake, MakeBreak.KeyMake, MakeBreak.KeyBreak, MakeBreak.KeyBreak }, macro.MacroKey.ConvertAll(k => k.KeyMakeBreak).ToArray());
            Assert.Equal(40, macro.MacroKey[3].KeyDelay);
            Assert.Equal(DeviceType.mouse, loaded[1].profileData[0].Device);
            Assert.Equal("hello", loaded[1].profileData[0].TextContent);
            Assert.Equal(0x3B, loaded[1].profileData[0].StartKey[0].KeyCode);
        }

        [Fact]
        public void AMissingOrBrokenProfileFileLoadsNothing()
        {
            string file = Path.GetTempFileName();
            // A path that does not exist returns false and still sets the out list to an empty
            // list.
            Assert.False(XmlRW.LoadXml(file + ".none", out List<ProfileInfo> none));
            Assert.Empty(none);

            // The unclosed elements make the XML unparseable. LoadXml must report false and hand
            // back an empty list instead of throwing.
            File.WriteAllText(file, "<ArrayOfProfileInfo><ProfileInfo>");
            Assert.False(XmlRW.LoadXml(file, out List<ProfileInfo> broken));
            File.Delete(file);
            Assert.Empty(broken);
        }

        [Fact]
        public void TheDriverGetsEachMappedKeyWithItsAction()
        {
            Set2Driver driver = new Set2Driver();
            // The filter flags are stored on the root key: 1 for the enabled keyboard filter and 0
            // for the disabled mouse filter.
            driver.SetKbEnableFilter();
            driver.SetMouseDisableFilter();
            driver.SetMacroKey(Macro());
            driver.SetLaunchApp(new KeyInfo { KeyCode = (int)GarneliaMouse.CB_MouseMouse_Backward, Device = DeviceType.mouse, ActionType = KeyActionType.launch, AppPath = "calc.exe", AppEventId = 257 });
            KeyInfo text = new KeyInfo { KeyCode = 0x3C, Device = DeviceType.keyboard, ActionType = KeyActionType.text, TextContent = "hi" };
            text.StartKey.Add(Key(0x3C, MakeBreak.KeyMake, 0));
            text.SendKey.Add(Key(0x1C, MakeBreak.KeyBreak, 5));
            driver.SetTextMacro(text);
            // A disable action needs only its code. 0xE05B gives the subkey Keyboard\57435,
            // because subkeys are named by the decimal key code.
            driver.SetKeyDisable(new KeyInfo { KeyCode = 0xE05B, Device = DeviceType.keyboard, ActionType = KeyActionType.disable });

            using (var key = Key())
            {
                Assert.Equal(1, key.GetValue("KbFilter"));
                Assert.Equal(0, key.GetValue("MouseFilter"));
            }
            using (var key = Key("Keyboard\\59"))
            {
                Assert.Equal((int)KeyActionType.keypress, key.GetValue("Action"));
                // Each macro step is stored as "code make delay" in decimal, with KeyMake written
                // as 0 and KeyBreak as 1. For example, the step (0x2E, KeyBreak, 30) becomes "46 1
                // 30".
                Assert.Equal(new[] { "29 0 0", "46 0 20", "46 1 30", "29 1 40" }, key.GetValue("Keys"));
            }
            // Subkeys are named by the decimal KeyCode, so this path holds the launch action only
            // if the backward mouse button's code is 5.
            using (var key = Key("Mouse\\5"))
            {
                Assert.Equal((int)KeyActionType.launch, key.GetValue("Action"));
                Assert.Equal("calc.exe", key.GetValue("Path"));
                Assert.Equal(257, key.GetValue("EventId"));
            }
            using (var key = Key("Keyboard\\60"))
            {
                Assert.Equal("hi", key.GetValue("Text"));
                // Start keys and send keys use the same "code make delay" form: (0x3C, KeyMake, 0)
                // is "60 0 0" and (0x1C, KeyBreak, 5) is "28 1 5".
                Assert.Equal(new[] { "60 0 0" }, key.GetValue("StartKey"));
                Assert.Equal(new[] { "28 1 5" }, key.GetValue("SendKey"));
            }
            using (var key = Key("Keyboard\\" + 0xE05B))
                Assert.Equal((int)KeyActionType.disable, key.GetValue("Action"));
        }

        [Fact]
        public void ANewActionReplacesTheKeysOldOneAndCleaningDropsTheDevicesKeys()
        {
            Set2Driver driver = new Set2Driver();
            driver.SetMacroKey(Macro());
            // Writing a disable action on key 59 after its macro must remove the old Keys value,
            // so the subkey holds only the newest action.
            driver.SetKeyDisable(new KeyInfo { KeyCode = 59, Device = DeviceType.keyboard, ActionType = KeyActionType.disable });
            driver.SetLaunchApp(new KeyInfo { KeyCode = 1, Device = DeviceType.mouse, ActionType = KeyActionType.launch, AppPath = "a.exe" });

            using (var key = Key("Keyboard\\59"))
            {
                Assert.Equal((int)KeyActionType.disable, key.GetValue("Action"));
                Assert.Null(key.GetValue("Keys"));
            }

            // Cleaning the keyboard filter removes the keyboard subkeys. The mouse subkey written
            // by SetLaunchApp stays as the only one, and its name is compared in lower case so the
            // stored case does not matter.
            driver.SetKbCleanFilter();
            using (var key = Key())
                Assert.Equal("mouse", Assert.Single(key.GetSubKeyNames()).ToLower());
        }

        [Fact]
        public void StatisticsGiveEachCountedKeyItsColourLevel()
        {
            // The counts are written only after StartKbSta, because starting clears any earlier
            // log, as the next test shows.
            Set2Driver.StartKbSta();
            using (var log = Key("KbStaLog"))
            {
                // Key codes 2 to 12 get these counts. The level rises every four presses: 0 is
                // level 0, 1–4 is level 1, 5–8 is level 2, 9–12 is level 3, 13–16 is level 4, and
                // 17 or more (up to 300 here) is level 5.
                int[] counts = { 0, 1, 4, 5, 8, 9, 12, 13, 16, 17, 300 };
                for (int i = 0; i < counts.Length; i++)
                    log.SetValue((i + 2).ToString(), counts[i]);
            }

            Assert.True(Set2Driver.StopKbSta());
            List<KbStaClass> sta = Set2Driver.GetKbStaLog();
            // Sorting by code lines the list up with the counts array whatever order the log is
            // read in. As a result, sta[10] is code 12 with 300 presses.
            sta.Sort((a, b) => a.KeyCode.CompareTo(b.KeyCode));

            Assert.Equal(new[] { 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5 }, sta.ConvertAll(s => s.StaLevel).ToArray());
            Assert.Equal(300, sta[10].KeyCount);
        }

        [Fact]
        public void StatisticsStartWithAnEmptyLogAndStopOnlyOnce()
        {
            using (var log = Key("KbStaLog"))
                log.SetValue("30", 3);

            // Stopping before any start returns false, even though a log value already exists.
            Assert.False(Set2Driver.StopKbSta());
            Set2Driver.StartKbSta();
            // The count written earlier for key 30 is gone after the start.
            Assert.Empty(Set2Driver.GetKbStaLog());
            Assert.True(Set2Driver.StopKbSta());
            // A second stop in a row returns false.
            Assert.False(Set2Driver.StopKbSta());
        }

        [Theory]
        [InlineData("57373", "R-Ctrl")]
        [InlineData("32824", "0x8038")]
        [InlineData("x", "x")]
        public void RecordedKeysShowTheirScanCodeNames(string code, string name)
        {
            // 57373 is 0xE01D, which has a name in the table. 32824 is 0x8038, which has no name,
            // so its hex text is returned. A non-numeric string comes back unchanged.
            Assert.Equal(name, new HookKeysTable().GetScanCodeKeysDisplay(code));
        }
    }
}
