/*
 * Works out the rectangle of the second display inside the virtual desktop, which the launcher
 * uses as the target for the external window. Sizes come from WPF SystemParameters, scaled by the
 * multipliers given to the constructor. The constructor measures once, and ResetSlaveImageInfo
 * re-measures when the main display changes.
 */
using System;
using System.Windows;
using DisplaySwitch;


namespace TaichiHome.Controls
{
    public class SlaveImageInfo
    {
        #region 變數

        private int _extendLeft;
        private int _extendTop;
        private int _extendWidth;
        private int _extendHeight;
        private IntPtr _destTopWindow;
        /// <summary>
        /// Whether display index 0 was the main device at the last measurement; a change in this
        /// value triggers a re-measure.
        /// </summary>
        private bool _display1isMain;
        #endregion 變數

        #region Properties

        public int ExtendLeft
        {
            get { return _extendLeft; }
        }

        public int ExtendTop
        {
            get { return _extendTop; }
        }

        public int ExtendWidth
        {
            get { return _extendWidth; }
        }

        public int ExtendHeight
        {
            get { return _extendHeight; }
        }

        public IntPtr DestTopWindow
        {
            get { return _destTopWindow; }
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();
        private double _xPercent = 1;
        private double _yPercent = 1;
        #endregion Properties
        public SlaveImageInfo(double xPercent, double yPercent)
        {
            _xPercent = xPercent;
            _yPercent = yPercent;
            ResetSlaveImageInfo(true);
        }
        #region EventHandler

        /// <summary>
        /// 設定點的位置資訊
        /// </summary>
        /// <returns>回傳是否有更動顯示配置</returns>
        public bool ResetSlaveImageInfo(bool firstInitial)
        {
            // Measures on the first call or when the main display has switched sides. A later call
            // first waits one second so the new layout is in place before sizes are read. On the
            // first call _display1isMain is still false, so the result is true exactly when
            // display 0 is main.
            bool display1isMain = DisplayConfigHelper.CheckDevisMainDevice(0);
            bool devChange = false;
            if (firstInitial || display1isMain != _display1isMain)  //因display 換左右顯示，外插桌面也要換
            {
                if (!firstInitial) System.Threading.Thread.Sleep(1000);//等輸出好set再抓資料。

                devChange = display1isMain != _display1isMain;
                
                _destTopWindow = GetDesktopWindow();
                _display1isMain = display1isMain;
                _extendLeft = SystemParameters.VirtualScreenWidth == SystemParameters.PrimaryScreenWidth ? 0 : (int)SystemParameters.PrimaryScreenWidth;

                if (display1isMain == false)
                {
                    // Example: primary width 1920, virtual desktop width 3840. With display 0
                    // main, the second screen starts at x = 1920; otherwise at 1920 - 3840 =
                    // -1920, left of the primary. With one screen both widths are equal and the
                    // left edge is 0.
                    _extendLeft = SystemParameters.VirtualScreenWidth == SystemParameters.PrimaryScreenWidth ? 0 : (int)(SystemParameters.PrimaryScreenWidth - SystemParameters.VirtualScreenWidth);
                }
                else
                {
                    _extendLeft = SystemParameters.VirtualScreenWidth == SystemParameters.PrimaryScreenWidth ? 0 : (int)SystemParameters.PrimaryScreenWidth;
                }

                _extendLeft = (int)(_extendLeft * _xPercent);
                _extendTop = 0;

                System.Windows.Forms.Screen dest_screen = null;

                try
                {
                    Predicate<System.Windows.Forms.Screen> predicate = x => {
                        string display2DeviceName = "\\\\.\\DISPLAY2";
                        return x.DeviceName == display2DeviceName;
                    };
                    dest_screen = Array.Find(System.Windows.Forms.Screen.AllScreens, predicate)
                        ?? Array.Find(System.Windows.Forms.Screen.AllScreens, x => !x.Primary);
                }
                catch (Exception e)
                {
                }

                // Width is virtual minus primary (3840 - 1920 = 1920 in the example above), or the
                // whole primary width with one screen. With two screens, height is the pixel
                // height of the screen named DISPLAY2 (or else the first non-primary screen) from
                // Windows Forms and is not scaled by _yPercent.
                _extendWidth = SystemParameters.VirtualScreenWidth == SystemParameters.PrimaryScreenWidth ? (int)SystemParameters.PrimaryScreenWidth : (int)(SystemParameters.VirtualScreenWidth - SystemParameters.PrimaryScreenWidth);
                _extendWidth = (int)(_extendWidth * _xPercent);
                _extendHeight = SystemParameters.VirtualScreenWidth == SystemParameters.PrimaryScreenWidth ? (int)(SystemParameters.VirtualScreenHeight * _yPercent) : dest_screen.Bounds.Height;
            }

            return devChange;
        }
        #endregion EventHandler
    }
}
