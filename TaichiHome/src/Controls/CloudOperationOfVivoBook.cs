/*
 * Lays out the cloud content window for the primary screen. Landscape or portrait is chosen by
 * comparing screen width and height, and heading font sizes are chosen by language. Every size is
 * a fixed design number multiplied by StaticTools.PercentWidth or PercentHeight. The window is
 * then centred and layout is forced. It also supplies the delay that the LiveUpdate retry loop
 * sleeps between tries.
 */
using System;
using System.Linq;
using System.Windows;
namespace TaichiHome.Controls
{
    public class CloudOperationOfVivoBook : ICloudOperation
    {
        /// <summary>
        /// Milliseconds slept between LiveUpdate checks; 1500 unless changed.
        /// </summary>
        private int _nLUDelayTime = 1500;
        #region ICloudOperation Members

        public int nLUDelayTime
        {
            get { return _nLUDelayTime; }
            set { _nLUDelayTime = value; }
        }
        public void SetUIScale(BRIVERIACloudContent obj)
        {
            BRIVERIACloudContent _this = (BRIVERIACloudContent)obj;
            // Landscape only when width exceeds height, so a square screen takes the portrait
            // branch.
            if (SystemParameters.PrimaryScreenWidth > SystemParameters.PrimaryScreenHeight)
            {
                _this.Width = 1160 * StaticTools.PercentWidth;
                _this.Height = 877 * StaticTools.PercentHeight;
                // The margin goes through the window's shared static Thickness, which is then
                // copied into the logo panel.
                _this.SetThickNess(100 * StaticTools.PercentWidth, 0 * StaticTools.PercentHeight, 
                    0 * StaticTools.PercentWidth, 28 * StaticTools.PercentHeight);
                _this.stackPanelLogoWords.Margin = BRIVERIACloudContent._thickness;

                _this.WebStorageButton.Width = 408 * StaticTools.PercentWidth;
                _this.WebStorageButton.Height = 385 * StaticTools.PercentHeight;
                // Each image is sized to fill its button exactly.
                _this.WebStorageImage.Width = _this.WebStorageButton.Width;
                _this.WebStorageImage.Height = _this.WebStorageButton.Height;

                _this.LiveUpdateButton.Width = 408 * StaticTools.PercentWidth;
                _this.LiveUpdateButton.Height = 385 * StaticTools.PercentHeight;
                _this.LiveUpdateImage.Width = _this.LiveUpdateButton.Width;
                _this.LiveUpdateImage.Height = _this.LiveUpdateButton.Height;

                // Contains matches any language string that includes the culture tag, not only an
                // exact value.
                if (App.strCurLanguage.Contains("fr-FR"))
                {
                    _this.welcomeTBK.FontSize = 33 * StaticTools.PercentWidth;
                    _this.CloudServiceTBK.FontSize = 66 * StaticTools.PercentWidth;
                }
                else
                {
                    _this.welcomeTBK.FontSize = 35 * StaticTools.PercentWidth;
                    _this.CloudServiceTBK.FontSize = 73 * StaticTools.PercentWidth;
                }
            }
            else
            {
                // Portrait swaps the 1160 and 877 design sizes and uses taller, narrower buttons.
                _this.Width = 877 * StaticTools.PercentWidth;
                _this.Height = 1160 * StaticTools.PercentHeight;
                _this.SetThickNess(50 * StaticTools.PercentWidth, 0 * StaticTools.PercentHeight, 
                    0 * StaticTools.PercentWidth, 28 * StaticTools.PercentHeight);
                _this.stackPanelLogoWords.Margin = BRIVERIACloudContent._thickness;

                _this.WebStorageButton.Width = 359 * StaticTools.PercentWidth;
                _this.WebStorageButton.Height = 450 * StaticTools.PercentHeight;
                _this.WebStorageImage.Width = _this.WebStorageButton.Width;
                _this.WebStorageImage.Height = _this.WebStorageButton.Height;

                _this.LiveUpdateButton.Width = 359 * StaticTools.PercentWidth;
                _this.LiveUpdateButton.Height = 450 * StaticTools.PercentHeight;
                _this.LiveUpdateImage.Width = _this.LiveUpdateButton.Width;
                _this.LiveUpdateImage.Height = _this.LiveUpdateButton.Height;

                if (App.strCurLanguage.Contains("fr-FR"))
                {
                    _this.welcomeTBK.FontSize = 26 * StaticTools.PercentWidth;
                    _this.CloudServiceTBK.FontSize = 52 * StaticTools.PercentWidth;
                }
                else if (App.strCurLanguage.Contains("es-ES") || App.strCurLanguage.Contains("pt-PT"))
                {
                    _this.welcomeTBK.FontSize = 28 * StaticTools.PercentWidth;
                    _this.CloudServiceTBK.FontSize = 56 * StaticTools.PercentWidth;
                }
                else if (App.strCurLanguage.Contains("ko-KR") || App.strCurLanguage.Contains("ru-RU"))
                {
                    _this.welcomeTBK.FontSize = 30 * StaticTools.PercentWidth;
                    _this.CloudServiceTBK.FontSize = 60 * StaticTools.PercentWidth;
                }
                else
                {
                    _this.welcomeTBK.FontSize = 37 * StaticTools.PercentWidth;
                    _this.CloudServiceTBK.FontSize = 73 * StaticTools.PercentWidth;
                }
            }
            // Manual placement makes Left and Top take effect. Example: a scaled Width of 1160 on
            // a 1920-wide screen gives Left 380.
            _this.WindowStartupLocation = WindowStartupLocation.Manual;
            _this.Left = (SystemParameters.PrimaryScreenWidth - _this.Width) / 2;
            _this.Top = (SystemParameters.PrimaryScreenHeight - _this.Height) / 2;

            _this.IconCloudServiceImage.Width = 215.7 * StaticTools.PercentWidth;
            _this.IconCloudServiceImage.Height = 134.3 * StaticTools.PercentHeight;

            _this.WebStorageTextTitle.FontSize = 35.7 * StaticTools.PercentWidth;
            _this.WebStorageTextContent.FontSize = 19 * StaticTools.PercentWidth;

            _this.LiveUpdateTitle.FontSize = 35.7 * StaticTools.PercentWidth;
            _this.LiveUpdateTextContent.FontSize = 19 * StaticTools.PercentWidth;
            // Forces a layout pass so the new sizes apply now, before the delayed Show after a
            // resolution change.
            _this.UpdateLayout();
        }
        #endregion
    }
}
