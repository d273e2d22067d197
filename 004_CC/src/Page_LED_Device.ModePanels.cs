/*
 * Drives the LED settings page. It turns a stored keyboard sleep timer in seconds into hour,
 * minute and second combo boxes and back, and shows or hides panels as each lighting mode radio
 * button is checked or unchecked. When KBType is 3 and per-key static mode is checked, it also
 * runs a drag-box selection of per-key checkboxes. Settings go to Global.KB as they change, and
 * X170LB supplies the stored light bar mode, colours and brightness shown when that mode opens.
 * The sleep_timer_init flag is cleared while code fills the combo boxes, so
 * SleepTimerCustom_SelectionChanged ignores those changes. A drag shares start_point, myRect,
 * kbl_last_time and kbl_keep from button down, through mouse moves, to button up, in that order.
 */
using System;
using System.Linq;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

namespace CC
{
    /// <summary>
    /// Interaction logic for Page_LED_Device.xaml
    /// </summary>
    public partial class Page_LED_Device : UserControl
    {
        /// <summary>
        /// Maps a timer in seconds to the radio buttons and combo boxes. 0 means off and hides the
        /// picker. Values below 7200 are split into hours, minutes and seconds: 3725 gives
        /// 3725/60/60 = 1 h, (3725/60)%60 = 62%60 = 2 min and 3725%60 = 5 s. For 7200 or more the
        /// UI shows 0 h, 0 min and DEFAULT_SLEEP_TIME seconds.
        /// </summary>
        private void UpdateSleepStatus(int kb_sleep_timer)
        {
            if (kb_sleep_timer.Equals(0))
            {
                RB_KBSleepTimer_OFF.IsChecked = true;
                Canvas_sleep_timer_btn.Visibility = Visibility.Hidden;
            }
            else if (kb_sleep_timer < 7200)
            {
                RB_KBSleepTimer_ON.IsChecked = true;
                Canvas_sleep_timer_btn.Visibility = Visibility.Visible;
                SetUISleepTimer((kb_sleep_timer / 60 / 60), ((kb_sleep_timer / 60) % 60), ((kb_sleep_timer) % 60));
                // Runs after the selection so the seconds list matches whether hours and minutes
                // are both zero.
                UpdateSleepSecCbo();
            }
            else
            {
                RB_KBSleepTimer_ON.IsChecked = true;
                Canvas_sleep_timer_btn.Visibility = Visibility.Visible;
                // Only the displayed values change here; Global.KB.SleepTimer keeps the larger
                // value.
                SetUISleepTimer(0, 0, DEFAULT_SLEEP_TIME);
                UpdateSleepSecCbo();
            }
        }

        /// <summary>
        /// Selects hh, mm and ss with sleep_timer_init cleared, so the selection handler does not
        /// save each partial value. A total under 5 seconds is raised: Global.KB.SleepTimer becomes
        /// 5 and the method calls itself with (0, 0, 5). For example, (0, 0, 3) ends with 5
        /// selected.
        /// </summary>
        private void SetUISleepTimer(int hh, int mm, int ss)
        {
            sleep_timer_init = false;
            if (hh.Equals(0) && mm.Equals(0) && ss < 5)
            {
                Global.KB.SleepTimer = 5;
                SetUISleepTimer(0, 0, 5);
            }
            else
            {
                SleepTimerHourCustom.SelectedItem = hh;
                SleepTimerMinCustom.SelectedItem = mm;
                SleepTimerSecCustom.SelectedItem = ss;
            }
            // Set back to true only after all three selections are made, including after the
            // recursive call.
            sleep_timer_init = true;
        }

        /// <summary>
        /// Turning the timer off records trigger 0 and hides the picker. Global.KB.SleepTimer is
        /// left unchanged, so turning the timer on again restores the same time.
        /// </summary>
        private void RB_KBSleepTimer_OFF_Click(object sender, RoutedEventArgs e)
        {
            Global.KB.SleepTimerTrigger = 0;
            Canvas_sleep_timer_btn.Visibility = Visibility.Hidden;
            Global.KB.SetSleepTimerTriggerOff();
        }

