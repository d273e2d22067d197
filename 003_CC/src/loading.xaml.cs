/*
 * A borderless transparent splash window whose XAML size is rescaled once, in the constructor, to
 * the primary screen.
 */
using System.Windows;
using System.Windows.Controls;
using System.Management;
using System.Windows.Threading;
using System.Media;

namespace CC
{
    public partial class loading : Window
    {
        private double _dbRawWidth, _dbRawHeight;
       
        public loading()
        {
            InitializeComponent();
            // Captured before FitWindowSize overwrites Width and Height.
            _dbRawWidth = Width;
            _dbRawHeight = Height;
            FitWindowSize();

        }
        private void FitWindowSize()
        {
            double nPrimaryWidth = SystemParameters.PrimaryScreenWidth;
            double nPrimaryHeight = SystemParameters.PrimaryScreenHeight;
            // At 1920 wide the factor is 1.2, so 400 becomes about 333; at 3840 it is 0.6, giving
            // about 667.
            double dbTimesW = 1920 / nPrimaryWidth  *1.2;
            double dbTimesH = 1080 / nPrimaryHeight *1.2 ;
            this.Width = _dbRawWidth / dbTimesW;
            this.Height = _dbRawHeight / dbTimesH;
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            this.InvalidateVisual();
        }
    }
}
