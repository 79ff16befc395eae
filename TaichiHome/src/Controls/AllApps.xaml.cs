/*
 * Row of launcher tiles. The constructor scales the label margins to the screen, and most clicks
 * start an app and then close the root window through StaticTools.RootWindow.SetClose. The
 * screen-share tile is the only guarded one: it goes ahead only when StaticTools.LidisClosed is
 * false and firstRow.ExtendModeLock is off, and otherwise shows a TaichiMessageBox warning. The
 * click handler and the box's Closed handler share the _LidClosedSSDAErrorMessage field and
 * StaticTools.SetMainWindowsTopmost: topmost is off while a box is up and back on once it closes.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Automation;
using System.Threading;
using Microsoft.Win32;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using TaichiHome;
using System.Management;
using System.Xml.Serialization;
using System.IO.Pipes;
using System.Windows.Automation.Peers;
using System.Security.AccessControl;
using System.Security.Principal;
namespace TaichiHome.Controls
{
    /// <summary>
    /// AllApps.xaml 的互動邏輯
    /// </summary>
    public partial class AllApps : System.Windows.Controls.UserControl
    {
        #region memebers/variables
        /// <summary>
        /// At most one warning box at a time: null when none is shown, replaced on every blocked
        /// click, and reset to null by its Closed handler.
        /// </summary>
        private TaichiMessageBox _LidClosedSSDAErrorMessage = null;
        #endregion

        public AllApps()
        {
            InitializeComponent();
            // Only left and bottom are kept, scaled by StaticTools.PercentWidth and PercentHeight;
            // top and right become 0. A left margin of 20 with PercentWidth 1.5 becomes 30. The
            // constructor runs once per control, so the factor is applied once; running these
            // lines again would multiply again.
            screenShareTBK.Margin = new Thickness(screenShareTBK.Margin.Left * StaticTools.PercentWidth, 0, 0, screenShareTBK.Margin.Bottom * StaticTools.PercentHeight);
            CameraTBK.Margin = new Thickness(CameraTBK.Margin.Left * StaticTools.PercentWidth, 0, 0, CameraTBK.Margin.Bottom * StaticTools.PercentHeight);
            MailTBK.Margin = new Thickness(MailTBK.Margin.Left * StaticTools.PercentWidth, 0, 0, MailTBK.Margin.Bottom * StaticTools.PercentHeight);
            VoiceControlTBK.Margin = new Thickness(VoiceControlTBK.Margin.Left * StaticTools.PercentWidth, 0, 0, VoiceControlTBK.Margin.Bottom * StaticTools.PercentHeight);
        }

        private void RunMailMetroApp()
        {
            StaticTools.SimulateKeyboard = true;
            System.Windows.Forms.SendKeys.SendWait("^{ESC}");
            System.Windows.Forms.SendKeys.SendWait("{M}{a}{i}{l}");
            System.Windows.Forms.SendKeys.SendWait("{ENTER}");
            StaticTools.SimulateKeyboard = false;
        }

        private void RunCameraMetroApp()
        {
            StaticTools.SimulateKeyboard = true;
            System.Windows.Forms.SendKeys.SendWait("^{ESC}");
            System.Windows.Forms.SendKeys.SendWait("BRIVERIA Notebook {C}{a}{m}{e}{r}{a}");
            System.Windows.Forms.SendKeys.SendWait("{ENTER}");
            StaticTools.SimulateKeyboard = false;
        }

        private void SSDALaunchBTN_Click_1(object sender, RoutedEventArgs e)
        {
            // Three outcomes: with the lid open and extend mode not locked, screen sharing starts;
            // with the lid open but locked, the unlock warning appears; with the lid closed, the
            // open-lid warning appears.
            if (!StaticTools.LidisClosed)
            {
                if (!StaticTools.RootWindow.firstRow.ExtendModeLock)
                {
                    try
                    {
                        // Extend mode is selected before the root window hides and before
                        // LaunchSSDA, so sharing starts with the display already set; SetClose
                        // comes last, after the launch call returns.
                        StaticTools.RootWindow.firstRow.SelectMode = Methods.EDisplayState.EXTEND;
                        StaticTools.RootWindow.Hide();
                        StaticTools.RootWindow.SetDisplayStatus(false);
                        StaticTools.RootWindow.LaunchSSDA();
                        StaticTools.RootWindow.SetClose();
                    }
                    catch (Exception ex) { StaticTools.RootWindow.SetClose(); }
                }
                else
                {
                    // The old box is unhooked before Close so its Closed handler does not run,
                    // which would turn topmost back on just before the new box is shown.
                    if (_LidClosedSSDAErrorMessage != null)
                    {
                        _LidClosedSSDAErrorMessage.Closed -= new EventHandler(_LidClosedSSDAErrorMessage_Closed);
                        _LidClosedSSDAErrorMessage.Close();
                        _LidClosedSSDAErrorMessage = null;
                    }
                    _LidClosedSSDAErrorMessage = new TaichiMessageBox();
                    _LidClosedSSDAErrorMessage.SetMessageContent("Please unlock outer screen, thanks!");
                    _LidClosedSSDAErrorMessage.Closed += new EventHandler(_LidClosedSSDAErrorMessage_Closed);
                    _LidClosedSSDAErrorMessage.Show();
                    // Topmost stays off while the warning is up; the Closed handler turns it back
                    // on.
                    StaticTools.SetMainWindowsTopmost(false);
                    return;
                }
            }
            else
            {
                // Same replace-and-show steps with the open-lid text; the lid is checked first, so
                // this text wins when both conditions hold.
                if (_LidClosedSSDAErrorMessage != null)
                {
                    _LidClosedSSDAErrorMessage.Closed -= new EventHandler(_LidClosedSSDAErrorMessage_Closed);
                    _LidClosedSSDAErrorMessage.Close();
                    _LidClosedSSDAErrorMessage = null;
                }
                _LidClosedSSDAErrorMessage = new TaichiMessageBox();
                _LidClosedSSDAErrorMessage.SetMessageContent("Please open lid, thanks!");
                _LidClosedSSDAErrorMessage.Closed += new EventHandler(_LidClosedSSDAErrorMessage_Closed);
                _LidClosedSSDAErrorMessage.Show();
                StaticTools.SetMainWindowsTopmost(false);
            }

        }

        /// <summary>
        /// Runs only for the current box, because every replaced box is unhooked first; it forgets
        /// the box and puts the main window back on top.
        /// </summary>
        void _LidClosedSSDAErrorMessage_Closed(object sender, EventArgs e)
        {
            if (_LidClosedSSDAErrorMessage != null)
            {
                _LidClosedSSDAErrorMessage.Closed -= new EventHandler(_LidClosedSSDAErrorMessage_Closed);
            }
            _LidClosedSSDAErrorMessage = null;
            StaticTools.SetMainWindowsTopmost(true);
        }

        /// <summary>
        /// Passes an app name to StaticTools.LaunchMetroAppWithMetroAppLauncher, then closes the
        /// root window; the chat and mail tiles below follow the same two steps with their own
        /// names.
        /// </summary>
        private void CameraLaunchBTN_Click_1(object sender, RoutedEventArgs e)
        {
            StaticTools.LaunchMetroAppWithMetroAppLauncher("asuscamera");
            StaticTools.RootWindow.SetClose();
        }

        private void skypeLaunchBTN_Click_1(object sender, RoutedEventArgs e)
        {
            StaticTools.LaunchMetroAppWithMetroAppLauncher("skype");
            StaticTools.RootWindow.SetClose();
        }

        private void MailLaunchBTN_Click_1(object sender, RoutedEventArgs e)
        {
            StaticTools.LaunchMetroAppWithMetroAppLauncher("mail");
            StaticTools.RootWindow.SetClose();
        }

        private void AllAppsLaunchBTN_Click_1(object sender, RoutedEventArgs e)
        {
            StaticTools.SimulateKeyboard = true;
            GSensorKeyboardEventHelper.do_window_plus_d();
            Thread.Sleep(200);
            GSensorKeyboardEventHelper.do_window_plus_q();
            StaticTools.SimulateKeyboard = false;
            StaticTools.RootWindow.SetClose();
        }
    }
}