        /// <summary>
        /// Turning the timer on reuses the last Global.KB.SleepTimer: it is split into h/m/s for
        /// the combo boxes, then sent. If SetUISleepTimer raised a value under 5 s, SleepTimer is
        /// already 5 when it is sent.
        /// </summary>
        private void RB_KBSleepTimer_ON_Click(object sender, RoutedEventArgs e)
        {
            Global.KB.SleepTimerTrigger = 1;
            Canvas_sleep_timer_btn.Visibility = Visibility.Visible;
            SetUISleepTimer((Global.KB.SleepTimer) / 60 / 60, ((Global.KB.SleepTimer) / 60) % 60, ((Global.KB.SleepTimer)) % 60);
            Global.KB.SetSleepTimerTrigger(Global.KB.SleepTimer);
        }

        private void SleepTimerCustom_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores selections made by code while sleep_timer_init is false.
            if (!sleep_timer_init) return;
            // Any box with nothing selected (index -1) means the time is not complete, so nothing
            // is saved; the unboxing casts below would throw on a null item.
            if (SleepTimerSecCustom.SelectedIndex.Equals(-1) || SleepTimerMinCustom.SelectedIndex.Equals(-1) || SleepTimerHourCustom.SelectedIndex.Equals(-1)) return;
            int hh = (int)SleepTimerHourCustom.SelectedItem;
            int mm = (int)SleepTimerMinCustom.SelectedItem;
            int ss = (int)SleepTimerSecCustom.SelectedItem;
            // A total under 5 s is not saved; the seconds box is moved to 5 instead.
            if (hh.Equals(0) && mm.Equals(0) && ss < 5)
            {
                SleepTimerSecCustom.SelectedItem = 5;
            }
            else
            {
                // Example: 1 h 2 min 5 s gives 5 + 120 + 3600 = 3725 seconds, which is stored and
                // sent as the new trigger.
                int sleep_timer = Convert.ToInt32(ss + (mm * 60) + (hh * 60 * 60));
                Global.KB.SleepTimer = sleep_timer;
                Global.KB.SetSleepTimerTrigger(Global.KB.SleepTimer);
            }
            // Runs again so the seconds list drops 0–4 when hours and minutes both become 0, or
            // brings them back otherwise.
            UpdateSleepSecCbo();
        }

        /// <summary>
        /// Uses the same conversion as the selection handler but can be called directly. It does
        /// nothing while the OFF radio is checked, so the hidden picker never overwrites the stored
        /// timer. A sub-5-second total only moves the seconds box to 5 and returns without saving.
        /// </summary>
        private void SetSleepTimer()
        {
            if (SleepTimerSecCustom.SelectedIndex.Equals(-1) || SleepTimerMinCustom.SelectedIndex.Equals(-1) || SleepTimerHourCustom.SelectedIndex.Equals(-1)) return;
            if (RB_KBSleepTimer_OFF.IsChecked.Equals(true)) return;
            int hh = (int)SleepTimerHourCustom.SelectedItem;
            int mm = (int)SleepTimerMinCustom.SelectedItem;
            int ss = (int)SleepTimerSecCustom.SelectedItem;
            if (hh.Equals(0) && mm.Equals(0) && ss < 5)
            {
                SleepTimerSecCustom.SelectedItem = 5;
                return;
            }
            int sleep_timer = Convert.ToInt32(ss + (mm * 60) + (hh * 60 * 60));
            Global.KB.SleepTimer = sleep_timer;
            Global.KB.SetSleepTimerTrigger(Global.KB.SleepTimer);
        }

        /// <summary>
        /// Keeps the seconds list consistent with the 5-second minimum. With 0 h and 0 min it
        /// offers 5..59 (55 items); otherwise it offers 0..59 (60 items). The Count checks rebuild
        /// the list only when the current one is the other kind. It returns at once when KBType is
        /// 0.
        /// </summary>
        private void UpdateSleepSecCbo()
        {
            if (KBType == 0) return;
            // Cleared so that replacing ItemsSource and reselecting is not treated as user input
            // by SleepTimerCustom_SelectionChanged.
            sleep_timer_init = false;
            if ((int)SleepTimerHourCustom.SelectedValue == 0 && (int)SleepTimerMinCustom.SelectedValue == 0)
            {
                if (SleepTimerSecCustom.Items.Count > 55)
                {
                    // The selection is saved first and reapplied to the new list, because setting
                    // ItemsSource to null drops the current selection.
                    object tmp = SleepTimerSecCustom.SelectedItem;
                    SleepTimerSecCustom.ItemsSource = null;
                    List<int> list = new List<int>();
                    for (int i = 5; i < 60; i++)
                    {
                        list.Add(i);
                    }
                    SleepTimerSecCustom.ItemsSource = list;
                    SleepTimerSecCustom.SelectedItem = tmp;
                }
            }
            else
            {
                if (SleepTimerSecCustom.Items.Count < 60)
                {
                    object tmp = SleepTimerSecCustom.SelectedItem;
                    SleepTimerSecCustom.ItemsSource = null;
                    List<int> list = new List<int>();
                    for (int i = 0; i < 60; i++)
                    {
                        list.Add(i);
                    }
                    SleepTimerSecCustom.ItemsSource = list;
                    SleepTimerSecCustom.SelectedItem = tmp;
                }
            }
            sleep_timer_init = true;
        }

