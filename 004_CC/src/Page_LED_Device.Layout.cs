/*
 * A WPF page that refreshes keyboard lighting settings into its controls and redraws an on-screen
 * key map. Open_UI shows the main panel, then picks which refresh helpers to call from the numeric
 * KBType, and fills the logo and light bar swatches and the boot-effect check box when Global.KB
 * reports support. Close_UI and the two event handlers hand work to Global.KB; the handlers queue
 * that work on the page's Dispatcher. UpdateKBLayout switches on a layout number from 0 to 3, sets
 * Tag, Visibility and widths on named key check boxes, and sends layouts 1 to 3 back through
 * layout 0 when Read_PanelSize() is below 15.
 */
using Microsoft.Win32;
using System;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Runtime.CompilerServices;
using System.Windows.Documents;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;

namespace CC
{
    public partial class Page_LED_Device : UserControl
    {
        private CC.Device.LightBar_X170 X170LB = new CC.Device.LightBar_X170();

        private Rectangle myRect = new Rectangle();

        private List<Page_LED_Device.KeyBoardLocation> kbl = new List<Page_LED_Device.KeyBoardLocation>();

        private List<Page_LED_Device.KeyBoardLocation> kbl_last_time = new List<Page_LED_Device.KeyBoardLocation>();

        private List<Page_LED_Device.KeyBoardLocation> kbl_keep = new List<Page_LED_Device.KeyBoardLocation>();

        private string System_ManufacturerName = "Notebook";

        /// <summary>
        /// InitializeComponent builds the XAML tree and fills the named fields such as main and
        /// every checkBox_key_* control, so it must run before Open_UI or UpdateKBLayout touches
        /// any of them.
        /// </summary>
        public Page_LED_Device()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Refreshes every control on the page from the current keyboard state. It first shows the
        /// main panel. Keyboard-specific refreshes run only for a nonzero KBType. The logo, light
        /// bar and boot-effect parts are then handled on their own, so they still update when
        /// KBType is 0.
        /// </summary>
        public void Open_UI()
        {
            this.main.Visibility = Visibility.Visible;
            // With KBType 0, the brightness, sleep timer, RGB and grid colour refreshes are all
            // skipped, and control passes straight to the logo check.
            if (KBType != 0)
            {
                UpdateBrightnessUI();
                UpdateSleepTimerUI();
                // The flag is set only after UpdateSleepTimerUI has run, so anything that checks
                // it sees false while that refresh is in progress.
                this.sleep_timer_init = true;
                // The three type checks are separate ifs and at most one can match. A nonzero
                // value other than 2, 3 or 6 gets only the brightness, sleep timer and grid colour
                // refresh.
                if (KBType == 2)
                {
                    this.InitRgbStackPanel();
                }
                if (KBType == 3)
                {
                    UpdateSpeedUI();
                    UpdateRGBText();
                }
                if (KBType == 6)
                {
                    // The left colour is fetched once per channel. Each byte becomes a decimal
                    // string from "0" to "255" before SetRGBText receives it. For example, a
                    // colour of (255, 128, 0) arrives as "255", "128", "0".
                    Color rgbleftColor = Global.KB.GetRGBLeftColor();
                    string r = rgbleftColor.R.ToString();
                    rgbleftColor = Global.KB.GetRGBLeftColor();
                    string g = rgbleftColor.G.ToString();
                    rgbleftColor = Global.KB.GetRGBLeftColor();
                    this.SetRGBText(r, g, rgbleftColor.B.ToString());
                    // The RGB text is set before UpdateAllKBUI runs, so the per-key display is
                    // redrawn after the numeric fields already show the left colour.
                    this.UpdateAllKBUI();
                }
                // The grid colour is recomputed from the current brightness for every nonzero
                // KBType, after any type-specific refresh above.
                this.UpdateGridColor(Global.KB.GetBrightness());
            }
            if (Global.KB.SupportLogo())
            {
                // Color.FromRgb always sets alpha to 255, so the swatch is fully opaque whatever
                // alpha the returned colour has. Only R, G and B are copied.
                Color rgbLogoColor = Global.KB.GetRGBLogoColor();
                this.ShowLogoColor.Fill = new SolidColorBrush(Color.FromRgb(rgbLogoColor.R, rgbLogoColor.G, rgbLogoColor.B));
            }
            if (Global.KB.SupportLightbar())
            {
                // This is the same opaque copy of R, G and B as the logo swatch, applied to the
                // light bar swatch.
                Color rgbLightBarColor = Global.KB.GetRGBLightBarColor();
                this.ShowLightBar.Fill = new SolidColorBrush(Color.FromRgb(rgbLightBarColor.R, rgbLightBarColor.G, rgbLightBarColor.B));
            }
            if (Global.KB.SupportOverrideBootEffect())
            {
                // Any nonzero OverrideBootEffect counts as checked, and only exactly 0 clears the
                // box. The early return leaves the method, and nothing follows it.
                if (Global.KB.OverrideBootEffect != 0)
                {
                    this.ChkKBSelectBootEffect.IsChecked = true;
                    return;
                }
                this.ChkKBSelectBootEffect.IsChecked = false;
            }
        }

