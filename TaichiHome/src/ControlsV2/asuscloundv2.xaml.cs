/*
 * Shows a cloud tile that opens a single BRIVERIACloudContent window for the ICloudOperation
 * passed in. A grid click opens it, and so does a left press and release on the same element. The
 * window reference is kept in _BRIVERIACloudContent and cleared when the window closes or when the
 * root window raises its close event, so the next launch creates a new one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TaichiHome.Controls;

namespace TaichiHome.ControlsV2
{
    /// <summary>
    /// Interaction logic for BRIVERIACloundV2.xaml
    /// </summary>
    public partial class BRIVERIACloundV2 : UserControl
    {
        private ICloudOperation _cloudOperation;
        private BRIVERIACloudContent _BRIVERIACloudContent = null;
        private Object thisLock = new Object();
        private Object _mouseDownObject;

        public BRIVERIACloundV2(ICloudOperation obj)
        {
            this.InitializeComponent();
            _cloudOperation = obj;
            SetUIScale();
            StaticTools.RootWindow.RootWindowsCloseEvent += RootWindow_RootWindowsCloseEvent;
            StaticTools.RootWindow.ResolutionChangeEvent += RootWindow_ResolutionChangeEvent;
        }

        private void SetUIScale()
        {
            ItemTitle.FontSize = 38 * StaticTools.PercentFont;
        }

        private void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        private void RootWindow_RootWindowsCloseEvent()
        {
            if (_BRIVERIACloudContent != null)
            {
                _BRIVERIACloudContent.Close();
                _BRIVERIACloudContent = null;
            }
        }

        private void BRIVERIAClound_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _mouseDownObject = sender;
        }

        private void BRIVERIAClound_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The launch fires only when the release lands on the same element that got the press,
            // so a press that starts elsewhere does nothing.
            if (_mouseDownObject == sender)
            {
                LaunchCloudContent();
            }
        }

        private void _BRIVERIACloudContent_Closed(object sender, EventArgs e)
        {
            _BRIVERIACloudContent = null;
        }

        private void mainGrid_Click(object sender, RoutedEventArgs e)
        {
            LaunchCloudContent();
        }

        /// <summary>
        /// ShowDialog blocks until the window closes, and the Closed handler then clears the field,
        /// so a later click builds a new window. The Show branch handles a window that exists but
        /// is hidden.
        /// </summary>
        private void LaunchCloudContent()
        {
            lock (thisLock)
            {
                if (_BRIVERIACloudContent == null)
                {
                    _BRIVERIACloudContent = new BRIVERIACloudContent(_cloudOperation);
                    _BRIVERIACloudContent.Closed += _BRIVERIACloudContent_Closed;
                    _BRIVERIACloudContent.Owner = StaticTools.RootWindow;
                    _BRIVERIACloudContent.ShowInTaskbar = false;                    
                    // Clearing the press marker keeps an earlier press from starting another
                    // launch after the dialog returns.
                    _mouseDownObject = null;
                    _BRIVERIACloudContent.ShowDialog();
                }
                else if (!_BRIVERIACloudContent.IsVisible)
                {
                    _BRIVERIACloudContent.Show();
                }
            }            
        }
    }
}