        private void RB_KB_Partial_left_Click(object sender, RoutedEventArgs e)
        {
            UpdateRGBText();
        }

        private void RB_KB_Partial_Mid_Click(object sender, RoutedEventArgs e)
        {
            UpdateRGBText();
        }

        private void RB_KB_Partial_right_Click(object sender, RoutedEventArgs e)
        {
            UpdateRGBText();
        }        

        private void BTN_color_picker_MouseLeave(object sender, MouseEventArgs e)
        {
            UpdateRGBText();
        }

        private void RB_KB_Partial_MouseLeave(object sender, MouseEventArgs e)
        {
            grid_KB_ALL.InvalidateVisual();
        }

        private void RB_KB_Partial_MouseEnter(object sender, MouseEventArgs e)
        {
            grid_KB_ALL.InvalidateVisual();
        }        

        /// <summary>
        /// Starts a box selection, only when KBType is 3 and per-key static mode is checked. The
        /// dashed rectangle starts at the press point with zero size and is added to main once;
        /// later drags reuse the same myRect.
        /// </summary>
        private void main_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (KBType != 3 || RB_LEDMode_Perkey_static.IsChecked == false) return;
            start_point = e.GetPosition(this);
            myRect.Stroke = Brushes.White;
            myRect.StrokeDashArray = new DoubleCollection() { 2 };
            myRect.Fill = Brushes.Transparent;
            myRect.HorizontalAlignment = HorizontalAlignment.Left;
            myRect.VerticalAlignment = VerticalAlignment.Top;
            myRect.Margin = new Thickness(start_point.X, start_point.Y, 0, 0);
            myRect.Height = 0;
            myRect.Width = 0;
            if (!main.Children.Contains(myRect)) main.Children.Add(myRect);

