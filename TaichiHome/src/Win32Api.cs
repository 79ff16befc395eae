/*
 * user32, ole32 and kernel32 declarations shared by the controls and models, plus the few helpers
 * built on them: registering a window message that lower-integrity processes may post to a window,
 * showing a tool window in the task bar again, and styling an OSD window.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Interop;

namespace TaichiHome
{
    /// <summary>
    /// Declarations only, apart from three helpers; the style helpers each read the extended style,
    /// change two bits and write it back, so any other extended-style bits survive.
    /// </summary>
    public static class Win32Api
    {
        public const int WM_DEVICECHANGE = 0x0219;
        public const int DBT_DEVICEARRIVAL = 0x8000;
        /// <summary>
        /// This is the value dbch_DeviceType holds when the WM_DEVICECHANGE broadcast is really a
        /// DEV_BROADCAST_DEVICEINTERFACE.
        /// </summary>
        public const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        public const int GWL_EXSTYLE = -20;
        public const int WS_EX_TOOLWINDOW = 0x00000080;
        private const int WS_EX_APPWINDOW = 0x00040000;
        /// <summary>
        /// Passed as hWndInsertAfter to SetWindowPos, -1 puts the window in the topmost band above
        /// all non-topmost windows.
        /// </summary>
        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        /// <summary>
        /// The SWP flags are bits, combined with | into one uFlags argument.
        /// </summary>
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_NOZORDER = 0x0004;
        private const uint SWP_NOACTIVATE = 0x0010;
        private const uint SWP_FRAMECHANGED = 0x0020;

        public enum CLSCTX : uint
        {
            CLSCTX_LOCAL_SERVER = 0x4
        }

        public enum CoInit : uint
        {
            ApartmentThreaded = 0x2
        }

        /// <summary>
        /// The common header of every device broadcast: read it first to learn the type before
        /// marshalling the larger structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_HDR
        {
            public int dbch_Size;
            public int dbch_DeviceType;
            public int dbch_Reserved;
        }

        /// <summary>
        /// CharSet.Auto marshals dbcc_name as UTF-16 on current Windows; ByValTStr reserves a fixed
        /// 255-character buffer, so a longer device path is cut short.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct DEV_BROADCAST_DEVICEINTERFACE
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            public Guid dbcc_classguid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
            public string dbcc_name;
        }

        [DllImport("ole32.dll")]
        public static extern int CoInitializeEx(IntPtr pvReserved, CoInit dwCoInit);

        [DllImport("ole32.dll")]
        public static extern void CoUninitialize();

        /// <summary>
        /// The HRESULT comes back as uint: 0 is S_OK, and failures show as values at or above
        /// 0x80000000.
        /// </summary>
        [DllImport("ole32.dll")]
        public static extern uint CoCreateInstance([In, MarshalAs(UnmanagedType.LPStruct)] Guid rclsid, IntPtr pUnkOuter,
            CLSCTX dwClsContext, [In, MarshalAs(UnmanagedType.LPStruct)] Guid riid, out IntPtr ppv);

        [DllImport("ole32.dll")]
        public static extern int CoAllowSetForegroundWindow([MarshalAs(UnmanagedType.IUnknown)] object pUnk, IntPtr lpvReserved);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDlgItem(IntPtr hDlg, int nIDDlgItem);

        /// <summary>
        /// Returns the count of characters copied without the terminating null; nSize should match
        /// the StringBuilder's capacity.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault,
            StringBuilder lpReturnedString, int nSize, string lpFileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool PostMessage(IntPtr hWnd, int Msg, UIntPtr wParam, IntPtr lParam);

        /// <summary>
        /// WPARAM and LPARAM are pointer-sized, so the int arguments are widened before the call.
        /// </summary>
        public static bool PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam)
        {
            // unchecked keeps negative wParam values from throwing: -1 becomes 0xFFFFFFFF,
            // zero-extended on 64-bit, while lParam is sign-extended by new IntPtr(int).
            return PostMessage(hWnd, (int)Msg, new UIntPtr(unchecked((uint)wParam)), new IntPtr(lParam));
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        public static int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam)
        {
            // ToInt32 throws OverflowException on 64-bit when the returned LRESULT does not fit in
            // an int.
            return SendMessage(hWnd, Msg, new IntPtr(wParam), new IntPtr(lParam)).ToInt32();
        }

        /// <summary>
        /// The same string yields the same id in every process of the session; ids lie in
        /// 0xC000–0xFFFF, and 0 means failure.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int RegisterWindowMessage(string lpString);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr NotificationFilter, int Flags);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// The 32-bit window-long functions suffice for GWL_EXSTYLE, since the extended style is a
        /// 32-bit value on both bitnesses.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool ChangeWindowMessageFilterEx(IntPtr hWnd, uint msg,
            ChangeWindowMessageFilterExAction action, ref CHANGEFILTERSTRUCT changeInfo);

        /// <summary>
        /// Registers the named message and lets it through the window's message filter, so a
        /// process of lower integrity can still post it to hwnd. Returns the message id.
        /// </summary>
        public static uint RegistrySpecialWindowMessage(IntPtr hwnd, string message)
        {
            uint msg = (uint)RegisterWindowMessage(message);
            CHANGEFILTERSTRUCT filter = new CHANGEFILTERSTRUCT();
            // cbSize must equal the structure's size, 8 bytes for two uints, or Windows rejects
            // the call.
            filter.size = (uint)Marshal.SizeOf(filter);
            filter.info = MessageFilterInfo.None;
            // The result is not checked, so msg is returned whether or not the filter was changed.
            ChangeWindowMessageFilterEx(hwnd, msg, ChangeWindowMessageFilterExAction.Allow, ref filter);
            return msg;
        }

        /// <summary>
        /// Turns a window that was made a tool window back into an application window, so it gets
        /// a task bar button.
        /// </summary>
        public static void SetShowInTaskBar(Window window)
        {
            // Handle is IntPtr.Zero until WPF has created the window's HWND, so call this only
            // after the window exists.
            IntPtr hwnd = new WindowInteropHelper(window).Handle;
            int exStyle = GetWindowLong(hwnd, GWL_EXSTYLE);
            // Example: 0x00000180 & ~0x80 gives 0x100, then | 0x40000 gives 0x00040100.
            SetWindowLong(hwnd, GWL_EXSTYLE, (exStyle & ~WS_EX_TOOLWINDOW) | WS_EX_APPWINDOW);
            // Windows caches frame styles until a SetWindowPos with SWP_FRAMECHANGED; SWP_NOZORDER
            // makes it ignore the IntPtr.Zero insert-after handle.
            SetWindowPos(hwnd, IntPtr.Zero, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_NOACTIVATE | SWP_FRAMECHANGED | SWP_NOZORDER);
        }

        /// <summary>
        /// An OSD window stays above other windows and has no task bar button.
        /// </summary>
        public static void SetOSDWindow(IntPtr hwnd)
        {
            int exStyle = GetWindowLong(hwnd, GWL_EXSTYLE);
            // The mirror of SetShowInTaskBar: the app-window bit cleared, the tool-window bit set.
            SetWindowLong(hwnd, GWL_EXSTYLE, (exStyle & ~WS_EX_APPWINDOW) | WS_EX_TOOLWINDOW);
            // SWP_NOZORDER is left out here, so HWND_TOPMOST takes effect and the window joins the
            // topmost band.
            SetWindowPos(hwnd, HWND_TOPMOST, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_NOACTIVATE | SWP_FRAMECHANGED);
        }
    }

    public static class Kernel32
    {
        /// <summary>
        /// Returns 0xFFFFFFFF when no session is attached to the console, for example while
        /// sessions are switching.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern uint WTSGetActiveConsoleSessionId();

        /// <summary>
        /// Its session id is in the same numbering as WTSGetActiveConsoleSessionId, so the two can
        /// be compared; on false, the reason is in Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ProcessIdToSessionId(uint dwProcessId, out uint pSessionId);
    }

    public static class NativeConstants
    {
        /// <summary>
        /// Given as hWnd to PostMessage, 0xFFFF posts to every top-level window.
        /// </summary>
        public const int HWND_BROADCAST = 0xFFFF;
    }

    public enum ChangeWindowMessageFilterExAction : uint
    {
        /// <summary>
        /// Matches the Win32 MSGFLT_ALLOW value.
        /// </summary>
        Allow = 1
    }

    public enum MessageFilterInfo : uint
    {
        /// <summary>
        /// Matches MSGFLTINFO_NONE; Windows overwrites info with the filter's prior state.
        /// </summary>
        None = 0
    }

    /// <summary>
    /// The field order and sizes must match the native CHANGEFILTERSTRUCT, cbSize then ExtStatus.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CHANGEFILTERSTRUCT
    {
        public uint size;
        public MessageFilterInfo info;
    }
}
