/*
 * Runs a small window that switches the MaxxAudio sound mode between off and five modes. On load a
 * BackgroundWorker reads the current on flag and mode from BriveriaMaxxAudioManager. It stores
 * them both as live state and as the state at opening, and only then enables the six mode buttons
 * and highlights the active one. Each mode click writes to the service under a mutex and restyles
 * the buttons. Done and Escape keep the changes, while the close button writes the opening state
 * back. Sizing comes from an injected IMaxxAudioOperation, reapplied after each resolution change
 * followed by a delayed reshow.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System;
using System.Threading;
using CalneMex;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for MaxxAudioWindows2.xaml
    /// </summary>
    public partial class MaxxAudioWindows2 : Window
    {
        /// <summary>
        /// Held around each compare-and-write of _on and _currType together with its service call,
        /// so a mode click and the close-button restore run one after the other.
        /// </summary>
        Mutex mut = new Mutex();
        /// <summary>
        /// Live state. A mode click that changes it updates it right after the SetMaxxAudioValue
        /// call.
        /// </summary>
        private bool _on;
        private EMaxxAudioType _currType;
        /// <summary>
        /// State read at opening. Only background_DoWork writes these, and the close button
        /// compares against them to decide whether to write anything back.
        /// </summary>
        private bool _firstOn;
        private EMaxxAudioType _firstType;
        /// <summary>
        /// Created in SourceInitialized, so it stays null until the window handle exists. Every
        /// path that cancels it checks for null first.
        /// </summary>
        private BackgroundWorker _background;

        /// <summary>
        /// One-shot 100 ms timer that reshows the window after a resolution change. Only
        /// RootWindow_ResolutionChangeEvent starts it, and each tick stops it.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer _DelayShowMainWindow;

        /// <summary>
        /// Layout strategy chosen by the caller. It is kept so the same sizes can be applied again
        /// when the resolution changes.
        /// </summary>
        private IMaxxAudioOperation _audioOperation;
        public MaxxAudioWindows2(IMaxxAudioOperation audioOperation)
        {
            InitializeComponent();
            _audioOperation = audioOperation;
            // Applied after InitializeComponent, so the named elements exist, and before the
            // window is shown, so the first layout already uses the scaled values.
            _audioOperation.SetUIScale(this);
            // This subscription closes the window together with the main window. It and the
            // resolution subscription are both removed in MaxxAudioWindows2_Closed.
            StaticTools.RootWindow.Closed += new EventHandler(RootWindow_Closed);
            this.Closed += new EventHandler(MaxxAudioWindows2_Closed);
            this.SourceInitialized += new EventHandler(MaxxAudioWindows2_SourceInitialized);
            //系统分辨率变化时，隐藏该窗口，重新设置比例后，再显示窗口
            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);

            _DelayShowMainWindow = new System.Windows.Threading.DispatcherTimer();
            _DelayShowMainWindow.Interval = new TimeSpan(0, 0, 0, 0, 100);
            _DelayShowMainWindow.Stop();
            _DelayShowMainWindow.Tick += new EventHandler(DelayShowMainWindow_Tick);
        }

        /// <summary>
        /// Removing with new delegate instances works because delegates with the same target and
        /// method compare equal. Without this, the long-lived main window would keep a reference to
        /// this closed window and keep calling into it.
        /// </summary>
        private void MaxxAudioWindows2_Closed(object sender, EventArgs e)
        {
            StaticTools.RootWindow.Closed -= new EventHandler(RootWindow_Closed);
            StaticTools.RootWindow.ResolutionChangeEvent -= new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);
            _DelayShowMainWindow.Stop();
        }

        /// <summary>
        /// Runs on the UI thread 100 ms after a resolution change. It stops the timer first, so one
        /// change shows the window once.
        /// </summary>
        public void DelayShowMainWindow_Tick(object sender, EventArgs e)
        {
            System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
            timer.Stop();

            try
            {
                // Show throws if the window was closed while the timer was pending. Any exception
                // is dropped and the window stays hidden.
                this.Show();
            }
            catch (Exception ex)
            {
            }
        }

        private void RootWindow_ResolutionChangeEvent()
        {
            this.Hide();
            _audioOperation.SetUIScale(this);
            // Showing is left to the timer, 100 ms later, instead of calling Show directly here.
            _DelayShowMainWindow.Start();
        }

        /// <summary>
        /// Window-local sizing. When the current resource URI contains 3840_2160, it halves
        /// PercentWidth and PercentHeight, so a base of 1834 gives the same width as 917 in the
        /// VivoBook layout. Otherwise it divides device-pixel sizes by the DPI scale of the main
        /// window.
        /// </summary>
        private void SetUIScale()
        {
            bool bIs4K = (App.Current as App).CurrentResourceUri.Contains("3840_2160");

            // TransformToDevice carries the DPI scale, M11 horizontally and M22 vertically, for
            // example 1.5 at 144 DPI. Reading it needs the main window to be connected to a
            // presentation source.
            System.Windows.Media.Matrix m = PresentationSource.FromVisual(Application.Current.MainWindow).CompositionTarget.TransformToDevice;

            if (bIs4K)
            {
                // With PercentWidth 1.5 the factor is 0.75, so the window width is 1834 × 0.75 =
                // 1375.5.
                double dPer4KWidth = StaticTools.PercentWidth * 0.5;
                double dPer4KHeiGht = StaticTools.PercentHeight * 0.5;

                if (App.strCurLanguage.Contains("it-IT"))
                {
                    MusicTextBlock.FontSize = 54 * dPer4KWidth;
                    MovieTextBlock.FontSize = 54 * dPer4KWidth;
                    RecordingTextBlock.FontSize = 54 * dPer4KWidth;
                    GamingTextBlock.FontSize = 54 * dPer4KWidth;
                    SpeechTextBlock.FontSize = 54 * dPer4KWidth;
                }
                else if (App.strCurLanguage.Contains("pt-PT"))
                {
                    DoneTextBlock.FontSize = 78 * dPer4KWidth;
                }

                this.Width = 1834 * dPer4KWidth;
                this.Height = 1288 * dPer4KHeiGht;

                closeBtn.Width = 68 * dPer4KWidth;
                closeBtn.Height = 68 * dPer4KHeiGht;
                closeBtn.Margin = new Thickness(0, 45 * dPer4KHeiGht, 90 * dPer4KWidth, 0);

                offBTN.Width = musicBTN.Width = movieBTN.Width = RecordingBTN.Width = gameBTN.Width = speechBTN.Width = 548 * dPer4KWidth;
                offBTN.Height = musicBTN.Height = movieBTN.Height = RecordingBTN.Height = gameBTN.Height = speechBTN.Height = 292 * dPer4KHeiGht;

                OffTextBlock.FontSize = MusicTextBlock.FontSize = MovieTextBlock.FontSize = RecordingTextBlock.FontSize = GamingTextBlock.FontSize = SpeechTextBlock.FontSize = 60 * dPer4KWidth;

                OffTextBlock.Margin = MusicTextBlock.Margin = MovieTextBlock.Margin = RecordingTextBlock.Margin = GamingTextBlock.Margin = SpeechTextBlock.Margin = new Thickness(240 * dPer4KWidth, -30 * dPer4KHeiGht, 30 * dPer4KWidth, 0);

                DoneBtn.Width = 180 * dPer4KWidth;
                DoneBtn.Height = 62 * dPer4KHeiGht;

                DoneTextBlock.FontSize = 48 * dPer4KWidth;

                DoneBtn.Margin = new Thickness(0, 0, 90 * dPer4KWidth, 0);
            }
            else
            {

                if (App.strCurLanguage.Contains("it-IT"))
                {
                    MusicTextBlock.FontSize = 18 / m.M11;
                    MovieTextBlock.FontSize = 18 / m.M11;
                    RecordingTextBlock.FontSize = 18 / m.M11;
                    GamingTextBlock.FontSize = 18 / m.M11;
                    SpeechTextBlock.FontSize = 18 / m.M11;
                }
                else if (App.strCurLanguage.Contains("pt-PT"))
                {
                    DoneTextBlock.FontSize = 26 / m.M11;
                }

                // Dividing converts device pixels into WPF units. At M11 = 1.5, 651 / 1.5 = 434
                // units, which render as 651 physical pixels.
                this.Width = 651 / m.M11;
                this.Height = 454 / m.M22;

                closeBtn.Width = 30 / m.M11;
                closeBtn.Height = 30 / m.M22;
                closeBtn.Margin = new Thickness(0, 15 / m.M22, 30 / m.M11, 0);

                offBTN.Width = musicBTN.Width = movieBTN.Width = RecordingBTN.Width = gameBTN.Width = speechBTN.Width = 196 / m.M11;
                offBTN.Height = musicBTN.Height = movieBTN.Height = RecordingBTN.Height = gameBTN.Height = speechBTN.Height = 109 / m.M22;

                OffTextBlock.FontSize = MusicTextBlock.FontSize = MovieTextBlock.FontSize = RecordingTextBlock.FontSize = GamingTextBlock.FontSize = SpeechTextBlock.FontSize = 20 / m.M11;

                OffTextBlock.Margin = MusicTextBlock.Margin = MovieTextBlock.Margin = RecordingTextBlock.Margin = GamingTextBlock.Margin = SpeechTextBlock.Margin = new Thickness(80 / m.M11, -10 / m.M22, 10 / m.M11, 0);

                DoneBtn.Width = 110 / m.M11;
                DoneBtn.Height = 40 / m.M22;

                DoneTextBlock.FontSize = 20 / m.M11;

                DoneBtn.Margin = new Thickness(0, 0, 30 / m.M11, 0);
            }

            // Same centring on the primary screen and the same clamp of a negative Top to 0 as in
            // the layout classes.
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            this.Left = (System.Windows.SystemParameters.PrimaryScreenWidth - this.Width) / 2;
            this.Top = (System.Windows.SystemParameters.PrimaryScreenHeight - this.Height) / 2;

            if (this.Top < 0)
            {
                this.Top = 0;
            }
            this.UpdateLayout();
        }

        /// <summary>
        /// 执行剩余的 WPF界面初始化工作。 
        /// </summary>
        void MaxxAudioWindows2_SourceInitialized(object sender, EventArgs e)
        {
            
            // The window handle exists only from SourceInitialized on, which is why the extended
            // style is set here rather than in the constructor.
            IntPtr halderWin = new System.Windows.Interop.WindowInteropHelper(this).Handle;

            // Replaces the extended style with the tool-window flag alone, which keeps the window
            // off the taskbar.
            Win32Api.SetWindowLong(halderWin, Win32Api.GWL_EXSTYLE, Win32Api.WS_EX_TOOLWINDOW);
            // The buttons stay disabled until the settings are read, so no click can write a mode
            // before the opening state is recorded.
            DisableAllButton();
            _background = new BackgroundWorker();
            _background.WorkerReportsProgress = true;
            _background.WorkerSupportsCancellation = true;
            _background.DoWork += new DoWorkEventHandler(background_DoWork);
            _background.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunWorkerCompleted);
            // Reading runs off the UI thread because each failed attempt sleeps for a second.
            _background.RunWorkerAsync();
        }
        /// <summary>
        /// 禁用所有按钮
        /// </summary>
        private void DisableAllButton()
        {
            offBTN.IsEnabled = false;
            musicBTN.IsEnabled = false;
            movieBTN.IsEnabled = false;
            RecordingBTN.IsEnabled = false;
            gameBTN.IsEnabled = false;
            speechBTN.IsEnabled = false;
        }
        /// <summary>
        /// 启用所有按钮
        /// </summary>
        private void EnableAllButton()
        {
            offBTN.IsEnabled = true;
            musicBTN.IsEnabled = true;
            movieBTN.IsEnabled = true;
            RecordingBTN.IsEnabled = true;
            gameBTN.IsEnabled = true;
            speechBTN.IsEnabled = true;
        }
        /// <summary>
        /// Runs on a worker thread and makes at most two GetMaxxAudioValue calls, sleeping 1000 ms
        /// after each failure, so a service that never answers costs about two seconds. On success
        /// the live and opening fields get the same values. If both attempts fail they keep their
        /// defaults: false and the zero enum value.
        /// </summary>
        void background_DoWork(object sender, DoWorkEventArgs e)
        {
            bool on = false;
            int type = 0;
            //尝试两次连接服务
            for (int i = 0; i < 2; i++)
            {
                if (BriveriaMaxxAudioManager.GetMaxxAudioValue(ref on, ref type))
                {
                    _currType = (EMaxxAudioType)type;
                    _firstType = (EMaxxAudioType)type;
                    _on = on;
                    _firstOn = on;

                    return;
                }
                Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// Runs after DoWork on the thread that started the worker, here the UI thread, so it may
        /// touch the buttons. If both reads failed, DoWork still returns normally, so the buttons
        /// are enabled and SetBackgroundImage(false, 0) highlights Off.
        /// </summary>
        void background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in DoWork leaves all six mode buttons disabled.
            if (e.Error != null || e.Cancelled)
            {
                return;
            }
            EnableAllButton();
            SetBackgroundImage(_on, (int)_currType);
        }
        /// <summary>
        /// Closes this window along with the main window, first requesting cancellation of a read
        /// that is still running.
        /// </summary>
        private void RootWindow_Closed(object sender, EventArgs e)
        {
            if (_background != null && _background.WorkerSupportsCancellation && _background.IsBusy)
            {
                _background.CancelAsync();
            }
            _DelayShowMainWindow.Stop();

            this.Close();
        }
        private void closeBtn_Click_1(object sender, RoutedEventArgs e)
        {
            // Taken before comparing, so no mode click can change _on or _currType between the
            // comparison and the restoring write.
            mut.WaitOne();
            if (_background != null && _background.WorkerSupportsCancellation && _background.IsBusy)
            {
                _background.CancelAsync();
            }
            //将服务恢复为窗体打开时的设置
            if (!(_firstOn == _on && _currType == _firstType))
            {
                // If the window opened with audio on, the opening mode is restored. If it opened
                // off, audio is turned off again but the last chosen mode is kept: opening at
                // (false, 1) and then clicking the mode with value 2 leads to the call (false, 2).
                if (_firstOn)
                    BriveriaMaxxAudioManager.SetMaxxAudioValue(_firstOn, (int)_firstType);
                else
                    BriveriaMaxxAudioManager.SetMaxxAudioValue(_firstOn, (int)_currType);
            }

            mut.ReleaseMutex();

            _DelayShowMainWindow.Stop();

            this.Close();
        }
        /// <summary>
        /// Keeps whatever the clicks already wrote. Unlike the close button, it never calls the
        /// service.
        /// </summary>
        private void DoneBtn_Click_1(object sender, RoutedEventArgs e)
        {
            if (_background != null && _background.WorkerSupportsCancellation && _background.IsBusy)
            {
                _background.CancelAsync();
            }

            _DelayShowMainWindow.Stop();

            this.Close();
        }
        /// <summary>
        /// Turns audio off but keeps the current mode number, so a later restore or mode click
        /// still has it. When audio is already off it does nothing.
        /// </summary>
        private void offBTN_Click_1(object sender, RoutedEventArgs e)
        {
            mut.WaitOne();
            bool newOn = false;
            int type = (int)_currType;
            if (_on != newOn)
            {
                BriveriaMaxxAudioManager.SetMaxxAudioValue(newOn, type);
                _on = newOn;
                _currType = (EMaxxAudioType)type;
                SetBackgroundImage(newOn, type);
            }
            mut.ReleaseMutex();
        }
        /// <summary>
        /// Every mode handler follows the same pattern: it writes to the service only when the mode
        /// or the on flag differs, then updates the live fields and restyles the buttons. Clicking
        /// the mode that is already active does nothing.
        /// </summary>
        private void musicBTN_Click_1(object sender, RoutedEventArgs e)
        {
            mut.WaitOne();
            bool newOn = true;
            int type = 1;
            // Also true when audio is off with this mode still stored, so clicking that mode turns
            // audio back on.
            if ((int)_currType != type || _on != newOn)
            {
                BriveriaMaxxAudioManager.SetMaxxAudioValue(newOn, type);
                _on = newOn;
                _currType = (EMaxxAudioType)type;
                SetBackgroundImage(newOn, type);
            }
            mut.ReleaseMutex();
        }
        private void movieBTN_Click_1(object sender, RoutedEventArgs e)
        {
            mut.WaitOne();
            bool newOn = true;
            int type = 0;
            if ((int)_currType != type || _on != newOn)
            {
                BriveriaMaxxAudioManager.SetMaxxAudioValue(newOn, type);
                _on = newOn;
                _currType = (EMaxxAudioType)type;
                SetBackgroundImage(newOn, type);
            }
            mut.ReleaseMutex();
        }
        private void RecordingBTN_Click_1(object sender, RoutedEventArgs e)
        {
            mut.WaitOne();
            bool newOn = true;
            int type = 4;
            if ((int)_currType != type || _on != newOn)
            {
                BriveriaMaxxAudioManager.SetMaxxAudioValue(newOn, type);
                _on = newOn;
                _currType = (EMaxxAudioType)type;
                SetBackgroundImage(newOn, type);
            }
            mut.ReleaseMutex();
        }
        private void gameBTN_Click_1(object sender, RoutedEventArgs e)
        {
            mut.WaitOne();
            bool newOn = true;
            int type = 2;
            if ((int)_currType != type || _on != newOn)
            {
                BriveriaMaxxAudioManager.SetMaxxAudioValue(newOn, type);
                _on = newOn;
                _currType = (EMaxxAudioType)type;
                SetBackgroundImage(newOn, type);
            }
            mut.ReleaseMutex();
        }
        private void speechBTN_Click_1(object sender, RoutedEventArgs e)
        {
            mut.WaitOne();
            bool newOn = true;
            int type = 3;
            if ((int)_currType != type || _on != newOn)
            {
                BriveriaMaxxAudioManager.SetMaxxAudioValue(newOn, type);
                _on = newOn;
                _currType = (EMaxxAudioType)type;
                SetBackgroundImage(newOn, type);
            }
            mut.ReleaseMutex();
        }
        /// <summary>
        /// Gives one button its highlighted style by resource key and the other five their plain
        /// styles. SetResourceReference keeps a live link to the resource, so a later change to
        /// those resources restyles the buttons.
        /// </summary>
        public void SetBackgroundImage(bool bAudioIsOn, int nSoundMode)
        {
            // The mode text is cleared on every call and is not set again in this method.
            maxxMode.Text = string.Empty;
            if (bAudioIsOn)
            {
                // With audio on, a value that matches none of the five listed modes hits no case
                // and leaves all button styles as they were.
                switch ((EMaxxAudioType)nSoundMode)
                {
                    case EMaxxAudioType.music:
                        {
                            offBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnOffStyle");
                            musicBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnMusicHLStyle");
                            movieBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnMovieStyle");
                            RecordingBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnRecordingStyle");
                            gameBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnGamingStyle");
                            speechBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnSpeechStyle");
                            break;
                        }
                    case EMaxxAudioType.movie:
                        {
                            offBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnOffStyle");
                            musicBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnMusicStyle");
                            movieBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnMovieHLStyle");
                            RecordingBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnRecordingStyle");
                            gameBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnGamingStyle");
                            speechBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnSpeechStyle");
                            break;
                        }
                    case EMaxxAudioType.recoding:
                        {
                            offBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnOffStyle");
                            musicBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnMusicStyle");
                            movieBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnMovieStyle");
                            RecordingBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnRecordingHLStyle");
                            gameBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnGamingStyle");
                            speechBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnSpeechStyle");
                            break;
                        }
                    case EMaxxAudioType.gaming:
                        {
                            offBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnOffStyle");
                            musicBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnMusicStyle");
                            movieBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnMovieStyle");
                            RecordingBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnRecordingStyle");
                            gameBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnGamingHLStyle");
                            speechBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnSpeechStyle");
                            break;
                        }
                    case EMaxxAudioType.speech:
                        {
                            offBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnOffStyle");
                            musicBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnMusicStyle");
                            movieBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnMovieStyle");
                            RecordingBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnRecordingStyle");
                            gameBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnGamingStyle");
                            speechBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnSpeechHLStyle");
                            break;
                        }
                }
            }
            else
            {
                // With audio off, Off is highlighted whatever nSoundMode holds.
                offBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnOffHLStyle");
                musicBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnMusicStyle");
                movieBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnMovieStyle");
                RecordingBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnRecordingStyle");
                gameBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnGamingStyle");
                speechBTN.SetResourceReference(Button.StyleProperty, "MaxxBtnSpeechStyle");
            }
        }

        private void Window_KeyUp_1(object sender, KeyEventArgs e)
        {
            // Escape closes the window like Done: modes already written stay, with no restore.
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
    }
}
