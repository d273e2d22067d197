/*
 * One entry of the FlexiKey profile list: the profile's icon and name.
 */
using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace CC.UControl
{
    public class UserControl_profile : UserControl
    {
        public TextBlock T_porfileName = new TextBlock();
        readonly Image image = new Image { Width = 24, Height = 24 };
        string imageFileName = "";

        public UserControl_profile()
        {
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(image);
            panel.Children.Add(T_porfileName);
            Content = panel;
        }

        /// <summary>The icon file; an empty or missing file shows the default profile image.</summary>
        public string ImageFileName
        {
            get { return imageFileName; }
            set
            {
                imageFileName = value ?? "";
                image.Source = new BitmapImage(File.Exists(imageFileName) ? new Uri(Path.GetFullPath(imageFileName)) : new Uri("/CC;component/Image/Page_FlexiKey/profile/btn_profile_normal.png", UriKind.RelativeOrAbsolute));
            }
        }
    }
}
