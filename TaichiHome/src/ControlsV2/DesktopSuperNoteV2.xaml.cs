using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.IO;

namespace TaichiHome.ControlsV2
{
    /// <summary>
    /// DesktopSuperNoteV2.xaml 的互動邏輯
    /// </summary>
    public partial class DesktopSuperNoteV2 : UserControl
    {
        public string strExePath { get; set; }

        private System.Windows.Threading.DispatcherTimer _UpdateValueTimer;


        #region "Method"

        public DesktopSuperNoteV2()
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
            ItemTitle.FontSize = 38 * StaticTools.PercentFont;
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
            try
            {
                RegistryKey rootKey = Registry.ClassesRoot;
                RegistryKey rkey = rootKey.OpenSubKey(@"SupernoteForDesktopFile\DefaultIcon", false);
                if (rkey != null)
                {
                    string pathValue = rkey.GetValue("", "").ToString();
                    strExePath = pathValue.Substring(0, (pathValue.Length - 2));
                    result = File.Exists(strExePath);
                    rkey.Close();
                }
                else
                {
                    strExePath = string.Empty;
                }

            }
            catch (Exception)
            {
                
            }

            if (result)
            {
                splendidIcon.Opacity = App.EnabledOpacity;
                mainGrid.IsEnabled = true;
            }
            else
            {
                mainGrid.IsEnabled = false;
                splendidIcon.Opacity = App.DisabledOpacity;
            }
#endif
        }

        #endregion
    }
}
