/*
 * Fills and lays out a help window that explains the automatic and manual power modes. The
 * constructor loads five localized texts and the OK caption. It then sizes every element by
 * multiplying design values by StaticTools.PercentWidth for widths, left and right margins and
 * fonts, and by PercentHeight for heights and top and bottom margins. Two groups of language IDs
 * then override the spacing of the manual-mode image and the last text. Both buttons only hide the
 * window, so the same instance can be shown again.
 */
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TaichiHome.Controls
{
    /// <summary>
    /// PowerSetting_Window.xaml 的互動邏輯
    /// </summary>
    public partial class PowerSetting_Window : Window
    {
        public PowerSetting_Window()
        {
            InitializeComponent();
            this.Width = 1019 * StaticTools.PercentWidth;
            this.Height = 866 * StaticTools.PercentHeight;

            // Any exception, such as one from a missing language object, skips every later
            // assignment without a message, so from that point on the window keeps its XAML
            // defaults.
            try
            {
                PowerSetWinTB1.Text = StaticTools.m_lang.m_lan_str.m_TrioSmartPowerAuto;
                PowerSetWinTB2.Text = StaticTools.m_lang.m_lan_str.m_TrioSmartPowerHelperTitle;
                PowerSetWinTB3.Text = StaticTools.m_lang.m_lan_str.m_TrioSmartPowerManual;
                PowerSetWinTB4.Text = StaticTools.m_lang.m_lan_str.m_TrioSmartPowerHelperPC;
                PowerSetWinTB5.Text = StaticTools.m_lang.m_lan_str.m_TrioSmartPowerHelperPad;

                OKBTNContent.Text = StaticTools.m_lang.m_lan_str.m_TrioGeneral_OK;

                PowerSetWinTitle1.FontSize = 75*StaticTools.PercentWidth;
                PowerSetWinTitle1.Margin = new Thickness(83 * StaticTools.PercentWidth, 86 * StaticTools.PercentHeight, 0, 0);
                closeBTN.Width = 42 * StaticTools.PercentWidth;
                closeBTN.Height = 42 * StaticTools.PercentHeight;
                closeBTN.Margin = new Thickness(0, 42 * StaticTools.PercentHeight, 42 * StaticTools.PercentWidth, 0);
                

                // A 3-high strip with 80 on each side: 80 + 854 + 80 = 1014 design units, just
                // inside the 1019-wide window.
                ModeImage.Width = 854 * StaticTools.PercentWidth;
                ModeImage.Height = 3 * StaticTools.PercentHeight;
                ModeImage.Margin = new Thickness(80 * StaticTools.PercentWidth, 0, 80 * StaticTools.PercentWidth, 0);

                AutoBattaryImage.Height =  120 * StaticTools.PercentHeight;
                AutoBattaryImage.Margin = new Thickness(58 * StaticTools.PercentWidth, 10 * StaticTools.PercentHeight, 0, 38 * StaticTools.PercentHeight);
                ManualBattaryImage.Height = 120 * StaticTools.PercentHeight;
                ManualBattaryImage.Margin = new Thickness(58 * StaticTools.PercentWidth, 72 * StaticTools.PercentHeight, 0, 61 * StaticTools.PercentHeight);

                // The five text blocks share one grid cell and are all top-aligned, so their
                // vertical place comes only from their top margins; for example, PowerSetWinTB5
                // sits 173 design units below the top of the cell.
                PowerSetWinTB1.FontSize = 40 * StaticTools.PercentWidth;
                PowerSetWinTB1.Margin = new Thickness(0, 0, 0, 123 * StaticTools.PercentHeight);
                
                PowerSetWinTB2.FontSize = 28 * StaticTools.PercentWidth;
                PowerSetWinTB2.Width = 728 * StaticTools.PercentWidth;
                PowerSetWinTB2.Height = 130 * StaticTools.PercentHeight;
                PowerSetWinTB2.Margin = new Thickness(0, 44 * StaticTools.PercentHeight, 0, 5 * StaticTools.PercentHeight);

                PowerSetWinTB3.FontSize = 40 * StaticTools.PercentWidth;
                PowerSetWinTB3.Margin = new Thickness(0, 13 * StaticTools.PercentHeight, 0, 0);
                
                PowerSetWinTB4.FontSize = 28 * StaticTools.PercentWidth;
                PowerSetWinTB4.Width = 728 * StaticTools.PercentWidth;
                PowerSetWinTB4.Height = 110 * StaticTools.PercentHeight;
                PowerSetWinTB4.Margin = new Thickness(0, 57 * StaticTools.PercentHeight, 0, 120 * StaticTools.PercentHeight);
                
                PowerSetWinTB5.FontSize = 28 * StaticTools.PercentWidth;
                PowerSetWinTB5.Width = 728 * StaticTools.PercentWidth;
                PowerSetWinTB5.Height = 136 * StaticTools.PercentHeight;
                PowerSetWinTB5.Margin = new Thickness(0, 173 * StaticTools.PercentHeight, 0, -4 * StaticTools.PercentHeight);

                // The two ID groups share no ID, so at most one override applies, and any other ID
                // keeps the margins set above. The match is exact and case-sensitive, so "0C04"
                // would not count.
                if (StaticTools.m_lang.m_lanID == "0404" || StaticTools.m_lang.m_lanID == "0c04" || StaticTools.m_lang.m_lanID == "1404" || StaticTools.m_lang.m_lanID == "0804")
                {
                    // For this group, PowerSetWinTB5 moves up from 173 to 110 and the manual
                    // image's top gap shrinks from 72 to 10.
                    ManualBattaryImage.Margin = new Thickness(58 * StaticTools.PercentWidth, 10 * StaticTools.PercentHeight, 0, 92 * StaticTools.PercentHeight);
                    PowerSetWinTB5.Margin = new Thickness(0, 110 * StaticTools.PercentHeight, 0, 0);
                }

                if (StaticTools.m_lang.m_lanID == "040c" || StaticTools.m_lang.m_lanID == "0c0a" || StaticTools.m_lang.m_lanID == "0416" || StaticTools.m_lang.m_lanID == "0816")
                {
                    // For this group, both move down: the image's top gap becomes 105 and
                    // PowerSetWinTB5's top margin becomes 198.
                    ManualBattaryImage.Margin = new Thickness(58 * StaticTools.PercentWidth, 105 * StaticTools.PercentHeight, 0, 62 * StaticTools.PercentHeight);
                    PowerSetWinTB5.Margin = new Thickness(0, 198 * StaticTools.PercentHeight, 0, -30 * StaticTools.PercentHeight);
                }

                // Anchored bottom-right by its alignment, 80 from the right edge and 43 from the
                // bottom.
                BOk.Width = 200 * StaticTools.PercentWidth;
                BOk.Height = 60 * StaticTools.PercentHeight;
                BOk.Margin = new Thickness(0, 0, 80 * StaticTools.PercentWidth, 43 * StaticTools.PercentHeight);

                OKBTNContent.FontSize = 34 * StaticTools.PercentWidth;
            }
            catch
            { 
            }
        }

        /// <summary>
        /// WPF cannot show a window again after Close, so hiding lets the caller call Show on this
        /// instance later.
        /// </summary>
        private void BClose_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
            return;
        }

        /// <summary>
        /// The OK button does the same as the close button; neither one saves or changes any
        /// setting.
        /// </summary>
        private void BCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
            return;
        }

    }
}
