/*
 * Shows a launcher tile only when a program's install path can be read from the registry, and runs
 * that program when the tile is clicked. Each time the root window becomes visible, the path is
 * looked up again and stored in strExePath, which Launch then uses. The tile's margin is rescaled
 * on resolution changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for VideoMagic.xaml
    /// </summary>
    public partial class VideoMagic : UserControl
    {
        /// <summary>
        /// Holds the last path found by the visibility handler; an empty string means nothing was
        /// found.
        /// </summary>
        public string strExePath { get; set; }
        

        public VideoMagic()
        {
            this.InitializeComponent();
            SetUIScale();           
            StaticTools.RootWindow.IsVisibleChanged += RootWindow_IsVisibleChanged;
            StaticTools.RootWindow.ResolutionChangeEvent += RootWindow_ResolutionChangeEvent;            
        }

        private void SetUIScale()
        {
            this.ItemTitle.Margin = new Thickness((42.85 * StaticTools.PercentWidth), 0, 0, (42.85 * StaticTools.PercentHeight));
        }

        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Window window = sender as Window;

            if (window.IsVisible)
            {
                Visibility visible;
                // Stores the lookup result and tests it in the same expression. Hidden, unlike
                // Collapsed, keeps the tile's layout space.
                if ((strExePath = GetVideoMagicInstalledPath()) != "")
                {
                    visible = Visibility.Visible;
                }
                else
                {
                    visible = Visibility.Hidden;
                }
                // Writes Visibility only when it changes, which avoids a needless property update
                // on every show.
                if (this.mainGrid.Visibility != visible)
                {
                    this.mainGrid.Visibility = visible;
                }
            }
        }

        private void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        private void mainGrid_Click(object sender, RoutedEventArgs e)
        {
            Launch();
        }

        /// <summary>
        /// An error is shown to the user, with the path appended, only when the file is missing;
        /// any other launch failure is silent.
        /// </summary>
        private void Launch()
        {
            try
            {
                StaticTools.RunProcessWithShow(strExePath, true);
            }
            catch (Exception ex)
            {
                if (!System.IO.File.Exists(strExePath))
                {
                    MessageBox.Show(ex.Message + "\n" + strExePath);
                }
            }
        }

        /// <summary>
        /// Returns an empty string when the key is missing or reading fails. "Main" is preferred,
        /// and when it is absent the path is built from InstallPath. If InstallPath is absent too,
        /// the result is empty.
        /// </summary>
        public static string GetVideoMagicInstalledPath()
        {
            string strPath = string.Empty;
            try
            {
                Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey reg;
                // On a 64-bit OS the key is read from Wow6432Node, where 32-bit programs' entries
                // are stored.
                if (Environment.Is64BitOperatingSystem)
                {
                    reg = localMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\CyberLink\PowerStarter", false);
                }
                else
                {
                    reg = localMachine.OpenSubKey(@"SOFTWARE\CyberLink\PowerStarter", false);
                }
                if (reg != null)
                {
                    if (reg.GetValue("Main") != null)
                    {
                        strPath = reg.GetValue("Main").ToString();
                    }
                    // A Main value that exists but is empty also falls through to this InstallPath
                    // branch.
                    if (strPath == string.Empty)
                    {
                        string strInstallPath = reg.GetValue("InstallPath", "").ToString();
                        if (strInstallPath != string.Empty)
                        {
                            // For example, an InstallPath of D:\Apps gives D:\Apps followed by the
                            // executable name. A value that already ends in a backslash produces a
                            // doubled one.
                            strPath = strInstallPath + @"\PowerStarter.exe";
                        }
                    }
                    reg.Close();
                }
            }
            catch (Exception) { }
            return strPath;
        }
    }
}
