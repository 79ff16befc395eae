/*
 * Builds a dialog whose size, fonts and margins are fixed design values scaled by the StaticTools
 * factors, with its text set through SetMessageContent. The OK button and the root window's close
 * event both end in SetClose, and the subscription made in the constructor is removed once the
 * window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TaichiHome.Controls
{
    /// <summary>
    /// TaichiMessageBox.xaml 的互動邏輯
    /// </summary>
    public partial class TaichiMessageBox : Window
    {
        public TaichiMessageBox()
        {
            InitializeComponent();
            // Each design value is multiplied by its axis factor, so with PercentWidth at 0.5 the
            // width becomes 314.
            this.Width = 628 * StaticTools.PercentWidth;
            this.Height = 270 * StaticTools.PercentHeight;
            TaichiMessageBoxContentTBK.FontSize = 30 * StaticTools.PercentWidth;
            OkBTNContent.FontSize = 22 * StaticTools.PercentWidth;
            closeBTN.Width = 130 * StaticTools.PercentWidth;
            closeBTN.Height = 55 * StaticTools.PercentHeight;
            TaichiMessageBoxTitleTBK.Margin = new Thickness(50 * StaticTools.PercentWidth, 0,
                50 * StaticTools.PercentWidth, 0);
            TaichiMessageBoxContentTBK.Margin = new Thickness(50 * StaticTools.PercentWidth, 0,
                50 * StaticTools.PercentWidth, 0);
            closeBTN.Margin = new Thickness(0, 0, 50 * StaticTools.PercentWidth,
                15 * StaticTools.PercentHeight);
            // Ties this dialog's lifetime to the root window, so shutting that window closes the
            // dialog too.
            StaticTools.RootWindow.RootWindowsCloseEvent += new MainWindow.RootWindowsCloseHandler(RootWindow_RootWindowsCloseEvent);
            this.Closed += new EventHandler(TaichiMessageBox_Closed);
        }
        void TaichiMessageBox_Closed(object sender, EventArgs e)
        {
            try
            {
                // Removal stops the root window's event from keeping and later calling this closed
                // dialog.
                StaticTools.RootWindow.RootWindowsCloseEvent -= new MainWindow.RootWindowsCloseHandler(RootWindow_RootWindowsCloseEvent);
            }
            catch
            { }
        }

        void RootWindow_RootWindowsCloseEvent()
        {
            SetClose();
        }

        public void SetcloseBTNDisable()
        {
            // Hidden rather than Collapsed, so the button's Auto row keeps its height and the
            // layout does not shift.
            this.closeBTN.Visibility = Visibility.Hidden;
        }

        public void SetMessageContent(string message)
        {
            this.TaichiMessageBoxContentTBK.Text = message;
        }

        private void closeBTN_Click_1(object sender, RoutedEventArgs e)
        {
            SetClose();
        }

        public void SetClose()
        {
            this.Close();
        }
    }
}
