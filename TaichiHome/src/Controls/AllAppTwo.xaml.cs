/*
 * Second tile row. The four web tiles open a site through StaticTools.RunProcessWithShow with true
 * and leave the root window open, while the chat tile starts its app through the launcher and then
 * closes the root window. The constructor scales each label margin once, as in the first row.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Automation;
using Microsoft.Win32;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using TaichiHome;
using System.Management;
using System.Xml.Serialization;
using System.IO.Pipes;
using System.Windows.Automation.Peers;
using System.Security.AccessControl;
using System.Security.Principal;
namespace TaichiHome.Controls
{
    /// <summary>
    /// AllAppTwo.xaml 的互動邏輯
    /// </summary>
    public partial class AllAppTwo : System.Windows.Controls.UserControl
    {
        public AllAppTwo()
        {
            InitializeComponent();
            // Left margin times PercentWidth, bottom times PercentHeight, top and right set to 0;
            // a bottom margin of 10 with PercentHeight 0.8 becomes 8.
            facebookTBK.Margin = new Thickness(facebookTBK.Margin.Left * StaticTools.PercentWidth, 0, 0, facebookTBK.Margin.Bottom * StaticTools.PercentHeight);
            GoogleMapTBK.Margin = new Thickness(GoogleMapTBK.Margin.Left * StaticTools.PercentWidth, 0, 0, GoogleMapTBK.Margin.Bottom * StaticTools.PercentHeight);
            SkypeTBK.Margin = new Thickness(SkypeTBK.Margin.Left * StaticTools.PercentWidth, 0, 0, SkypeTBK.Margin.Bottom * StaticTools.PercentHeight);
            searchTBK.Margin = new Thickness(searchTBK.Margin.Left * StaticTools.PercentWidth, 0, 0, searchTBK.Margin.Bottom * StaticTools.PercentHeight);
            youtubeTBK.Margin = new Thickness(youtubeTBK.Margin.Left * StaticTools.PercentWidth, 0, 0, youtubeTBK.Margin.Bottom * StaticTools.PercentHeight);
        }

        /// <summary>
        /// Unlike the app tiles, the web tiles never call SetClose, so the control center stays
        /// open after the site is opened.
        /// </summary>
        private void FacebookLaunchBTN_Click(object sender, RoutedEventArgs e)
        {
            StaticTools.RunProcessWithShow("http://www.facebook.com", true);
        }

        private void GoogleMapLaunchBTN_Click(object sender, RoutedEventArgs e)
        {
            StaticTools.RunProcessWithShow("http://maps.google.com", true);
        }

        /// <summary>
        /// Same launch-then-close steps as the chat tile in the other row, so both tiles behave
        /// alike.
        /// </summary>
        private void SkypeLaunchBTN_Click(object sender, RoutedEventArgs e)
        {
            StaticTools.LaunchMetroAppWithMetroAppLauncher("skype");
            StaticTools.RootWindow.SetClose();
        }

        private void RunSkypeMetroApp()
        {
            StaticTools.SimulateKeyboard = true;
            System.Windows.Forms.SendKeys.SendWait("^{ESC}");
            System.Windows.Forms.SendKeys.SendWait("Skype");
            System.Windows.Forms.SendKeys.SendWait("{ENTER}");
            StaticTools.SimulateKeyboard = false;
        }

        /// <summary>
        /// Same single call as the other web tiles; only the address differs.
        /// </summary>
        private void GoogleSearchLaunchBTN_Click(object sender, RoutedEventArgs e)
        {
            StaticTools.RunProcessWithShow("http://www.google.com", true);
        }

        private void YoutubeLaunchBTN_Click(object sender, RoutedEventArgs e)
        {
            StaticTools.RunProcessWithShow("http://www.youtube.com", true);
        }
    }
}
