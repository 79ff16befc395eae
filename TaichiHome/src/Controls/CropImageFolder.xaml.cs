/*
 * Handles the button click by opening the crop-image folder in the shell. The path comes from the
 * CropImageFolder element of setting.xml, or else defaults to "crop image" in Pictures, and the
 * folder is created when absent. If any step fails, the default folder is tried alone, and if that
 * also fails an error box is shown until its Closed handler resets the window state.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace TaichiHome.Controls
{
    public partial class CropImageFolder : UserControl
    {
        /// <summary>
        /// Holds the open error box so its Closed handler can unsubscribe from it; null when no box
        /// is open.
        /// </summary>
        private TaichiMessageBox _errorMessage = null;

        public CropImageFolder()
        {
            InitializeComponent();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Despite the variable name, this is the application-data folder, not Documents.
                String MyDocument = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                String fnPath = MyDocument + "\\PenSetting\\";
                if (Directory.Exists(fnPath) == false)
                 {
                     Directory.CreateDirectory(fnPath);
                 }

                String configPath = fnPath + @"setting.xml";
                String ScreenshotPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures) + @"\crop image";
                if (File.Exists(configPath) == true)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(configPath);
                    // Selects the CropImageFolder child of the PenSetting root; if it is missing,
                    // the Pictures default stays.
                    XmlNode node = doc.SelectSingleNode("/PenSetting/" + "CropImageFolder");

                    if (node != null)
                    {
                        ScreenshotPath = node.InnerText;
                    }
                }

                if (Directory.Exists(ScreenshotPath) == false)
                {
                    Directory.CreateDirectory(ScreenshotPath);
                }

                Process.Start(ScreenshotPath);
                StaticTools.RootWindow.SetClose();
            }
            catch
            {
                // Any failure above, such as malformed XML or an invalid saved path, leads here
                // and ignores the settings file.
                try
                {
                    String ScreenshotPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures) + @"\crop image";
                    if (Directory.Exists(ScreenshotPath) == false)
                    {
                        Directory.CreateDirectory(ScreenshotPath);
                    }

                    Process.Start(ScreenshotPath);
                    StaticTools.RootWindow.SetClose();

                }
                catch (Exception ex)
                {
                    // Shows the fallback's exception; the first failure is discarded.
                    _errorMessage = new TaichiMessageBox();
                    _errorMessage.SetMessageContent(ex.Message);
                    _errorMessage.Closed += new EventHandler(_errorMessage_Closed);
                    _errorMessage.Show();
                    StaticTools.SetMainWindowsTopmost(false);
                }
            }
        }

        void _errorMessage_Closed(object sender, EventArgs e)
        {
            if (_errorMessage != null)
            {
                // A fresh delegate still removes the handler, since delegates compare by target
                // and method.
                _errorMessage.Closed -= new EventHandler(_errorMessage_Closed);
            }

            _errorMessage = null;

            StaticTools.SetMainWindowsTopmost(true);
        }
    }
}
