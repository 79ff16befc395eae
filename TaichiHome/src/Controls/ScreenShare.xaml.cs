/*
 * Shows a tile that starts the screen-sharing program from a fixed install path, and dims the tile
 * when that file is absent. A click queues SSDALaunch on the dispatcher, which checks in turn that
 * the file exists, that StaticTools.LidisClosed is false and that the root window's ExtendModeLock
 * is off. It then either launches the program and closes the root window, or shows a message box
 * for the first failed check. Only one such box exists at a time, held in
 * _LidClosedSSDAErrorMessage, and the main window stays non-topmost while it is open.
 */
namespace TaichiHome.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.IO;
    using System.Management;

    public partial class ScreenShare : UserControl
    {
        /// <summary>
        /// The error box currently open, or null; a new failure replaces it instead of stacking a
        /// second one.
        /// </summary>
        private TaichiMessageBox _LidClosedSSDAErrorMessage;
        public ScreenShare()
        {
            InitializeComponent();
            // Opacity alone does not block clicks, which is why SSDALaunch checks the file again.
            if (File.Exists(@"C:\Program Files\BRIVERIA\BRIVERIA Screen Share 2\ScreenShare.exe"))
            {
                MainGrid.Opacity = 1;
            }
            else
            {
                MainGrid.Opacity = StaticTools.FileNotExistOpacity;
            }

            StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.RootWindowsResetEvent += new MainWindow.RootWindowsResetHandler(RootWindow_RootWindowsResetEvent);
            
        }

        /// <summary>
        /// Reset drops both root-window subscriptions through Dispose, whose catch swallows any
        /// failure.
        /// </summary>
        void RootWindow_RootWindowsResetEvent()
        {
            this.Dispose();
        }
        public void Dispose()
        {
            try
            {
                StaticTools.RootWindow.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
                StaticTools.RootWindow.RootWindowsResetEvent -= new MainWindow.RootWindowsResetHandler(RootWindow_RootWindowsResetEvent);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Rechecks the install each time the root window becomes visible, so the tile reflects a
        /// program installed or removed while the window was hidden.
        /// </summary>
        void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible)
            {
                if (File.Exists(@"C:\Program Files\BRIVERIA\BRIVERIA Screen Share 2\ScreenShare.exe"))
                {
                    MainGrid.Opacity = 1;
                }
                else
                {
                    MainGrid.Opacity = StaticTools.FileNotExistOpacity;
                }
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Queues the launch at Send priority, with an unused false argument that fits the
            // Action<bool> overload below.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send,
                new Action<bool>(this.SSDALaunch), false);
        }

        private void SSDALaunch(bool obj)
        {
            SSDALaunch();
        }

        /// <summary>
        /// Runs when the box is closed: detaches itself, clears the field and makes the main window
        /// topmost again.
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

        private void SSDALaunch()
        {
            if (File.Exists(@"C:\Program Files\BRIVERIA\BRIVERIA Screen Share 2\ScreenShare.exe"))
            {
                if (!StaticTools.LidisClosed)
                {
                    if (!StaticTools.RootWindow.firstRow.ExtendModeLock)
                    {
                        try
                        {
                            // Tries the root window's LaunchSSDA first and starts the executable
                            // directly only when that returns false; the root window closes in
                            // both cases.
                            if (!StaticTools.RootWindow.LaunchSSDA())
                            {
                                StaticTools.RunProcessWithShow(@"C:\Program Files\BRIVERIA\BRIVERIA Screen Share 2\ScreenShare.exe", false);
                            }
                            StaticTools.RootWindow.SetClose();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        // The old box is detached before it is closed, so its cleanup handler does
                        // not run and turn topmost back on.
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
                        // The main window gives up topmost so it cannot cover the box; the Closed
                        // handler restores it.
                        StaticTools.SetMainWindowsTopmost(false);

                    }
                }
                else
                {
                    // Lid closed: the same replace-and-show steps, with a different message.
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
            else
            {
                if (_LidClosedSSDAErrorMessage != null)
                {
                    _LidClosedSSDAErrorMessage.Closed -= new EventHandler(_LidClosedSSDAErrorMessage_Closed);
                    _LidClosedSSDAErrorMessage.Close();
                    _LidClosedSSDAErrorMessage = null;
                }
                _LidClosedSSDAErrorMessage = new TaichiMessageBox();
                _LidClosedSSDAErrorMessage.SetMessageContent("Screen Share does not exist!");
                _LidClosedSSDAErrorMessage.Closed += new EventHandler(_LidClosedSSDAErrorMessage_Closed);
                _LidClosedSSDAErrorMessage.Show();
                StaticTools.SetMainWindowsTopmost(false);
            }
        }
    }
}
