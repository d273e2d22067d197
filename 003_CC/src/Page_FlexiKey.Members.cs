/*
 * The rest of Page_FlexiKey: the fields and Windows functions the other pieces use, the board ID
 * read from PCI, and InitializeComponent, which loads Page_FlexiKey.xaml (markup without
 * x:Class, so the page's own fields in Page_FlexiKey.Controls.cs are not generated a second time;
 * ConnectLayout finds the elements by name).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using CC.FlexiKey;

namespace CC
{
    public partial class Page_FlexiKey
    {
        /// <summary>Colour levels of the statistics view (see Statistics_color).</summary>
        enum IMAGE_num { show0, show1, show2, show3, show4, show5 }

        /// <summary>At most this many keys go down in one express key (32 events in all).</summary>
        const int MAX_KEY_NUM = 16;

        Set2Driver setkb;
        Test1.Class1 myKB_Hook;
        EventLog outlog;
        List<ProfileInfo> _profileInfo = new List<ProfileInfo>();
        /// <summary>Index of the profile being edited.</summary>
        int iNowIndex = 0;
        bool InitOK = false;
        bool isCustomOKClick = false;
        bool isStatisticsEnabled = false;
        int key_sum = 0;
        int key_make_num = 0;
        int sta_sec = 0;
        int sta_time_m = 0;
        int sta_time_h = 0;
        int GarneliaID = 0;
        int CustomId = 0;
        bool Is14Inch = false;
        bool IsNumPad3Col = false;
        bool _contentLoaded;

        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        [DllImport("user32")]
        static extern IntPtr GetOpenClipboardWindow();

        [DllImport("user32")]
        static extern int GetWindowText(int hWnd, StringBuilder text, int count);

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("/CC;component/src/page_flexikey.xaml", UriKind.Relative));
        }

        /// <summary>
        /// The board ID from the subsystem ID of the first PCI device (the host bridge),
        /// SUBSYS_&lt;board&gt;&lt;vendor&gt;; 0 when none is found.
        /// </summary>
        int GetProductID_PCI()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT PNPDeviceID FROM Win32_PnPEntity WHERE PNPDeviceID LIKE 'PCI%'"))
                {
                    foreach (ManagementObject device in searcher.Get())
                    {
                        Match m = Regex.Match(device["PNPDeviceID"].ToString(), "SUBSYS_([0-9A-Fa-f]{4})");
                        if (m.Success)
                            return Convert.ToInt32(m.Groups[1].Value, 16);
                    }
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }
    }
}
