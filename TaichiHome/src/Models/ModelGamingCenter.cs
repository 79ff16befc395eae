/*
 * Lays out a fixed dashboard scaled from a 2560x1440 design and either launches or signals a
 * separate starter program. InitAllUIContent runs SetMainWindowUIScale first, which stores scale
 * factors in StaticTools and pixel sizes on the App object. InitUserControls then reads App.HGap,
 * adds a fixed set of tiles, and derives the page count and needToDoSpecificMarginWhenPortrait.
 * The two row-scaling methods read that flag afterwards, and SetSecondRowUIScale replaces the
 * scroll view height set earlier. DoSpecificWhenPushTaskBarOrDirectlyExecute looks up the starter
 * window by title, starting the starter exe when no such window exists and posting a registered
 * message when one does.
 */
using System;
using System.Linq;
using System.Windows;
using System.Reflection;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using System.Windows.Controls;
using TaichiHome.ControlsV2;
using System.Windows.Automation.Provider;
using System.Windows.Automation.Peers;
using System.Windows.Controls.Primitives;
using System.Windows.Automation;
using System.Diagnostics;
using System.Windows.Media.Animation;
using System.Runtime.Serialization.Formatters.Binary;
using System.Management;
using System.Windows.Resources;
using System.Xml.XPath;
using System.Xml.Xsl;
using TaichiHome.Controls;
using BRIVERIAPowerScheme;
using System.Windows.Shapes;
namespace TaichiHome.Models
{
    class ModelGamingCenter : BasicModel
    {
        public ModelGamingCenter(App app) : base(app)
        {
            // The starter title and exe name drive DoSpecificWhenPushTaskBarOrDirectlyExecute,
            // which matches the window by exact title and builds the exe path from the file name.
            this.windowNameOfMainWindow = "Gaming Center";
            this.windowNameOfStarter = "vivokey";
            this.exeNameOfStarter = "vivokey.exe";
        }

        public override void InitAllUIContent()
        {
            this.SetUIResourceResolution();
            this.SetMainWindowUIScale();
            this.InitUserControls();
            this.SetFirstRowUIScale();
            this.SetSecondRowUIScale();
            // Runs last, after InitUserControls has filled the panel and SetSecondRowUIScale has
            // set its margins.
            this.secondRowControl.ArrangeLocationOfAllControls();
        }

        /// <summary>
        /// Empty here, because the reference resolution is fixed inside SetMainWindowUIScale.
        /// </summary>
        public override void SetUIResourceResolution()
        {
        }

