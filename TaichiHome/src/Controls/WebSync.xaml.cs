/*
 * Shows a web-sync switch and keeps it in step with the current user's registry and an external
 * tool. The constructor sizes the detail button, reads the saved state into the switch control,
 * and only then subscribes to the control's change event. Each change runs WebSyncTaskCmd.exe from
 * the app directory with "on" or "off", waits for it to exit, and saves "1" or "0". If starting or
 * waiting throws, the switch is set back. The button opens a modal detail window, and mouse-up
 * anywhere on the panel is passed on to the switch.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Media.Animation;
using Microsoft.Win32;
using System.Windows.Controls.Primitives;
using TaichiHome.Controls;
using System.Diagnostics;

namespace TaichiHome.Controls
{
    public partial class WebSync : UserControl
    {
        private WebSync_Window WebSyncWindow;

        public WebSync()
        {
            this.InitializeComponent();

            //WebSync measure
            this.WebSyncBTN.Width = 58 * StaticTools.PercentWidth;
            this.WebSyncBTN.Height = 58 * StaticTools.PercentHeight;
            // Scaled by the same percentages as the size: with PercentWidth 2, the right margin is
            // 50 and the width is 116.
            this.WebSyncBTN.Margin = new Thickness(0, 25 * StaticTools.PercentHeight, 25 * StaticTools.PercentWidth, 0);
            string websync_state = registry_control.get_currentUser_registry("SOFTWARE\\BRIVERIA\\TRIO_BRIVERIA_CONSOLE", "TRIO_WEBSYNC");

            // Only the exact string "1" turns the switch on; any other stored value shows it as
            // off.
            if (websync_state.Equals("1"))
            {
                this.WebShareStatusCTRL.StatusOn = true;
            }
            else
            {
                this.WebShareStatusCTRL.StatusOn = false;
            }
            // Attached after the initial state is set, so setting that state cannot reach the
            // handler and start the tool.
            WebShareStatusCTRL.StatusChangeEvent += this.StatusCTRL_StatusChangeEvent;
            this.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(OfficeAutoModeSetting_MouseLeftButtonUp);
        }

        private void StatusCTRL_StatusChangeEvent()
        {
            string cmd = null;
            if (WebShareStatusCTRL.StatusOn)
            {
                // On is saved before the tool runs as well as after it; on failure the registry
                // is set back to "0".
                registry_control.set_currentUser_registry("SOFTWARE\\BRIVERIA\\TRIO_BRIVERIA_CONSOLE", "TRIO_WEBSYNC", "1");
                cmd = "on";

                try
                {
                    using (Process applyTask = new Process())
                    {
                        applyTask.StartInfo.FileName = StaticTools.CurrentDirectory + @"\WebSyncTaskCmd.exe";
                        applyTask.StartInfo.Arguments = cmd;
                        applyTask.StartInfo.CreateNoWindow = true;
                        applyTask.EnableRaisingEvents = true;
                        applyTask.Start();
                        // This blocks the UI thread until the tool ends. The exit code is not read, so
                        // a tool that exits with an error still has its state saved.
                        applyTask.WaitForExit();
                    }

                    registry_control.set_currentUser_registry("SOFTWARE\\BRIVERIA\\TRIO_BRIVERIA_CONSOLE", "TRIO_WEBSYNC", "1");
                }
                catch 
                {
                    registry_control.set_currentUser_registry("SOFTWARE\\BRIVERIA\\TRIO_BRIVERIA_CONSOLE", "TRIO_WEBSYNC", "0");
                    WebShareStatusCTRL.StatusOn = false;
                }
            }
            else
            {
                cmd = "off";

                try
                {
                    using (Process applyTask = new Process())
                    {
                        applyTask.StartInfo.FileName = StaticTools.CurrentDirectory + @"\WebSyncTaskCmd.exe";
                        applyTask.StartInfo.Arguments = cmd;
                        applyTask.StartInfo.CreateNoWindow = true;
                        applyTask.EnableRaisingEvents = true;
                        applyTask.Start();
                        applyTask.WaitForExit();
                    }

                    // Off is saved only after the tool exits; if it throws, the catch turns the
                    // switch back on and the registry keeps its earlier value.
                    registry_control.set_currentUser_registry("SOFTWARE\\BRIVERIA\\TRIO_BRIVERIA_CONSOLE", "TRIO_WEBSYNC", "0");
                }
                catch
                {
                    WebShareStatusCTRL.StatusOn = true;
                }

            }
        }

        private void WebSyncBClick(object sender, RoutedEventArgs e)
        {
            WebSyncWindow = new WebSync_Window();
            // The cast needs RootWindow to be a Window. ShowDialog returns only when the dialog
            // closes, and every click builds a new window.
            WebSyncWindow.Owner = (Window)StaticTools.RootWindow;
            WebSyncWindow.ShowDialog();
        }

        private void OfficeAutoModeSetting_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {                
                // Any exception thrown while handing the mouse-up to the switch is swallowed.
                WebShareStatusCTRL.ParentLostMouse();
            }
            catch { }
        }

        private void switchTransparentBTN_Click(object sender, RoutedEventArgs e)
        {
            this.WebShareStatusCTRL.StatusOn = !this.WebShareStatusCTRL.StatusOn;
        }


    }
}
