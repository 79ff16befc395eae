/*
 * Runs a borderless launcher window that the app hides and re-shows instead of closing, and that
 * listens for native window messages. After the window handle exists, it registers named messages,
 * power-setting notifications and a WndProc hook. System events are turned into the public events
 * below: power and lid changes, hotkey notifications, camera device arrival and wheel input.
 * Showing and hiding always go through ShowMainWindows and SetClose, and the _firstShow and
 * _firstRun flags track the first show and the first lid notification. Left and Right keys and the
 * mouse wheel scroll the app list only when the model reports more than one page.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Interop;
using TaichiHome.Controls;
using System.Runtime.InteropServices;

namespace TaichiHome
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        #region"DefineVar"
        private const int WM_KEYDOWN = 0x100;
        private const int WM_KEYUP = 0x101;
        private const int WM_SYSKEYDOWN = 0x104;
        private const int WM_SYSKEYUP = 0x105;
        private const int VK_RETURN = 13;
        private const int VK_ESCAPE = 27;
        private const int VK_LEFT = 37;
        private const int VK_RIGHT = 39;

        private const int WH_KEYBOARD_LL = 13;
        private static int m_HookHandle = 0;
        private HookProc m_KbdHookProc = null;

        private const int MOUSEWHEEL = 0x020A; //前滾
        public const int WM_MOUSEHWHEEL = 0x020E;//左右
        private uint MSG_SHOW_WINDOW = 0;
        private uint MSG_ATK_HOTKEY_NOTIFICATION_FROM_BIOS = 0;
        private uint MSG_P4G_TEXT_UPDATE_BATTERYLIFE = 0;

        /// <summary>
        /// Values arriving as the wParam of the registered BIOS hotkey message, dispatched in
        /// HotKeyEvent.
        /// </summary>
        private const int ATK_DOCKING_NOTIFY = 117;
        private const int ATK_LAUNCH_HOTKEY = 56;//WM_ATKEXT_LAUNCH_HOTKEY
        private const int ATK_AMBITENT_STATUS_HOTKEY = 122;//WM_ATKEXT_AMBIENT_LIGHT_SENSOR

        private const int DEVICE_NOTIFY_WINDOW_HANDLE = 0x00000000;

        private const int WM_POWERBROADCAST = 0x0218;
        private const int PBT_POWERSETTINGCHANGE = 0x8013;
        private const int PBT_APMRESUMEAUTOMATIC = 0x0012;
        private const int PBT_APMRESUMECRITICAL = 0x0006;
        private const int PBT_APMRESUMESUSPEND = 0x0007;
        private const int PBT_APMQUERYSUSPEND = 0x0000;
        private const int PBT_APMSUSPEND = 0x0004;

        /// <summary>
        /// Set false by the first lid-switch notification, so that notification cannot hide a
        /// visible window.
        /// </summary>
        private bool _firstRun = true;
        /// <summary>
        /// Static and still true while the taskbar setup has not run; the first non-initial
        /// ShowMainWindows call performs it.
        /// </summary>
        private static bool _firstShow = true;
        /// <summary>
        /// Well-known power-setting GUIDs passed to RegisterPowerSettingNotification and matched
        /// against POWERBROADCAST_SETTING.PowerSetting in OnPowerBroadcast.
        /// </summary>
        private Guid GUID_LIDSWITCH_STATE_CHANGE = new Guid(0xBA3E0F4D, 0xB817, 0x4094, 0xA2, 0xD1, 0xD5, 0x63, 0x79, 0xE6, 0xA0, 0xF3);
        private Guid GUID_ACDC_POWER_SOURCE = new Guid(0x5D3E9A59, 0xE9D5, 0x4B00, 0xA6, 0xBD, 0xFF, 0x34, 0xFF, 0x51, 0x65, 0x48);
        private Guid GUID_BATTERY_PERCENTAGE_REMAINING = new Guid(0xA7AD8041, 0xB45A, 0x4CAE, 0x87, 0xA3, 0xEE, 0xCB, 0xB4, 0x68, 0xA9, 0xE1);
        private Guid GUID_POWERSCHEME_PERSONALITY = new Guid(0x245D8541, 0x3943, 0x4422, 0xB0, 0x25, 0x13, 0xA7, 0x84, 0xF6, 0x79, 0xB7);
        private Guid GUID_VIDEO_ADAPTIVE_DISPLAY_BRIGHTNESS = new Guid(0xFBD9AA66, 0x9553, 0x4097, 0xBA, 0x44, 0xED, 0x6E, 0x9D, 0x65, 0xEA, 0xB8);

        private object thisLock = new Object();

        public double ResoluationValue = 0d;
        /// <summary>
        /// Both timers run for 200 ms and stop themselves on their first tick, acting as one-shot
        /// delays.
        /// </summary>
        DispatcherTimer DelayLaunchApp;
        DispatcherTimer DelayShowMainWindow;

        #endregion
        #region"DefineHandler"
        /// <summary>
        /// Raised from OnPowerBroadcast (battery, power scheme, AC/DC, ambient light), HotKeyEvent
        /// (docking), WndProc (camera), SendResolutionChangedEventToTiles (resolution), and from
        /// SourceInitialized once panes are ready.
        /// </summary>
        public delegate void BatteryChangeHandler();
        public event BatteryChangeHandler BatteryChangeEvent;
        public delegate void PowerSchemeChangeHandler();
        public event PowerSchemeChangeHandler PowerSchemeChangeEvent;
        public delegate void RootWindowsCloseHandler();
        public event RootWindowsCloseHandler RootWindowsCloseEvent;
        public delegate void CallUserControlSourceIsInitialized();
        public event CallUserControlSourceIsInitialized RootWindowInitializedShow;
        public delegate void CameraChangeHandler();
        public event CameraChangeHandler CameraChangeEvent;
        public delegate void DockingStatusChangeHandler();
        public event DockingStatusChangeHandler DockingStatusChangeEvent;
        public delegate void ACDCPowerChangeHandler();
        public event ACDCPowerChangeHandler ACDCPowerChangeEvent;
        public delegate void ResolutionChangeHandler();
        public event ResolutionChangeHandler ResolutionChangeEvent;
        public delegate void AmbientLightSensorChangeHandler(bool LightSensorOn);
        public event AmbientLightSensorChangeHandler AmbientLightSensorChangeEvent;
        #endregion
        #region"DLLCall"
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnhookWindowsHookEx(int idHook);
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int CallNextHookEx(int idHook, int nCode, IntPtr wParam, IntPtr lParam);
        public delegate int HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("User32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        static extern IntPtr RegisterPowerSettingNotification (IntPtr hRecipient,ref Guid PowerSettingGuid, Int32 Flags);

        /// <summary>
        /// Header of the power-setting payload. Data maps only the first byte of the
        /// variable-length value, which is enough for the lid, AC/DC, percentage and on/off values
        /// read here.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        internal struct POWERBROADCAST_SETTING
        {
            public Guid PowerSetting;
            public uint DataLength;
            public byte Data;
        }
        #endregion
        /// <summary>
        /// RootWindow is published before InitializeComponent so XAML-created controls can reach
        /// it; the initial ShowMainWindows call only sizes the window, because no native handle
        /// exists yet.
        /// </summary>
        public MainWindow()
        {
            StaticTools.RootWindow = this;
            InitializeComponent();
            ShowMainWindows(true);
            Title = ((App)Application.Current).curModel.windowNameOfMainWindow;
            this.SourceInitialized += new EventHandler(MainWindow_SourceInitialized);
        }

        /// <summary>
        /// Runs once the native HWND exists, which every registration below needs. If the service
        /// flag is off, the window is hidden right after setup and the taskbar setup is left to the
        /// first later show.
        /// </summary>
        void MainWindow_SourceInitialized(object sender, EventArgs e)
        {
            StaticTools.bAdministratorProcess = App.IsUserAdmin();
            firstRow.RootMainWindows = this;
            appListRow.RootMainWindows = this;
            IntPtr hwnd = new WindowInteropHelper(this).Handle;
            // Replaces the whole extended style with WS_EX_TOOLWINDOW, which keeps the window out
            // of the Alt+Tab list.
            Win32Api.SetWindowLong(hwnd, Win32Api.GWL_EXSTYLE, Win32Api.WS_EX_TOOLWINDOW);
            
            // Registered message IDs are only known at runtime, so WndProc compares against these
            // fields rather than constants; they stay 0 until this point.
            MSG_SHOW_WINDOW = Win32Api.RegistrySpecialWindowMessage(hwnd, "ShowTaichiHome");
            MSG_P4G_TEXT_UPDATE_BATTERYLIFE = Win32Api.RegistrySpecialWindowMessage(hwnd, "BRIVERIA P4G Update Only Text From BatteryLife message");
            MSG_ATK_HOTKEY_NOTIFICATION_FROM_BIOS = Win32Api.RegistrySpecialWindowMessage(hwnd, "ACPI Notification through ATKHotkey from BIOS");
            ((App)Application.Current).curModel.InitReferences(this);
            ((App)Application.Current).curModel.InitAllUIContent();
            RegisterForPowerNotifications();
            HwndSource source = HwndSource.FromHwnd(hwnd);
            // The hook is added after the message IDs are registered, so WndProc never sees them
            // as 0.
            source.AddHook(WndProc);            
            AddMemberMessageHook(hwnd);
            // A 10 ms repeating timer that drives continuous keyboard scrolling; it stays stopped
            // until a Left or Right key goes down.
            _timer = new System.Timers.Timer();
            _timer.Interval = 10;
            _timer.Elapsed += new System.Timers.ElapsedEventHandler(_timer_Elapsed);
            _timer.Stop();

            DelayLaunchApp = new DispatcherTimer();
            DelayLaunchApp.Interval = new TimeSpan(0, 0, 0, 0, 200);
            DelayLaunchApp.Stop();
            DelayLaunchApp.Tick += new EventHandler(DelayLaunchApp_Tick);
            DelayShowMainWindow = new DispatcherTimer();
            DelayShowMainWindow.Interval = new TimeSpan(0, 0, 0, 0, 200);
            DelayShowMainWindow.Stop();
            DelayShowMainWindow.Tick += new EventHandler(DelayShowMainWindow_Tick);


            ((App)Application.Current).curModel.SetRotateScheme();           
            ((App)Application.Current).curModel.DoSpecificSourceInitialized(hwnd);

            if (!App.g_ServiceFlagShow)
            {
                SetClose();
                return;
            }
            
            Win32Api.SetShowInTaskBar(this);
            _firstShow = false;
             
            // 等Pane都show出來後再註冊其他一些Handler
            if (RootWindowInitializedShow != null)
                RootWindowInitializedShow();
            WindowState = WindowState.Normal;
            // Three separate foreground calls are made in a row to push the window to the front
            // and give it focus.
            BringWindowToTopManager.ForceWindowToForeground(hwnd);
            BringWindowToTopManager.SetFocusAttached(hwnd);
            TaichiHome.Win32Api.SetForegroundWindow(hwnd);
        }

        /// <summary>
        /// Toggles the launcher. In Metro mode it shows the desktop first and re-shows the window
        /// 200 ms later. An active owned window is closed, and a visible active main window is
        /// hidden; in every other case the window is shown.
        /// </summary>
        public void LaunchApp_Event()
        {
            if(AppVisibility.AppVisibilityHelper.IsMetroMode() == true)
            {
                WindowState = WindowState.Normal;
                ShowDesktop();
                DelayShowMainWindow.Start();
                return;
            }
            if (OwnedWindows.Count > 0)
            {
                var a = OwnedWindows[0];
                if (a.IsActive)
                {
                    a.Close();
                    return;
                }
                else
                   ShowMainWindows(false);            
            }
            else
            {
                if (this.IsVisible && this.IsActive)
                {
                    SetClose();
                    return;
                }
                ShowMainWindows(false);
            }
        }

        /// <summary>
        /// Only stops the timer; while it runs, HotKeyEvent ignores further launch hotkeys.
        /// </summary>
        public void DelayLaunchApp_Tick(object sender, EventArgs e)
        {
            DispatcherTimer t = sender as DispatcherTimer;
            t.Stop();
        }

        public void DelayShowMainWindow_Tick(object sender, EventArgs e)
        {
            DispatcherTimer d = sender as DispatcherTimer;
            d.Stop();
            ShowMainWindows(false);
        }

        /// <summary>
        /// Subscribers adjust their tiles first, then UpdateLayout applies the new sizes in one
        /// pass.
        /// </summary>
        public void SendResolutionChangedEventToTiles()
        {
            if (ResolutionChangeEvent != null)
                ResolutionChangeEvent();
            this.UpdateLayout();
        }

        /// <summary>
        /// Flag 0 is DEVICE_NOTIFY_WINDOW_HANDLE, so each change arrives as WM_POWERBROADCAST with
        /// PBT_POWERSETTINGCHANGE and the setting GUID in lParam. The handle comes from the
        /// application's first window rather than from this instance.
        /// </summary>
        void RegisterForPowerNotifications()
        {            
            IntPtr windowHandle = new WindowInteropHelper(System.Windows.Application.Current.Windows[0]).Handle;            
            RegisterPowerSettingNotification(windowHandle, ref GUID_LIDSWITCH_STATE_CHANGE, 0);
            RegisterPowerSettingNotification(windowHandle, ref GUID_ACDC_POWER_SOURCE, 0);
            RegisterPowerSettingNotification(windowHandle, ref GUID_BATTERY_PERCENTAGE_REMAINING, 0);
            RegisterPowerSettingNotification(windowHandle, ref GUID_POWERSCHEME_PERSONALITY, 0);
            RegisterPowerSettingNotification(windowHandle, ref GUID_VIDEO_ADAPTIVE_DISPLAY_BRIGHTNESS, 0);
        }

        /// <summary>
        /// wParam of the BIOS hotkey message selects the action; codes not listed are ignored.
        /// </summary>
        private void HotKeyEvent(int wParamInt)
        {
            switch(wParamInt)
            {
                case ATK_DOCKING_NOTIFY:
                    if (DockingStatusChangeEvent != null)
                        DockingStatusChangeEvent();
                    break;
                case ATK_LAUNCH_HOTKEY:
                    // Debounce: a second launch hotkey within 200 ms of the first is dropped, so a
                    // repeated key press cannot toggle the window open and shut again.
                    if (!DelayLaunchApp.IsEnabled)
                    {
                        DelayLaunchApp.Start();
                        LaunchApp_Event();
                    }
                    break;
                case ATK_AMBITENT_STATUS_HOTKEY:
                    if (AmbientStatusChangeEvent != null)
                        AmbientStatusChangeEvent();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Every exception is swallowed and the return value is always zero; handled tells WPF
        /// whether to stop default processing.
        /// </summary>
        private IntPtr WndProc(System.IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            
            try
            {
                if (msg == WM_POWERBROADCAST)
                {
                    OnPowerBroadcast(wParam, lParam);
                    handled = true;                    
                }
                else if (msg == MSG_ATK_HOTKEY_NOTIFICATION_FROM_BIOS)
                {        
                    HotKeyEvent(wParam.ToInt32());               
                    handled = true;
                }
                else if (msg == MSG_SHOW_WINDOW)
                {
                    ShowMainWindows(false);
                    handled = true;
                }
                else if (msg == MSG_P4G_TEXT_UPDATE_BATTERYLIFE)
                {
                    // Marked handled with no further action, so this message goes no further.
                    handled = true;
                }
                else if (msg == Win32Api.WM_DEVICECHANGE)
                {
                    // Device arrivals are ignored while the window is hidden, and only
                    // device-interface broadcasts are decoded further.
                    if (this.Visibility == System.Windows.Visibility.Visible)
                    {
                        if ((Int32)wParam == Win32Api.DBT_DEVICEARRIVAL)
                        {
                            // The header is read first to check the broadcast type before the
                            // larger device-interface structure is read from the same pointer.
                            Win32Api.DEV_BROADCAST_HDR devBroadcastHdr = (Win32Api.DEV_BROADCAST_HDR)Marshal.PtrToStructure(lParam, typeof(Win32Api.DEV_BROADCAST_HDR));
                            if (devBroadcastHdr.dbch_DeviceType == Win32Api.DBT_DEVTYP_DEVICEINTERFACE)
                            {
                                Win32Api.DEV_BROADCAST_DEVICEINTERFACE devBroadcastDeviceInterface = (Win32Api.DEV_BROADCAST_DEVICEINTERFACE)Marshal.PtrToStructure(lParam, typeof(Win32Api.DEV_BROADCAST_DEVICEINTERFACE));
                                // Upper-casing makes the substring match case-insensitive.
                                string devicePathName = devBroadcastDeviceInterface.dbcc_name.ToUpper();
                                if (devicePathName.Contains("VID_114D") && devicePathName.Contains("PID_071A"))
                                {
                                    if (CameraChangeEvent != null)
                                        CameraChangeEvent();
                                }
                            }
                        }
                    }
                }
                else if (msg == WM_MOUSEHWHEEL || msg == MOUSEWHEEL)
                {
                    // One method serves both wheels; this flag tells MouseWheelTilt which
                    // direction a positive delta means.
                    _horizontalWheel = msg == WM_MOUSEHWHEEL;
                    if (((App)Application.Current).curModel.pageNumber > 1)
                        MouseWheelTilt(wParam, lParam);
                    // The wheel message is consumed even on a single page, so the scroll viewer
                    // never handles it itself.
                    handled = true;
                }
            }
            catch (Exception)
            {

            }
            
            return IntPtr.Zero;
        }

        /// <summary>
        /// Each notch scrolls four lines. For a vertical notch of +120 with _horizontalWheel false,
        /// true != false selects LineLeft; a horizontal tilt of +120 gives true != true, so
        /// LineRight is used.
        /// </summary>
        private void MouseWheelTilt(IntPtr wParam, IntPtr lParam)
        {
            // The cast to short restores the sign: a wParam of 0xFF880000 gives HIWORD 0xFF88,
            // which becomes -120.
            Int32 wheelDelta = (short)HIWORD(wParam);
            Int32 keyFlags = LOWORD(wParam);
            Int32 x = LOWORD(lParam);
            Int32 y = HIWORD(lParam);            
            // For the vertical wheel a positive delta scrolls four lines left; for the horizontal
            // wheel a positive delta scrolls four lines right.
            if ((wheelDelta > 0) != _horizontalWheel)
            {
                for (int i = 0; i < 4; i++)
                    appListRow.scrollViewerControl.LineLeft();
            }
            else
            {
                for (int i = 0; i < 4; i++)
                    appListRow.scrollViewerControl.LineRight();
            }        
        }

        internal static int HIWORD(IntPtr ptr)
        {
            // Only the low 32 bits of the pointer value are used.
            var val32 = unchecked((int)ptr.ToInt64());
            // The mask is required because >> on a negative int copies the sign bit: 0xFF880000 >>
            // 16 yields 0xFFFFFF88, and the mask returns 0xFF88.
            return ((val32 >> 16) & 0xFFFF);
        }

        internal static int LOWORD(IntPtr ptr)
        {
            var val32 = unchecked((int)ptr.ToInt64());
            return (val32 & 0xFFFF);
        }

        private System.Timers.Timer _timer;

        /// <summary>
        /// Direction for the timer-driven scroll, set in KeyDown and read by ScrollSet.
        /// </summary>
        private bool right;

        private bool _horizontalWheel;

        private void KeyBoardScroll(bool start)
        {
            if (start)
                _timer.Start();
            else
                _timer.Stop();
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the scroll is marshalled
        /// to the UI thread; Invoke blocks until it completes.
        /// </summary>
        void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Action action = new Action(ScrollSet);
            this.Dispatcher.Invoke(action);
        }

        /// <summary>
        /// Moves 30 units per tick, about 3000 per second at the 10 ms interval; ScrollViewer
        /// clamps offsets outside its range.
        /// </summary>
        private void ScrollSet()
        {
            if (right)
                appListRow.scrollViewerControl.ScrollToHorizontalOffset(appListRow.scrollViewerControl.HorizontalOffset + 30);
            else
                appListRow.scrollViewerControl.ScrollToHorizontalOffset(appListRow.scrollViewerControl.HorizontalOffset - 30);
        }

        /// <summary>
        /// On suspend or a suspend query, the process ends at once with a fixed exit code rather
        /// than handling the sleep. Otherwise, only power-setting changes are decoded, by comparing
        /// the setting GUID.
        /// </summary>
        private void OnPowerBroadcast(IntPtr wParam, IntPtr lParam)
        {
            if (wParam == (System.IntPtr)PBT_APMSUSPEND || wParam == (System.IntPtr)PBT_APMQUERYSUSPEND)
            {
                Environment.Exit(26505);
            }
            else if (wParam == (System.IntPtr)0x8013)
            {
                POWERBROADCAST_SETTING ps = (POWERBROADCAST_SETTING)Marshal.PtrToStructure(lParam, typeof(POWERBROADCAST_SETTING));
                IntPtr pData = (IntPtr)((long)lParam + (long)Marshal.SizeOf(ps));
                if (ps.PowerSetting == GUID_LIDSWITCH_STATE_CHANGE)
                {
                    // A visible, non-minimized window is hidden on any lid change after the first.
                    // A minimized window is restored and made opaque before hiding, so it comes
                    // back in the normal state next time.
                    if (!_firstRun && this.IsVisible && WindowState != WindowState.Minimized)
                    {
                        SetClose();
                    }
                    else if (this.WindowState == WindowState.Minimized)
                    {
                        WindowState = WindowState.Normal;
                        gridMainWindow.Opacity = 1;
                        SetClose();
                    }
                    // For the lid-switch setting, 0 means closed and 1 means open.
                    StaticTools.LidisClosed = (ps.Data == 0);
                    _firstRun = false;             
                }
                else if (ps.PowerSetting == GUID_ACDC_POWER_SOURCE)
                {
                    // For the power-source setting, 0 is AC, 1 is battery and 2 is a short-term
                    // source, so only 0 counts as AC mode. The battery event fires too, as the
                    // battery display depends on the source.
                    StaticTools.ACPowerMode = (ps.Data == 0);
                    if (BatteryChangeEvent != null)
                    {
                        BatteryChangeEvent();
                    }
                    if (ACDCPowerChangeEvent != null)
                        ACDCPowerChangeEvent();
                }
                else if (ps.PowerSetting == GUID_BATTERY_PERCENTAGE_REMAINING)
                {
                    // The value is a percentage from 0 to 100, so it fits in the single Data byte.
                    StaticTools.BatteryRemaining = ps.Data;
                    if (BatteryChangeEvent != null)
                    {
                        BatteryChangeEvent();
                    }
                }
                else if ((ps.PowerSetting == GUID_POWERSCHEME_PERSONALITY))
                {
                    if (PowerSchemeChangeEvent != null)
                        PowerSchemeChangeEvent();   
                }
                else if(ps.PowerSetting == GUID_VIDEO_ADAPTIVE_DISPLAY_BRIGHTNESS)
                {
                    // Any nonzero value counts as enabled.
                    bool enabled = Convert.ToBoolean(ps.Data);
                    if (AmbientLightSensorChangeEvent != null)
                        AmbientLightSensorChangeEvent(enabled);
                }
            }
        }

        /// <summary>
        /// With initial true it only resets the margin and height. Otherwise it restores, closes an
        /// inactive owned window, shows the window and forces it to the foreground. The height is
        /// always set to the primary screen height minus 1.
        /// </summary>
        private void ShowMainWindows(bool initial)
        {
            if (initial)
            {
                this.Margin = new Thickness(0, 0, 0, 0);
            }
            else
            {
                WindowState = WindowState.Normal;
                try
                {                    
                    if (OwnedWindows.Count > 0)
                    {
                        var a = OwnedWindows[0];
                        if (!a.IsActive)//從其他視窗叫回主視窗, just close the owned windows, others program are still running.
                        {
                            a.Close();
                            // Minimizing then restoring makes the window come back to the front
                            // after the owned window closes.
                            WindowState = WindowState.Minimized;
                            WindowState = WindowState.Normal;
                        }
                    }                        
                }
                catch (Exception e)
                {
                }
                this.Visibility = System.Windows.Visibility.Visible;
                Process curP = Process.GetCurrentProcess();
                // The process main window handle is used here, not this window's own handle.
                BringWindowToTopManager.ForceWindowToForeground(curP.MainWindowHandle);                
                BringWindowToTopManager.SetFocusAttached(curP.MainWindowHandle);
                TaichiHome.Win32Api.SetForegroundWindow(curP.MainWindowHandle);
            }
            if (!initial && _firstShow)
            {
                Win32Api.SetShowInTaskBar(this);               
                _firstShow = false;
            } 

            Height = System.Windows.SystemParameters.PrimaryScreenHeight;
            // For a primary screen 1080 units high, the window becomes 1079 high.
            Height -= 1;
            this.UpdateLayout();
        }

        public void ShowDesktop()
        {
            ATKMethods.ATKHelper.ShowDesktop();
        }

        /// <summary>
        /// Subscribers are notified before the window hides. An exception from a subscriber is
        /// swallowed and skips Hide, so the window stays visible.
        /// </summary>
        public void SetClose()
        {
            try
            {
                if (RootWindowsCloseEvent != null)
                    RootWindowsCloseEvent();
                this.Hide();
            }
            catch (Exception e)
            { 
            }
        }

        /// <summary>
        /// Maximizing is undone at once; the window only stays Normal or Minimized, and both Normal
        /// and Maximized restore full opacity.
        /// </summary>
        private void gridMainWindow_StateChanged(object sender, EventArgs e)
        {
            if (WindowState == WindowState.Normal)
            {
                gridMainWindow.Opacity = 1;
            }
            if (WindowState == WindowState.Maximized)
            {
                gridMainWindow.Opacity = 1;
                WindowState = WindowState.Normal;
            }
        }

        /// <summary>
        /// A minimized window that changes visibility is restored, so it never shows or hides in
        /// the minimized state.
        /// </summary>
        private void gridMainWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (WindowState == WindowState.Minimized)
                WindowState = WindowState.Normal;
        }

        /// <summary>
        /// Closing is always cancelled, so the window is only hidden and lives as long as the
        /// process. base.OnClosing raises Closing before Cancel is forced to true.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (this.IsVisible)
                SetClose();
            base.OnClosing(e);
            e.Cancel = true;
        }

        /// <summary>
        /// Escape notifies listeners, then hides. Releasing Left or Right stops the scroll timer,
        /// but only on multi-page lists, which is where KeyDown started it.
        /// </summary>
        private void gridMainWindow_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                if (KeyPressESCEvent != null)
                    KeyPressESCEvent();
                SetClose();
                return;
            }
            if (e.Key == System.Windows.Input.Key.Left || e.Key == System.Windows.Input.Key.Right)
            {
                if (((App)Application.Current).curModel.pageNumber > 1)
                {
                    KeyBoardScroll(false);
                }
            }
        }

        /// <summary>
        /// Key auto-repeat calls Start again on a running timer, which keeps it running. The
        /// direction is updated even on a single page, where no scrolling starts.
        /// </summary>
        private void gridMainWindow_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Left || e.Key == System.Windows.Input.Key.Right)
            {
                right = e.Key == System.Windows.Input.Key.Right;
                if (((App)Application.Current).curModel.pageNumber > 1)
                {
                    KeyBoardScroll(true);
                }
            }
        }


    }
}
