/*
 * A tile that shows the current sound mode from BriveriaMaxxAudioManager and opens a
 * MaxxAudioWindows2 dialog when clicked or touched. Whenever the root window becomes visible, the
 * manager is initialized if needed, a change callback is registered, and a one-shot 500 ms timer
 * is restarted. The timer tick starts a BackgroundWorker that reads the audio state off the UI
 * thread. The worker's completion handler then enables or disables the tile and sets its text.
 * Manager change callbacks restart the timer only while no dialog is open; closing the dialog
 * refreshes the tile synchronously instead. Hiding the root window deinitializes the manager, and
 * closing it cancels the worker and closes the dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.ComponentModel;
using Microsoft.Win32;
using TaichiHome.Controls;
using System.Threading;

namespace TaichiHome.ControlsV2
{
    public partial class TaichiAudioV2 : UserControl
    {
        /// <summary>
        /// Non-null while a dialog exists; Run and the change callback both branch on it.
        /// </summary>
        private MaxxAudioWindows2 MaxxAudioWindows;
        private DispatcherTimer _UpdateValueTimer;
        private BackgroundWorker _background;
        /// <summary>
        /// Kept in a field so that the same delegate instance passed to RegisterChangeEvent stays
        /// reachable for the control's lifetime.
        /// </summary>
        private CalneMex.WAVES_CALLBACK_PRESET_CHANGED cbInstance;
        /// <summary>
        /// True between a successful InitMaxxAudioManager and the DeInit on hide; the worker thread
        /// reads it as well.
        /// </summary>
        private bool maxxaudioInitialized;
        private IMaxxAudioOperation _audioOperation;
        /// <summary>
        /// The element that received the last left-button press; a release counts as a click only
        /// on that same element.
        /// </summary>
        private object _mouseDownObject;

        public TaichiAudioV2(IMaxxAudioOperation obj)
        {
            this.InitializeComponent();
            // The tile starts disabled until a read confirms that audio support is available.
            mainGrid.IsEnabled = false;

            _audioOperation = obj;

            SetUIScale();
            StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.RootWindowsCloseEvent += new MainWindow.RootWindowsCloseHandler(RootWindow_RootWindowsCloseEvent);
            StaticTools.RootWindow.RootWindowInitializedShow += new MainWindow.CallUserControlSourceIsInitialized(RootWindow_InitializedShow);
            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);

            _UpdateValueTimer = new DispatcherTimer();
            _UpdateValueTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            _UpdateValueTimer.Tick += new EventHandler(_UpdateValueTimer_Tick);
            _UpdateValueTimer.Stop();

            _background = new BackgroundWorker();
            _background.WorkerReportsProgress = true;
            _background.WorkerSupportsCancellation = true;
            _background.DoWork += new DoWorkEventHandler(background_DoWork);
            _background.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunWorkerCompleted);

            cbInstance =
          new CalneMex.WAVES_CALLBACK_PRESET_CHANGED(ChangeEventCallback);
        }

        private void ChangeEventCallback(int nOutputMode, int nSoundMode, IntPtr pUserData)
        {
            if (_UpdateValueTimer == null)
                return;


            // While the dialog is open, callbacks are ignored and the dialog's Closed handler
            // refreshes instead; restarting the timer merges a burst of callbacks into one read
            // 500 ms after the last one.
            if (MaxxAudioWindows == null)
            {
                _UpdateValueTimer.Stop();
                _UpdateValueTimer.Start();
            }
        }


        private void background_DoWork(object sender, DoWorkEventArgs e)
        {
            MaxxAudioBackgroundResult result = new MaxxAudioBackgroundResult();

            bool bAudioOn = false;
            int nSoundMode = 0;
            // Up to three attempts. An uninitialized pass sleeps 1 s; an initialized pass tries a
            // read, and a successful read sets i to 3 to end the loop. If the manager never
            // initializes, about 3 s pass and the result stays unsupported. If it is initialized
            // but every read fails, the result is supported with an empty text.
            for (int i = 0; i < 3; i++)
            {
                if (maxxaudioInitialized)
                {
                    result.bIsSupportMaxxAudio = true;

                    if (TaichiHome.Controls.BriveriaMaxxAudioManager.GetMaxxAudioValue(ref bAudioOn, ref nSoundMode))
                    {
                        result.bIsAudioOn = bAudioOn;
                        result.nSoundMode = nSoundMode;
                        result.strAudioType = GetSoundModeString(bAudioOn, nSoundMode);
                        i = 3;
                    }
                }
                else
                {
                    // Sleeps on the worker thread, so the UI is not blocked while waiting for
                    // initialization.
                    System.Threading.Thread.Sleep(1000);
                }
            }

            e.Result = result;
        }

        private void background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On error or cancellation, the tile is left exactly as it was.
            if (e.Error != null || e.Cancelled)
                return;

            MaxxAudioBackgroundResult result = new MaxxAudioBackgroundResult();
            result = e.Result as MaxxAudioBackgroundResult;
            // Raised on the UI thread because RunWorkerAsync is called from the DispatcherTimer
            // tick, so controls can be touched directly here.
            if (result.bIsSupportMaxxAudio)
            {
                audioWizardImage.Opacity = App.EnabledOpacity;
                AudioTypeTBK.Opacity = App.EnabledOpacity;
                mainGrid.IsEnabled = true;
                AudioTypeTBK.Text = result.strAudioType;
            }
            else
            {
                audioWizardImage.Opacity = App.DisabledOpacity;
                AudioTypeTBK.Opacity = App.DisabledOpacity;
                mainGrid.IsEnabled = false;
                AudioTypeTBK.Text = "";
            }
        }

        private void SetUIScale()
        {
            AudioTypeTBK.FontSize = 30 * StaticTools.PercentFont;
            ItemTitle.FontSize = 38 * StaticTools.PercentFont;
        }

        private void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        private void _UpdateValueTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer1 = sender as DispatcherTimer;
            timer1.Stop();

            if (_background == null)
                return;

            // A tick that arrives while a read is still running is dropped and not retried.
            if (!_background.IsBusy)
            {
                _background.RunWorkerAsync();
            }
        }

        /// <summary>
        /// A synchronous read on the UI thread, used after the dialog closes.
        /// </summary>
        public void InitAndUpdateMaxxAudioValue()
        {
            bool bAudioOn = false;
            int nSoundMode = 0;

            if (!maxxaudioInitialized)
            {
                audioWizardImage.Opacity = App.DisabledOpacity;
                AudioTypeTBK.Opacity = App.DisabledOpacity;
                mainGrid.IsEnabled = false;
                AudioTypeTBK.Text = "";
                // When not initialized, the tile is disabled and cleared without calling into the
                // manager.
                return;
            }

            audioWizardImage.Opacity = App.EnabledOpacity;
            AudioTypeTBK.Opacity = App.EnabledOpacity;
            this.AudioTypeTBK.IsEnabled = true;
            mainGrid.IsEnabled = true;

            if (TaichiHome.Controls.BriveriaMaxxAudioManager.GetMaxxAudioValue(ref bAudioOn, ref nSoundMode))
            {
                UpdateSoundModeString(bAudioOn, nSoundMode);
            }
            else
            {
                // A failed read blanks the text but leaves the tile enabled.
                AudioTypeTBK.Text = "";
            }
        }

        private void RootWindow_InitializedShow()
        {
            // The visibility handler reads RootWindow.IsVisible directly rather than e, so it can
            // be reused here with empty arguments.
            RootWindow_IsVisibleChanged(null, new DependencyPropertyChangedEventArgs());
        }

        private bool CheckFunctionInstallAndUpdateWindow()
        {
            return true;
        }

        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible == true)
            {
                if (CheckFunctionInstallAndUpdateWindow())
                {
                    // Initialization happens once per visible period, and RegisterChangeEvent is
                    // called whether or not it succeeded; a later hide and show repeats both.
                    if (!maxxaudioInitialized)
                    {
                        maxxaudioInitialized = TaichiHome.Controls.BriveriaMaxxAudioManager.InitMaxxAudioManager();
                        TaichiHome.Controls.BriveriaMaxxAudioManager.RegisterChangeEvent(cbInstance);
                    }
                    if (maxxaudioInitialized)
                    {
                        _UpdateValueTimer.Stop();
                        _UpdateValueTimer.Start();
                    }
                }
            }
            else
            {
                // Clearing the flag before DeInit makes the next show initialize again, and the
                // worker stops treating the manager as ready.
                if (maxxaudioInitialized)
                {
                    maxxaudioInitialized = false;
                    TaichiHome.Controls.BriveriaMaxxAudioManager.DeInitMaxxAudioManager();
                }
            }
        }

        private string GetSoundModeString(bool bAudioOn, int nSoundMode)
        {
            string soundMode = "";
            if (bAudioOn)
            {
                // An audio-on state with an unlisted mode value returns an empty string.
                switch ((EMaxxAudioType)nSoundMode)
                {
                    case EMaxxAudioType.movie:
                        soundMode = App.g_strMaxxAudioMovieMode;
                        break;
                    case EMaxxAudioType.music:
                        soundMode = App.g_strMaxxAudioMusicMode;
                        break;
                    case EMaxxAudioType.gaming:
                        soundMode = App.g_strMaxxAudioGameMode;
                        break;
                    case EMaxxAudioType.speech:
                        soundMode = App.g_strMaxxAudioSpeechMode;
                        break;
                    case EMaxxAudioType.recoding:
                        soundMode = App.g_strMaxxAudioRecordingMode;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                soundMode = App.g_strMaxxAudioOff;
            }

            return soundMode;
        }

        private void UpdateSoundModeString(bool bAudioOn, int nSoundMode)
        {
            if (bAudioOn)
            {
                // Unlike GetSoundModeString, an unlisted mode value here leaves the previous text
                // in place.
                switch ((EMaxxAudioType)nSoundMode)
                {
                    case EMaxxAudioType.movie:
                        AudioTypeTBK.Text = App.g_strMaxxAudioMovieMode;
                        break;
                    case EMaxxAudioType.music:
                        AudioTypeTBK.Text = App.g_strMaxxAudioMusicMode;
                        break;
                    case EMaxxAudioType.gaming:
                        AudioTypeTBK.Text = App.g_strMaxxAudioGameMode;
                        break;
                    case EMaxxAudioType.speech:
                        AudioTypeTBK.Text = App.g_strMaxxAudioSpeechMode;
                        break;
                    case EMaxxAudioType.recoding:
                        AudioTypeTBK.Text = App.g_strMaxxAudioRecordingMode;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                AudioTypeTBK.Text = App.g_strMaxxAudioOff;
            }
        }

        private void RootWindow_RootWindowsCloseEvent()
        {
            if (_background != null && _background.WorkerSupportsCancellation && _background.IsBusy)
            {
                // A busy worker is only asked to cancel; CancelAsync does not wait for it to
                // finish.
                _background.CancelAsync();
            }

            if (MaxxAudioWindows != null)
            {
                // Close raises Closed, so _maxxAudioWindows_Closed also runs here, nulling the
                // field and refreshing the tile.
                MaxxAudioWindows.Close();
                MaxxAudioWindows = null;
            }
        }

        private void MaxxAudio_TouchUp(object sender, System.Windows.Input.TouchEventArgs e)
        {
            if (mainGrid.IsEnabled)
            {
                Run();
            }
        }


        private void MaxxAudio_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _mouseDownObject = sender;
        }

        private void MaxxAudio_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A press on one element followed by a release on another does not run the dialog.
            if (_mouseDownObject == sender)
            {
                if (mainGrid.IsEnabled)
                {
                    Run();
                }
                _mouseDownObject = null;
            }
        }

        private object thisLock = new Object();
        public void Run()
        {
            // ShowDialog does not return until the dialog closes, so the lock is held for the
            // whole modal session.
            lock (thisLock)
            {
                if (_background != null && _background.WorkerSupportsCancellation && _background.IsBusy)
                {
                    _background.CancelAsync();
                }

                if (MaxxAudioWindows == null)
                {
                    MaxxAudioWindows = new MaxxAudioWindows2(_audioOperation);
                    MaxxAudioWindows.Owner = StaticTools.RootWindow;
                    MaxxAudioWindows.ShowInTaskbar = false;
                    MaxxAudioWindows.Closed += new EventHandler(_maxxAudioWindows_Closed);
                    MaxxAudioWindows.ShowDialog();
                }
                else if (MaxxAudioWindows.IsVisible == false)
                {
                    MaxxAudioWindows.Show();
                }
            }
        }
        private void _maxxAudioWindows_Closed(object sender, EventArgs e)
        {
            // Nulling lets the next Run create a new dialog and re-enables callback-driven
            // refreshes; the synchronous read covers changes made while the dialog was open.
            MaxxAudioWindows = null;
            InitAndUpdateMaxxAudioValue();
        }

        private void mainGrid_Click(object sender, RoutedEventArgs e)
        {
            Run();
        }
    }

    /// <summary>
    /// Carries the worker's read back to the completion handler; the defaults mean unsupported, off
    /// and empty text.
    /// </summary>
    public class MaxxAudioBackgroundResult
    {
        public bool bIsSupportMaxxAudio = false;
        public bool bIsAudioOn = false;
        public int nSoundMode = 0;
        public string strAudioType = "";
    }
}
