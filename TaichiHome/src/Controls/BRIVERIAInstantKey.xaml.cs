/*
 * Tile that runs an external program and hides itself unless that program's registry entry is
 * found. Each time the root window becomes visible, GetInstantKeyInstalledPath reads the install
 * folder from HKLM under the Wow6432Node key. The grid is shown only when that read returns a
 * path. A click runs the program at strExePath through StaticTools.RunProcessWithShow, and the
 * title margin is rescaled on each resolution change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using Microsoft.Win32;
using System.IO;
namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for BRIVERIAInstantKey.xaml
    /// </summary>
    public partial class BRIVERIAInstantKey : UserControl
    {

        /// <summary>
        /// Program path passed to RunProcessWithShow when the grid is clicked.
        /// </summary>
        public string strExePath { get; set; }

        public BRIVERIAInstantKey()
        {
            InitializeComponent();
            SetUIScale();
            StaticTools.RootWindow.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);

        }

        private void SetUIScale()
        {
            ItemTitle.Margin = new Thickness(42.85 * StaticTools.PercentWidth, 0, 0, 42.85 * StaticTools.PercentHeight);
        }

        void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Window AssociatedWindow = sender as Window;
            // Only the shown case is handled; when the root window hides, the grid keeps its last
            // visibility.
            if (AssociatedWindow.IsVisible)
            {
                Visibility visibility;
                // The registry is read again on every show, so installing or removing the program
                // takes effect the next time the root window appears.
                if (GetInstantKeyInstalledPath() == "")
                {
                    // Hidden rather than Collapsed, so the tile keeps its layout space.
                    visibility = Visibility.Hidden;
                }
                else
                {
                    visibility = Visibility.Visible;
                }
                // Assigns only on a real change.
                if (this.mainGrid.Visibility != visibility)
                {
                    this.mainGrid.Visibility = visibility;
                }

            }
        }
        
        void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        private void mainGrid_Click(object sender, RoutedEventArgs e)
        {
            Launch();
        }

        private void Launch()
        {
            StaticTools.RunProcessWithShow(strExePath, true);
        }
        public  string GetInstantKeyInstalledPath()
        {
            string rValue = "";
            try
            {
                RegistryKey localkey = Registry.LocalMachine;
                // Opened read-only; a missing key gives null, and the method returns an empty
                // string.
                RegistryKey aResulKey = localkey.OpenSubKey("SOFTWARE\\Wow6432Node\\BRIVERIA\\BRIVERIA Instant Key", false);

                if (aResulKey != null)
                {
                    rValue = aResulKey.GetValue("Path", "").ToString();
                    // If the Path value is missing, the result stays empty, so the button is
                    // hidden.
                    if (rValue != "") rValue = rValue + "\\Ikey_set.exe";
                    aResulKey.Close();
                }
               
            }
            catch (Exception)
            {
            }
            // Any registry error is swallowed, leaving the empty result and a hidden tile; e.g. a
            // Path of D:\Tools yields D:\Tools\Ikey_set.exe.
            return rValue;
        }
    }
}
