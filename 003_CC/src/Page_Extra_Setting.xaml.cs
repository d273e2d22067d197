/*
 * Handles a WPF settings page through the shared Global object: a window skin colour, a phone
 * remote-access service, headphone mode and impedance, and a GPU mode switch. The host calls init
 * once. It hides sections that the support bits rule out and loads saved values, while the Init
 * flag holds back the GPU dialog. Open_UI and Close_UI then run each time the page is shown or
 * hidden. Choices are saved to Global.RW_REG properties or sent to a tray process through
 * Global.garnelia_msg. The remote-access service is a separate FASer21 process that this page
 * kills and restarts, and confirming a GPU change reboots the machine.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using CC.UControl;

namespace CC
{
    public partial class Page_extra_setting : UserControl
    {
        /// <summary>
        /// Imports the native Set_effect function from hp.dll, which takes and returns an int.
        /// </summary>
        [DllImport("hp.dll", EntryPoint = "Set_effect")]
        extern public static int Set_effect(int effect);
        /// <summary>
        /// Stays true until the end of init so that SL_GPUSwitch_ValueChanged returns early while
        /// saved values are loaded into the slider and radio buttons; otherwise the restart dialog
        /// would pop up on every page load.
        /// </summary>
        bool Init = true;
        /// <summary>
        /// English defaults that LoadMultiLang replaces with the translated strings.
        /// </summary>
        string Lang_Disconnected = "Disconnected";
        string Lang_Connected = "Connected";

        public Page_extra_setting()
        {
            InitializeComponent();
        }

        public void init()
        {
            string name = Environment.UserDomainName;
            // Shows Environment.UserDomainName as the laptop-side label in the remote-access
            // panel, opposite the phone name.
            T_NB_name.Text = name;

            #region GPU Switch
            if (!Global.support_bit.Switch_MSHybrid_DGPU)
            {
                grid_switch.Visibility = Visibility.Collapsed;
            }
            else
            {
                // The slider is limited to 0 or 1 in the XAML, so the saved status picks one of
                // the two radio buttons; 0 means MSHybrid and anything else means Discrete.
                SL_GPUSwitch.Value = Global.RW_REG.Get_GPUSwitchStatus();
                if (SL_GPUSwitch.Value == 0)
                {
                    RBTN_GPUSwitch_MSHybrid.IsChecked = true;
                }
                else
                {
                    RBTN_GPUSwitch_Discrete.IsChecked = true;
                }

                // The dialog handlers are attached only when the GPU switch is supported, because
                // only that section ever shows the dialog.
                UC_DialogBox.CancelEvent += UC_DialogBox_CancelEvent;
                UC_DialogBox.OKEvent += UC_DialogBox_OKEvent;
            }
            #endregion

            #region HP
            if (!Global.support_bit._3DHP)
            {
                // Removing the child, rather than collapsing it, lets the remaining SP_ESS block
                // move up in the stack panel.
                SP_Hpadphone.Children.Remove(SP_HP);
            }
            else
            {
                // The saved headphone mode is read only when the 3D headphone feature exists;
                // Update_HP_Status checks the matching radio button.
                Update_HP_Status(Global.RW_REG.HeadPhone);
            }

            if (!Global.support_bit.ESS)
            {
                SP_Hpadphone.Children.Remove(SP_ESS);
            }
            // The whole headphone frame is collapsed only when neither sub-section is left.
            if (!Global.support_bit._3DHP && !Global.support_bit.ESS)
            {
                grid_Headphone.Visibility = Visibility.Collapsed;
            }
            #endregion

            #region Flexi Access
            // Any return value other than 0 or 1 leaves grid_FA at its XAML default, which is
            // Visible.
            if (Global.RW_REG.Support_Page_SystemMonitor() == 0)
            {
                grid_FA.Visibility = Visibility.Collapsed;
            }
            else if (Global.RW_REG.Support_Page_SystemMonitor() == 1)
            {
                grid_FA.Visibility = Visibility.Visible;
            }
            #endregion

            Update_Skin_color();
            // Cleared before LoadMultiLang so that later slider changes made by the user open the
            // confirmation dialog.
            Init = false;
            LoadMultiLang();
        }

        void LoadMultiLang()
        {

            T_SkinColor.Text = Global.MultiLang.Translation("_ChangeSkinColor");

            T_HPI.Text = Global.MultiLang.Translation("_HeadphoneImpedance");
            T_HP.Text = Global.MultiLang.Translation("_Headphone");
            CB_HP_music.Content = Global.MultiLang.Translation("_MUSIC");
            CB_HP_game.Content = Global.MultiLang.Translation("_GAME");
            CB_HP_theater.Content = Global.MultiLang.Translation("_THEATER");
            CB_HP_direct.Content = Global.MultiLang.Translation("_DIRECT");

            t_GPUSwitch.Text = Global.MultiLang.Translation("_GPU Switch");
            RBTN_GPUSwitch_MSHybrid.Content = Global.MultiLang.Translation("_MSHybrid");
            RBTN_GPUSwitch_Discrete.Content = Global.MultiLang.Translation("_Discrete");

            T_IPAddress.Text = Global.MultiLang.Translation("_IPAddress");
            tb_port_txt.Text = Global.MultiLang.Translation("_Port");
            RB_FA_ON.Content = Global.MultiLang.Translation("_ON");
            RB_FA_OFF.Content = Global.MultiLang.Translation("_OFF");
            BTN_QRCode.Content = Global.MultiLang.Translation("_QRCode");

            // Loaded here for the remote-access connection labels.
            Lang_Disconnected = Global.MultiLang.Translation("_Disconnected");
            Lang_Connected = Global.MultiLang.Translation("_Connected");
        }

        public void Open_UI()
        {
            main.Visibility = Visibility.Visible;

            // Runs on every show and can collapse grid_FA even after init made it visible; the
            // early return then skips the status refresh.
            if (!Global.support_bit.OC_GPU)
            {
                grid_FA.Visibility = Visibility.Collapsed;
                return;
            }

            // Statuses 1, 2 and 3 all mean the service is on and refresh the IP, port and phone
            // name. Update_FA_IP sets the phone icon opacity from the client name, but the
            // assignment after it wins, so only status 2 leaves the icon fully opaque.
            if (Global.RW_REG.FlexiAccessStatus == 1)
            {
                Update_FA_IP();
                RB_FA_ON.IsChecked = true;
                Image_Page_ExtraSetting_ic_phone_png.Opacity = 0.2;
            }
            else if (Global.RW_REG.FlexiAccessStatus == 2)
            {
                Update_FA_IP();
                RB_FA_ON.IsChecked = true;
                Image_Page_ExtraSetting_ic_phone_png.Opacity = 1;
            }
            else if (Global.RW_REG.FlexiAccessStatus == 3)
            {
                Update_FA_IP();
                RB_FA_ON.IsChecked = true;
                Image_Page_ExtraSetting_ic_phone_png.Opacity = 0.2;
            }
            else
            {
                RB_FA_OFF.IsChecked = true;
                Image_Page_ExtraSetting_ic_phone_png.Opacity = 0.2;
            }
        }

        public void Close_UI()
        {
            main.Visibility = Visibility.Collapsed;
            // Forces a full collection and waits for finalizers each time the page is hidden.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Checks the button of the stored colour (window_Color). Checking any of these radio
        /// buttons raises RB_Skin_Color_Checked, so a match here also repaints the border and
        /// writes window_Color.
        /// </summary>
        public void Update_Skin_color()
        {
            switch (Global.RW_REG.window_Color)
            {
                case 0xFF0000:
                    RB_Skin_FF0000.IsChecked = true;
                    break;
                case 0xFF7200:
                    RB_Skin_FF7200.IsChecked = true; ;
                    break;
                case 0xFFEA00:
                    RB_Skin_FFEA00.IsChecked = true; ;
                    break;
                case 0xA2FF00:
                    RB_Skin_A2FF00.IsChecked = true; ;
                    break;
                case 0x3CFF00:
                    RB_Skin_3CFF00.IsChecked = true; ;
                    break;
                case 0x00FFE4:
                    RB_Skin_00FFE4.IsChecked = true; ;
                    break;
                case 0x0066FF:
                    RB_Skin_0066FF.IsChecked = true; ;
                    break;
                case 0xA200FF:
                    RB_Skin_A200FF.IsChecked = true; ;
                    break;
                case 0xFF00D2:
                    RB_Skin_FF00D2.IsChecked = true; ;
                    break;
                case 0xFF006C:
                    RB_Skin_FF006C.IsChecked = true; ;
                    break;
            }
        }

        /// <summary>
        /// Shared Checked handler for all ten skin buttons. They share one GroupName, so at most
        /// one is checked, and the first match in this fixed order wins; if none is checked, red is
        /// used.
        /// </summary>
        private void RB_Skin_Color_Checked(object sender, RoutedEventArgs e)
        {
            byte R = 0x00;
            byte G = 0x00;
            byte B = 0x00;
            int color_value = 0;

            if (RB_Skin_FF0000.IsChecked == true)
            {
                R = 0xFF;
                G = 0x00;
                B = 0x00;
            }
            else if (RB_Skin_FF7200.IsChecked == true)
            {
                R = 0xFF;
                G = 0x72;
                B = 0x00;
            }
            else if (RB_Skin_FFEA00.IsChecked == true)
            {
                R = 0xFF;
                G = 0xEA;
                B = 0x00;
            }
            else if (RB_Skin_A2FF00.IsChecked == true) 
            {
                R = 0xA2;
                G = 0xFF;
                B = 0x00;
            }
            else if (RB_Skin_3CFF00.IsChecked == true)
            {
                R = 0x3C;
                G = 0xFF;
                B = 0x00;
            }
            else if (RB_Skin_00FFE4.IsChecked == true)
            {
                R = 0x00;
                G = 0xFF;
                B = 0xE4;
            }
            else if (RB_Skin_0066FF.IsChecked == true)
            {
                R = 0x00;
                G = 0x66;
                B = 0xFF;
            }
            else if (RB_Skin_A200FF.IsChecked == true)
            {
                R = 0xA2;
                G = 0x00;
                B = 0xFF;
            }
            else if (RB_Skin_FF00D2.IsChecked == true)
            {
                R = 0xFF;
                G = 0x00;
                B = 0xD2;
            }
            else if (RB_Skin_FF006C.IsChecked == true)
            {
                R = 0xFF;
                G = 0x00;
                B = 0x6C;
            }
            else
            {
                R = 0xFF;
                G = 0x00;
                B = 0x00;
            }

            // The border is drawn fully opaque (alpha 0xFF) in the chosen colour.
            System.Windows.Media.Brush BorderSolidColorBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0xFF, R, G, B));
            userControl_Extra.BorderBrush = BorderSolidColorBrush;

            // Packs the colour as 0xRRGGBB. For orange, 0xFF<<16 is 0xFF0000, plus 0x72<<8 is
            // 0x7200, plus 0x00 gives 0xFF7200 (16740864).
            color_value += R << 16;
            color_value += G << 8;
            color_value += B << 0;

            Global.RW_REG.window_Color = color_value;
        }

        /// <summary>
        /// Repaints the border in the same fixed colour that the XAML sets as the default, without
        /// writing window_Color.
        /// </summary>
        public void FlexikeySetColor()
        {
            System.Windows.Media.Brush BorderSolidColorBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0xFF, 0xC4, 0x0C, 0x9C));
            userControl_Extra.BorderBrush = BorderSolidColorBrush;
        }

        private void BTN_FA_QR_close_Click(object sender, RoutedEventArgs e)
        {
            grid_FA_QR.Visibility = Visibility.Collapsed;
            // BTN_QRCode is turned off while the overlay is open, so only this close button turns
            // it back on.
            BTN_QRCode.IsEnabled = true;
        }

        private void QR_I_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Opens the store page through the shell; a failed launch is swallowed and the page
            // stays unchanged.
            try
            {
                Process.Start("https://itunes.apple.com/app/flexiaccess/id<APP_STORE_ID>?mt=8");
            }
            catch (Exception)
            {

            }
        }

        private void QR_A_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                Process.Start("https://play.google.com/store/apps/details?id=<PLAY_STORE_APP_ID>");
            }
            catch (Exception)
            {

            }
        }

        private void BTN_QRCode_Click(object sender, RoutedEventArgs e)
        {
            // Disabled so the overlay cannot be opened again while it is showing.
            BTN_QRCode.IsEnabled = false;
            grid_FA_QR.Visibility = Visibility.Visible;
        }

        public void Update_FA_IP()
        {
            string device = "";
            device = Global.RW_REG.FA_ClientName;
            // An empty client name from the registry shows the disconnected state and dims the
            // phone icon to 0.2 opacity.
            if (device.Length == 0)
            {
                T_connect_staus.Text = Lang_Disconnected;
                T_phome_name.Text = "";
                Image_Page_ExtraSetting_ic_phone_png.Opacity = 0.2;
            }
            else
            {
                T_connect_staus.Text = Lang_Connected;
                T_phome_name.Text = device;
                Image_Page_ExtraSetting_ic_phone_png.Opacity = 1;
            }

            try
            {
                string iX7PortString = Global.RW_REG.FA_Port;
                tb_port_value.Text = iX7PortString;

                // With no port stored, the IP text is cleared and neither the lookup nor the
                // service restart runs.
                if (iX7PortString.Equals(string.Empty))
                {
                    T_IP_value.Text = string.Empty;
                }
                else
                {
                    IPHostEntry host;
                    string localIP = "";
                    host = Dns.GetHostEntry(Dns.GetHostName());  // 取得電腦名稱後, 再依電腦名稱去取得本機IP卡資訊
                    foreach (IPAddress ip in host.AddressList)
                    {
                        if (ip.AddressFamily == AddressFamily.InterNetwork)
                        {
                            Console.WriteLine("Local IP: " + ip.ToString());
                            localIP = ip.ToString();
                        }
                    }
                    T_IP_value.Text = localIP;

                    // When the address the service recorded differs from the current one, the
                    // service is restarted so it picks up the address.
                    if (Global.RW_REG.FA_IP != localIP)
                    {
                        Open_FA20_exe();
                    }
                }
            }
            catch
            {
                // Any failure in the lookup or the restart clears only the port text; the IP and
                // status texts keep whatever they last held.
                tb_port_value.Text = string.Empty;
            }
        }

        void Open_FA20_exe()
        {
            Process[] pFlexiAccess;
            // Every running FASer21 instance is killed first so that only the freshly started one
            // stays alive.
            pFlexiAccess = Process.GetProcessesByName("FASer21");
            foreach (Process p in pFlexiAccess)
            {
                Process.GetProcessById(p.Id).Kill();
            }

            Process FlexiAccess_exe = new Process();
            FlexiAccess_exe.StartInfo.FileName = @"FASer21.exe";
            FlexiAccess_exe.StartInfo.CreateNoWindow = true;
            FlexiAccess_exe.StartInfo.UseShellExecute = false;

            FlexiAccess_exe.Start(); //開啟Process
            // Close frees this Process object's resources and does not stop the started program.
            FlexiAccess_exe.Close();

            // Written only after Start returns; if Start throws, the status is unchanged and the
            // exception reaches the caller.
            Global.RW_REG.FlexiAccessStatus = 1;
        }

        void Close_FA20_exe()
        {
            Process[] pFlexiAccess;
            pFlexiAccess = Process.GetProcessesByName("FASer21");
            foreach (Process p in pFlexiAccess)
            {
                Process.GetProcessById(p.Id).Kill();
            }

            // Status 0 makes Open_UI show the OFF button and a dimmed phone icon next time.
            Global.RW_REG.FlexiAccessStatus = 0;
        }

        private void RB_FA_OFF_Click(object sender, RoutedEventArgs e)
        {
            // Both buttons are disabled on every click, whether or not OFF ends up checked.
            RB_FA_ON.IsEnabled = false;
            RB_FA_OFF.IsEnabled = false;

            if (RB_FA_OFF.IsChecked == true)
            {
                Close_FA20_exe();
                T_IP_value.Text = "";
                T_connect_staus.Text = "";
                tb_port_value.Text = "";

                // Tells the tray process that remote access was turned off.
                Global.garnelia_msg.SendToHKTray(HK_SCAI_Message.FlexiAccess_Inform_FlexiKey);
            }

        }

        private void RB_FA_ON_Click(object sender, RoutedEventArgs e)
        {
            RB_FA_ON.IsEnabled = false;
            RB_FA_OFF.IsEnabled = false;

            if (RB_FA_ON.IsChecked == true)
            {
                // Starts the service and then reads back its state; Update_FA_IP may restart it
                // again if the recorded IP differs from the current one.
                Open_FA20_exe();
                Update_FA_IP();
            }
        }

        private void CB_HP_music_Click(object sender, RoutedEventArgs e)
        {
            // Each headphone button sends its mode code: direct 2, music 3, game 4, theater 5.
            // Update_HP_Status reads back the same codes.
            Global.garnelia_msg.SendToHKTray(HK_SCAI_Message.SET_HEADPHONE, 0x03);
        }

        private void CB_HP_game_Click(object sender, RoutedEventArgs e)
        {
            Global.garnelia_msg.SendToHKTray(HK_SCAI_Message.SET_HEADPHONE, 0x04);
        }

        private void CB_HP_theater_Click(object sender, RoutedEventArgs e)
        {
            Global.garnelia_msg.SendToHKTray(HK_SCAI_Message.SET_HEADPHONE, 0x05);
        }

        private void CB_HP_direct_Click(object sender, RoutedEventArgs e)
        {
            Global.garnelia_msg.SendToHKTray(HK_SCAI_Message.SET_HEADPHONE, 0x02);
        }

        void Update_HP_Status(int data)
        {
            switch (data)
            {
                // Codes 0 and 1, and any code outside 0–5, leave every headphone button as it is.
                case 0:
                    break;
                case 1:
                    break;

                case 2:
                    CB_HP_direct.IsChecked = true;
                    break;

                case 3:
                    CB_HP_music.IsChecked = true;
                    break;

                case 4:
                    CB_HP_game.IsChecked = true;
                    break;

                case 5:
                    CB_HP_theater.IsChecked = true;
                    break;
            }
        }

        /// <summary>
        /// Turns an impedance bucket index into its range label; values other than 0–4 and 255
        /// leave the text unchanged.
        /// </summary>
        void GetESS(int data)
        {
            switch (data)
            {
                case 0:
                    T_ESS_vaule.Text = "< 48";
                    break;

                case 1:
                    T_ESS_vaule.Text = "49-96";
                    break;

                case 2:
                    T_ESS_vaule.Text = "97-240";
                    break;
                case 3:
                    T_ESS_vaule.Text = "241-630";
                    break;
                case 4:
                    T_ESS_vaule.Text = "> 631";
                    break;
                case 255:
                    T_ESS_vaule.Text = "Unknown";
                    break;
            }
        }

        /// <summary>
        /// The slider snaps to 0 or 1. Clicking a radio button sets the slider, which raises this
        /// event; re-checking the already checked button raises no further Checked event, so the
        /// loop ends at the dialog.
        /// </summary>
        private void SL_GPUSwitch_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (Init == true) return;

            if (SL_GPUSwitch.Value == 0)
            {
                RBTN_GPUSwitch_MSHybrid.IsChecked = true;
            }
            else
            {
                RBTN_GPUSwitch_Discrete.IsChecked = true;
            }

            // Asks the user to confirm before anything is sent; the OK and Cancel handlers below
            // finish the change.
            UC_DialogBox.Show(1, 2);
        }

        private void RBTN_GPUSwitch_MSHybrid_Checked(object sender, RoutedEventArgs e)
        {
            SL_GPUSwitch.Value = 0;
        }

        private void RBTN_GPUSwitch_Discrete_Checked(object sender, RoutedEventArgs e)
        {
            SL_GPUSwitch.Value = 1;
        }

        private void UC_DialogBox_OKEvent()
        {
            // The work is queued onto the UI thread because it reads the slider.
            Dispatcher.BeginInvoke((Action)(() =>      //背景執行緒與UI執行緒會強制同步影響效能
            {
                Console.WriteLine("get ok event");
                if (SL_GPUSwitch.Value == 1)
                {
                    // Sends 1 for Discrete and 0 for MSHybrid to the tray process.
                    Global.garnelia_msg.SendToHKTray(HK_SCAI_Message.gethotkey_yccc02, 1);
                }
                else
                {
                    Global.garnelia_msg.SendToHKTray(HK_SCAI_Message.gethotkey_yccc02, 0);
                }
                // Gives the tray process a second before the restart.
                System.Threading.Thread.Sleep(1000);
                // The -f flag forces applications closed, -r reboots and -t 0 removes the delay,
                // so the machine restarts at once.
                System.Diagnostics.Process.Start("shutdown.exe", "-f -r -t 0");
            }));
        }

        private void UC_DialogBox_CancelEvent()
        {
            // Puts the slider back to the saved status, so the slider and radio buttons again show
            // the saved mode.
            SL_GPUSwitch.Value = Global.RW_REG.Get_GPUSwitchStatus();
            if (SL_GPUSwitch.Value == 0)
            {
                RBTN_GPUSwitch_MSHybrid.IsChecked = true;
            }
            else
            {
                RBTN_GPUSwitch_Discrete.IsChecked = true;
            }
            UC_DialogBox.Visibility = Visibility.Collapsed;

            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
