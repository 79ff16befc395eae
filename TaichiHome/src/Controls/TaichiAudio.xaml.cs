/*
 * A home-page tile shows the current audio effects mode and opens a settings window when it is
 * clicked. When the root window is shown, it checks two registry keys, initializes the shared
 * static audio manager once, and registers a preset-change callback. Value refreshes are debounced
 * by a one-shot 500 ms timer, which starts a BackgroundWorker that reads the values off the UI
 * thread and applies them in its completion handler. Hiding the root window deinitializes the
 * manager under managerLock, which keeps the teardown from overlapping a worker read. Closing the
 * settings window rereads the values on the UI thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CalneMex;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Windows.Input;
using System.ComponentModel;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Carries one worker run's outcome to the UI thread; the defaults (false, false, 0, empty
    /// text) mean no support was detected.
    /// </summary>
    public class MaxxAudioBackgroundResult
    {
        public bool bIsSupportMaxxAudio;
        public bool bIsAudioOn;
        public Int32 nSoundMode;
        public string strAudioType = "";
    }

    /// <summary>
    /// Interaction logic for TaichiAudio.xaml
    /// </summary>
    public partial class TaichiAudio : UserControl
    {
        #region Variables

        private MaxxAudioWindows2 MaxxAudioWindows;
        private DispatcherTimer _UpdateValueTimer;
        /// <summary>
        /// Held by Run while it opens or reshows the settings window.
        /// </summary>
        private object thisLock = new Object();
        /// <summary>
        /// Serializes the worker's value read with the teardown in the hide handler, so deinit
        /// cannot run in the middle of a read.
        /// </summary>
        private object managerLock = new Object();

        private BackgroundWorker _background;
        private static string[] AudioRegistryList = { "Realtek", String.Empty };

        /// <summary>
        /// The callback delegate is kept in a field so that the same instance stays referenced for
        /// as long as the control lives.
        /// </summary>
        WAVES_CALLBACK_PRESET_CHANGED cbInstance;

        // Audio manager initialize flag        
        private bool maxxaudioInitialized = false;

        private IMaxxAudioOperation _audioOperation = null;

        #endregion
        #region Public Function

        public TaichiAudio(IMaxxAudioOperation obj)
        {
            InitializeComponent();
            // The tile stays disabled until the registry check or a successful read enables it.
            mainGrid.IsEnabled = false;

            _audioOperation = obj;

            SetUIScale();
            StaticTools.RootWindow.IsVisibleChanged += RootWindow_IsVisibleChanged;
            StaticTools.RootWindow.RootWindowsCloseEvent += RootWindow_RootWindowsCloseEvent;
            StaticTools.RootWindow.RootWindowInitializedShow += RootWindow_InitializedShow;
            StaticTools.RootWindow.ResolutionChangeEvent += RootWindow_ResolutionChangeEvent;

            _UpdateValueTimer = new DispatcherTimer();
            // 500 ms is the debounce window: each restart pushes the refresh back, so a burst of
            // changes leads to a single read.
            _UpdateValueTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            _UpdateValueTimer.Tick += new EventHandler(_UpdateValueTimer_Tick);
            _UpdateValueTimer.Stop();

            _background = new BackgroundWorker();
            _background.WorkerReportsProgress = true;
            _background.WorkerSupportsCancellation = true;
            _background.DoWork += new DoWorkEventHandler(background_DoWork);
            _background.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunWorkerCompleted);

            cbInstance = new WAVES_CALLBACK_PRESET_CHANGED(ChangeEventCallback);            
        }

        /// <summary>
        /// Makes up to three tries. If the manager is not yet initialized, the worker sleeps one
        /// second and tries again. If the manager never comes up, the run takes about three seconds
        /// and returns a result with no support, which disables the tile.
        /// </summary>
        private void background_DoWork(object sender, DoWorkEventArgs e)
        {
            MaxxAudioBackgroundResult res = new MaxxAudioBackgroundResult();

            bool bIsAudioOn = false;
            Int32 nSoundMode = 0;

            for (int i = 0; i < 3; i++)
            {
                // Cancellation is checked at the start of each try, so a cancel takes effect after
                // at most one sleep or one read.
                if (((BackgroundWorker)sender).CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                if (maxxaudioInitialized)
                {
                    lock (managerLock)
                    {
                        // Checked again inside the lock, because the hide handler may have
                        // deinitialized between the outer check and taking the lock; continue
                        // moves on to the next try without sleeping.
                        if (!maxxaudioInitialized)
                            continue;

                        // Support is marked as soon as the manager is initialized, even if the
                        // read below fails, in which case the text stays empty and the loop tries
                        // again at once.
                        res.bIsSupportMaxxAudio = true;

                        if (BriveriaMaxxAudioManager.GetMaxxAudioValue(ref bIsAudioOn, ref nSoundMode))
                        {
                            res.bIsAudioOn = bIsAudioOn;
                            res.nSoundMode = nSoundMode;
                            res.strAudioType = GetSoundModeString(bIsAudioOn, nSoundMode);
                            // Setting i to 3 ends the loop after a successful read.
                            i = 3;
                        }
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(1000);
                }
            }
            
            e.Result = res;            
        }

        /// <summary>
        /// Runs on the thread that started the worker, so it can touch the UI; an error or
        /// cancellation leaves the tile as it was.
        /// </summary>
        private void background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // First, handle the case where an exception was thrown.
            if (e.Error != null)
            {
                return;
            }
            else if (e.Cancelled || _background.CancellationPending)
            {
                // Next, handle the case where the user cancelled the operation.                
                return;
            }

            MaxxAudioBackgroundResult res = new MaxxAudioBackgroundResult();
            res = e.Result as MaxxAudioBackgroundResult;

            // A successful read without support data keeps the text empty but still enables the
            // tile.
            if (res.bIsSupportMaxxAudio)
            {
                audioWizardImage.Opacity = App.EnabledOpacity;
                AudioTypeTBK.Opacity = App.EnabledOpacity;
                mainGrid.IsEnabled = true;
                this.AudioTypeTBK.Text = res.strAudioType;

            }
            else
            {
                audioWizardImage.Opacity = App.DisabledOpacity;
                AudioTypeTBK.Opacity = App.DisabledOpacity;
                mainGrid.IsEnabled = false;
                this.AudioTypeTBK.Text = "";
            }

        }

        private void ChangeEventCallback(int nOutputMode, int nSoundMode, IntPtr pUserData)
        {
            if (_UpdateValueTimer == null)
                return;

            // While the settings window is open, change notifications are ignored; its Closed
            // handler refreshes the tile instead. Otherwise the timer is restarted, which
            // debounces the refresh.
            if (MaxxAudioWindows == null)
            {
                _UpdateValueTimer.Stop();
                _UpdateValueTimer.Start();
            }
        }

        private void SetUIScale()
        {
            // All sizes are fixed design values multiplied by the screen scale factors; for
            // example, the font is 24 × PercentWidth.
            AudioTypeTBK.FontSize = 24.0 * StaticTools.PercentWidth;
            audioWizardImage.Margin = new Thickness(5.0 * StaticTools.PercentWidth,
                                                             0.0,
                                                             0.0,
                                                             0.0);

            ItemTitle.Margin = new Thickness(
                                             42.85 * StaticTools.PercentWidth,
                                             0.0,
                                             0.0,
                                             42.85 * StaticTools.PercentHeight);
        }

        private void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        private void _UpdateValueTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // The timer fires once per start, since it stops itself before doing anything else.
            timer.Stop();

            if (_background == null)
                return;

            // If a refresh is already running, this tick is dropped and no new run is queued.
            if (!_background.IsBusy)
                _background.RunWorkerAsync();                        
        }

        /// <summary>
        /// A synchronous counterpart of the worker refresh, run on the UI thread after the settings
        /// window closes; it does not take managerLock.
        /// </summary>
        public void InitAndUpdateMaxxAudioValue()
        {
            bool bIsAudioOn = false;
            Int32 nSoundMode = 0;

            if (!maxxaudioInitialized) // not support maxx audio
            {
                audioWizardImage.Opacity = App.DisabledOpacity;
                AudioTypeTBK.Opacity = App.DisabledOpacity;
                mainGrid.IsEnabled = false;
                this.AudioTypeTBK.Text = "";

                return;
            }

            audioWizardImage.Opacity = App.EnabledOpacity;
            AudioTypeTBK.Opacity = App.EnabledOpacity;
            AudioTypeTBK.IsEnabled = true;
            mainGrid.IsEnabled = true;

            // A failed read enables the tile but clears its text.
            if (BriveriaMaxxAudioManager.GetMaxxAudioValue(ref bIsAudioOn, ref nSoundMode))
            {
                UpdateSoundModeString(bIsAudioOn, nSoundMode);
            }
            else
            {
                this.AudioTypeTBK.Text = "";
            }
        }

        private void RootWindow_InitializedShow()
        {
            // A null sender works here because the handler reads RootWindow.IsVisible directly and
            // ignores its arguments.
            RootWindow_IsVisibleChanged(null, new DependencyPropertyChangedEventArgs());
        }

        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible)
            {
                // The registry check runs on every show and also sets the tile's enabled look.
                if (CheckFunctionInstallAndUpdateWindow())
                {
                    if (!maxxaudioInitialized)
                    {
                        // The manager is initialized only once per show cycle; the callback is
                        // registered even when init failed, in which case the manager registers
                        // nothing.
                        maxxaudioInitialized = BriveriaMaxxAudioManager.InitMaxxAudioManager();
                        BriveriaMaxxAudioManager.RegisterChangeEvent(cbInstance);
                    }

                    if (maxxaudioInitialized)
                    {
                        // Stopping and then starting the timer schedules one refresh 500 ms from
                        // now.
                        _UpdateValueTimer.Stop();
                        _UpdateValueTimer.Start();
                    }
                }
            }
            else
            {
                // Release MaxxAudio while hidden
                if (maxxaudioInitialized)
                {
                    lock (managerLock)
                    {
                        // The flag is cleared before deinit, and both happen under the lock, so a
                        // worker that takes the lock afterwards skips the read.
                        maxxaudioInitialized = false;
                        BriveriaMaxxAudioManager.DeInitMaxxAudioManager();
                    }
                }
            }
        }

        /// <summary>
        /// Maps an on state and a mode number to a display string on the worker thread. Off gives
        /// the "off" string, and an on state with a mode outside the five listed cases gives an
        /// empty string.
        /// </summary>
        private string GetSoundModeString(bool bAudioOn, Int32 nSoundMode)
        {
            string strSoundMode = "";

            if (bAudioOn)
            {
                switch ((EMaxxAudioType)nSoundMode)
                {
                    case EMaxxAudioType.movie:
                        strSoundMode = App.g_strMaxxAudioMovieMode;
                        break;

                    case EMaxxAudioType.music:
                        strSoundMode = App.g_strMaxxAudioMusicMode;
                        break;

                    case EMaxxAudioType.gaming:
                        strSoundMode = App.g_strMaxxAudioGameMode;
                        break;

                    case EMaxxAudioType.speech:
                        strSoundMode = App.g_strMaxxAudioSpeechMode;
                        break;

                    case EMaxxAudioType.recoding:
                        strSoundMode = App.g_strMaxxAudioRecordingMode;
                        break;
                }
            }
            else
            {
                strSoundMode = App.g_strMaxxAudioOff;
            }

             return strSoundMode;
        }

        /// <summary>
        /// Uses the same mapping as GetSoundModeString but writes to the text block; an unlisted
        /// mode with audio on leaves the current text unchanged.
        /// </summary>
        private void UpdateSoundModeString(bool bAudioOn, Int32 nSoundMode)
        {
            if (bAudioOn)
            {
                switch ((EMaxxAudioType)nSoundMode)
                {
                    case EMaxxAudioType.movie:
                        this.AudioTypeTBK.Text = App.g_strMaxxAudioMovieMode;
                        break;

                    case EMaxxAudioType.music:
                        this.AudioTypeTBK.Text = App.g_strMaxxAudioMusicMode;
                        break;

                    case EMaxxAudioType.gaming:
                        this.AudioTypeTBK.Text = App.g_strMaxxAudioGameMode;
                        break;

                    case EMaxxAudioType.speech:
                        this.AudioTypeTBK.Text = App.g_strMaxxAudioSpeechMode;
                        break;

                    case EMaxxAudioType.recoding:
                        this.AudioTypeTBK.Text = App.g_strMaxxAudioRecordingMode;
                        break;
                }
            }
            else
            {
                this.AudioTypeTBK.Text = App.g_strMaxxAudioOff;
            }
        }

        private void RootWindow_RootWindowsCloseEvent()
        {
            // Cancellation is only requested. The worker checks CancellationPending before each
            // try, and the completion handler drops the result while a cancellation is pending.
            if (_background != null && _background.WorkerSupportsCancellation && _background.IsBusy)
            {
                _background.CancelAsync();
            }

            // The settings window is closed with the root window, and the reference is cleared so
            // that no later call reuses it.
            if (MaxxAudioWindows != null)
            {
                MaxxAudioWindows.Close();
                MaxxAudioWindows = null;
            }
        }

        /// <summary>
        /// Event Response
        /// </summary>
        private void MaxxAudio_TouchUp(object sender, TouchEventArgs e)
        {
            if (mainGrid.IsEnabled)
            {
                Run();
            }
        }

        /// <summary>
        /// Records which element got the mouse press, so that a release counts as a click only on
        /// that same element.
        /// </summary>
        private object _mouseDownObject;

        private void MaxxAudio_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _mouseDownObject = sender;
        }

        private void MaxxAudio_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_mouseDownObject == sender)
            {
                if (mainGrid.IsEnabled)
                {
                    Run();
                }
                _mouseDownObject = null;
            }
        }
        /// <summary>
        /// C# locks can be re-entered by the same thread, so a second call while ShowDialog is
        /// pumping messages gets through the lock and reaches the reshow branch.
        /// </summary>
        public void Run()
        {
            lock (thisLock)
            {
                try
                {                 
                    // A pending background refresh is cancelled, so it does not overwrite the tile
                    // while the window is open.
                    if (_background != null && _background.WorkerSupportsCancellation && _background.IsBusy)
                    {
                        _background.CancelAsync();
                    }

                    if (MaxxAudioWindows == null)
                    {
                        MaxxAudioWindows = new MaxxAudioWindows2(_audioOperation);

                        MaxxAudioWindows.Owner = StaticTools.RootWindow;                        
                        MaxxAudioWindows.ShowInTaskbar = false;
                        MaxxAudioWindows.Closed += new System.EventHandler(_maxxAudioWindows_Closed);
                        
                        // ShowDialog blocks until the window closes; after that the Closed handler
                        // clears the reference and refreshes the tile.
                        MaxxAudioWindows.ShowDialog();
                    }
                    else
                    {
                        if (!MaxxAudioWindows.IsVisible)
                        {
                            MaxxAudioWindows.Show();
                        }
                    }
                }
                finally { }
            }
        }

        void _maxxAudioWindows_Closed(object sender, EventArgs e)
        {
           // Clearing the reference first lets change notifications restart the refresh timer
           // again.
           MaxxAudioWindows = null;
           InitAndUpdateMaxxAudioValue();
        }


        private void mainGrid_Click(object sender, RoutedEventArgs e)
        {
            Run();
        }
        /// <summary>
        /// Looks up two HKLM keys, read-only, with the second checked only when the first is
        /// missing. Finding either key enables the tile and returns true. Finding neither disables
        /// the tile, clears its text and returns false.
        /// </summary>
        private bool CheckFunctionInstallAndUpdateWindow()
        {
            bool _audioOn = false;

            //Open Realtek Key
            RegistryKey softkey = Registry.LocalMachine;
            RegistryKey swkey = softkey.OpenSubKey(@"SOFTWARE\Realtek\Audio", false);

            if (swkey != null)
            {
                _audioOn = true;

                // Each opened key is closed as soon as its existence is known; only its presence
                // matters.
                swkey.Close();
            }

            if (!_audioOn)
            {
                swkey = softkey.OpenSubKey(@"SOFTWARE\Waves Audio\MaxxAudio\General", false);

                if (swkey != null)
                {
                    _audioOn = true;
                    swkey.Close();
                }
            }

            if (_audioOn)
            {
                audioWizardImage.Opacity = App.EnabledOpacity;
                AudioTypeTBK.Opacity = App.EnabledOpacity;
                mainGrid.IsEnabled = true;

                return true;
            }
            else
            {
                audioWizardImage.Opacity = App.DisabledOpacity;
                AudioTypeTBK.Opacity = App.DisabledOpacity;
                mainGrid.IsEnabled = false;
                this.AudioTypeTBK.Text = "";

                return false;
            }
        }

        #endregion
    }
}
