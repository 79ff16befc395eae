/*
 * Sizes and places the cloud content window for the current screen. SetUIScale picks a landscape
 * or portrait base size from the primary screen's width and height. It scales each dimension by
 * StaticTools.PercentWidth or PercentHeight and shrinks the headline fonts for some languages. It
 * then centres the window on the primary screen and forces a layout pass. The derived class adds
 * nothing, so both share this layout.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using System.Windows.Threading;

namespace TaichiHome.Controls
{
    public class CloudOperationOfTransformerBook : ICloudOperation
    {
        private int _nLUDelayTime = 500;
        public int nLUDelayTime
        {
            get { return _nLUDelayTime; }
            set { _nLUDelayTime = value; }
        }

        public void SetUIScale(BRIVERIACloudContent obj)
        {
            BRIVERIACloudContent _BRIVERIACloudContent = obj;
            // Landscape only when width exceeds height; a square screen takes the portrait branch.
            if (SystemParameters.PrimaryScreenWidth > SystemParameters.PrimaryScreenHeight)
            {
                // Landscape base is 1282 x 966 and portrait swaps it; e.g. both ratios at 0.5 give
                // a 641 x 483 window.
                _BRIVERIACloudContent.Width = 1282 * StaticTools.PercentWidth;
                _BRIVERIACloudContent.Height = 966 * StaticTools.PercentHeight;

                _BRIVERIACloudContent.SetThickNess(50 * StaticTools.PercentWidth, 0, 0, 28 * StaticTools.PercentHeight);
                _BRIVERIACloudContent.stackPanelLogoWords.Margin = BRIVERIACloudContent._thickness;


                _BRIVERIACloudContent.IconCloudServiceImage.Width = 292 * StaticTools.PercentWidth;
                _BRIVERIACloudContent.IconCloudServiceImage.Height = 215 * StaticTools.PercentHeight;

                // Buttons are wider than tall in landscape and the reverse in portrait.
                _BRIVERIACloudContent.WebStorageButton.Width = 484 * StaticTools.PercentWidth;
                _BRIVERIACloudContent.WebStorageButton.Height = 425 * StaticTools.PercentHeight;
                _BRIVERIACloudContent.LiveUpdateButton.Width = 484 * StaticTools.PercentWidth;
                _BRIVERIACloudContent.LiveUpdateButton.Height = 425 * StaticTools.PercentHeight;

                // Contains matches the culture code anywhere in the string; in every branch the
                // headline font is twice the welcome font.
                if (App.strCurLanguage.Contains("fr-FR"))
                {
                    _BRIVERIACloudContent.welcomeTBK.FontSize = 43 * StaticTools.PercentWidth;
                    _BRIVERIACloudContent.CloudServiceTBK.FontSize = 86 * StaticTools.PercentWidth;
                }
                else
                {
                    _BRIVERIACloudContent.welcomeTBK.FontSize = 48 * StaticTools.PercentWidth;
                    _BRIVERIACloudContent.CloudServiceTBK.FontSize = 96 * StaticTools.PercentWidth;
                }

                
            }
            else
            {
                _BRIVERIACloudContent.Width = 966 * StaticTools.PercentWidth;
                _BRIVERIACloudContent.Height = 1282 * StaticTools.PercentHeight;

                _BRIVERIACloudContent.SetThickNess(25 * StaticTools.PercentWidth, 0, 0, 28 * StaticTools.PercentHeight);
                _BRIVERIACloudContent.stackPanelLogoWords.Margin = BRIVERIACloudContent._thickness;


                _BRIVERIACloudContent.IconCloudServiceImage.Width = 292 * StaticTools.PercentWidth;
                _BRIVERIACloudContent.IconCloudServiceImage.Height = 215 * StaticTools.PercentHeight;

                _BRIVERIACloudContent.WebStorageButton.Width = 425 * StaticTools.PercentWidth;
                _BRIVERIACloudContent.WebStorageButton.Height = 484 * StaticTools.PercentHeight;
                _BRIVERIACloudContent.LiveUpdateButton.Width = 425 * StaticTools.PercentWidth;
                _BRIVERIACloudContent.LiveUpdateButton.Height = 484 * StaticTools.PercentHeight;

                // Portrait has four tiers checked in order: fr-FR smallest, then es-ES or pt-PT,
                // then ko-KR or ru-RU, else the default.
                if (App.strCurLanguage.Contains("fr-FR"))
                {
                    _BRIVERIACloudContent.welcomeTBK.FontSize = 30 * StaticTools.PercentWidth;
                    _BRIVERIACloudContent.CloudServiceTBK.FontSize = 60 * StaticTools.PercentWidth;
                }
                else if (App.strCurLanguage.Contains("es-ES") || App.strCurLanguage.Contains("pt-PT"))
                {
                    _BRIVERIACloudContent.welcomeTBK.FontSize = 33 * StaticTools.PercentWidth;
                    _BRIVERIACloudContent.CloudServiceTBK.FontSize = 66 * StaticTools.PercentWidth;
                }
                else if (App.strCurLanguage.Contains("ko-KR") || App.strCurLanguage.Contains("ru-RU"))
                {
                    _BRIVERIACloudContent.welcomeTBK.FontSize = 37 * StaticTools.PercentWidth;
                    _BRIVERIACloudContent.CloudServiceTBK.FontSize = 74 * StaticTools.PercentWidth;
                }
                else
                {
                    _BRIVERIACloudContent.welcomeTBK.FontSize = 40 * StaticTools.PercentWidth;
                    _BRIVERIACloudContent.CloudServiceTBK.FontSize = 80 * StaticTools.PercentWidth;
                }

            }
            // Manual placement makes Left and Top take effect; e.g. a 1920-wide screen and a
            // 1282-wide window give Left 319.
            _BRIVERIACloudContent.WindowStartupLocation = WindowStartupLocation.Manual;
            _BRIVERIACloudContent.Left = (SystemParameters.PrimaryScreenWidth - _BRIVERIACloudContent.Width) / 2;
            _BRIVERIACloudContent.Top = (SystemParameters.PrimaryScreenHeight - _BRIVERIACloudContent.Height) / 2;

            // Everything from here on is the same in both orientations.
            _BRIVERIACloudContent.CloudTitleSP.Margin = new Thickness(0, 0, 0, 10 * StaticTools.PercentWidth);
            _BRIVERIACloudContent.WebStorageTextTitle.FontSize = 36 * StaticTools.PercentWidth;
            _BRIVERIACloudContent.WebStorageTextContent.FontSize = 19 * StaticTools.PercentWidth;
            _BRIVERIACloudContent.LiveUpdateTitle.FontSize = 36 * StaticTools.PercentWidth;
            _BRIVERIACloudContent.LiveUpdateTextContent.FontSize = 19 * StaticTools.PercentWidth;

            _BRIVERIACloudContent.closeBtn.Width = 36 * StaticTools.PercentWidth;
            _BRIVERIACloudContent.closeBtn.Height = 36 * StaticTools.PercentHeight;

            // Forces a synchronous measure and arrange, so the new sizes apply at once rather than
            // on the next layout pass.
            _BRIVERIACloudContent.UpdateLayout();
        }
    }

    /// <summary>
    /// Inherits everything, so it sizes the window exactly as its base does.
    /// </summary>
    public class CloudOperationOfBRIVERIAQuickTool : CloudOperationOfTransformerBook
    {
        
    }

}
