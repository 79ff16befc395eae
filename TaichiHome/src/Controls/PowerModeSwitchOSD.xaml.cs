/*
 * Confirmation window that reports OK or Cancel through DialogResult, closes itself when the root
 * window raises its close event, and passes its native handle to Win32Api.SetOSDWindow once that
 * handle exists.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace TaichiHome.Controls
{
    /// <summary>
    /// PowerModeSwitch.xaml 的互動邏輯
    /// </summary>
    public partial class PowerModeSwitchOSD : Window 
    {
        public PowerModeSwitchOSD()
        {
            InitializeComponent();
            this.SourceInitialized += new EventHandler(PowerModeSwitchOSD_SourceInitialized);

            StaticTools.RootWindow.RootWindowsCloseEvent += this.RootWindow_RootWindowsCloseEvent;
            this.Closed += (s, e) => StaticTools.RootWindow.RootWindowsCloseEvent -= this.RootWindow_RootWindowsCloseEvent;
            
        }

        void RootWindow_RootWindowsCloseEvent()
        {
            this.Close();
        }

        private void PowerModeSwitchOSD_SourceInitialized(object sender, EventArgs e)
        {
            // SourceInitialized is the first point where WindowInteropHelper returns a real
            // handle, so this call can't move into the constructor.
            IntPtr hwnd = new WindowInteropHelper(this).Handle;
            Win32Api.SetOSDWindow(hwnd);
        }

        private void onClickOK(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            this.Close();
        }

        private void onClickCancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

    }
}
