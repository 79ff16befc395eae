/*
 * Shows the current sound mode on a tile and opens the audio control program when the tile is
 * clicked or touched. When the root window becomes visible, the control checks that the control
 * program exists, initializes the audio manager once, registers a preset-change callback and
 * restarts a 500 ms one-shot timer. Each tick starts a BackgroundWorker that polls the manager,
 * and the completed handler writes the mode text and the enabled state back to the UI.
 * Preset-change callbacks restart the same timer, so a burst of changes produces one refresh.
 * Hiding the window deinitializes the manager and clears the flag, so the next show initializes it
 * again.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using System.ComponentModel;
using System.Threading;
using Microsoft.Win32;
using System.IO;
using CalneMex;

namespace TaichiHome.Controls
{
    /// <summary>
    /// TaichiAudio_NSeries.xaml 的互動邏輯
    /// </summary>
    public partial class TaichiAudio_NSeries : UserControl
    {
        #region "global data member"
        /// <summary>
        /// Default install location; CheckFunctionInstallAndUpdateWindow replaces it with a
        /// registry-derived path when this file is absent, and Run launches whatever value it
        /// holds.
        /// </summary>
        private string _maxxAudioPath = @"C:\Program Files\Realtek\Audio\HDA\MaxxAudioControl64.exe";
        MaxxAudioWindows2 MaxxAudioWindows;

        private System.Windows.Threading.DispatcherTimer _UpdateValueTimer;
        /// <summary>
        /// Holding the callback delegate in a field keeps the registered instance reachable for as
        /// long as the control lives, and every registration reuses this one instance.
        /// </summary>
        WAVES_CALLBACK_PRESET_CHANGED cbInstance;
        BackgroundWorker _background;
        /// <summary>
        /// Set only by the visibility handler: true after a successful InitMaxxAudioManager, false
        /// again when the window hides. The worker reads it to decide between querying and waiting.
        /// </summary>
        bool maxxaudioInitialized = false;

        #endregion

        #region "global method"

        /// <summary>
        /// Subscribes to StaticTools.RootWindow events, so the root window must already exist
        /// before this control is constructed.
        /// </summary>
        public TaichiAudio_NSeries()
        {
            this.InitializeComponent();

            // Starts disabled; only a successful install check or a supported background result
            // enables the tile.
            mainGrid.IsEnabled = false;
            this.SetUIScale();

            StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.RootWindowsCloseEvent += new MainWindow.RootWindowsCloseHandler(RootWindow_RootWindowsCloseEvent);
            StaticTools.RootWindow.RootWindowInitializedShow += new MainWindow.CallUserControlSourceIsInitialized(RootWindow_InitializedShow);
            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);

            _UpdateValueTimer = new System.Windows.Threading.DispatcherTimer();
            _UpdateValueTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            _UpdateValueTimer.Tick += _UpdateValueTimer_Tick;
            _UpdateValueTimer.Stop();

            _background = new BackgroundWorker();
            _background.WorkerReportsProgress = true;
            _background.WorkerSupportsCancellation = true;
            _background.DoWork += new DoWorkEventHandler(background_DoWork);
            _background.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunWorkerCompleted);

            // Created once here and later passed to RegisterChangeEvent from the visibility
            // handler.
            cbInstance = new WAVES_CALLBACK_PRESET_CHANGED(ChangeEventCallback);
        }

        /// <summary>
        /// Makes up to three attempts. While the manager is not initialized, each attempt sleeps 1
        /// s, giving a wait of about 3 s. Once it is initialized, a failed query retries at once
        /// with no sleep.
        /// </summary>
        void background_DoWork(object sender, DoWorkEventArgs e)
        {
            MaxxAudioBackgroundResult result = new MaxxAudioBackgroundResult();

            bool bIsAudioOn = false;
            int nSoundMode = 0;
            for (int i = 0; i < 3; ++i)
            {
                if (maxxaudioInitialized)
                {
                    // Marked supported as soon as the manager is initialized, even if every query
                    // below fails. In that case the mode fields keep the values the new result
                    // object started with.
                    result.bIsSupportMaxxAudio = true;
                    if (BriveriaMaxxAudioManager.GetMaxxAudioValue(ref bIsAudioOn, ref nSoundMode))
                    {
                        result.bIsAudioOn = bIsAudioOn;
                        result.nSoundMode = nSoundMode;
                        result.strAudioType = GetSoundModeString(bIsAudioOn, nSoundMode);
                        // Forces the loop to end after the first successful read.
                        i = 3;
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(1000);
                }

            }

            e.Result = result;
        }

        void background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An error or a cancelled run leaves the tile exactly as it was.
            if (e.Error != null || e.Cancelled)
            {
                return;
            }

            MaxxAudioBackgroundResult result = new MaxxAudioBackgroundResult();

            result = (e.Result as MaxxAudioBackgroundResult);

            // The supported branch enables the tile and shows the mode text. The other branch dims
            // it, disables it and clears the text.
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

        /// <summary>
        /// Restarting the timer rather than refreshing here delays the update until 500 ms after
        /// the last change, so rapid preset switches cause a single background query.
        /// </summary>
        private void ChangeEventCallback(int nOutputMode,
                                 int nSoundMode,
                                 IntPtr pUserData)
        {
            if (_UpdateValueTimer == null)
                return;

            _UpdateValueTimer.Stop();
            _UpdateValueTimer.Start();
        }

        #region "Set UI size for different resolution"

        /// <summary>
        /// Scales from base sizes. For example, with PercentWidth 1.5 the font becomes 24 × 1.5 =
        /// 36, and the image's left margin becomes 7.5.
        /// </summary>
        private void SetUIScale()
        {
            AudioTypeTBK.FontSize = 24 * StaticTools.PercentWidth;
            audioWizardImage.Margin = new Thickness(5 * StaticTools.PercentWidth, 0, 0, 0);
            ItemTitle.Margin = new Thickness(42.85 * StaticTools.PercentWidth, 0, 0, 42.85 * StaticTools.PercentHeight);
        }

        #endregion

        #region Method to Check Function is Installed
        /// <summary>
        /// Returns true when the control program is found and sets the tile's enabled look to
        /// match. The visibility handler uses the result to decide whether to touch the audio
        /// manager at all.
        /// </summary>
        private bool CheckFunctionInstallAndUpdateWindow()
        {
            const string MAXXAUDIOCONTROL = @"\MaxxAudioControl64.exe";
            bool result = false;
            result = File.Exists(_maxxAudioPath);

            if (!result)
            {
                string strPath = null;
                // Find the installed Path from registry.
                //        HKEY_LOCAL_MACHINE\SOFTWARE\Realtek\Audio\GUI_INFORMATION
                //        CplDirectory:REG_SZ: C:\Program Files\Realtek\Audio\HDA\
                string registryPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Realtek\Audio\GUI_INFORMATION";
                try
                {
                    // Registry.GetValue returns null when the key is missing and the empty default
                    // when the value is missing. Both cases fail the IsNullOrEmpty test below.
                    strPath = (string)Registry.GetValue(registryPath, "CplDirectory", "");
                }
                catch
                {
                }
                if (!string.IsNullOrEmpty(strPath) && File.Exists(strPath + MAXXAUDIOCONTROL))
                {
                    // Keeping the found path means later checks pass on the first File.Exists, and
                    // Run launches this path.
                    _maxxAudioPath = strPath + MAXXAUDIOCONTROL;
                    result = true;
                }
            }


            if (result)
            {
                audioWizardImage.Opacity = App.EnabledOpacity;
                AudioTypeTBK.Opacity = App.EnabledOpacity;
                mainGrid.IsEnabled = true;

            }
            else
            {
                audioWizardImage.Opacity = App.DisabledOpacity;
                AudioTypeTBK.Opacity = App.DisabledOpacity;
                mainGrid.IsEnabled = false;
                AudioTypeTBK.Text = "";
            }
            return result;
        }
        #endregion


        void RootWindow_ResolutionChangeEvent()
        {
            this.SetUIScale();
        }

        /// <summary>
        /// Stopping the timer makes each start fire once. If a worker is still running, the tick is
        /// dropped rather than queued.
        /// </summary>
        private void _UpdateValueTimer_Tick(object sender, EventArgs e)
        {
            System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
            timer.Stop();

            if (_background != null)
            {
                if (!_background.IsBusy)
                {
                    _background.RunWorkerAsync();
                }
            }
        }




        /// <summary>
        /// Reuses the visibility logic. That handler reads only RootWindow.IsVisible and ignores
        /// its sender and arguments.
        /// </summary>
        void RootWindow_InitializedShow()
        {
            RootWindow_IsVisibleChanged(null, new DependencyPropertyChangedEventArgs());
        }

        void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible)
            {
                // Manager initialization and polling happen only when the control program is
                // installed.
                if (CheckFunctionInstallAndUpdateWindow())
                {
                    if (!maxxaudioInitialized)
                    {
                        // Initialization and callback registration run once per visible period.
                        // The callback is registered right after the init call, whatever init
                        // returned.
                        maxxaudioInitialized = BriveriaMaxxAudioManager.InitMaxxAudioManager();
                        BriveriaMaxxAudioManager.RegisterChangeEvent(cbInstance);

                    }
                    // The refresh timer starts only with an initialized manager. Without one, the
                    // tile keeps the enabled state from the install check, and its text does not
                    // change.
                    if (maxxaudioInitialized)
                    {
                        _UpdateValueTimer.Stop();
                        _UpdateValueTimer.Start();
                    }
                }
            }
            else
            {
                // Deinitializes on hide so the next visibility change starts from a fresh init and
                // registration.
                if (maxxaudioInitialized)
                {
                    maxxaudioInitialized = false;
                    BriveriaMaxxAudioManager.DeInitMaxxAudioManager();
                }
            }
        }

        /// <summary>
        /// Maps a mode to one of App's display strings. When audio is off, the mode is ignored and
        /// the off string is used. A mode that matches no case while audio is on yields "".
        /// </summary>
        private string GetSoundModeString(bool bAudioOn, int nSoundMode)
        {
            string res = "";
            if (bAudioOn)
            {
                switch (nSoundMode)
                {
                    case (int)(EMaxxAudioType.movie):
                        res = App.g_strMaxxAudioMovieMode;
                        break;
                    case (int)(EMaxxAudioType.music):
                        res = App.g_strMaxxAudioMusicMode;
                        break;
                    case (int)(EMaxxAudioType.gaming):
                        res = App.g_strMaxxAudioGameMode;
                        break;
                    case (int)(EMaxxAudioType.speech):
                        res = App.g_strMaxxAudioSpeechMode;
                        break;
                    case (int)(EMaxxAudioType.recoding):
                        res = App.g_strMaxxAudioRecordingMode;
                        break;
                }
            }
            else
            {
                res = App.g_strMaxxAudioOff;
            }

            return res;
        }

        /// <summary>
        /// Uses the same mapping as GetSoundModeString but writes straight to the text block. A
        /// mode that matches no case leaves the current text unchanged.
        /// </summary>
        private void UpdateSoundModeString(bool bAudioOn, int nSoundMode)
        {
            if (bAudioOn)
            {
                switch (nSoundMode)
                {
                    case (int)(EMaxxAudioType.movie):
                        AudioTypeTBK.Text = App.g_strMaxxAudioMovieMode;
                        break;
                    case (int)(EMaxxAudioType.music):
                        AudioTypeTBK.Text = App.g_strMaxxAudioMusicMode;
                        break;
                    case (int)(EMaxxAudioType.gaming):
                        AudioTypeTBK.Text = App.g_strMaxxAudioGameMode;
                        break;
                    case (int)(EMaxxAudioType.speech):
                        AudioTypeTBK.Text = App.g_strMaxxAudioSpeechMode;
                        break;
                    case (int)(EMaxxAudioType.recoding):
                        AudioTypeTBK.Text = App.g_strMaxxAudioRecordingMode;
                        break;
                }
            }
            else
            {
                AudioTypeTBK.Text = App.g_strMaxxAudioOff;
            }

        }


        void RootWindow_RootWindowsCloseEvent()
        {
            // Only requests cancellation. The completed handler then returns early if the run
            // reports itself cancelled.
            if ((_background != null) && _background.WorkerSupportsCancellation)
            {
                // Cancel the asynchronous operation.
                if (_background.IsBusy)
                {
                    _background.CancelAsync();
                }
            }

            if (MaxxAudioWindows != null)
            {
                MaxxAudioWindows.Close();
                MaxxAudioWindows = null;
            }
        }
        #region Method to Touch and Mouse event
        private void MaxxAudio_TouchUp(object sender, TouchEventArgs e)
        {
            if (mainGrid.IsEnabled)
            {
                Run();
            }
        }

        /// <summary>
        /// Remembers which element took the mouse press, so that a click counts only when press and
        /// release happen on the same element.
        /// </summary>
        object _mouseDownObject = null;

        private void MaxxAudio_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _mouseDownObject = sender;

        }

        private void MaxxAudio_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_mouseDownObject == sender)
            {
                // Invoke selected items' function.
                if (mainGrid.IsEnabled)
                {
                    Run();
                }
                // Cleared after a matched release, so a later release without a new press does not
                // launch again.
                _mouseDownObject = null;
            }

        }

        #endregion
        #endregion

        /// <summary>
        /// Launches the control program if its file still exists; otherwise it only closes the root
        /// window. Exceptions from the launch are swallowed, so a failure never reaches the click
        /// or touch handler.
        /// </summary>
        public void Run()
        {
            try
            {
                if (System.IO.File.Exists(_maxxAudioPath))
                {
                    StaticTools.RunProcessWithShow(_maxxAudioPath, true);
                }
                else
                {
                    StaticTools.RootWindow.SetClose();
                }
            }
            catch (Exception)
            {
            }
        }

        private void mainGrid_Click(object sender, RoutedEventArgs e)
        {
            Run();
        }
    }
}
