/*
 * One group of an express-key macro (keys pressed together): a row per recorded event with the
 * key name, down or up, and its delay, plus the button that deletes the group.
 */
using System.Windows;
using System.Windows.Controls;

namespace CC.UControl
{
    public class UserControl_ExpressKey_groups : UserControl
    {
        /// <summary>action is true for a key-down (make) event, false for key-up (break).</summary>
        public delegate void KeyDelayTimeHandler(string KeyName, bool action, int delay_time);
        public event KeyDelayTimeHandler KeyDelayTimeChangeEvent;

        public Button BTN_Delete_KeyGroup = new Button { Content = "X", HorizontalAlignment = HorizontalAlignment.Right };
        readonly StackPanel keys = new StackPanel();
        bool delayEnabled = true;

        public UserControl_ExpressKey_groups()
        {
            BorderThickness = new Thickness(1);
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(BTN_Delete_KeyGroup, Dock.Right);
            panel.Children.Add(BTN_Delete_KeyGroup);
            panel.Children.Add(keys);
            Content = panel;
        }

        public void AddKey(string KeyName, bool IsMake, int delay_time)
        {
            StackPanel row = new StackPanel { Orientation = Orientation.Horizontal };
            row.Children.Add(new TextBlock { Text = KeyName, Width = 90 });
            row.Children.Add(new TextBlock { Text = IsMake ? "\u2193" : "\u2191", Width = 20 });
            TextBox delay = new TextBox { Text = delay_time.ToString(), Width = 60, Visibility = delayEnabled ? Visibility.Visible : Visibility.Hidden };
            // A delay that is no number is not passed on.
            delay.LostFocus += (s, e) =>
            {
                int value;
                if (int.TryParse(delay.Text, out value) && KeyDelayTimeChangeEvent != null)
                    KeyDelayTimeChangeEvent(KeyName, IsMake, value);
            };
            row.Children.Add(delay);
            keys.Children.Add(row);
        }

        /// <summary>Shows or hides the delay boxes of all rows.</summary>
        public void Enable_DelayTime(bool enable)
        {
            delayEnabled = enable;
            foreach (StackPanel row in keys.Children)
                row.Children[2].Visibility = enable ? Visibility.Visible : Visibility.Hidden;
        }
    }
}
