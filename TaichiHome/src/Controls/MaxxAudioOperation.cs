/*
 * Gives the MaxxAudio mode window two fixed layouts behind the IMaxxAudioOperation interface. Each
 * SetUIScale multiplies base sizes by StaticTools.PercentWidth or PercentHeight and writes them to
 * the window, the close button, the six mode buttons and their labels, and the Done button. It
 * then centres the window on the primary screen. The window calls the chosen implementation from
 * its constructor and again after each resolution change, so every call sets every size from the
 * base values. Italian and European Portuguese get their own label font sizes, and the shared font
 * lines are guarded so they do not overwrite them.
 */
namespace TaichiHome.Controls
{
    /// <summary>
    /// VivoBook layout. Its base sizes are about 1.41 times the TransformerBook ones: 917 against
    /// 651 wide, and 276 against 196 per mode button.
    /// </summary>
    public class MaxxAudioOperationOfVivoBook:IMaxxAudioOperation
    {
        public void SetUIScale(MaxxAudioWindows2 obj)
        {
            MaxxAudioWindows2 mObj = obj as MaxxAudioWindows2;

            // These language overrides run before the shared sizes below, and the shared font lines
            // skip the labels that a language has already sized here.
            if (App.strCurLanguage.Contains("it-IT"))
            {
                mObj.MusicTextBlock.FontSize = 25.3 * StaticTools.PercentWidth;
                mObj.MovieTextBlock.FontSize = 25.3 * StaticTools.PercentWidth;
                mObj.RecordingTextBlock.FontSize = 25.3 * StaticTools.PercentWidth;
                mObj.GamingTextBlock.FontSize = 25.3 * StaticTools.PercentWidth;
                mObj.SpeechTextBlock.FontSize = 25.3 * StaticTools.PercentWidth;
            }
            else if (App.strCurLanguage.Contains("pt-PT"))
            {
                mObj.DoneTextBlock.FontSize = 36.6 * StaticTools.PercentWidth;
            }

            // Widths, horizontal margins and all font sizes scale by PercentWidth, and heights and
            // vertical margins by PercentHeight. With PercentWidth 1.5 and PercentHeight 1.2 the
            // window becomes 1375.5 by 766.8.
            mObj.Width = 917 * StaticTools.PercentWidth;
            mObj.Height = 639 * StaticTools.PercentHeight;

            mObj.closeBtn.Width = 42 * StaticTools.PercentWidth;
            mObj.closeBtn.Height = 42 * StaticTools.PercentHeight;
            // Thickness takes left, top, right, bottom, so before scaling the close button sits 21
            // units below the top and 42 units in from the right edge.
            mObj.closeBtn.Margin = new System.Windows.Thickness(0, 21 * StaticTools.PercentHeight, 42 * StaticTools.PercentWidth, 0);

            mObj.offBTN.Width = mObj.musicBTN.Width = mObj.movieBTN.Width = mObj.RecordingBTN.Width = mObj.gameBTN.Width = mObj.speechBTN.Width = 276 * StaticTools.PercentWidth;
            mObj.offBTN.Height = mObj.musicBTN.Height = mObj.movieBTN.Height = mObj.RecordingBTN.Height = mObj.gameBTN.Height = mObj.speechBTN.Height = 154 * StaticTools.PercentHeight;

            mObj.OffTextBlock.FontSize = 28 * StaticTools.PercentWidth;
            // Italian keeps the 25.3 sizes set above. OffTextBlock is not in that Italian block,
            // so it gets 28 in every language.
            if (!App.strCurLanguage.Contains("it-IT"))
            {
                mObj.MusicTextBlock.FontSize = mObj.MovieTextBlock.FontSize = mObj.RecordingTextBlock.FontSize = mObj.GamingTextBlock.FontSize = mObj.SpeechTextBlock.FontSize = 28 * StaticTools.PercentWidth;
            }

            // Each label moves 113 units right and, through the negative top value, 14 units up,
            // with 14 units kept free on the right.
            mObj.OffTextBlock.Margin = mObj.MusicTextBlock.Margin = mObj.MovieTextBlock.Margin = mObj.RecordingTextBlock.Margin = mObj.GamingTextBlock.Margin = mObj.SpeechTextBlock.Margin = new System.Windows.Thickness(113 * StaticTools.PercentWidth, -14 * StaticTools.PercentHeight, 14 * StaticTools.PercentWidth, 0);

            mObj.DoneBtn.Width = 155 * StaticTools.PercentWidth;
            mObj.DoneBtn.Height = 56 * StaticTools.PercentHeight;

            // European Portuguese keeps its 36.6 Done label. Every other language gets 28, the
            // same as the mode labels.
            if (!App.strCurLanguage.Contains("pt-PT"))
            {
                mObj.DoneTextBlock.FontSize = 28 * StaticTools.PercentWidth ;
            }

            mObj.DoneBtn.Margin = new System.Windows.Thickness(0, 0, 42 * StaticTools.PercentWidth, 0);

            mObj.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            // Centring uses the primary screen, not the screen the main window is on. With a
            // 1920-wide screen and a 1375.5 width, Left is (1920 - 1375.5) / 2 = 272.25.
            mObj.Left = (System.Windows.SystemParameters.PrimaryScreenWidth - mObj.Width) / 2;
            mObj.Top = (System.Windows.SystemParameters.PrimaryScreenHeight - mObj.Height) / 2;

            // A window taller than the screen would get a negative Top, for example (768 - 800) /
            // 2 = -16. Clamping it to 0 keeps the top edge on screen.
            if (mObj.Top < 0)
            {
                mObj.Top = 0;
            }

            // Forces a synchronous layout pass, so the measured sizes match the new values before
            // the window is shown again.
            mObj.UpdateLayout();
        }
        
    }

