using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Interop;
using DisplaySwitch;
using TaichiHome.Controls;

namespace TaichiHome
{
    /// <summary>
    /// The events the tiles subscribe to on the main window, the display-mode switch and the
    /// screen-sharing launch.
    /// </summary>
    public partial class MainWindow
    {
        private const int WM_COPYDATA = 0x004A;
        private const uint SDC_APPLY = 0x00000080;
        private const string SSDA_PATH = @"C:\Program Files\BRIVERIA\BRIVERIA Screen Share 2\ScreenShare.exe";

        private uint MSG_CLOSELID_CHANGE = 0;
        private uint MSG_SET_BRIGHTNESS = 0;

        #region"DefineHandler"
        public delegate void CloselidChangeHandler();
        public event CloselidChangeHandler CloselidChangeEvent;
        public delegate void RootWindowsResetHandler();
        public event RootWindowsResetHandler RootWindowsResetEvent;
        public delegate void KeyPressESCHandler();
        public event KeyPressESCHandler KeyPressESCEvent;
        public delegate void AmbientStatusChangeHandler();
        public event AmbientStatusChangeHandler AmbientStatusChangeEvent;
        public delegate void BrightnessChangeHandler(int newValue);
        public event BrightnessChangeHandler BrightnessChangeEvent;
        public delegate void AndroidDiscChangedHandler(string[] args);
        public event AndroidDiscChangedHandler AndroidDiscChangedEvent;
        #endregion

        #region"DLLCall"
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool PostMessage(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern uint RegisterWindowMessage(string lpString);
        [DllImport("user32.dll")]
        static extern int SetDisplayConfig(uint numPathArrayElements, IntPtr pathArray, uint numModeInfoArrayElements, IntPtr modeInfoArray, uint flags);
        #endregion

        /// <summary>
        /// Registers the messages other programs send to this window and hooks them: the lid-mode
        /// change that CloseLidAction broadcasts, the brightness that the "BrightnessHost" window
        /// reports back, and WM_COPYDATA text such as "TRIO_ANDDISK,attech,address".
        /// </summary>
        private void AddMemberMessageHook(IntPtr hwnd)
        {
            MSG_CLOSELID_CHANGE = Win32Api.RegistrySpecialWindowMessage(hwnd, "TaichiHomeCloselidChange");
            MSG_SET_BRIGHTNESS = Win32Api.RegistrySpecialWindowMessage(hwnd, "TaichiHomeSetBrightness");
            HwndSource.FromHwnd(hwnd).AddHook(MemberWndProc);
        }

        private IntPtr MemberWndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                if (msg == MSG_CLOSELID_CHANGE)
                {
                    if (CloselidChangeEvent != null)
                        CloselidChangeEvent();
                    handled = true;
                }
                else if (msg == MSG_SET_BRIGHTNESS)
                {
                    // The brightness travels in lParam, as in the message QuickToggle sends.
                    if (BrightnessChangeEvent != null)
                        BrightnessChangeEvent(lParam.ToInt32());
                    handled = true;
                }
                else if (msg == WM_COPYDATA)
                {
                    send_message.CopyDataStruct cds = (send_message.CopyDataStruct)Marshal.PtrToStructure(lParam, typeof(send_message.CopyDataStruct));
                    if (cds.lpData != null && AndroidDiscChangedEvent != null)
                        AndroidDiscChangedEvent(cds.lpData.Split(','));
                    handled = true;
                }
            }
            catch (Exception)
            {
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Switches the display topology to firstRow.SelectMode. With bAsync false the call
        /// returns after the switch, so the caller can rely on the new mode; with true the switch
        /// runs on a pool thread and the caller goes on at once.
        /// </summary>
        public void SetDisplayStatus(bool bAsync)
        {
            DISPLAYCONFIG_TOPOLOGY_ID topology;
            switch (firstRow.SelectMode)
            {
                case Methods.EDisplayState.PC_SCREEN_ONLY:
                    topology = DISPLAYCONFIG_TOPOLOGY_ID.DISPLAYCONFIG_TOPOLOGY_INTERNAL;
                    break;
                case Methods.EDisplayState.DUPLICATE:
                    topology = DISPLAYCONFIG_TOPOLOGY_ID.DISPLAYCONFIG_TOPOLOGY_CLONE;
                    break;
                case Methods.EDisplayState.EXTEND:
                    topology = DISPLAYCONFIG_TOPOLOGY_ID.DISPLAYCONFIG_TOPOLOGY_EXTEND;
                    break;
                case Methods.EDisplayState.SECOND_SCREEN_ONLY:
                    topology = DISPLAYCONFIG_TOPOLOGY_ID.DISPLAYCONFIG_TOPOLOGY_EXTERNAL;
                    break;
                default:
                    return;
            }
            // The SDC_TOPOLOGY_* flags of SetDisplayConfig have the values of the topology ids.
            uint flags = SDC_APPLY | (uint)topology;
            if (bAsync)
                ThreadPool.QueueUserWorkItem(delegate { SetDisplayConfig(0, IntPtr.Zero, 0, IntPtr.Zero, flags); });
            else
                SetDisplayConfig(0, IntPtr.Zero, 0, IntPtr.Zero, flags);
        }

        /// <summary>
        /// Starts the screen-sharing program; false when it is not installed or does not start.
        /// </summary>
        public bool LaunchSSDA()
        {
            if (!File.Exists(SSDA_PATH))
                return false;
            try
            {
                Process.Start(SSDA_PATH);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
