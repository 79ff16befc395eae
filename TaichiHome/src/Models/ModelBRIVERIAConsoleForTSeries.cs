/*
 * Shapes a full-screen BRIVERIA Console home window for one model and fills its tile panel
 * according to which companion programs the registry and file system show to be installed.
 * InitAllUIContent fixes the call order. SetMainWindowUIScale sets the StaticTools percentages and
 * the App size properties that every later step reads, including HGap for the panel gap.
 * InitUserControls then adds tiles, counts them, works out the page count and sets
 * needToDoSpecificMarginWhenPortrait. The first-row and second-row margin methods read that flag,
 * so they must run after InitUserControls. A separate entry point either launches the starter
 * executable or posts a registered message to its running window.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using TaichiHome.Controls;
using System.Diagnostics;

namespace TaichiHome.Models
{
    class ModelBRIVERIAConsoleForTSeries : BasicModel
    {
        /// <summary>
        /// Only the starter's window title and executable name are used in this file, by
        /// DoSpecificWhenPushTaskBarOrDirectlyExecute.
        /// </summary>
        public ModelBRIVERIAConsoleForTSeries(App app)
            : base(app)
        {
            windowNameOfMainWindow = "BRIVERIA  Console";
            windowNameOfStarter = "vivokey";
            exeNameOfStarter = "BRIVERIA Console Starter.exe";
        }

        /// <summary>
        /// The order matters: scaling percentages and HGap come first, the tile count and portrait
        /// flag next, and the row margins last because they depend on both. The wrap panel is
        /// arranged only after all its children exist.
        /// </summary>
        public override void InitAllUIContent()
        {
            SetUIResourceResolution();
            SetMainWindowUIScale();
            InitUserControls();
            SetFirstRowUIScale();
            SetSecondRowUIScale();
            secondRowControl.ArrangeLocationOfAllControls();
        }

        /// <summary>
        /// Nothing is chosen per resolution here; all sizing comes from the percentages computed in
        /// SetMainWindowUIScale.
        /// </summary>
        public override void SetUIResourceResolution()
        {
        }

        public override void SetMainWindowUIScale()
        {
            // With no window, the percentages and App sizes are left unchanged, so later scaling
            // uses whatever values they already held.
            if (rootWindow == null)
            {
                return;
            }

            //메인윈도우 크기와 위치
            rootWindow.Left = 0;
            // The window is placed at the origin of the primary screen and sized to that screen,
            // not to the screen it may currently be on.
            rootWindow.Top = 0;
            rootWindow.Width = SystemParameters.PrimaryScreenWidth;
            rootWindow.Height = SystemParameters.PrimaryScreenHeight;

            // CurrentWidth and CurrentHeight record the full screen size before the one-pixel
            // height reduction below.
            StaticTools.CurrentWidth = rootWindow.Width;
            StaticTools.CurrentHeight = rootWindow.Height;

            //창이 전체화면되지 않도록.
            rootWindow.Height -= 1;

            // A wider than tall screen is scaled against a 1920x1080 reference and a taller one
            // against 1080x1920. For example, a 2560x1600 screen gives PercentWidth 2560/1920 ≈
            // 1.333 and PercentHeight 1599/1080 ≈ 1.481, because the height has already been
            // reduced by one.
            if (rootWindow.Width > rootWindow.Height)//월패가로화면
            {
                //라벨 크기 비율
                StaticTools.PercentWidth = (double)rootWindow.Width / 1920;
                // The percentages use the reduced height, so on a 1080-pixel-high screen
                // PercentHeight is 1079/1080, not exactly 1.
                StaticTools.PercentHeight = (double)rootWindow.Height / 1080;

                //첫번째, 두번째 줄 높이
                rootWindow.mainGrid.RowDefinitions[0].Height
                    = new GridLength(rootWindow.Height * 0.17);
                // In landscape the first row takes 17% of the window height and the tile area
                // takes 83%.
                rootWindow.mainGrid.RowDefinitions[1].Height
                    = new GridLength(rootWindow.Height * 0.83);

                ((App)Application.Current).CloudItemWidth = 414.0 * StaticTools.PercentWidth;
                ((App)Application.Current).CloudItemHeight = 364.0 * StaticTools.PercentHeight;
            }
            else//월패세로화면
            {
                //라벨 크기 비율
                StaticTools.PercentWidth = (double)rootWindow.Width / 1080;
                // In portrait the reference dimensions swap, and the cloud item's 414 and 364 base
                // sizes below swap as well.
                StaticTools.PercentHeight = (double)rootWindow.Height / 1920;

                //첫번째, 두번째 줄 높이
                rootWindow.mainGrid.RowDefinitions[0].Height
                    = new GridLength(rootWindow.Height * 0.1);
                // In portrait the first row shrinks to 10% and the tile area grows to 90%.
                rootWindow.mainGrid.RowDefinitions[1].Height
                    = new GridLength(rootWindow.Height * 0.9);

                ((App)Application.Current).CloudItemWidth = 364.0 * StaticTools.PercentWidth;
                ((App)Application.Current).CloudItemHeight = 414.0 * StaticTools.PercentHeight;

            }

            //닫기버튼 크기
            ((App)Application.Current).CloseButtonWidth = 40.0 * StaticTools.PercentHeight;
            ((App)Application.Current).CloseButtonHeight = 40.0 * StaticTools.PercentHeight;
            
            //타일 크기
            ((App)Application.Current).Width1 = 350.0 * StaticTools.PercentWidth;
            ((App)Application.Current).Height1 = 361.0 * StaticTools.PercentHeight;
            ((App)Application.Current).Height2 = 710.0 * StaticTools.PercentHeight;

            ((App)Application.Current).HGap = -9.6 * StaticTools.PercentWidth;
            ((App)Application.Current).VGap = -10 * StaticTools.PercentHeight;
            ((App)Application.Current).ControlHeight1 = ((App)Application.Current).Height1;
            ((App)Application.Current).ControlHeight2 = ((App)Application.Current).Height2;

            ((App)Application.Current).TileTitleFontSize = 22.0 * StaticTools.PercentWidth;

            ((App)Application.Current).SwitchBackgroundhWidth = 112.0 * StaticTools.PercentWidth;
            ((App)Application.Current).SwitchBackgroundhHeight = 56.0 * StaticTools.PercentHeight;
            ((App)Application.Current).SwitchButtonWidth = 54.0 * StaticTools.PercentWidth;
            ((App)Application.Current).SwitchButtonHeight = 57.0 * StaticTools.PercentHeight;

            ((App)Application.Current).QuickToggleButtonFontSize = 21 * StaticTools.PercentWidth;

            ((App)Application.Current).batteryStatusImageWidth = 38.57 * StaticTools.PercentWidth;
            ((App)Application.Current).batteryStatusImageHeight = 20 * StaticTools.PercentHeight;
            ((App)Application.Current).BatteryRemainTBXFontSize = 20 * StaticTools.PercentWidth;

            ((App)Application.Current).TitleWidth = 695 * StaticTools.PercentWidth;
            ((App)Application.Current).TitleHeight = 77 * StaticTools.PercentHeight;
            ((App)Application.Current).TitleColorBarWidth = 11.52 * StaticTools.PercentWidth;
            ((App)Application.Current).TitleColorBarHeight = 68 * StaticTools.PercentHeight;

            // The scroll view gets 76% of the window height whatever the orientation. Its width is
            // published through App as the full window width.
            secondRowControl.SetHeightOfScrollView(rootWindow.Height * 0.76);
            ((App)Application.Current).ScrollViewerWidth = rootWindow.Width;
        }

        public override void InitUserControls()
        {
            // With no second row nothing is rebuilt, and needToDoSpecificMarginWhenPortrait keeps
            // its previous value.
            if (secondRowControl != null)
            {

                int count = 0;

                // The panel and its running lengths are reset so a repeated call rebuilds from
                // scratch instead of appending. The gap is taken from HGap, which
                // SetMainWindowUIScale must already have set.
                secondRowControl.mainWrapPanel.Children.Clear();
                secondRowControl.horizationLength = 0;
                secondRowControl.verticalLength = 0;
                secondRowControl.gap = ((App)Application.Current).HGap;

                bool bIsP4GInstalled =  false;

                bIsP4GInstalled = IsP4GInstalled();

                bool bIsWebStorageInstalled = false;
                bIsWebStorageInstalled = IsWebStorageInstalled();

                bool bIsLiveUpdateInstalled = false;

                bIsLiveUpdateInstalled = IsLiveUpdateInstalled();

                bool bIsTaichiAudioInstalled = false;
                bIsTaichiAudioInstalled = IsTaichiAudioInstalled();

                bool bIsSplendidInstalled = false;
                bIsSplendidInstalled = IsSplendidInstalled();

                bool bIsBacktrackerInstalled = false;
                bIsBacktrackerInstalled = IsBacktrackerInstalled();

                bool bIsSuperNoteInstalled = false;
                bIsSuperNoteInstalled = IsSuperNoteInstalled();

                #region
                // The combined cloud tile is enabled only when both web storage and live update
                // are found.
                bool bIsBRIVERIACloudEnabled = false;
                if (bIsWebStorageInstalled)
                {
                    if (bIsLiveUpdateInstalled)
                    {
                        bIsBRIVERIACloudEnabled = true;
                    }
                }

                Storage_QuickTool pStorage = new Storage_QuickTool(new StorageOperationOfBRIVERIAQuickTool());
                secondRowControl.mainWrapPanel.Children.Add(pStorage);
                // The storage tile is always added and counts as two toward the page calculation.
                count += 2;

                // The power tile appears only when the P4GHybrid key names an existing file.
                if (bIsP4GInstalled)
                {
                    Power4Gear_TSeries myPower4Gear = new Power4Gear_TSeries();
                    secondRowControl.mainWrapPanel.Children.Add(myPower4Gear);
                    count++;
                }
                
                //BRIVERIA Cloud/WebStorage/Liveupdate



                if (bIsBRIVERIACloudEnabled)
                {
                    // At most one of the cloud, web storage and live update tiles is added, chosen
                    // in that order of preference.
                    BRIVERIAClound myBRIVERIACloud = new BRIVERIAClound(new CloudOperationOfBRIVERIAQuickTool());
                    secondRowControl.mainWrapPanel.Children.Add(myBRIVERIACloud);
                    count++;
                }
                else if (bIsWebStorageInstalled)
                {
                    WebStorage_TSeries myWebStorage = new WebStorage_TSeries();
                    secondRowControl.mainWrapPanel.Children.Add(myWebStorage);
                    count++;
                }
                else if (bIsLiveUpdateInstalled)
                {
                    LiveUpdate_TSeries myLiveUpdate = new LiveUpdate_TSeries();
                    secondRowControl.mainWrapPanel.Children.Add(myLiveUpdate);
                    count++;
                }
                
                // The ambient light and tutorial tiles are added without any install check.
                AmbientLightSensor myALS = new AmbientLightSensor();
                secondRowControl.mainWrapPanel.Children.Add(myALS);
                count++;

                Tutorial_VivoBook myTutorial = new Tutorial_VivoBook();
                secondRowControl.mainWrapPanel.Children.Add(myTutorial);
                count++;

                if (bIsTaichiAudioInstalled)
                {
                    // The audio tile depends only on the Realtek audio key existing, because
                    // IsTaichiAudioInstalled checks for no file.
                    TaichiAudio pAudio = new TaichiAudio(new MaxxAudioOperationOfBRIVERIAConsole());
                    secondRowControl.mainWrapPanel.Children.Add(pAudio);
                    count++;
                }

                if (bIsSplendidInstalled)
                {
                    Splendid mySplendid = new Splendid();
                    secondRowControl.mainWrapPanel.Children.Add(mySplendid);
                    count++;
                }

                if (bIsBacktrackerInstalled)
                {
                    BRIVERIABackTracker pBacktracker = new BRIVERIABackTracker();
                    secondRowControl.mainWrapPanel.Children.Add(pBacktracker);
                    count++;
                }

                if (bIsSuperNoteInstalled)
                {
                    DesktopSuperNote pSuperNote = new DesktopSuperNote();
                    secondRowControl.mainWrapPanel.Children.Add(pSuperNote);
                    count++;
                }

                // This is a ceiling division by 10 tile slots per page. For example, count 12
                // gives 12 % 10 = 2, so 1 + 1 = 2 pages, while count 10 gives exactly 1.
                pageNumber = (count % 10) == 0 ? count / 10 : (count / 10 + 1);
                if (pageNumber > 1)
                {
                    // Horizontal-only panning is set only when more than one page exists.
                    // Otherwise the scroll viewer's existing panning mode is left as it is.
                    secondRowControl.scrollViewerControl.PanningMode =
                        PanningMode.HorizontalOnly;
                }

                //only for tablet.
                if (count >= 10)
                {
                    // The flag only takes effect when the primary screen is taller than wide; both
                    // row-scaling methods test that condition again.
                    needToDoSpecificMarginWhenPortrait = true;
                }
                else
                {
                    needToDoSpecificMarginWhenPortrait = false;
                }

                // Empty placeholder tiles pad the end of the panel. When count is a multiple of 4,
                // one is added. Otherwise 4 - count % 4 + 1 are added: count 7 gives 7 % 4 = 3, so
                // 2 empties.
                if (count % 4 == 0)
                {
                    EmptyControl emptyControl = new EmptyControl();
                    secondRowControl.mainWrapPanel.Children.Add(emptyControl);
                }
                else
                {
                    for (int i = 0; i < 4 - count % 4 + 1; i++)
                    {
                        EmptyControl emptyControl = new EmptyControl();
                        secondRowControl.mainWrapPanel.Children.Add(emptyControl);
                    }
                }

                #endregion
            }
        }

        public override void SetFirstRowUIScale()
        {
           
            // Both buttons get the same top and right inset, scaled by height and width
            // respectively.
            if (firstRowControl == null)
            {
                return;
            }

            firstRowControl.minimizeBtn.Margin = new Thickness(0,
                26.0 * StaticTools.PercentHeight,
                26.0 * StaticTools.PercentWidth,
                0);
            firstRowControl.closeBtn.Margin = new Thickness(0,
                26.0 * StaticTools.PercentHeight,
                26.0 * StaticTools.PercentWidth,
                0);

            // On a portrait screen with ten or more counted tiles, the title moves left to match
            // the narrower panel margin set in SetSecondRowUIScale (40 against 120 reference
            // pixels).
            if (needToDoSpecificMarginWhenPortrait && SystemParameters.PrimaryScreenWidth < SystemParameters.PrimaryScreenHeight)
            {
                firstRowControl.appTitle.Margin = new Thickness(40 * StaticTools.PercentWidth,
                    83.0 * StaticTools.PercentHeight,
                    0,
                    3.0 * StaticTools.PercentHeight);
            }
            else
            {
                firstRowControl.appTitle.Margin = new Thickness(120 * StaticTools.PercentWidth,
                    83.0 * StaticTools.PercentHeight,
                    0,
                    3.0 * StaticTools.PercentHeight);
            }
        }

        public override void SetSecondRowUIScale()
        {

            if (secondRowControl == null)
            {
                return;
            }

            // The left margin shrinks from 113 to 33 reference pixels under the same condition
            // used for the title, which keeps the title and the tiles aligned. The right margin is
            // 143 in both cases.
            if (needToDoSpecificMarginWhenPortrait && SystemParameters.PrimaryScreenWidth < SystemParameters.PrimaryScreenHeight) //portrait mode.
            {
                secondRowControl.mainWrapPanel.Margin = new Thickness(33.0 * StaticTools.PercentWidth,
                    0,
                    143.0 * StaticTools.PercentWidth,
                    0);
            }
            else
            {
                secondRowControl.mainWrapPanel.Margin = new Thickness(113.0 * StaticTools.PercentWidth,
                    0,
                    143.0 * StaticTools.PercentWidth,
                    0);
            }

            // A 10-pixel reference gap, scaled by height, separates the tile area from the first
            // row.
            secondRowControl.Margin = new Thickness(0,
                10.0 * StaticTools.PercentHeight,
                0,
                0);
        }

        /// <summary>
        /// The model-specific hooks for modification, language loading, window source setup and
        /// window messages are deliberately empty here.
        /// </summary>
        public override void DoSpecificModification()
        {
        }

        public override void DoSpecificLoadLanguage()
        {
        }

        public override void DoSpecificSourceInitialized(IntPtr hwnd)
        {
        }

        public override void DoSpecificWndProc(int msg, IntPtr wParam, IntPtr lParam)
        {
        }

        /// <summary>
        /// Returns an empty string when the key is missing or cannot be read, or when it holds no
        /// Path value.
        /// </summary>
        public string GetInstantKeyInstalledPath()
        {
            // The empty string is kept when no Path value exists, and in that case no executable
            // name is appended.
            string result = "";
            try
            {
                RegistryKey myReg = Registry.LocalMachine;
                // Only the 32-bit registry node is read here, on any OS bitness, unlike the
                // install checks below that branch on Environment.Is64BitOperatingSystem.
                RegistryKey iKeyReg = myReg.OpenSubKey(@"SOFTWARE\Wow6432Node\BRIVERIA\BRIVERIA Instant Key", false);
                if (iKeyReg != null)
                {
                    result = iKeyReg.GetValue("Path", "").ToString();
                    if (result != "") result = result + @"\Ikey_set.exe";
                    iKeyReg.Close();
                }
            }
            catch (Exception e) { }

            return result;
        }

        public override void DoSpecificWhenPushTaskBarOrDirectlyExecute()
        {
            // The starter is detected by its exact window title, with no class name, so any
            // top-level window with that title counts as running.
            IntPtr hwnd = Win32Api.FindWindow(null, windowNameOfStarter);

            if (hwnd == IntPtr.Zero)//no starter is running.
            {
                // The starter is expected beside the entry executable. If the file is missing,
                // nothing happens, and a failed launch is silently ignored.
                String starterPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + @"\" + exeNameOfStarter;

                if (File.Exists(starterPath))
                {
                    try
                    {
                        Process.Start(starterPath);
                    }
                    catch (Exception e) { }
                }
            }
            else
            {
                // RegisterWindowMessage returns the same message id for the same string in every
                // process, so the starter can recognise it. PostMessage queues the message without
                // waiting for it to be handled.
                int msg = Win32Api.RegisterWindowMessage("LaunchBRIVERIAPortalWithToast");
                Win32Api.PostMessage(hwnd, (uint)msg, 0, 0);
            }
        }

        /// <summary>
        /// Returns true only when the Path value exists and names an existing file. Any exception,
        /// including one from the lookup, yields false.
        /// </summary>
        private bool IsP4GInstalled()
        {
            bool bRet = false;
            String strPath = "";
            try
            {
                RegistryKey myReg;
                if (Environment.Is64BitOperatingSystem)
                {
                    // On a 64-bit OS the 64-bit registry view is opened explicitly, so the native
                    // key is read even if this process runs as 32-bit.
                    RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                    myReg = localKey.OpenSubKey(@"SOFTWARE\BRIVERIA\P4GHybrid", false);
                }
                else
                {
                    myReg = Registry.LocalMachine;
                    myReg = myReg.OpenSubKey(@"SOFTWARE\BRIVERIA\P4GHybrid", false);
                }

                if (myReg != null)
                {
                    // "NotFound" is the default that distinguishes a missing value from a real
                    // path.
                    strPath = myReg.GetValue("Path", "NotFound").ToString();
                    if (strPath != "NotFound" && File.Exists(strPath))
                    {
                        bRet = true;
                    }
                }
                myReg.Close();
            }
            catch (Exception e)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// The Backtracker Path value is a folder, and the executable name is appended before the
        /// existence check.
        /// </summary>
        private bool IsBacktrackerInstalled()
        {
            bool bRet = false;
            String strPath = "";
            try
            {
                RegistryKey myReg = Registry.LocalMachine;
                RegistryKey iKeyReg;

                if (Environment.Is64BitOperatingSystem)
                {
                    // On a 64-bit OS the key is read from the Wow6432Node branch, where 32-bit
                    // programs register.
                    iKeyReg = myReg.OpenSubKey(@"SOFTWARE\Wow6432Node\BRIVERIA\BRIVERIA Backtracker", false);
                }
                else
                {
                    iKeyReg = myReg.OpenSubKey(@"SOFTWARE\BRIVERIA\BRIVERIA Backtracker", false);
                }

                if (iKeyReg != null)
                {
                    strPath = iKeyReg.GetValue("Path", "").ToString() + @"\BRIVERIA Backtracker.exe";
                    if (strPath != "" && File.Exists(strPath))
                    {
                        bRet = true;
                    }
                }
                iKeyReg.Close();
            }
            catch (Exception e)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Only the presence of the Realtek audio key is tested; no file is checked.
        /// </summary>
        private bool IsTaichiAudioInstalled()
        {
            bool bRet = false;
            try
            {
                RegistryKey myReg = Registry.LocalMachine;
                RegistryKey iKeyReg = myReg.OpenSubKey(@"SOFTWARE\Realtek\Audio", false);
                if (iKeyReg != null)
                {
                    bRet = true;
                }
                iKeyReg.Close();
            }
            catch (Exception e)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// This follows the same pattern as the P4G check, but it reaches the 32-bit branch through
        /// an explicit Wow6432Node path instead of a registry view.
        /// </summary>
        private bool IsSplendidInstalled()
        {
            bool bRet = false;
            String strPath = "";
            try
            {
                RegistryKey myReg = Registry.LocalMachine;
                RegistryKey iKeyReg;
                if (Environment.Is64BitOperatingSystem)
                {
                    iKeyReg = myReg.OpenSubKey(@"SOFTWARE\Wow6432Node\BRIVERIA\BRIVERIA Splendid", false);
                }
                else
                {
                    iKeyReg = myReg.OpenSubKey(@"SOFTWARE\BRIVERIA\BRIVERIA Splendid", false);
                }

                if (iKeyReg != null)
                {
                    strPath = iKeyReg.GetValue("Path", "NotFound").ToString();
                    if (strPath != "NotFound" && File.Exists(strPath))
                    {
                        bRet = true;
                    }
                }
                iKeyReg.Close();
            }
            catch (Exception e)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// The executable path is taken from the file type's DefaultIcon default value, which holds
        /// the path followed by an icon index.
        /// </summary>
        private bool IsSuperNoteInstalled()
        {
            bool bRet = false;
            String strPath = "";

            try
            {
                RegistryKey myReg = Registry.ClassesRoot;
                RegistryKey defaultIconReg = myReg.OpenSubKey(@"SupernoteForDesktopFile\DefaultIcon", false);
                if (defaultIconReg != null)
                {
                    String result = defaultIconReg.GetValue("", "NotFound").ToString();
                    if (result != "NotFound")
                    {
                        // The last two characters are dropped, so only a single-digit icon index
                        // of the form ",N" is removed cleanly.
                        strPath = result.Substring(0, (result.Length - 2));//change from "C:\a\b.exe,0" to "C:\a\b.exe".                                
                        if (File.Exists(strPath))
                        {
                            bRet = true;
                        }
                    }
                }
                defaultIconReg.Close();
            }
            catch (Exception e)
            {
                bRet = false;
            }
            return bRet;
        }

        private bool IsWebStorageInstalled()
        {
            bool bRet = false;
            String strPath = "";
            // Registry.GetValue takes a full key name that includes the hive. The initial value is
            // replaced in both branches below.
            String strKeyPath = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\ECAREME\\OmniStore\\YoStore";
            if (Environment.Is64BitOperatingSystem)
            {
                strKeyPath = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\ECAREME\\OmniStore\\YoStore";
            }
            else
            {
                strKeyPath = "HKEY_LOCAL_MACHINE\\SOFTWARE\\ECAREME\\OmniStore\\YoStore";
            }

            try
            {
                // Registry.GetValue returns null when the key is missing and the "" default when
                // only the value is missing. The IsNullOrEmpty test below covers both. A
                // non-string value makes the cast throw, which leaves strPath empty.
                strPath = (String)Registry.GetValue(strKeyPath, "Path", "");               
            }
            catch (Exception e) { }
            

            if (!string.IsNullOrEmpty(strPath))
            {
                // The executable name is concatenated with no separator, so the stored Path must
                // already end with a backslash for the file to be found.
                strPath += "BriveriaWSPanel.exe";

                if (File.Exists(strPath))
                {
                    bRet = true;
                }
            }
             
            return bRet;
        }

        private bool IsLiveUpdateInstalled()
        {
            bool bRet = false;
            String strPath = "";
            // Same lookup as the web storage check, except the Path value must itself name an
            // existing file, with nothing appended.
            String strKeyPath = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\BRIVERIA\\BRIVERIA Live Update";
            if (Environment.Is64BitOperatingSystem)
            {
                strKeyPath = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\BRIVERIA\\BRIVERIA Live Update";
            }
            else
            {
                strKeyPath = "HKEY_LOCAL_MACHINE\\SOFTWARE\\BRIVERIA\\BRIVERIA Live Update";
            }

            try
            {
                strPath = (String)Registry.GetValue(strKeyPath, "Path", "");
            }
            catch (Exception e) { }

            if (!string.IsNullOrEmpty(strPath) && File.Exists(strPath))
            {
                bRet = true;
            }
            return bRet;
        }
    }
}
