/*
 * A tool window with two buttons, one for a web storage panel and one for LiveUpdate, whose sizes
 * come from an ICloudOperation. After the native handle exists it sets the tool-window style,
 * disables both buttons and runs a worker that finds each executable through the registry. Its
 * completion enables each button whose file exists. The LiveUpdate button calls SetClose on the
 * root window and runs a second worker that starts or signals LiveUpdate. The window follows the
 * root window: a resolution change hides it, lays it out again and shows it 100 ms later, and it
 * closes with the root window.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using System.Windows.Interop;
using System.Windows.Threading;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for BRIVERIACloudContent.xaml
    /// </summary>
    public partial class BRIVERIACloudContent : Window
    {
        /// <summary>
        /// Static, so every instance shares it; SetThickNess writes it and the layout code copies
        /// it into a margin.
        /// </summary>
        public static Thickness _thickness = new Thickness(0, 0, 0, 0);
        /// <summary>
        /// Both paths are written on the worker thread in background_DoWork and read later by click
        /// handlers; each is null when not found.
        /// </summary>
        private string _strWebStorageFilePath = "";
        private string _strLiveUpdateFilePath = "";
        /// <summary>
        /// One-shot 100 ms delay before showing the window again after a resolution change.
        /// </summary>
        private DispatcherTimer _DelayShowMainWindow;
        private BackgroundWorker _background;
        private BackgroundWorker _background_click;
        private ICloudOperation _cloudOperation;
        /// <summary>
        /// Layout is applied at once; the operation object is kept for later relayouts and for the
        /// LiveUpdate retry delay.
        /// </summary>
        public BRIVERIACloudContent(ICloudOperation cloudOperation)
        {
            InitializeComponent();
            _cloudOperation = cloudOperation;
            cloudOperation.SetUIScale(this);

            SourceInitialized += BRIVERIACloudContent_SourceInitialized;
            Closed += BRIVERIACloudContent_Closed;
            // These root window subscriptions are removed in the Closed handler, so the root
            // window stops calling into a closed window.
            StaticTools.RootWindow.Closed += RootWindow_Closed;
            StaticTools.RootWindow.ResolutionChangeEvent += RootWindow_ResolutionChangeEvent;
            _DelayShowMainWindow = new DispatcherTimer();
            _DelayShowMainWindow.Interval = new TimeSpan(0, 0, 0, 0, 100);
            _DelayShowMainWindow.Stop();
            _DelayShowMainWindow.Tick += DelayShowMainWindow_Tick;
        }
        /// <summary>
        /// The timer stops first so Show runs once per Start; an exception from Show, such as on a
        /// closed window, is ignored.
        /// </summary>
        public void DelayShowMainWindow_Tick(object sender, EventArgs e)
        {
            DispatcherTimer Timer = sender as DispatcherTimer;
            Timer.Stop();
            try
            {
                Show();
            }
            catch { }
        }
        /// <summary>
        /// Writes the shared static Thickness; callers read _thickness afterwards.
        /// </summary>
        public void SetThickNess(double left, double top, double right, double bottom)
        {
            _thickness.Left = left;
            _thickness.Top = top;
            _thickness.Right = right;
            _thickness.Bottom = bottom;
        }
        /// <summary>
        /// Hide, re-layout, then show after 100 ms through the one-shot timer.
        /// </summary>
        private void RootWindow_ResolutionChangeEvent()
        {
            Hide();
            _cloudOperation.SetUIScale(this);
            _DelayShowMainWindow.Start();
        }
        private void RootWindow_Closed(object sender, EventArgs e)
        {
            _DelayShowMainWindow.Stop();
            Close();
        }

        private void BRIVERIACloudContent_Closed(object sender, EventArgs e)
        {
            _DelayShowMainWindow.Stop();
            StaticTools.RootWindow.Closed -= RootWindow_Closed;
            StaticTools.RootWindow.ResolutionChangeEvent -= RootWindow_ResolutionChangeEvent;
        }

        /// <summary>
        /// Runs once the native handle exists. SetWindowLong replaces the whole extended style with
        /// WS_EX_TOOLWINDOW, which keeps the window off the taskbar.
        /// </summary>
        private void BRIVERIACloudContent_SourceInitialized(object sender, EventArgs e)
        {
            IntPtr handle = (new WindowInteropHelper(this)).Handle;
            Win32Api.SetWindowLong(handle, Win32Api.GWL_EXSTYLE, Win32Api.WS_EX_TOOLWINDOW);

            _background_click = new BackgroundWorker();
            _background_click.WorkerReportsProgress = true;
            _background_click.WorkerSupportsCancellation = true;
            _background_click.DoWork += new System.ComponentModel.DoWorkEventHandler(background_DoWork_click);

            // Both buttons start disabled and stay so until the install check completes without
            // error.
            WebStorageButton.IsEnabled = false;
            WebStorageButton.Opacity = App.DisabledOpacity;

            LiveUpdateButton.IsEnabled = false;
            LiveUpdateButton.Opacity = App.DisabledOpacity;

            _background = new BackgroundWorker();
            _background.WorkerReportsProgress = true;
            _background.WorkerSupportsCancellation = true;
            _background.DoWork += new DoWorkEventHandler(background_DoWork);
            _background.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunWorkerCompleted);
            _background.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread and touches no UI; it only fills the result flags for the
        /// completion handler.
        /// </summary>
        private void background_DoWork(object sender, DoWorkEventArgs e)
        {
            CloudBackgroundResult results = new CloudBackgroundResult();

            _strWebStorageFilePath = GetWebStoragePath();

            if (!String.IsNullOrEmpty(_strWebStorageFilePath) && File.Exists(_strWebStorageFilePath))
            {
                results.bIsWebStorageInstalled = true;
            }

            _strLiveUpdateFilePath = GetLiveUpdatePath();
            if (!String.IsNullOrEmpty(_strLiveUpdateFilePath) && File.Exists(_strLiveUpdateFilePath))
            {
                results.bIsLiveUpdateInstalled = true;
            }

            e.Result = results;
        }

        /// <summary>
        /// On error or cancellation the buttons keep the disabled state set in SourceInitialized.
        /// </summary>
        private void background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((e.Error != null) || e.Cancelled)
            {
                return;
            }

            CloudBackgroundResult results = new CloudBackgroundResult();
            results = (e.Result as CloudBackgroundResult);
            if (results.bIsWebStorageInstalled == true)
            {
                WebStorageButton.IsEnabled = true;
                WebStorageButton.Opacity = App.EnabledOpacity;
            }
            else
            {
                WebStorageButton.IsEnabled = false;
                WebStorageButton.Opacity = App.DisabledOpacity;
            }

            if (results.bIsLiveUpdateInstalled == true)
            {
                LiveUpdateButton.IsEnabled = true;
                LiveUpdateButton.Opacity = App.EnabledOpacity;
            }
            else
            {
                LiveUpdateButton.IsEnabled = false;
                LiveUpdateButton.Opacity = App.DisabledOpacity;
            }
        }

        /// <summary>
        /// Only clickable after the check found this file.
        /// </summary>
        private void WebStorageButton_Click_1(object sender, RoutedEventArgs e)
        {
            StaticTools.RunProcessWithShow(_strWebStorageFilePath, true);
        }
        /// <summary>
        /// Registry.GetValue yields null for a missing key and "" for a missing value. The file
        /// name is appended with no separator, so the stored Path must end with one. The result is
        /// null unless the file exists.
        /// </summary>
        private string GetWebStoragePath()
        {
            string strFilePath = null;
            string strKeyPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\ECAREME\OmniStore\YoStore";

            if (Environment.Is64BitOperatingSystem)
            {
                strKeyPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\ECAREME\OmniStore\YoStore";
            }
            else
            {
                strKeyPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\ECAREME\OmniStore\YoStore";
            }

            try
            {
                strFilePath = (String)(Registry.GetValue(strKeyPath, "Path", ""));
            }
            catch { }

            if (!String.IsNullOrEmpty(strFilePath))
            {
                strFilePath += "BriveriaWSPanel.exe";

                if (!File.Exists(strFilePath))
                {
                    strFilePath = null;
                }
            }

            if (String.IsNullOrEmpty(strFilePath) || !File.Exists(strFilePath))
            {
                strFilePath = null;
            }

            return strFilePath;
        }

        /// <summary>
        /// Does nothing before SourceInitialized creates the worker, or while an earlier run is
        /// still busy.
        /// </summary>
        private void LiveUpdateButton_Click_1(object sender, RoutedEventArgs e)
        {
            if (_background_click == null)
            {
                return;
            }
            if (_background_click.IsBusy != true)
            {
                StaticTools.RootWindow.SetClose();
                _background_click.RunWorkerAsync();
            }            
        }

        /// <summary>
        /// Up to 4 tries: if LiveUpdate is running in this process's session, the show message is
        /// broadcast and the loop stops; otherwise it is started on the first try and the loop
        /// waits nLUDelayTime ms. At the default 1500 ms that is about 6 s at most.
        /// </summary>
        private void background_DoWork_click(object sender, DoWorkEventArgs e)
        {
            try
            {
                string strWindowTitle = @"Show BRIVERIA LiveUpdate Window Message";
                // Registering the same string gives the same message id in every process, so
                // LiveUpdate can recognise the broadcast.
                int nWindowMessageW = Win32Api.RegisterWindowMessage(strWindowTitle);
                uint uiCurrentSessionId = (uint)Process.GetCurrentProcess().SessionId;
                for (int i = 0; i < 4; i++)
                {
                    if (Compare_CurrentProcessSessionId_With_TargetProcessSessionId(uiCurrentSessionId, "LiveUpdate"))
                    {
                        // When LiveUpdate is already running and this process is not elevated, it
                        // is also started once more on the first try before the broadcast.
                        if (StaticTools.bAdministratorProcess == false && i == 0)
                        {
                            Process.Start(_strLiveUpdateFilePath);
                        }
                        // HWND_BROADCAST sends to all top-level windows, and SendMessage waits for
                        // them to handle it. Any exception anywhere in the loop ends the attempts
                        // silently.
                        Win32Api.SendMessage((IntPtr)NativeConstants.HWND_BROADCAST, (UInt32)nWindowMessageW, 1, 0);
                        break;
                    }
                    else
                    {
                        if (i == 0)
                        {
                            Process.Start(_strLiveUpdateFilePath);
                        }
                        Thread.Sleep(_cloudOperation.nLUDelayTime);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Unlike GetWebStoragePath, the Path value itself is taken as the full executable path.
        /// The result is null unless that file exists.
        /// </summary>
        private string GetLiveUpdatePath()
        {
            string strFilePath = null;
            string strKeyPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\BRIVERIA\BRIVERIA Live Update";

            if (Environment.Is64BitOperatingSystem)
            {
                strKeyPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\BRIVERIA\BRIVERIA Live Update";
            }
            else
            {
                strKeyPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\BRIVERIA\BRIVERIA Live Update";
            }

            try
            {
                strFilePath = (String)(Registry.GetValue(strKeyPath, "Path", ""));
            }
            catch { }

            if (String.IsNullOrEmpty(strFilePath) || !File.Exists(strFilePath))
            {
                strFilePath = null;
            }

            return strFilePath;
        }

        /// <summary>
        /// Asks a running install check to cancel, stops a pending delayed show, and closes the
        /// window.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (_background != null)
            {
                if (_background.WorkerSupportsCancellation == true && _background.IsBusy == true)
                {
                    _background.CancelAsync();
                }
            }
            _DelayShowMainWindow.Stop();
            Close();
        }

        private void Window_KeyUp_1(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Matches by exact process name without extension. A process whose session cannot be read
        /// is skipped. Example: LiveUpdate only in session 0 while this process is in session 1
        /// gives false.
        /// </summary>
        public bool Compare_CurrentProcessSessionId_With_TargetProcessSessionId(uint uiCurrentSessionId, String strTargetProcessName)
        {
            bool bResult = false;
            Process[] processArray = Process.GetProcesses();
            uint uiTargetProcessSessionId;
            foreach (Process p in processArray)
            {
                if (p.ProcessName == strTargetProcessName)
                {
                    uiTargetProcessSessionId = 0;
                    if (Kernel32.ProcessIdToSessionId(((uint)(p.Id)), out uiTargetProcessSessionId))
                    {
                        if (uiCurrentSessionId == uiTargetProcessSessionId)
                        {
                            bResult = true;
                            break;
                        }
                    }
                }
            }

            return bResult;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }

    /// <summary>
    /// Carries the two install flags from the worker to its completion handler; both default to
    /// false.
    /// </summary>
    public class CloudBackgroundResult
    {
        public bool bIsWebStorageInstalled = false;
        public bool bIsLiveUpdateInstalled = false;
    }
}
