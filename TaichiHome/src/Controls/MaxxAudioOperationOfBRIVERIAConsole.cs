/*
 * Sizes and positions the window passed to SetUIScale for one of two display modes. The mode comes
 * from the app's current resource URI. When it holds 3840_2160, every dimension is a fixed number
 * times half of StaticTools' width or height percentage. Otherwise each dimension is a pixel count
 * divided by the main window's device transform, so it spans that many physical pixels at any DPI.
 * Both branches size the fonts, the window, the close button, six mode buttons, their captions and
 * the done button. A shared tail then centres the window on the primary screen and forces a layout
 * pass.
 */
using System;
using System.Linq;
using CalneMex;
using System.Windows;
using System.Windows.Media;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Holds no state: each SetUIScale call recomputes every size from the current resources,
    /// language and DPI, so calling it again simply overwrites the previous values.
    /// </summary>
    public class MaxxAudioOperationOfBRIVERIAConsole : IMaxxAudioOperation
    {
        #region IMaxxAudioOperation 成員

        public void SetUIScale(MaxxAudioWindows2 obj)
        {
            MaxxAudioWindows2 maxxaudio2window_sender = obj; 
            // The mode is chosen by a substring of the loaded resource URI, not by measuring the
            // screen. Application.Current must be the App type, or the cast throws
            // InvalidCastException.
            bool bIs4KResolution = ((App)Application.Current).CurrentResourceUri.Contains("3840_2160");
            // M11 and M22 of TransformToDevice are the horizontal and vertical DPI scale factors
            // (1.0 at 96 DPI, 1.5 at 144 DPI). The main window must already be connected to a
            // presentation source for FromVisual to return one. Only the non-4K branch uses m.
            Matrix m = PresentationSource.FromVisual(Application.Current.MainWindow).CompositionTarget.TransformToDevice;

            if (bIs4KResolution)
            {
                // Example: with StaticTools.PercentWidth at 1.0, PercentWidth_4K is 0.5, so the
                // window width set below becomes 1834 × 0.5 = 917 units.
                double PercentWidth_4K = StaticTools.PercentWidth * 0.5;
                double PercentHeight_4K = StaticTools.PercentHeight * 0.5;

                #region 文字

                // Language checks use Contains on App.strCurLanguage, so any culture string
                // containing the tag matches. Because of the else-if, at most one of the two
                // language blocks runs.
                if (App.strCurLanguage.Contains("it-IT"))
                {
                    maxxaudio2window_sender.MusicTextBlock.FontSize = 54 * PercentWidth_4K;
                    maxxaudio2window_sender.MovieTextBlock.FontSize = 54 * PercentWidth_4K;
                    maxxaudio2window_sender.RecordingTextBlock.FontSize = 54 * PercentWidth_4K;
                    maxxaudio2window_sender.GamingTextBlock.FontSize = 54 * PercentWidth_4K;
                    maxxaudio2window_sender.SpeechTextBlock.FontSize = 54 * PercentWidth_4K;
                }
                else if (App.strCurLanguage.Contains("pt-PT"))
                {
                    maxxaudio2window_sender.DoneTextBlock.FontSize = 78 * PercentWidth_4K;
                }

                #endregion

                #region 視窗大小

                //大視窗
                maxxaudio2window_sender.Width = 1834 * PercentWidth_4K;
                maxxaudio2window_sender.Height = 1288 * PercentHeight_4K;

                //關閉
                maxxaudio2window_sender.closeBtn.Width = 68 * PercentWidth_4K;
                maxxaudio2window_sender.closeBtn.Height = 68 * PercentHeight_4K;
                // Thickness takes left, top, right, bottom, so the close button is offset only
                // from the top and right edges.
                maxxaudio2window_sender.closeBtn.Margin = new Thickness(0, 45 * PercentHeight_4K, 90 * PercentWidth_4K, 0);

                // C# assignment is right-associative, so the single value 548 × PercentWidth_4K
                // reaches all six buttons. Adding a button means adding it to this chain and to
                // the matching chain in the other branch.
                maxxaudio2window_sender.offBTN.Width
                    = maxxaudio2window_sender.musicBTN.Width
                    = maxxaudio2window_sender.movieBTN.Width
                    = maxxaudio2window_sender.RecordingBTN.Width
                    = maxxaudio2window_sender.gameBTN.Width
                    = maxxaudio2window_sender.speechBTN.Width
                    = 548 * PercentWidth_4K;

                maxxaudio2window_sender.offBTN.Height
                    = maxxaudio2window_sender.musicBTN.Height
                    = maxxaudio2window_sender.movieBTN.Height
                    = maxxaudio2window_sender.RecordingBTN.Height
                    = maxxaudio2window_sender.gameBTN.Height
                    = maxxaudio2window_sender.speechBTN.Height
                    = 292 * PercentHeight_4K;

                //下方文字大小與邊界
                maxxaudio2window_sender.OffTextBlock.FontSize
                    = maxxaudio2window_sender.MusicTextBlock.FontSize
                    = maxxaudio2window_sender.MovieTextBlock.FontSize
                    = maxxaudio2window_sender.RecordingTextBlock.FontSize
                    = maxxaudio2window_sender.GamingTextBlock.FontSize
                    = maxxaudio2window_sender.SpeechTextBlock.FontSize
                    = 60 * PercentWidth_4K;

                //下方文字大小與邊界
                maxxaudio2window_sender.OffTextBlock.Margin
                    = maxxaudio2window_sender.MusicTextBlock.Margin
                    = maxxaudio2window_sender.MovieTextBlock.Margin
                    = maxxaudio2window_sender.RecordingTextBlock.Margin
                    = maxxaudio2window_sender.GamingTextBlock.Margin
                    = maxxaudio2window_sender.SpeechTextBlock.Margin
                    = new Thickness(240 * PercentWidth_4K, -30 * PercentHeight_4K, 30 * PercentWidth_4K, 0);

                //完成
                maxxaudio2window_sender.DoneBtn.Width = 180 * PercentWidth_4K;
                maxxaudio2window_sender.DoneBtn.Height = 62 * PercentHeight_4K;
                maxxaudio2window_sender.DoneTextBlock.FontSize = 48 * PercentWidth_4K;
                maxxaudio2window_sender.DoneBtn.Margin = new Thickness(0, 0, 90 * PercentWidth_4K, 0);

                #endregion
            }
            else
            {
                #region 文字

                if (App.strCurLanguage.Contains("it-IT"))
                {
                    // Dividing by M11 turns a pixel count into device-independent units: at 150%
                    // scaling, 18 / 1.5 = 12 units, which render as 18 physical pixels.
                    maxxaudio2window_sender.MusicTextBlock.FontSize = 18 / m.M11;
                    maxxaudio2window_sender.MovieTextBlock.FontSize = 18 / m.M11;
                    maxxaudio2window_sender.RecordingTextBlock.FontSize = 18 / m.M11;
                    maxxaudio2window_sender.GamingTextBlock.FontSize = 18 / m.M11;
                    maxxaudio2window_sender.SpeechTextBlock.FontSize = 18 / m.M11;
                }
                else if (App.strCurLanguage.Contains("pt-PT"))
                {
                    maxxaudio2window_sender.DoneTextBlock.FontSize = 26 / m.M11;
                }

                #endregion

                #region 視窗大小

                //大視窗
                maxxaudio2window_sender.Width = 651 / m.M11;
                // Heights divide by M22 and widths by M11, so each axis is scaled by its own DPI
                // factor; e.g. 454 / 1.25 = 363.2 units at 120 DPI.
                maxxaudio2window_sender.Height = 454 / m.M22;

                //關閉
                maxxaudio2window_sender.closeBtn.Width = 30 / m.M11;
                maxxaudio2window_sender.closeBtn.Height = 30 / m.M22;
                maxxaudio2window_sender.closeBtn.Margin = new Thickness(0, 15 / m.M22, 30 / m.M11, 0);

                // Same right-associative chain as the 4K branch; both branches must list the same
                // six buttons.
                maxxaudio2window_sender.offBTN.Width
                    = maxxaudio2window_sender.musicBTN.Width
                    = maxxaudio2window_sender.movieBTN.Width
                    = maxxaudio2window_sender.RecordingBTN.Width
                    = maxxaudio2window_sender.gameBTN.Width
                    = maxxaudio2window_sender.speechBTN.Width
                    = 196 / m.M11;

                maxxaudio2window_sender.offBTN.Height
                    = maxxaudio2window_sender.musicBTN.Height
                    = maxxaudio2window_sender.movieBTN.Height
                    = maxxaudio2window_sender.RecordingBTN.Height
                    = maxxaudio2window_sender.gameBTN.Height
                    = maxxaudio2window_sender.speechBTN.Height
                    = 109 / m.M22;

                //下方文字大小與邊界
                maxxaudio2window_sender.OffTextBlock.FontSize
                    = maxxaudio2window_sender.MusicTextBlock.FontSize
                    = maxxaudio2window_sender.MovieTextBlock.FontSize
                    = maxxaudio2window_sender.RecordingTextBlock.FontSize
                    = maxxaudio2window_sender.GamingTextBlock.FontSize
                    = maxxaudio2window_sender.SpeechTextBlock.FontSize
                    = 20 / m.M11;

                //下方文字大小與邊界
                maxxaudio2window_sender.OffTextBlock.Margin
                    = maxxaudio2window_sender.MusicTextBlock.Margin
                    = maxxaudio2window_sender.MovieTextBlock.Margin
                    = maxxaudio2window_sender.RecordingTextBlock.Margin
                    = maxxaudio2window_sender.GamingTextBlock.Margin
                    = maxxaudio2window_sender.SpeechTextBlock.Margin
                    = new Thickness(80 / m.M11, -10 / m.M22, 10 / m.M11, 0);

                //完成
                maxxaudio2window_sender.DoneBtn.Width = 110 / m.M11;
                maxxaudio2window_sender.DoneBtn.Height = 40 / m.M22;
                maxxaudio2window_sender.DoneTextBlock.FontSize = 20 / m.M11;
                maxxaudio2window_sender.DoneBtn.Margin = new Thickness(0, 0, 30 / m.M11, 0);

                #endregion
            }
 
            // Manual startup location is required for the Left and Top values below to be used
            // instead of a WPF-chosen placement.
            maxxaudio2window_sender.WindowStartupLocation = WindowStartupLocation.Manual;
            // Centres on the primary screen in device-independent units: a 1920-wide screen and a
            // 434-wide window give Left = (1920 − 434) / 2 = 743.
            maxxaudio2window_sender.Left = (SystemParameters.PrimaryScreenWidth - maxxaudio2window_sender.Width) / 2;
            maxxaudio2window_sender.Top = (SystemParameters.PrimaryScreenHeight - maxxaudio2window_sender.Height) / 2;

            // Only Top is clamped, so a window taller than the screen starts at the top edge
            // rather than above it.
            if(maxxaudio2window_sender.Top < 0)
            {
                maxxaudio2window_sender.Top = 0;
            }

            // UpdateLayout forces a synchronous measure and arrange, so the new sizes are applied
            // before control returns to the caller.
            maxxaudio2window_sender.UpdateLayout();
        }

        #endregion
    }
}
