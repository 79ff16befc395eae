using System;
using System.Security.Principal;
using System.Windows;
using System.Windows.Interop;
using TaichiHome.Models;

namespace TaichiHome
{
    /// <summary>
    /// App.xaml 的互動邏輯. Holds the current model, the layout sizes the models compute and the
    /// tiles read, and the localized strings that LoadLanguage fills.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Used when the command line names no model, or a name that ModelName does not have.
        /// </summary>
        private const ModelName DefaultModelName = ModelName.MODEL_DYNAMICTILE;

        public IModels curModel;

        /// <summary>
        /// Source of the merged UI-resource dictionary; starts as the one App.xaml merges.
        /// </summary>
        public string CurrentResourceUri = "UIResource/DynamicTile/UIResourceFor1920_1080.xaml";

        /// <summary>
        /// False when a service starts the program: the main window is then built but stays
        /// hidden until it is asked to show.
        /// </summary>
        public static bool g_ServiceFlagShow = true;

        public static double EnabledOpacity = 1.0;
        public static double DisabledOpacity = 0.5;

        public static string strCurLanguage;

        public static new App Current
        {
            get { return (App)Application.Current; }
        }

        #region"LayoutSize"
        public double Width1;
        public double Height1;
        public double Height2;
        public double ControlHeight1;
        public double ControlHeight2;
        public double HGap;
        public double VGap;
        public double CloudItemWidth;
        public double CloudItemHeight;
        public double CloseButtonWidth;
        public double CloseButtonHeight;
        public double TileTitleFontSize;
        public double SwitchBackgroundhWidth;
        public double SwitchBackgroundhHeight;
        public double SwitchButtonWidth;
        public double SwitchButtonHeight;
        public double QuickToggleButtonFontSize;
        public double batteryStatusImageWidth;
        public double batteryStatusImageHeight;
        public double BatteryRemainTBXFontSize;
        public double TitleWidth;
        public double TitleHeight;
        public double TitleColorBarWidth;
        public double TitleColorBarHeight;
        public double ScrollViewerWidth;
        #endregion

        #region"LanguageString"
        public static string g_strNotAvailable;
        public static string g_strNoBattery;
        public static string g_strDay;
        public static string g_strDays;
        public static string g_strHr;
        public static string g_strHrs;
        public static string g_strMin;
        public static string g_strMins;
        public static string g_strPowerSaving;
        public static string g_strScenarioPowerSaving;
        public static string TSeries_g_strPowerSaving;
        public static string TSeries_g_strPerformance;
        public static string TSeries_g_strScenarioPowerSaving;
        public static string g_strDesktopBRIVERIATutor;
        public static string g_strMetroBRIVERIATutorial;
        public static string g_strMaxxAudioOff;
        public static string g_strMaxxAudioMusicMode;
        public static string g_strMaxxAudioMovieMode;
        public static string g_strMaxxAudioGameMode;
        public static string g_strMaxxAudioRecordingMode;
        public static string g_strMaxxAudioSpeechMode;
        public static string g_strUsed;
        public static string g_strGB;
        public static string g_strMB;
        public static string g_strKB;
        public static string g_strFrontCameraOn;
        public static string g_strRearCameraOn;
        public static string g_strPower4GearV2_RemainTitle;
        public static string g_strMondy;
        public static string g_strTuesday;
        public static string g_strWednesday;
        public static string g_strThursday;
        public static string g_strFriday;
        public static string g_strSaturday;
        public static string g_strSunday;
        public static string g_strJanuary;
        public static string g_strFebruary;
        public static string g_strMarch;
        public static string g_strApril;
        public static string g_strMay;
        public static string g_strJune;
        public static string g_strJuly;
        public static string g_strAugust;
        public static string g_strSeptember;
        public static string g_strOctober;
        public static string g_strNovenmber;
        public static string g_strDecember;
        public static string g_strCloudy;
        public static string g_strDreary;
        public static string g_strFlurries;
        public static string g_strFog;
        public static string g_strFreezingrain;
        public static string g_strHazysunshine;
        public static string g_strHail;
        public static string g_strIntermittentclouds;
        public static string g_strMostlycloudy;
        public static string g_strMostlycloudywithflurries;
        public static string g_strMostlycloudywithshowers;
        public static string g_strMostlycloudywithsnow;
        public static string g_strMostlysunny;
        public static string g_strPartlysunny;
        public static string g_strPartlysunnywithflurries;
        public static string g_strPartlysunnwithshowers;
        public static string g_strPartlysunnywiththundershowers;
        public static string g_strRain;
        public static string g_strRainandsnowmixed;
        public static string g_strShowers;
        public static string g_strSleet;
        public static string g_strSnow;
        public static string g_strSunny;
        public static string g_strThunderstorms;
        public static string g_strWindy;
        #endregion

        /// <summary>
        /// Command line: [ModelName] [service]. The model is created before MainWindow, which
        /// reads it in its constructor. The language is loaded before the model's UI resources,
        /// because LoadLanguage reads the Source of every merged dictionary.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            ModelName modelName = DefaultModelName;
            if (e.Args.Length > 0)
            {
                if (!Enum.TryParse(e.Args[0], true, out modelName) || !Enum.IsDefined(typeof(ModelName), modelName))
                {
                    modelName = DefaultModelName;
                }
            }
            if (e.Args.Length > 1 && e.Args[1].Equals("service", StringComparison.OrdinalIgnoreCase))
            {
                g_ServiceFlagShow = false;
            }

            IModelFactory factory = new ModelGenerator();
            curModel = factory.CreateInstance(this, modelName);
            curModel.LoadLanguage();
            curModel.DoSpecificLoadUIResource();

            MainWindow mainWindow = new MainWindow();
            if (!g_ServiceFlagShow)
            {
                // SourceInitialized runs inside Show, before the window is visible, so its Hide
                // can't keep the window hidden: a service start creates only the handle, which
                // raises SourceInitialized, and nothing shows the window until it is asked to.
                new WindowInteropHelper(mainWindow).EnsureHandle();
                return;
            }
            mainWindow.Show();
            // A direct start hands over to the starter.
            curModel.DoSpecificWhenPushTaskBarOrDirectlyExecute();
        }

        /// <summary>
        /// Puts the given UI-resource dictionary (a path from the assembly root) in place of the
        /// current one, or adds it when that one is no longer merged.
        /// </summary>
        public void DoUpdateResoureResolution(string resourceFile)
        {
            ResourceDictionary newResource = new ResourceDictionary();
            newResource.Source = new Uri(resourceFile, UriKind.Relative);

            int index = 0;
            for (; index < Resources.MergedDictionaries.Count; index++)
            {
                Uri source = Resources.MergedDictionaries[index].Source;
                if (source != null && source.OriginalString == CurrentResourceUri)
                {
                    break;
                }
            }
            if (index < Resources.MergedDictionaries.Count)
            {
                Resources.MergedDictionaries[index] = newResource;
            }
            else
            {
                Resources.MergedDictionaries.Add(newResource);
            }
            CurrentResourceUri = resourceFile;
        }

        public static bool IsUserAdmin()
        {
            WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
