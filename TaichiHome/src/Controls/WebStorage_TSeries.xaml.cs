using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.IO;

namespace TaichiHome.Controls
{
    /// <summary>
    /// WebStorage_TSeries.xaml 的互動邏輯
    /// </summary>
    public partial class WebStorage_TSeries : UserControl
    {
        public string strExePath { get; set; }
        private System.Windows.Threading.DispatcherTimer _UpdateValueTimer;

        #region "Method"

        public WebStorage_TSeries()
        {
            this.InitializeComponent();
            
            this.SetUIScale();

            StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.RootWindowInitializedShow += new MainWindow.CallUserControlSourceIsInitialized(RootWindow_InitializedShow);
            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);

            _UpdateValueTimer = new System.Windows.Threading.DispatcherTimer();
            _UpdateValueTimer.Interval = new TimeSpan(0, 0, 0, 0, 750);
            _UpdateValueTimer.Tick += _UpdateValueTimer_Tick;
            _UpdateValueTimer.Stop();
        }

        private void SetUIScale()
        {
            ItemTitle.Margin = new Thickness(42.85 * StaticTools.PercentWidth, 0, 0, 42.85 * StaticTools.PercentHeight);
        }

        private void _UpdateValueTimer_Tick(object sender, EventArgs e)
        {
            System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
            timer.Stop();
            CheckFunctionInstallAndUpdateWindow();
        }

        void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible)
            {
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
            this.SetUIScale();
        }

        private void mainGrid_Click(object sender, RoutedEventArgs e)
        {
            Launch();
        }

        private void Launch()
        {
            if (this.strExePath != string.Empty)
            {
                StaticTools.RunProcessWithShow(this.strExePath, true);
            }
        }

        private void CheckFunctionInstallAndUpdateWindow()
        {
#if true 
            bool result = false;


            //Find the installed Path from registry.
            //        HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\ECAREME\OmniStore\YoStore
            //        Path: C:\Program Files\ECAREME\YoStore
            string registryPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\ECAREME\OmniStore\YoStore";

            if (Environment.Is64BitOperatingSystem)
            {
                //Find the installed Path from registry.
                //        HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\ECAREME\OmniStore\YoStore
                //        Path: C:\Program Files\ECAREME\YoStore
                registryPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\ECAREME\OmniStore\YoStore";
            }
            else
            {
                //Find the installed Path from registry.
                //        HKEY_LOCAL_MACHINE\SOFTWARE\ECAREME\OmniStore\YoStore
                //        Path: C:\Program Files\ECAREME\YoStore
                registryPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\ECAREME\OmniStore\YoStore";
            }

            try
            {
                strExePath = (string)Registry.GetValue(registryPath, "Path", "");

            }
            catch (Exception)
            {
            }

            if (!string.IsNullOrEmpty(strExePath))
            {
                strExePath = strExePath + "BriveriaWSPanel.exe";
                if (File.Exists(strExePath))
                {
                    result = true;
                }
                else
                {
                    strExePath = string.Empty;
                }
            }
            else
            {
                strExePath = string.Empty;
            }

            if (result)
            {
                mainGrid.IsEnabled = true;
            }
            else
            {
                mainGrid.IsEnabled = false;
            }
#endif
        }

        #endregion
    }
}
