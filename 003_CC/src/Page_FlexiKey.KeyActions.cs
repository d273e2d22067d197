/*
 * Drives the key and mouse settings panel. Clicking a key or mouse-button check box selects one
 * entry of myKeyInfo through KeyInfo_CurrentIndex, loads its action into the action panel, and
 * lets the user record a key sequence, set start and send keys with stored text, pick an
 * executable, or disable the key. Recording turns on myKB_Hook and locks the rest of the page
 * until recording stops. Edits are written into the selected myKeyInfo entry and then passed to
 * Update_Keyinfo. In statistics mode a key click recolours the key from the count in its tooltip
 * instead of opening the action panel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Test1;
using System.Drawing;
using System.Windows.Interop;
using System.Threading;
using CC.UControl;
using CC.FlexiKey;
using System.Windows.Threading;

namespace CC
{
    /// <summary>
    /// Page_FlexiKey.xaml 的互動邏輯
    /// </summary>
    public partial class Page_FlexiKey : UserControl
    {
        #region 滑鼠開關區
        /// <summary>
        /// Sets the mouse slider to 1. SetMouseStatus is skipped while Global.FlexikeyInitialFlag
        /// is set, so loading saved state does not send the value back.
        /// </summary>
        private void RBTN_MouseStatus_Enable_Checked(object sender, RoutedEventArgs e)
        {
            SL_FlexiKey_Mouse_status.Value = 1;
            if (!Global.FlexikeyInitialFlag){
                SetMouseStatus((int)SL_FlexiKey_Mouse_status.Value);
            }
            
        }


        /// <summary>
        /// Resets the panel when switching between keyboard, mouse and statistics views. Before
        /// InitOK it does nothing. It stops the hook and statistics first, shows only the matching
        /// enable slider, and covers the grid with grid_Disable_background when that slider is 0.
        /// The mouse branch leaves grid_Keyboard.IsEnabled as it was. The panel always ends with no
        /// key selected and KeyInfo_CurrentIndex at -1.
        /// </summary>
        private void UpdateUI_KB_Mouse_Status()
        {

            if (!InitOK)
            {
                return;
            }

            Stop_HookFunction();
            Start_Statistics_Function(false);
            if (RBTN_MacroKB.IsChecked == true)
            {
                SL_FlexiKey_KB_status.Visibility = Visibility.Visible;
                SL_FlexiKey_Mouse_status.Visibility = Visibility.Hidden;
                grid_Keyboard.IsEnabled = true;
                if (SL_FlexiKey_KB_status.Value == 1)
                {
                    grid_Disable_background.Visibility = Visibility.Hidden;
                }
                else
                {
                    grid_Disable_background.Visibility = Visibility.Visible;
                }


            }
            else if (RBTN_MacroMouse.IsChecked == true)
            {
                SL_FlexiKey_KB_status.Visibility = Visibility.Hidden;
                SL_FlexiKey_Mouse_status.Visibility = Visibility.Visible;
                if (SL_FlexiKey_Mouse_status.Value == 1)
                {
                    grid_Disable_background.Visibility = Visibility.Hidden;
                }
                else
                {
                    grid_Disable_background.Visibility = Visibility.Visible;
                }

            }
            else
            {
                SL_FlexiKey_KB_status.Visibility = Visibility.Hidden;
                SL_FlexiKey_Mouse_status.Visibility = Visibility.Hidden;
                grid_Disable_background.Visibility = Visibility.Hidden;
                grid_Keyboard.IsEnabled = false;
            }
            Reset_Statistics_Color_UI();
            Cancel_KB_Mouse_UI();
        }

        /// <summary>
        /// Copies the stored keyboard and mouse enable flags into the two sliders as 1 or 0. It
        /// blocks the calling thread for 300 ms before reading Global.RW_REG. Any stored value
        /// other than the enable status maps to 0.
        /// </summary>
        public void Flexikey_Disable_Enable()
        {
            Thread.Sleep(300);
            if (Global.RW_REG.FlexiKey_KB_Enable == (int)KeyGlobal.Enable_Status.enable)
            {
                SL_FlexiKey_KB_status.Value = 1;
            }
            else
            {
                SL_FlexiKey_KB_status.Value = 0;
            }

            if (Global.RW_REG.FlexiKey_Mouse_Enable == (int)KeyGlobal.Enable_Status.enable)
            {
                SL_FlexiKey_Mouse_status.Value = 1;
            }
            else
            {
                SL_FlexiKey_Mouse_status.Value = 0;
            }
        }
        #endregion

        #region UI
        /// <summary>
        /// Makes the five mouse check boxes act as one radio group by comparing names. Every box
        /// except the clicked one is cleared. The action panel is reset, and it is filled only if
        /// the click left the box checked, so a second click on the same button closes the panel.
        /// </summary>
        private void CB_MacroMouse_roup_Click(object sender, RoutedEventArgs e)
        {
            CheckBox item = (CheckBox)sender;
            if (item.Name!=CB_MouseMouse_Left.Name)
            {
                CB_MouseMouse_Left.IsChecked = false;
            }
            if (item.Name != CB_MouseMouse_Right.Name)
            {
                CB_MouseMouse_Right.IsChecked = false;
            }
            if (item.Name != CB_MouseMouse_Mid.Name)
            {
                CB_MouseMouse_Mid.IsChecked = false;
            }
            if (item.Name != CB_MouseMouse_Backward.Name)
            {
                CB_MouseMouse_Backward.IsChecked = false;
            }
            if (item.Name != CB_MouseMouse_Foward.Name)
            {
                CB_MouseMouse_Foward.IsChecked = false;
            }

            Hidden_Action_UI();
            if (item.IsChecked == true)
            {
                Load_Action_UI(item.Name);
                Show_Action_UI(item.Content.ToString());
            }
        }

        /// <summary>
        /// Applies the same single-selection rule to keyboard keys. Every child of canvas_kb is
        /// cast to CheckBox, so any other child type there throws InvalidCastException.
        /// </summary>
        private void CB_MacroKB_roup_Click(object sender, RoutedEventArgs e)
        {
            CheckBox item = (CheckBox)sender;
            foreach (CheckBox check in canvas_kb.Children)
            {
                if(item.Name != check.Name)
                {
                    if (check.IsChecked==true)
                    {
                        check.IsChecked = false;
                    }
                }
            }
            
 

            // In statistics mode no action panel opens. A checked key is painted with colour 6. An
            // unchecked key gets its count colour back.
            if (RBTN_statistics.IsChecked==true)
            {
                BTN_SAVE_Statistics.IsEnabled = true;
                BTN_Restore_statistics.Visibility= Visibility.Visible;
                if (item.IsChecked == true)
                {
                    item.Background = Statistics_color(6);
                }
                else
                {
                    if (item.ToolTip!=null)
                    {
                        string _tooltip = item.ToolTip.ToString(); 
                        // The tooltip must be a number followed by exactly four characters. With
                        // fewer than four characters Remove throws; with a non-numeric or
                        // larger-than-Int16 rest Convert.ToInt16 throws. For example, a count of 7
                        // falls in the 5 to 8 band and maps to IMAGE_num.show2.
                        int value = Convert.ToInt16(_tooltip.Remove((_tooltip.Count()-4), 4));
                        // A negative count matches no band, so the raw count itself is passed to
                        // Statistics_color.
                        if (value == 0)
                        {
                            value = (int)IMAGE_num.show0;
                        }
                        else if (value > 0 && value <= 4)
                        {
                            value = (int)IMAGE_num.show1;
                        }
                        else if (value > 4 && value <= 8)
                        {
                            value = (int)IMAGE_num.show2;
                        }
                        else if (value > 8 && value <= 12)
                        {
                            value = (int)IMAGE_num.show3;
                        }
                        else if (value > 12 && value <= MAX_KEY_NUM)
                        {
                            value = (int)IMAGE_num.show4;
                        }
                        else if (value > MAX_KEY_NUM)
                        {
                            value = (int)IMAGE_num.show5;
                        }
                        item.Background = Statistics_color(value);
                    }
                    

                }
                
                
            }
            else
            {

                // Load_Action_UI must run before Show_Action_UI because it sets
                // KeyInfo_CurrentIndex. A key without a Tag is shown with an empty name.
                Hidden_Action_UI();
                if (item.IsChecked == true)
                {
                    Load_Action_UI(item.Name);
                    if (item.Tag==null)
                    {
                        Show_Action_UI("");
                    }
                    else
                    {
                        Show_Action_UI(item.Tag.ToString());
                    }
                   
                }
            }
        
        }

        /// <summary>
        /// Clears every mouse and keyboard selection and empties the action panel.
        /// KeyInfo_CurrentIndex is set to -1 so later calls to Show_Action_UI, Update_ExpressKey_UI
        /// and Update_ExpressText_UI return early.
        /// </summary>
        private void Cancel_KB_Mouse_UI()
        {
            CB_MouseMouse_Left.IsChecked = false;
            CB_MouseMouse_Right.IsChecked = false;
            CB_MouseMouse_Mid.IsChecked = false;
            CB_MouseMouse_Backward.IsChecked = false;
            CB_MouseMouse_Foward.IsChecked = false;
            foreach (CheckBox check in canvas_kb.Children)
            {
                if (check.IsChecked == true)
                {
                    check.IsChecked = false;
                }
            }
            Hidden_Action_UI();
            KeyInfo_CurrentIndex = -1;



        }

        /// <summary>
        /// Keeps the four action check boxes mutually exclusive, then passes the chosen action to
        /// Update_Keyinfo. Unchecking the clicked box leaves all four unchecked. The tip label and
        /// box show only while an action is chosen.
        /// </summary>
        private void CB_Action_group_Click(object sender, RoutedEventArgs e)
        {
            CheckBox item = (CheckBox)sender;
            if (item.Name != CB_Express.Name)
            {
                CB_Express.IsChecked = false;
            }
            if (item.Name != CB_ExpressText.Name)
            {
                CB_ExpressText.IsChecked = false;
            }
            if (item.Name != CB_Launch.Name)
            {
                CB_Launch.IsChecked = false;
            }
            if (item.Name != CB_DisableKey.Name)
            {
                CB_DisableKey.IsChecked = false;
            }
            T_Tooltip.Visibility = grid_TB_tooltip.Visibility = item.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
            Update_Keyinfo();


        }


        /// <summary>
        /// Does nothing unless a key is selected. Otherwise it enables the action buttons and shows
        /// the name and the stored tip of the current entry.
        /// </summary>
        private void Show_Action_UI(string KeyName)
        {
            if (KeyInfo_CurrentIndex==-1)
            {
                return;
            }
            SP_ActionBTN.IsEnabled = true;
            SP_name_tips.Visibility = Visibility.Visible;
            T_KeyName.Text = KeyName;
            TB_Tooltip.Text = myKeyInfo[KeyInfo_CurrentIndex].Tip;
            


        }

        /// <summary>
        /// Resets every action control to empty. Update_LaunchAPP_Icon(null) also unchecks
        /// CB_Launch and clears the icon and path. KeyInfo_CurrentIndex is not changed here.
        /// </summary>
        private void Hidden_Action_UI()
        {
            SP_ActionBTN.IsEnabled = false;
            SP_name_tips.Visibility = Visibility.Hidden;
            CB_Express.IsChecked = false;
            CB_ExpressText.IsChecked = false;
            CB_Launch.IsChecked = false;
            CB_DisableKey.IsChecked = false;
            TB_Tooltip.Text = "";
            Update_LaunchAPP_Icon(null);
            list_KeyGroups.Clear();
            listBox_ExpressKey.Items.Clear();
            BTN_Restore_expresss.Visibility = Visibility.Hidden;
            T_ExpressText_send.Text = "";
            T_ExpressText_start.Text = "";
            TB_ExpressText_content.Text = "";

        }

        /// <summary>
        /// Finds the myKeyInfo entry whose CheckBoxName matches the clicked box. If none matches,
        /// it returns and keeps the previous index. Otherwise it ticks the check box for the stored
        /// action type and fills that action's controls. An entry with none of the four action
        /// types hides the tooltip label and box.
        /// </summary>
        private void Load_Action_UI(string CheckBoxName)
        {
            int index = myKeyInfo.FindIndex(key => key.CheckBoxName.Equals(CheckBoxName));
            if (index == -1)
            {
                return;
            }
            KeyInfo_CurrentIndex = index;
            T_Tooltip.Visibility = grid_TB_tooltip.Visibility = Visibility.Visible;

            if (myKeyInfo[KeyInfo_CurrentIndex].ActionType == KeyGlobal.KeyActionType.keypress)
            {
                CB_Express.IsChecked = true;
                Update_ExpressKey_UI();
            }
            else if (myKeyInfo[KeyInfo_CurrentIndex].ActionType == KeyGlobal.KeyActionType.launch)
            {
                CB_Launch.IsChecked = true;
                Update_LaunchAPP_Icon(myKeyInfo[KeyInfo_CurrentIndex].AppPath);
            }
            else if (myKeyInfo[KeyInfo_CurrentIndex].ActionType == KeyGlobal.KeyActionType.text)
            {
                CB_ExpressText.IsChecked = true;
                Update_ExpressText_UI();
            }
            else if (myKeyInfo[KeyInfo_CurrentIndex].ActionType == KeyGlobal.KeyActionType.disable)
            {
                CB_DisableKey.IsChecked = true;
            }
            else
            {
                CB_Launch.IsChecked = false;
                CB_Express.IsChecked = false;
                CB_ExpressText.IsChecked = false;
                CB_DisableKey.IsChecked = false;
                T_Tooltip.Visibility = Visibility.Hidden;
                grid_TB_tooltip.Visibility = Visibility.Hidden;
            }



        }

#endregion

#region 共用UI功能


#region 與myKeyInfo 攸關 

        /// <summary>
        /// Every key release in the tooltip box hands the current panel state to Update_Keyinfo, so
        /// the tip is stored as it is typed.
        /// </summary>
        private void TB_Tooltip_KeyUp(object sender, KeyEventArgs e)
        {
            Update_Keyinfo();
        }
        /// <summary>
        /// Marks the current key with its action. A mouse button gets the numeric action type as
        /// text in its Tag. A keyboard key gets a coloured border from ActionType_color.
        /// KeyInfo_CurrentIndex must be valid when this runs.
        /// </summary>
        private void Update_Key_Action_icon()
        {

            if (RBTN_MacroMouse.IsChecked == true)
            {
                foreach (CheckBox item in grid_mouse_BTN.Children)
                {
                    if (item.Name == myKeyInfo[KeyInfo_CurrentIndex].CheckBoxName)
                    {
                        item.Tag = ((int)myKeyInfo[KeyInfo_CurrentIndex].ActionType).ToString();
                    }
                }

            }
            else if (RBTN_MacroKB.IsChecked == true)
            {
                foreach (CheckBox item in canvas_kb.Children)
                {
                    if (item.Name == myKeyInfo[KeyInfo_CurrentIndex].CheckBoxName)
                    {
                        item.BorderBrush = ActionType_color(myKeyInfo[KeyInfo_CurrentIndex].ActionType);
                    }
                }

            }

        }

        /// <summary>
        /// Maps each action type to a fixed opaque colour. Any other type gives a fully transparent
        /// brush (alpha 0), so the border disappears.
        /// </summary>
        private System.Windows.Media.Brush ActionType_color(KeyGlobal.KeyActionType ActionType)
        {
            byte r = 0;
            byte g = 0;
            byte b = 0;
            if (ActionType == KeyGlobal.KeyActionType.keypress)
            {
                r = 88;
                g = 200;
                b = 2;
            }
            else if (ActionType == KeyGlobal.KeyActionType.launch)
            {
                r = 255;
                g = 59;
                b = 60;
            }
            else if (ActionType == KeyGlobal.KeyActionType.text)
            {
                r = 30;
                g = 140;
                b = 255;
            }
            else if (ActionType == KeyGlobal.KeyActionType.disable)
            {
                r = 73;
                g = 71;
                b = 92;
            }
            else
            {
                return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0, r, g, b));
            }


            return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, r, g, b));

        }




#endregion

#region 瀏覽


        /// <summary>
        /// After a file is chosen, the icon and path are updated before Update_Keyinfo is called.
        /// The bool result of Update_LaunchAPP_Icon is not checked here.
        /// </summary>
        private void BTN_launch_browse_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = "app";
            dialog.Filter = "EXE Files (*.exe)|*.exe";
            if (dialog.ShowDialog() == true)
            {
                Update_LaunchAPP_Icon(dialog.FileName);
                Update_Keyinfo();
            }
        }

        /// <summary>
        /// Null clears the launch choice and returns true. A path to an existing file shows its
        /// associated icon and the path, then returns true. A path that does not exist returns
        /// false and leaves the current icon and path on screen.
        /// </summary>
        private bool Update_LaunchAPP_Icon(string filename)
        {
            if (filename == null)
            {
                CB_Launch.IsChecked = false;
                image_AppIcon.Source = null;
                T_AppPath.Text = "";
                return true;

            }
            else
            {
                if (File.Exists(filename))
                {
                    System.Drawing.Icon Appicon = System.Drawing.Icon.ExtractAssociatedIcon(filename);
                    // Converts the GDI icon handle into a WPF image source of the icon's full size
                    // so it can be shown in image_AppIcon.
                    System.Windows.Media.ImageSource imageSource = Imaging.CreateBitmapSourceFromHIcon(Appicon.Handle, new Int32Rect(0, 0, Appicon.Width, Appicon.Height), BitmapSizeOptions.FromEmptyOptions());
                    Appicon.Dispose();
                    image_AppIcon.Source = imageSource;
                    T_AppPath.Text = filename;
                    return true;
                }
                return false;

            }
        }
        #endregion

#region restore
        /// <summary>
        /// Clears the launch target, then lets Update_Keyinfo store the cleared state.
        /// </summary>
        private void BTN_Restore_launch_Click(object sender, RoutedEventArgs e)
        {

            Update_LaunchAPP_Icon(null);
            Update_Keyinfo();
        }

        /// <summary>
        /// Unticks Disable and stores the result through Update_Keyinfo, so the key has no action
        /// checked.
        /// </summary>
        private void BTN_Restore_Disable_Click(object sender, RoutedEventArgs e)
        {
            CB_DisableKey.IsChecked = false;
            Update_Keyinfo();
        }

#endregion

#region  連按


        /// <summary>
        /// Toggles key-sequence recording and zeroes the key_sum and key_make_num counters on both
        /// start and stop. On stop the order matters: the recording is stored first, then the page
        /// is unlocked, and then the list is rebuilt from myKeyInfo.
        /// </summary>
        private void CB_ExpressKey_Start_Click(object sender, RoutedEventArgs e)
        {
            key_sum = 0;
            key_make_num = 0;
            if (CB_ExpressKey_Start.IsChecked==true)
            {
                Update_UI_ExpressKey_RecordStart();
            }
            else
            {
                Update_Keyinfo();
                Update_UI_ExpressKey_RecordStop();
                Update_ExpressKey_UI();
            }
        }

        /// <summary>
        /// Starts a fresh recording. The current key's MacroKey list and the displayed groups are
        /// cleared. BackUp_group is set to -1 so the first captured key always opens a new group.
        /// Delay recording is switched on, the rest of the page is locked, and myKB_Hook is
        /// enabled.
        /// </summary>
        private void Update_UI_ExpressKey_RecordStart()
        {
            BackUp_group = -1;
            listBox_ExpressKey.IsEnabled = false;
            list_KeyGroups.Clear();
            listBox_ExpressKey.Items.Clear();
            myKeyInfo[KeyInfo_CurrentIndex].MacroKey.Clear();
            SP_ActionBTN.IsEnabled = false;
            grid_TB_tooltip.IsEnabled = false;
            grid_mouse.IsEnabled = false;
            SL_FlexiKey_Mouse_status.IsEnabled = false;
            grid_Keyboard.IsEnabled = false;
            SL_FlexiKey_KB_status.IsEnabled = false;
            grid_profile_BTN.IsHitTestVisible = false;
            BTN_Restore_expresss.Visibility = Visibility.Hidden;
            CB_ExpressKey_EnableTime.IsChecked = true;
            myKB_Hook.Enable = true;
        }
        /// <summary>
        /// Undoes the locks set when recording starts and turns the keyboard hook off again.
        /// </summary>
        private void Update_UI_ExpressKey_RecordStop()
        {
            listBox_ExpressKey.IsEnabled = true;
            SP_ActionBTN.IsEnabled = true;
            grid_TB_tooltip.IsEnabled = true;
            grid_mouse.IsEnabled = true;
            SL_FlexiKey_Mouse_status.IsEnabled = true;
            grid_Keyboard.IsEnabled = true;
            SL_FlexiKey_KB_status.IsEnabled = true;
            grid_profile_BTN.IsHitTestVisible = true;
            myKB_Hook.Enable = false;

        }

        /// <summary>
        /// Deletes the whole recorded sequence of the current key, stores the empty result, and
        /// hides this restore button.
        /// </summary>
        private void BTN_Restore_expresss_Click(object sender, RoutedEventArgs e)
        {
            CB_Express.IsChecked = false;
            BackUp_group = -1;
            listBox_ExpressKey.IsEnabled = false;
            list_KeyGroups.Clear();
            listBox_ExpressKey.Items.Clear();
            myKeyInfo[KeyInfo_CurrentIndex].MacroKey.Clear();
            Update_Keyinfo();
            BTN_Restore_expresss.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Rebuilds the group list from MacroKey. Consecutive entries with the same KeysGroup share
        /// one UserControl_ExpressKey_groups. Group numbers must start at 0 and rise by one,
        /// because the new control is looked up with list_KeyGroups[BackUp_group]. For example,
        /// groups 0,0,1 give two controls, holding two keys and one key.
        /// </summary>
        private void Update_ExpressKey_UI()
        {
            list_KeyGroups.Clear();
            listBox_ExpressKey.Items.Clear();
            if (KeyInfo_CurrentIndex == -1)
            {
                return;
            }
            int key_count = myKeyInfo[KeyInfo_CurrentIndex].MacroKey.Count;
            // This local BackUp_group hides the field of the same name, so rebuilding does not
            // disturb the grouping used by live recording.
            int BackUp_group = -1;
            bool IsKeypressDelay = myKeyInfo[KeyInfo_CurrentIndex].IsKeypressDelay;
            CB_ExpressKey_EnableTime.IsChecked = IsKeypressDelay;
            if (key_count > 0)
            {

                BTN_Restore_expresss.Visibility = Visibility.Visible;
            }
            else
            {
                BTN_Restore_expresss.Visibility = Visibility.Hidden;
            }


            for (int n = 0; n < key_count; n++)
            {

                bool IsMake = true;
                if (myKeyInfo[KeyInfo_CurrentIndex].MacroKey[n].KeyMakeBreak == KeyGlobal.MakeBreak.KeyBreak)
                {
                    IsMake = false;
                }
                if (BackUp_group != myKeyInfo[KeyInfo_CurrentIndex].MacroKey[n].KeysGroup)
                {
                    UserControl_ExpressKey_groups key_groups = new UserControl_ExpressKey_groups();
                    key_groups.AddKey(myKeyInfo[KeyInfo_CurrentIndex].MacroKey[n].KeyDisplay, IsMake, myKeyInfo[KeyInfo_CurrentIndex].MacroKey[n].KeyDelay);
                    key_groups.BorderBrush = path_sw.Stroke;
                    key_groups.Enable_DelayTime(IsKeypressDelay);
                    BackUp_group = myKeyInfo[KeyInfo_CurrentIndex].MacroKey[n].KeysGroup;
                    list_KeyGroups.Add(key_groups);
                    listBox_ExpressKey.Items.Add(list_KeyGroups[BackUp_group]);
                    key_groups.BTN_Delete_KeyGroup.Click += new RoutedEventHandler(BTN_Delete_KeyGroup_Click);
                    key_groups.KeyDelayTimeChangeEvent += new UserControl_ExpressKey_groups.KeyDelayTimeHandler(Key_groups_KeyDelayTimeChangeEvent);
                }
                else
                {

                    list_KeyGroups[BackUp_group].AddKey(myKeyInfo[KeyInfo_CurrentIndex].MacroKey[n].KeyDisplay, IsMake, myKeyInfo[KeyInfo_CurrentIndex].MacroKey[n].KeyDelay);
                }

            }
        }

        /// <summary>
        /// Handles a delay change inside a group. The selected list row is taken as the group
        /// number. action true updates key-down (make) entries and false updates key-up (break)
        /// entries. Every entry in that group with the same display name gets the new delay.
        /// </summary>
        private void Key_groups_KeyDelayTimeChangeEvent(string KeyName, bool action, int delay_time)
        {
            int ListOfSelected = listBox_ExpressKey.SelectedIndex;
            int key_count = myKeyInfo[KeyInfo_CurrentIndex].MacroKey.Count;

            for (int n = 0; n < key_count; n++)
            {
                if (myKeyInfo[KeyInfo_CurrentIndex].MacroKey[n].KeysGroup == ListOfSelected && myKeyInfo[KeyInfo_CurrentIndex].MacroKey[n].KeyDisplay == KeyName)
                {

                    if (action)
                    {

                        if (myKeyInfo[KeyInfo_CurrentIndex].MacroKey[n].KeyMakeBreak == KeyGlobal.MakeBreak.KeyMake)
                        {

                            myKeyInfo[KeyInfo_CurrentIndex].MacroKey[n].KeyDelay = delay_time;
                        }
                    }
                    else if (myKeyInfo[KeyInfo_CurrentIndex].MacroKey[n].KeyMakeBreak == KeyGlobal.MakeBreak.KeyBreak)
                    {
                        myKeyInfo[KeyInfo_CurrentIndex].MacroKey[n].KeyDelay = delay_time;
                    }

                }
            }
            Update_Keyinfo();
        }



        /// <summary>
        /// Stores whether per-key delays are used, then rebuilds the list so each group shows or
        /// hides its delay fields.
        /// </summary>
        private void CB_ExpressKey_EnableTime_Click(object sender, RoutedEventArgs e)
        {

            if (CB_ExpressKey_EnableTime.IsChecked == true)
            {
                myKeyInfo[KeyInfo_CurrentIndex].IsKeypressDelay = true;
            }
            else
            {
                myKeyInfo[KeyInfo_CurrentIndex].IsKeypressDelay = false;
            }
            Update_Keyinfo();
            Update_ExpressKey_UI();
        }

        /// <summary>
        /// Deletes the selected group, then renumbers later groups so numbering stays contiguous.
        /// Walking backward after RemoveAt keeps the index on the next entry. For example, with
        /// groups 0,2,3,3 left after deleting 1: group 2 has diff 1 and becomes 1. Then the first 3
        /// has diff 2, which raises ListOfSelected to 2 and sets it to 2. The next 3 now has diff 1
        /// and also becomes 2.
        /// </summary>
        private void BTN_Delete_KeyGroup_Click(object sender, RoutedEventArgs e)
        {
            Console.WriteLine("Delete ");
            int ListOfSelected = listBox_ExpressKey.SelectedIndex;
            if (ListOfSelected == -1)
            {
                ListOfSelected = list_KeyGroups.FindIndex(g => (object)g.BTN_Delete_KeyGroup == sender);
                if (ListOfSelected == -1)
                {
                    return;
                }
            }
            int key_count;
            for (int n = 0; n < myKeyInfo[KeyInfo_CurrentIndex].MacroKey.Count; n++)
            {
                if (myKeyInfo[KeyInfo_CurrentIndex].MacroKey[n].KeysGroup == ListOfSelected)
                {
                    myKeyInfo[KeyInfo_CurrentIndex].MacroKey.RemoveAt(n);
                    n--;
                }
            }



            key_count = myKeyInfo[KeyInfo_CurrentIndex].MacroKey.Count;
            for (int n = 0; n < key_count; n++)
            {
                int diff = myKeyInfo[KeyInfo_CurrentIndex].MacroKey[n].KeysGroup - ListOfSelected;
                if (diff == 1)
                {
                    myKeyInfo[KeyInfo_CurrentIndex].MacroKey[n].KeysGroup = ListOfSelected;
                }
                else if (diff > 1)
                {
                    ListOfSelected++;
                    myKeyInfo[KeyInfo_CurrentIndex].MacroKey[n].KeysGroup = ListOfSelected;
                }

            }
            Update_Keyinfo();
            Update_ExpressKey_UI();
        }

        /// <summary>
        /// Only the selected group control stays enabled, so delay edits apply only to the group
        /// that the delay handler takes from SelectedIndex.
        /// </summary>
        private void listBox_ExpressKey_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            if (listBox_ExpressKey.SelectedIndex != -1)
            {
                int count = list_KeyGroups.Count;
                for (int n = 0; n < count; n++)
                {
                    list_KeyGroups[n].IsEnabled = false;
                }
                list_KeyGroups[listBox_ExpressKey.SelectedIndex].IsEnabled = true;
            }
        }
        #endregion
        
#region 連續打字


        /// <summary>
        /// Starts capturing the start key. The content and send areas and the rest of the page are
        /// locked, the old start key is cleared, and the keyboard hook is enabled. Unchecking the
        /// box does nothing here.
        /// </summary>
        private void CB_ExpressText_Start_Click(object sender, RoutedEventArgs e)
        {
            if (CB_ExpressText_Start.IsChecked == true)
            {
                grid_ExpressText_content.IsEnabled = false;
                grid_ExpressText_Send.IsEnabled = false;
                
                Update_UI_ExpressText_RecordStart();
                T_ExpressText_start.Text = "";
                myKeyInfo[KeyInfo_CurrentIndex].StartKey.Clear();
                myKB_Hook.Enable = true;
            }
            

        }



        /// <summary>
        /// Any typing in the text box locks the start and send areas and the rest of the page until
        /// the text is saved. Save is enabled only when the box is not empty.
        /// </summary>
        private void TB_ExpressText_content_KeyUp(object sender, KeyEventArgs e)
        {
            grid_ExpressText_Start.IsEnabled = false;
            grid_ExpressText_Send.IsEnabled = false;
            Update_UI_ExpressText_RecordStart();
            if (TB_ExpressText_content.Text != "")
            {
                BTN_SAVE_ExpressText.IsEnabled = true;
            }
            else
            {
                BTN_SAVE_ExpressText.IsEnabled = false;
            }
            
   
        }

        /// <summary>
        /// Stores the typed text in the current entry and unlocks the start and send areas.
        /// Check_ExpressText_status then decides whether the page can be unlocked.
        /// </summary>
        private void BTN_SAVE_ExpressText_Click(object sender, RoutedEventArgs e)
        {
            myKeyInfo[KeyInfo_CurrentIndex].TextContent = TB_ExpressText_content.Text;
            BTN_SAVE_ExpressText.IsEnabled = false;
            grid_ExpressText_Start.IsEnabled = true;
            grid_ExpressText_Send.IsEnabled = true;
            Check_ExpressText_status();
        }

        /// <summary>
        /// Like the start-key capture, but clears and records the send key while the start and
        /// content areas are locked.
        /// </summary>
        private void CB_ExpressText_Send_Click(object sender, RoutedEventArgs e)
        {
            if (CB_ExpressText_Send.IsChecked == true)
            {
                grid_ExpressText_Start.IsEnabled = false;
                grid_ExpressText_content.IsEnabled = false;
                Update_UI_ExpressText_RecordStart();
                T_ExpressText_send.Text = "";
                myKeyInfo[KeyInfo_CurrentIndex].SendKey.Clear();
                myKB_Hook.Enable = true;
            }
            
        }

        /// <summary>
        /// Locks everything outside the text section and leaves the three text areas as they are.
        /// </summary>
        private void Update_UI_ExpressText_RecordStart()
        {

            SP_ActionBTN.IsEnabled = false;
            grid_TB_tooltip.IsEnabled = false;
            grid_mouse.IsEnabled = false;
            SL_FlexiKey_Mouse_status.IsEnabled = false;
            grid_Keyboard.IsEnabled = false;
            SL_FlexiKey_KB_status.IsEnabled = false;
            grid_profile_BTN.IsHitTestVisible = false;
        }
        /// <summary>
        /// Unlocks all three text areas and the rest of the page, disables Save, and turns the hook
        /// off.
        /// </summary>
        private void Update_UI_ExpressText_RecordStop()
        {
            grid_ExpressText_Start.IsEnabled = true;
            grid_ExpressText_Send.IsEnabled = true;
            grid_ExpressText_content.IsEnabled = true;
            BTN_SAVE_ExpressText.IsEnabled = false;
            SP_ActionBTN.IsEnabled = true;
            grid_TB_tooltip.IsEnabled = true;
            grid_mouse.IsEnabled = true;
            SL_FlexiKey_Mouse_status.IsEnabled = true;
            grid_Keyboard.IsEnabled = true;
            SL_FlexiKey_KB_status.IsEnabled = true;
            grid_profile_BTN.IsHitTestVisible = true;
            myKB_Hook.Enable = false;
        }

        /// <summary>
        /// The entry is stored only when the start key, send key and text are all present.
        /// Otherwise the stop-then-start pair leaves the three text areas enabled while the rest of
        /// the page stays locked until all three are filled.
        /// </summary>
        private void Check_ExpressText_status()
        {
            if (T_ExpressText_start.Text != "" && T_ExpressText_send.Text != "" && TB_ExpressText_content.Text != "")
            {
                Update_UI_ExpressText_RecordStop();
                Update_Keyinfo();
            }
            else
            {
                Update_UI_ExpressText_RecordStop();
                Update_UI_ExpressText_RecordStart();
            }
        }


        /// <summary>
        /// Clears the start key, send key and text from both the screen and the current entry,
        /// unlocks the page, and stores the empty result.
        /// </summary>
        private void BTN_Restore_express_text_Click(object sender, RoutedEventArgs e)
        {
            T_ExpressText_send.Text = "";
            T_ExpressText_start.Text = "";
            TB_ExpressText_content.Text = "";
            myKeyInfo[KeyInfo_CurrentIndex].StartKey.Clear();
            myKeyInfo[KeyInfo_CurrentIndex].SendKey.Clear();
            myKeyInfo[KeyInfo_CurrentIndex].TextContent = "";
            Update_UI_ExpressText_RecordStop();
            Update_Keyinfo();

        }


        /// <summary>
        /// Fields are cleared before the index check, so they end up empty when no key is selected.
        /// </summary>
        private void Update_ExpressText_UI()
        {
            T_ExpressText_send.Text = "";
            T_ExpressText_start.Text = "";
            TB_ExpressText_content.Text = "";
            if (KeyInfo_CurrentIndex == -1)
            {
                return;
            }
            T_ExpressText_send.Text = CombineMacroKey(myKeyInfo[KeyInfo_CurrentIndex].SendKey);
            T_ExpressText_start.Text = CombineMacroKey(myKeyInfo[KeyInfo_CurrentIndex].StartKey);
            TB_ExpressText_content.Text = myKeyInfo[KeyInfo_CurrentIndex].TextContent;

        }

        /// <summary>
        /// Joins the display names of key-down entries only, with no separator; key-up entries are
        /// skipped. For example, Ctrl down, A down, A up, Ctrl up gives "Ctrl" + "A". A null or
        /// empty list gives "".
        /// </summary>
        private string CombineMacroKey(List<MacrokeyContent> mc)
        {
            if (mc == null || mc.Count == 0)
            {
                return "";
            }
            string combine = "";
            foreach(MacrokeyContent item in mc)
            {
                if(item.KeyMakeBreak == KeyGlobal.MakeBreak.KeyMake)
                {
                    if (combine=="")
                    {
                        combine = item.KeyDisplay;
                    }
                    else
                    {
                        combine = combine+ item.KeyDisplay;
                    }
                }
                
            }
            return combine;
        }

        #endregion

        /// <summary>
        /// Handles each key captured by myKB_Hook. The event data is cast with as, so data of
        /// another type gives a null key here. The list view is updated only when
        /// Add_KeyList_To_KeyInfo returns true and the key-sequence action is checked.
        /// </summary>
        private void MyKB_Hook_KeyPress(object sender, EventArgs e)
        {
            
            Test1.KeyboardEventArgs key = e as Test1.KeyboardEventArgs;
            if (Add_KeyList_To_KeyInfo(key.KeyValue, key.Status,key.DelayTime))
            {
                if (CB_Express.IsChecked == true)
                {
                    // The entry just added is taken as the last one in MacroKey. It opens a new
                    // group control when its group differs from the field BackUp_group, and
                    // otherwise joins the group control shown last.
                    int index = myKeyInfo[KeyInfo_CurrentIndex].MacroKey.Count-1;
                    bool IsMake=true;
                    if (myKeyInfo[KeyInfo_CurrentIndex].MacroKey[index].KeyMakeBreak == KeyGlobal.MakeBreak.KeyBreak)
                    {
                        IsMake = false;
                    }
                    if (BackUp_group != myKeyInfo[KeyInfo_CurrentIndex].MacroKey[index].KeysGroup)
                    {
                        // Controls made during recording are not given Enable_DelayTime. The list
                        // gets that setting when Update_ExpressKey_UI rebuilds it after recording
                        // stops.
                        UserControl_ExpressKey_groups key_groups = new UserControl_ExpressKey_groups();
                        key_groups.AddKey(myKeyInfo[KeyInfo_CurrentIndex].MacroKey[index].KeyDisplay, IsMake, myKeyInfo[KeyInfo_CurrentIndex].MacroKey[index].KeyDelay);
                        key_groups.BorderBrush = path_sw.Stroke;
                        BackUp_group = myKeyInfo[KeyInfo_CurrentIndex].MacroKey[index].KeysGroup;
                        list_KeyGroups.Add(key_groups);
                        listBox_ExpressKey.Items.Add(list_KeyGroups[BackUp_group]);

                        key_groups.BTN_Delete_KeyGroup.Click += new RoutedEventHandler(BTN_Delete_KeyGroup_Click);
                        key_groups.KeyDelayTimeChangeEvent += new UserControl_ExpressKey_groups.KeyDelayTimeHandler(Key_groups_KeyDelayTimeChangeEvent);
                    }
                    else
                    {

                        list_KeyGroups[BackUp_group].AddKey(myKeyInfo[KeyInfo_CurrentIndex].MacroKey[index].KeyDisplay, IsMake, myKeyInfo[KeyInfo_CurrentIndex].MacroKey[index].KeyDelay);

                    }
                }
            }
        }
    }


#endregion
}
