/*
 * Runs the key remapping page. Profiles live in _profileInfo, the keys of the profile being edited
 * live in myKeyInfo, and iNowIndex says which profile myKeyInfo belongs to. Switching profiles
 * writes myKeyInfo back into the old profile through SaveCurrentProfile before LoadProfile
 * rebuilds myKeyInfo from the new one, and loading itself ends in a save. Each SaveCurrentProfile
 * call rewrites the whole profile list to XML and ends in Set_Filiter_Driver, which resets the
 * driver filters and sends each key action of the current profile. Check boxes show a key's action
 * by border color (keyboard) or Tag (mouse), and the enable sliders and radio buttons keep each
 * other and the profile flags in step.
 */
using CC.FlexiKey;
using CC.UControl;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using static CC.FlexiKey.KeyGlobal;

namespace CC
{
    /// <summary>
    /// Page_FlexiKey.xaml 的互動邏輯
    /// </summary>
    public partial class Page_FlexiKey : System.Windows.Controls.UserControl
    {
        #region function
        /// <summary>
        /// Pushes the current profile to the input filter driver. It clears both filters, chooses
        /// keyboard and mouse filter modes from the profile's enable flags, then sends one entry
        /// per stored key action. With no selected profile it falls back to profile 0 and moves
        /// iNowIndex there too, so later saves target the same profile.
        /// </summary>
        private void Set_Filiter_Driver()
        {
            // 恢復設定
            setkb.SetKbCleanFilter();               // 清除键盘过滤设置
            setkb.SetMouseCleanFilter();

            int index = listBox_profile.SelectedIndex;  // 当前设定档index
            if (listBox_profile.SelectedIndex == -1)
            {
                iNowIndex = 0;
                index = 0;
            }

            bool isKbEnable = _profileInfo[index].IsKbEnable;          // 当前设定档是否开启键盘快捷键功能
            bool isMouseEnable = _profileInfo[index].IsMouseEnable;     // 当前设定档是否开启滑鼠快捷键功能

            // With both flags off, both filters are put in disable mode and no key entries are
            // sent, so the profile's keys stay stored but inactive.
            if (isKbEnable == false && isMouseEnable == false)       // 至少有一个须为开启状态
            {
                setkb.SetKbDisableFilter();                               // 设置无键盘按键相关的过滤读取
                setkb.SetMouseDisableFilter();                                // 设置无滑鼠按键相关的过滤读取
                return;
            }

            // Each device is enabled or disabled on its own. For example, keyboard on and mouse
            // off gives SetKbEnableFilter plus SetMouseDisableFilter, and the loop below still
            // sends the key entries of both devices.
            if (isKbEnable)                 // 键盘快捷键功能开启    
            {
                setkb.SetKbEnableFilter();                // 设置有键盘数字区按键相关的过滤读取
            }
            else
            {
                setkb.SetKbDisableFilter();               // 设置无键盘数字区按键相关的过滤读取
            }
            if (isMouseEnable)              // 滑鼠快捷键功能开启
            {
                setkb.SetMouseEnableFilter();      // 初始化设置滑鼠按键相关读取过滤
            }
            else
            {
                setkb.SetMouseDisableFilter();      // 设置无滑鼠按键相关的过滤读取
            }

            // Waits 50 ms on the UI thread after the filter modes are set and before the key
            // entries are sent.
            Thread.Sleep(50);
            // 设置键位
            foreach (KeyInfo info in _profileInfo[index].profileData)          // 选取目前设定档key info
            {
                // Entries of type none have no case and are skipped; Save_ProfileData already
                // leaves them out of profileData.
                switch (info.ActionType)
                {
                    case (KeyActionType.keypress):                      // keypress，set macro key
                        setkb.SetMacroKey(info);                        // 设置macro key info
                        break;
                    case (KeyActionType.launch):                        // launch，set launch app
                        setkb.SetLaunchApp(info);                       // 设置一般按键开启应用程式的info
                        break;
                    case (KeyActionType.text):                          // text input
                        setkb.SetTextMacro(info);
                        break;
                    case (KeyActionType.disable):                       // KeyDisable，set Key Disable
                        setkb.SetKeyDisable(info);                      // 设置key disable
                        break;
                }
            }
        }

        #region - Xml 儲存＆讀取 -
        //          LoadXml(固定路徑)       -> 在程式初始化時讀取Xml讀取預設儲存的Profile列表 
        //          SaveCurrentProfile(固定路徑)        -> 在增加、刪除Profile時儲存 (ADD，DELETE)
        //          LoadProfile(index)      -> 使用者點選Profile列表時讀取其中內容(index)

        //          LoadXml(path)   -> 按下import按紐時，讀取指定路徑
        //          SaveCurrentProfile(path)   -> 按下export按紐時，儲存指定路徑

        // xml讀取
        private bool LoadXml(string fileName)
        {
            // Returns false for a missing file, a failed parse or a file with no profiles; only
            // true means _profileInfo holds a usable list.
            if (File.Exists(fileName) == false)
            {
                return false;
            }

            // The in-memory list is replaced by what XmlRW.LoadXml hands back through its out
            // parameter only when the load succeeds with profiles; otherwise the previous
            // profiles are kept.
            var previousProfiles = _profileInfo;
            if (!XmlRW.LoadXml(fileName, out _profileInfo))        // 讀取xml
            {
                _profileInfo = previousProfiles;
                return false;
            }
            if (_profileInfo.Count == 0)
            {
                _profileInfo = previousProfiles;
                return false;
            }
            previousProfiles.Clear();                   //　清除既有的設定列表
            return true;
        }

