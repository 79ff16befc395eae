/*
 * A window that explains the mode just chosen, sized and laid out from an 838 by 479 base scaled
 * by the StaticTools screen factors. The owner calls UpdateContent to pick the privacy or seamless
 * text and image before showing it, and may call it again to refresh an open window. It closes
 * through the OK button or SetClose, after which it cannot be shown again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace TaichiHome.Controls
{
    /// <summary>
    /// 上蓋模式說明彈跳頁
    /// </summary>
    public partial class CloselidTutorial : Window
    {
        /// <summary>
        /// 上蓋模式說明彈跳頁
        /// </summary>
        public CloselidTutorial()
        {
            // Font sizes and left margins scale with width; the button's height and bottom margin
            // scale with height.
            InitializeComponent();

            //彈跳頁的Size
            this.Width = 838 * StaticTools.PercentWidth;
            this.Height = 479 * StaticTools.PercentHeight;

            //Two Choice Mode Popup 標題
            CloselidTutorialStatusTBK.FontSize = 30 * StaticTools.PercentWidth;
            CloselidTutorialStatusTBK.Margin = new Thickness(52 * StaticTools.PercentWidth, 0, 0, 0);

            //Two Choice Mode Popup
            CloselidTutorialStatusContentTBK.FontSize = 24 * StaticTools.PercentWidth;
            CloselidTutorialStatusContentTBK.Margin = new Thickness(52 * StaticTools.PercentWidth, 0, 0, 0);

            //關閉按鈕文字
            OkBTNContent.FontSize = 22 * StaticTools.PercentWidth;

            //關閉按鈕大小
            closeBTN.Width = 130 * StaticTools.PercentWidth;
            closeBTN.Height = 55 * StaticTools.PercentHeight;

            //關閉按鈕位置
            closeBTN.Margin = new Thickness(0, 0, 50 * StaticTools.PercentWidth, 30 * StaticTools.PercentHeight);
        }

        /// <summary>
        /// Closing raises Closed, which CloseLidAction uses to drop its reference and restore the
        /// main window's topmost state.
        /// </summary>
        public void SetClose()
        {
            this.Close();
        }

        /// <summary>
        /// 配置彈跳視窗內容 隱私模式/無縫模式
        /// </summary>
        /// <param name="PrimacyMode"></param>
        public void UpdateContent(bool PrimacyMode)
        {
            // false shows the seamless title, text and image; true shows the privacy ones.
            if (!PrimacyMode)
            {
                CloselidTutorialStatusTBK.Text = StaticTools.m_lang.m_lan_str.m_CloselidTutorialTitleSeamless;
                CloselidTutorialStatusContentTBK.Text = StaticTools.m_lang.m_lan_str.m_CloselidTutorialSeamlessContent;
                newModeImage.Source = new BitmapImage(new Uri("pack://application:,,,../Images/tai_screen.png"));
            }
            else
            {
                CloselidTutorialStatusTBK.Text = StaticTools.m_lang.m_lan_str.m_CloselidTutorialTitlePrivacy;
                CloselidTutorialStatusContentTBK.Text = StaticTools.m_lang.m_lan_str.m_CloselidTutorialPrivacyContent;
                newModeImage.Source = new BitmapImage(new Uri("pack://application:,,,../Images/tai_lock.png"));
            }
        }

        #region ----- Buttons -----
        private void closeBTN_Click_1(object sender, RoutedEventArgs e)
        {
            SetClose();
        }
        #endregion
    }
}