            // Without Ctrl, the old selection is replaced. If the press lands strictly inside a
            // key's bounds, every checkbox except the first matching key is unchecked, and that
            // key keeps its state; otherwise all are unchecked. A press exactly on a key edge hits
            // no key.
            if (!System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) && !System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl))
            {
                var tmp_kbl = kbl.Where(tmp => tmp.LeftPoint < start_point.X && tmp.RightPoint > start_point.X && tmp.TopPoint < start_point.Y && tmp.BottomPoint > start_point.Y);
                if (tmp_kbl.Count() != 0)
                { 
                    foreach (CheckBox cb in canvas_kb.Children)
                    {
                        if (!tmp_kbl.First().Name.Equals(cb.Name)) { cb.IsChecked = false; }
                    }
                }
                else
                {
                    foreach (CheckBox cb in canvas_kb.Children)
                    {
                        cb.IsChecked = false;
                    }
                }
            }
            else
            {                
                // With Ctrl held, nothing is unchecked. Keys already checked are copied into
                // kbl_keep so the drag will not uncheck them when the box moves off them. Every
                // child of canvas_kb is cast to CheckBox here.
                foreach (CheckBox cb in canvas_kb.Children)
                {
                    if (cb.IsChecked == true)
                    {
                        int i = kbl.FindIndex(x => x.Name.Equals(cb.Name));
                        // A checkbox whose name has no match in kbl is skipped.
                        if (i != -1)
                        {                            
                            kbl_keep.Add(kbl[i]);
                        }
                    }
                } 
            }
            // Capturing the mouse keeps move and button-up events going to main even if the
            // pointer leaves it. is_mouse_trigger lets main_MouseMove act only after a press has
            // been handled here.
            is_mouse_trigger = true;
            main.CaptureMouse();
        }

        /// <summary>
        /// On each move with the left button held after a press, grows the rectangle and updates
        /// the checkboxes.
        /// </summary>
        private void main_MouseMove(object sender, MouseEventArgs e)
        {
            if (KBType != 3 || RB_LEDMode_Perkey_static.IsChecked == false) return;
            if (e.LeftButton != MouseButtonState.Pressed) return;
            if (!is_mouse_trigger) return;

            end_point = e.GetPosition(this);
            double diff_x = end_point.X - start_point.X;
            double diff_y = end_point.Y - start_point.Y;

            // Width and Height cannot be negative, so all four drag directions are normalised: the
            // margin takes the smaller X and Y, and the size takes the absolute differences.
            // Example: start (100, 50) and end (60, 80) give diff_x = -40 and diff_y = 30, so the
            // margin is (60, 50), width 40 and height 30.
            if (diff_x >= 0 && diff_y >= 0)
            {
                myRect.Margin = new Thickness(start_point.X, start_point.Y, 0, 0);
                myRect.Width = diff_x;
                myRect.Height = diff_y;
            }
            else if (diff_x >= 0 && diff_y < 0)
            {
                myRect.Margin = new Thickness(start_point.X, end_point.Y, 0, 0);
                myRect.Width = diff_x;
                myRect.Height = -diff_y;
            }
            else if (diff_x < 0 && diff_y >= 0)
            {
                myRect.Margin = new Thickness(end_point.X, start_point.Y, 0, 0);
                myRect.Width = -diff_x;
                myRect.Height = diff_y;
            }
            else if (diff_x < 0 && diff_y < 0)
            {
                myRect.Margin = new Thickness(end_point.X, end_point.Y, 0, 0);
                myRect.Width = -diff_x;
                myRect.Height = -diff_y;
            }

            // The same four cases give the box's top-left and bottom-right corners for hit
            // testing.
            Point tmp_left_top;
            Point tmp_right_bottom;
            if (diff_x >= 0 && diff_y >= 0)
            {
                tmp_left_top = start_point;
                tmp_right_bottom = end_point;
            }
            else if (diff_x >= 0 && diff_y < 0)
            {
                tmp_left_top = new Point(start_point.X, end_point.Y);
                tmp_right_bottom = new Point(end_point.X, start_point.Y);
            }
            else if (diff_x < 0 && diff_y >= 0)
            {
                tmp_left_top = new Point(end_point.X, start_point.Y);
                tmp_right_bottom = new Point(start_point.X, end_point.Y);
            }
            else
            {
                tmp_left_top = end_point;
                tmp_right_bottom = start_point;
            }
            
            // A key is left out only when it lies wholly left of, right of, above or below the
            // box. Any overlap counts as a hit, including a key that only touches the box edge.
            // The query is lazy, so it is evaluated again each time it is enumerated below.
            var tmp_kbl = kbl.Where(tmp => !((tmp.LeftPoint < tmp_left_top.X && tmp.RightPoint < tmp_left_top.X) || (tmp.LeftPoint > tmp_right_bottom.X && tmp.RightPoint > tmp_right_bottom.X) || (tmp.TopPoint < tmp_left_top.Y && tmp.BottomPoint < tmp_left_top.Y) || (tmp.TopPoint > tmp_right_bottom.Y && tmp.BottomPoint > tmp_right_bottom.Y)));

            // On the first move of a drag, kbl_last_time is empty, so every hit key is simply
            // checked.
            if (kbl_last_time.Count.Equals(0))
            {
                foreach (KeyBoardLocation tmp in tmp_kbl)
                {
                    foreach (CheckBox cb in canvas_kb.Children)
                    {
                        if (tmp.Name.Equals(cb.Name))
                        {
                            cb.IsChecked = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                // Later moves compare against the previous hits. Keys still inside are removed
                // from kbl_last_time and left alone, and new hits are checked. Whatever remains in
                // kbl_last_time is the set of keys the box has just left.
                foreach (KeyBoardLocation tmp in tmp_kbl)
                {
                    if (kbl_last_time.Contains(tmp))
                    {
                        kbl_last_time.Remove(tmp);
                    }
                    else
                    {
                        foreach (CheckBox cb in canvas_kb.Children)
                        {
                            if (tmp.Name.Equals(cb.Name))
                            {
                                cb.IsChecked = true;
                                break;
                            }
                        }
                    }
                }

                // Keys that left the box are unchecked unless they are in kbl_keep. For example,
                // with Ctrl held and key A already checked, dragging over A and away leaves A
                // checked. Key B, checked only by this drag, is unchecked again when the box
                // leaves it.
                if (kbl_last_time.Count != 0)
                {
                    foreach (KeyBoardLocation tmp in kbl_last_time)
                    {
                        bool is_found = false;

                        foreach (KeyBoardLocation tmp2 in kbl_keep)
                        {
                            if (tmp2.Name.Equals(tmp.Name))
                            {
                                is_found = true;
                            }
                        }
                        
                        if (!is_found)
                        {
                            foreach (CheckBox cb in canvas_kb.Children)
                            {
                                if (tmp.Name.Equals(cb.Name))
                                {
                                    cb.IsChecked = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // The current hits become the reference for the next move.
            kbl_last_time.Clear();
            foreach (KeyBoardLocation tmp in tmp_kbl)
            {
                kbl_last_time.Add(tmp);
            }
        }

        /// <summary>
        /// Ends the drag. It removes the rectangle, clears the per-drag lists so the next press
        /// starts fresh, and releases the capture. Checkbox states stay as the drag left them.
        /// </summary>
        private void main_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (KBType != 3 || RB_LEDMode_Perkey_static.IsChecked == false) return;
            if (main.Children.Contains(myRect)) main.Children.Remove(myRect);
            grid_KB_ALL.InvalidateVisual();
            is_mouse_trigger = false;
            kbl_last_time.Clear();
            kbl_keep.Clear();
            main.ReleaseMouseCapture();
        }

        /// <summary>
        /// Forwards presses on the template root to the box-selection start. Because this is a
        /// Preview event, it runs before the element itself handles the press.
        /// </summary>
        private void templateRoot_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            main_MouseLeftButtonDown(sender, e);
        }

        /// <summary>
        /// Logo mode hides the keyboard panels for the current KBType (2 or 3; other values hide
        /// none of them). It also hides brightness and the sleep timer, keeps the colour grid
        /// enabled but disables the custom picker button, and shows GridLogo. The boot-effect
        /// checkbox is hidden only when SupportOverrideBootEffect() returns true.
        /// </summary>
        private void RB_LEDMode_LOGO_Click(object sender, RoutedEventArgs e)
        {
            switch (KBType)
            {
                case 2:
                    grid_KB_ALL.Visibility = Visibility.Hidden;
                    grid_KB_Partial.Visibility = Visibility.Hidden;
                    Canvas_KB_Effect.Visibility = Visibility.Hidden;
                    break;
                case 3:
                    Show_Color_KBLayout_UI(true, false);
                    grid_LED_Speed.Visibility = Visibility.Hidden;
                    Canvas_Perkey_Effect.Visibility = Visibility.Hidden;
                    break;
                default:
                    break;
            }

            grid_KB_Brightness.Visibility = Visibility.Hidden;
            grid_KB_Sleep_Timer.Visibility = Visibility.Hidden;
            grid_color.IsEnabled = true;
            BTN_color_picker.IsEnabled = false;
            canvas_KB_layout.Visibility = Visibility.Hidden;
            grid_perkey_static.Visibility = Visibility.Hidden;
            GridLogo.Visibility = Visibility.Visible;
            if (Global.KB.SupportOverrideBootEffect())
            {
                ChkKBSelectBootEffect.Visibility = Visibility.Hidden;
            }

            UpdateRGBText();
        }

        /// <summary>
        /// Undoes the Click: brightness, the sleep timer, the picker button, the boot-effect
        /// checkbox (when supported) and the keyboard layout return, and GridLogo is hidden.
        /// </summary>
        private void RB_LEDMode_LOGO_Unchecked(object sender, RoutedEventArgs e)
        {
            grid_KB_Brightness.Visibility = Visibility.Visible;
            grid_KB_Sleep_Timer.Visibility = Visibility.Visible;
            BTN_color_picker.IsEnabled = true;
            if (Global.KB.SupportOverrideBootEffect())
            {
                ChkKBSelectBootEffect.Visibility = Visibility.Visible;
            }
            GridLogo.Visibility = Visibility.Hidden;
            canvas_KB_layout.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Light bar mode hides the same panels as logo mode but leaves BTN_color_picker's enabled
        /// state as it is, and shows GridLightBar.
        /// </summary>
        private void RB_LEDMode_LightBar_Click(object sender, RoutedEventArgs e)
        {
            switch (KBType)
            {
                case 2:
                    grid_KB_ALL.Visibility = Visibility.Hidden;
                    grid_KB_Partial.Visibility = Visibility.Hidden;
                    Canvas_KB_Effect.Visibility = Visibility.Hidden;
                    break;
                case 3:
                    Show_Color_KBLayout_UI(true, false);
                    grid_LED_Speed.Visibility = Visibility.Hidden;
                    Canvas_Perkey_Effect.Visibility = Visibility.Hidden;
                    break;
                default:
                    break;
            }

            grid_KB_Brightness.Visibility = Visibility.Hidden;
            grid_KB_Sleep_Timer.Visibility = Visibility.Hidden;
            grid_color.IsEnabled = true;
            canvas_KB_layout.Visibility = Visibility.Hidden;
            grid_perkey_static.Visibility = Visibility.Hidden;
            GridLightBar.Visibility = Visibility.Visible;
            if (Global.KB.SupportOverrideBootEffect())
            {
                ChkKBSelectBootEffect.Visibility = Visibility.Hidden;
            }

            UpdateRGBText();            
        }

        /// <summary>
        /// Mirrors the light bar Click: restores brightness, the sleep timer, the boot-effect
        /// checkbox when supported and the layout, and hides GridLightBar.
        /// </summary>
        private void RB_LEDMode_LightBar_Unchecked(object sender, RoutedEventArgs e)
        {
            grid_KB_Brightness.Visibility = Visibility.Visible;
            grid_KB_Sleep_Timer.Visibility = Visibility.Visible;
            if (Global.KB.SupportOverrideBootEffect())
            {
                ChkKBSelectBootEffect.Visibility = Visibility.Visible;
            }
            GridLightBar.Visibility = Visibility.Hidden;
            canvas_KB_layout.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Dims the light bar button to 0.3 opacity and disables it. It does nothing when
        /// SupportLightbar() is false; EnableLightBar below reverses it under the same check.
        /// </summary>
        private void DisableLightBar()
        {
            if (Global.KB.SupportLightbar())
            {
                RB_LEDMode_LightBar.Opacity = 0.3;
                RB_LEDMode_LightBar.IsEnabled = false;
            }
        }

        private void EnableLightBar()
        {
            if (Global.KB.SupportLightbar())
            {
                RB_LEDMode_LightBar.Opacity = 1;
                RB_LEDMode_LightBar.IsEnabled = true;
            }
        }

        /// <summary>
        /// IsChecked is a nullable bool, so anything other than true, including null, sends 0.
        /// </summary>
        private void ChkKBSelectBootEffect_Click(object sender, RoutedEventArgs e)
        {
            if (ChkKBSelectBootEffect.IsChecked == true)
            {
                Global.KB.SetOverrideBootEffect(1);
            }
            else
            {
                Global.KB.SetOverrideBootEffect(0);
            }
        }

        private void main_Loaded(object sender, RoutedEventArgs e)
        {
            // Sets the border colour, then reads the system manufacturer name from SMBIOS into
            // System_ManufacturerName before Init_UI and then Open_UI run.
            userControl.BorderBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0xD2));

            SMBIOS System_SMBios = new SMBIOS();
            System_ManufacturerName = System_SMBios.System.ManufacturerName;
            Init_UI();
            Open_UI();            
        }

        /// <summary>
        /// With per-key static checked, the black palette button gets a black border; any exception
        /// is swallowed.
        /// </summary>
        private void RB_LEDMode_Perkey_static_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                BTN_color_plate_black.BorderBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x00, 0x00, 0x00));
            }
            catch
            {

            }
        }

        /// <summary>
        /// When per-key static is unchecked, the black palette button's border comes from slot 9 of
        /// the 10-entry palette read from Global.KB, but only when any of R, G or B is nonzero. If
        /// all channels are 0, a fixed grey (C0, C0, C0) is used instead. If an exception occurs, it
        /// is swallowed and the border is unchanged.
        /// </summary>
        private void RB_LEDMode_Perkey_static_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Media.Color[] palette_color = new System.Windows.Media.Color[10];
                Global.KB.GetPalette(ref palette_color);
                if (palette_color[9].R != 0 || palette_color[9].G != 0 || palette_color[9].B != 0)
                {
                    BTN_color_plate_black.BorderBrush = new SolidColorBrush(Color.FromArgb(0xFF, palette_color[9].R, palette_color[9].G, palette_color[9].B));
                }
                else
                {
                    BTN_color_plate_black.BorderBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xC0, 0xC0, 0xC0));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Opens the X170 light bar mode. It hides keyboard panels by KBType, swaps the brightness
        /// panel, disables the colour grid, then syncs the effect radios and the slider with the
        /// stored X170LB state. Unlike the other bar modes, it shows the speed grid and hides the
        /// boot-effect checkbox whether or not the override is supported.
        /// </summary>
        private void RB_LEDMode_LightBarX170_Click(object sender, RoutedEventArgs e)
        {
            switch (KBType)
            {
                case 2:
                    grid_KB_ALL.Visibility = Visibility.Hidden;
                    grid_KB_Partial.Visibility = Visibility.Hidden;
                    Canvas_KB_Effect.Visibility = Visibility.Hidden;
                    break;
                case 3:
                    Show_Color_KBLayout_UI(true, false);
                    Canvas_Perkey_Effect.Visibility = Visibility.Hidden;
                    break;
                default:
                    break;
            }

            grid_LED_Speed.Visibility = Visibility.Visible;
            // SP_BR holds one child here. It is cleared before SP_BR_X170LB is added, and the
            // Unchecked handler puts SP_BR_KB back the same way.
            SP_BR.Children.Clear();
            SP_BR.Children.Add(SP_BR_X170LB);           

            grid_KB_Sleep_Timer.Visibility = Visibility.Hidden;
            canvas_KB_layout.Visibility = Visibility.Hidden;
            grid_perkey_static.Visibility = Visibility.Hidden;
            GridLightBar_X170.Visibility = Visibility.Visible;
            
            ChkKBSelectBootEffect.Visibility = Visibility.Hidden;
            Canvas_X170LightBar_Effect.Visibility = Visibility.Visible;            
            grid_color.IsEnabled = false;

            // X170LB.Mode picks the effect radio. For breath, blink and meteor, a sub-mode of 0
            // selects the random radio and calls Update_LightBar_UI_OFF; otherwise the custom
            // radio and the stored RGB are shown. Colour cycle, wave, ripple and random make no
            // colour call. An unrecognised Mode checks the meteor radio without a colour call.
            switch (X170LB.Mode)
            {
                case 0xB0:
                    RB_x170_Effect_Static.IsChecked = true;
                    Update_LightBar_UI(0xB0, X170LB.Static_R, X170LB.Static_G, X170LB.Static_B);
                    break;
                case 0xB2:
                    RB_x170_Effect_Breath.IsChecked = true;
                    if (X170LB.BreathMode == 0)
                    {
                        RB_X170_Breath_random.IsChecked = true;
                        Update_LightBar_UI_OFF(0xB2);
                    }
                    else
                    {
                        RB_X170_Breath_custom.IsChecked = true;
                        Update_LightBar_UI(0xB2, X170LB.Breath_R, X170LB.Breath_G, X170LB.Breath_B);
                    }
                    break;
                case 0xB3:
                    RB_x170_Effect_Blink.IsChecked = true;
                    if (X170LB.BlinkMode == 0)
                    {
                        RB_X170_Blink_random.IsChecked = true;
                        Update_LightBar_UI_OFF(0xB3);
                    }
                    else
                    {
                        RB_X170_Blink_custom.IsChecked = true;
                        Update_LightBar_UI(0xB3, X170LB.Blink_R, X170LB.Blink_G, X170LB.Blink_B);
                    }
                    break;
                case 0xB4:
                    RB_x170_Effect_ColorCycle.IsChecked = true;
                    break;
                case 0xB5:
                    RB_x170_Effect_Meteor.IsChecked = true;
                    if (X170LB.MeteorMode == 0)
                    {
                        RB_X170_Meteor_random.IsChecked = true;
                        Update_LightBar_UI_OFF(0xB5);
                    }
                    else
                    {
                        RB_X170_Meteor_custom.IsChecked = true;
                        Update_LightBar_UI(0xB5, X170LB.Meteor_R, X170LB.Meteor_G, X170LB.Meteor_B);
                    }
                    break;
                case 0xB6:
                    RB_x170_Effect_wave.IsChecked = true;
                    break;
                case 0xB7:
                    RB_x170_Effect_ripple.IsChecked = true;
                    break;
                case 0xB8:
                    RB_x170_Effect_Random.IsChecked = true;
                    break;
                default:
                    RB_x170_Effect_Meteor.IsChecked = true;
                    break;
            }
            UpdateSpeedUI();
            // When LED_ON is 0x00 the slider shows 0; X170LB.Brightness itself is not changed
            // here.
            if (X170LB.LED_ON == 0x00)
            {   
                X170LB_BrightnessSlider.Value = 0;
            }
            else
            {              
                X170LB_BrightnessSlider.Value = X170LB.Brightness;
            }

            // Swaps the palette: the colour layer, the black and white buttons, the 10-colour
            // picker, the custom picker and the RGB text are hidden, and the 9-colour picker is
            // shown.
            R_color_plate_layer.Visibility = Visibility.Hidden;
            BTN_color_plate_black.Visibility = Visibility.Hidden;
            BTN_color_plate_white.Visibility = Visibility.Hidden;
            grud_9_color_picker.Visibility = Visibility.Visible;
            grud_10_color_picker.Visibility = Visibility.Hidden;
            grid_color_picker.Visibility = Visibility.Hidden;
            grid_color_text.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Reverses the X170 Click: restores SP_BR_KB, the sleep timer, the boot-effect checkbox
        /// when supported, the keyboard layout and the 10-colour palette, then refreshes the speed
        /// UI.
        /// </summary>
        private void RB_LEDMode_LightBarX170_Unchecked(object sender, RoutedEventArgs e)
        {          
            SP_BR.Children.Clear();
            SP_BR.Children.Add(SP_BR_KB);
            grid_KB_Sleep_Timer.Visibility = Visibility.Visible;
            if (Global.KB.SupportOverrideBootEffect())
            {
                ChkKBSelectBootEffect.Visibility = Visibility.Visible;
            }
            GridLightBar_X170.Visibility = Visibility.Hidden;
            canvas_KB_layout.Visibility = Visibility.Visible;
            Canvas_X170LightBar_Effect.Visibility = Visibility.Hidden;

            R_color_plate_layer.Visibility = Visibility.Visible;
            BTN_color_plate_black.Visibility = Visibility.Visible;
            BTN_color_plate_white.Visibility = Visibility.Visible;
            grud_9_color_picker.Visibility = Visibility.Hidden;
            grud_10_color_picker.Visibility = Visibility.Visible;
            grid_color_picker.Visibility = Visibility.Visible;
            grid_color_text.Visibility = Visibility.Visible;
            UpdateSpeedUI();
        }

        /// <summary>
        /// Does nothing until x170LightBar_InitStatus is true; after that it shows the stored
        /// static colour.
        /// </summary>
        private void RB_x170_Effect_Static_Checked(object sender, RoutedEventArgs e)
        {           
            if (!x170LightBar_InitStatus) return;

            Update_LightBar_UI(0xB0, X170LB.Static_R, X170LB.Static_G, X170LB.Static_B);
        }

        /// <summary>
        /// Uses the same guard, then restores the breath sub-mode and colour the same way the X170
        /// mode opening does: random with colours off for BreathMode 0, otherwise custom with the
        /// stored RGB.
        /// </summary>
        private void RB_x170_Effect_Breath_Checked(object sender, RoutedEventArgs e)
        {          
            if (!x170LightBar_InitStatus) return;

            if (X170LB.BreathMode == 0)
            {
                RB_X170_Breath_random.IsChecked = true;
                Update_LightBar_UI_OFF(0xB2);
            }
            else
            {
                RB_X170_Breath_custom.IsChecked = true;
                Update_LightBar_UI(0xB2, X170LB.Breath_R, X170LB.Breath_G, X170LB.Breath_B);
            }                
        }
    }
}
