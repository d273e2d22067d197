/*
 * The confirm box laid over a page: a title, a message, and OK and Cancel, which raise OKEvent and
 * CancelEvent; the page hides the box.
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

        /// <summary>The mtlanguage.ini keys of the texts the pages show by number (1, 2: the GPU switch).</summary>
        static readonly string[] TextKeys = { "", "_GPU Switch", "_MsgGPUSwitchRestart" };
        readonly TextBlock T_Title = new TextBlock { FontWeight = FontWeights.Bold, Margin = new Thickness(4) };
        readonly TextBlock T_Message = new TextBlock { TextWrapping = TextWrapping.Wrap, Margin = new Thickness(4) };

        public UserControl_DialogBox()
        {
            Button ok = new Button { Content = "OK", Width = 80, Margin = new Thickness(4) };
            Button cancel = new Button { Content = "Cancel", Width = 80, Margin = new Thickness(4) };
            ok.Click += (s, e) => { if (OKEvent != null) OKEvent(); };
            cancel.Click += (s, e) => { if (CancelEvent != null) CancelEvent(); };
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center };
            panel.Children.Add(ok);
            panel.Children.Add(cancel);
            StackPanel box = new StackPanel { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            box.Children.Add(T_Title);
            box.Children.Add(T_Message);
            box.Children.Add(panel);
            Content = box;
        }

        /// <summary>Shows the box with the texts numbered title and message.</summary>
        public void Show(int title, int message)
        {
            T_Title.Text = Global.MultiLang.Translation(TextKeys[title]);
            T_Message.Text = Global.MultiLang.Translation(TextKeys[message]);
            Visibility = Visibility.Visible;
        }
    }
}