        public override void SetMainWindowUIScale()
        {
            // With no root window nothing is sized, and the App values keep their earlier
            // contents.
            if (this.rootWindow == null)
            {
                return;
            }
            this.rootWindow.Left = 0;
            this.rootWindow.Top = 0;


            this.rootWindow.Width = SystemParameters.PrimaryScreenWidth;
            this.rootWindow.Height = SystemParameters.PrimaryScreenHeight;

            // Recorded before the one-pixel height reduction, so StaticTools.CurrentHeight keeps
            // the full screen height.
            StaticTools.CurrentWidth = this.rootWindow.Width;
            StaticTools.CurrentHeight = this.rootWindow.Height;

            // 由于全屏激活状态下，第二行会出现Halo，透过该桌面纵向桌面看到任务栏。
            this.rootWindow.Height = this.rootWindow.Height - 1;

            // A square screen is scaled as portrait, because the test is strictly greater.
            if (this.rootWindow.Width > this.rootWindow.Height)
            {
                //This displayer is Landscape
                StaticTools.PercentWidth = this.rootWindow.Width / 2560;
                // Example at 1920x1080: the height is 1079 after the reduction, PercentWidth =
                // 1920/2560 = 0.75 and PercentHeight = 1079/1440 ≈ 0.749. Fonts follow the width
                // factor in landscape. Row 0 gets 0.21875 of the height, which is 315 of 1440
                // design pixels, or about 236 here; row 1 gets the rest.
                StaticTools.PercentHeight = this.rootWindow.Height / 1440;
                StaticTools.PercentFont = StaticTools.PercentWidth;
                this.rootWindow.mainGrid.RowDefinitions[0].Height = new GridLength(this.rootWindow.Height * (double)0.21875);
                this.rootWindow.mainGrid.RowDefinitions[1].Height = new GridLength(this.rootWindow.Height * (double)0.78125);

                ((App)Application.Current).CloudItemWidth = 414 * StaticTools.PercentWidth;
                ((App)Application.Current).CloudItemHeight = 364 * StaticTools.PercentHeight;
            }
            else
            {

                //This displayer is Portrait
                StaticTools.PercentWidth = this.rootWindow.Width / 1440;
                // Portrait swaps the reference sides. At 1080x1920 the height is 1919,
                // PercentWidth = 1080/1440 = 0.75 and PercentHeight = 1919/2560 ≈ 0.750, and
                // PercentFont follows the height factor.
                StaticTools.PercentHeight = this.rootWindow.Height / 2560;
                StaticTools.PercentFont = StaticTools.PercentHeight;
                // Portrait splits the rows 10% and 90%.
                this.rootWindow.mainGrid.RowDefinitions[0].Height = new GridLength(this.rootWindow.Height * (double)0.1);
                this.rootWindow.mainGrid.RowDefinitions[1].Height = new GridLength(this.rootWindow.Height * (double)0.9);

                ((App)Application.Current).CloudItemWidth = 364 * StaticTools.PercentWidth;
                ((App)Application.Current).CloudItemHeight = 414 * StaticTools.PercentHeight;
            }


            ((App)Application.Current).CloseButtonWidth = 100 * StaticTools.PercentHeight;
            ((App)Application.Current).CloseButtonHeight = 100 * StaticTools.PercentHeight;

            ((App)Application.Current).Width1 = 452 * (StaticTools.PercentWidth);
            ((App)Application.Current).Height1 = 475 * (StaticTools.PercentHeight);
            ((App)Application.Current).Height2 = 940 * StaticTools.PercentHeight;


            ((App)Application.Current).HGap = -6 * StaticTools.PercentWidth;
            ((App)Application.Current).VGap = -10 * StaticTools.PercentHeight;

            ((App)Application.Current).ControlHeight1 = ((App)Application.Current).Height1;
            ((App)Application.Current).ControlHeight2 = ((App)Application.Current).Height2;

            ((App)Application.Current).TileTitleFontSize = 22 * StaticTools.PercentWidth;

            ((App)Application.Current).SwitchBackgroundhWidth = 186 * StaticTools.PercentWidth;
            ((App)Application.Current).SwitchBackgroundhHeight = 84 * StaticTools.PercentHeight;

            ((App)Application.Current).SwitchButtonWidth = 101 * StaticTools.PercentWidth;
            ((App)Application.Current).SwitchButtonHeight = 84 * StaticTools.PercentHeight;

            ((App)Application.Current).QuickToggleButtonFontSize = 21 * StaticTools.PercentWidth;

            ((App)Application.Current).batteryStatusImageWidth = 48 * StaticTools.PercentWidth;
            ((App)Application.Current).batteryStatusImageHeight = 48 * StaticTools.PercentHeight;
            ((App)Application.Current).BatteryRemainTBXFontSize = 26 * StaticTools.PercentWidth;

            ((App)Application.Current).TitleWidth = 1064 * StaticTools.PercentWidth;
            ((App)Application.Current).TitleHeight = 182 * StaticTools.PercentHeight;

            ((App)Application.Current).TitleColorBarWidth = 11.52 * StaticTools.PercentWidth;
            ((App)Application.Current).TitleColorBarHeight = 68 * StaticTools.PercentHeight;

            // This first scroll view height of 66% is provisional. SetSecondRowUIScale sets it
            // again, to 80% or 66%, and runs later in InitAllUIContent, so its value is the one
            // that stays.
            this.secondRowControl.SetHeightOfScrollView(this.rootWindow.Height * (double)0.66);
            ((App)Application.Current).ScrollViewerWidth = this.rootWindow.Width;

            // Pins the title to the top-left and the second row to the top, so the margins set in
            // the row-scaling methods measure from those edges.
            this.firstRowControl.appTitle.VerticalAlignment = VerticalAlignment.Top;
            this.firstRowControl.appTitle.HorizontalAlignment = HorizontalAlignment.Left;
            this.secondRowControl.mainWrapPanel.VerticalAlignment = VerticalAlignment.Top;
            this.secondRowControl.VerticalAlignment = VerticalAlignment.Top;
        }

