/*
 * Reads an executable path from the registry, enables or dims a clickable tile depending on
 * whether that file exists, and launches the file on click. Each time the root window becomes
 * visible or fires its initialized-show event, a one-shot 750 ms DispatcherTimer restarts. Its
 * tick stops the timer and runs the registry check, which stores the path in strExePath for
 * Launch. StaticTools.RootWindow must exist before construction, because the constructor
 * subscribes to its events.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Win32;

namespace TaichiHome.Controls
{
    public partial class DesktopSuperNote
    {
        public string strExePath { get; set; }
        private DispatcherTimer _UpdateValueTimer;

        public DesktopSuperNote()
        {
            InitializeComponent();
            SetUIScale();

            StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.RootWindowInitializedShow += new MainWindow.CallUserControlSourceIsInitialized(RootWindow_InitializedShow);
            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);

            _UpdateValueTimer = new DispatcherTimer();
            _UpdateValueTimer.Interval = new TimeSpan(0, 0, 0, 0, 750);
            _UpdateValueTimer.Tick += new EventHandler(_UpdateValueTimer_Tick);
            _UpdateValueTimer.Stop();
        }

        private void SetUIScale()
        {
            // The 42.85 base is scaled by the screen factors; with PercentWidth 1.5 the left
            // margin becomes 64.275.
            ItemTitle.Margin = new Thickness(42.85 * StaticTools.PercentWidth, 0, 0, 42.85 * StaticTools.PercentHeight);
        }

        private void _UpdateValueTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer src = (sender as DispatcherTimer);

            // Stopping here makes each restart fire exactly once rather than every 750 ms.
            src.Stop();
            CheckFunctionInstallAndUpdateWindow();
        }

        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible)
            {
                // Stop then Start restarts the countdown, so events that arrive within 750 ms of
                // each other lead to a single check.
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

        private void mainGrid_Click(object sender, RoutedEventArgs e)
        {
            Launch();
        }

        private void Launch()
        {
            if (strExePath != string.Empty)
            {
                StaticTools.RunProcessWithShow(strExePath, true);
            }
        }

        private void CheckFunctionInstallAndUpdateWindow()
        {
            bool bIsEnable = false;

            // Reading the install path is necessary
            try
            {
                RegistryKey myKey = Registry.ClassesRoot;
                RegistryKey registerKey = myKey.OpenSubKey(@"SupernoteForDesktopFile\DefaultIcon", false);
                if (registerKey != null)
                {
                    string value =registerKey.GetValue("","").ToString();
                    // Drops the last two characters of the key's default value, so
                    // "C:\App\app.exe,0" becomes "C:\App\app.exe"; an empty or one-character value
                    // makes Substring throw, and the catch leaves the tile disabled.
                    strExePath = value.Substring(0,value.Length-2);
                    bIsEnable = File.Exists(strExePath);
                    registerKey.Close();
                }
                else
                {
                    strExePath = string.Empty;
                }
            }
            catch (Exception ex) { }

            // Any exception above leaves bIsEnable false, so the tile ends up dimmed and disabled.
            if (bIsEnable)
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
    }
}
