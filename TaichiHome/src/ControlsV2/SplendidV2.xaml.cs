/*
 * A tile that shows an external program's current display mode and can send that program a
 * command. Showing the root window restarts a one-shot 750 ms timer. Its tick checks the registry
 * for the program's path, enables or disables the tile, reads the mode from sp_data.sys in the
 * roaming AppData folder, and recreates a FileSystemWatcher on that file. Later writes to the file
 * re-read the mode from a watcher thread, so ShowCurrMode marshals its text update onto the UI
 * thread. Hiding the root window disposes the watcher, and _currSplendidMode is the state shared
 * between the tick and the watcher path.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.IO;
using System.Security.Permissions;
using Microsoft.Win32;

namespace TaichiHome.ControlsV2
{
    public partial class SplendidV2 : UserControl
    {
        /// <summary>
        /// Static, so all instances share it; CheckFunctionInstallAndUpdateWindow overwrites it
        /// with the registry value whenever the key exists.
        /// </summary>
        static string _SplendidPath = @"C:\Program Files (x86)\BRIVERIA\Splendid\ACVT.exe";
        /// <summary>
        /// Used as a one-shot: the tick handler stops it, and every show restarts it.
        /// </summary>
        private DispatcherTimer _UpdateValueTimer;
        /// <summary>
        /// Static gate for OnChanged: it is cleared while a refresh runs, and an event that finds
        /// it cleared returns without refreshing.
        /// </summary>
        static bool bUpdateSplendid = true;
        ESplendidMode _currSplendidMode;
        
        public SplendidV2()
        {
            this.InitializeComponent();

            SetUIScale();

            StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.RootWindowInitializedShow += new MainWindow.CallUserControlSourceIsInitialized(RootWindow_InitializedShow);
            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);
            _UpdateValueTimer = new DispatcherTimer();
            _UpdateValueTimer.Interval = new TimeSpan(0, 0, 0, 0, 750);
            _UpdateValueTimer.Tick += new EventHandler(_UpdateValueTimer_Tick);
            // The timer stays idle until RootWindow_InitializedShow or a visibility change starts
            // it.
            _UpdateValueTimer.Stop();
        }

        private void _UpdateValueTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer1 = sender as DispatcherTimer;
            // Stopping inside the tick makes each Start produce exactly one tick.
            timer1.Stop();

            CheckFunctionInstallAndUpdateWindow();
            // The watcher is recreated on every tick; any previous one is disposed first.
            UnRegisterFileSystemWatcher();
            RegisterFileSystemWatcher();
        }

        private void SetUIScale()
        {
            // Sizes scale linearly; for example, a PercentFont of 0.5 gives a 19-point title and a
            // 15-point status.
            this.ItemTitle.FontSize = 38 * StaticTools.PercentFont;
            this.statusTBX.FontSize = 30 * StaticTools.PercentFont;
        }

        private void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        private void CheckFunctionInstallAndUpdateWindow()
        {
            bool bIsSupportSplendid = false;
            try
            {

                // On a 64-bit OS the Wow6432Node branch is read, which is where HKLM\SOFTWARE
                // entries written by 32-bit programs are redirected; the key is opened read-only.
                RegistryKey registryKey = (Environment.Is64BitOperatingSystem) ?
                    Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\BRIVERIA\BRIVERIA Splendid", false) :
                    Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BRIVERIA\BRIVERIA Splendid", false);

                if (registryKey != null)
                {
                    // "NotFound" is the sentinel returned when the Path value is absent, and it
                    // fails the check below just like a path to a missing file.
                    _SplendidPath = registryKey.GetValue("Path", @"NotFound").ToString();

                    if (_SplendidPath != @"NotFound" && File.Exists(_SplendidPath))
                    {
                        bIsSupportSplendid = true;
                    }
                }

                registryKey.Close();


            }
            catch (Exception)
            {

            }

            // Only the enabled branch reads and shows the mode; the disabled branch leaves
            // statusTBX's text as it was.
            if (bIsSupportSplendid)
            {
                splendidIcon.Opacity = App.EnabledOpacity;
                mainGrid.IsEnabled = true;
                _currSplendidMode = GetSplendidMode();
                ShowCurrMode();
            }
            else
            {
                mainGrid.IsEnabled = false;

                splendidIcon.Opacity = App.DisabledOpacity;
            }
        }

        private void RootWindow_InitializedShow()
        {
            // Stop then Start restarts the full 750 ms interval, so several shows in quick
            // succession yield a single tick.
            _UpdateValueTimer.Stop();
            _UpdateValueTimer.Start();
        }

        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible == true)
            {
                _UpdateValueTimer.Stop();
                _UpdateValueTimer.Start();

            }
            else
            {
                // Disposing while hidden stops file notifications; the next visible tick registers
                // a fresh watcher.
                UnRegisterFileSystemWatcher();
            }
        }

        /// <summary>
        /// Null whenever no watcher is registered, which UnRegisterFileSystemWatcher relies on.
        /// </summary>
        FileSystemWatcher watcher;
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public void RegisterFileSystemWatcher()
        {
            // Specify the directory you want to manipulate.
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            string strSettingPath = path + "\\sp_data.sys";

            // With no settings file no watcher is created, so mode changes go unseen until the
            // next tick.
            if (!File.Exists(strSettingPath))
                return;

            watcher = new System.IO.FileSystemWatcher();

            watcher.Path = path;

            // Only last-write changes to that one file name in the AppData folder raise Changed.
            watcher.NotifyFilter = System.IO.NotifyFilters.LastWrite;

            watcher.Filter = "sp_data.sys";

            // Add event handlers.
            watcher.Changed += new System.IO.FileSystemEventHandler(OnChanged);

            // Begin watching.
            watcher.EnableRaisingEvents = true;
        }

        public void UnRegisterFileSystemWatcher()
        {
            if (watcher != null)
            {
                // Disposing stops event delivery, and nulling the field makes repeated calls
                // harmless.
                watcher.Dispose();
                watcher = null;
            }
        }

        // Define the event handlers.
        private void OnChanged(object source, FileSystemEventArgs e)
        {
            // Changed is raised on a thread-pool thread, which is why ShowCurrMode dispatches its
            // UI update.
            if (bUpdateSplendid)
            {
                bUpdateSplendid = false;

                // Any exception is swallowed, so execution always reaches the line that restores
                // bUpdateSplendid to true.
                try
                {
                    _currSplendidMode = GetSplendidMode();
                    ShowCurrMode();
                }
                catch (Exception)
                { }

                bUpdateSplendid = true;
            }

        }

        private void LaunchSplendid()
        {
            try
            {
                // The window is looked up by class name and title; if no match is found, nothing
                // is posted and the root window stays open.
                IntPtr splendidMainWnd = Win32Api.FindWindow("ACMON", "ACMON");

                if (splendidMainWnd != IntPtr.Zero)
                {
                    // Posts WM_COMMAND as if child control 915 had sent notification code 0, then
                    // closes the root window without waiting for a reply.
                    PostMessageSimple(splendidMainWnd, 915, 0);
                    StaticTools.RootWindow.SetClose();
                }
            }
            catch (Exception)
            { }
        }

        private void PostMessageSimple(IntPtr hWnd, int dwCtrlID, int dwNotify)
        {

            // The control's handle goes in lParam; GetDlgItem yields zero if no such child exists.
            IntPtr hBtn = Win32Api.GetDlgItem(hWnd, dwCtrlID);

            UIntPtr wParam = MAKEWPARAM(dwCtrlID, dwNotify);

            Win32Api.PostMessage(hWnd, WM_COMMAND, wParam, hBtn);

        }
        private const int WM_COMMAND = 0x0111;

        private static UIntPtr MAKEWPARAM(int loWord, int hiWord)
        {
            // Packs the low word and high word; for example, (915, 0) gives 915 and (1, 2) gives
            // 0x00020001.
            return (UIntPtr)((uint)(loWord + hiWord * 0x00010000));
        }

        private ESplendidMode GetSplendidMode()
        {
            ESplendidMode mode = ESplendidMode.None;

            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            string strSettingPath = path + "\\sp_data.sys";
            if (File.Exists(strSettingPath))
            {
                StringBuilder stb = new StringBuilder(10);
                // Reads key Mode in section Main into a buffer of 10 characters, falling back to
                // "1" when the key is absent.
                Win32Api.GetPrivateProfileString("Main", "Mode", "1", stb, 10, strSettingPath);

                int temp = 0;

                // A non-numeric value leaves the mode as None, and any integer is cast even if no
                // enum member matches it.
                if (Int32.TryParse(stb.ToString(), out temp))
                {
                    mode = (ESplendidMode)temp;
                }
            }

            return mode;
        }

        /// <summary>
        /// Uses the same label mapping as ShowCurrMode; None and any unlisted value give an empty
        /// string.
        /// </summary>
        private string GetCurrentModeString()
        {
            string modeString = "";

            switch (_currSplendidMode)
            {
                case ESplendidMode.None:
                    modeString = "";
                    break;
                case ESplendidMode.Normal:
                    modeString = "Normal";
                    break;
                case ESplendidMode.Theater:
                    modeString = "Theater";
                    break;
                case ESplendidMode.Vivi:
                    modeString = "Vivid";
                    break;
                case ESplendidMode.Gamma:
                    modeString = "Gamma";
                    break;
                case ESplendidMode.Soft:
                    modeString = "Soft";
                    break;
                case ESplendidMode.MyProfile:
                    modeString = "Manual";
                    break;
            }


            return modeString;
        }

        public void ShowCurrMode()
        {
            string strMode = "";

            // A value with no matching case leaves strMode empty, so the status text is blanked.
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

            // Invoke runs the update synchronously on the UI thread, whether the caller is the
            // timer tick or the watcher thread.
            statusTBX.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => {

                statusTBX.Text = strMode;

            }));
        }

        private void mainGrid_Click(object sender, RoutedEventArgs e)
        {
            LaunchSplendid();
        }
    }

    /// <summary>
    /// A data holder with defaults meaning "not supported" and an empty type string.
    /// </summary>
    public class SplendidBackgroundResult
    {
        public bool bIsSupportSplendid = false;
        public string strType = "";
    }
}