        /// <summary>
        /// Lets Global.KB finish its closing work before the panel is hidden.
        /// </summary>
        public void Close_UI()
        {
            Global.KB.Closing();
            this.main.Visibility = Visibility.Hidden;
            // GC.Collect followed by GC.WaitForPendingFinalizers forces a full collection and
            // blocks the calling thread until the finalizers it queued have run.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Handles a request to quit. It lets Global.KB close and then ends the whole process.
        /// </summary>
        public void ClosingUIEvent(object sender, EventArgs e)
        {
            // BeginInvoke returns at once. The delegate runs later on the thread that owns this
            // control's Dispatcher, so the raising thread is not blocked and the controls are
            // touched on their own thread.
            this.Dispatcher.BeginInvoke(new Action(delegate ()
            {
                Global.KB.Closing();
                // Environment.Exit ends the process with the current Environment.ExitCode. No code
                // after this call in the delegate, or in the rest of the application, gets to run.
                Environment.Exit(Environment.ExitCode);
            }), new object[0]);
        }

        /// <summary>
        /// Pulls the full colour set back in and redraws the key map, queued on the Dispatcher like
        /// the closing handler.
        /// </summary>
        public void UpdateToggleRGBEvent(object sender, EventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(delegate ()
            {
                // ReadAcpiAllColor's result goes straight into SetRGBAllColor. UpdateAllKBUI runs
                // afterwards, so the redraw uses the newly stored colours rather than the previous
                // ones.
                Global.KB.SetRGBAllColor(other_Class.InsydeAcpiProt.ReadAcpiAllColor());
                this.UpdateAllKBUI();
            }), new object[0]);
        }

        public void Arg001_GetEventHandler(object sender, int Event, int E_Data)
        {
            this.Dispatcher.BeginInvoke(new Action(delegate ()
            {
            }), Array.Empty<object>());
        }

