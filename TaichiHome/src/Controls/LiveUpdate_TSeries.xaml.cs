using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace TaichiHome.Controls
{
    /// <summary>
    /// LiveUpdate_TSeries.xaml 的互動邏輯
    /// </summary>
    public partial class LiveUpdate_TSeries : UserControl
    {
        public string strExePath { get; set; }
        private System.Windows.Threading.DispatcherTimer _UpdateValueTimer;

        #region "Method"

        public LiveUpdate_TSeries()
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
            if (!string.IsNullOrEmpty(this.strExePath))
            {
                StaticTools.RootWindow.SetClose();
                launchLiveUpdate();
            }
        }

        private void launchLiveUpdate()
        {
            // Background中有啟動 否則直接啟動
            try
            {
                string message = "Show BRIVERIA LiveUpdate Window Message";
                int WM_Show = Win32Api.RegisterWindowMessage(message);

                // Get active session id
                uint uiCurrentSessionID = (uint)Process.GetCurrentProcess().SessionId;

                // send Show windows message
                for (int i = 0; i < 4; i++)
                {
                    if (Compare_CurrentProcessSessionId_With_TargetProcessSessionId(uiCurrentSessionID, "LiveUpdate"))
                    {
                        if (!StaticTools.bAdministratorProcess && i == 0)
                        {
                            System.Diagnostics.Process.Start(strExePath);
                        }
                        Win32Api.PostMessage((IntPtr)0xFFFF, (uint)WM_Show, 1, 0);
                        break;
                    }
                    else
                    {
                        if (i == 0)
                        {
                            System.Diagnostics.Process.Start(strExePath);
                        }
                        Thread.Sleep(1500);
                    }
                }
            }
            catch (System.Exception)
            {
                
            }

        }

        /// <summary>
        /// Compare the current process session id with the target's process session id.
        /// </summary>
        /// <param name="strTargetProcessName">The name of target process.</param>
        /// <returns>Return true if target's process session id is same as current.</returns>
        public bool Compare_CurrentProcessSessionId_With_TargetProcessSessionId(uint uiCurrentSessionId, string strTargetProcessName)
        {
            bool bResult = false;

            Process[] processes = Process.GetProcesses();

            uint uiProcessSessionID;

            foreach (Process tmpProcess in processes)
            {
                if (tmpProcess.ProcessName == strTargetProcessName)
                {
                    uiProcessSessionID = 0;
                    if (Kernel32.ProcessIdToSessionId((uint)tmpProcess.Id, out uiProcessSessionID))
                    {
                        if (uiCurrentSessionId == uiProcessSessionID)
                        {
                            bResult = true;
                            break;
                        }
                    }
                }
            }

            return bResult;
        }

        private void CheckFunctionInstallAndUpdateWindow()
        {
#if true 

            strExePath = string.Empty;
            // Find the installed Path from registry.
            //HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\BRIVERIA\BRIVERIA Live Update
            string registryPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\BRIVERIA\BRIVERIA Live Update";

            if (Environment.Is64BitOperatingSystem)
            {
                //HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\BRIVERIA\BRIVERIA Live Update
                registryPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\BRIVERIA\BRIVERIA Live Update";
            }
            else
            {
                //HKEY_LOCAL_MACHINE\SOFTWARE\BRIVERIA\BRIVERIA Live Update
                registryPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\BRIVERIA\BRIVERIA Live Update";
            }

            try
            {
                strExePath = (string)Registry.GetValue(registryPath, "Path", "");

            }
            catch (Exception)
            {
            }

            if (string.IsNullOrEmpty(strExePath) || !File.Exists(strExePath))
            {
                strExePath = string.Empty;
            }
#endif
        }
        #endregion
    }
}
