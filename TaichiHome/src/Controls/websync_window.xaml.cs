/*
 * Builds a fixed-layout dialog that explains web sync, sizing everything from design units
 * multiplied by the StaticTools scale factors, and hides itself when OK is pressed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace TaichiHome.Controls
{
    public partial class WebSync_Window : Window
    {
        public WebSync_Window()
        {
            InitializeComponent();
            // The 1019 by 320 design size is scaled separately per axis; with PercentWidth 1.5,
            // for example, the width becomes 1528.5.
            this.Width = 1019 * StaticTools.PercentWidth;
            this.Height = 320 * StaticTools.PercentHeight;

            // Texts are assigned before the try block, so they are set even if a sizing step below
            // throws.
            WebSyncWinContent.Text = StaticTools.m_lang.m_lan_str.m_TrioWebSyncHelper;
            WebSyncWinContent2.Text = StaticTools.m_lang.m_lan_str.m_TrioWebSyncHelper2;
            OKBTNContent.Text = StaticTools.m_lang.m_lan_str.m_TrioGeneral_OK;

            try
            {

                WebSyncWinTitle1.FontSize = 75 * StaticTools.PercentWidth;
                WebSyncWinTitle1.Margin = new Thickness(83 * StaticTools.PercentWidth, 40 * StaticTools.PercentHeight, 0, 0);

                WebSyncWinContent.FontSize = 28 * StaticTools.PercentWidth;
                // 1019 - 163 = 856 units: starting at the 83-unit left margin, the text ends at
                // 939, leaving 80 units to the right edge, the same as the OK button's right
                // margin.
                WebSyncWinContent.Width = (1019 - 163) * StaticTools.PercentWidth;
                WebSyncWinContent.Margin = new Thickness(83 * StaticTools.PercentWidth, 140 * StaticTools.PercentHeight, 0, 0);

                WebSyncWinContent2.FontSize = 28 * StaticTools.PercentWidth;
                WebSyncWinContent2.Width = (1019 - 163) * StaticTools.PercentWidth;
                WebSyncWinContent2.Margin = new Thickness(83 * StaticTools.PercentWidth, 173 * StaticTools.PercentHeight, 0, 0);

                // For this language ID only, both body texts drop from 28 to 25 units.
                if (StaticTools.m_lang.m_lanID == "0419")
                {
                    WebSyncWinContent.FontSize = 25 * StaticTools.PercentWidth;
                    WebSyncWinContent2.FontSize = 25 * StaticTools.PercentWidth;
                }

                BOk.Width = 200 * StaticTools.PercentWidth;
                BOk.Height = 60 * StaticTools.PercentHeight;
                BOk.Margin = new Thickness(0, 0, 80 * StaticTools.PercentWidth, 43 * StaticTools.PercentHeight);

                OKBTNContent.FontSize = 34 * StaticTools.PercentWidth;
            }
            catch
            {
            }
        }




        private void BCancel_Click(object sender, RoutedEventArgs e)
        {
            // Hiding keeps the window object alive, so the same instance can be shown again
            // without rebuilding its layout.
            this.Hide();
        }
    }
}
