/*
 * Dual-cursor tile. A button click first turns dual cursor off through DualCursorManager and then
 * shows a DualCursorLauncher as a modal window. One instance is reused until it closes. Pressing
 * Escape on the root window also turns dual cursor off.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for DualCursor.xaml
    /// </summary>
    public partial class DualCursor : UserControl
    {
        private static string _NFCSettingFullPath = @"C:\Program Files (x86)\BRIVERIA\BRIVERIA NFC Logon\BRIVERIA NFC Logon.exe";
        private DualCursorLauncher DualCursorSettingWindows;

        public DualCursor()
        {
            InitializeComponent();

            // StaticTools.RootWindow must already be set when this control is constructed, or this
            // subscription throws.
            StaticTools.RootWindow.KeyPressESCEvent += new MainWindow.KeyPressESCHandler(RootWindow_KeyPressESCEvent);
        }

        void RootWindow_KeyPressESCEvent()
        {
            DualCursorManager.SetDualCursor(false);
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            DualCursorManager.SetDualCursor(false);
            LaunchDualCursorLauncher();
        }        

        private void LaunchDualCursorLauncher()
        {
            Run();
        }

        private void Run()
        {
            // The window is created only once per open cycle. The Closed handler clears the field,
            // so the next click builds a fresh window, because a closed WPF Window cannot be shown
            // again.
            if (DualCursorSettingWindows == null)
            {
                DualCursorSettingWindows = new DualCursorLauncher();
                DualCursorSettingWindows.Closed += new EventHandler(_maxxAudioWindows_Closed);
            }

            // ShowDialog blocks this handler until the launcher window closes.
            DualCursorSettingWindows.ShowDialog();
        }

        void _maxxAudioWindows_Closed(object sender, EventArgs e)
        {
            DualCursorSettingWindows.Closed -= new EventHandler(_maxxAudioWindows_Closed);
            DualCursorSettingWindows = null;
        }
    }
}
