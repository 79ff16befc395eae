/*
 * Acts as the base display model that the main window drives. It keeps references to the window
 * and its two row controls, and it reacts to display setting changes by waiting briefly,
 * rebuilding the layout through overridable scaling hooks, and then telling the tiles about the
 * new resolution. It also swaps the application's language resource dictionary and copies common
 * strings into static App fields. InitReferences must run before RebuildUILayout, because the
 * rebuild dereferences the second row control. Every virtual hook here is empty, so derived models
 * supply the real scaling and language behaviour.
 */
using System;
using System.Globalization;
using System.Windows;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Windows.Controls;

using TaichiHome.Controls;
namespace TaichiHome.Models
{
    public class BasicModel : IModels 
    {
        protected App _app;
        protected MainWindow _rootWindow;
        protected SecondRowControl _secondRowControl;
        protected FirstRowControl _firstRowControl;
        /// <summary>
        /// Used as a debounce timer. Each display change restarts it, and the layout is rebuilt
        /// only once the timer finally ticks.
        /// </summary>
        protected DispatcherTimer _ResolutionChangingTimer;
        protected bool _needToDoSpecificMarginWhenPortrait;
        protected int _pageNumber;
        protected string _windowNameOfMainWindow;
        protected string _windowNameOfStarter;
        protected string _exeNameOfStarter;

        /// <summary>
        /// The app argument is stored through the app property, which LoadLanguage later uses for
        /// resource lookups and dictionary swaps.
        /// </summary>
        public BasicModel(App app)
        {
            this.app = app;
            // The parameterless DispatcherTimer binds to the dispatcher of the thread that builds
            // this model, so Tick runs on that UI thread, where touching controls is allowed.
            _ResolutionChangingTimer = new DispatcherTimer();
            // The TimeSpan arguments are days, hours, minutes, seconds and milliseconds, so the
            // interval is 500 ms.
            _ResolutionChangingTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            _ResolutionChangingTimer.Tick += new EventHandler(DoResolutionChanging_Tick);
            _ResolutionChangingTimer.Stop();

        }

        #region Properties
        public App app
        {
            set { _app = value; }
            get { return _app; }
        }

        public MainWindow rootWindow
        {
            set { _rootWindow = value; }
            get { return _rootWindow; }
        }
        public SecondRowControl secondRowControl
        {
            set { _secondRowControl = value; }
            get { return _secondRowControl; }
        }
        public FirstRowControl firstRowControl
        {
            set { _firstRowControl = value; }
            get { return _firstRowControl; }
        }
        
        public bool needToDoSpecificMarginWhenPortrait
        {
            set { _needToDoSpecificMarginWhenPortrait = value; }
            get { return _needToDoSpecificMarginWhenPortrait; }
        }

        public int pageNumber
        {
            set { _pageNumber = value; }
            get { return _pageNumber; }
        }

        public string windowNameOfMainWindow
        {
            set { _windowNameOfMainWindow = value; }
            get { return _windowNameOfMainWindow; }
        }

        public string windowNameOfStarter
        {
            set { _windowNameOfStarter = value; }
            get { return _windowNameOfStarter; }
        }

        public string exeNameOfStarter
        {
            set { _exeNameOfStarter = value; }
            get { return _exeNameOfStarter; }
        }
        #endregion

        /// <summary>
        /// Each call adds one more handler to the static system event. The event keeps this model
        /// reachable for as long as the handler stays attached.
        /// </summary>
        public void SetRotateScheme()
        {

            SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged_Normal;

        }

        private void SystemEvents_DisplaySettingsChanged_Normal(object sender, EventArgs e)
        {
            if (_ResolutionChangingTimer == null)
            {
                return;
            }
            // Stopping and then starting resets the countdown, so a burst of changes collapses
            // into one tick. For example, changes at 0, 200 and 400 ms give a single tick at 900
            // ms.
            _ResolutionChangingTimer.Stop();
            _ResolutionChangingTimer.Start();
        }

