/*
 * Drives a power-mode panel made of a power-saving toggle, a battery icon with a percentage, and a
 * standby-time readout. The constructor scales the layout, subscribes to root-window events and
 * builds three one-shot 500 ms DispatcherTimers and a BackgroundWorker. Showing or initializing
 * the root window restarts _UpdateValueTimer. Its tick redraws the battery and starts the worker,
 * which reads the registry and two INI files, registers file watchers and hands a
 * P4GBackgroundResult to the completion handler that fills in the UI. Watcher events restart
 * debounce timers whose ticks re-read one file; hiding the window disposes both watchers, and
 * flipping the toggle activates a power scheme by GUID.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using System.Windows.Media.Animation;
using System.Security.Permissions;
using System.IO;
using System.ComponentModel;
using System.Windows.Threading;
using BRIVERIAPowerScheme.Domain;

namespace TaichiHome.Controls
{
	public partial class Power4Gear : UserControl
    {   
        #region InitialControl
        //timer for update UI's item value
        DispatcherTimer _UpdateValueTimer;

        //Wait InstantOn file event to run logic in ini file
        DispatcherTimer _DelayInstantON_OnChange;

        /// <summary>
        /// Debounce timer for writes to P4GUI.INI. OnChanged_P4G restarts it, and its tick re-reads
        /// the power mode into the toggle.
        /// </summary>
        DispatcherTimer _DelayP4Gear_OnChange;
        
        //box thickness
        static Thickness _thickness = new Thickness(0, 0, 0, 0);
        
        //P4G Power Scheme GUID
        string _power4GearBatterySavingGuid = "df011ed9-9131-49b9-8090-46963cfb65ce";
        /// <summary>
        /// Scheme that SetPowerScheme activates when the toggle is off; the GUID above is activated
        /// when the toggle is on.
        /// </summary>
        string _power4GearHighPerformanceGuid = "512a6ac6-efc1-4441-85c9-cccf29b69cd2";
        
        //P4G executable path from registry
        string _strP4GPath = "";

        //InstantOn executable path from registry
        string _strInstantOnPath = "";

        //used on _DelayInstantON_OnChange_Tick() and _DelayP4Gear_OnChange_Tick()
        static bool bUpdateStandTime = true;
        /// <summary>
        /// Both flags are static, so they are shared by every Power4Gear instance rather than kept
        /// per control.
        /// </summary>
        static bool bUpdateP4G = true;

        //設定檔路徑
        private string _applicationDataFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);

        /// <summary>
        /// Runs the registry and INI reads off the UI thread. It is started only from
        /// _UpdateValueTimer_Tick, and only when not already busy.
        /// </summary>
        BackgroundWorker _background;

        /// <summary>
        /// Watches InsOnWMIResult.ini; it is created in RegisterFileSystemWatcher and set to null
        /// whenever it is unregistered.
        /// </summary>
        FileSystemWatcher watcher;
        /// <summary>
        /// Watches P4GUI.INI, with the same create, dispose and null lifecycle as watcher.
        /// </summary>
        FileSystemWatcher watcher_p4g;

        //used to keep result of _background
        private class P4GBackgroundResult
        {
            //bool return IsP4GInstalled()
            public bool bIsP4GInstalled;

            //bool return IsSupportScenarioPowerSaving()
            public bool bIsSupportScenarioPowerSaving;

            //bool return GetPowerScheme()
            public bool bIsPowerSavingScheme;

            //string return GetStandByTime()
            public string strStandByTime;
        }

        /// <summary>
        /// Order matters: InitializeComponent must run first, because SetUIScale and the event
        /// wiring use named elements. StaticTools.RootWindow must already exist, since four of its
        /// events are subscribed here.
        /// </summary>
        public Power4Gear()
        {
            InitializeComponent();

            SetUIScale();

            //for GUI update
            Power4GearStatusCTRL.Power4GearChangeEvent += new Power4GearStatusControl.Power4GearChangeHandler(Power4GearStatusCTRL_Power4GearChangeEvent);

            //在初始化和ShowStatistics()時觸發
            StaticTools.RootWindow.RootWindowInitializedShow += new MainWindow.CallUserControlSourceIsInitialized(RootWindow_InitializedShow);
            StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.BatteryChangeEvent+=new MainWindow.BatteryChangeHandler(RootWindow_BatteryChangeEvent);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(Power4Gear_MouseLeftButtonUp);

            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);

            //timer to update the value
            _UpdateValueTimer = new DispatcherTimer();
            // All three timers are used as one-shots: each tick handler stops its timer first, and
            // callers restart it with Stop then Start, so the 500 ms delay is measured from the
            // latest request.
            _UpdateValueTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            _UpdateValueTimer.Tick += new EventHandler(_UpdateValueTimer_Tick);
            _UpdateValueTimer.Stop();

            _DelayInstantON_OnChange = new DispatcherTimer();
            _DelayInstantON_OnChange.Interval = new TimeSpan(0, 0, 0, 0, 500);
            _DelayInstantON_OnChange.Tick += new EventHandler(_DelayInstantON_OnChange_Tick);
            _DelayInstantON_OnChange.Stop();

            _DelayP4Gear_OnChange = new DispatcherTimer();
            _DelayP4Gear_OnChange.Interval = new TimeSpan(0, 0, 0, 0, 500);
            _DelayP4Gear_OnChange.Tick += new EventHandler(_DelayP4Gear_OnChange_Tick);
            _DelayP4Gear_OnChange.Stop();

            // DoWork runs on a thread-pool thread, and RunWorkerCompleted runs back on the thread
            // that started the worker (the UI thread here). That is why only the completion
            // handler touches controls.
            _background = new BackgroundWorker();
            _background.WorkerReportsProgress = true;
            _background.WorkerSupportsCancellation = true;
            _background.DoWork += background_DoWork;
            _background.RunWorkerCompleted += background_RunWorkerCompleted;            
        }

        /// <summary>
        /// _background方法, 須為多執行緒允許的操作  
        /// </summary>
        private void background_DoWork(object sender, DoWorkEventArgs e)
        {
            //for _background returning values
            P4GBackgroundResult result = new P4GBackgroundResult();

            bool bIsSupportSP = false;

            bool bIsP4Ginstalled = false;

            // Outside an administrator process the registry check is skipped and the feature
            // counts as not installed. That also skips the P4GUI.INI watcher and both INI reads
            // below.
            if(StaticTools.bAdministratorProcess)
            {
                bIsP4Ginstalled = IsP4GInstalled();
            }

            bool bIsPowerSavingMode = false;

            if (bIsP4Ginstalled)
            {
                // The P4GUI.INI watcher is created only when the feature is installed; the
                // standby-time watcher below is registered in every case.
                RegisterFileSystemWatcher_P4G();
                bIsSupportSP = IsSupportScenarioPowerSaving();
                bIsPowerSavingMode = GetPowerScheme();
            }

            // Get Stand Time 
            result.strStandByTime = GetStandByTime();
            RegisterFileSystemWatcher();

            result.bIsP4GInstalled = bIsP4Ginstalled;
            result.bIsSupportScenarioPowerSaving = bIsSupportSP;
            result.bIsPowerSavingScheme = bIsPowerSavingMode;
            // The result travels through e.Result as an object, and RunWorkerCompleted casts it
            // back with as.
            e.Result = result;
        }

        private void background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If DoWork threw (surfaced as e.Error) or the run was cancelled, the UI stays as
            // _UpdateValueTimer_Tick left it. The toggle and switch button then remain disabled
            // until the next successful run.
            if (e.Error != null || e.Cancelled)
                return;

            P4GBackgroundResult result = new P4GBackgroundResult();
            result = e.Result as P4GBackgroundResult;
            // The standby time is shown whether or not the feature is installed.
            StandResultTBK.Text = result.strStandByTime;
            
            //P4G有安裝, 則開啟整個Window
            if (result.bIsP4GInstalled)
            {
                // Installed: full opacity, both controls re-enabled, and the label chosen by the
                // scenario flag read from P4GUI.INI.
                mainGridRow1.Opacity = App.EnabledOpacity;
                Power4GearStatusCTRL.IsEnabled = true;
                switchTransparentBTN.IsEnabled = true;

                if (result.bIsSupportScenarioPowerSaving)
                {
                    power4GearTBK.Text = App.g_strScenarioPowerSaving;
                }
                else
                {
                    power4GearTBK.Text = App.g_strPowerSaving;
                }

                // Pushes the mode read from P4GUI.INI into the toggle.
                Power4GearStatusCTRL.Power4GearON = result.bIsPowerSavingScheme;
            }
            //P4G沒安裝, 則關閉整個Window
            else
            {
                // Not installed: the row is dimmed, the controls are disabled, the generic label
                // is shown and the toggle is forced off.
                mainGridRow1.Opacity = App.DisabledOpacity;
                Power4GearStatusCTRL.IsEnabled = false;
                switchTransparentBTN.IsEnabled = false;
                power4GearTBK.Text = App.g_strPowerSaving;
                Power4GearStatusCTRL.Power4GearON = false;
            }
        }

        /// <summary>
        /// 檢查是否有安裝P4G, 沒安裝要把控制項鎖上
        /// </summary>
        private bool IsP4GInstalled()
        {
            // Installed means the HKLM key exists, its Path value is present (the NotFound default
            // marks it missing) and that path names an existing file. Any exception, such as
            // denied registry access, yields false. As a side effect, _strP4GPath keeps the last
            // path read.
            bool bIsP4GInstalled = false;

            try
            {
                //check if P4G installed
                RegistryKey localKey = Registry.LocalMachine;
                // The second argument false opens the key read-only.
                RegistryKey subkey = localKey.OpenSubKey(@"SOFTWARE\BRIVERIA\P4GHybrid", false);

                if (subkey != null)
                {
                    _strP4GPath = subkey.GetValue("Path", "NotFound").ToString();

                    if (_strP4GPath != "NotFound")
                    {
                        if (File.Exists(_strP4GPath))
                            bIsP4GInstalled = true;
                    }

                    subkey.Close();
                }
            }
            catch (Exception)
            { }

            return bIsP4GInstalled;
        }

        /// <summary>
        /// 檢查是否有安裝InstantOn, 沒安裝要把控制項鎖上
        /// </summary>
        private bool IsInstantOnInstalled()
        {
            // Same rule as IsP4GInstalled, but under Wow6432Node, where 32-bit programs' HKLM keys
            // appear on 64-bit Windows. It stores the path in _strInstantOnPath.
            bool isInstantOnInstalled = false;

            try
            {
                //check if InstantOn installed
                RegistryKey localKey = Registry.LocalMachine;
                RegistryKey subkey = localKey.OpenSubKey(@"SOFTWARE\Wow6432Node\BRIVERIA\InstantOn", false);

                if (subkey != null)
                {
                    _strInstantOnPath = subkey.GetValue("Path", "NotFound").ToString();

                    if (_strInstantOnPath != "NotFound")
                    {
                        if (File.Exists(_strInstantOnPath))
                            isInstantOnInstalled = true;
                    }
                }
            }
            catch (Exception)
            { }

            return isInstantOnInstalled;
        }

        /// <summary>
        /// 讀取InstantOn結果檔中的待機時間
        /// </summary>
        /// <returns></returns>
        private string GetStandByTime()
        {
            // Returns String.Empty without calling the parser when the folder or file is missing.
            // Otherwise the value found, or an empty string if none matched, is passed through
            // DateTimeStrParser.
            String strStandByTime = string.Empty;

            string strInsOnSettingsFolder = _applicationDataFolderPath + @"\BRIVERIA\InstantOn";

            if (Directory.Exists(strInsOnSettingsFolder))
            {
                string strInsOnResultPath = strInsOnSettingsFolder + @"\InsOnWMIResult.ini";

                if (File.Exists(strInsOnResultPath))
                {
                    // FileShare.ReadWrite lets the file be read while another process still has it
                    // open for writing.
                    FileStream fs = new FileStream(strInsOnResultPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    StreamReader sr = new StreamReader(fs);

                    string strLine = sr.ReadLine();
                    bool bSwitchMode = false;
                    bool bStandBy = false;
                    string strSwitchModeStatus = null;

                    // The scan stops at end of file (ReadLine returns null) and also at the first
                    // blank line, so keys after a blank line are never seen.
                    while (!string.IsNullOrEmpty(strLine))
                    {
                        // The scan has two phases. Until a status is found, it looks for a
                        // SWITCHMODE line and then a line containing STATUS. Afterwards it looks
                        // for a STANDBY line and then the time key that matches the status.
                        if (string.IsNullOrEmpty(strSwitchModeStatus))
                        {
                            if (strLine.ToUpperInvariant().Contains("SWITCHMODE"))
                                bSwitchMode = true;

                            if (bSwitchMode && strLine.ToUpperInvariant().Contains("STATUS"))
                            {
                                // Takes the text between the first and second '=' without
                                // trimming. "Status=1" gives "1", but "Status = 1" gives " 1",
                                // which matches neither status value checked below.
                                string[] strStatus = strLine.Split('=');
                                if (strStatus.Length >= 2)
                                {
                                    strSwitchModeStatus = strStatus[1];
                                }
                            }
                        }
                        else
                        {
                            // Once set, bStandBy stays true, so the time key may be on the STANDBY
                            // line itself or on any later line.
                            if (strLine.ToUpperInvariant().Contains("STANDBY"))
                                bStandBy = true;

                            if (bStandBy)
                            {
                                // Status 1 reads the DS3TIME key and status 2 the MODE2TIME key;
                                // any other status never matches. Example: the lines [SwitchMode],
                                // Status=2, [StandBy], DS3Time=a, Mode2Time=b return b. Key names
                                // are compared case-insensitively through ToUpperInvariant, but
                                // the status value must match exactly.
                                if (strSwitchModeStatus == "1" && strLine.ToUpperInvariant().Contains("DS3TIME"))
                                {
                                    string[] strStandTime = strLine.Split('=');
                                    if (strStandTime.Length >= 2)
                                    {
                                        strStandByTime = strStandTime[1];
                                        // The first matching time key ends the scan.
                                        break;
                                    }
                                }

                                else if (strSwitchModeStatus == "2" && strLine.ToUpperInvariant().Contains("MODE2TIME"))
                                {
                                    string[] strStandTime = strLine.Split('=');
                                    if (strStandTime.Length >= 2)
                                    {
                                        strStandByTime = strStandTime[1];
                                        break;
                                    }
                                }
                            }
                        }

                        strLine = sr.ReadLine();
                    }

                    fs.Close();
                    sr.Close();

                    DateTimeStrParser parser = new DateTimeStrParser(strStandByTime);

                    return parser.OutputStr;
                }
            }
                     
            return strStandByTime;
        }

        /// <summary>
        /// 讀取P4G設定檔中的電源模式
        /// </summary>
        /// <returns></returns>
        private bool GetPowerScheme()
        {
            // Reads key mode from section [P4G] of P4GUI.INI, with a 64-character buffer and
            // "fail" as the default. Only the exact, case-sensitive value BATTERYSAVING yields
            // true; a missing file, a missing key or any other text gives false.
            bool bPowerSaving = false;

            string strP4GSettingsFolder = _applicationDataFolderPath + @"\BRIVERIA\P4G\P4GUI.INI";

            if (File.Exists(strP4GSettingsFolder))
            {
                StringBuilder mode = new StringBuilder(64);
                // GetPrivateProfileString writes the value into mode and truncates anything longer
                // than the buffer.
                Win32Api.GetPrivateProfileString("P4G", "mode", "fail", mode, 64, strP4GSettingsFolder);

                if (mode.ToString() == "BATTERYSAVING")
                {
                    bPowerSaving = true;
                }
                else if (mode.ToString() == "HIGHPERFORMANCE")
                {
                    bPowerSaving = false;
                }
            }

            return bPowerSaving;
        }

        /// <summary>
        /// 當檔案改變且過一小段時間收斂事件時觸發(P4G)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _DelayP4Gear_OnChange_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each debounce fire once. If the refresh throws, the timer is
            // restarted so the read is retried 500 ms later.
            DispatcherTimer timer = sender as DispatcherTimer;
            timer.Stop();

            // The flag is cleared for the duration of the refresh and restored afterwards,
            // including after an exception. Any handler that sees it cleared skips its refresh.
            if (bUpdateP4G)
            {
                bUpdateP4G = false;

                try
                {
                    GetActivePowerScheme();
                }
                catch (Exception)
                {
                    timer.Start();
                }

                bUpdateP4G = true;
            }
        }

        /// <summary>
        /// 當檔案改變且過一小段時間收斂事件時觸發(InstantOn)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _DelayInstantON_OnChange_Tick(object sender, EventArgs e)
        {
            // Same debounce-and-retry pattern as _DelayP4Gear_OnChange_Tick, guarded by
            // bUpdateStandTime and refreshing the standby text instead.
            DispatcherTimer timer = sender as DispatcherTimer;
            timer.Stop();

            if (bUpdateStandTime)
            {
                bUpdateStandTime = false;

                try
                {
                    //update the value
                    UpdateStandTime();
                }
                catch (Exception)
                {
                    timer.Start();
                }

                bUpdateStandTime = true;
            }
        }

        /// <summary>
        /// 秒數到觸發(更新主要的值)
        /// </summary>
        void _UpdateValueTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first turns each Start into a single refresh.
            DispatcherTimer timer = sender as DispatcherTimer;
            timer.Stop();

            //RootWindow_BatteryChangeEvent
            RootWindow_BatteryChangeEvent();

            if (_background == null)
                return;

            // If the previous run is still busy, this request is dropped rather than queued. The
            // toggle and switch button stay disabled until background_RunWorkerCompleted
            // re-enables them.
            if (!_background.IsBusy)
            {
                Power4GearStatusCTRL.IsEnabled = false;
                switchTransparentBTN.IsEnabled = false;
                _background.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 設定thickness值
        /// </summary>
        private void SetThickNess(double left, double top, double right, double bottom)
        {
            // Mutates the shared static _thickness. Thickness is a struct, so each Margin
            // assignment takes a copy of the current values. The field can therefore be reused, as
            // long as every call is followed by its assignment before the next call.
            _thickness.Left = left;
            _thickness.Top = top;
            _thickness.Right = right;
            _thickness.Bottom = bottom;
        }

        /// <summary>
        /// 設定Scale
        /// </summary>
        private void SetUIScale()
        {
            // Every size is a base value times StaticTools.PercentWidth or PercentHeight; at a
            // factor of 1.5, the 26-based labels become 39. Re-running this recomputes from the
            // base values, so repeated resolution changes do not accumulate.
            StandTBK.FontSize = 20 * StaticTools.PercentWidth;
            StandResultTBK.FontSize = 20 * StaticTools.PercentWidth;            
            offTBK.FontSize = 26 * StaticTools.PercentWidth;
            onTBK.FontSize = 26 * StaticTools.PercentWidth;
            power4GearTBK.FontSize = 26 * StaticTools.PercentWidth;


            //電池圖
            SetThickNess(0, 0, 8 * StaticTools.PercentWidth, 0);
            batteryStatusImage.Margin = _thickness;

            //電池圖框架
            SetThickNess(0, 0, 35.70 * StaticTools.PercentWidth, 42.85 * StaticTools.PercentHeight);
            stackPanelBattery.Margin = _thickness;

            //電池百分比數字
            SetThickNess(0, 0, 11.43 * StaticTools.PercentWidth, 0);
            batteryStatusImage.Margin = _thickness;

            //標題
            SetThickNess(42.85 * StaticTools.PercentWidth, 0, 0, 42.85 * StaticTools.PercentHeight);
            ItemTitle.Margin = _thickness;

            // This comes after the default assignment, so for these languages the 22-based size
            // replaces the 26-based one on the toggle label.
            if (App.strCurLanguage.Contains("es-ES") ||
                App.strCurLanguage.Contains("pt-PT") ||
                App.strCurLanguage.Contains("it-IT"))
            {
                power4GearTBK.FontSize = 22 * StaticTools.PercentWidth;
            }

            Power4GearStatusCTRL.UpdateImage();
        }

        /// <summary>
        /// Show時有解析度變換才呼叫
        /// </summary>
        private void RootWindow_ResolutionChangeEvent()
        {
            // Only rescales the layout; the values shown are not re-read.
            SetUIScale();
        }

        #endregion

        #region FileSystemWatcher
        //Widen this permissions
        [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
        public void RegisterFileSystemWatcher()
        {
            // If the result file does not exist yet, the method returns before any disposal, so no
            // new watcher is made and any earlier one is kept. A file created later is only picked
            // up on a later background run.
            string strInsOnResultPath = _applicationDataFolderPath + "\\BRIVERIA\\InstantOn\\InsOnWMIResult.ini";

            if (!File.Exists(strInsOnResultPath))
                return;

            // Each registration disposes the previous watcher and creates a new one.
            UnRegisterFileSystemWatcher();
            watcher = new FileSystemWatcher();
            watcher.Path = _applicationDataFolderPath + "\\BRIVERIA\\InstantOn";
            // Only LastWrite changes are watched; creation, renaming and deletion of the file
            // raise no Changed event here.
            watcher.NotifyFilter = NotifyFilters.LastWrite;
            watcher.Filter = "InsOnWMIResult.ini";
            watcher.Changed += new FileSystemEventHandler(OnChanged);
            // Watcher events arrive on a thread-pool thread; OnChanged only restarts the debounce
            // timer.
            watcher.EnableRaisingEvents = true;
        }

        public void UnRegisterFileSystemWatcher()
        {
            if (watcher != null)
            {
                watcher.Dispose();
                watcher = null;
            }
        }

        private void OnChanged(object source, FileSystemEventArgs e)
        {
            // Stop then Start restarts the 500 ms delay, so three writes within 200 ms produce a
            // single refresh, 500 ms after the last write.
            _DelayInstantON_OnChange.Stop();
            _DelayInstantON_OnChange.Start();
        }

        //Widen this permissions
        [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
        public void RegisterFileSystemWatcher_P4G()
        {
            string strIP4GSettingsPath = _applicationDataFolderPath + "\\BRIVERIA\\P4G\\P4GUI.INI";

            if (!File.Exists(strIP4GSettingsPath))
                return;

            // Disposes any earlier watcher, so repeated background runs keep a single one.
            UnRegisterFileSystemWatcher_P4G();
            watcher_p4g = new FileSystemWatcher();
            watcher_p4g.Path = _applicationDataFolderPath + "\\BRIVERIA\\P4G";
            watcher_p4g.NotifyFilter = NotifyFilters.LastWrite;
            watcher_p4g.Filter = "P4GUI.INI";
            watcher_p4g.Changed += new FileSystemEventHandler(OnChanged_P4G);
            watcher_p4g.EnableRaisingEvents = true;
        }

        public void UnRegisterFileSystemWatcher_P4G()
        {
            if (watcher_p4g != null)
            {
                watcher_p4g.Dispose();
                watcher_p4g = null;
            }
        }

        private void OnChanged_P4G(object source, FileSystemEventArgs e)
        {
            // Same restart-based debounce as OnChanged, feeding _DelayP4Gear_OnChange_Tick.
            _DelayP4Gear_OnChange.Stop();
            _DelayP4Gear_OnChange.Start();
        }

        #endregion

        /// <summary>
        /// 檢查P4G是否有安裝且可執行, 如果不是則關閉整個Window
        /// </summary>
        private void CheckFunctionInstallAndUpdateWindow()
        {
            // Synchronous counterpart of the background path: the same registry test, then the
            // same UI states. Here the power mode comes from GetActivePowerScheme and no watchers
            // are registered. The administrator override runs after the registry read, so
            // _strP4GPath is updated even in a non-admin process.
            bool bIsP4Ginstalled = false;

            //check if P4G installed
            try
            {
                RegistryKey localKey = Registry.LocalMachine;
                RegistryKey subkey = localKey.OpenSubKey(@"SOFTWARE\BRIVERIA\P4GHybrid", false);

                if (subkey != null)
                {
                    _strP4GPath = subkey.GetValue("Path", "NotFound").ToString();

                    if (_strP4GPath != "NotFound")
                    {
                        if (File.Exists(_strP4GPath))
                            bIsP4Ginstalled = true;
                    }

                    subkey.Close();
                }
            }
            catch (Exception)
            { }

            //不是管理員權限一定找不到檔案
            if (!StaticTools.bAdministratorProcess)
            {
                bIsP4Ginstalled = false;
            }

            //P4G有安裝, 則開啟整個Window
            if (bIsP4Ginstalled)
            {
                mainGridRow1.Opacity = App.EnabledOpacity;
                Power4GearStatusCTRL.IsEnabled = true;
                switchTransparentBTN.IsEnabled = true;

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
            //P4G沒安裝, 則關閉整個Window
            else
            {
                mainGridRow1.Opacity = App.DisabledOpacity;
                Power4GearStatusCTRL.IsEnabled = false;
                switchTransparentBTN.IsEnabled = false;
                power4GearTBK.Text = App.g_strPowerSaving;
            }

            // The standby time is refreshed in both states.
            UpdateStandTime();
        }

        /// <summary>
        /// MainWindow InitializedShow event 觸發(sender: MainWindow)
        /// </summary>
        private void RootWindow_InitializedShow()
        {
            // Restarting instead of refreshing directly collapses repeated notifications within
            // 500 ms into one refresh.
            _UpdateValueTimer.Stop();
            _UpdateValueTimer.Start();
        }

        /// <summary>
        /// MainWindow顯示時更新數值, 隱藏時取消檔案監看
        /// </summary>
        void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            //show
            if (StaticTools.RootWindow.IsVisible)
            {
                // Visibility is read from the root window itself rather than from e.
                _UpdateValueTimer.Stop();
                _UpdateValueTimer.Start();
            }
            //hide
            else
            {
                // While hidden, no file events are handled; the next background run after the
                // window is shown re-creates the watchers.
                UnRegisterFileSystemWatcher();
                UnRegisterFileSystemWatcher_P4G();
            }
        }

        /// <summary>
        /// 當滑鼠放開時, 取消拖拉的功能(StackPanel上的設定按鈕一直被按下)
        /// </summary>
        /// <remarks>不需被其他Class呼叫到, 專用事件函式</remarks>
        private void Power4Gear_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Forwards the release to the status control. OnMouseMove and OnMouseLeave below
            // forward moves and exits over this panel the same way.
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

        /// <summary>
        /// 更新StandTime
        /// </summary>
        private void RootWindow_P4GInternetChangeEvent()
        {
            // Only the standby text is refreshed; the power mode is left alone.
            UpdateStandTime();
        }

        /// <summary>
        /// 更新StandTime
        /// </summary>
        private void UpdateStandTime()
        {
            // Same two-phase scan as GetStandByTime, but the result goes straight into
            // StandResultTBK, and a missing folder or file clears the text instead.
            string strInsOnSettingsFolder = _applicationDataFolderPath + @"\BRIVERIA\InstantOn";

            if (Directory.Exists(strInsOnSettingsFolder))
            {
                string strInsOnResultPath = strInsOnSettingsFolder + @"\InsOnWMIResult.ini";

                if (File.Exists(strInsOnResultPath))
                {
                    FileStream fs = new FileStream(strInsOnResultPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    StreamReader sr = new StreamReader(fs);

                    string strLine = sr.ReadLine();
                    bool bSwitchMode = false;
                    bool bStandBy = false;
                    string strSwitchModeStatus = null;
                    string strStandTime = null;

                    while (!string.IsNullOrEmpty(strLine))
                    {
                        if (string.IsNullOrEmpty(strSwitchModeStatus))
                        {
                            if (strLine.ToUpperInvariant().Contains("SWITCHMODE"))
                                bSwitchMode = true;

                            if (bSwitchMode && strLine.ToUpperInvariant().Contains("STATUS"))
                            {
                                string[] strStatus = strLine.Split('=');
                                if (strStatus.Length >= 2)
                                {
                                    strSwitchModeStatus = strStatus[1];
                                }
                            }
                        }
                        else
                        {
                            if (strLine.ToUpperInvariant().Contains("STANDBY"))
                                bStandBy = true;

                            if (bStandBy)
                            {
                                if (strSwitchModeStatus == "1" && strLine.ToUpperInvariant().Contains("DS3TIME"))
                                {
                                    string[] strStandTimeArray = strLine.Split('=');
                                    if (strStandTimeArray.Length >= 2)
                                    {
                                        strStandTime = strStandTimeArray[1];
                                        break;
                                    }
                                }

                                else if (strSwitchModeStatus == "2" && strLine.ToUpperInvariant().Contains("MODE2TIME"))
                                {
                                    string[] strStandTimeArray = strLine.Split('=');
                                    if (strStandTimeArray.Length >= 2)
                                    {
                                        strStandTime = strStandTimeArray[1];
                                        break;
                                    }
                                }
                            }
                        }

                        strLine = sr.ReadLine();
                    }

                    fs.Close();
                    sr.Close();

                    DateTimeStrParser parser = new DateTimeStrParser(strStandTime);

                    // Dispatcher.Invoke runs the update on the text block's thread; when already
                    // on that thread it runs inline.
                    StandResultTBK.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                    {
                        StandResultTBK.Text = parser.OutputStr;
                    }));
                }
                else
                {
                    StandResultTBK.Text = String.Empty;
                }
            }
            else
            {
                StandResultTBK.Text = String.Empty;
            }
        }

        /// <summary>
        /// 有事件呼叫時, 更新電源管理
        /// </summary>
        private void Power4GearStatusCTRL_Power4GearChangeEvent()
        {
            SetPowerScheme();
        }

        /// <summary>
        /// 設定電源管理
        /// </summary>
        private void SetPowerScheme()
        {
            #region using power scheme dll
            // Toggle on activates the battery-saving scheme, off the high-performance one. If
            // activation fails, the method returns before UpdatePowerScheme and leaves the toggle
            // showing the state the user chose.
            BRIVERIAPowerScheme.Domain.PowerSchemeRepository oPowerScheme = new PowerSchemeRepository();

            //P4G on
            if (Power4GearStatusCTRL.Power4GearON)
            {
                if (!oPowerScheme.SetActiveWithGUID(_power4GearBatterySavingGuid))
                    return;
            }
            //P4G off
            else
            {
                if (!oPowerScheme.SetActiveWithGUID(_power4GearHighPerformanceGuid))
                    return;
            }
            #endregion

            // Writes the same toggle value back through the dispatcher.
            UpdatePowerScheme(Power4GearStatusCTRL.Power4GearON);
        }

        /// <summary>
        /// 取得目前的電源管理
        /// </summary>
        private void GetActivePowerScheme()
        {
            // Unlike GetPowerScheme, this pushes the result into the toggle. A recognized mode
            // updates it at once, and the final call sets the same value again. A missing file or
            // any other mode reaches only the final call, with false, which turns the toggle off.
            bool bPowerSaving = false;

            string strP4GSettingsFolder = _applicationDataFolderPath + @"\BRIVERIA\P4G\P4GUI.INI";

            if (File.Exists(strP4GSettingsFolder))
            {
                StringBuilder mode = new StringBuilder(64);
                Win32Api.GetPrivateProfileString("P4G", "mode", "fail", mode, 64, strP4GSettingsFolder);

                if (mode.ToString() == "BATTERYSAVING")
                {
                    bPowerSaving = true;
                    UpdatePowerScheme(bPowerSaving);
                }
                else if (mode.ToString() == "HIGHPERFORMANCE")
                {
                    bPowerSaving = false;
                    UpdatePowerScheme(bPowerSaving);
                }
            }

            UpdatePowerScheme(bPowerSaving);
        }

        private void UpdatePowerScheme(bool bPowerSaving)
        {
            // Invoke marshals the write onto the toggle's dispatcher thread and blocks until it is
            // done, so callers on any thread see the value set on return.
            Power4GearStatusCTRL.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
            {
                Power4GearStatusCTRL.Power4GearON = bPowerSaving;
            }));
        }

        /// <summary>
        /// 電池改變時觸發
        /// </summary>
        private void RootWindow_BatteryChangeEvent()
        {
            // On AC power the charging image is shown whatever the percentage. On battery the
            // bands are 95 and up, 71–94, 51–70, 31–50, 16–30 and everything below 16. For
            // example, 72 selects batteryStatusImage_71_94 and 15 selects batteryStatusImage_0_15.
            if (StaticTools.ACPowerMode)
            {
                // FindResource throws when the key is not found in the resource lookup chain.
                batteryStatusImage.Source = this.FindResource("batteryStatusImage_charging") as BitmapImage;
            }
            else
            {
                if (95 <= StaticTools.BatteryRemaining)
                {
                    batteryStatusImage.Source = this.FindResource("batteryStatusImage_95_100") as BitmapImage;
                }
                else if (71 <= StaticTools.BatteryRemaining && StaticTools.BatteryRemaining < 95)
                {
                    batteryStatusImage.Source = this.FindResource("batteryStatusImage_71_94") as BitmapImage;
                }
                else if (51 <= StaticTools.BatteryRemaining && StaticTools.BatteryRemaining < 71)
                {
                    batteryStatusImage.Source = this.FindResource("batteryStatusImage_51_70") as BitmapImage;
                }
                else if (31 <= StaticTools.BatteryRemaining && StaticTools.BatteryRemaining < 51)
                {
                    batteryStatusImage.Source = this.FindResource("batteryStatusImage_31_50") as BitmapImage;
                }
                else if (16 <= StaticTools.BatteryRemaining && StaticTools.BatteryRemaining < 31)
                {
                    batteryStatusImage.Source = this.FindResource("batteryStatusImage_16_30") as BitmapImage;
                }
                else
                {
                    batteryStatusImage.Source = this.FindResource("batteryStatusImage_0_15") as BitmapImage;
                }
            }

            // The percentage text is updated in both power modes.
            BatteryRemainTBX.Text = StaticTools.BatteryRemaining + "%";
        }

        /// <summary>
        /// 檢查是否有安裝P4G且支持情境省電的版本, 沒有則改為"省電模式"
        /// </summary>
        /// <returns></returns>
        private bool IsSupportScenarioPowerSaving()
        {
            // True only when ScenarioPowerSavingState in [ScenarioControl] is exactly the
            // lowercase text on. The 10-character buffer is enough for that value and for the fail
            // default.
            bool bIs = false;

            string strP4GSettingsFolder = _applicationDataFolderPath + @"\BRIVERIA\P4G\P4GUI.INI";

            if (File.Exists(strP4GSettingsFolder))
            {
                StringBuilder uFlags = new StringBuilder(10);
                Win32Api.GetPrivateProfileString("ScenarioControl", "ScenarioPowerSavingState", "fail", uFlags, 10, strP4GSettingsFolder);

                if (uFlags.ToString() == "on")
                {
                    bIs = true;
                }
            }

            return bIs;
        }

        private void StackPanel_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            // Copies the toggle's enabled state into its _scrolling field, so pressing on a
            // disabled toggle sets it to false.
            Power4GearStatusCTRL._scrolling = Power4GearStatusCTRL.IsEnabled;
        }        
    }
}
