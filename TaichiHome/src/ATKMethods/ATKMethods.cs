using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using AppVisibility;
using Microsoft.Win32;
using System.Security.Principal;
using System.Windows;

namespace ATKMethods
{
    public enum DOCKING_STATUS { DS_CONNECTED, DS_DISCONNECTED, DS_UNKNONN };

    public enum PowerModeSwitch_Status { PMS_STATUS_PAD_MODE, PMS_STATUS_NB_MODE, PMS_CMD_UNKNON };

    public enum PowerModeSwitch_CMD { PMS_CMD_PAD_MODE, PMS_CMD_NB_MODE, PMS_CMD_UNKNOWN };

    public enum TOUCH_CMD : uint { TC_READ = 0, TC_SWITCH = 1, TC_ENABLE = 2, TC_DISABLE = 3};
    
    public enum TOUCH_STATUS : uint {TS_ENABLED, TS_DISABLED, TS_UNKNOWN };
}

namespace AppVisibility
{
    #region Enumerations

    public enum HRESULT : uint
    {
        S_OK = 0x00000000,
        E_ABORT = 0x80004004,
        E_ACCESSDENIED = 0x80070005,
        E_FAIL = 0x80004005,
        E_HANDLE = 0x80070006,
        E_INVALIDARG = 0x80070057,
        E_NOINTERFACE = 0x80004002,
        E_NOTIMPL = 0x80004001,
        E_OUTOFMEMORY = 0x8007000E,
        E_POINTER = 0x80004003,
        E_UNEXPECTED = 0x8000FFFF
    }

    public enum MONITOR_APP_VISIBILITY
    {
        MAV_UNKNOWN = 0x00000000,
        MAV_NO_APP_VISIBLE = 0x00000001,
        MAV_APP_VISIBLE = 0x00000002,
    }

    public enum CLSCTX : uint
    {
        INPROC_SERVER = 0x1
    }

    #endregion

    #region RCW Interfaces

    /// <summary>
    /// https://msdn.microsoft.com/en-us/library/windows/desktop/jj128315(v=vs.85).aspx
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("2246EA2D-CAEA-4444-A3C4-6DE827E44313")]
    public interface IAppVisibility
    {
        HRESULT GetAppVisibilityOnMonitor([In] IntPtr hMonitor, out MONITOR_APP_VISIBILITY pMode);

        HRESULT IsLauncherVisible(out Boolean pfVisible);

        HRESULT Advise([In][Optional] IntPtr pCallback, out UInt32 pdwCookie);

        HRESULT Unadvise(UInt32 dwCookie);
    }

    #endregion

    #region User32.dll

    public static class User32
    {
        public delegate Boolean EnumMonitorsDelegate(IntPtr hMonitor, IntPtr hdcMonitor, ref Rect lprcMonitor, IntPtr dwData);

        [StructLayout(LayoutKind.Sequential)]
        public struct Rect
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        // https://msdn.microsoft.com/en-us/library/dd145062.aspx
        [DllImport("user32.dll", EntryPoint = "EnumDisplayMonitors")]
        public static extern Boolean EnumDisplayMonitors(IntPtr hdc, IntPtr lprcClip, EnumMonitorsDelegate lpfnEnum, IntPtr dwData);

        // https://msdn.microsoft.com/en-us/library/dd144901(v=vs.85).aspx
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern bool GetMonitorInfo(IntPtr hmonitor, ref MONITORINFOEX info);
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct MONITORINFOEX
    {
        public int cbSize;
        public User32.Rect rcMonitor;
        public User32.Rect rcWork;
        public uint dwFlags;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szDevice;
    }

    #endregion

    #region Ole32.dll

    public static class Ole32
    {
        // https://msdn.microsoft.com/en-us/library/windows/desktop/ms690140(v=vs.85).aspx
        [DllImport("Ole32", SetLastError = true)]
        public static extern HRESULT CoInitializeEx(IntPtr pvReserved, uint dwCoInit);

        // https://msdn.microsoft.com/en-us/library/windows/desktop/ms686615(v=vs.85).aspx
        [DllImport("Ole32", SetLastError = true)]
        public static extern HRESULT CoCreateInstance(
           ref Guid rclsid, /* Class identifier (CLSID) of the object */
           IntPtr pUnkOuter, /* Pointer to whether object is or isn't part of an aggregate */
           CLSCTX dwClsContext, /* Context for running executable code */
           ref Guid riid, /* Reference to the identifier of the interface */
           IntPtr ppv /* Address of output variable that receives the interface pointer */
        );


        /// <summary>
        /// This Ole32 function allows us to create a COM component, in this case
        /// we are asking Windows to load a .dll for us (eventhough other executable 
        /// types and moniker strings are possible).  We are returned the Interface
        /// pointer as the out "ppv" parameter - rather than invoking methods "on" the interface,
        /// we will create an instance of the strictly-defined interface (defined above)  and 
        /// Marshal the fixed block of memory of the interface to our struct
        /// The ref Guids in C# map to the pointer-to Guids in C++.
        /// </summary>
        [DllImport("Ole32", SetLastError = true)]
        public static extern HRESULT CoCreateInstance(ref Guid rclsid, IntPtr pUnkOuter, CLSCTX dwClsContext, ref Guid riid, out IntPtr ppv);
    }

    #endregion
}

namespace TaichiHome
{
    public enum ActivateOptions
    {
        None = 0x00000000,
        DesignMode = 0x00000001,
        NoErrorUI = 0x00000002,
        NoSplashScreen = 0x00000004
    }

    /// <summary>
    /// COM calls these methods by vtable slot, so the members must keep exactly this order and
    /// signature, and the Guid must match the native interface.
    /// </summary>
    [ComImport, Guid("2e941141-7f97-4756-ba1d-9decde894a3d"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IApplicationActivationManager
    {
        // Activates the specified immersive application for the "Launch" contract, passing the provided arguments
        // string into the application.  Callers can obtain the process Id of the application instance fulfilling this contract.
        IntPtr ActivateApplication([In] String appUserModelId, [In] String arguments, [In] ActivateOptions options, out UInt32 processId);
        IntPtr ActivateForFile([In] String appUserModelId, [In] IntPtr itemArray, [In] String verb, out UInt32 processId);
        IntPtr ActivateForProtocol([In] String appUserModelId, [In] IntPtr itemArray, out UInt32 processId);
    }

    [ComImport, Guid("45BA127D-10A8-46EA-8AB7-56EA9078943C")]
    public class ApplicationActivationManager : IApplicationActivationManager
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern IntPtr ActivateApplication([In] String appUserModelId, [In] String arguments, [In] ActivateOptions options, out UInt32 processId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern IntPtr ActivateForFile([In] String appUserModelId, [In]IntPtr itemArray, [In] String verb, out UInt32 processId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern IntPtr ActivateForProtocol([In] String appUserModelId, [In] IntPtr itemArray, out UInt32 processId);
    }
}