        /// <summary>
        /// Reconfigures the key-map check boxes for layout 0, 1, 2 or 3. Each case sets per-key Tag
        /// strings, then shows or hides alternate key shapes that share a position, then applies
        /// the three-column width and the small-panel override. Any other value matches no case,
        /// and nothing changes.
        /// </summary>
        private void UpdateKBLayout(int value)
        {
            switch (value)
            {
                // Layout 0 with US tags. It is also the fallback that layouts 1 to 3 call when the
                // panel is below 15. Case 0 never calls UpdateKBLayout itself, so that recursion
                // is at most one level deep.
                case 0:
                    // The Tag strings are the only per-layout marker set on these keys. Empty
                    // string, a layout name and null are three distinct values, and each case
                    // below sets them explicitly so no value from the previous layout carries
                    // over.
                    this.checkBox_key_20.Tag = string.Empty;
                    this.checkBox_key_2b.Tag = string.Empty;
                    this.checkBox_key_2d.Tag = string.Empty;
                    this.checkBox_key_2e2f.Visibility = Visibility.Visible;
                    this.checkBox_key_4c.Tag = string.Empty;
                    this.checkBox_key_4d.Tag = string.Empty;
                    this.checkBox_key_4e4f.Visibility = Visibility.Visible;
                    this.checkBox_key_5373.Visibility = Visibility.Visible;
                    // Caps Lock keeps the same tag in layouts 0, 1 and 2. Only layout 3 replaces
                    // it with "BR".
                    this.checkBox_key_6061.Tag = "Caps Lock";
                    this.checkBox_key_6b.Tag = string.Empty;
                    // This key and the merged 8d8e key are tagged with the layout name; the other
                    // cases set "UK" on both and "JB" or "BR" on this key.
                    this.checkBox_key_6c.Tag = "US";
                    this.checkBox_key_6d6f.Visibility = Visibility.Visible;
                    this.checkBox_key_8082.Visibility = Visibility.Visible;
                    this.checkBox_key_8a.Visibility = Visibility.Visible;
                    this.checkBox_key_8b.Visibility = Visibility.Visible;
                    this.checkBox_key_8c.Visibility = Visibility.Visible;
                    this.checkBox_key_8d8e.Visibility = Visibility.Visible;
                    this.checkBox_key_8d8e.Tag = "US";
                    this.checkBox_key_a5a9.Visibility = Visibility.Visible;
                    // The aa key carries "Alt" here. Layouts 1 and 3 set "Alt Gr", and layout 2
                    // moves the "Alt" tag onto the ab key.
                    this.checkBox_key_aa.Tag = "Alt";
                    this.checkBox_key_ab.Visibility = Visibility.Visible;
                    // The ab key is made visible with a null tag. Layout 2 is the only case that
                    // puts text on it.
                    this.checkBox_key_ab.Tag = null;
                    // These single keys share positions with merged keys shown above, such as 53
                    // and 73 with 5373 or 80 and 82 with 8082. Hiding them keeps only one shape
                    // visible at each place for this layout.
                    this.checkBox_key_53.Visibility = Visibility.Hidden;
                    this.checkBox_key_73.Visibility = Visibility.Hidden;
                    this.checkBox_key_6e.Visibility = Visibility.Hidden;
                    this.checkBox_key_6f.Visibility = Visibility.Hidden;
                    this.checkBox_key_82.Visibility = Visibility.Hidden;
                    this.checkBox_key_ab1.Visibility = Visibility.Hidden;
                    this.checkBox_key_a5.Visibility = Visibility.Hidden;
                    this.checkBox_key_80.Visibility = Visibility.Hidden;
                    this.checkBox_key_8a_BR.Visibility = Visibility.Hidden;
                    // On a custom three-column board, every Japanese three-column variant is
                    // hidden and the standard keys in those columns are shown. The method then
                    // returns without checking the panel size.
                    if (Global.KB.IsCustom3ColKB())
                    {
                        this.checkBox_key_10_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_11_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_12_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_30_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_31_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_32_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_b1_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_b2_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_b3_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_8f_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_ae_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_af_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_b0_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_8d8e_JP3C.Visibility = Visibility.Hidden;
                        // These are the standard keys that the Japanese three-column layout hides.
                        // Showing them here restores the board after a switch from layout 2.
                        this.checkBox_key_8f.Visibility = Visibility.Visible;
                        this.checkBox_key_ae.Visibility = Visibility.Visible;
                        this.checkBox_key_af.Visibility = Visibility.Visible;
                        this.checkBox_key_b0.Visibility = Visibility.Visible;
                        this.checkBox_key_b1.Visibility = Visibility.Visible;
                        this.checkBox_key_b2.Visibility = Visibility.Visible;
                        this.checkBox_key_10.Visibility = Visibility.Visible;
                        this.checkBox_key_11.Visibility = Visibility.Visible;
                        this.checkBox_key_12.Visibility = Visibility.Visible;
                        this.checkBox_key_13.Visibility = Visibility.Visible;
                        this.checkBox_key_30.Visibility = Visibility.Visible;
                        this.checkBox_key_31.Visibility = Visibility.Visible;
                        this.checkBox_key_32.Visibility = Visibility.Visible;
                        this.checkBox_key_33.Visibility = Visibility.Visible;
                        this.checkBox_key_93b3.Visibility = Visibility.Visible;
                        // The two widths keep their difference at 920: 1380 minus 460. The
                        // Japanese three-column case uses 1320 and 400, which leave the same 920
                        // for the rest of the board.
                        this.grid_KB_ALL.Width = 1380.0;
                        this.RB_KB_Partial_right.Width = 460.0;
                        // Returning here keeps a three-column board out of the small-panel branch
                        // below, even when Read_PanelSize() is under 15.
                        return;
                    }
                    // The test is a strict less-than. A reading of 14.0 takes the small-panel
                    // branch, but exactly 15.0 goes on to the final two lines instead.
                    if (other_Class.InsydeAcpiProt.Read_PanelSize() < 15.0)
                    {
                        // For a small panel, the full-size keys in these columns are hidden
                        // together with the numeric-area keys and the Japanese variants. After
                        // this, only the _14 versions below stand in their place.
                        this.checkBox_key_8f.Visibility = Visibility.Hidden;
                        this.checkBox_key_ab.Visibility = Visibility.Hidden;
                        this.checkBox_key_ae.Visibility = Visibility.Hidden;
                        this.checkBox_key_af.Visibility = Visibility.Hidden;
                        this.checkBox_key_b0.Visibility = Visibility.Hidden;
                        this.checkBox_key_acad.Visibility = Visibility.Hidden;
                        this.checkBox_key_10.Visibility = Visibility.Hidden;
                        this.checkBox_key_11.Visibility = Visibility.Hidden;
                        this.checkBox_key_12.Visibility = Visibility.Hidden;
                        this.checkBox_key_13.Visibility = Visibility.Hidden;
                        this.checkBox_key_30.Visibility = Visibility.Hidden;
                        this.checkBox_key_31.Visibility = Visibility.Hidden;
                        this.checkBox_key_32.Visibility = Visibility.Hidden;
                        this.checkBox_key_33.Visibility = Visibility.Hidden;
                        this.checkBox_key_50.Visibility = Visibility.Hidden;
                        this.checkBox_key_51.Visibility = Visibility.Hidden;
                        this.checkBox_key_52.Visibility = Visibility.Hidden;
                        this.checkBox_key_5373.Visibility = Visibility.Hidden;
                        this.checkBox_key_70.Visibility = Visibility.Hidden;
                        this.checkBox_key_71.Visibility = Visibility.Hidden;
                        this.checkBox_key_72.Visibility = Visibility.Hidden;
                        this.checkBox_key_90.Visibility = Visibility.Hidden;
                        this.checkBox_key_91.Visibility = Visibility.Hidden;
                        this.checkBox_key_92.Visibility = Visibility.Hidden;
                        this.checkBox_key_93b3.Visibility = Visibility.Hidden;
                        this.checkBox_key_b1.Visibility = Visibility.Hidden;
                        this.checkBox_key_b2.Visibility = Visibility.Hidden;
                        this.checkBox_key_8d8e.Visibility = Visibility.Hidden;
                        this.checkBox_key_d.Visibility = Visibility.Hidden;
                        this.checkBox_key_e.Visibility = Visibility.Hidden;
                        this.checkBox_key_f.Visibility = Visibility.Hidden;
                        this.checkBox_key_10_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_11_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_12_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_30_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_31_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_32_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_b1_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_b2_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_b3_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_8f_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_ae_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_af_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_b0_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_8d8e_JP3C.Visibility = Visibility.Hidden;
                        // The _14 check boxes are the narrower key shapes for a small panel. They
                        // are made visible only in this branch.
                        this.checkBox_key_8f_14.Visibility = Visibility.Visible;
                        this.checkBox_key_ae_14.Visibility = Visibility.Visible;
                        this.checkBox_key_af_14.Visibility = Visibility.Visible;
                        this.checkBox_key_b0_14.Visibility = Visibility.Visible;
                        this.checkBox_key_acad_14.Visibility = Visibility.Visible;
                        this.checkBox_key_12_14.Visibility = Visibility.Visible;
                        this.checkBox_key_13_14.Visibility = Visibility.Visible;
                        this.checkBox_key_8d8e_14.Visibility = Visibility.Visible;
                        this.checkBox_key_d_14.Visibility = Visibility.Visible;
                        this.checkBox_key_e_14.Visibility = Visibility.Visible;
                        this.checkBox_key_f_14.Visibility = Visibility.Visible;
                        this.checkBox_key_12_1_14.Visibility = Visibility.Visible;
                        // Only the total width is set. RB_KB_Partial_right keeps whatever width it
                        // already had.
                        this.grid_KB_ALL.Width = 1087.0;
                        return;
                    }
                    // A full-size panel on a board that is not three-column ends here. Only the
                    // key_32 pair is switched, and every other key keeps the visibility set
                    // earlier in this case or by a previous call.
                    this.checkBox_key_32_JP3C.Visibility = Visibility.Hidden;
                    this.checkBox_key_32.Visibility = Visibility.Visible;
                    return;

                // Layout 1 with UK tags. It shows the separate 6e, 6f, 80 and 82 keys where the US
                // layout uses merged shapes.
                case 1:
                    this.checkBox_key_20.Tag = string.Empty;
                    this.checkBox_key_2b.Tag = string.Empty;
                    this.checkBox_key_2d.Tag = string.Empty;
                    this.checkBox_key_2e2f.Visibility = Visibility.Visible;
                    this.checkBox_key_4c.Tag = string.Empty;
                    this.checkBox_key_4d.Tag = string.Empty;
                    this.checkBox_key_5373.Visibility = Visibility.Visible;
                    this.checkBox_key_6061.Tag = "Caps Lock";
                    this.checkBox_key_6b.Tag = string.Empty;
                    // The 6c key, the 6e key and the merged 8d8e key all carry "UK" in this
                    // layout.
                    this.checkBox_key_6c.Tag = "UK";
                    this.checkBox_key_6e.Visibility = Visibility.Visible;
                    this.checkBox_key_6e.Tag = "UK";
                    this.checkBox_key_6f.Visibility = Visibility.Visible;
                    this.checkBox_key_80.Visibility = Visibility.Visible;
                    this.checkBox_key_82.Visibility = Visibility.Visible;
                    this.checkBox_key_8a.Visibility = Visibility.Visible;
                    this.checkBox_key_8b.Visibility = Visibility.Visible;
                    this.checkBox_key_8c.Visibility = Visibility.Visible;
                    this.checkBox_key_8d8e.Visibility = Visibility.Visible;
                    this.checkBox_key_8d8e.Tag = "UK";
                    this.checkBox_key_a5a9.Visibility = Visibility.Visible;
                    // The aa key carries "Alt Gr" here, the same tag layout 3 sets.
                    this.checkBox_key_aa.Tag = "Alt Gr";
                    this.checkBox_key_ab.Tag = null;
                    // This hides the merged 4e4f, 6d6f and 8082 shapes and the single 53, 73 and
                    // a5 keys, because this layout shows the single 6e, 6f, 80 and 82 keys
                    // instead.
                    this.checkBox_key_4e4f.Visibility = Visibility.Hidden;
                    this.checkBox_key_53.Visibility = Visibility.Hidden;
                    this.checkBox_key_73.Visibility = Visibility.Hidden;
                    this.checkBox_key_6d6f.Visibility = Visibility.Hidden;
                    this.checkBox_key_a5.Visibility = Visibility.Hidden;
                    this.checkBox_key_8082.Visibility = Visibility.Hidden;
                    this.checkBox_key_8a_BR.Visibility = Visibility.Hidden;
                    // This three-column block matches case 0's, but it has no return. The
                    // panel-size test below still runs on a three-column board.
                    if (Global.KB.IsCustom3ColKB())
                    {
                        this.checkBox_key_10_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_11_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_12_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_30_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_31_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_32_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_b1_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_b2_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_b3_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_8f_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_ae_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_af_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_b0_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_8d8e_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_8f.Visibility = Visibility.Visible;
                        this.checkBox_key_ae.Visibility = Visibility.Visible;
                        this.checkBox_key_af.Visibility = Visibility.Visible;
                        this.checkBox_key_b0.Visibility = Visibility.Visible;
                        this.checkBox_key_b1.Visibility = Visibility.Visible;
                        this.checkBox_key_b2.Visibility = Visibility.Visible;
                        this.checkBox_key_10.Visibility = Visibility.Visible;
                        this.checkBox_key_11.Visibility = Visibility.Visible;
                        this.checkBox_key_12.Visibility = Visibility.Visible;
                        this.checkBox_key_13.Visibility = Visibility.Visible;
                        this.checkBox_key_30.Visibility = Visibility.Visible;
                        this.checkBox_key_31.Visibility = Visibility.Visible;
                        this.checkBox_key_32.Visibility = Visibility.Visible;
                        this.checkBox_key_33.Visibility = Visibility.Visible;
                        this.checkBox_key_93b3.Visibility = Visibility.Visible;
                        this.grid_KB_ALL.Width = 1380.0;
                        this.RB_KB_Partial_right.Width = 460.0;
                    }
                    // The panel test falls back to layout 0. Example: layout 1 with a reading of
                    // 14.0 calls UpdateKBLayout(0), which sets the 6c and 8d8e tags back to "US"
                    // and aa to "Alt". On a three-column board, case 0 returns after its
                    // three-column block if IsCustom3ColKB() still reports true.
                    if (other_Class.InsydeAcpiProt.Read_PanelSize() < 15.0)
                    {
                        this.UpdateKBLayout(0);
                        return;
                    }
                    this.checkBox_key_32_JP3C.Visibility = Visibility.Hidden;
                    this.checkBox_key_32.Visibility = Visibility.Visible;
                    return;

                // Layout 2 tags most of the layout-dependent keys with "JB". It uses the separate
                // 8d_JP key and the a5 key in place of the merged shapes of the other layouts.
                case 2:
                    // The 2e key is tagged on its own here, because the merged 2e2f shape is
                    // hidden further down in this case.
                    this.checkBox_key_20.Tag = "JB";
                    this.checkBox_key_2b.Tag = "JB";
                    this.checkBox_key_2d.Tag = "JB";
                    this.checkBox_key_2e.Tag = "JB";
                    this.checkBox_key_4c.Tag = "JB";
                    this.checkBox_key_4d.Tag = "JB";
                    this.checkBox_key_5373.Visibility = Visibility.Visible;
                    this.checkBox_key_6061.Tag = "Caps Lock";
                    this.checkBox_key_6b.Tag = "JB";
                    this.checkBox_key_6c.Tag = "JB";
                    this.checkBox_key_6e.Visibility = Visibility.Visible;
                    this.checkBox_key_6e.Tag = "JB";
                    // Layout 2 is the only case that writes Content. The 6e label stays "6e" when
                    // later cases run, because none of them reset it.
                    this.checkBox_key_6e.Content = "6e";
                    this.checkBox_key_6f.Visibility = Visibility.Visible;
                    this.checkBox_key_8082.Visibility = Visibility.Visible;
                    this.checkBox_key_8a.Visibility = Visibility.Visible;
                    this.checkBox_key_8b.Visibility = Visibility.Visible;
                    this.checkBox_key_8c.Visibility = Visibility.Visible;
                    this.checkBox_key_8d_JP.Tag = "JB";
                    // The single a5 key is shown, and the merged a5a9 is hidden below. The other
                    // layouts do the reverse.
                    this.checkBox_key_a5.Visibility = Visibility.Visible;
                    this.checkBox_key_aa.Tag = "JB";
                    this.checkBox_key_ab.Tag = "Alt";
                    this.checkBox_key_ac.Tag = "JB";
                    // This hides every merged shape that the Japanese key set replaces, including
                    // 2e2f, 4e4f, 6d6f and 8d8e. It also hides the single 53, 73, 80 and 82 keys
                    // and the Brazilian 8a variant.
                    this.checkBox_key_2e2f.Visibility = Visibility.Hidden;
                    this.checkBox_key_4e4f.Visibility = Visibility.Hidden;
                    this.checkBox_key_53.Visibility = Visibility.Hidden;
                    this.checkBox_key_73.Visibility = Visibility.Hidden;
                    this.checkBox_key_6d6f.Visibility = Visibility.Hidden;
                    this.checkBox_key_80.Visibility = Visibility.Hidden;
                    this.checkBox_key_82.Visibility = Visibility.Hidden;
                    this.checkBox_key_8d8e.Visibility = Visibility.Hidden;
                    this.checkBox_key_a5a9.Visibility = Visibility.Hidden;
                    this.checkBox_key_8a_BR.Visibility = Visibility.Hidden;
                    // This is the reverse of the three-column block in the other cases. The
                    // standard keys in those columns, plus 8e, 5373 and 93b3, are hidden, and all
                    // fourteen _JP3C variants are shown in their place.
                    if (Global.KB.IsCustom3ColKB())
                    {
                        this.checkBox_key_8e.Visibility = Visibility.Hidden;
                        this.checkBox_key_8f.Visibility = Visibility.Hidden;
                        this.checkBox_key_ae.Visibility = Visibility.Hidden;
                        this.checkBox_key_af.Visibility = Visibility.Hidden;
                        this.checkBox_key_b0.Visibility = Visibility.Hidden;
                        this.checkBox_key_b1.Visibility = Visibility.Hidden;
                        this.checkBox_key_b2.Visibility = Visibility.Hidden;
                        this.checkBox_key_10.Visibility = Visibility.Hidden;
                        this.checkBox_key_11.Visibility = Visibility.Hidden;
                        this.checkBox_key_12.Visibility = Visibility.Hidden;
                        this.checkBox_key_13.Visibility = Visibility.Hidden;
                        this.checkBox_key_30.Visibility = Visibility.Hidden;
                        this.checkBox_key_31.Visibility = Visibility.Hidden;
                        this.checkBox_key_32.Visibility = Visibility.Hidden;
                        this.checkBox_key_33.Visibility = Visibility.Hidden;
                        this.checkBox_key_5373.Visibility = Visibility.Hidden;
                        this.checkBox_key_93b3.Visibility = Visibility.Hidden;
                        this.checkBox_key_10_JP3C.Visibility = Visibility.Visible;
                        this.checkBox_key_11_JP3C.Visibility = Visibility.Visible;
                        this.checkBox_key_12_JP3C.Visibility = Visibility.Visible;
                        this.checkBox_key_30_JP3C.Visibility = Visibility.Visible;
                        this.checkBox_key_31_JP3C.Visibility = Visibility.Visible;
                        this.checkBox_key_32_JP3C.Visibility = Visibility.Visible;
                        this.checkBox_key_b1_JP3C.Visibility = Visibility.Visible;
                        this.checkBox_key_b2_JP3C.Visibility = Visibility.Visible;
                        this.checkBox_key_b3_JP3C.Visibility = Visibility.Visible;
                        this.checkBox_key_8f_JP3C.Visibility = Visibility.Visible;
                        this.checkBox_key_ae_JP3C.Visibility = Visibility.Visible;
                        this.checkBox_key_af_JP3C.Visibility = Visibility.Visible;
                        this.checkBox_key_b0_JP3C.Visibility = Visibility.Visible;
                        this.checkBox_key_8d8e_JP3C.Visibility = Visibility.Visible;
                        // This board is narrower than the 1380-wide three-column boards. The right
                        // part shrinks by the same 60, so the rest stays 920 wide.
                        this.grid_KB_ALL.Width = 1320.0;
                        this.RB_KB_Partial_right.Width = 400.0;
                    }
                    // As in layout 1, a panel below 15 re-runs layout 0, and the "JB" tags set
                    // above are overwritten with case 0's values.
                    if (other_Class.InsydeAcpiProt.Read_PanelSize() < 15.0)
                    {
                        this.UpdateKBLayout(0);
                        return;
                    }
                    if (!Global.KB.IsCustom3ColKB())
                    {
                        this.checkBox_key_32_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_32.Visibility = Visibility.Visible;
                    }
                    return;

                // Layout 3 carries the "BR" tags. It shows the single 53 and 73 keys and the
                // Brazilian 8a variant where the US layout uses merged or standard shapes.
                case 3:
                    this.checkBox_key_20.Tag = string.Empty;
                    this.checkBox_key_2b.Tag = string.Empty;
                    this.checkBox_key_2d.Tag = string.Empty;
                    this.checkBox_key_2e2f.Visibility = Visibility.Visible;
                    // Unlike layouts 0 to 2, the Caps Lock key is tagged with the layout name here
                    // rather than "Caps Lock".
                    this.checkBox_key_4c.Tag = "BR";
                    this.checkBox_key_4d.Tag = "BR";
                    this.checkBox_key_6061.Tag = "BR";
                    this.checkBox_key_6b.Tag = "BR";
                    this.checkBox_key_6c.Tag = "BR";
                    this.checkBox_key_6e.Visibility = Visibility.Visible;
                    this.checkBox_key_6e.Tag = "BR";
                    this.checkBox_key_6f.Visibility = Visibility.Visible;
                    this.checkBox_key_80.Visibility = Visibility.Visible;
                    this.checkBox_key_82.Visibility = Visibility.Visible;
                    // The Brazilian 8a shape replaces the standard 8a, 8b and 8c keys, which are
                    // hidden below along with the merged 8082.
                    this.checkBox_key_8a_BR.Visibility = Visibility.Visible;
                    this.checkBox_key_8d_BR.Tag = "BR";
                    this.checkBox_key_a5a9.Visibility = Visibility.Visible;
                    this.checkBox_key_aa.Tag = "Alt Gr";
                    this.checkBox_key_ab.Tag = null;
                    // 53 and 73 are shown as separate keys while the merged 5373 is hidden a few
                    // lines down. This is the reverse of layout 0.
                    this.checkBox_key_53.Visibility = Visibility.Visible;
                    this.checkBox_key_73.Visibility = Visibility.Visible;
                    this.checkBox_key_4e4f.Visibility = Visibility.Hidden;
                    this.checkBox_key_6d6f.Visibility = Visibility.Hidden;
                    this.checkBox_key_8082.Visibility = Visibility.Hidden;
                    this.checkBox_key_8a.Visibility = Visibility.Hidden;
                    this.checkBox_key_8b.Visibility = Visibility.Hidden;
                    this.checkBox_key_8c.Visibility = Visibility.Hidden;
                    this.checkBox_key_8d8e.Visibility = Visibility.Hidden;
                    this.checkBox_key_8d8e.Tag = "UK";
                    this.checkBox_key_a5.Visibility = Visibility.Hidden;
                    this.checkBox_key_5373.Visibility = Visibility.Hidden;
                    // This three-column block matches layouts 0 and 1, with the same 1380 and 460
                    // widths. Like layout 1 it does not return, so the panel test still follows.
                    if (Global.KB.IsCustom3ColKB())
                    {
                        this.checkBox_key_10_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_11_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_12_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_30_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_31_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_32_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_b1_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_b2_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_b3_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_8f_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_ae_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_af_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_b0_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_8d8e_JP3C.Visibility = Visibility.Hidden;
                        this.checkBox_key_8f.Visibility = Visibility.Visible;
                        this.checkBox_key_ae.Visibility = Visibility.Visible;
                        this.checkBox_key_af.Visibility = Visibility.Visible;
                        this.checkBox_key_b0.Visibility = Visibility.Visible;
                        this.checkBox_key_b1.Visibility = Visibility.Visible;
                        this.checkBox_key_b2.Visibility = Visibility.Visible;
                        this.checkBox_key_10.Visibility = Visibility.Visible;
                        this.checkBox_key_11.Visibility = Visibility.Visible;
                        this.checkBox_key_12.Visibility = Visibility.Visible;
                        this.checkBox_key_13.Visibility = Visibility.Visible;
                        this.checkBox_key_30.Visibility = Visibility.Visible;
                        this.checkBox_key_31.Visibility = Visibility.Visible;
                        this.checkBox_key_32.Visibility = Visibility.Visible;
                        this.checkBox_key_33.Visibility = Visibility.Visible;
                        this.checkBox_key_93b3.Visibility = Visibility.Visible;
                        this.grid_KB_ALL.Width = 1380.0;
                        this.RB_KB_Partial_right.Width = 460.0;
                    }
                    // The small-panel fallback matches layouts 1 and 2. Below 15 the "BR" tags are
                    // overwritten by case 0; at 15 or above, only the key_32 pair is switched
                    // before returning.
                    if (other_Class.InsydeAcpiProt.Read_PanelSize() < 15.0)
                    {
                        this.UpdateKBLayout(0);
                        return;
                    }
                    this.checkBox_key_32_JP3C.Visibility = Visibility.Hidden;
                    this.checkBox_key_32.Visibility = Visibility.Visible;
                    return;
            }
        }
    }
}
