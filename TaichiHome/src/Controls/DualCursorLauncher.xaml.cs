/*
 * Runs the dual-screen launch. The Run button hides the root window and makes sure the displays
 * are in extended mode. It then opens or finds the app, Internet Explorer or Windows Photo
 * Viewer, picked on each row, places the first row's main window on the primary screen and moves
 * the second row's onto the second screen, and turns on dual cursor mode before closing both
 * windows. When the displays are not yet extended, the switch runs on a background thread and
 * Start2Run is then queued back onto the UI thread, so window placement always happens on the
 * dispatcher thread after the mode change. The radio handlers keep each row to one choice, and a
 * change on the first row puts the second row on the other app. _slaveImageInfo is built once, on
 * the first run, and supplies the target rectangle that LaunchAPHelper.SetProcessRect applies.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using DisplaySwitch;
using System.Diagnostics;
using System.Windows.Forms;
using TaichiHome.Methods.WinApi;

namespace TaichiHome.Controls
{
    /// <summary>
    /// DualCursorLauncher.xaml 的互動邏輯
    /// </summary>
    public partial class DualCursorLauncher : System.Windows.Window
    {
        #region 變數

        /// <summary>
        /// Process whose window goes to the primary screen; Start2Run checks it before calling
        /// SetProcessRect(false), which reads it.
        /// </summary>
        private Process _internalProcess;
        /// <summary>
        /// Process picked for the second screen; Start2Run fills it from RunIE or RunPhoto and
        /// SetProcessRect(true) moves its window.
        /// </summary>
        private Process _externalProcess;

        /// <summary>
        /// Second-screen rectangle, created in Start2Run, so it is measured only after any switch
        /// to extended mode has finished.
        /// </summary>
        private SlaveImageInfo _slaveImageInfo;

        #endregion 變數

        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        public DualCursorLauncher()
        {
            InitializeComponent();

            RadioBtn_Internal_IE.Checked += RadioBtn_Internal_IE_Checked;
            RadioBtn_Internal_Photo.Checked += RadioBtn_Internal_Photo_Checked;
            RadioBtn_External_IE.Checked += RadioBtn_External_IE_Checked;
            RadioBtn_External_Photo.Checked += RadioBtn_External_Photo_Checked;
        }

        #region EventHandler

        /// <summary>
        /// Keeps the second row to one choice and leaves the first row as it is.
        /// </summary>
        private void RadioBtn_External_IE_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (RadioBtn_External_IE.IsChecked == true)
            {
                RadioBtn_External_Photo.IsChecked = false;
            }
        }

        private void RadioBtn_External_Photo_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (RadioBtn_External_Photo.IsChecked == true)
            {
                RadioBtn_External_IE.IsChecked = false;
            }
        }

        /// <summary>
        /// Choosing IE on the first row forces Photo Viewer on the second row, so the two rows
        /// start on different apps; the second-row handlers only clear their partner and can still
        /// pick the same app as the first row.
        /// </summary>
        private void RadioBtn_Internal_IE_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (RadioBtn_Internal_IE.IsChecked == true)
            {
                RadioBtn_Internal_Photo.IsChecked = false;
                RadioBtn_External_Photo.IsChecked = true;
                RadioBtn_External_IE.IsChecked = false;
            }
        }

        /// <summary>
        /// Mirror of the handler above: Photo Viewer on the first row switches the second row to
        /// Internet Explorer.
        /// </summary>
        private void RadioBtn_Internal_Photo_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (RadioBtn_Internal_Photo.IsChecked == true)
            {
                RadioBtn_Internal_IE.IsChecked = false;
                RadioBtn_External_Photo.IsChecked = false;
                RadioBtn_External_IE.IsChecked = true;
            }
        }

        private void Btn_Cancel_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Hides the root window, then checks the mode that GetStates reports. Any mode other than
        /// extended is switched on a background thread; otherwise Start2Run runs at once on this
        /// thread with true.
        /// </summary>
        private void Btn_Run_Click_1(object sender, RoutedEventArgs e)
        {
            StaticTools.RootWindow.Hide();

            Methods.EDisplayState curState = Methods.WinApi.User_32.GetStates();
            if (curState != Methods.EDisplayState.EXTEND)
            {
                Thread ts = new Thread(SetExtendByThread) { IsBackground = true };
                ts.Start();
            }
            else
            {
                Start2Run(true);
            }
        }

        /// <summary>
        /// Runs on the background thread started in Btn_Run_Click_1. It selects extended mode on
        /// the root window's first row and applies it with SetDisplayStatus(false). Only after that
        /// returns is Start2Run queued at Send, the highest dispatcher priority, so the window
        /// moves follow the mode change.
        /// </summary>
        private void SetExtendByThread()
        {
            StaticTools.RootWindow.firstRow.SelectMode = Methods.EDisplayState.EXTEND;
            StaticTools.RootWindow.SetDisplayStatus(false);
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new Action<bool>(Start2Run), false);
        }

        /// <summary>
        /// Called with true when the displays were already extended and with false after the
        /// switch. Reads the radio buttons, starts or finds each row's app, places the windows,
        /// turns on dual cursor mode, then closes the root window and this one.
        /// </summary>
        private void Start2Run(bool obj)
        {
            if(_slaveImageInfo==null)
            {
                // The reciprocals of StaticTools.PercentWidth and PercentHeight become the
                // multipliers that SlaveImageInfo applies to WPF screen sizes; for example, a
                // PercentWidth of 1.5 gives 1 / 1.5 ≈ 0.667.
                _slaveImageInfo = new SlaveImageInfo(1d / StaticTools.PercentWidth, 1d / StaticTools.PercentHeight);
            }

            bool internalIE = RadioBtn_Internal_IE.IsChecked == true;
            bool internalPhoto = RadioBtn_Internal_Photo.IsChecked == true;
            bool externalIE = RadioBtn_External_IE.IsChecked == true;
            bool externalPhoto = RadioBtn_External_Photo.IsChecked == true;

            if (internalIE == true)
            {
                _internalProcess = RunIE();
            }
            if (internalPhoto == true)
            {
                _internalProcess = RunPhoto();
            }
            if (externalIE == true)
            {
                _externalProcess = RunIE();
            }
            if (externalPhoto == true)
            {
                _externalProcess = RunPhoto();
            }

            // RunIE returns null when IE processes exist but none has a matching title, and then
            // that row's window is not moved.
            if (_externalProcess != null)
            {
                SetProcessRect(true);
            }
            if (_internalProcess != null)
            {
                SetProcessRect(false);
            }

            // Dual cursor mode is turned on even when no window was moved.
            DualCursorManager.SetDualCursor(true);

            StaticTools.RootWindow.SetClose();
            Close();
        }

        /// <summary>
        /// With no iexplore process running, starts IE from its fixed install path and returns the
        /// new process. Otherwise returns the first live iexplore process whose main window title
        /// contains the IE caption, or null when none matches.
        /// </summary>
        public Process RunIE()
        {
            Process[] processes = Process.GetProcessesByName("iexplore");

            if (processes == null || processes.Length == 0)
            {
                Process firstIEProcess = new Process();
                firstIEProcess.StartInfo.FileName = @"C:\Program Files\Internet Explorer\iexplore.exe";
                firstIEProcess.Start();
                return firstIEProcess;
            }
            else
            { 
                foreach (Process process in processes)
                {
                    if (process.HasExited == false)
                    {
                        var title = process.MainWindowTitle;
                        if (title.Contains("Windows Internet Explorer"))
                        {
                            return process;
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Looks for an open Windows Photo Viewer window by its main window title, first among
        /// dllhost processes and then among rundll32 processes; the first match wins. Reading
        /// HasExited or MainWindowTitle can throw for processes this one may not query, so each
        /// check is wrapped and a failing process is skipped. With no match, rundll32 opens the
        /// viewer full screen on the first image found under My Pictures.
        /// </summary>
        public Process RunPhoto()
        {
            Process dllhostProcess = null;
            Process[] processes = Process.GetProcessesByName("dllhost");
            if (processes != null)
            {
                foreach (Process process in processes)
                {
                    try
                    {
                        if (process.HasExited == false)
                        {
                            var title = process.MainWindowTitle;
                            if (title.Contains("Windows Photo Viewer"))
                            {
                                dllhostProcess = process;
                                break;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            if (dllhostProcess == null)
            {
                processes = Process.GetProcessesByName("rundll32");
                foreach (Process process in processes)
                {
                    try
                    {
                        if (process.HasExited == false)
                        {
                            var title = process.MainWindowTitle;
                            if (title.Contains("Windows Photo Viewer"))
                            {
                                dllhostProcess = process;
                                break;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            if (dllhostProcess == null)
            {
                dllhostProcess = new Process();
                dllhostProcess.StartInfo.FileName = "rundll32.exe";
                // When GetPictureImagePath finds nothing it returns null, and string concatenation
                // turns that into an empty string, so no file follows the entry point name.
                dllhostProcess.StartInfo.Arguments = @"C:\WINDOWS\System32\shimgvw.dll,ImageView_Fullscreen " + GetPictureImagePath(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));
                dllhostProcess.Start();
            }
            return dllhostProcess;
        }

        /// <summary>
        /// Depth-first search for the first file whose extension contains "png" or "jpg". Files in
        /// the folder itself are tried first, in GetFiles order, then each subfolder in turn,
        /// stopping at the first hit. Contains is case-sensitive, so ".JPG" does not match.
        /// Example: Pictures holds only notes.txt and a folder Trip with a.jpg, so the loop finds
        /// nothing and the recursion returns the full path of Trip\a.jpg. Returns null when nothing
        /// in the tree matches.
        /// </summary>
        private string GetPictureImagePath(string dirPath)
        {
            string imagePath = null;
            DirectoryInfo dir = new DirectoryInfo(dirPath);

            FileInfo[] files = dir.GetFiles();
            if (files != null && files.Length > 0)
            {
                foreach (var file in files)
                {
                    if (file.Extension.Contains("png") || file.Extension.Contains("jpg"))
                    {
                        imagePath = file.FullName;

                        break;
                    }
                }
            }

            if (string.IsNullOrEmpty(imagePath))
            {
                DirectoryInfo[] dirs = dir.GetDirectories();
                if (dirs != null && dirs.Length > 0)
                {
                    foreach (var dd in dirs)
                    {
                        imagePath = GetPictureImagePath(dd.FullName);
                        if (!string.IsNullOrEmpty(imagePath))
                        {
                            break;
                        }
                    }
                }
            }
            return imagePath;
        }

        /// <summary>
        /// Type 3 is the ShowWindow maximize command; LaunchAPHelper applies it after the move, so
        /// the window fills the screen it was placed on.
        /// </summary>
        private void SetProcessRect(bool externalProcess)
        {
            // Any failure, such as the process exiting, is swallowed so that Start2Run still goes
            // on to turn on dual cursor mode.
            try
            {
                int type = 3;

                var process = externalProcess ? _externalProcess : _internalProcess;
                var hWin = process.MainWindowHandle;

                // A just-started process has no main window yet. Refresh drops the cached
                // MainWindowHandle, so the loop sees the handle once the window exists.
                while (hWin == IntPtr.Zero)
                {
                    process.Refresh();
                    hWin = process.MainWindowHandle;
                }

                RECT rect = new RECT();
                
                LaunchAPHelper.GetWindowRect(hWin, ref rect);

                LaunchAPHelper.SetProcessRect(hWin, type, _slaveImageInfo, externalProcess);

                LaunchAPHelper.GetWindowRect(hWin, ref rect);
            }
            catch (Exception e)
            {
            }
        }

        #endregion EventHandler
    }
}