        public override void InitUserControls()
        {
            // With no second-row control no tiles are added, and pageNumber and the portrait flag
            // keep their earlier values.
            if (this.secondRowControl == null)
            {
                return;
            }

            int totalTileItem = 0;

            // The panel is always cleared here, and the same tiles are added on every call.
            this.secondRowControl.mainWrapPanel.Children.Clear();
            this.secondRowControl.horizationLength = 0;
            this.secondRowControl.verticalLength = 0;
            // The gap comes from App.HGap, so SetMainWindowUIScale must have run first. At 1920
            // pixels wide it is -6 × 0.75 = -4.5.
            this.secondRowControl.gap = ((App)Application.Current).HGap;


            TaichiHome.ControlsV2.StorageOperation storage = new TaichiHome.ControlsV2.StorageOperation();

            TaichiHome.ControlsV2.StorageV2 storageControl = new TaichiHome.ControlsV2.StorageV2(storage);
            secondRowControl.mainWrapPanel.Children.Add(storageControl);
            // The storage tile counts as two items; every tile after it counts as one.
            totalTileItem += 2;

            TaichiHome.ControlsV2.WeatherDateStatus wdControl = new TaichiHome.ControlsV2.WeatherDateStatus();
            this.secondRowControl.mainWrapPanel.Children.Add(wdControl);
            totalTileItem += 1;

            TaichiHome.ControlsV2.Power4GearV2 power4GearControl = new TaichiHome.ControlsV2.Power4GearV2();
            this.secondRowControl.mainWrapPanel.Children.Add(power4GearControl);
            totalTileItem += 1;

            /*! TaichiAudio */
            TaichiHome.Controls.MaxxAudioOperationOfBRIVERIAConsole TaichiAudio = new TaichiHome.Controls.MaxxAudioOperationOfBRIVERIAConsole();
            TaichiHome.ControlsV2.TaichiAudioV2 speakerControl = new TaichiHome.ControlsV2.TaichiAudioV2(TaichiAudio);
            this.secondRowControl.mainWrapPanel.Children.Add(speakerControl);
            totalTileItem += 1;

            TaichiHome.ControlsV2.SplendidV2 splendidControl = new TaichiHome.ControlsV2.SplendidV2();
            this.secondRowControl.mainWrapPanel.Children.Add(splendidControl);
            totalTileItem += 1;

            TaichiHome.ControlsV2.BRIVERIACloundV2 cloundControl = new TaichiHome.ControlsV2.BRIVERIACloundV2(new TaichiHome.Controls.CloudOperationOfBRIVERIAQuickTool());
            this.secondRowControl.mainWrapPanel.Children.Add(cloundControl);
            totalTileItem += 1;

            TaichiHome.ControlsV2.TouchPadV2 TouchPad = new TaichiHome.ControlsV2.TouchPadV2(new TaichiHome.ControlsV2.TouchPadOperationV2());
            this.secondRowControl.mainWrapPanel.Children.Add(TouchPad);
            totalTileItem += 1;

            TaichiHome.ControlsV2.XTUV2 XTUControl = new TaichiHome.ControlsV2.XTUV2();
            this.secondRowControl.mainWrapPanel.Children.Add(XTUControl);
            totalTileItem += 1;


            TaichiHome.ControlsV2.MarcoKeyV2 marcoKeyControl = new TaichiHome.ControlsV2.MarcoKeyV2();
            this.secondRowControl.mainWrapPanel.Children.Add(marcoKeyControl);
            totalTileItem += 1;



            TaichiHome.ControlsV2.GameRecorderV2 gameRecorderControl = new TaichiHome.ControlsV2.GameRecorderV2();
            this.secondRowControl.mainWrapPanel.Children.Add(gameRecorderControl);
            totalTileItem += 1;

            TaichiHome.ControlsV2.GamingProfileV2 gProfileControl = new TaichiHome.ControlsV2.GamingProfileV2();
            this.secondRowControl.mainWrapPanel.Children.Add(gProfileControl);
            totalTileItem += 1;


            // The total here is 2 for storage plus ten single tiles, which is 12. 12 mod 10 is 2,
            // so pageNumber = 12/10 + 1 = 2; an exact multiple of ten would give total/10.
            this.pageNumber = (totalTileItem) % 10 == 0 ? totalTileItem / 10 : ((totalTileItem / 10) + 1);

            // Two or more pages connect the page indicator to this second row and pass it the
            // count. For an int this is the same test as the one below, so the indicator and
            // horizontal panning are always set together.
            if (this.pageNumber >= 2)
            {
                this.secondRowControl.pageNumControl.RootSecondRowControl = this.secondRowControl;
                this.secondRowControl.pageNumControl.InitialPageNumber(this.pageNumber);
            }

            if (this.pageNumber > 1)
            {
                this.secondRowControl.scrollViewerControl.PanningMode = PanningMode.HorizontalOnly;
            }

            // With 12 items the flag is true, so a portrait screen gets the wider panel indent,
            // the lower title and the 80% scroll height.
            if (totalTileItem >= 10)
            {
                this.needToDoSpecificMarginWhenPortrait = true;
            }
            else
            {
                this.needToDoSpecificMarginWhenPortrait = false;
            }

            // 12 is a multiple of 4, so one empty control is appended. Any other total would get 4
            // − (total mod 4) + 1, for example 4 empties for a total of 13.
            if (totalTileItem % 4 == 0)
            {
                EmptyControl emptyControl = new EmptyControl();
                this.secondRowControl.mainWrapPanel.Children.Add(emptyControl);

            }
            else
            {
                for (int i = 0; i < 4 - (totalTileItem % 4) + 1; i++)
                {
                    EmptyControl emptyControl = new EmptyControl();
                    this.secondRowControl.mainWrapPanel.Children.Add(emptyControl);
                }
            }
        }