        // 讀取 選取Profile
        private void LoadProfile(int index)
        {
            // An index past the end is ignored. A negative index, such as -1 from an empty
            // selection, throws inside the try and is only written to the console.
            try
            {
                if (index >= _profileInfo.Count)
                {
                    return;
                }

                // Rebuilds myKeyInfo from the profile's keys. That call ends in
                // SaveCurrentProfile, so loading a profile also rewrites the XML and resends the
                // driver settings.
                Load_KB_Mouse_KeyInfo(_profileInfo[index].profileData);         // 讀取選取profile的按鍵資訊至myKeyInfo

                Cancel_KB_Mouse_UI();                       // 重新設定目前NumKey_UI選取狀態至未選取
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        //　依Profile列表的size、Profile中的資料，產生Xml檔案(通常傳入固定的路徑，讀檔時使用)
        private void SaveCurrentProfile(int Index, string fileName)
        {
            // Copies myKeyInfo into the profile at Index, renumbers launch actions, writes every
            // profile to fileName and reapplies the driver. With an empty profile list no key data
            // is copied and only the write and driver steps run.
            if (listBox_profile.Items.Count != 0)
            {
                // When SelectedIndex equals the profile count there is no profile at that
                // position, so iNowIndex steps back one and this call copies no key data. For
                // example, three profiles with SelectedIndex 3 leave iNowIndex at 2.
                if (listBox_profile.SelectedIndex == _profileInfo.Count)//若刪除最後一個profile，其default index會=＝count，其會做出存取
                {
                    iNowIndex = listBox_profile.SelectedIndex - 1;
                }
                else
                    _profileInfo[Index].profileData = Save_ProfileData();  // 儲存目前設定至當前profile
            }

            //處理AppEventId
            int eventId = 256;
            // Launch actions get event ids numbered from 256 across all profiles in list order,
            // renumbered on every save. For example, two launch keys in profile 0 and one in
            // profile 1 get 256, 257 and 258.
            for (int i = 0; i < _profileInfo.Count; i++)//Profile
            {
                for (int j = 0; j < _profileInfo[i].profileData.Count; j++)//Key
                {
                    if (_profileInfo[i].profileData[j].ActionType == KeyActionType.launch)
                    {
                        _profileInfo[i].profileData[j].AppEventId = eventId;
                        eventId++;
                    }
                }
            }
            // The whole list is written, not just the current profile, so an export to another
            // path holds every profile.
            XmlRW.Save2Xml(_profileInfo, fileName);  // 儲存目前filter profile為xml檔
            // The driver is reapplied on every save, so any edit that reaches a save takes effect
            // at once.
            Set_Filiter_Driver();
        }

        // 存取--(FlexiKey 9/2) 單一profile keyinfo 資料整理 --> save to profile(struct) List
        public List<KeyInfo> Save_ProfileData()
        {
            // Keeps only keys that have an action. The returned list holds the same KeyInfo
            // objects as myKeyInfo (KeyInfo is a reference type, since its fields are assigned
            // through the list indexer). Until myKeyInfo is rebuilt with new entries, edits to
            // those keys also show in the stored profile.
            List<KeyInfo> mylist = new List<KeyInfo>();
            foreach (KeyInfo info in myKeyInfo)
            {
                if (info.ActionType != KeyActionType.none)
                {
                    mylist.Add(info);
                }
            }
            return mylist;
        }
        #endregion

        // 讀取 myKeyInfo --> 設定 Num Key UI
        private void Load_KB_Mouse_KeyInfo(List<KeyInfo> infoList)
        {//讀檔用

            // Starts from a fresh entry for every keyboard and mouse check box, all with action
            // none and reset visuals, then overlays the saved keys by matching CheckBoxName.
            myKeyInfo.Clear();              // 清除目前設定檔案
            myKeyInfo = Init_KeyInfo(myKeyInfo, KeyGlobal.DeviceType.none);         // 將Details初始化

            foreach (KeyInfo loadInfo in infoList)           //讀取已存進的myKeyInfo
            {
                if (loadInfo.Device == KeyGlobal.DeviceType.keyboard)//找出是KEYBOARD的Index
                {
                    // Saved keyboard keys are found by check box name, so a key is restored only
                    // if the current layout has a check box with that exact name.
                    int result = myKeyInfo.FindIndex(key => key.CheckBoxName.Equals(loadInfo.CheckBoxName));
                    if (result != (-1))
                    {
                        myKeyInfo[result].KeyName = loadInfo.KeyName;
                        myKeyInfo[result].Tip = loadInfo.Tip;
                        myKeyInfo[result].ActionType = loadInfo.ActionType;
                        myKeyInfo[result].AppPath = loadInfo.AppPath;
                        myKeyInfo[result].AppEventId = loadInfo.AppEventId;
                        myKeyInfo[result].MacroKey = loadInfo.MacroKey;
                        myKeyInfo[result].IsKeypressDelay = loadInfo.IsKeypressDelay;
                        myKeyInfo[result].MacroKeyGruopFlag = loadInfo.MacroKeyGruopFlag;
                        myKeyInfo[result].SendKey = loadInfo.SendKey;
                        myKeyInfo[result].StartKey = loadInfo.StartKey;
                        // A null text from the file becomes an empty string, which Update_Keyinfo
                        // treats as no text.
                        if (loadInfo.TextContent == null)
                        {
                            myKeyInfo[result].TextContent = "";
                        }
                        else
                        {
                            myKeyInfo[result].TextContent = loadInfo.TextContent;
                        }

                        // A keyboard key shows its action as the border color of the matching
                        // check box.
                        foreach (CheckBox child in canvas_kb.Children)
                        {
                            if (child.Name == myKeyInfo[result].CheckBoxName)      // 若checkbox已存在myKeyInfo中
                            {
                                child.BorderBrush = ActionType_color(myKeyInfo[result].ActionType);
                            }
                        }
                    }
                    else
                    {
                        // On no match, Init_KeyInfo runs for the keyboard. It appends another
                        // entry for every keyboard check box and resets their borders; the saved
                        // key itself is not loaded.
                        myKeyInfo = Init_KeyInfo(myKeyInfo, KeyGlobal.DeviceType.keyboard);
                    }
                }
                else if (loadInfo.Device == KeyGlobal.DeviceType.mouse)
                {
                    // Mouse buttons are matched by check box name in the same way as keyboard
                    // keys.
                    int result = myKeyInfo.FindIndex(key => key.CheckBoxName.Equals(loadInfo.CheckBoxName));
                    if (result != (-1))
                    {
                        myKeyInfo[result].CheckBoxName = loadInfo.CheckBoxName;
                        myKeyInfo[result].ActionType = loadInfo.ActionType;
                        myKeyInfo[result].AppPath = loadInfo.AppPath;
                        myKeyInfo[result].AppEventId = loadInfo.AppEventId;
                        myKeyInfo[result].MacroKey = loadInfo.MacroKey;
                        myKeyInfo[result].IsKeypressDelay = loadInfo.IsKeypressDelay;
                        myKeyInfo[result].MacroKeyGruopFlag = loadInfo.MacroKeyGruopFlag;
                        myKeyInfo[result].SendKey = loadInfo.SendKey;
                        myKeyInfo[result].StartKey = loadInfo.StartKey;
                        if (loadInfo.TextContent == null)
                        {
                            myKeyInfo[result].TextContent = "";
                        }
                        else
                        {
                            myKeyInfo[result].TextContent = loadInfo.TextContent;
                        }

                        myKeyInfo[result].Tip = loadInfo.Tip;
                        // A mouse button carries its action in Tag, as the enum's integer written
                        // as text, rather than as a border color.
                        foreach (CheckBox child in grid_mouse_BTN.Children)
                        {
                            if (child.Name == myKeyInfo[result].CheckBoxName)      // 若checkbox已存在myKeyInfo中
                            {
                                child.Tag = ((int)myKeyInfo[result].ActionType).ToString();
                            }
                        }
                    }
                    else
                    {
                        // On no match, entries for every mouse button are appended again through
                        // Init_KeyInfo, and their Tags are reset to none.
                        myKeyInfo = Init_KeyInfo(myKeyInfo, KeyGlobal.DeviceType.mouse);
                    }
                }
            }
            // Saving right after loading writes the rebuilt keys back into profile iNowIndex.
            // Callers must set iNowIndex to the loaded profile first, or the loaded keys would be
            // stored into another profile.
            SaveCurrentProfile(iNowIndex, xmlFileName);
        }

        // update key info w.r.t. detail settings
        private void Update_Keyinfo()
        {
            // Check boxes are tested in a fixed order (disable, key press, text, launch), so the
            // first checked one decides. A mode with incomplete input falls back to none, which
            // Save_ProfileData then drops from the profile.
            if (CB_DisableKey.IsChecked == true)
            {
                myKeyInfo[KeyInfo_CurrentIndex].ActionType = KeyActionType.disable;     // key press
            }
            else if (CB_Express.IsChecked == true)
            {
                // Key press needs at least one macro key; otherwise the key gets none.
                if (myKeyInfo[KeyInfo_CurrentIndex].MacroKey.Count > 0)
                {
                    myKeyInfo[KeyInfo_CurrentIndex].ActionType = KeyActionType.keypress;     // key press
                }
                else
                {
                    myKeyInfo[KeyInfo_CurrentIndex].ActionType = KeyActionType.none;
                }
            }                                                                            // express text input
            else if (CB_ExpressText.IsChecked == true)
            {
                // Text input needs a start key, a send key and non-empty text. For example, text
                // with no start key is saved as none.
                if ((myKeyInfo[KeyInfo_CurrentIndex].StartKey.Count > 0) && (myKeyInfo[KeyInfo_CurrentIndex].SendKey.Count > 0) && (myKeyInfo[KeyInfo_CurrentIndex].TextContent != ""))
                {
                    myKeyInfo[KeyInfo_CurrentIndex].ActionType = KeyActionType.text;
                }
                else
                {
                    myKeyInfo[KeyInfo_CurrentIndex].ActionType = KeyActionType.none;
                }
            }                                                                            // program launching
            else if (CB_Launch.IsChecked == true)
            {
                // The app path is copied only when the box is not empty. An empty box sets none
                // and leaves any earlier AppPath on the entry.
                if (T_AppPath.Text == "")
                {
                    myKeyInfo[KeyInfo_CurrentIndex].ActionType = KeyActionType.none;
                }
                else
                {
                    myKeyInfo[KeyInfo_CurrentIndex].ActionType = KeyActionType.launch;
                    myKeyInfo[KeyInfo_CurrentIndex].AppPath = T_AppPath.Text;
                }
            }
            else
            {
                myKeyInfo[KeyInfo_CurrentIndex].ActionType = KeyActionType.none;
            }

            myKeyInfo[KeyInfo_CurrentIndex].Tip = TB_Tooltip.Text;//不論何種功能都可加上註解

            System.Console.WriteLine("save Update_Keyinfo = " + iNowIndex.ToString());
            // Every detail change is saved and sent to the driver immediately, then the key's
            // action icon is refreshed.
            SaveCurrentProfile(iNowIndex, xmlFileName);         //　儲存目前profile列表
            Update_Key_Action_icon();
        }
        #endregion

        //　Init.    當Checkbox尚未存在myKeyInfo時的的初始化（for only1 key)
        public List<KeyInfo> Init_KeyInfo(List<KeyInfo> mylist, KeyGlobal.DeviceType Type)
        {
            // Appends new entries to mylist for the keyboard, the mouse or, with none, both, and
            // creates the list when it is null. It never removes entries, so callers wanting a
            // clean set clear the list first.
            if (mylist == null)
            {
                mylist = new List<KeyInfo>();
            }

            if (Type == KeyGlobal.DeviceType.keyboard || Type == KeyGlobal.DeviceType.none)
            {
                foreach (CheckBox child in canvas_kb.Children)           // 逐一檢驗logical tree上所有按鍵
                {
                    string name = child.Name;
                    // Only check boxes whose names contain CB_keyCode_ become keys; the border
                    // reset below still runs for every child of the canvas.
                    if (name.Contains("CB_keyCode_"))
                    {
                        KeyInfo info = new KeyInfo();
                        info.CheckBoxName = name;
                        System.Console.WriteLine(name);

                        // The key code is the number after the name's layout prefix, so prefixes
                        // are tested from most to least specific. CB_keyCode_UK_14Inch_30 also
                        // contains CB_keyCode_UK_, so it must be caught by the 21-character
                        // branch, where Substring(21) gives 30. A suffix that is not a number
                        // makes Convert.ToInt32 throw.
                        if (name.Contains("CB_keyCode_14Inch_"))
                        {
                            info.KeyCode = System.Convert.ToInt32(name.Substring(18));                          // net hw key code
                        }
                        else if (name.Contains("CB_keyCode_UK_14Inch_") || name.Contains("CB_keyCode_JP_14Inch_") || name.Contains("CB_keyCode_BR_14Inch_"))
                        {
                            info.KeyCode = System.Convert.ToInt32(name.Substring(21));                          // net hw key code
                        }
                        else if (name.Contains("CB_keyCode_JA_EP_14Inch_"))
                        {
                            info.KeyCode = System.Convert.ToInt32(name.Substring(24));                          // net hw key code
                        }
                        else if (name.Contains("CB_keyCode_3Col_"))
                        {
                            info.KeyCode = System.Convert.ToInt32(name.Substring(MAX_KEY_NUM));                          // net hw key code
                        }
                        else if (name.Contains("CB_keyCode_UK_3Col_") || name.Contains("CB_keyCode_JP_3Col_") || name.Contains("CB_keyCode_BR_3Col_"))
                        {
                            info.KeyCode = System.Convert.ToInt32(name.Substring(19));                          // net hw key code
                        }
                        else if (name.Contains("CB_keyCode_JA_EP_3Col_"))
                        {
                            info.KeyCode = System.Convert.ToInt32(name.Substring(22));                          // net hw key code
                        }
                        else if (name.Contains("CB_keyCode_UK_") || name.Contains("CB_keyCode_JP_") || name.Contains("CB_keyCode_BR_"))
                        {
                            info.KeyCode = System.Convert.ToInt32(name.Substring(14));                          // net hw key code
                        }
                        else
                        {
                            // Plain names have the 11-character prefix CB_keyCode_, so
                            // CB_keyCode_58, for example, gives key code 58.
                            info.KeyCode = System.Convert.ToInt32(name.Substring(11));                          // net hw key code
                        }
                        info.ActionType = KeyActionType.none;                                                                       // key action truned loose
                        info.Device = KeyGlobal.DeviceType.keyboard;
                        info.IsSelected = false;
                        info.AppPath = "";
                        info.TextContent = "";

                        mylist.Add(info);
                    }
                    // Every canvas child's border is reset to the color for no action.
                    child.BorderBrush = ActionType_color(KeyActionType.none);
                }
            }

            if (Type == KeyGlobal.DeviceType.mouse || Type == KeyGlobal.DeviceType.none)
            {
                foreach (CheckBox child in grid_mouse_BTN.Children)           // 逐一檢驗logical tree上所有按鍵
                {
                    KeyInfo info = new KeyInfo();
                    info.CheckBoxName = child.Name;
                    // Mouse check box names must match a GarneliaMouse member, whose value becomes
                    // the key code; an unknown name makes Enum.Parse throw.
                    info.KeyCode = (int)Enum.Parse(typeof(GarneliaMouse), child.Name);
                    info.ActionType = KeyActionType.none;                                                                       // key action truned loose
                    info.Device = KeyGlobal.DeviceType.mouse;
                    info.IsSelected = false;
                    info.AppPath = "";
                    info.TextContent = "";

                    mylist.Add(info);
                    // Tag is reset to none's value, so the button shows no action.
                    child.Tag = ((int)KeyGlobal.KeyActionType.none).ToString();
                }
            }
            return mylist;
        }
        #region - Profile UI event -
        /// <summary>
        /// Ignored while the customize OK handler rebuilds the list, so its temporary selections
        /// neither save nor load profiles.
        /// </summary>
        private void listBox_profile_SelectionChanged(object sender, SelectionChangedEventArgs e)//從右邊的Profile List進來
        {
            try
            {
                if (isCustomOKClick)
                {
                    return;
                }

                // With no items left, only the XML and driver are refreshed; SaveCurrentProfile
                // copies no key data for an empty list.
                if (listBox_profile.Items.Count == 0)
                {
                    SaveCurrentProfile(iNowIndex, xmlFileName);          // 儲存profile至filter.DB.xml   (當刪除唯一剩餘profile時)
                    return;
                }

                System.Console.WriteLine("iNowIndex=" + iNowIndex.ToString() + "  listBox_profile.SelectedIndex=" + listBox_profile.SelectedIndex.ToString());


                // Reselecting the current profile does nothing.
                if (iNowIndex == listBox_profile.SelectedIndex)     // 若Profiel List未改變
                {
                    return;
                }
                else                               // 若Profile List已改變
                {
                    // Order matters here. iNowIndex still names the old profile, so the keys being
                    // edited are saved into it before the new one is loaded.
                    SaveCurrentProfile(iNowIndex, xmlFileName);      // 儲存至filter.DB.xml (舊檔儲存)

                    System.Console.WriteLine("更新目前選擇的Profile");
                    // Only the profile at the list's selected index stays flagged IsSelected;
                    // Update_Profile_List later uses that flag to restore the selection.
                    for (int i = 0; i < listBox_profile.Items.Count; i++)
                    {
                        UserControl_profile tmp = (UserControl_profile)listBox_profile.Items[i];
                        if (i == listBox_profile.SelectedIndex)
                        {
                            _profileInfo[i].IsSelected = true;            // 設定目前選擇的檔案
                        }
                        else
                        {
                            _profileInfo[i].IsSelected = false;
                        }
                    }
                    iNowIndex = listBox_profile.SelectedIndex;

                    LoadProfile(iNowIndex);                         // 讀取新的profile (舊檔讀取)
                    System.Console.WriteLine("Load new Profile = " + iNowIndex.ToString());
                }
            }
            catch
            {
            }
        }

        private void BTN_profile_add_Click(object sender, RoutedEventArgs e)
        {
            listBox_profile.Focus();
            AddProfile();
        }

        private void BTN_profile_delete_Click(object sender, RoutedEventArgs e)
        {
            DeleteProfile();
        }

        private void BTN_profile_export_Click(object sender, RoutedEventArgs e)
        {
            ExportProfile();
        }

        private void BTN_profile_import_Click(object sender, RoutedEventArgs e)
        {
            ImportProfile();
        }
        #endregion

        #region - Profile Page Function -

        private void AddProfile()       // Profile列表ADD資料
        {
            // At most twelve profiles: with twelve already present, the warning is shown and
            // nothing is added.
            if (listBox_profile.Items.Count > 11)
            {
                MessageBox.Show(_strProfileLimitNotice, _strComboKeys, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // The current profile is unflagged and saved first, so its edits are kept before the
            // new empty profile takes the selection.
            if (listBox_profile.Items.Count != 0)
            {
                _profileInfo[iNowIndex].IsSelected = false;                // 原始檔取消select
                System.Console.WriteLine("save add profile = " + iNowIndex.ToString());
                SaveCurrentProfile(iNowIndex, xmlFileName);         // 儲存profile列表
            }

            List<string> nameList = new List<string>();
            int res = -1;
            foreach (UserControl_profile child in listBox_profile.Items)
            {
                nameList.Add(child.T_porfileName.Text.ToString());
            }
            UserControl_profile item;
            // The new name is the profile prefix plus the lowest number from 0 to 11 not yet used;
            // for example, names ending in 0 and 2 give 1. The list holds at most eleven names
            // here, so one of the twelve numbers is always free.
            for (int i = 0; i < 12; i++)
            {
                bool flag = false;
                foreach (string n in nameList)
                {
                    if (n.Equals((_strProfile + i.ToString())))
                    {
                        flag = true;
                    }
                }
                if (!flag)
                {
                    res = i;               //Find one index can't use
                    break;
                }
            }

            // UI update
            item = new UserControl_profile();
            item.T_porfileName.Text = _strProfile + listBox_profile.Items.Count.ToString();
            if (res != -1)
            {
                item.T_porfileName.Text = _strProfile + res.ToString();               //use 
            }
            listBox_profile.Items.Add(item);
            // With an existing list and no selection, index 0 is selected before the new entry is
            // added to _profileInfo.
            if (listBox_profile.Items.Count >= 2)
            {
                if (listBox_profile.SelectedIndex == -1)
                {
                    listBox_profile.SelectedIndex = 0;
                }
                UserControl_profile last_select_item_ui;
                last_select_item_ui = (UserControl_profile)listBox_profile.Items[listBox_profile.SelectedIndex];
            }

            // xml update
            ProfileInfo info = new ProfileInfo();
            // The new profile starts with no icon, is the selected one, takes the last position,
            // and copies the enable states from the two sliders, where 1 means on.
            info.ProfileName = item.T_porfileName.Text;
            info.ProfileIconPath = "";
            info.IsSelected = true;
            info.ProfileIndex = listBox_profile.Items.Count - 1;
            if (SL_FlexiKey_KB_status.Value == 1)
            {
                info.IsKbEnable = true;
            }
            else
            {
                info.IsKbEnable = false;
            }
            if (SL_FlexiKey_Mouse_status.Value == 1)
            {
                info.IsMouseEnable = true;
            }
            else
            {
                info.IsMouseEnable = false;
            }
            _profileInfo.Add(info);                    // 設定新增profilename

            // Selecting the new last item raises SelectionChanged, which saves the old profile
            // under iNowIndex and loads the new one.
            listBox_profile.SelectedIndex = listBox_profile.Items.Count - 1;   // 令目前的Profile列表停在末端
            listBox_profile.ScrollIntoView(listBox_profile.SelectedItem);
        }

        private void DeleteProfile()       // Profile列表Delete資料
        {
            listBox_profile.Focus();
            // The last remaining profile cannot be deleted.
            if (listBox_profile.Items.Count == 1)        // 至少留下一個profile
            {
                MessageBox.Show(lang_LastOneProfile, _strComboKeys, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Removes the profile at the list's selection and flags profile 0, so
            // Update_Profile_List selects profile 0 unless a later profile also carries the flag.
            _profileInfo.RemoveAt(listBox_profile.SelectedIndex);      // 刪除一筆profile from xmlProfile

            // 設定目前選擇的檔案
            _profileInfo[0].IsSelected = true;

            // 更新Profile列表UI
            Update_Profile_List();       // 依現有的profile List更新Profile列表UI
            // iNowIndex was set by Update_Profile_List, so this reloads the profile that the
            // rebuilt list selected.
            LoadProfile(iNowIndex);      // 讀取新的profile
        }


        /*
         *  以下為ProfileUI對XmlProfile存取函式(load, export)
         */

        private void ImportProfile()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Import profile";
            dialog.Filter = "XML Files (*.xml)|*.xml";
            // Import replaces all profiles in memory. On success the list is rebuilt, the selected
            // profile is loaded, and the imported set is written to the default XML file. The keys
            // being edited are not saved first.
            if (dialog.ShowDialog() == true)
            {
                if (LoadXml(dialog.FileName))
                {
                    Update_Profile_List();
                    XmlRW.Save2Xml(_profileInfo, xmlFileName);
                }
                else
                {
                    MessageBox.Show("The format is not correct in this profile!", "Load fail", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        private void ExportProfile()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "Export profile";
            dialog.Filter = "XML Files (*.xml)|*.xml";
            if (dialog.ShowDialog() == true)
            {
                // Export goes through SaveCurrentProfile, so it also stores the current keys,
                // renumbers launch ids and reapplies the driver; the default XML file is not
                // written.
                if (dialog.FileName != "")
                {
                    SaveCurrentProfile(iNowIndex, dialog.FileName);	// 儲存profile
                }
            }
        }
        #endregion

        // 更新Profile列表(User UI & load info from _profileInfo init)（xml存取調用）
        private void Update_Profile_List()
        {
            // Rebuilds the list from _profileInfo. The last profile flagged IsSelected becomes the
            // selection and iNowIndex. With none flagged, LoadProfile gets -1 and loads nothing.
            listBox_profile.Items.Clear();
            foreach (ProfileInfo info in _profileInfo)
            {
                UserControl_profile item = new UserControl_profile();
                item.T_porfileName.Text = info.ProfileName;
                item.ImageFileName = info.ProfileIconPath;

                listBox_profile.Items.Add(item);
                if (info.IsSelected)            // 目前檔案
                {
                    listBox_profile.SelectedItem = item;
                    iNowIndex = listBox_profile.Items.Count - 1;
                }
            }
            listBox_profile.ScrollIntoView(listBox_profile.SelectedItem);    // 移動顯示位置到指定位置
            LoadProfile(listBox_profile.SelectedIndex);                 // 讀取一次現有的profile
        }

        #region - Profile customize equipment-

        private void listBox_profile_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {	// 解決雙擊baground也會出現editing mode
            // Only a double click on an Image element opens the editor, so double clicks on empty
            // list area are ignored; a pressed right button also cancels it.
            if (e.OriginalSource.GetType() != typeof(System.Windows.Controls.Image))
            {
                return;
            }
            if (e.RightButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                return;
            }

            // While the editor overlay is open, the key pages and the page buttons are disabled.
            grid_page_key_mouse.IsEnabled = false;
            FlexiKey_PageBTN.IsEnabled = false;
            int nowindex = listBox_profile.SelectedIndex;
            // 設定UI名稱及圖片
            TB_new_profile_name.Text = _profileInfo[nowindex].ProfileName;
            // LoadImage also records the icon path in profile_ImagePath, which the OK handler
            // writes back.
            LoadImage(_profileInfo[nowindex].ProfileIconPath);

            grid_profile_custom.Visibility = Visibility.Visible;
        }

        private void BTN_ProfileCustom_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes the overlay without touching _profileInfo, so the edited name and the picked
            // image are dropped.
            grid_page_key_mouse.IsEnabled = true;
            FlexiKey_PageBTN.IsEnabled = true;
            grid_profile_custom.Visibility = Visibility.Collapsed;
        }

        private void BTN_ProfileCustom_OK_Click(object sender, RoutedEventArgs e)
        {
            // The flag blocks listBox_profile_SelectionChanged while the list is cleared and
            // refilled below, so those selection changes do not save or load profiles.
            isCustomOKClick = true;
            // 設定檔案
            _profileInfo[iNowIndex].ProfileName = TB_new_profile_name.Text;
            _profileInfo[iNowIndex].ProfileIconPath = profile_ImagePath;
            SaveCurrentProfile(iNowIndex, xmlFileName);

            // 儲存以取代目前profile列表檔案        
            int selectindex = listBox_profile.SelectedIndex;
            // The first rebuild restores the names and the selection; Update_Profile_List below
            // rebuilds again with icons and reloads the selected profile.
            listBox_profile.Items.Clear();
            for (int i = 0; i < _profileInfo.Count; i++)
            {
                UserControl_profile item = new UserControl_profile();
                item.T_porfileName.Text = _profileInfo[i].ProfileName;
                listBox_profile.Items.Add(item);
            }
            listBox_profile.Focus();
            listBox_profile.SelectedIndex = selectindex;

            grid_page_key_mouse.IsEnabled = true;
            FlexiKey_PageBTN.IsEnabled = true;
            grid_profile_custom.Visibility = Visibility.Collapsed;

            Update_Profile_List();
            isCustomOKClick = false;
        }

        private void Image_new_profile_image_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Import image";
            dialog.Filter = "PNG Files (*.png)|*.png";
            // Only PNG files can be picked, and the chosen path stays pending until OK stores it.
            if (dialog.ShowDialog() == true)
            {
                LoadImage(dialog.FileName);
            }
        }

        private void LoadImage(string filename)     // 讀取檔名後，顯示其圖片(icon or pic)，filename為檔名（通常來自於ProfileInfo）
        {
            profile_ImagePath = filename;       // 目前編輯的圖案路徑
            // A missing file or an empty name shows the built-in default picture, while
            // profile_ImagePath still keeps the given name.
            if (!File.Exists(profile_ImagePath) || filename == "")
            {
                Image_new_profile_image.Source = new BitmapImage(new Uri("/CC;component/Image/Page_FlexiKey/profile/btn_profile_normal.png", UriKind.RelativeOrAbsolute));
                return;
            }

            // The extension test matches the text anywhere in the path. PNG and JPG files are
            // decoded and their first frame shown; any other file shows its associated shell icon,
            // such as a program's icon.
            if (filename.Contains(@".png") || filename.Contains(@".jpg"))
            {
                using (FileStream stream = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.Read))
                {
                    BitmapDecoder decoder = BitmapDecoder.Create(
                                        stream, //   判定檔案類型
                                        BitmapCreateOptions.None,
                                        BitmapCacheOption.OnLoad);

                    Image_new_profile_image.Source = decoder.Frames[0];
                }
            }
            else
            {
                using (System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(filename))
                {
                    System.Windows.Media.ImageSource imageSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(      // Icon-->Media.ImageSource，使用Windows.Interop.Imaging來轉
                            icon.Handle,
                            System.Windows.Int32Rect.Empty,
                            System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());

                    Image_new_profile_image.Source = imageSource;
                }
            }
        }
        #endregion

        #region - right panel option -

        // 左上option區域
        private void RBTN_MacroKB_Checked(object sender, RoutedEventArgs e)
        {
            // Leaving the statistics view needs confirmation. Yes switches to the keyboard layout
            // and clears the flag. No re-checks the statistics button, whose handler does nothing
            // while the flag is set.
            if (isStatisticsEnabled)
            {
                if (MessageBox.Show("All statistics data will vanish if you leave statistics page. Are you sure to leave?", "Warning", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    grid_page_key_mouse.Visibility = Visibility.Visible;
                    grid_Keyboard.Visibility = Visibility.Visible;
                    grid_statistics.Visibility = Visibility.Collapsed;
                    grid_profile_BTN.Visibility = Visibility.Visible;
                    // The description panel sits 507 units from the right next to the profile
                    // panel, and at 0 in the statistics view.
                    grid_description.Margin = new Thickness() { Right = 507, Top = 73 };
                    UpdateUI_KB_Mouse_Status();
                    isStatisticsEnabled = false;
                    return;
                }
                else
                {
                    RBTN_statistics.IsChecked = true;
                    return;
                }
            }
            grid_page_key_mouse.Visibility = Visibility.Visible;
            grid_Keyboard.Visibility = Visibility.Visible;
            grid_statistics.Visibility = Visibility.Collapsed;
            grid_profile_BTN.Visibility = Visibility.Visible;
            grid_description.Margin = new Thickness() { Right = 507, Top = 73 };
            UpdateUI_KB_Mouse_Status();
        }

        private void RBTN_MacroMouse_Checked(object sender, RoutedEventArgs e)
        {
            if (isStatisticsEnabled)
            {
                // Same as the keyboard option, but the keyboard grid is collapsed so only the
                // mouse buttons show.
                if (MessageBox.Show("All statistics data will vanish if you leave statistics page. Are you sure to leave?", "Question", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    grid_page_key_mouse.Visibility = Visibility.Visible;
                    grid_Keyboard.Visibility = Visibility.Collapsed;
                    grid_statistics.Visibility = Visibility.Collapsed;
                    grid_profile_BTN.Visibility = Visibility.Visible;
                    grid_description.Margin = new Thickness() { Right = 507, Top = 73 };
                    UpdateUI_KB_Mouse_Status();
                    isStatisticsEnabled = false;
                    return;
                }
                else
                {
                    RBTN_statistics.IsChecked = true;
                    return;
                }
            }
            grid_page_key_mouse.Visibility = Visibility.Visible;
            grid_Keyboard.Visibility = Visibility.Collapsed;
            grid_statistics.Visibility = Visibility.Collapsed;
            grid_profile_BTN.Visibility = Visibility.Visible;
            grid_description.Margin = new Thickness() { Right = 507, Top = 73 };
            UpdateUI_KB_Mouse_Status();
        }

        private void RBTN_statistics_Checked(object sender, RoutedEventArgs e)
        {
            // Runs only when the statistics flag is clear, and this handler does not set the flag
            // itself.
            if (!isStatisticsEnabled)
            {
                grid_page_key_mouse.Visibility = Visibility.Collapsed;
                grid_Keyboard.Visibility = Visibility.Visible;
                grid_statistics.Visibility = Visibility.Visible;
                grid_profile_BTN.Visibility = Visibility.Collapsed;
                grid_description.Margin = new Thickness() { Right = 0, Top = 73 };
                UpdateUI_KB_Mouse_Status();
            }
        }

        //in this page option
        private void BTN_Reset_Click(object sender, RoutedEventArgs e)
        {

        }

        private void BTN_SAVE_Click(object sender, RoutedEventArgs e)
        {
        }

        private void SL_FlexiKey_Mouse_status_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Slider changes made before the page has finished initializing are ignored.
            if (!InitOK)
            {
                return;
            }

            // A failing Clipboard.Clear is only logged, with the text from
            // getOpenClipboardWindowText appended, and the change goes on.
            try
            {
                System.Windows.Clipboard.Clear();
            }
            catch (System.Exception ecp)
            {
                string msg = ecp.Message;
                msg += ", Clipboard.Clear() error:";
                msg += getOpenClipboardWindowText();

                outlog.WriteEntry(msg);
            }
            // Value 1 means enabled. The flag is stored in the current profile and the matching
            // radio button is checked; that handler sets the slider to the same value and so
            // raises no new change.
            if (SL_FlexiKey_Mouse_status.Value == 1)
            {
                _profileInfo[iNowIndex].IsMouseEnable = true;
                RBTN_MouseStatus_Enable.IsChecked = true;
            }
            else
            {
                _profileInfo[iNowIndex].IsMouseEnable = false;
                RBTN_MouseStatus_disable.IsChecked = true;
            }
            // The status is applied to the driver, kept in the registry setting and saved with the
            // profiles, then the UI is refreshed.
            SetMouseStatus((int)SL_FlexiKey_Mouse_status.Value);

            Global.RW_REG.FlexiKey_Mouse_Enable = (int)SL_FlexiKey_Mouse_status.Value;
            SaveCurrentProfile(iNowIndex, xmlFileName);

            UpdateUI_KB_Mouse_Status();
        }        // FlexiKey Mouse status

        private void SL_FlexiKey_KB_status_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!InitOK)
            {
                return;
            }
            try
            {
                System.Windows.Clipboard.Clear();
            }
            catch (System.Exception ecp)
            {
                string msg = ecp.Message;
                msg += ", Clipboard.Clear() error:";
                msg += getOpenClipboardWindowText();

                outlog.WriteEntry(msg);
            }
            // Same steps as the mouse slider, except there is no SetKeyboardStatus call here.
            // Keyboard status reaches SetKeyboardStatus only through the radio handlers, and only
            // while FlexikeyInitialFlag is false.
            if (SL_FlexiKey_KB_status.Value == 1)
            {
                _profileInfo[iNowIndex].IsKbEnable = true;
                RBTN_KBStatus_Enable.IsChecked = true;
            }
            else
            {
                _profileInfo[iNowIndex].IsKbEnable = false;
                RBTN_KBStatus_disable.IsChecked = true;
            }

            Global.RW_REG.FlexiKey_KB_Enable = (int)SL_FlexiKey_KB_status.Value;
            SaveCurrentProfile(iNowIndex, xmlFileName);

            if (RBTN_statistics.IsChecked == false)   // 若非顯示統計資料，則UI跟著鍵盤按鍵變動
            {
                UpdateUI_KB_Mouse_Status();
            }
        }      // FlexiKey Keyboard status

        private void RBTN_KBStatus_disable_Checked(object sender, RoutedEventArgs e)
        {			// 若關閉kb
            // Setting the slider raises its ValueChanged when the value differs, which saves the
            // profile; the driver status call is skipped while FlexikeyInitialFlag is set.
            SL_FlexiKey_KB_status.Value = 0;
            if (Global.FlexikeyInitialFlag == false)
            {
                SetKeyboardStatus((int)SL_FlexiKey_KB_status.Value);
            }
        }

        private void RBTN_KBStatus_Enable_Checked(object sender, RoutedEventArgs e)
        {
            // Same as the disable handler, with value 1.
            SL_FlexiKey_KB_status.Value = 1;    // 若啟動kb
            if (Global.FlexikeyInitialFlag == false)
            {
                SetKeyboardStatus((int)SL_FlexiKey_KB_status.Value);
            }
        }

        private void RBTN_MouseStatus_disable_Checked(object sender, RoutedEventArgs e)
        {
            // Mouse counterpart of the keyboard disable handler: a changed value saves through the
            // mouse slider handler, and SetMouseStatus runs only while FlexikeyInitialFlag is
            // false.
            SL_FlexiKey_Mouse_status.Value = 0;
            if (Global.FlexikeyInitialFlag == false)
            {
                SetMouseStatus((int)SL_FlexiKey_Mouse_status.Value);
            }
        }
        #endregion
    }
}