    /// <summary>
    /// TransformerBook layout, with the same steps and language rules as the VivoBook one but
    /// smaller base sizes. Its numbers equal the non-4K branch of the window's private SetUIScale,
    /// which divides them by the DPI scale instead of multiplying them by PercentWidth.
    /// </summary>
    public class MaxxAudioOperationOfTransformerBook:IMaxxAudioOperation
    {
        public void SetUIScale(MaxxAudioWindows2 obj)
        {
            MaxxAudioWindows2 mObj = obj as MaxxAudioWindows2;

            // As in the VivoBook layout, the shared font lines further down leave these
            // language sizes in place.
            if (App.strCurLanguage.Contains("it-IT"))
            {
                mObj.MusicTextBlock.FontSize = 18 * StaticTools.PercentWidth;
                mObj.MovieTextBlock.FontSize = 18 * StaticTools.PercentWidth;
                mObj.RecordingTextBlock.FontSize = 18 * StaticTools.PercentWidth;
                mObj.GamingTextBlock.FontSize = 18 * StaticTools.PercentWidth;
                mObj.SpeechTextBlock.FontSize = 18 * StaticTools.PercentWidth;
            }
            else if (App.strCurLanguage.Contains("pt-PT"))
            {
                mObj.DoneTextBlock.FontSize = 26 * StaticTools.PercentWidth;
            }

            // At PercentWidth and PercentHeight of 1.0 the window is 651 by 454 units and each
            // mode button is 196 by 109.
            mObj.Width = 651 * StaticTools.PercentWidth;
            mObj.Height = 454 * StaticTools.PercentHeight;

            mObj.closeBtn.Width = 30 * StaticTools.PercentWidth;
            mObj.closeBtn.Height = 30 * StaticTools.PercentHeight;
            mObj.closeBtn.Margin = new System.Windows.Thickness(0, 15 * StaticTools.PercentHeight, 30 * StaticTools.PercentWidth, 0);

            mObj.offBTN.Width = mObj.musicBTN.Width = mObj.movieBTN.Width = mObj.RecordingBTN.Width = mObj.gameBTN.Width = mObj.speechBTN.Width = 196 * StaticTools.PercentWidth;
            mObj.offBTN.Height = mObj.musicBTN.Height = mObj.movieBTN.Height = mObj.RecordingBTN.Height = mObj.gameBTN.Height = mObj.speechBTN.Height = 109 * StaticTools.PercentHeight;

            mObj.OffTextBlock.FontSize = 20 * StaticTools.PercentWidth;
            // Skipped for Italian so the 18-unit sizes survive. Off has no Italian override and
            // always gets 20.
            if (!App.strCurLanguage.Contains("it-IT"))
            {
                mObj.MusicTextBlock.FontSize = mObj.MovieTextBlock.FontSize = mObj.RecordingTextBlock.FontSize = mObj.GamingTextBlock.FontSize = mObj.SpeechTextBlock.FontSize = 20 * StaticTools.PercentWidth;
            }

            mObj.OffTextBlock.Margin = mObj.MusicTextBlock.Margin = mObj.MovieTextBlock.Margin = mObj.RecordingTextBlock.Margin = mObj.GamingTextBlock.Margin = mObj.SpeechTextBlock.Margin = new System.Windows.Thickness(80 * StaticTools.PercentWidth, -10 * StaticTools.PercentHeight, 10 * StaticTools.PercentWidth, 0);

            mObj.DoneBtn.Width = 110 * StaticTools.PercentWidth;
            mObj.DoneBtn.Height = 40 * StaticTools.PercentHeight;

            // European Portuguese keeps 26 for the Done label. Every other language gets 20.
            if (!App.strCurLanguage.Contains("pt-PT"))
            {
                mObj.DoneTextBlock.FontSize = 20 * StaticTools.PercentWidth;
            }

            mObj.DoneBtn.Margin = new System.Windows.Thickness(0, 0, 30 * StaticTools.PercentWidth, 0);

            mObj.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            mObj.Left = (System.Windows.SystemParameters.PrimaryScreenWidth - mObj.Width) / 2;
            // Same centring and top clamp as the VivoBook layout, for example (1080 - 454) / 2 =
            // 313 at PercentHeight 1.0.
            mObj.Top = (System.Windows.SystemParameters.PrimaryScreenHeight - mObj.Height) / 2;

            if (mObj.Top < 0)
            {
                mObj.Top = 0;
            }

            mObj.UpdateLayout();
        }
    }
}
