/*
 * A tile with buttons that launch a tutorial program and a touchpad gesture configuration tool.
 * The constructor picks default install paths from the operating system's bitness. Each time the
 * root window becomes visible, the tutorial button and the choice of dual or single layout follow
 * whether the tutorial program exists. The configuration path is then rebuilt from a registry
 * install directory and checked on disk. A click runs the program if its file still exists and
 * otherwise closes the root window. Resolution changes rescale the sizes.
 */
using System;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.IO;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for Tutorial.xaml
    /// </summary>
    public partial class Tutorial : UserControl
    {
        /// <summary>
        /// Default paths. The constructor sets them again by bitness, and the visibility handler
        /// may replace the configuration path with one built from the registry.
        /// </summary>
        private string _tutorPath = "C:\\Program Files (x86)\\BRIVERIA\\BRIVERIA Tutor\\BRIVERIA Tutor.exe";
        private string _aSUSTPConfigurePath = "C:\\Program Files (x86)\\BRIVERIA\\BRIVERIA Smart Gesture\\AsTPCenter\\x64\\ASUSTPConfigure64.exe";

        /// <summary>
        /// The paths are set before InitializeComponent. The 64-bit branch points into the Program
        /// Files (x86) folder and the x64 tool, and the 32-bit branch into Program Files and the
        /// x86 tool.
        /// </summary>
        public Tutorial()
        {
            // change path
            if (Environment.Is64BitOperatingSystem)
            {
                _tutorPath = "C:\\Program Files (x86)\\BRIVERIA\\BRIVERIA Tutor\\BRIVERIA Tutor.exe";
                _aSUSTPConfigurePath = "C:\\Program Files (x86)\\BRIVERIA\\BRIVERIA Smart Gesture\\AsTPCenter\\x64\\ASUSTPConfigure64.exe";
            }
            else
            {
                _tutorPath = "C:\\Program Files\\BRIVERIA\\BRIVERIA Tutor\\BRIVERIA Tutor.exe";
                _aSUSTPConfigurePath = "C:\\Program Files\\BRIVERIA\\BRIVERIA Smart Gesture\\AsTPCenter\\x86\\ASUSTPConfigure.exe";
            }

            InitializeComponent();
            UpdateScale();
            StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);
        }

        void RootWindow_ResolutionChangeEvent()
        {
            UpdateScale();
        }

        /// <summary>
        /// Base sizes are multiplied by the root window's factors; for example, with PercentWidth
        /// 0.8 the buttons become 216 wide. When the current language string contains it-IT, the
        /// title font is set to 21 times PercentFont.
        /// </summary>
        private void UpdateScale()
        {
            GuideBTN.Width = 270 * StaticTools.PercentWidth;
            GuideBTN.Height = 105 * StaticTools.PercentHeight;
            
            GuideButtonContent.Width = 270 * StaticTools.PercentWidth;
            GuideButtonContent.Height = 105 * StaticTools.PercentHeight;

            guideTBK.FontSize = 20 * StaticTools.PercentFont;

            SmartGestureBTN.Width = 270 * StaticTools.PercentWidth;
            SmartGestureBTN.Height = 105 * StaticTools.PercentHeight;

            SmartGestureButtonContent.Width = 270 * StaticTools.PercentWidth;
            SmartGestureButtonContent.Height = 105 * StaticTools.PercentHeight;

            SmartGestureTBK.FontSize = 20 * StaticTools.PercentFont;

            ItemTitle.Margin = new Thickness(42.85 * StaticTools.PercentWidth, 0, 0, 42.85 * StaticTools.PercentHeight);
            SmartGestureTBK2.Margin = new Thickness(42.85 * StaticTools.PercentWidth, 0, 0, 42.85 * StaticTools.PercentHeight);

            if (App.strCurLanguage.Contains("it-IT"))
            {
                //For translation issues overflow text in italian
                ItemTitle.FontSize = 21 * StaticTools.PercentFont;
       
            }
        }

        /// <summary>
        /// Runs on both show and hide, but only does anything when the root window becomes visible.
        /// </summary>
        void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            bool tpGesIsExist = false;

            if (StaticTools.RootWindow.IsVisible)
            {
                if (File.Exists(_tutorPath))
                {
                    GuideBTN.IsEnabled = true;
                    GuideBTN.Opacity = App.EnabledOpacity;
                    DualComponent.Visibility = Visibility.Visible;
                    SingleComponent.Visibility = Visibility.Hidden;
                }
                else
                {
                    GuideBTN.IsEnabled = false;
                    GuideBTN.Opacity = App.DisabledOpacity;
                    DualComponent.Visibility = Visibility.Hidden;
                    SingleComponent.Visibility = Visibility.Visible;
                }

                // update path
                try
                {
                    // get registry path
                    Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine;
                    // On a 64-bit OS the key is read under Wow6432Node, the 32-bit registry view.
                    // Any exception in this block is swallowed and leaves tpGesIsExist false.
                    Microsoft.Win32.RegistryKey asData;
                    if (Environment.Is64BitOperatingSystem)
                    {
                        asData = rk.OpenSubKey("SOFTWARE\\Wow6432Node\\BRIVERIA\\BRIVERIA Smart Gesture", false);
                    }
                    else
                    {
                        asData = rk.OpenSubKey("SOFTWARE\\BRIVERIA\\BRIVERIA Smart Gesture", false);
                    }

                    // registry path
                    if (asData != null)
                    {
                        // The "NotFound" default marks a missing InstalledDir value. When the
                        // value is present, the bitness-specific tool path is appended to it.
                        _aSUSTPConfigurePath = asData.GetValue("InstalledDir", "NotFound").ToString();
                        if (_aSUSTPConfigurePath != "NotFound")
                        {
                            if (Environment.Is64BitOperatingSystem)
                            {
                                _aSUSTPConfigurePath =
                                    _aSUSTPConfigurePath + "\\AsTPCenter\\x64\\ASUSTPConfigure64.exe";
                            }
                            else
                            {
                                _aSUSTPConfigurePath =
                                   _aSUSTPConfigurePath + "\\AsTPCenter\\x86\\ASUSTPConfigure.exe";
                            }

                            // tpGesIsExist becomes true only when the key, the value and the file
                            // all exist. Otherwise both gesture buttons are disabled, even if the
                            // default path exists.
                            if (File.Exists(_aSUSTPConfigurePath))
                            {
                                tpGesIsExist = true;
                            }
                        }

                        asData.Close();
                    }
                }
                catch (Exception)
                {
                }

                // update button status
                if (tpGesIsExist)
                {
                    // The two gesture buttons are always enabled or disabled together.
                    SmartGestureBTN.IsEnabled = true;
                    SmartGestureBTN.Opacity = App.EnabledOpacity;

                    SmartGestureBTN2.IsEnabled = true;
                    SmartGestureBTN2.Opacity = App.EnabledOpacity;
                }
                else
                {
                    SmartGestureBTN2.IsEnabled = false;
                    SmartGestureBTN2.Opacity = App.DisabledOpacity;

                    SmartGestureBTN.IsEnabled = false;
                    SmartGestureBTN.Opacity = App.DisabledOpacity;
                }
            }
        }

        /// <summary>
        /// The file is checked again at click time; if it is gone, the root window is closed
        /// instead. Any exception while launching is swallowed.
        /// </summary>
        void LaunchASUSTPConfigure()
        {
            try
            {
                string autoTPConfig = _aSUSTPConfigurePath.ToString();
                if (File.Exists(autoTPConfig))
                {
                    StaticTools.RunProcessWithShow(autoTPConfig, true);
                }
                else
                {
                    StaticTools.RootWindow.SetClose();
                }
            }
            catch (Exception)
            {
            }
        }

        private void SmartGestureBTN_Click_1(object sender, RoutedEventArgs e)
        {
            LaunchASUSTPConfigure();
        }

        /// <summary>
        /// Works like the configuration launcher, but uses the tutorial path, which the registry
        /// never changes.
        /// </summary>
        private void LaunchTutor()
        {
            try
            {
                string autoTutorConfig = _tutorPath.ToString();
                if (File.Exists(autoTutorConfig))
                {
                    StaticTools.RunProcessWithShow(autoTutorConfig, true);
                }
                else
                {
                    StaticTools.RootWindow.SetClose();
                }
            }
            catch (Exception)
            {
            }
        }

        private void GuideBTN_Click_1(object sender, RoutedEventArgs e)
        {
            LaunchTutor();
        }
    }
}
