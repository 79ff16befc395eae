/*
 * A dialog that opens one of four shared folders on the tablet in the shell. The constructor
 * scales fixed design sizes by StaticTools.PercentWidth and PercentHeight. Each folder button
 * joins the stored tablet address with a "\Trio-" share name and passes it to OpenShareFolder,
 * which checks that the folder exists and then starts it. The close button and OK both close the
 * window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for TrioAndroidDisk_Window.xaml
    /// </summary>
    public partial class TrioAndroidDisk_Window : Window
    {
        /// <summary>
        /// A TrioAndroidDisk is built only so that TrioAddress can be called, which reads the
        /// static Trioaddress field. Building it also runs that control's constructor, which reads
        /// the registry and subscribes to the root window's event.
        /// </summary>
        TrioAndroidDisk PadSharing = new TrioAndroidDisk();
        /// <summary>
        /// The share name is appended to the stored address: for an address A, the Download button
        /// opens A\Trio-Download.
        /// </summary>
        private static readonly string _prefix = "\\Trio-";
        string Tag_a = _prefix + "Internal Disk";
        string Tag_b = _prefix + "Download";
        string Tag_c = _prefix + "Music";
        string Tag_d = _prefix + "DCIM";
        public TrioAndroidDisk_Window()
        {
            InitializeComponent();
            // Sizes are given for a 1019 x 766 design and multiplied by the screen ratios, so with
            // PercentWidth 1.5 the window is 1528.5 wide.
            this.Width = 1019 * StaticTools.PercentWidth;
            this.Height = 766 * StaticTools.PercentHeight;
            closeBTN.Width = 42 * StaticTools.PercentWidth;
            closeBTN.Height = 42 * StaticTools.PercentHeight;
            closeBTN.Margin = new Thickness(0, 42 * StaticTools.PercentHeight, 42 * StaticTools.PercentWidth, 0);
            // The four buttons form a two-by-two grid through opposite margins. Horizontally, 212
            // + 607 and 542 + 277 each leave 200 of the 1019 design width for the button.
            AllFolderShareBTN.Margin = new Thickness(212 * StaticTools.PercentWidth, 0, 607 * StaticTools.PercentWidth, 218 * StaticTools.PercentHeight);
            DownloadShareBTN.Margin = new Thickness(542 * StaticTools.PercentWidth, 0, 277 * StaticTools.PercentWidth, 218 * StaticTools.PercentHeight);
            MusicShareBTN.Margin = new Thickness(212 * StaticTools.PercentWidth, 218 * StaticTools.PercentHeight, 607 * StaticTools.PercentWidth, 0);
            DCIMShareBTN.Margin = new Thickness(542 * StaticTools.PercentWidth, 218 * StaticTools.PercentHeight, 277 * StaticTools.PercentWidth, 0);
            PadDiscShareTitle.FontSize = 75 * StaticTools.PercentWidth;
            PadDiscShareTitle.Margin = new Thickness(83 * StaticTools.PercentWidth, 50 * StaticTools.PercentHeight, 0, 0);
            BOK.Width = 200 * StaticTools.PercentWidth; 
            BOK.Height = 60 * StaticTools.PercentHeight;
            BOK.Margin = new Thickness(0, 0, 80 * StaticTools.PercentWidth, 43 * StaticTools.PercentHeight);
            OkBTNContent.FontSize = 34 * StaticTools.PercentWidth;
        }
        private void BClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void BOK_Click(object sender, RoutedEventArgs e)
        {
            // Closes the window. LaunchPadSharing creates a new window on every
            // open, so this one is not shown again.
            this.Close();
        }
        private void AllFolderShareClick(object sender, RoutedEventArgs e)
        {
            // Like the other three, this handler shows the exception
            // message, such as the DirectoryNotFoundException naming the missing path.
            try
            {
                Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
                OpenShareFolder(PadSharing.TrioAddress().ToString() + Tag_a);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void DownloadShareClick(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenShareFolder(PadSharing.TrioAddress().ToString() + Tag_b);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void MusicShareClick(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenShareFolder(PadSharing.TrioAddress().ToString() + Tag_c);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void DCIMShareClick(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenShareFolder(PadSharing.TrioAddress().ToString() + Tag_d);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Directory.Exists returns false instead of throwing for an unreachable share, so a
        /// disconnected tablet shows up as DirectoryNotFoundException carrying the path.
        /// Process.Start then hands an existing folder to the shell, which opens it in a folder
        /// window.
        /// </summary>
        private static void OpenShareFolder(string path)
        {
            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException(path);
            }
            Process.Start(path);
        }

    }
}
