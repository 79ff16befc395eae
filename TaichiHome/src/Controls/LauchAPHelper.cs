/*
 * Places a window on a screen and turns dual cursor mode on or off. SetProcessRect restores the
 * window and moves it first to the primary screen. For the external case it then moves it to the
 * SlaveImageInfo rectangle, and finally it applies a ShowWindow command. DualCursorManager wraps
 * the taichi_sdk calls behind one static flag.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using TaichiHome.Methods.WinApi;


namespace TaichiHome.Controls
{
    public static class LaunchAPHelper
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowRect(System.IntPtr hWnd, ref RECT rect);

        [DllImport("USER32.DLL", SetLastError = true)]
        public static extern bool MoveWindow(IntPtr hwnd, int x, int y, int nWidth, int nHeight, bool bRepaint);

        [DllImport("user32")]
        public static extern int ShowWindow(int hwnd, int nCmdShow);

        /// <summary>
        /// type 看網站提供的參數
        /// https://msdn.microsoft.com/en-us/library/windows/desktop/ms633548(v=vs.85).aspx
        /// </summary>
        public static bool SetProcessRect(IntPtr hWin, int typeNumber, SlaveImageInfo slaveImageInfo, bool external)
        {
            // Command 1 shows and restores the window first, so the moves below act on a visible,
            // normal-sized window.
            int hwd = hWin.ToInt32();
            ShowWindow(hwd, 1);

            //先回到主螢幕
            bool backup1 = MoveWindow(hWin, 0, 0, 1920, 1080, true);

            // A failed second move returns false before any show command is applied.
            bool backup = false;
            if(external)
            {
                backup = MoveWindow(hWin, slaveImageInfo.ExtendLeft, slaveImageInfo.ExtendTop, slaveImageInfo.ExtendWidth, slaveImageInfo.ExtendHeight, true);
            }
            else
            {
                backup = MoveWindow(hWin, 0, 0, 1920, 1080, true);
            }

            if (backup == false)
            {
                System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                return false;
            }

            //0 : Hide the window
            //1 : Normal, and activates window
            //2 : Minimize the window
            //3 : Maximize the window
            //4 : Normal, but noesnt activates window
            //5 : Normal but not activated
            //6 : Minimize, and dont activate
            //7 : Minimize, and dont activate
            //8 : Normal, but not actived
            //9 : Normal
            //10 : Default
            //11 : Minimize
            switch (typeNumber)
            {
                // Values 101 and 303 act like 1 and 3. Any value not listed leaves the window as
                // it is, and the result is still true.
                case 0:
                    { ShowWindow(hwd, 0); break; }
                case 1:
                    { ShowWindow(hwd, 1); break; }
                case 101:
                    { ShowWindow(hwd, 1); break; }
                case 2:
                    { ShowWindow(hwd, 2); break; }
                case 3:
                    { ShowWindow(hwd, 3); break; }
                case 303:
                    { ShowWindow(hwd, 3); break; }
                case 4:
                    { ShowWindow(hwd, 4); break; }
                case 5:
                    { ShowWindow(hwd, 5); break; }
                case 6:
                    { ShowWindow(hwd, 6); break; }
                case 7:
                    { ShowWindow(hwd, 7); break; }
                case 8:
                    { ShowWindow(hwd, 8); break; }
                case 9:
                    { ShowWindow(hwd, 9); break; }
                case 10:
                    { ShowWindow(hwd, 10); break; }
                case 11:
                    { ShowWindow(hwd, 11); break; }
            }
            return true;
        }
    }


    public static class DualCursorManager
    {
        /// <summary>
        /// Set after taichi_start is called, whatever that returns, so later enable calls do
        /// nothing until a disable resets it.
        /// </summary>
        static bool running_DualCursor = false;

        [DllImport("taichi_sdk.dll", EntryPoint = "taichi_start")]
        static extern int taichi_start();
        [DllImport("taichi_sdk.dll", EntryPoint = "taichi_stop")]
        static extern int taichi_stop();
        [DllImport("taichi_sdk.dll", EntryPoint = "taichi_set_regions_active")]
        static extern int taichi_set_regions_active(int active);

        /// <summary>
        /// Acts only on a transition: enabling while stopped starts the SDK and activates regions,
        /// and disabling while running stops it. Repeated calls with the same value do nothing. If
        /// a native call throws, for example because the DLL cannot be loaded, the exception is
        /// swallowed and the flag keeps its old value, since it is set after the call.
        /// </summary>
        public static void SetDualCursor(bool enable)
        {

            try
            {
                if (!running_DualCursor && enable != false)
                {
                    int re = taichi_start();
                    taichi_set_regions_active(1);
                    running_DualCursor = true;

                    System.Console.WriteLine("taichi_start result:" + re.ToString());
                }
                else if (running_DualCursor && !enable)
                {
                    int re = taichi_stop();
                    running_DualCursor = false;

                    System.Console.WriteLine("taichi_stop result:" + re.ToString());
                }
            }
            catch
            {
            }
        }
    }
}