        public override void SetFirstRowUIScale()
        {
            if (this.firstRowControl == null)
            {
                return;
            }
            // The buttons sit 26 design pixels from the top and right edges, scaled per axis.
            this.firstRowControl.minimizeBtn.Margin = new Thickness(0, 26 * StaticTools.PercentHeight, 26 * StaticTools.PercentWidth, 0);
            this.firstRowControl.closeBtn.Margin = new Thickness(0, 26 * StaticTools.PercentHeight, 26 * StaticTools.PercentWidth, 0);

            // Portrait with ten or more items moves the title 10 design pixels lower, to 103.75
            // instead of 93.75 × PercentHeight. The left indent is 150 in both cases.
            if (this.needToDoSpecificMarginWhenPortrait && SystemParameters.PrimaryScreenWidth < SystemParameters.PrimaryScreenHeight)
            {
                this.firstRowControl.appTitle.Margin = new Thickness(150 * StaticTools.PercentWidth, 103.75 * StaticTools.PercentHeight, 0, 0);
            }
            else
            {
                this.firstRowControl.appTitle.Margin = new Thickness(150 * StaticTools.PercentWidth, 93.75 * StaticTools.PercentHeight, 0, 0);
            }
        }
        public override void SetSecondRowUIScale()
        {
            if (this.secondRowControl == null)
            {
                return;
            }

            // Portrait with ten or more items indents the panel 265 design pixels and gives the
            // scroll view 80% of the window height; otherwise the values are 150 and 66%. At
            // PercentWidth 0.75 these indents are about 198.8 and 112.5 pixels.
            if (this.needToDoSpecificMarginWhenPortrait && SystemParameters.PrimaryScreenWidth < SystemParameters.PrimaryScreenHeight)
            {
                this.secondRowControl.mainWrapPanel.Margin = new Thickness(265 * StaticTools.PercentWidth, 0 * StaticTools.PercentHeight, 0, 0);
                this.secondRowControl.SetHeightOfScrollView(this.rootWindow.Height * (double)0.8);
            }
            else
            {
                this.secondRowControl.mainWrapPanel.Margin = new Thickness(150 * StaticTools.PercentWidth, 0 * StaticTools.PercentHeight, 0, 0);
                this.secondRowControl.SetHeightOfScrollView(this.rootWindow.Height * (double)0.66);
            }

            // Clears any earlier margin on the second row.
            this.secondRowControl.Margin = new Thickness(0, 0, 0, 0);

        }

        public override void DoSpecificModification()
        {
        }

