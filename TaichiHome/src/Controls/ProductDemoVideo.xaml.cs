/*
 * A tile that plays a product story video when clicked and is enabled only when that video file
 * exists. Each time the root window shows or first displays, a one-shot 750 ms timer restarts. Its
 * tick reads the install directory from the registry, stores the video path in strExePath and
 * enables or dims the tile. A click looks up Windows Media Player in the registry; if found, it
 * plays the file full screen and closes the root window, and otherwise it passes the path to
 * StaticTools.RunProcessWithShow. Resolution changes rescale the title margin.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using Microsoft.Win32;
using System.IO;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for ProductDemoVideo.xaml
    /// </summary>
    public partial class ProductDemoVideo : UserControl
    {
 
        /// <summary>
        /// Holds the video file path, not an executable, and is empty when the file was not found.
        /// </summary>
        public string strExePath{ get; set; }
        /// <summary>
        /// Set as a side effect of CheckWMPlayerInstall and read by Launch right after that call.
        /// </summary>
        public string MediaPlayerFolderPath{get; set;}
        private DispatcherTimer _UpdateValueTimer = null;
        public ProductDemoVideo()
        {
            InitializeComponent();
            SetUIScale();
            StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.RootWindowInitializedShow += new MainWindow.CallUserControlSourceIsInitialized(RootWindow_InitializedShow);
            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);

            _UpdateValueTimer = new DispatcherTimer();
            _UpdateValueTimer.Interval = new TimeSpan(0,0,0,0,750);
            _UpdateValueTimer.Tick += new  EventHandler(_UpdateValueTimer_Tick);
            // The timer stays idle until the window shows.
            _UpdateValueTimer.Stop();
        }

        private void SetUIScale()
        {
            // The margins are a fixed base of 42.85 scaled by the screen ratio factors.
            ItemTitle.Margin = new Thickness(42.85 * StaticTools.PercentWidth, 0, 0, 42.85 * StaticTools.PercentHeight);
        }

        void _UpdateValueTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer DisTimer = sender as DispatcherTimer;
            // Stopping inside the tick makes the timer fire once per Start.
            DisTimer.Stop();
            CheckFunctionInstallAndUpdateWindow();
        }
 
        void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible == true)
            {
                // Stop then Start restarts the full interval, so quick visibility toggles run the
                // check once, 750 ms after the last show.
                _UpdateValueTimer.Stop();
                _UpdateValueTimer.Start();
            }
        }

        void RootWindow_InitializedShow()
        {
            _UpdateValueTimer.Stop();
            _UpdateValueTimer.Start();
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
            // CheckWMPlayerInstall runs first because && evaluates left to right, so
            // MediaPlayerFolderPath is set before the file name below uses it.
            if (CheckWMPlayerInstall() == true && strExePath != string.Empty)
            {
                System.Diagnostics.Process procLaunchShortcut = new System.Diagnostics.Process();
                procLaunchShortcut.StartInfo.FileName = System.IO.Path.Combine(MediaPlayerFolderPath, "wmplayer.exe");
                // The path is wrapped in quotes so that spaces in it stay one argument.
                procLaunchShortcut.StartInfo.Arguments = "/play /fullscreen \"" + strExePath + "\"";
                procLaunchShortcut.StartInfo.WorkingDirectory = MediaPlayerFolderPath;
                procLaunchShortcut.StartInfo.UseShellExecute = false;
                procLaunchShortcut.StartInfo.CreateNoWindow = true;

                procLaunchShortcut.Start();

                // Close frees only this process handle; the started player keeps running.
                procLaunchShortcut.Close();
                StaticTools.RootWindow.SetClose();
            }
            else if (strExePath != string.Empty)
            {
                StaticTools.RunProcessWithShow(strExePath, true);
            }
        }

        private bool CheckWMPlayerInstall()
        {
            bool bInstalled = false;
            string WMPlayerPath = string.Empty;
            try
            {
                RegistryKey rsLocalMachine = Registry.LocalMachine;
                RegistryKey keyHKLMChildKey = rsLocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\MediaPlayer", false);

                if (keyHKLMChildKey != null)
                {
                    // A missing value yields an empty directory, so the check for "\wmplayer.exe"
                    // fails. Registry errors are swallowed and count as not installed.
                    WMPlayerPath = keyHKLMChildKey.GetValue("Installation DirectoryLFN", "").ToString();
                    bInstalled = File.Exists(WMPlayerPath + "\\wmplayer.exe");
                    keyHKLMChildKey.Close();
                }
            }
            catch (Exception error)
            {

            }

            if (bInstalled == true)
            {
                MediaPlayerFolderPath = WMPlayerPath;
            }
            else
            {
                MediaPlayerFolderPath = string.Empty;
            }

            return bInstalled;
        }

        private void CheckFunctionInstallAndUpdateWindow()
        {
            bool bFunctionInstalled = false;
            string strFunctionPath = string.Empty;
            try
            {
                RegistryKey rsLocalMachine = Registry.LocalMachine;
                RegistryKey keyHKLMChildKey;

                // On a 64-bit OS the 32-bit registry view is reached through the Wow6432Node path.
                if (Environment.Is64BitOperatingSystem)
                    keyHKLMChildKey = rsLocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\BRIVERIA\\BRIVERIA Console", false);
                else
                    keyHKLMChildKey = rsLocalMachine.OpenSubKey("SOFTWARE\\BRIVERIA\\BRIVERIA Console", false);

                if (keyHKLMChildKey != null)
                {
                    // The directory is joined to the file name with no separator added, so the
                    // file is found only if the stored value already ends in a backslash.
                    strFunctionPath = keyHKLMChildKey.GetValue("InstalledDir", "").ToString() + "ProductStory.mp4";
                    bFunctionInstalled = File.Exists(strFunctionPath);
                    keyHKLMChildKey.Close();
                }
            }
            catch (Exception error)
            {

            }

            // Without the file the grid is disabled to block clicks, and the path is cleared so
            // Launch does nothing.
            if (bFunctionInstalled == true)
            {
                strExePath = strFunctionPath;
                splendidIcon.Opacity = App.EnabledOpacity;
                mainGrid.IsEnabled = true;
            }
            else
            {
                strExePath = string.Empty;
                mainGrid.IsEnabled = false;
                splendidIcon.Opacity = App.DisabledOpacity;
            }
        }
    }
}
