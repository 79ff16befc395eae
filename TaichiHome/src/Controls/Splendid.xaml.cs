/*
 * A tile that shows the current display colour mode and, when clicked, posts a command to a
 * running window found by its class name. Each time the root window shows, a one-shot 750 ms timer
 * restarts. Its tick checks the registry for the installed program, enables or dims the tile,
 * reads the mode from an INI-style file in the roaming AppData folder and re-creates a
 * FileSystemWatcher on that file. Each later write to the file re-reads the mode on a watcher
 * thread and pushes the label to the UI through the dispatcher. Hiding the root window disposes
 * the watcher, so no updates arrive while the tile is unseen.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;
using Microsoft.Win32;
using System.IO;
using System.Security.Permissions;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for Splendid.xaml
    /// </summary>
    public partial class Splendid : UserControl
    {
        /// <summary>
        /// Default install path, replaced by the registry "Path" value on each check.
        /// </summary>
        static string _SplendidPath = @"C:\Program Files (x86)\BRIVERIA\Splendid\ACVT.exe";
        /// <summary>
        /// The standard Windows command message number, used by PostMessageSimple.
        /// </summary>
        private const int WM_COMMAND = 0x0111;
        private DispatcherTimer _UpdateValueTimer = null;
        private ESplendidMode _currSplendidMode;

        /// <summary>
        /// Static, so the re-entry guard in OnChanged is shared by every instance of this control.
        /// </summary>
        static bool bUpdateSplendid = true;
        public Splendid()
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

        void _UpdateValueTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer DisTimer = sender as DispatcherTimer;
            // One-shot: the tick stops its own timer, and the next show starts it again.
            DisTimer.Stop();
            CheckFunctionInstallAndUpdateWindow();
            // Unregistering before registering leaves at most one live watcher, however often the
            // window is shown.
            UnRegisterFileSystemWatcher();
            RegisterFileSystemWatcher();
        }


        private void SetUIScale()
        {
            statusTBX.FontSize = 24 * StaticTools.PercentWidth;

            ItemTitle.Margin = new Thickness(42.85 * StaticTools.PercentWidth, 0, 0, 42.85 * StaticTools.PercentHeight);
        }

        void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        private void CheckFunctionInstallAndUpdateWindow()
        {
            bool bFunctionInstalled = false;
            try
            {
                RegistryKey rsLocalMachine = Registry.LocalMachine;
                RegistryKey keyHKLMChildKey;

                if (Environment.Is64BitOperatingSystem)
                    keyHKLMChildKey = rsLocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\BRIVERIA\\BRIVERIA Splendid", false);
                else
                    keyHKLMChildKey = rsLocalMachine.OpenSubKey("SOFTWARE\\BRIVERIA\\BRIVERIA Splendid", false);


                if (keyHKLMChildKey != null)
                {
                    // "NotFound" is the default when the value is missing. Both that and a path to
                    // a missing file leave the tile disabled.
                    _SplendidPath = keyHKLMChildKey.GetValue("Path", "NotFound").ToString();

                    if (_SplendidPath != "NotFound" && File.Exists(_SplendidPath))
                        bFunctionInstalled = true;
                }
                keyHKLMChildKey.Close();
            }
            catch (Exception error)
            {

            }

            if (bFunctionInstalled == true)
            {
                splendidIcon.Opacity = App.EnabledOpacity;
                mainGrid.IsEnabled = true;
                // The mode is read here as well, so the label is current before the watcher sees
                // any write.
                _currSplendidMode = GetSplendidMode();
                ShowCurrMode();
            }
            else
            {
                mainGrid.IsEnabled = false;
                splendidIcon.Opacity = App.DisabledOpacity;
            }

        }
        void RootWindow_InitializedShow()
        {
            _UpdateValueTimer.Stop();
            _UpdateValueTimer.Start();
        }

        void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible == true)
            {
                _UpdateValueTimer.Stop();
                _UpdateValueTimer.Start();
            }
            else
                UnRegisterFileSystemWatcher();
        }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public void RegisterFileSystemWatcher()
        {
            string strFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string strFileName = strFilePath + "\\sp_data.sys";

            // No watcher is created when the file is missing; the next time the window shows, the
            // check runs again.
            if (!File.Exists(strFileName))
            {
                return;
            }

            watcher = new System.IO.FileSystemWatcher();
            watcher.Path = strFilePath;
            // Only last-write changes to this one file raise Changed, and those events arrive on a
            // thread-pool thread, not the UI thread.
            watcher.NotifyFilter = NotifyFilters.LastWrite;
            watcher.Filter = "sp_data.sys";

            watcher.Changed += new FileSystemEventHandler(OnChanged);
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

        FileSystemWatcher watcher;

        private void OnChanged(object source, FileSystemEventArgs e)
        {
            if (bUpdateSplendid)
            {
                // Events that arrive while one is being handled are skipped, since a single save
                // can raise Changed more than once. Errors from reading or from updating the label
                // are swallowed, and the flag is reset either way.
                bUpdateSplendid = false;
                try
                {
                    _currSplendidMode = GetSplendidMode();
                    ShowCurrMode();
                }
                catch (Exception error)
                {

                }
                bUpdateSplendid = true;
            }
        }

        private void LaunchSplendid()
        {
            try
            {
                // Looks up a top-level window whose class and title are both "ACMON". If none
                // exists nothing is sent and the root window stays open.
                IntPtr wnd = Win32Api.FindWindow("ACMON", "ACMON");
                if (wnd != IntPtr.Zero)
                {
                    // Passes a control ID and notification code 0; after posting, the root window
                    // closes.
                    PostMessageSimple(wnd, 915, 0);

                    StaticTools.RootWindow.SetClose();
                }
            }
            catch (Exception error)
            {

            }

        }

        private void PostMessageSimple(IntPtr hWnd, int dwCtrlID, int dwNotify)
        {
            // WM_COMMAND carries the control ID and notification code in wParam and the control's
            // handle in lParam. GetDlgItem supplies that handle for the same ID.
            IntPtr hWndDlg = Win32Api.GetDlgItem(hWnd, dwCtrlID);
            UIntPtr wp = MAKEWPARAM(dwCtrlID, dwNotify);
            Win32Api.PostMessage(hWnd, WM_COMMAND, wp, hWndDlg);
        }


        private static UIntPtr MAKEWPARAM(int loWord, int hiWord)
        {
            // Packs two 16-bit words into one value, so MAKEWPARAM(5, 1) is 5 + 65536 = 65541.
            return (UIntPtr)((uint)loWord + (uint)hiWord * 65536);
        }

        private ESplendidMode GetSplendidMode()
        {

            ESplendidMode currSplendidMode = ESplendidMode.None;
            string strPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string strFilePath = strPath + "\\sp_data.sys";
            if (File.Exists(strFilePath))
            {
                StringBuilder sb = new StringBuilder(10);
                // Reads key Mode in section Main of the file. A missing key yields "1", and at
                // most 9 characters fit the 10-character buffer.
                Win32Api.GetPrivateProfileString("Main", "Mode", "1", sb, 10, strFilePath);
                int nTemp = 0;

                if (int.TryParse(sb.ToString(), out nTemp))
                {
                    // Any integer is cast, so a number with no enum member matches no case in the
                    // switches below and shows as empty text.
                    currSplendidMode = (ESplendidMode)nTemp;
                }
            }

            return currSplendidMode;
        }

        /// <summary>
        /// Maps the mode to the same labels as ShowCurrMode: Vivi shows as "Vivid", MyProfile as
        /// "Manual" and None as empty.
        /// </summary>
        private string GetCurrentModeString()
        {
            string strCurrentMode = "";
            switch (_currSplendidMode)
            {
                case ESplendidMode.None:
                    strCurrentMode = "";
                    break;
                case ESplendidMode.Normal:
                    strCurrentMode = "Normal";
                    break;
                case ESplendidMode.Theater:
                    strCurrentMode = "Theater";
                    break;
                case ESplendidMode.Vivi:
                    strCurrentMode = "Vivid";
                    break;
                case ESplendidMode.Gamma:
                    strCurrentMode = "Gamma";
                    break;
                case ESplendidMode.Soft:
                    strCurrentMode = "Soft";
                    break;
                case ESplendidMode.MyProfile:
                    strCurrentMode = "Manual";
                    break;
            }

            return strCurrentMode;
        }

        public void ShowCurrMode()
        {
            string strMode = "";
            switch (_currSplendidMode)
            {
                case ESplendidMode.None:
                    strMode = "";
                    break;
                case ESplendidMode.Normal:
                    strMode = "Normal";
                    break;
                case ESplendidMode.Theater:
                    strMode = "Theater";
                    break;
                case ESplendidMode.Vivi:
                    strMode = "Vivid";
                    break;
                case ESplendidMode.Gamma:
                    strMode = "Gamma";
                    break;
                case ESplendidMode.Soft:
                    strMode = "Soft";
                    break;
                case ESplendidMode.MyProfile:
                    strMode = "Manual";
                    break;
            }
            // Invoke moves the update onto the UI thread, because OnChanged runs on a watcher
            // thread; the call blocks until the text is set.
            statusTBX.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                statusTBX.Text = strMode;
            }));

        }

        private void mainGrid_Click(object sender, RoutedEventArgs e)
        {
            LaunchSplendid();
        }
    }
}
