/*
 * Detects up to three installed helpers: a desktop tutor executable, a packaged tutorial app, and
 * a configuration executable located through the registry. It then lays out a single-button or
 * two-button panel to match. CheckFunctionInstallAndUpdateWindow runs on the root window's
 * initialized-show event and whenever the root window becomes visible; it rebuilds INATALL_FLAG
 * from scratch, sets row heights and picks the visible panel. The click handlers then read
 * INATALL_FLAG and the two install booleans to decide what to launch, and a target missing at
 * click time closes the root window. Font sizes follow the resolution-change event.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using System.Timers;
using System.IO;
using Microsoft.Win32;

namespace TaichiHome.ControlsV2
{
    public partial class TutorialV2 : UserControl
    {
        private string _tutorPath = @"C:\Program Files (x86)\BRIVERIA\BRIVERIA Tutor\BRIVERIA Tutor.exe";
        private string _aSUSTPConfigurePath = @"C:\Program Files (x86)\BRIVERIA\BRIVERIA Smart Gesture\AsTPCENTER\x64\ASUSTPConfigure64.exe";
        private bool _desktopTutorInstalled = false;
        private bool _metroTutorialInstalled = false;
        /// <summary>
        /// Sum of the flags below for the tools that were found; each flag is a distinct bit, so
        /// the sum equals their bitwise OR and every combination maps to one value.
        /// </summary>
        private uint INATALL_FLAG;
        private const ushort SMARTGESTURE_FLAG = 0x0001;
        private const ushort TUTORIAL_FLAG = 0x0010;
        private const ushort TUTOR_FLAG = 0x0100;

        public TutorialV2()
        {
            // Sets default paths by OS bitness; the configure path is replaced later when the
            // registry supplies an install directory.
            if (Environment.Is64BitOperatingSystem)
            {
                _tutorPath = @"C:\Program Files (x86)\BRIVERIA\BRIVERIA Tutor\BRIVERIA Tutor.exe";
                _aSUSTPConfigurePath = @"C:\Program Files (x86)\BRIVERIA\BRIVERIA Smart Gesture\AsTPCENTER\x64\ASUSTPConfigure64.exe";
            }
            else
            {
                _tutorPath = @"C:\Program Files\BRIVERIA\BRIVERIA Tutor\BRIVERIA Tutor.exe";
                _aSUSTPConfigurePath = @"C:\Program Files\BRIVERIA\BRIVERIA Smart Gesture\AsTPCENTER\x86\ASUSTPConfigure.exe";
            }

            InitializeComponent();

            SetUIScale();
            

            // Event Handler
            StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.RootWindowInitializedShow += new MainWindow.CallUserControlSourceIsInitialized(RootWindow_InitializedShow);
            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);
        }

        private void SetUIScale()
        {
            SmartGestureTBK2.FontSize = 37d * StaticTools.PercentFont;
            SmartGestureTBK.FontSize = 37d * StaticTools.PercentFont;
            guideTBK.FontSize = 37d * StaticTools.PercentFont;
        }

        private void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        private void CheckFunctionInstallAndUpdateWindow()
        {
            // Reset on every run so that a tool removed since the last check drops out of the
            // flag.
            INATALL_FLAG = 0;
           

            if (File.Exists(_tutorPath))
            {
                INATALL_FLAG += TUTOR_FLAG;
                _desktopTutorInstalled = true;
                // Makes three equal rows, each 0.33 of 29% of Height1; with Height1 at 1080, each
                // row is about 103.4.
                innerTutorGrid.RowDefinitions[0].Height = new GridLength(((App)Application.Current).Height1 * 0.29 * 0.33);
                innerTutorGrid.RowDefinitions[1].Height = new GridLength(((App)Application.Current).Height1 * 0.29 * 0.33);
                innerTutorGrid.RowDefinitions[2].Height = new GridLength(((App)Application.Current).Height1 * 0.29 * 0.33);
            }
            else
            {
                _desktopTutorInstalled = false;
                _metroTutorialInstalled = false;
                // Tutorial title length depend on language
                if (App.strCurLanguage.Contains("ja-JP") || App.strCurLanguage.Contains("ko-KR") || App.strCurLanguage.Contains("zh-TW"))
                {
                    // For these languages the middle row takes 70%: with Height1 at 1080 that is
                    // 219.24, leaving 46.98 above and below. Other languages keep the row heights
                    // already in place.
                    innerTutorGrid.RowDefinitions[0].Height = new GridLength(((App)Application.Current).Height1 * 0.29 * 0.15);
                    innerTutorGrid.RowDefinitions[1].Height = new GridLength(((App)Application.Current).Height1 * 0.29 * 0.70);
                    innerTutorGrid.RowDefinitions[2].Height = new GridLength(((App)Application.Current).Height1 * 0.29 * 0.15);
                }

                // The packaged tutorial is probed only when the desktop tutor is absent, so
                // TUTOR_FLAG and TUTORIAL_FLAG are never both set.
                if (StaticTools.IsInstallMetroApp("B9ECED6F.BRIVERIATutorial_qmba6cd70vzyy!App"))
                {
                    _metroTutorialInstalled = true;
                    INATALL_FLAG += TUTORIAL_FLAG;
                }
            }

            try
            {
                RegistryKey myKey = Registry.LocalMachine;

                RegistryKey registerKey;
                // On a 64-bit OS the 32-bit registry view under Wow6432Node is read.
                if (Environment.Is64BitOperatingSystem)
                {
                    registerKey = myKey.OpenSubKey(@"SOFTWARE\Wow6432Node\BRIVERIA\BRIVERIA Smart Gesture", false);
                }
                else
                {
                    registerKey = myKey.OpenSubKey(@"SOFTWARE\BRIVERIA\BRIVERIA Smart Gesture", false);
                }

                if (registerKey != null)
                {
                    // "NotFound" is the fallback when the value is absent, and in that case the
                    // constructor's default path stays.
                    string installedDir = registerKey.GetValue("InstalledDir", "NotFound").ToString();
                    if (installedDir != "NotFound")
                    {
                        // The bitness-specific subpath is appended to the install directory, and
                        // the flag is added only if the resulting file exists.
                        _aSUSTPConfigurePath = installedDir;
                        if (Environment.Is64BitOperatingSystem)
                            _aSUSTPConfigurePath += @"\AsTPCENTER\x64\ASUSTPConfigure64.exe";
                        else
                            _aSUSTPConfigurePath += @"\AsTPCENTER\x86\ASUSTPConfigure.exe";
                        if (File.Exists(_aSUSTPConfigurePath))
                        {
                            INATALL_FLAG += SMARTGESTURE_FLAG;
                        }
                    }
                }

                registerKey.Close();
            }
            catch (Exception ex) { }

            // Both panels are hidden first so that only the one chosen below ends up visible.
            DualComponent.Visibility = Visibility.Hidden;
            SingleComponent.Visibility = Visibility.Hidden;
            // The reachable values are 0, 0x001, 0x010, 0x100, 0x011 and 0x101, so the default
            // branch handles only the case where nothing was found.
            switch (INATALL_FLAG)
            {
                // Single panel with one button; for this flag SmartGestureBTN_Click_2 launches the
                // configure executable.
                case SMARTGESTURE_FLAG:
                    SmartGestureBTN2.IsEnabled = true;
                    imageButtonSmartGesture2.Visibility = SingleComponent.Visibility = Visibility.Visible;
                    imageButtonTutorial.Visibility = Visibility.Hidden;
                    SmartGestureTBK2.Text = "BRIVERIA Smart Gesture";
                    break;
                case TUTORIAL_FLAG:
                    SmartGestureBTN2.IsEnabled = true;
                    imageButtonSmartGesture2.Visibility = Visibility.Hidden;
                    imageButtonTutorial.Visibility = SingleComponent.Visibility = Visibility.Visible;
                    // The shared title is flattened to one line by replacing newlines with spaces.
                    SmartGestureTBK2.Text = App.g_strMetroBRIVERIATutorial.Replace('\n', ' ');
                    break;
                // This single button runs LaunchTutor, which starts the desktop tutor.
                case TUTOR_FLAG:
                    SmartGestureBTN2.IsEnabled = true;
                    imageButtonSmartGesture2.Visibility = Visibility.Hidden;
                    imageButtonTutorial.Visibility = SingleComponent.Visibility = Visibility.Visible;
                    SmartGestureTBK2.Text = "BRIVERIA Tutor";
                    break;
                // Two-button panel with both buttons enabled at full opacity.
                case SMARTGESTURE_FLAG + TUTORIAL_FLAG:
                    guideTBK.Text = App.g_strMetroBRIVERIATutorial;
                    GuideBTN.IsEnabled = SmartGestureBTN.IsEnabled = true;
                    tutorGrid.Opacity = gestureGrid.Opacity = App.EnabledOpacity;
                    DualComponent.Visibility = Visibility.Visible;
                    break;
                case SMARTGESTURE_FLAG + TUTOR_FLAG:
                    guideTBK.Text = "BRIVERIA Tutor";
                    GuideBTN.IsEnabled = SmartGestureBTN.IsEnabled = true;
                    tutorGrid.Opacity = gestureGrid.Opacity = App.EnabledOpacity;
                    DualComponent.Visibility = Visibility.Visible;
                    break;
                // Nothing was found: the two-button panel still shows, but both buttons are
                // disabled and dimmed.
                default:
                    guideTBK.Text = App.g_strMetroBRIVERIATutorial;
                    GuideBTN.IsEnabled = SmartGestureBTN.IsEnabled = false;
                    tutorGrid.Opacity = gestureGrid.Opacity = App.DisabledOpacity;
                    DualComponent.Visibility = Visibility.Visible;
                    break;
            }
        }

        private void RootWindow_InitializedShow()
        {
            CheckFunctionInstallAndUpdateWindow();
        }

        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible)
            {
                CheckFunctionInstallAndUpdateWindow();
            }
        }

        private void SmartGestureBTN_Click_2(object sender, RoutedEventArgs e)
        {
            // The single-panel button serves three layouts; only the configure-only flag launches
            // the configure tool, and every other value goes to LaunchTutor.
            if (INATALL_FLAG == SMARTGESTURE_FLAG)
            {
                LaunchASUSTPConfigure();
            }
            else
            {
                LaunchTutor();
            }
        }

        private void SmartGestureBTN_Click_1(object sender, RoutedEventArgs e)
        {
            LaunchASUSTPConfigure();
        }

        private void GuideBTN_Click_1(object sender, RoutedEventArgs e)
        {
            LaunchTutor();
        }

        /// <summary>
        /// The file is checked again at click time; if it has vanished, the root window is closed
        /// instead, and any exception is shown in a message box.
        /// </summary>
        private void LaunchASUSTPConfigure()
        {
            try
            {
                string strEXEFilePath = _aSUSTPConfigurePath;
                if (File.Exists(strEXEFilePath))
                {
                     StaticTools.RunProcessWithShow(strEXEFilePath, true);
                }
                else
                {
                    StaticTools.RootWindow.SetClose();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        private void LaunchTutor()
        {
            try
            {
                // The desktop tutor takes precedence over the packaged app; if neither was
                // detected, the root window is closed.
                if (_desktopTutorInstalled)
                {
                    string strEXEFilePath = _tutorPath;
                    if (File.Exists(strEXEFilePath))
                    {
                        StaticTools.RunProcessWithShow(strEXEFilePath, true);
                    }
                    else
                    {
                        StaticTools.RootWindow.SetClose();
                    }
                }
                else if (_metroTutorialInstalled)
                {
                    StaticTools.RunMetroApp("B9ECED6F.BRIVERIATutorial_qmba6cd70vzyy!App");
                }
                else
                {
                    StaticTools.RootWindow.SetClose();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }        
    }       
}
