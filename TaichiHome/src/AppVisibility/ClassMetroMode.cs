/*
 * Reports whether the Start screen launcher or an app is showing on the primary monitor. It
 * creates the AppVisibility COM object and queries it while the monitors are enumerated.
 * IsMetroMode passes the object's pointer as callback data to EnumDisplayMonitors. The callback
 * queries only the primary monitor and writes its answers into static fields, which IsMetroMode
 * reads once enumeration returns; those fields keep their values between calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace AppVisibility
{
public static class CLSID
{
    public static Guid AppVisibility = new Guid("7E5FE3D9-985F-4908-91F9-EE19F9FD1514");
}

public static class IID
{
    public static Guid IAppVisibility = new Guid("2246EA2D-CAEA-4444-A3C4-6DE827E44313");
}

internal static class AppVisibilityHelper
{
    private static bool IsVisible;
    private static MONITOR_APP_VISIBILITY monitorAppVisibility;

    private static bool EnumMonitorsProc(IntPtr hMonitor, IntPtr hdcMonitor, ref User32.Rect lprcMonitor, IntPtr dwData)
    {
        MONITORINFOEX pMonitor = new MONITORINFOEX();
        // cbSize must hold the structure size before GetMonitorInfo fills the structure.
        pMonitor.cbSize = Marshal.SizeOf(typeof (MONITORINFOEX));
        User32.GetMonitorInfo(hMonitor, ref pMonitor);
        if (pMonitor.dwFlags == 1) //primary monitor
        {
            var launcherObj = (IAppVisibility)Marshal.GetObjectForIUnknown(dwData);
            launcherObj.GetAppVisibilityOnMonitor(hMonitor, out monitorAppVisibility);
            launcherObj.GetAppVisibilityOnMonitor(hMonitor, out monitorAppVisibility);
            launcherObj.IsLauncherVisible(out IsVisible);
            Marshal.ReleaseComObject(launcherObj);
            // Returning false ends the enumeration once the primary monitor is handled; returning
            // true moves on to the next monitor.
            return false;
        }
        return true;
    }

    public static bool IsMetroMode()
        { 
            bool result = false;
            IntPtr pUnk;

            HRESULT hr = Ole32.CoCreateInstance(ref CLSID.AppVisibility, IntPtr.Zero,
                                                CLSCTX.INPROC_SERVER, ref IID.IAppVisibility, out pUnk);
            if (hr == HRESULT.S_OK)
            {
                User32.EnumDisplayMonitors(IntPtr.Zero, IntPtr.Zero,
                                           new User32.EnumMonitorsDelegate(EnumMonitorsProc), pUnk);
                // Either signal alone is enough: a visible launcher, or the primary monitor
                // reporting an app as visible.
                if (IsVisible || (monitorAppVisibility == MONITOR_APP_VISIBILITY.MAV_APP_VISIBLE))
                {
                    result = true;
                }
                Marshal.Release(pUnk);
            }
            return result;
        }
    }
}