        public override void DoSpecificLoadLanguage()
        {
            // ru-RU anywhere in the current language string selects the StandByV2 resource; every
            // other language gets StandBy. Contains is a substring match, so a longer string that
            // includes ru-RU also matches.
            if (App.strCurLanguage.Contains("ru-RU"))
            {
                App.g_strPower4GearV2_RemainTitle = app.FindResource("StandByV2").ToString();
            }
            else
            {
                App.g_strPower4GearV2_RemainTitle = app.FindResource("StandBy").ToString();
            }
            // Day, month and weather strings are copied once into static App fields. FindResource
            // throws when a key is absent, so every key used here must exist in the loaded
            // language resources.
            App.g_strMondy = app.FindResource("Monday").ToString();
            App.g_strThursday = app.FindResource("Thursday").ToString();
            App.g_strWednesday = app.FindResource("Wednesday").ToString();
            App.g_strTuesday = app.FindResource("Tuesday").ToString();
            App.g_strFriday = app.FindResource("Friday").ToString();
            App.g_strSaturday = app.FindResource("Saturday").ToString();

            App.g_strSunday = app.FindResource("Sunday").ToString();

            App.g_strJanuary = app.FindResource("January").ToString();
            App.g_strFebruary = app.FindResource("February").ToString();
            App.g_strMarch = app.FindResource("March").ToString();
            App.g_strApril = app.FindResource("April").ToString();
            App.g_strMay = app.FindResource("May").ToString();
            App.g_strJune = app.FindResource("June").ToString();
            App.g_strJuly = app.FindResource("July").ToString();
            App.g_strAugust = app.FindResource("August").ToString();
            App.g_strSeptember = app.FindResource("September").ToString();
            App.g_strOctober = app.FindResource("October").ToString();
            App.g_strNovenmber = app.FindResource("Novenmber").ToString();
            App.g_strDecember = app.FindResource("December").ToString();
            App.g_strCloudy = app.FindResource("Cloudy").ToString();
            App.g_strDreary = app.FindResource("Dreary").ToString();
            App.g_strFlurries = app.FindResource("Flurries").ToString();
            App.g_strFog = app.FindResource("Fog").ToString();
            App.g_strFreezingrain = app.FindResource("Freezingrain").ToString();
            App.g_strHazysunshine = app.FindResource("Hazysunshine").ToString();
            App.g_strHail = app.FindResource("Hail").ToString();
            App.g_strIntermittentclouds = app.FindResource("Intermittentclouds").ToString();
            App.g_strMostlycloudywithflurries = app.FindResource("Mostlycloudywithflurries").ToString();
            App.g_strMostlycloudywithshowers = app.FindResource("Mostlycloudywithshowers").ToString();
            App.g_strMostlycloudywithsnow = app.FindResource("Mostlycloudywithsnow").ToString();
            App.g_strMostlysunny = app.FindResource("Mostlysunny").ToString();
            App.g_strPartlysunny = app.FindResource("Partlysunny").ToString();
            App.g_strPartlysunnywithflurries = app.FindResource("Partlysunnywithflurries").ToString();
            App.g_strPartlysunnwithshowers = app.FindResource("Partlysunnywithshowers").ToString();
            App.g_strPartlysunnywiththundershowers = app.FindResource("Partlysunnywiththundershowers").ToString();
            App.g_strRain = app.FindResource("Rain").ToString();
            App.g_strHail = app.FindResource("Hail").ToString();
            App.g_strRainandsnowmixed = app.FindResource("Rainandsnowmixed").ToString();
            App.g_strShowers = app.FindResource("Showers").ToString();
            App.g_strSleet = app.FindResource("Sleet").ToString();
            App.g_strSnow = app.FindResource("Snow").ToString();
            App.g_strSunny = app.FindResource("Sunny").ToString();
            App.g_strThunderstorms = app.FindResource("Thunderstorms").ToString();
            App.g_strWindy = app.FindResource("Windy").ToString();
            App.g_strMostlycloudy = app.FindResource("Mostlycloudy").ToString();
        }

        public override void DoSpecificSourceInitialized(IntPtr hwnd)
        {

        }

        public override void DoSpecificWndProc(int msg, IntPtr wParam, IntPtr lParam)
        {

        }
        public override void DoSpecificWhenPushTaskBarOrDirectlyExecute()
        {
            IntPtr intptrWin = Win32Api.FindWindow(null, windowNameOfStarter);
            if(intptrWin == IntPtr.Zero)
            {
                // The path is the entry assembly's folder plus a backslash and exeNameOfStarter. A
                // missing file is skipped silently, and exceptions from Process.Start are
                // swallowed.
                String starterPath = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\" + exeNameOfStarter;
                if(File.Exists(starterPath))
                {
                    try
                    {
                        Process.Start(starterPath);
                    }
                    catch(Exception)
                    {
                    }
                }
            }
            else
            {
                // RegisterWindowMessage returns the same id for the same string in every process,
                // so the running starter can recognise this message. PostMessage queues it with
                // both parameters zero and returns without waiting.
                int ekeyMsg = Win32Api.RegisterWindowMessage("LaunchBRIVERIAPortalWithToast");
                Win32Api.PostMessage(intptrWin, (uint)ekeyMsg, 0, 0);

            }
        }
    }
}
