/*
 * Drives a programmable-key settings page. Init builds the key table, keyboard hook, one-second
 * statistics timer and profile file, reads product ID, panel size and custom ID from firmware,
 * loads labels and starts listening to an event log. Open_UI reads the keyboard and mouse enable
 * bytes from firmware and pushes them to two sliders. Close_UI hides the page and, once Init has
 * finished, stops the hook and statistics. Event-log entries with one marker re-read those bytes
 * on a background thread and refresh the sliders on the UI thread, and entries with another marker
 * reload all labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using CC.FlexiKey;
using CC.UControl;
using Microsoft.Win32;
using Test1;
using Set2Driver = CC.FlexiKey.Set2Driver;

namespace CC
{
    /// <summary>
    /// Page_FlexiKey.xaml 的交互逻辑
    /// </summary>
    public partial class Page_FlexiKey : System.Windows.Controls.UserControl
    {
        List<KeyInfo> myKeyInfo = new List<KeyInfo>();
        List<UControl.UserControl_ExpressKey_groups> list_KeyGroups = new List<UserControl_ExpressKey_groups>();

        /// <summary>
        /// Both indexes start at -1, meaning nothing is picked yet.
        /// </summary>
        int KeyInfo_CurrentIndex = -1;
        int BackUp_group = -1;
        /// <summary>
        /// Holds a bare file name until Init puts the C:\ComboKey folder in front of it.
        /// </summary>
        string xmlFileName = "profile.xml";
        string _strProfile = "Profile";
        string _strProfileLimitNotice = "The maximum number of profile is 12.";
        string _strComboKeys = "Flexikey®";
        string lang_LastOneProfile = "Last one profile";
        public int NV40ME_MB = 0x4018;
        /// <summary>
        /// Both statuses stay -1 until UpdateFlexikeyStatus reads firmware; updateKeyboard_Mouse
        /// shows -1 as off, like any value other than 1.
        /// </summary>
        int KeyboardStatus = -1;
        int MouseStatus = -1;

        string profile_ImagePath = "";

        /// <summary>
        /// Fires once a second; Init attaches Statistics_timer_Tick to it.
        /// </summary>
        DispatcherTimer statistics_timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };

        private List<KbStaClass> sta = new List<KbStaClass>();

        public Page_FlexiKey()
        {
            InitializeComponent();
        }

        public void Open_UI()
        {
            main.Visibility = System.Windows.Visibility.Visible;
            // Firmware is read first so that updateKeyboard_Mouse pushes fresh values, not stale
            // ones, to the sliders.
            UpdateFlexikeyStatus();
            updateKeyboard_Mouse();
            UpdateUI_KB_Mouse_Status();
            Global.FlexikeyInitialFlag = false;
        }

        public void Close_UI()
        {
            main.Visibility = System.Windows.Visibility.Hidden;

            GC.Collect();
            GC.WaitForPendingFinalizers();
            // Hook and statistics exist only after Init finished, so closing before Init skips
            // stopping them.
            if (InitOK)
            {
                Stop_HookFunction();
                Start_Statistics_Function(false);
            }

            // Calls the restore-statistics handler directly with null sender and args.
            BTN_Restore_statistics_Click(null, null);
        }




        /// <summary>
        /// Reads two bytes from the firmware settings buffer and returns them as a 16-bit ID, or 0
        /// if the read throws.
        /// </summary>
        int GetProductIDFromInsydeBuffer()
        {
            int OemIndex = 0x00;
            int Reg_Index = 0x00;
            int len = 0x02;
            int ProductID = 0x00;
            try
            {
                byte[] tmp = DCHU.ReadAppSettings(OemIndex, Reg_Index, len);
                // little to big endien
                byte tmp_byte = tmp[0];
                tmp[0] = tmp[1];
                tmp[1] = tmp_byte;

                // byte array to int
                ProductID = BitConverter.ToInt16(tmp, 0);
            }
            catch
            {
                // After the message ProductID is still 0, which makes Init fall back to
                // GetProductID_PCI.
                MessageBox.Show("Error");
            }

            return ProductID;

        }


        public void Init()
        {

            // CreateSubKey opens the key or creates it if absent, so the path exists in the
            // current user hive afterwards.
            RegistryKey tmp_Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Set2Driver.Path);
            if (tmp_Key != null) tmp_Key.Close();

            myKeyInfo = Init_KeyInfo(myKeyInfo, KeyGlobal.DeviceType.none);
            setkb = new Set2Driver();
            myKB_Hook = new Test1.Class1();

            KeyGlobal.hookKeysTable = new HookKeysTable();

            // Key presses from the hook go to MyKB_Hook_KeyPress from here on.
            myKB_Hook.KeyPress += MyKB_Hook_KeyPress;

            statistics_timer.Tick += Statistics_timer_Tick;

            // 產生檔案路徑
            string dirPath = @"C:\ComboKey";
            if (!System.IO.Directory.Exists(dirPath))
            {
                System.IO.Directory.CreateDirectory(dirPath);
            }
            // Running Init a second time would put the folder in front twice.
            xmlFileName = dirPath + "\\" + xmlFileName;


            _profileInfo = new List<ProfileInfo>();
            // If the profile file does not load, one new profile is added and both the keyboard
            // and mouse filters are cleared and reset to disable.
            if (!LoadXml(xmlFileName))
            {
                AddProfile();
                setkb.SetKbCleanFilter();
                setkb.SetKbDisableFilter();
                setkb.SetMouseCleanFilter();
                setkb.SetMouseDisableFilter();
            }
            else
            {
                // FindIndex returns -1 when no loaded profile is marked selected.
                iNowIndex = _profileInfo.FindIndex(_data => _data.IsSelected.Equals(true));
                Update_Profile_List();
            }

            InitOK = true;

            GarneliaID = GetProductIDFromInsydeBuffer();

            // Zero means the firmware read failed or gave no ID, so the PCI source is tried next.
            if (GarneliaID == 0)
                GarneliaID = GetProductID_PCI();

            GetCustomIdAndIsNumPad3Col();
            GetPanelSize();
            LoadMultiLang();
            LoadKeyboardMultiLang();
            InitialEventLog();
        }

        /// <summary>
        /// Works out the diagonal from two 12-bit sizes in the firmware reply and sets Is14Inch
        /// when it is under 15 inches.
        /// </summary>
        private void GetPanelSize()
        {
            byte[] Buffer = new byte[256];
            byte[] OutBuffer = new byte[256];
            int xmm = 0;
            int ymm = 0;
            // This default is kept when either size reads 0, so Is14Inch stays unset.
            double size = 15.5;


            Buffer[0] = 0x0c;
            DCHU.SetWMIPackageEx(0x04, Buffer, ref OutBuffer);


            // The high nibble of byte 68 gives bits 8 to 11 of x, and the low nibble gives those
            // bits of y. With bytes 66=0x58, 67=0xC2 and 68=0x10: x = 256+88 = 344 and y = 194.
            xmm = ((OutBuffer[68] & 0xf0) << 4) + OutBuffer[66];
            ymm = ((OutBuffer[68] & 0x0f) << 8) + OutBuffer[67];

            if (xmm != 0 && ymm != 0)
                size = Math.Sqrt(Math.Pow(xmm, 2) + Math.Pow(ymm, 2)) / 25.4;

            if (size < (15))
                Is14Inch = true;
        }

        private void GetCustomIdAndIsNumPad3Col()
        {
            byte[] Buffer = new byte[256];
            // The reply replaces the 256-byte array made on the line above.
            Buffer = DCHU.GetWMIPackage(Global.KB.OEM_CMD);
            CustomId = Buffer[2];

            // Any nonzero value in byte 14 counts as true.
            if (Buffer[14] == 0)
                IsNumPad3Col = false;
            else
                IsNumPad3Col = true;
        }

        private void InitialEventLog()
        {
            outlog = new EventLog();
            try

            {
                outlog.Source = "PowerBIOSServer_Out";
                outlog.Log = "OutLog";
            }
            catch (Exception ex)
            {
                // If setting Source or Log fails, the error text is written through the same
                // EventLog object.
                outlog.WriteEntry(ex.Message);
            }

            this.outlog.EntryWritten += new EntryWrittenEventHandler(outlog_EntryWritten);
            // EntryWritten events are raised only once this flag is set.
            outlog.EnableRaisingEvents = true;
            //<-------log start for first event------------>
            outlog.WriteEntry("Flexikey, start to receive event log.");
        }

        // EventLogger, detect event from DTT.
        private void outlog_EntryWritten(object sender, EntryWrittenEventArgs e)
        {

            // The firmware read runs off the UI thread, and the slider update follows in
            // RunWorkerCompleted.
            BackgroundWorker bw = new BackgroundWorker();

            // define the event handlers.
            bw.DoWork += new DoWorkEventHandler(
                delegate (object s, DoWorkEventArgs dkargs)
                {
                    // Only this marker needs firmware re-read; every other entry skips the read.
                    if (e.Entry.Message.Contains("clevofnkey^205"))
                        UpdateFlexikeyStatus();
                });

            // The background process is complete. We need to inspect
            // our response to see if an error occurred, a cancel was
            // requested or if we completed successfully.
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
            delegate (object s, RunWorkerCompletedEventArgs args)
            {
                // This handler comes from a non-UI thread, so control updates must be sent to the
                // page's Dispatcher.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The status fields were refreshed in DoWork, so here they are only copied to
                    // the sliders.
                    if (e.Entry.Message.Contains("clevofnkey^205"))
                    {
                        updateKeyboard_Mouse();
                    }
                    else if (e.Entry.Message.Contains("clevofnkey^102"))
                    {
                        LoadMultiLang();
                        LoadKeyboardMultiLang();
                    }

                    // Repaint runs for every entry, even when neither marker matches.
                    InvalidateVisual();
                }));
            });

            // Start the asynchronous operation.
            bw.RunWorkerAsync();

        }


        private void UpdateFlexikeyStatus()
        {
            byte[] tmp_byteArray = new byte[4];
            // A single byte is read into element 0. Elements 1 to 3 stay zero, so the Int32 equals
            // that byte: 1 gives 1.
            DCHU.ReadAppSettings(1, 8, 1, ref tmp_byteArray[0]);
            KeyboardStatus = BitConverter.ToInt32(tmp_byteArray, 0);

            // The same array is reused; only byte 0 is overwritten.
            DCHU.ReadAppSettings(1, 9, 1, ref tmp_byteArray[0]);
            MouseStatus = BitConverter.ToInt32(tmp_byteArray, 0);
            Debug.WriteLine("*** Keyboard / Mouse Status from Insyde buffer. *** ");
            Debug.WriteLine("keyboard Status : " + KeyboardStatus);
            Debug.WriteLine("Mouse ---- Status :" + MouseStatus);
            Debug.WriteLine("******************************************** ");

        }

        private void updateKeyboard_Mouse()
        {
            if (KeyboardStatus == 1)
                SL_FlexiKey_KB_status.Value = 1;
            else
                SL_FlexiKey_KB_status.Value = 0;

            if (MouseStatus == 1)
                SL_FlexiKey_Mouse_status.Value = 1;
            else
                SL_FlexiKey_Mouse_status.Value = 0;
        }

        private void SetKeyboardStatus(int value)
        {
            byte[] tmp_byteArray = new byte[4];
            // GetBytes gives four little-endian bytes and the write uses length 1, so only the low
            // byte of value reaches firmware.
            tmp_byteArray = BitConverter.GetBytes(value);
            DCHU.WriteAppSettings(1, 8, 1, ref tmp_byteArray[0]);
        }

        private void SetMouseStatus(int value)
        {
            byte[] tmp_byteArray = new byte[4];
            tmp_byteArray = BitConverter.GetBytes(value);
            DCHU.WriteAppSettings(1, 9, 1, ref tmp_byteArray[0]);
        }

        private void LoadMultiLang()
        {
            T_FnBackspace.Text = TranslationLanguage("_FnBackspace");
            RBTN_MacroKB.Content = TranslationLanguage("_MacroKeyboard");
            RBTN_statistics.Content = TranslationLanguage("_Statistics");
            RBTN_MacroMouse.Content = TranslationLanguage("_MacroMouse");

            T_Name.Text = TranslationLanguage("_Name");
            T_Tooltip.Text = TranslationLanguage("_ToolTips");

            CB_Express.Content = TranslationLanguage("_ExpressKey");
            CB_Launch.Content = TranslationLanguage("_LaunchAPP");
            CB_ExpressText.Content = TranslationLanguage("_ExpressText");
            CB_DisableKey.Content = TranslationLanguage("_DISABLE");

            // These copy text already translated above, so they must come after the lines that set
            // their sources.
            CB_Express1.Content = CB_Express.Content;
            CB_ExpressText1.Content = CB_ExpressText.Content;
            CB_Statistics_DisableKey.Content = CB_DisableKey.Content;

            RBTN_MouseStatus_disable.Content = CB_DisableKey.Content;
            RBTN_MouseStatus_Enable.Content = TranslationLanguage("_Enable");

            RBTN_KBStatus_disable.Content = RBTN_MouseStatus_disable.Content;
            RBTN_KBStatus_Enable.Content = RBTN_MouseStatus_Enable.Content;

            //***** Express Key ******
            CB_ExpressKey_Start.Content = TranslationLanguage("_Record");

            T_KeyName1.Text = TranslationLanguage("_Name");
            T_KeyAction.Text = TranslationLanguage("_Action");
            T_KeyDelayTime.Text = TranslationLanguage("_DelayTime") + " (mS)";

            CB_ExpressKey_EnableTime.Content = TranslationLanguage("_EnableDelayTime");
            BTN_Restore_expresss.Content = TranslationLanguage("_Restore");
            //*************************


            BTN_launch_browse.Content = TranslationLanguage("_Browse");
            BTN_Restore_launch.Content = BTN_Restore_expresss.Content;

            CB_ExpressText_Start.Content = CB_ExpressKey_Start.Content;
            T_startKey.Text = TranslationLanguage("_StartKey");
            T_TextContent.Text = TranslationLanguage("_TextContent");
            BTN_SAVE_ExpressText.Content = TranslationLanguage("_Save");

            T_SendKey.Text = TranslationLanguage("_SendKey");
            CB_ExpressText_Send.Content = CB_ExpressKey_Start.Content;
            BTN_Restore_express_text.Content = BTN_Restore_expresss.Content;

            BTN_Restore_Disable.Content = BTN_Restore_expresss.Content;

            T_QuickDisable.Text = TranslationLanguage("_QuickDisable");

            T_PressesTimes.Text = TranslationLanguage("_PressesTimes");
            BTN_SAVE_Statistics.Content = BTN_SAVE_ExpressText.Content;
            BTN_Restore_statistics.Content = BTN_Restore_expresss.Content;

            T_EditProfileInfo.Text = TranslationLanguage("_EditProfileInformation");
            BTN_ProfileCustom_OK.Content = TranslationLanguage("_OK");
            BTN_ProfileCustom_Cancel.Content = TranslationLanguage("_Cancel");


            // These two replace the English defaults held in the fields.
            lang_LastOneProfile = TranslationLanguage("_LastOneProfile");
            _strProfileLimitNotice = TranslationLanguage("_MsgMaxProfiles");

        }


        /// <summary>
        /// Matches on substrings of the lowercased culture name, in order, so order decides the
        /// result.
        /// </summary>
        private int GetLanguageFromSystem()
        {
            string systemName = System.Globalization.CultureInfo.CurrentCulture.Name.ToLower();

            // Any name containing "en" stops here: only exactly "en-us" returns 1, and "en-gb"
            // returns 2.
            if (systemName.Contains("en"))
            {
                if (systemName == "en-us")
                {
                    return 1;
                }
                else
                {
                    return 2;
                }

            }
            else if (systemName.Contains("es"))
            {
                return 2;

            }
            else if (systemName.Contains("de"))
            {
                return 2;

            }
            else if (systemName.Contains("it"))
            {
                return 2;

            }
            else if (systemName.Contains("ja-ep"))
            {
                //ja-ep
                systemName = "ja-ep";
                return 18;

            }
            else if (systemName.Contains("ja"))

            {
                //ja
                systemName = "ja";
                return 6;

            }
            else if (systemName.Contains("ko"))

            {
                //ko
                systemName = "ko";
                return 1;

            }
            else if (systemName.Contains("zh-cn"))

            {
                systemName = "zh-cn";
                return 1;

            }
            else if (systemName.Contains("zh-tw"))

            {
                //zh-tw
                systemName = "zh-tw";
                return 1;

            }
            else if (systemName.Contains("fr-fr") || systemName.Contains("zh-fr"))

            {
                //fr-fr
                systemName = "fr-fr";
                return 2;

            }
            else if (systemName.Contains("fr-ca") || systemName.Contains("zh-ca"))

            {
                //fr-ca
                systemName = "fr-ca";
                return 2;

            }
            else if (systemName.Contains("pt-br") || systemName.Contains("zh-br"))

            {
                //pt-br
                systemName = "pt-br";
                return 12;

            }
            else if (systemName.Contains("pt-pt") || systemName.Contains("zh-pt"))

            {
                //pt-pt
                systemName = "pt-pt";
                return 2;

            }
            else if (systemName.Contains("tr-tr") || systemName.Contains("zh-tr"))

            {
                //tr-tr
                systemName = "tr-tr";
                return 2;

            }
            else if (systemName.Contains("th-th") || systemName.Contains("zh-th"))

            {
                systemName = "th-th";
                return 1;

            }
            else if (systemName.Contains("vi-vn") || systemName.Contains("zh-vn"))

            {
                systemName = "vi-vn";
                return 1;

            }
            else if (systemName.Contains("ru"))

            {
                //ru
                systemName = "ru";
                return 2;

            }
            else
            {

                // Cultures matched by no test fall back to 1.
                systemName = "en-us";
                return 1;
            }
        }
    }
}
