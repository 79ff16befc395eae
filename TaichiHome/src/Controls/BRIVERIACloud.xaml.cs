/*
 * Shows one cloud content window for this tile. The window is owned by the root window and built
 * from the cloud operation passed to the constructor. A grid click, or a left press and release on
 * the same element, calls LaunchCloudContent. That method creates and shows the window modally
 * when none exists, or re-shows a hidden one. The field holding the window is cleared when the
 * window closes or when the root window raises its close event, so the next click builds a fresh
 * window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;


namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for BRIVERIACloud.xaml
    /// </summary>
    public partial class BRIVERIAClound : UserControl
    {
        /// <summary>
        /// Monitor locks are reentrant on one thread, so a click handled during the modal dialog's
        /// nested loop gets in here, finds the field set and does nothing.
        /// </summary>
        object thisLock = new Object();

        private ICloudOperation _cloudOperation;
        private BRIVERIACloudContent _BRIVERIACloudContent;

        /// <summary>
        /// Element that got the last left press; a release launches only when it arrives on that
        /// same element.
        /// </summary>
        private object _mouseDownObject;

        public BRIVERIAClound(ICloudOperation obj)
        {
            InitializeComponent();
            _cloudOperation = obj;
            SetUIScale();

            StaticTools.RootWindow.RootWindowsCloseEvent += new MainWindow.RootWindowsCloseHandler(RootWindow_RootWindowsCloseEvent);
            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);
        }

        private void SetUIScale()
        {
            // Left and bottom margins scale the 42.85 base by the width and height ratios; e.g.
            // PercentWidth 1.5 gives a left margin of about 64.3.
            ItemTitle.Margin = new Thickness(42.85 * StaticTools.PercentWidth, 0, 0, 42.85 * StaticTools.PercentHeight);
        }

        void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        void RootWindow_RootWindowsCloseEvent()
        {
            if (_BRIVERIACloudContent != null)
            {
                _BRIVERIACloudContent.Close();
                // Clearing the field makes the next launch build a new window.
                _BRIVERIACloudContent = null;
            }
        }

        private void BRIVERIAClound_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _mouseDownObject = sender;
        }

        private void BRIVERIAClound_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_mouseDownObject == sender)
            {
                LaunchCloudContent();
            }
        }

        void _BRIVERIACloudContent_Closed(object sender, EventArgs e)
        {
            // Runs on every close, including the one from the root-window close path, so a closed
            // window is never shown again.
            _BRIVERIACloudContent = null;
        }

        private void mainGrid_Click(object sender, RoutedEventArgs e)
        {
            LaunchCloudContent();
        }

        private void LaunchCloudContent()
        {
            lock (thisLock)
            {
                if (_BRIVERIACloudContent == null)
                {
                    _BRIVERIACloudContent = new BRIVERIACloudContent(_cloudOperation);
                    _BRIVERIACloudContent.Closed += new EventHandler(_BRIVERIACloudContent_Closed);
                    _BRIVERIACloudContent.Owner = StaticTools.RootWindow;
                    _BRIVERIACloudContent.ShowInTaskbar = false;
                    // Drops the recorded press, so a later release without a new press cannot
                    // relaunch.
                    _mouseDownObject = null;

                    // ShowDialog blocks here until the window closes, with the lock still held.
                    _BRIVERIACloudContent.ShowDialog();
                }
                else if (!_BRIVERIACloudContent.IsVisible)
                {
                    // A window that exists but is hidden is shown modelessly rather than rebuilt.
                    _BRIVERIACloudContent.Show();
                }
            }
        }
    }
}
