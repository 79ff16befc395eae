/*
 * Tile for a bundled tool at a fixed path. Each time the tile becomes visible, it checks whether
 * the file exists and dims itself to 0.4 opacity when it is missing. A click starts the executable
 * if it is present. Otherwise it shows a TaichiMessageBox and drops the main window's topmost
 * state until that box closes.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for PC_Tool.xaml
    /// </summary>
    public partial class PC_Tool : UserControl
    {
        private const string pc_tool_path = @"C:\Program Files (x86)\BRIVERIA\ASUSPCTool\ASUSPCTool.exe";

        TaichiMessageBox _errorMessage;

        public PC_Tool()
        {
            this.InitializeComponent();

            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(PC_Tool_IsVisibleChanged);
        }

        /// <summary>
        /// IsVisibleChanged also fires when the tile is hidden. Only the visible case does any
        /// work.
        /// </summary>
        private void PC_Tool_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (Visibility == Visibility.Visible)
            {
                if (File.Exists(pc_tool_path))
                {
                    this.BB.IsEnabled = true;
                    this.Opacity = 1;
                }
                else
                {
                    this.Opacity = .4;
                }

            }
        }

        /// <summary>
        /// Clears the field and makes the main window topmost again once the message box has
        /// closed.
        /// </summary>
        void _errorMessage_Closed(object sender, EventArgs e)
        {
            if (_errorMessage != null)
            {
                _errorMessage.Closed -= new EventHandler(_errorMessage_Closed);
            }

            _errorMessage = null;

            StaticTools.SetMainWindowsTopmost(true);
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (File.Exists(pc_tool_path))
            {
                StaticTools.RunProcessWithShow(pc_tool_path, true);

            }
            else
            {
                // Detaches the older box before closing it. Otherwise its Closed event would clear
                // the new box's field and restore topmost while the new box is still open.
                if (_errorMessage != null)
                {
                    _errorMessage.Closed -= new EventHandler(_errorMessage_Closed);
                    _errorMessage.Close();
                    _errorMessage = null;
                }

                _errorMessage = new TaichiMessageBox();
                // The message joins a fixed prefix with the localized text from StaticTools'
                // language table.
                _errorMessage.SetMessageContent("PC Tool " + StaticTools.m_lang.m_lan_str.m_TrioGeneral_MessageBoxExist);
                _errorMessage.Closed += new EventHandler(_errorMessage_Closed);
                _errorMessage.Show();

                // Takes the main window out of topmost so the message box can appear above it.
                StaticTools.SetMainWindowsTopmost(false);
            }
        }
    }
}
