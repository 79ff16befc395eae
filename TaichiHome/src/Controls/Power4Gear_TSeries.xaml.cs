/*
 * Shows battery level and a two-position power-mode switch, keeping the switch matched to the mode
 * stored in an INI file. When the root window shows or becomes visible, a one-shot timer refreshes
 * the battery picture and starts a background worker that, in an administrator process only,
 * checks the registry install entry, starts watching the INI and reads its mode; the completion
 * handler enables or disables the switch. INI changes pass a 500 ms debounce timer that rereads
 * the mode, and every programmatic switch update disables the controls until a 1000 ms timer
 * re-enables them. Moving the switch activates the matching power plan by GUID.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.IO;
using System.Xml.XPath;

using System.Security.Permissions;
using System.Security;
using BRIVERIAPowerScheme.Domain;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Power4Gear_TSeries.xaml 的互動邏輯
    /// </summary>
    public partial class Power4Gear_TSeries : UserControl
    {
        /// <summary>
        /// One-shot timer: it is restarted when the root window shows or becomes visible, and its
        /// tick stops it before working, so each start yields a single refresh 500 ms later.
        /// </summary>
        DispatcherTimer _UpdateValueTimer = null;
        /// <summary>
        /// Debounce timer for INI changes: every Changed event stops and restarts it, so three
        /// writes 100 ms apart lead to one reread 500 ms after the last write.
        /// </summary>
        DispatcherTimer _DelayP4Gear_OnChange = null;
        /// <summary>
        /// refine delay ui enable for issue, P4G on/off switch will have the chance re-off/on repeatedly
        /// when set the switch from off to on, move slow and continous, power saving mode is function off first and function on at next step
        /// </summary>
        DispatcherTimer _DelayCheckUIEnable = null;
        /// <summary>
        /// Runs the install check and the INI reads off the UI thread; its completion handler
        /// applies the result on the UI thread.
        /// </summary>
        BackgroundWorker _background = null;
        /// <summary>
        /// Filled from the registry Path value during install checks; an install counts only if
        /// this file exists.
        /// </summary>
        private string _strP4GPath = "";
        /// <summary>
        /// Created by the worker on each run that finds the utility installed, and disposed when
        /// the root window hides.
        /// </summary>
        private FileSystemWatcher watcher_p4g = null;

        /// <summary>
        /// Shared scratch value filled by SetThickNess; Thickness is a struct, so each Margin
        /// assignment takes its own copy and later changes to this field don't move elements set
        /// earlier.
        /// </summary>
        private static Thickness _thickness = new Thickness(0, 0, 0, 0);
        /// <summary>
        /// Static, so the guard in _DelayP4Gear_OnChange_Tick is shared by every instance of this
        /// control.
        /// </summary>
        private static bool bUpdateP4G = true;

        /// <summary>
        /// Plan activated by SetPowerScheme when the switch is on; the GUID below is activated when
        /// it is off.
        /// </summary>
        private string _power4GearBatterySavingGuid = "df011ed9-9131-49b9-8090-46963cfb65ce";
        private string _power4GearHighPerformanceGuid = "512a6ac6-efc1-4441-85c9-cccf29b69cd2";

        /// <summary>
        /// Base of the INI path; the same subfolder and file name are built again in several
        /// methods, so moving the file means changing each of them.
        /// </summary>
        private string _applicationDataFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);

        public Power4Gear_TSeries()
        {
            // InitializeComponent must run first: SetUIScale and the handlers below use the named
            // elements it creates.
            InitializeComponent();
            SetUIScale();

            Power4GearStatusCTRL.Power4GearChangeEvent += Power4GearStatusCTRL_Power4GearChangeEvent;
            StaticTools.RootWindow.RootWindowInitializedShow += RootWindow_InitializedShow;
            StaticTools.RootWindow.IsVisibleChanged += RootWindow_IsVisibleChanged;
            StaticTools.RootWindow.BatteryChangeEvent += RootWindow_BatteryChangeEvent;
            Power4GearStatusCTRL.Power4GearONChangeEvent += Power4GearStatusCTRL_Power4GearONChangeEvent;
            StaticTools.RootWindow.PowerSchemeChangeEvent += RootWindow_PowerSchemeChangeEvent;
            MouseLeftButtonUp += Power4Gear_MouseLeftButtonUp;
            StaticTools.RootWindow.ResolutionChangeEvent += RootWindow_ResolutionChangeEvent;

            // All three timers are created stopped; the root window events, the file watcher
            // handler and UpdatePowerScheme are what start them.
            _UpdateValueTimer = new DispatcherTimer();
            _UpdateValueTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            _UpdateValueTimer.Tick += new EventHandler(_UpdateValueTimer_Tick);
            _UpdateValueTimer.Stop();

            _DelayCheckUIEnable = new DispatcherTimer();
            _DelayCheckUIEnable.Interval = new TimeSpan(0, 0, 0, 0, 1000);
            _DelayCheckUIEnable.Tick += new EventHandler(_DelayCheckUIEnable_Tick);
            _DelayCheckUIEnable.Stop();


            _DelayP4Gear_OnChange = new DispatcherTimer();
            _DelayP4Gear_OnChange.Interval = new TimeSpan(0, 0, 0, 0, 500);
            _DelayP4Gear_OnChange.Tick += new EventHandler(_DelayP4Gear_OnChange_Tick);
            _DelayP4Gear_OnChange.Stop();

            // IsBusy on this single worker keeps a second detection from starting while one is
            // still running.
            _background = new BackgroundWorker();
            _background.WorkerReportsProgress = true;
            _background.WorkerSupportsCancellation = true;
            _background.DoWork += new DoWorkEventHandler(background_DoWork);
            _background.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunWorkerCompleted);
        }

        private void _DelayCheckUIEnable_Tick(object sender, EventArgs e)
        {
            // Stopped first so the re-enable happens once per start.
            _DelayCheckUIEnable.Stop();
            // refine delay ui enable for issue, P4G on/off switch will have the chance re-off/on repeatedly
            // when set the switch from off to on, move slow and continous power saving mode is function off first and function on at next step
            if (StaticTools.bAdministratorProcess)
            {
                // A non-administrator process leaves the controls disabled, matching the worker,
                // which treats the utility as absent in that case.
                Power4GearStatusCTRL.IsEnabled = true;
                mainGridRow0.Opacity = App.EnabledOpacity;
                mainGridRow1.Opacity = App.EnabledOpacity;
            }
        }

        private void RootWindow_PowerSchemeChangeEvent()
        {
        }

        #region background process

        private void background_DoWork(object sender, DoWorkEventArgs e)
        {
            P4GBackgroundResult r = new P4GBackgroundResult();

            bool scenario = false;
            bool bInstalled = false;
            // Without administrator rights the registry is not read, so the result reports not
            // installed and the switch ends up disabled.
            if (StaticTools.bAdministratorProcess)
            {
                bInstalled = this.IsP4GInstalled();
            }

            bool bPowerSaving = false;
            if (bInstalled)
            {
                // The watcher is created only when the utility is installed and the INI already
                // exists.
                this.RegisterFileSystemWatcher_P4G();
                scenario = this.IsSupportScenarioPowerSaving();
                bPowerSaving = this.GetPowerScheme();
            }

            r.bIsP4GInstalled = bInstalled;
            r.bIsSupportScenarioPowerSaving = scenario;
            r.bIsPowerSavingScheme = bPowerSaving;

            // Read by background_RunWorkerCompleted after this method returns.
            e.Result = r;

        }

        private void background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On an exception in DoWork or a cancellation, the controls keep their state,
            // including the disabled switch set by _UpdateValueTimer_Tick before the worker
            // started.
            if (e.Error != null || e.Cancelled)
            {
                return;
            }

            P4GBackgroundResult r = new P4GBackgroundResult();
            r = (P4GBackgroundResult)e.Result;

            // Installed: enable the switch, pick the label from the scenario flag and set the
            // switch to the stored mode. Not installed: disable the switch and force it off.
            if (r.bIsP4GInstalled)
            {
                mainGridRow1.Opacity = App.EnabledOpacity;
                this.Power4GearStatusCTRL.IsEnabled = true;
                if (r.bIsSupportScenarioPowerSaving)
                {
                    power4GearTBK.Text = App.g_strScenarioPowerSaving;
                }
                else
                {
                    power4GearTBK.Text = App.g_strPowerSaving;
                }
                this.Power4GearStatusCTRL.Power4GearON = r.bIsPowerSavingScheme;
            }
            else
            {
                mainGridRow1.Opacity = App.DisabledOpacity;
                this.Power4GearStatusCTRL.IsEnabled = false;
                power4GearTBK.Text = App.g_strPowerSaving;
                this.Power4GearStatusCTRL.Power4GearON = false;
            }

        }

        #endregion

        #region detect

        private Boolean IsP4GInstalled()
        {
            Boolean bP4GInstalled = false;

            try
            {
                Microsoft.Win32.RegistryKey localkey;

                // On a 64-bit OS the 64-bit registry view is opened explicitly, so a 32-bit
                // process reads the native key rather than the redirected one.
                if (Environment.Is64BitOperatingSystem)
                {
                    Microsoft.Win32.RegistryKey key64 = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);
                    localkey = key64.OpenSubKey(@"SOFTWARE\BRIVERIA\P4GHybrid", false);
                }
                else
                {
                    Microsoft.Win32.RegistryKey localMachineKey = Microsoft.Win32.Registry.LocalMachine;
                    localkey = localMachineKey.OpenSubKey(@"SOFTWARE\BRIVERIA\P4GHybrid", false);
                }

                if (localkey != null)
                {
                    // A missing Path value returns the default text, which fails the check below
                    // just as a path to a missing file does.
                    _strP4GPath = localkey.GetValue("Path", "NotFound").ToString();
                    if (_strP4GPath != "NotFound" && File.Exists(_strP4GPath))
                    {
                        bP4GInstalled = true;
                    }
                    localkey.Close();
                }
            }
            catch (Exception ex)
            {

            }

            // Any registry error caught above leaves this false.
            return bP4GInstalled;

        }

        /// <summary>
        /// Returns true only when the INI's P4G mode is BATTERYSAVING; HIGHPERFORMANCE, any other
        /// text, the default "fail" for a missing key, or a missing file all give false.
        /// </summary>
        private bool GetPowerScheme()
        {
            bool bPowerSaving = false;
            string strWMIFilePath = _applicationDataFolderPath + @"\BRIVERIA\P4G\P4GUI.INI";
            if (File.Exists(strWMIFilePath)) // detect PowerSaving status
            {
                StringBuilder str = new StringBuilder(64);
                // Reads at most 64 characters; a longer value is cut off and then matches neither
                // mode.
                Win32Api.GetPrivateProfileString("P4G", "mode", "fail", str, 64, strWMIFilePath);
                if (str.ToString() == "BATTERYSAVING")
                {
                    bPowerSaving = true;
                }
                else if (str.ToString() == "HIGHPERFORMANCE")
                {
                    bPowerSaving = false;
                }
            }
            return bPowerSaving;

        }

        #endregion

        private void _DelayP4Gear_OnChange_Tick(object sender, EventArgs e)
        {
            DispatcherTimer t = (DispatcherTimer)sender;
            // Stopped at once so a successful read isn't repeated; it is restarted only on
            // failure.
            t.Stop();

            // bUpdateP4G is cleared during the read and set again afterwards, so a tick arriving
            // while it is false skips the read.
            if (bUpdateP4G)
            {
                bUpdateP4G = false;

                /// 2014.07.01 refine P4G on/off switch wrong revert problem
                /// Update P4G switch button status and Mode Text
                try
                {
                    GetActivePowerScheme();
                }
                catch (Exception ex)
                {
                    // A failed read restarts this timer, retrying 500 ms later.
                    t.Start();
                }
                bUpdateP4G = true;
            }

            // refine delay ui enable for issue, P4G on/off switch will have the chance re-off/on repeatedly
            // when set the switch from off to on, move slow and continous, power saving mode is function off first and function on at next step
            Power4GearStatusCTRL.IsEnabled = true;
            // Together with the line above, these run whether or not the read succeeded, enabling
            // the controls at once rather than waiting for _DelayCheckUIEnable, which
            // UpdatePowerScheme started.
            mainGridRow0.Opacity = App.EnabledOpacity;
            mainGridRow1.Opacity = App.EnabledOpacity;

        }

        /// <summary>
        /// check apcer and P4g background worker performance
        /// performace low machine will have interval
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _UpdateValueTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer t = (DispatcherTimer)sender;
            // Stopping here makes the timer one-shot; another refresh needs another root window
            // event.
            t.Stop();

            // The battery picture is refreshed on every tick, even when no detection is started.
            RootWindow_BatteryChangeEvent();

            if (_background == null)
            { return; }

            // If a detection is still running, this tick starts none and the running one's result
            // is applied.
            if (!_background.IsBusy)
            {
                // Disabled while detecting; background_RunWorkerCompleted re-enables it only if
                // the utility is installed.
                this.Power4GearStatusCTRL.IsEnabled = false;
                _background.RunWorkerAsync();
            }

        }

        private void SetThickNess(double left, double top, double right, double bottom)
        {
            _thickness.Left = left;
            _thickness.Top = top;
            _thickness.Right = right;
            _thickness.Bottom = bottom;
        }
        /// <summary>
        /// Sizes are design values multiplied by the root window's width and height ratios; for
        /// example at PercentWidth 1.5 the mode text gets font size 30 and each mode image is 87
        /// wide.
        /// </summary>
        private void SetUIScale()
        {
            ModeStatus.FontSize = 20 * StaticTools.PercentWidth;

            //20130605 images modify 為向量格式, 需保固大小
            Performance.Width = 58 * StaticTools.PercentWidth;
            Performance.Height = 58 * StaticTools.PercentHeight;
            Powersaving.Width = 58 * StaticTools.PercentWidth;
            Powersaving.Height = 58 * StaticTools.PercentHeight;

            SetThickNess(0, 0, 8 * StaticTools.PercentWidth, 0);
            batteryStatusImage.Margin = _thickness;

            SetThickNess(0, 0, 35.7 * StaticTools.PercentWidth, 42.85 * StaticTools.PercentHeight);
            stackPanelBattery.Margin = _thickness;

            SetThickNess(0, 0, 11.43 * StaticTools.PercentWidth, 0);
            // This replaces the margin set for batteryStatusImage above, so 11.43 times
            // PercentWidth is the right margin that takes effect.
            batteryStatusImage.Margin = _thickness;

            SetThickNess(42.85 * StaticTools.PercentWidth, 0, 0, 42.85 * StaticTools.PercentHeight);
            ItemTitle.Margin = _thickness;

            this.Power4GearStatusCTRL.UpdateImage();
        }
        /// <summary>
        /// 20130605 get the main window UI scale value when resolution change
        /// </summary>
        private void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public void RegisterFileSystemWatcher_P4G()
        {
            // No watcher is created if the INI doesn't exist yet, so a file created later is
            // noticed only after the next detection run.
            string strFilePath = _applicationDataFolderPath + @"\BRIVERIA\P4G\P4GUI.INI";
            if (!File.Exists(strFilePath)) return;

            UnRegisterFileSystemWatcher_P4G();
            watcher_p4g = new FileSystemWatcher();
            watcher_p4g.Path = _applicationDataFolderPath + @"\BRIVERIA\P4G";
            // Only last-write changes to exactly P4GUI.INI raise Changed; a single save can raise
            // it more than once, which the debounce timer folds into one reread.
            watcher_p4g.NotifyFilter = NotifyFilters.LastWrite;
            watcher_p4g.Filter = "P4GUI.INI";
            watcher_p4g.Changed += new FileSystemEventHandler(OnChanged_P4G);
            watcher_p4g.EnableRaisingEvents = true;
        }

        public void UnRegisterFileSystemWatcher_P4G()
        {
            if (watcher_p4g != null)
            {
                // Dispose stops further events; clearing the field makes a second call do nothing.
                watcher_p4g.Dispose();
                watcher_p4g = null;
            }
        }

        private void OnChanged_P4G(object source, FileSystemEventArgs e)
        {
            /* refine delay ui enable for issue, P4G on/off switch will have the chance re-off/on repeatedly
             * when set the switch from off to on, power saving mode is function off first and function on at next step
             */
            _DelayCheckUIEnable.Stop();
            // Stopping _DelayCheckUIEnable cancels a pending re-enable, and restarting the
            // debounce timer moves the reread to 500 ms after the latest change.
            _DelayP4Gear_OnChange.Stop();
            _DelayP4Gear_OnChange.Start();
        }

        /// <summary>
        /// Synchronous counterpart of the worker path: reads only the default registry view, then
        /// applies the administrator check and updates the controls directly, reading the mode
        /// through GetActivePowerScheme.
        /// </summary>
        private void CheckFunctionInstallAndUpdateWindow()
        {
            bool bIsP4GInstalled = false;
            try
            {
                Microsoft.Win32.RegistryKey localMachineKey = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey localkey = localMachineKey.OpenSubKey(@"SOFTWARE\BRIVERIA\P4GHybrid", false);
                if (localkey != null)
                {
                    _strP4GPath = localkey.GetValue("Path", "NotFound").ToString();
                    if (_strP4GPath != "NotFound" && File.Exists(_strP4GPath))
                    {
                        bIsP4GInstalled = true;
                    }
                    localkey.Close();
                }
            }
            catch (Exception) { }
            // Without administrator rights an install found in the registry is still treated as
            // absent.
            if (!StaticTools.bAdministratorProcess)
            {
                bIsP4GInstalled = false;
            }
            if (bIsP4GInstalled)
            {
                //20130617 get the right status when power4gear is install
                mainGridRow1.Opacity = App.EnabledOpacity;
                this.Power4GearStatusCTRL.IsEnabled = true;
                GetActivePowerScheme();

                if (IsSupportScenarioPowerSaving())
                {
                    power4GearTBK.Text = App.g_strScenarioPowerSaving;
                }
                else
                {
                    power4GearTBK.Text = App.g_strPowerSaving;
                }
            }
            else
            {
                mainGridRow1.Opacity = App.DisabledOpacity;
                this.Power4GearStatusCTRL.IsEnabled = false;
                power4GearTBK.Text = App.g_strPowerSaving;
            }
        }

        private void RootWindow_InitializedShow()
        {
            // Stop then Start restarts the interval, so several events within 500 ms give one
            // refresh.
            _UpdateValueTimer.Stop();
            _UpdateValueTimer.Start();
        }

        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible)
            {
                _UpdateValueTimer.Stop();
                _UpdateValueTimer.Start();
            }
            else
            {
                // While hidden, INI changes are not tracked; the next visible refresh registers a
                // new watcher through the worker.
                UnRegisterFileSystemWatcher_P4G();
            }

        }

        private void Power4Gear_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Release, move and leave over this whole panel are forwarded to the switch, not only
            // those over the switch itself.
            Power4GearStatusCTRL.ParentLostMouse();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Power4GearStatusCTRL.ParentOnMouseMove(e);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            Power4GearStatusCTRL.ParentLostMouse();
        }

        private void Power4GearStatusCTRL_Power4GearChangeEvent()
        {
            // Raised by the switch when it changes; the plan is activated first, and the UI is
            // updated only if that succeeds.
            SetPowerScheme();
        }

        private void Power4GearStatusCTRL_Power4GearONChangeEvent()
        {
            // Keeps the mode text and the two mode images in step with the switch's on state.
            SetImage();
        }

        private void SetPowerScheme()
        {
            PowerSchemeRepository repos = new PowerSchemeRepository();
            if (this.Power4GearStatusCTRL.Power4GearON)
            {
                // If activation fails, the method returns without UpdatePowerScheme, so the
                // controls are not disabled and the switch keeps the user's position.
                if (!repos.SetActiveWithGUID(_power4GearBatterySavingGuid))
                {
                    return;
                }
            }
            else
            {
                if (!repos.SetActiveWithGUID(_power4GearHighPerformanceGuid))
                {
                    return;
                }
            }
            this.UpdatePowerScheme(this.Power4GearStatusCTRL.Power4GearON);
        }
        private void SetImage()
        {
            if (this.Power4GearStatusCTRL.Power4GearON)
            {
                // The scenario flag is reread from the INI on each call.
                if (this.IsSupportScenarioPowerSaving())
                {
                    ModeStatus.Text = App.TSeries_g_strScenarioPowerSaving;
                }
                else
                {
                    ModeStatus.Text = App.TSeries_g_strPowerSaving;
                }

                // FindResource throws if a key is missing; the as cast yields null for a resource
                // that isn't a BitmapImage.
                Performance.Source = (FindResource("PerformanceModeOff") as BitmapImage);
                Powersaving.Source = (FindResource("PowersavingModeOn") as BitmapImage);

            }
            else
            {
                ModeStatus.Text = App.TSeries_g_strPerformance;

                Performance.Source = (FindResource("PerformanceModeOn") as BitmapImage);
                Powersaving.Source = (FindResource("PowersavingModeOff") as BitmapImage);
            }
        }

        /// <summary>
        /// Reads the same mode as GetPowerScheme but applies it: every path ends in
        /// UpdatePowerScheme, and a missing file or unknown mode applies the off position.
        /// </summary>
        private void GetActivePowerScheme()
        {
            bool bPowerSaving = false;
            string strWMIFilePath = _applicationDataFolderPath + @"\BRIVERIA\P4G\P4GUI.INI";
            if (File.Exists(strWMIFilePath)) // detect PowerSaving status
            {
                StringBuilder str = new StringBuilder(64);
                Win32Api.GetPrivateProfileString("P4G", "mode", "fail", str, 64, strWMIFilePath);
                if (str.ToString() == "BATTERYSAVING")
                {
                    bPowerSaving = true;
                    UpdatePowerScheme(bPowerSaving);
                }
                else if (str.ToString() == "HIGHPERFORMANCE")
                {
                    bPowerSaving = false;
                    UpdatePowerScheme(bPowerSaving);
                }
            }
            UpdatePowerScheme(bPowerSaving);
        }

        // update power scheme and wait a moment to enable animate
        private void UpdatePowerScheme(bool bPowerSaving)
        {
            // refine delay ui enable for issue, P4G on/off switch will have the chance re-off/on repeatedly
            // when set the switch from off to on, power saving mode is function off first and function on at next step
            Power4GearStatusCTRL.IsEnabled = false;
            // Controls stay disabled until _DelayCheckUIEnable fires 1000 ms later, and that tick
            // re-enables them only for an administrator process.
            mainGridRow0.Opacity = App.DisabledOpacity;
            mainGridRow1.Opacity = App.DisabledOpacity;



            // Dispatcher.Invoke runs the assignment on the switch's thread and waits for it, so
            // the timer below starts after the state is set.
            this.Power4GearStatusCTRL.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(() => this.Power4GearStatusCTRL.Power4GearON = bPowerSaving));

            _DelayCheckUIEnable.Start();
        }

        #region create image and content by BRIVERIA feather icon algorithm
        private void RootWindow_BatteryChangeEvent()
        {
            // AC power shows the charging image whatever the level; the percentage text below is
            // updated in both cases.
            if (StaticTools.ACPowerMode)
            {
                batteryStatusImage.SetResourceReference(Image.SourceProperty, "batteryStatusImage_charging");
            }
            else
            {
                // Ranges are checked from the top: 70 fails the 95 and 71 tests and lands in
                // 51_70, while 15 or any lower value, negative included, falls to 0_15.
                if (95 <= StaticTools.BatteryRemaining)
                {
                    batteryStatusImage.SetResourceReference(Image.SourceProperty, "batteryStatusImage_95_100");
                }
                else if (71 <= StaticTools.BatteryRemaining && StaticTools.BatteryRemaining < 95)
                {
                    batteryStatusImage.SetResourceReference(Image.SourceProperty, "batteryStatusImage_71_94");
                }
                else if (51 <= StaticTools.BatteryRemaining && StaticTools.BatteryRemaining < 71)
                {
                    batteryStatusImage.SetResourceReference(Image.SourceProperty, "batteryStatusImage_51_70");
                }
                else if (31 <= StaticTools.BatteryRemaining && StaticTools.BatteryRemaining < 51)
                {
                    batteryStatusImage.SetResourceReference(Image.SourceProperty, "batteryStatusImage_31_50");
                }
                else if (16 <= StaticTools.BatteryRemaining && StaticTools.BatteryRemaining < 31)
                {
                    batteryStatusImage.SetResourceReference(Image.SourceProperty, "batteryStatusImage_16_30");
                }
                else
                {
                    batteryStatusImage.SetResourceReference(Image.SourceProperty, "batteryStatusImage_0_15");
                }
            }


            this.BatteryRemainTBX.Text = StaticTools.BatteryRemaining.ToString() + "%";
        }
        #endregion

        /// <summary>
        /// True only when ScenarioControl/ScenarioPowerSavingState is exactly "on"; "On", a missing
        /// key ("fail") or a missing file give false. The buffer holds 10 characters.
        /// </summary>
        private Boolean IsSupportScenarioPowerSaving()
        {
            Boolean bIsScenarioPowerSaving = false;
            string strWMIFilePath = _applicationDataFolderPath + @"\BRIVERIA\P4G\P4GUI.INI";
            if (File.Exists(strWMIFilePath)) // detect PowerSaving status
            {
                StringBuilder str = new StringBuilder(10);
                Win32Api.GetPrivateProfileString("ScenarioControl", "ScenarioPowerSavingState", "fail", str, 10, strWMIFilePath);
                if (str.ToString() == "on")
                {
                    bIsScenarioPowerSaving = true;
                }
            }
            return bIsScenarioPowerSaving;
        }

        private void StackPanel_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            // _scrolling becomes true only when the switch is enabled; a press while it is
            // disabled clears it.
            Power4GearStatusCTRL._scrolling = Power4GearStatusCTRL.IsEnabled;
        }

    }
}
