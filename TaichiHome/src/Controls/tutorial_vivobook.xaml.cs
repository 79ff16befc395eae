/*
 * Shows a tutorial tile and a gesture-settings tile, and enables each one only when its target
 * program is found. The constructor picks default paths by OS bitness.
 * CheckFunctionInstallAndUpdateWindow probes the file system, the installed store apps and the
 * registry again on the root window's first show and each time it becomes visible, then updates
 * buttons, opacity and grid rows. It stores what it finds in the two flags and
 * _aSUSTPConfigurePath, which the click handlers read to decide what to launch.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for Tutorial_VivoBook.xaml
    /// </summary>
    public partial class Tutorial_VivoBook : UserControl
    {

        /// <summary>
        /// Only CheckFunctionInstallAndUpdateWindow sets these flags, and LaunchTutor reads them.
        /// LaunchTutor tests the desktop flag first, so the desktop tutor wins even if the store
        /// app flag is still true from an earlier check.
        /// </summary>
        private bool _desktopTutorInstalled = false;
        private bool _metroTutorialInstalled = false;
        /// <summary>
        /// The constructor overwrites both paths by OS bitness, and the registry lookup in
        /// CheckFunctionInstallAndUpdateWindow replaces _aSUSTPConfigurePath again.
        /// </summary>
        private string _tutorPath = @"C:\Program Files (x86)\BRIVERIA\BRIVERIA Tutor\BRIVERIA Tutor.exe";
        private string _aSUSTPConfigurePath = @"C:\Program Files (x86)\BRIVERIA\BRIVERIA Smart Gesture\AsTPCENTER\x64\ASUSTPConfigure64.exe";

        public Tutorial_VivoBook()
        {
            // On a 64-bit OS both paths point under Program Files (x86) and use the x64 configure
            // executable; on a 32-bit OS they use Program Files and the x86 one.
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

            this.InitializeComponent();
            SetUIScale();           
            // The control rechecks its state on the root window's first show and whenever that
            // window turns visible, and it rescales on resolution changes; these handlers are
            // never removed.
            StaticTools.RootWindow.IsVisibleChanged += RootWindow_IsVisibleChanged;
            StaticTools.RootWindow.RootWindowInitializedShow += RootWindow_InitializedShow;
            StaticTools.RootWindow.ResolutionChangeEvent += RootWindow_ResolutionChangeEvent;
        }

        /// <summary>
        /// Scales text and margins by the StaticTools factors: with PercentWidth 1.5 and
        /// PercentHeight 1.2, fonts become 30, left margins 64.275 and bottom margins 51.42.
        /// </summary>
        private void SetUIScale()
        {
            this.SmartGestureTBK.FontSize = 20 * StaticTools.PercentWidth;
            this.guideTBK.FontSize = 20 * StaticTools.PercentWidth;
            this.ItemTitle.Margin = new Thickness((42.85 * StaticTools.PercentWidth), 0, 0, (42.85 * StaticTools.PercentHeight));
            this.SmartGestureTBK2.Margin = new Thickness((42.85 * StaticTools.PercentWidth),0, 0, (42.85 * StaticTools.PercentHeight));
            // For Italian the title font is set to 21 times PercentWidth; other languages keep the
            // size from XAML.
            if (App.strCurLanguage.Contains("it-IT"))
            {
                ItemTitle.FontSize = 21 * StaticTools.PercentWidth;
            }            

        }

        private void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        /// <summary>
        /// Checks for the desktop tutor file first and looks for the store tutorial app only if
        /// that file is absent. It then checks for the gesture tool through the registry and
        /// updates the matching buttons, opacity and the three rows of innerTutorGrid.
        /// </summary>
        private void CheckFunctionInstallAndUpdateWindow()
        {
            bool isSmartGestureExist = false;
            if (System.IO.File.Exists(_tutorPath))
            {
                guideTBK.Text = App.g_strDesktopBRIVERIATutor;
                GuideBTN.IsEnabled = true;
                tutorGrid.Opacity = App.EnabledOpacity;
                _desktopTutorInstalled = true;
                SingleComponent.Visibility = Visibility.Hidden;
                DualComponent.Visibility = Visibility.Visible;
                // Each row gets a third of 29 percent of Height1: with Height1 at 1000, that is
                // 290 × 0.33 = 95.7 units per row.
                innerTutorGrid.RowDefinitions[0].Height = new GridLength(((App)App.Current).Height1 * 0.29 * 0.33);
                innerTutorGrid.RowDefinitions[1].Height = new GridLength(((App)App.Current).Height1 * 0.29 * 0.33);
                innerTutorGrid.RowDefinitions[2].Height = new GridLength(((App)App.Current).Height1 * 0.29 * 0.33);
            }
            else
            {
                _desktopTutorInstalled = false;
                if (StaticTools.IsInstallMetroApp("B9ECED6F.BRIVERIATutorial_qmba6cd70vzyy!App"))
                {
                    guideTBK.Text = App.g_strMetroBRIVERIATutorial;
                    GuideBTN.IsEnabled = true;
                    tutorGrid.Opacity = App.EnabledOpacity;
                    _metroTutorialInstalled = true;
                    SingleComponent.Visibility = Visibility.Hidden;
                    DualComponent.Visibility = Visibility.Visible;

                    // For Japanese, Korean and Traditional Chinese the middle row gets most of the
                    // space: with Height1 at 1000, the rows are 66.7, 165.3 and 58. Other
                    // languages keep whatever row heights were set before.
                    if (App.strCurLanguage.Contains("ja-JP") || App.strCurLanguage.Contains("ko-KR") || App.strCurLanguage.Contains("zh-TW"))
                    {
                        innerTutorGrid.RowDefinitions[0].Height = new GridLength(((App)App.Current).Height1 * 0.29 * 0.23);
                        innerTutorGrid.RowDefinitions[1].Height = new GridLength(((App)App.Current).Height1 * 0.29 * 0.57);
                        innerTutorGrid.RowDefinitions[2].Height = new GridLength(((App)App.Current).Height1 * 0.29 * 0.20);
                    }
                }
                else
                {
                    _metroTutorialInstalled = false;
                    GuideBTN.IsEnabled = false;
                    tutorGrid.Opacity = App.DisabledOpacity;
                    SingleComponent.Visibility = Visibility.Visible;
                    DualComponent.Visibility = Visibility.Hidden;

                    innerTutorGrid.RowDefinitions[0].Height = new GridLength(((App)App.Current).Height1 * 0.29 * 0.33);
                    innerTutorGrid.RowDefinitions[1].Height = new GridLength(((App)App.Current).Height1 * 0.29 * 0.33);
                    innerTutorGrid.RowDefinitions[2].Height = new GridLength(((App)App.Current).Height1 * 0.29 * 0.33);
                }
            }
            // Any exception during the registry read leaves isSmartGestureExist false, so the
            // gesture buttons end up disabled.
            try
            {
                Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey reg;
                if (Environment.Is64BitOperatingSystem)
                {
                    reg = localMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\BRIVERIA\BRIVERIA Smart Gesture", false);
                }
                else
                {
                    reg = localMachine.OpenSubKey(@"SOFTWARE\BRIVERIA\BRIVERIA Smart Gesture", false);
                }
                if (reg != null)
                {
                    // If InstalledDir is missing, the field keeps the literal NotFound. A later
                    // launch then finds no file and takes the SetClose path.
                    _aSUSTPConfigurePath = reg.GetValue("InstalledDir", "NotFound").ToString();
                    if (_aSUSTPConfigurePath != "NotFound")
                    {
                        if (Environment.Is64BitOperatingSystem)
                        {                            
                            _aSUSTPConfigurePath += @"\AsTPCENTER\x64\ASUSTPConfigure64.exe";
                        }
                        else
                        {
                            _aSUSTPConfigurePath += @"\AsTPCENTER\x86\ASUSTPConfigure.exe";
                        }

                        // The gesture tool counts as present only if the built file exists, not
                        // merely because the registry value does.
                        if (System.IO.File.Exists(_aSUSTPConfigurePath))
                        {
                            isSmartGestureExist = true;
                        }
                    }
                }
                reg.Close();
            }
            catch (Exception) { }


            if (isSmartGestureExist)
            {
                SmartGestureBTN.IsEnabled = true;
                gestureGrid.Opacity = App.EnabledOpacity;
                SmartGestureBTN2.IsEnabled = true;
                SmartGestureBTN2.Opacity = App.EnabledOpacity;
            }
            else
            {
                SmartGestureBTN.IsEnabled = false;
                SmartGestureBTN2.IsEnabled = false;
                gestureGrid.Opacity = App.DisabledOpacity;
                SmartGestureBTN2.Opacity = App.DisabledOpacity;
            }
        }


        private void RootWindow_InitializedShow()
        {
            CheckFunctionInstallAndUpdateWindow();
        }

        /// <summary>
        /// IsVisibleChanged also fires when the window hides, so only the change to visible
        /// triggers a recheck.
        /// </summary>
        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible)
            {
                CheckFunctionInstallAndUpdateWindow();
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
        /// The file is checked again at click time because it may have been removed since the last
        /// recheck. If it is gone, SetClose is called on the root window instead. Any exception is
        /// swallowed.
        /// </summary>
        private void LaunchASUSTPConfigure()
        {
            try
            {
                string soApp = _aSUSTPConfigurePath;
                if (System.IO.File.Exists(soApp))
                {
                    StaticTools.RunProcessWithShow(soApp, true);
                }
                else
                {
                    StaticTools.RootWindow.SetClose();
                }
            }
            catch (Exception) { }
        }

        private void LaunchTutor()
        {
            try
            {
                // Prefers the desktop tutor, then the store app by its app ID, and otherwise calls
                // SetClose on the root window.
                if (_desktopTutorInstalled)
                {
                    string soApp = _tutorPath;
                    if (System.IO.File.Exists(soApp))
                    {
                        StaticTools.RunProcessWithShow(soApp, true);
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
            catch (Exception) { }
        }
    }
}
