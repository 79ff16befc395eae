/*
 * Opens the pen tool's settings from a button click. If a window titled "PenQuickTool" exists, a
 * registered message is posted to it. Otherwise the executable is started with the "show"
 * argument. When the file is absent, an error box is shown and the main window loses topmost until
 * the box closes. The Closed handler then unsubscribes, clears the field and restores topmost.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Security.Principal;
using System.Windows.Automation;
using TaichiHome.Controls;

namespace TaichiHome.Controls
{
    public partial class PenSetting : UserControl
    {
        private static string _penQuickToolPath = @"C:\Program Files\BRIVERIA\Briveria PenQuickTool\PenQuickTool.exe";
        private TaichiMessageBox _errorMessage;
        public PenSetting()
        {
            InitializeComponent();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            IntPtr hWnd = MainWindow.FindWindow(null, "PenQuickTool");
            if (hWnd != IntPtr.Zero)
            {
                uint WM_AGENT_PENQUICKTOOL_SHOWCFGUI;
                // RegisterWindowMessage gives the same id for the same string in every process, so
                // the running tool can recognise this message.
                WM_AGENT_PENQUICKTOOL_SHOWCFGUI = MainWindow.RegisterWindowMessage("ShowPenQuickToolSetting");
                // PostMessage queues the message and returns without waiting for the tool to
                // handle it.
                MainWindow.PostMessage(hWnd, WM_AGENT_PENQUICKTOOL_SHOWCFGUI, UIntPtr.Zero, IntPtr.Zero);
            }
            else
            {
                if (File.Exists(_penQuickToolPath))
                {
                    Process.Start(_penQuickToolPath, "show");
                }
                else
                {
                    if (_errorMessage != null)
                        _errorMessage.Closed -= _errorMessage_Closed;
                    _errorMessage = new TaichiMessageBox();
                    _errorMessage.SetMessageContent("PenQuickTool does not exist!");
                    _errorMessage.Closed += _errorMessage_Closed;
                    _errorMessage.Show();
                    // Topmost stays off until _errorMessage_Closed sets it back to true.
                    StaticTools.SetMainWindowsTopmost(false);
                }
            }
        }

        void _errorMessage_Closed(object sender, EventArgs e)
        {
            if (_errorMessage != null)
                _errorMessage.Closed -= _errorMessage_Closed;
            // Clearing the field releases the closed box so the next click creates a fresh one.
            _errorMessage = null;
            StaticTools.SetMainWindowsTopmost(true);
        }
    }
}
