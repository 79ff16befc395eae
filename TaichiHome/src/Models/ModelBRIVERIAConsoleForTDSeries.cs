/*
 * Builds the main console window for one device series by sizing it to the primary screen, filling
 * the lower row with feature tiles and placing both rows. InitAllUIContent fixes the call order:
 * it computes scale factors and shared sizes on the App, adds the tiles, then uses those values
 * for margins. InitUserControls sets a portrait flag that both row-scaling methods read, so it
 * must run before them. The file also reads an install path from the registry. It either launches
 * a starter executable next to the entry assembly or posts a registered window message to a
 * starter window that is already running.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using TaichiHome.Controls;
using TaichiHome.ControlsV2;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Media.Effects;
namespace TaichiHome.Models
{
    class ModelBRIVERIAConsoleForTDSeries:BasicModel
    {
        /// <summary>
        /// Stores the starter's window title and executable name, which
        /// DoSpecificWhenPushTaskBarOrDirectlyExecute uses to find the starter window or to build
        /// its launch path.
        /// </summary>
        public ModelBRIVERIAConsoleForTDSeries(App app)
            : base(app)
        {
            windowNameOfMainWindow = "BRIVERIA  Console";
            windowNameOfStarter = "vivokey";
            exeNameOfStarter = "BRIVERIA Console Starter.exe";
        }

        public override void InitAllUIContent()
        {
            // Order matters here: the scale factors set in SetMainWindowUIScale feed every later
            // size, and InitUserControls sets needToDoSpecificMarginWhenPortrait before the two
            // row-scaling calls read it.
            SetUIResourceResolution();
            SetMainWindowUIScale();
            InitUserControls();
            SetFirstRowUIScale();
            SetSecondRowUIScale();
            secondRowControl.ArrangeLocationOfAllControls();
        }

        public override void SetUIResourceResolution()
        {
        }

        public override void SetMainWindowUIScale()
        {
            if (this.rootWindow == null)
                return;
            // Pins the window to the primary screen's top-left corner at full screen size.
            rootWindow.Left = 0;
            rootWindow.Top = 0;
            rootWindow.Width = System.Windows.SystemParameters.PrimaryScreenWidth ;
            rootWindow.Height = System.Windows.SystemParameters.PrimaryScreenHeight;
            // The shared current size is recorded before the height is trimmed by one, so
            // StaticTools keeps the full screen height while the window and all percentages use
            // the trimmed value.
            StaticTools.CurrentWidth = rootWindow.Width;
            StaticTools.CurrentHeight = rootWindow.Height;
            rootWindow.Height -= 1;
            
            //W=1440, H=2560
            if (rootWindow.Width > rootWindow.Height)
            {
                // In landscape, scale factors are taken against the design size rotated to 2560 by
                // 1440. For a 1920 by 1080 screen, the height is first trimmed to 1079, giving
                // PercentWidth 0.75 and PercentHeight about 0.749. The title row is then about 236
                // pixels and the tile row about 843.
                StaticTools.PercentWidth = rootWindow.Width / 2560;
                StaticTools.PercentHeight = rootWindow.Height / 1440;
                // In landscape, fonts follow the width factor; in portrait they follow the height
                // factor.
                StaticTools.PercentFont = StaticTools.PercentWidth;
                rootWindow.mainGrid.RowDefinitions[0].Height = new GridLength(rootWindow.Height * 0.21875);
                rootWindow.mainGrid.RowDefinitions[1].Height = new GridLength(rootWindow.Height * 0.78125);
                ((App)Application.Current).CloudItemWidth = 414 * StaticTools.PercentWidth;
                ((App)Application.Current).CloudItemHeight = 364 * StaticTools.PercentHeight;
            }
            else
            {
                // Portrait uses the design size as written: 1440 wide by 2560 high. The title row
                // takes 10 percent and the tile row 90 percent, and the cloud tile's width and
                // height are swapped compared with landscape.
                StaticTools.PercentWidth = rootWindow.Width / 1440;
                StaticTools.PercentHeight = rootWindow.Height / 2560;
                StaticTools.PercentFont = StaticTools.PercentHeight;
                rootWindow.mainGrid.RowDefinitions[0].Height = new GridLength(rootWindow.Height * 0.10);
                rootWindow.mainGrid.RowDefinitions[1].Height = new GridLength(rootWindow.Height * 0.9);
                ((App)Application.Current).CloudItemWidth = 364 * StaticTools.PercentWidth;
                ((App)Application.Current).CloudItemHeight = 414 * StaticTools.PercentHeight;
            }
            
            ((App)Application.Current).CloseButtonWidth = 100 * StaticTools.PercentHeight;
            ((App)Application.Current).CloseButtonHeight = 100 * StaticTools.PercentHeight;
            ((App)Application.Current).Width1 = 452 * StaticTools.PercentWidth;
            ((App)Application.Current).Height1 = 475 * StaticTools.PercentHeight;
            ((App)Application.Current).Height2 = 940 * StaticTools.PercentHeight;
            ((App)Application.Current).HGap = -6 * StaticTools.PercentWidth;//6
            ((App)Application.Current).VGap = -10 * StaticTools.PercentHeight;//10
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

            //scrollView
            secondRowControl.SetHeightOfScrollView(rootWindow.Height * 0.66);
            ((App)Application.Current).ScrollViewerWidth = rootWindow.Width;

            // Anchors the title and the tile panel to the top so the shorter row heights computed
            // above do not center them.
            firstRowControl.appTitle.VerticalAlignment = VerticalAlignment.Top;
            firstRowControl.appTitle.HorizontalAlignment = HorizontalAlignment.Left;
            secondRowControl.mainWrapPanel.VerticalAlignment = VerticalAlignment.Top;
            secondRowControl.VerticalAlignment = VerticalAlignment.Top;

        }

        public override void InitUserControls()
        {
            // Leaves without any changes if the second row has not been created yet.
            if (secondRowControl == null)
                return;
            int i = 0;
            // Clears existing children and resets the panel's running lengths so that a repeated
            // call starts from an empty layout instead of appending to it.
            secondRowControl.mainWrapPanel.Children.Clear();
            secondRowControl.horizationLength = 0;
            secondRowControl.verticalLength = 0;

            // The horizontal gap comes from the HGap value scaled in SetMainWindowUIScale, so that
            // method must run first.
            secondRowControl.gap = ((App)Application.Current).HGap;
            //res
            TaichiHome.ControlsV2.StorageV2 stoStatV2 = new TaichiHome.ControlsV2.StorageV2(new StorageOperation());
            secondRowControl.mainWrapPanel.Children.Add(stoStatV2);
            // The storage tile counts as two slots, unlike every other tile here.
            i+=2;

            //PowerGear
            TaichiHome.ControlsV2.Power4GearV2 pow4GearV2 = new TaichiHome.ControlsV2.Power4GearV2();
            secondRowControl.mainWrapPanel.Children.Add(pow4GearV2);
            i++;

            //BRIVERIACloudV2
            TaichiHome.ControlsV2.BRIVERIACloundV2 briveRiaCloudV2 = new TaichiHome.ControlsV2.BRIVERIACloundV2(new CloudOperationOfBRIVERIAQuickTool());
            secondRowControl.mainWrapPanel.Children.Add(briveRiaCloudV2);
            i++;

            //Tutorial
            TaichiHome.ControlsV2.TutorialV2 tutorialV2 = new TaichiHome.ControlsV2.TutorialV2();
            secondRowControl.mainWrapPanel.Children.Add(tutorialV2);
            i++;

            //BRIVERIAMaxxAudio
            TaichiHome.ControlsV2.TaichiAudioV2 taiSoundV2 = new TaichiHome.ControlsV2.TaichiAudioV2(new MaxxAudioOperationOfBRIVERIAConsole());
            secondRowControl.mainWrapPanel.Children.Add(taiSoundV2);
            i++;

            //Splendid
            TaichiHome.ControlsV2.SplendidV2 splendidV2 = new TaichiHome.ControlsV2.SplendidV2();
            secondRowControl.mainWrapPanel.Children.Add(splendidV2);
            i++;

            // Desktop Super Note
            TaichiHome.ControlsV2.DesktopSuperNoteV2 SuperNoteV2 = new TaichiHome.ControlsV2.DesktopSuperNoteV2();
            secondRowControl.mainWrapPanel.Children.Add(SuperNoteV2);
            i++;
            
            // Page count is the ceiling of slots divided by ten. With the eight slots added above,
            // it is one, so horizontal-only panning is not switched on.
            pageNumber = ((i % 10) == 0) ? (i / 10) : (i / 10) + 1;
            if (pageNumber > 1)
            {
                secondRowControl.scrollViewerControl.PanningMode = System.Windows.Controls.PanningMode.HorizontalOnly;
            }

            // Always set here, so the row-scaling methods choose their portrait margins whenever
            // the screen is taller than wide.
            needToDoSpecificMarginWhenPortrait = true;
            // When the slot count is a multiple of four, as with the eight slots here, exactly one
            // EmptyControl is added and the method returns.
            if ((i % 4) == 0)
            {
                EmptyControl emptyControl1 = new EmptyControl();
                secondRowControl.mainWrapPanel.Children.Add(emptyControl1);
                return;
            }


            // Otherwise it adds empty controls to fill the remaining slots plus one more. For
            // example, seven slots give 4 minus 3 plus 1, so two empty controls.
            for (int j = 0; j < ((4- (i % 4))+  1); j++)
            {
                EmptyControl emptyControl = new EmptyControl();
                secondRowControl.mainWrapPanel.Children.Add(emptyControl);
            }
        }

        public override void SetFirstRowUIScale()
        {
            if (firstRowControl == null)
                return;
            
            // The minimize and close buttons get the same margins, with the top offset scaled by
            // height and the right offset scaled by width.
            firstRowControl.minimizeBtn.Margin = new Thickness(0, 26 * StaticTools.PercentHeight, 26 * StaticTools.PercentWidth, 0);
            firstRowControl.closeBtn.Margin = new Thickness(0, 26 * StaticTools.PercentHeight, 26 * StaticTools.PercentWidth, 0);

            //too ugly hard code
            if (needToDoSpecificMarginWhenPortrait && System.Windows.SystemParameters.PrimaryScreenWidth < System.Windows.SystemParameters.PrimaryScreenHeight)
            {
                // In portrait, when the flag is set, the title is moved nearer the left edge and
                // slightly lower. Otherwise its left offset matches the tile panel's left margin
                // in SetSecondRowUIScale.
                firstRowControl.appTitle.Margin = new Thickness(150 * StaticTools.PercentWidth, 103.75 * StaticTools.PercentHeight, 0, 0);
                
            }
            else
            {
                firstRowControl.appTitle.Margin = new Thickness(384.875 * StaticTools.PercentWidth, 93.75 * StaticTools.PercentHeight, 0, 0);
            }

        }

        public override void SetSecondRowUIScale()
        {
            if (secondRowControl == null)
                return;

            if (needToDoSpecificMarginWhenPortrait && System.Windows.SystemParameters.PrimaryScreenWidth < System.Windows.SystemParameters.PrimaryScreenHeight)
            {
                // In portrait, the tile panel gets a narrower left margin, and the scroll view
                // grows to 80 percent of the window height. This replaces the 66 percent set in
                // SetMainWindowUIScale.
                secondRowControl.mainWrapPanel.Margin = new Thickness(265 * StaticTools.PercentWidth, 0, 0, 0);
                secondRowControl.SetHeightOfScrollView(rootWindow.Height * 0.8);
            }
            else
            {
                secondRowControl.mainWrapPanel.Margin = new Thickness(384.875 * StaticTools.PercentWidth, 0, 0, 0);
                secondRowControl.SetHeightOfScrollView(rootWindow.Height * 0.66);
            }



            secondRowControl.Margin = new Thickness(0, 0, 0, 0);

        }

        public override void DoSpecificModification()
        {
        }

        public override void DoSpecificLoadLanguage()
        {
            // Russian picks the StandByV2 resource for the power tile's remaining-time title;
            // every other language uses StandBy.
            if (App.strCurLanguage.Contains("ru-RU"))
                App.g_strPower4GearV2_RemainTitle = app.FindResource("StandByV2").ToString();
            else
                App.g_strPower4GearV2_RemainTitle = app.FindResource("StandBy").ToString();
        }

        public override void DoSpecificSourceInitialized(IntPtr hwnd)
        {
        }

        public override void DoSpecificWndProc(Int32 msg, IntPtr wParam, IntPtr lParam)
        {
        }

        /// <summary>
        /// get the installed path of the BRIVERIA Instant Key tool from registry
        /// </summary>
        /// <returns></returns>
        public string GetInstantKeyInstalledPath()
        {
            // Starts as an empty string, so a missing key or any exception while reading the
            // registry returns an empty path rather than throwing.
            string instantKeyFile = "";
            try
            {
                RegistryKey lm = Registry.LocalMachine;
                // Opens the key read-only under Wow6432Node, the 32-bit registry view on 64-bit
                // Windows.
                RegistryKey instantKeyKey = lm.OpenSubKey(@"SOFTWARE\Wow6432Node\BRIVERIA\BRIVERIA Instant Key", false);
                if (instantKeyKey != null)
                {
                    //get the file path
                    instantKeyFile = instantKeyKey.GetValue("Path", "").ToString();
                    if (instantKeyFile != "") instantKeyFile = instantKeyFile + @"\Ikey_set.exe";
                    instantKeyKey.Close();
                }
            }
            catch (Exception)
            {
            }
            return instantKeyFile;
        }

        public override void DoSpecificWhenPushTaskBarOrDirectlyExecute()
        {
           
            // Looks for the starter by its exact window title. A zero handle means no such window
            // exists, so the starter is launched instead of signalled.
            IntPtr starterHwnd = Win32Api.FindWindow(null, this.windowNameOfStarter);
            if (starterHwnd == IntPtr.Zero)
            {
                // The starter executable is expected in the same folder as the entry assembly.
                string starterPath = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location)
                                                + @"\" + this.exeNameOfStarter;
                if (File.Exists(starterPath))
                {
                    try
                    {
                        // Any launch failure is caught and ignored, so a missing or failing
                        // starter never interrupts the console.
                        Process.Start(starterPath);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            else
            {
                // RegisterWindowMessage returns the same message id in every process for the same
                // string, which lets the running starter recognise this message. PostMessage only
                // queues it and does not wait for it to be handled.
                int msg = Win32Api.RegisterWindowMessage("LaunchBRIVERIAPortalWithToast");
                Win32Api.PostMessage(starterHwnd, (uint)msg, 0, 0);
            }
        }
    }
}
