/*
 * A tile that is enabled only when a registry entry points to an existing executable, and that
 * launches it when clicked. Showing the root window, or it becoming visible, restarts a 750 ms
 * one-shot timer whose tick runs the registry and file check and sets the tile's enabled state and
 * opacity. A resolution change from the root window reapplies the scaled title margin. The click
 * path uses the strExePath found by the last check.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Threading;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for BRIVERIABackTracker.xaml
    /// </summary>
    public partial class BRIVERIABackTracker : UserControl
    {
        /// <summary>
        /// Holds the directory from the registry "Path" value joined with the executable name. It
        /// is set to empty when the key is absent and stays unset until the first check.
        /// </summary>
        public string strExePath { get; set; }
        /// <summary>
        /// Used as a one-shot: each tick stops the timer, so each Start leads to a single check.
        /// </summary>
        private DispatcherTimer _UpdateValueTimer;
        public BRIVERIABackTracker()
        {
            InitializeComponent();
            SetUIScale();
            StaticTools.RootWindow.IsVisibleChanged += RootWindow_IsVisibleChanged;
            StaticTools.RootWindow.RootWindowInitializedShow += RootWindow_InitializedShow;
            StaticTools.RootWindow.ResolutionChangeEvent += RootWindow_ResolutionChangeEvent;

            _UpdateValueTimer = new DispatcherTimer();
            // 750 ms between the last restart and the check.
            _UpdateValueTimer.Interval = new TimeSpan(0, 0, 0, 0, 750);
            _UpdateValueTimer.Tick += _UpdateValueTimer_Tick;
            _UpdateValueTimer.Stop();
        }
        #region Procedures and Methods
        private void SetUIScale()
        {
            // Both offsets are 42.85 scaled by the root window's width and height factors.
            ItemTitle.Margin = new Thickness(42.85 * StaticTools.PercentWidth, 0, 0, 42.85 * StaticTools.PercentHeight);
        }
        private void _UpdateValueTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            timer.Stop();
            CheckFunctionInstallAndUpdateWindow();
        }
        /// <summary>
        /// Stop then Start restarts the interval, so quick repeated changes lead to one check 750
        /// ms after the last one.
        /// </summary>
        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible)
            {
                _UpdateValueTimer.Stop();
                _UpdateValueTimer.Start();
            }
        }

        private void RootWindow_InitializedShow()
        {
            _UpdateValueTimer.Stop();
            _UpdateValueTimer.Start();
        }
        private void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        /// <summary>
        /// On a 64-bit OS the key is read under Wow6432Node. Any exception leaves
        /// isOldVersionInstalled false, which disables the tile.
        /// </summary>
        private void CheckFunctionInstallAndUpdateWindow()
        {
            bool isOldVersionInstalled = false;

            try
            {
                RegistryKey HKLM = Registry.LocalMachine;
                RegistryKey hkey = null;

                if (Environment.Is64BitOperatingSystem)
                {
                    hkey = HKLM.OpenSubKey(@"SOFTWARE\Wow6432Node\BRIVERIA\BRIVERIA Backtracker", false);
                }
                else
                {
                    hkey = HKLM.OpenSubKey(@"SOFTWARE\BRIVERIA\BRIVERIA Backtracker", false);
                }

                if (hkey != null)
                {
                    strExePath = hkey.GetValue(@"Path", "").ToString() + @"\BRIVERIA Backtracker.exe";
                    isOldVersionInstalled = File.Exists(strExePath);
                    hkey.Close();
                }
                else
                {
                    strExePath = string.Empty;
                }
            }
            catch (Exception)
            {
            }

            // Enabled state and opacity are set together so the icon's look matches whether it can
            // be clicked.
            if (isOldVersionInstalled == true)
            {
                splendidIcon.Opacity = App.EnabledOpacity;
                mainGrid.IsEnabled = true;
            }
            else
            {
                mainGrid.IsEnabled = false;
                splendidIcon.Opacity = App.DisabledOpacity;
            }
        }
        #endregion
        private void mainGrid_Click(object sender, RoutedEventArgs e)
        {
            Launch();
        }
        /// <summary>
        /// Nothing happens when the path is empty; a launch failure is shown as a message box
        /// rather than thrown.
        /// </summary>
        private void Launch()
        {
            if (strExePath != string.Empty)
            {
                try
                {
                    StaticTools.RunProcessWithShow(strExePath, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }                
            }
        }
    }
}