        private void DoResolutionChanging_Tick(object sender, EventArgs e)
        {
            DispatcherTimer Timer = sender as DispatcherTimer;
            // A DispatcherTimer repeats until stopped, so stopping here makes the rebuild run once
            // per burst.
            Timer.Stop();

            // 解析度改變時，將 Metro UI 上的 Tile 解析度更改
            try
            {
                // If the rebuild throws, the empty catch swallows it and the tiles are not
                // notified for that change.
                RebuildUILayout();

                // 這行一定要在 RebuildUILayout 之後，這樣 Tile 才會知道現在解析度是多少
                if (rootWindow != null)
                {
                    rootWindow.SendResolutionChangedEventToTiles();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The row controls are read from the window's fields, so the window must already have
        /// built them.
        /// </summary>
        public void InitReferences(MainWindow main)
        {
            rootWindow = main;
            firstRowControl = rootWindow.firstRow;
            secondRowControl = rootWindow.appListRow;

        }

        /// <summary>
        /// The hooks run in order: window scale, resource resolution, first row, then second row.
        /// The second row is arranged last so it uses the scales set just before.
        /// </summary>
        public void RebuildUILayout()
        {
            this.SetMainWindowUIScale();
            this.SetUIResourceResolution();
            this.SetFirstRowUIScale();
            this.SetSecondRowUIScale();
            secondRowControl.ArrangeLocationOfAllControls();
        }

        /// <summary>
        /// A non-null argument overrides the current UI culture name. For example, "zh-TW" loads
        /// "../language/zh-TW.xaml". App.strCurLanguage keeps the requested name whichever
        /// dictionary ends up loaded.
        /// </summary>
        public void LoadLanguage(string strInputLanguage = null)
        {
            ResourceDictionary res = null;
            App.strCurLanguage = CultureInfo.CurrentUICulture.Name;

            if (strInputLanguage != null)
            {
                App.strCurLanguage = strInputLanguage;
            }
            try
            {
                // 先設定到和作業系統一樣語系
                res = Application.LoadComponent(new Uri("../language/" + App.strCurLanguage + ".xaml", UriKind.Relative)) as ResourceDictionary;
            }
            catch (Exception)
            {
            }

            if (res == null)
            {
                // 讀不到再預設讀英文
                res = Application.LoadComponent(new Uri("../language/en-US.xaml", UriKind.Relative)) as ResourceDictionary;
            }
            else
            {
                // 成功讀到，把英文字串換掉
                for (int index = 0; index < app.Resources.MergedDictionaries.Count; )
                {
                    // The match is a case-sensitive substring test on the source URI. Dictionaries
                    // with no Source are always kept.
                    if (app.Resources.MergedDictionaries[index].Source != null && app.Resources.MergedDictionaries[index].Source.ToString().Contains("Language"))
                    {
                        app.Resources.MergedDictionaries.RemoveAt(index);
                    }
                    else
                    {
                        index++;
                    }
                }
                // The new dictionary is added last, and later merged dictionaries win key lookups
                // in WPF, so its strings take effect.
                app.Resources.MergedDictionaries.Add(res);
            }

            // FindResource throws when a key is missing. Fields after that key then keep their
            // previous values, and DoSpecificLoadLanguage is skipped.
            try
            {
                // 一些共通的字串
                App.g_strNotAvailable = app.FindResource("Notavailable").ToString();
                App.g_strNoBattery = app.FindResource("NoBattery").ToString();
                App.g_strDay = app.FindResource("day").ToString();
                App.g_strDays = app.FindResource("days").ToString();
                App.g_strHr = app.FindResource("hr").ToString();
                App.g_strHrs = app.FindResource("hrs").ToString();
                App.g_strMin = app.FindResource("min").ToString();
                App.g_strMins = app.FindResource("mins").ToString();
                App.g_strPowerSaving = app.FindResource("PowerSaving").ToString();
                App.g_strScenarioPowerSaving = app.FindResource("ScenarioPowerSaving").ToString();
                App.TSeries_g_strPowerSaving = app.FindResource("TSeries_PowerSaving").ToString();
                App.TSeries_g_strPerformance = app.FindResource("TSeries_PerformanceMode").ToString();
                App.TSeries_g_strScenarioPowerSaving = app.FindResource("TSeries_ScenarioPowerSaving").ToString();
                App.g_strDesktopBRIVERIATutor = app.FindResource("DesktopBRIVERIATutor").ToString();
                App.g_strMetroBRIVERIATutorial = app.FindResource("MetroBRIVERIATutorial").ToString();
                App.g_strMaxxAudioOff = app.FindResource("OFFMode").ToString();
                App.g_strMaxxAudioMusicMode = app.FindResource("MusicMode").ToString();
                App.g_strMaxxAudioMovieMode = app.FindResource("MovieMode").ToString();
                App.g_strMaxxAudioGameMode = app.FindResource("GamingMode").ToString();
                App.g_strMaxxAudioRecordingMode = app.FindResource("RecordingMode").ToString();
                App.g_strMaxxAudioSpeechMode = app.FindResource("SpeechMode").ToString();
                App.g_strUsed = app.FindResource("Used").ToString();
                App.g_strGB = app.FindResource("GB").ToString();
                App.g_strMB = app.FindResource("MB").ToString();
                App.g_strKB = app.FindResource("KB").ToString();
                
                DoSpecificLoadLanguage();
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// All virtual hooks below are empty by default, so a model that does not override them
        /// changes nothing at that step.
        /// </summary>
        public virtual void InitAllUIContent() 
        { 
        }
        public virtual void InitUserControls() 
        { 
        }
        
        public virtual void SetMainWindowUIScale() 
        { 
        }
        public virtual void SetUIResourceResolution() 
        { 
        }
        
        public virtual void SetFirstRowUIScale() 
        { 
        }
        public virtual void SetSecondRowUIScale() 
        { 
        }
        
        public virtual void DoSpecificLoadUIResource() 
        { 
        }
        /// <summary>
        /// Receives the window handle so a derived model can work with the native window once its
        /// source exists.
        /// </summary>
        public virtual void DoSpecificSourceInitialized(IntPtr hwnd) 
        { 
        }
        public virtual void DoSpecificModification() 
        { 
        }
        public virtual void DoSpecificLoadLanguage() 
        { 
        }
        /// <summary>
        /// Receives the raw window message and its parameters so a derived model can react to
        /// specific messages.
        /// </summary>
        public virtual void DoSpecificWndProc(int msg, IntPtr wParam, IntPtr lParam) 
        { 
        }
        public virtual void DoSpecificWhenPushTaskBarOrDirectlyExecute() 
        { 
        }
        
    }
}
