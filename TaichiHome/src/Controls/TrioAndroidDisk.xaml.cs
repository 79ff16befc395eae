/*
 * A tile that shows whether the tablet's shared disk is reachable and opens the share dialog.
 * Availability is kept in the control's Opacity: 1 means available, and
 * StaticTools.FileNotExistOpacity means not. It is set first from a per-user registry flag, then
 * updated by attach and detach events raised by the root window and by a drive check when the tile
 * becomes visible. A click opens TrioAndroidDisk_Window modally when Opacity is 1; otherwise it
 * shows an error box. Trioaddress keeps the last tablet address received.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for TrioAndroidDisk.xaml
    /// </summary>
    public partial class TrioAndroidDisk : UserControl
    {
        /// <summary>
        /// Holds at most one open error box. A new click closes the previous box first, and the
        /// Closed handler clears the field.
        /// </summary>
        private TaichiMessageBox _errorMessage;

        private TrioAndroidDisk_Window PadSharing;
        public TrioAndroidDisk()
        {
            InitializeComponent();
            try
            {
                string ini_value = registry_control.get_currentUser_registry("SOFTWARE\\BRIVERIA\\TRIO_BRIVERIA_CONSOLE", "TRIO_ANDDISK_STATE");
                // The registry text is decimal for a DWORD, "null" for a missing key and "54088"
                // for a missing value, so only a stored 1 enables the tile.
                if (ini_value.Equals("1"))
                {
                    this.PadSharingBTN.Visibility = Visibility.Visible;
                    this.Opacity = 1;
                }
                else
                {

                    this.Opacity = StaticTools.FileNotExistOpacity;
                }

                // StaticTools.RootWindow must already be set when this control is built. If it is
                // null, the subscription throws into the catch below and the tile never reacts to
                // attach or detach.
                MainWindow win = StaticTools.RootWindow;
                win.AndroidDiscChangedEvent += AndroidDiscChangedEvent;
            }
            catch (Exception ox)
            {
                Logger.log_error(ox.Message, -1, this.Name, "AndroidDisk ERROR");
            }
        }

        private void PadSharingBTNClick(object sender, RoutedEventArgs e)
        {
            this.LaunchPadSharing();
        }

        /// <summary>
        /// arguemnt needs at least three items: [1] is "attech" or "detech", and [2] is the tablet
        /// address. A shorter array throws, the empty catch swallows it, and the state stays
        /// unchanged. The address is stored before the mode is checked, so any other mode word
        /// still updates it.
        /// </summary>
        private void AndroidDiscChangedEvent(string[] arguemnt)
        {
            try
            {
                Trioaddress.TrioPadIPaddress = arguemnt[2];
                if (arguemnt[1] == "attech")
                {
                    this.PadSharingBTN.Visibility = Visibility.Visible;
                    this.Opacity = 1;
                }
                else if (arguemnt[1] == "detech")
                {
                    // Detaching only dims the tile and leaves the button visible; LaunchPadSharing
                    // then chooses the error box because Opacity is no longer 1.
                    this.Opacity = StaticTools.FileNotExistOpacity;
                }
            }
            catch { }
        }

        #region "Check RedCross / isVisibleChanged"
        private void PadDisk_Share_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // This check judges availability by whether an Android folder exists on drive W:,
                // independently of the registry flag and the events.
                DirectoryInfo ctarget = new DirectoryInfo("w:\\Android");

                if (this.Visibility == Visibility.Visible)
                {
                    if (!ctarget.Exists)
                    {
                        this.Opacity = StaticTools.FileNotExistOpacity;
                    }
                    else
                    {
                        this.PadSharingBTN.Visibility = Visibility.Visible;
                        this.Opacity = 1;
                    }
                }
            }
            catch { }
        }
        #endregion

        public string TrioAddress()
        {
            return Trioaddress.TrioPadIPaddress;
        }

        private void LaunchPadSharing()
        {
            try
            {
                if (this.Opacity == 1)
                {

                    PadSharing = new TrioAndroidDisk_Window();
                    PadSharing.Owner = StaticTools.RootWindow;
                    // ShowDialog blocks until the dialog goes away. Owning it by the root window
                    // keeps it above the main window.
                    PadSharing.ShowDialog();
                }
                else
                {
                    if (_errorMessage != null)
                    {
                        _errorMessage.Closed -= _errorMessage_Closed;
                        _errorMessage.Close();
                        _errorMessage = null;
                    }
                    _errorMessage = new TaichiMessageBox();
                    _errorMessage.SetMessageContent("Network connection ERROR !!!");
                    _errorMessage.Closed += _errorMessage_Closed;
                    _errorMessage.Show();
                    // The main window's topmost flag is turned off so the message box can appear
                    // above it; _errorMessage_Closed turns it back on.
                    StaticTools.SetMainWindowsTopmost(false);
                }
            }
            catch { }

        }

        private void _errorMessage_Closed(object sender, EventArgs e)
        {
            // The handler is unhooked before the reference is dropped, so a closed box cannot call
            // back into this control again.
            if (_errorMessage != null)
            {
                _errorMessage.Closed -= _errorMessage_Closed;
            }
            _errorMessage = null;
            StaticTools.SetMainWindowsTopmost(true);
        }
    }

    public class Trioaddress
    {
        /// <summary>
        /// Static and shared by every instance. It starts empty, so paths built before any attach
        /// event begin with "\Trio-" alone.
        /// </summary>
        public static string TrioPadIPaddress = string.Empty;
    }
}
