/*
 * The confirm box laid over a page: OK and Cancel raise OKEvent and CancelEvent; the page hides
 * the box.
 */
using System.Windows;
using System.Windows.Controls;

namespace CC.UControl
{
    public class UserControl_DialogBox : UserControl
    {
        public delegate void DialogHandler();
        public event DialogHandler OKEvent;
        public event DialogHandler CancelEvent;

        public UserControl_DialogBox()
        {
            Button ok = new Button { Content = "OK", Width = 80, Margin = new Thickness(4) };
            Button cancel = new Button { Content = "Cancel", Width = 80, Margin = new Thickness(4) };
            ok.Click += (s, e) => { if (OKEvent != null) OKEvent(); };
            cancel.Click += (s, e) => { if (CancelEvent != null) CancelEvent(); };
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            panel.Children.Add(ok);
            panel.Children.Add(cancel);
            Content = panel;
        }

        /// <summary>Shows the box; the page's two numbers select nothing more here.</summary>
        public void Show(int title, int message)
        {
            Visibility = Visibility.Visible;
        }
    }
}
