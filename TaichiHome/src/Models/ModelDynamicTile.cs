/*
 * Builds the dashboard from a tile list stored in the registry and sizes every element against a
 * design resolution. InitAllUIContent fixes the call order. SetMainWindowUIScale stores scale
 * factors in StaticTools and pixel sizes on the App object. InitUserControls then reads the gap
 * from App, fills the second row's wrap panel, and uses its item count to set
 * needToDoSpecificMarginWhenPortrait, which the two row-scaling methods read afterwards. The
 * design resolution fields start at 1366x768 and change only in DoSpecificLoadUIResource, so
 * registry values affect scaling only if that method ran before SetMainWindowUIScale.
 */
using System;
using System.Windows;
using System.IO;
using Microsoft.Win32;
using System.Windows.Controls;
using System.Windows.Automation.Provider;
using System.Windows.Automation.Peers;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Automation;
using System.Windows.Media.Animation;
using System.Runtime.Serialization.Formatters.Binary;
using System.Management;
using System.Windows.Resources;
using System.Xml.XPath;
using System.Xml.Xsl;


using TaichiHome.ControlsV2;
using TaichiHome.Controls;

using Microsoft.Win32;
using BRIVERIAPowerScheme;
namespace TaichiHome.Models
{
    /// <summary>
    /// Dashboard layout whose tiles come from the registry key SOFTWARE\BRIVERIA\BRIVERIA
    /// ConsoleLayout; the design sizes are the reference resolution, set to 1366x768 here and
    /// replaced by the registry values in DoSpecificLoadUIResource.
    /// </summary>
    class ModelDynamicTile : BasicModel
    {
        /// <summary>
        /// Design height. In landscape it divides the window height; in portrait it divides the
        /// width, because the two divisors swap when the screen is not wider than tall.
        /// </summary>
        int Vertical_Resolution;
        /// <summary>
        /// Design width. It is the landscape width divisor and the portrait height divisor.
        /// </summary>
        int Horizontal_Resolution;

        public ModelDynamicTile(App app) : base(app)
        {
            // Int fields start at zero, so these defaults keep the scale divisors in
            // SetMainWindowUIScale nonzero until DoSpecificLoadUIResource replaces them.
            this.Vertical_Resolution = 768;
            this.Horizontal_Resolution = 1366;
            // Title and starter names are kept in base-class fields exactly as written, including
            // the double space in the title.
            this.windowNameOfMainWindow = "BRIVERIA  Console";
            this.windowNameOfStarter = "vivokey";
            this.exeNameOfStarter = "BRIVERIA Console Starter.exe";
        }

        public override void InitAllUIContent()
        {
            this.SetUIResourceResolution();
            this.SetMainWindowUIScale();
            this.InitUserControls();
            this.SetFirstRowUIScale();
            this.SetSecondRowUIScale();
            // Runs last so it positions the controls that InitUserControls put into the wrap
            // panel, trailing empty controls included.
            this.secondRowControl.ArrangeLocationOfAllControls();
        }

        /// <summary>
        /// Empty for this layout: the design resolution is read in DoSpecificLoadUIResource
        /// instead.
        /// </summary>
        public override void SetUIResourceResolution()
        {
        }

        public override void SetMainWindowUIScale()
        {
            // Without a root window nothing is sized, and the App size properties keep whatever
            // values they had before.
            if (this.rootWindow == null)
            {
                return;
            }
            this.rootWindow.Left = 0;
            this.rootWindow.Top = 0;
            this.rootWindow.Width = SystemParameters.PrimaryScreenWidth;
            this.rootWindow.Height = SystemParameters.PrimaryScreenHeight;
            // The full screen size is recorded before the one-pixel reduction below, so
            // StaticTools.CurrentHeight stays one pixel taller than the window.
            StaticTools.CurrentWidth = this.rootWindow.Width;
            StaticTools.CurrentHeight = this.rootWindow.Height;
            // The scale factors, row heights and scroll view height that follow all use this
            // reduced height.
            this.rootWindow.Height -= 1;

            // A square screen takes the portrait branch, because the test is strictly greater.
            if (this.rootWindow.Width > this.rootWindow.Height)
            {
                //This displayer is Landscape
                StaticTools.PercentWidth = this.rootWindow.Width / this.Horizontal_Resolution;
                // Example at 1920x1080 with the default 1366x768 design: the height is 1079 here,
                // so PercentWidth is 1920/1366 ≈ 1.406 and PercentHeight is 1079/768 ≈ 1.405. Row
                // 0 gets 0.17 × 1079 ≈ 183.4 and row 1 about 895.6.
                StaticTools.PercentHeight = this.rootWindow.Height / this.Vertical_Resolution;
                this.rootWindow.mainGrid.RowDefinitions[0].Height = new GridLength(this.rootWindow.Height * (double)0.17);
                this.rootWindow.mainGrid.RowDefinitions[1].Height = new GridLength(this.rootWindow.Height * (double)0.83);

                ((App)Application.Current).CloudItemWidth = 414 * StaticTools.PercentWidth;
                ((App)Application.Current).CloudItemHeight = 364 * StaticTools.PercentHeight;

            }
            else
            {
                //This displayer is Portrait
                StaticTools.PercentWidth = this.rootWindow.Width / this.Vertical_Resolution;
                // Portrait swaps the divisors. At 1080x1920 the height is 1919, PercentWidth is
                // 1080/768 ≈ 1.406 and PercentHeight is 1919/1366 ≈ 1.405, and the cloud item's
                // 364 and 414 design sizes swap as well.
                StaticTools.PercentHeight = this.rootWindow.Height / this.Horizontal_Resolution;

                // Portrait gives the first row a smaller share: 10% and 90% of the reduced height.
                this.rootWindow.mainGrid.RowDefinitions[0].Height = new GridLength(this.rootWindow.Height * (double)0.1);
                this.rootWindow.mainGrid.RowDefinitions[1].Height = new GridLength(this.rootWindow.Height * (double)0.9);

                ((App)Application.Current).CloudItemWidth = 364 * StaticTools.PercentWidth;
                ((App)Application.Current).CloudItemHeight = 414 * StaticTools.PercentHeight;
            }


            ((App)Application.Current).CloseButtonWidth = 40 * StaticTools.PercentHeight;
            ((App)Application.Current).CloseButtonHeight = 40 * StaticTools.PercentHeight;


            ((App)Application.Current).Width1 = 350 * (StaticTools.PercentWidth);
            ((App)Application.Current).Height1 = 361 * (StaticTools.PercentHeight);
            ((App)Application.Current).Height2 = 710 * StaticTools.PercentHeight;

            ((App)Application.Current).HGap = -9.6 * StaticTools.PercentWidth;
            ((App)Application.Current).VGap = -10 * StaticTools.PercentHeight;

            ((App)Application.Current).ControlHeight1 = ((App)Application.Current).Height1;
            ((App)Application.Current).ControlHeight2 = ((App)Application.Current).Height2;

            ((App)Application.Current).TileTitleFontSize = 22 * StaticTools.PercentWidth;

            ((App)Application.Current).SwitchBackgroundhWidth = 112 * StaticTools.PercentWidth;
            ((App)Application.Current).SwitchBackgroundhHeight = 56 * StaticTools.PercentHeight;

            ((App)Application.Current).SwitchButtonWidth = 54 * StaticTools.PercentWidth;
            ((App)Application.Current).SwitchButtonHeight = 57 * StaticTools.PercentHeight;

            ((App)Application.Current).QuickToggleButtonFontSize = 21 * StaticTools.PercentWidth;

            ((App)Application.Current).batteryStatusImageWidth = 38.57 * StaticTools.PercentWidth;
            ((App)Application.Current).batteryStatusImageHeight = 20 * StaticTools.PercentHeight;
            ((App)Application.Current).BatteryRemainTBXFontSize = 20 * StaticTools.PercentWidth;

            ((App)Application.Current).TitleWidth = 695 * StaticTools.PercentWidth;
            ((App)Application.Current).TitleHeight = 77 * StaticTools.PercentHeight;

            ((App)Application.Current).TitleColorBarWidth = 11.52 * StaticTools.PercentWidth;
            ((App)Application.Current).TitleColorBarHeight = 68 * StaticTools.PercentHeight;

            // The scroll view gets 76% of the reduced window height, less than row 1's 83% or 90%
            // share. The scroll viewer width is the full window width.
            this.secondRowControl.SetHeightOfScrollView(this.rootWindow.Height * (double)0.76);
            ((App)Application.Current).ScrollViewerWidth = this.rootWindow.Width;




        }

        public override void InitUserControls()
        {
            // With no second-row control there is nowhere to place tiles, so pageNumber and the
            // portrait flag keep their previous values.
            if (this.secondRowControl == null)
            {
                return;
            }

            int totalTileItem = 0;
            int totalTileCounter = 0;
            // The 64-bit view is requested explicitly, so the layout key is read from the same
            // place whatever the process bitness.
            RegistryKey reg64bit = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            if (reg64bit == null)
            {
                return;
            }
            RegistryKey keyname = reg64bit.OpenSubKey("SOFTWARE\\BRIVERIA\\BRIVERIA ConsoleLayout");
            if (keyname != null)
            {

                // TileCount is read as a DWORD. When it is absent the count is 0.
                totalTileCounter = (int)keyname.GetValue("TileCount", 0);

                // Only a positive count clears the panel. With the key missing or a zero count,
                // the existing children stay and only the trailing empty controls below are added.
                if (totalTileCounter > 0)
                {
                    this.secondRowControl.mainWrapPanel.Children.Clear();
                    // The running lengths are reset and the gap is copied from the HGap that
                    // SetMainWindowUIScale computed, so that method must have run first.
                    this.secondRowControl.horizationLength = 0;
                    this.secondRowControl.verticalLength = 0;
                    this.secondRowControl.gap = ((App)Application.Current).HGap;

                    StorageOperationOfBRIVERIAQuickTool storage = new StorageOperationOfBRIVERIAQuickTool();

                    // The storage tile always comes first and counts as two items, so the total
                    // starts at 2 before any registry tile.
                    Storage_QuickTool storageControl = new Storage_QuickTool(storage);
                    secondRowControl.mainWrapPanel.Children.Add(storageControl);
                    totalTileItem = 2;

                    string tileName = string.Empty;

                    // Tile values are named by position, 1 through TileCount. A missing position
                    // reads as EmptyTile, which AddTileItem turns into an empty control that still
                    // counts.
                    for (int i = 1; i <= totalTileCounter; i++)
                    {
                        tileName = keyname.GetValue(i.ToString(), "EmptyTile", RegistryValueOptions.DoNotExpandEnvironmentNames).ToString();
                        AddTileItem(tileName, ref totalTileItem);
                    }
                }

                keyname.Close();
            }

            reg64bit.Close();

            // Ten items make a page, rounded up. For example, 12 items give 12/10 + 1 = 2 pages,
            // 10 give 1, and 0 give 0.
            this.pageNumber = (totalTileItem) % 10 == 0 ? totalTileItem / 10 : ((totalTileItem / 10) + 1);
            if (this.pageNumber > 1)
            {
                this.secondRowControl.scrollViewerControl.PanningMode = PanningMode.HorizontalOnly;
            }

            // Ten or more items turn on the narrower portrait margins applied in
            // SetFirstRowUIScale and SetSecondRowUIScale.
            if (totalTileItem >= 10)
            {
                this.needToDoSpecificMarginWhenPortrait = true;
            }
            else
            {
                this.needToDoSpecificMarginWhenPortrait = false;
            }

            // Pads the panel with empty controls. A total that is a multiple of 4 gets one; any
            // other total gets 4 − (total mod 4) + 1. Example: storage (2) plus three tiles is 5,
            // which gets 4 − 1 + 1 = 4 empties, while a total of 8 gets 1.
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

        /// <summary>
        /// Maps one stored tile name to a new control, appends it to the wrap panel and raises the
        /// running count through the ref parameter. Names are compared exactly and
        /// case-sensitively, so registry spellings must match these literals. An unknown name
        /// yields a counted empty control. A known tile whose install check fails yields null and
        /// adds nothing.
        /// </summary>
        public void AddTileItem(string TileName, ref int addItem)
        {
            UIElement newItem = null;

            if (TileName == "Power4Gear")
            {
                Power4Gear power4GearControl = new Power4Gear();
                newItem = power4GearControl;
            }

            else if (TileName == "BRIVERIA Cloud")
            {
                CloudOperationOfBRIVERIAQuickTool cloud = new CloudOperationOfBRIVERIAQuickTool();
                BRIVERIAClound cloudControl = new BRIVERIAClound(cloud);
                newItem = cloudControl;
            }

            else if (TileName == "TouchPad")
            {
                TouchPadOperationOfVivoBook vivobook = new TouchPadOperationOfVivoBook();
                TouchPad TouchPadControl = new TouchPad(vivobook);
                newItem = TouchPadControl;
            }

            else if (TileName == "Toturial")
            {
                Tutorial_VivoBook tutorial_vivobook = new Tutorial_VivoBook();
                newItem = tutorial_vivobook;
            }

            else if (TileName == "Audio Wizard")
            {
                MaxxAudioOperationOfBRIVERIAConsole taichiAudio = new MaxxAudioOperationOfBRIVERIAConsole();
                TaichiAudio SpeakControl = new TaichiAudio(taichiAudio);
                newItem = SpeakControl;
            }
            else if (TileName == "Splieded")
            {
                Splendid splendidControl = new Splendid();
                newItem = splendidControl;
            }
            else if (TileName == "Video Magic")
            {
                if (TaichiHome.Controls.VideoMagic.GetVideoMagicInstalledPath() != "")
                {
                    VideoMagic videomagicControl = new VideoMagic();
                    newItem = videomagicControl;
                }
            }
            else if (TileName == "Instant Key")
            {
                // GetInstantKeyInstalledPath returns "" when the registry key or its Path value is
                // absent or reading fails. Otherwise the result ends with the exe name, even if the
                // exe file is missing.
                string strInstantKeyPath = this.GetInstantKeyInstalledPath();
                if (strInstantKeyPath != "")
                {
                    BRIVERIAInstantKey InstantKEYControl = new BRIVERIAInstantKey();
                    InstantKEYControl.strExePath = strInstantKeyPath;
                    newItem = InstantKEYControl;
                }
            }
            else if (TileName == "CameraRotation")
            {
                CameraRotation cameraRotationControl = new CameraRotation();
                newItem = cameraRotationControl;
            }
            else if (TileName == "PowerModeSwitch")
            {
                PowerModeSwitch powerModeSwitchControl = new PowerModeSwitch();
                newItem = powerModeSwitchControl;
            }
            else if (TileName == "Ambient Light Sensor")
            {
                AmbientLightSensor ambientLightSensor = new AmbientLightSensor();
                newItem = ambientLightSensor;
            }
            else if (TileName == "SuperNote")
            {
                if (StaticTools.IsInstallMetroApp("B9ECED6F.SuperNote_qmba6cd70vzyy!App"))
                {
                    SuperNote superNote = new SuperNote();
                    newItem = superNote;
                }
            }
            else if (TileName == "NotebookCamera")
            {
                if (StaticTools.IsInstallMetroApp("B9ECED6F.BRIVERIANotebookCamera_qmba6cd70vzyy!App"))
                {
                    NotebookCamera notebookCamera = new NotebookCamera();
                    newItem = notebookCamera;
                }
            }
            else
            {
                // Reached for any unrecognised name, including the EmptyTile fallback supplied by
                // InitUserControls.
                EmptyControl emptyControl = new EmptyControl();
                newItem = emptyControl;
            }


            // newItem stays null only in the install-gated branches, so those tiles take no slot
            // and change neither the count nor the page math.
            if (newItem != null)
            {
                addItem = addItem + 1;
                this.secondRowControl.mainWrapPanel.Children.Add(newItem);
            }

        }


        public override void SetFirstRowUIScale()
        {
            if (this.firstRowControl == null)
            {
                return;
            }
            // Both window buttons sit 26 design pixels from the top and right edges, scaled per
            // axis.
            this.firstRowControl.minimizeBtn.Margin = new Thickness(0, 26 * StaticTools.PercentHeight, 26 * StaticTools.PercentWidth, 0);
            this.firstRowControl.closeBtn.Margin = new Thickness(0, 26 * StaticTools.PercentHeight, 26 * StaticTools.PercentWidth, 0);

            // The 45-pixel title indent is used only on a portrait screen when InitUserControls
            // counted ten or more items; otherwise it is 150. With PercentWidth 1.406 these come
            // to about 63.3 and 210.9 pixels.
            if (this.needToDoSpecificMarginWhenPortrait && SystemParameters.PrimaryScreenWidth < SystemParameters.PrimaryScreenHeight)
            {
                this.firstRowControl.appTitle.Margin = new Thickness(45 * StaticTools.PercentWidth, 83 * StaticTools.PercentHeight, 0, 3 * StaticTools.PercentHeight);

            }
            else
            {
                this.firstRowControl.appTitle.Margin = new Thickness(150 * StaticTools.PercentWidth, 83 * StaticTools.PercentHeight, 0, 3 * StaticTools.PercentHeight);
            }
        }
        public override void SetSecondRowUIScale()
        {
            if (this.secondRowControl == null)
            {
                return;
            }

            if (this.needToDoSpecificMarginWhenPortrait && SystemParameters.PrimaryScreenWidth < SystemParameters.PrimaryScreenHeight)
            {
                // Uses the same condition as the title: the panel's left margin shrinks from 143
                // to 45 design pixels, while the right margin stays 143.
                this.secondRowControl.mainWrapPanel.Margin = new Thickness(45 * StaticTools.PercentWidth, 0, 143 * StaticTools.PercentWidth, 0);

            }
            else
            {
                this.secondRowControl.mainWrapPanel.Margin = new Thickness(143 * StaticTools.PercentWidth, 0, 143 * StaticTools.PercentWidth, 0);
            }

            // The second row starts 10 design pixels below its top edge, scaled by PercentHeight.
            this.secondRowControl.Margin = new Thickness(0, 10 * StaticTools.PercentHeight, 0, 0);


        }




        /// <summary>
        /// Reads the resource file name and the design resolution from the registry. The divisors
        /// are reset to the defaults 768/1366 first, and the GetValue fallbacks supply the same
        /// defaults when the key exists but the resolution values do not. When the key is missing,
        /// the defaults stay.
        /// </summary>
        public override void DoSpecificLoadUIResource()
        {
            string uiResourceFileName = "UIResourceFor1366_768.xaml"; /*! default value */
            this.Vertical_Resolution = 768;
            this.Horizontal_Resolution = 1366;
            // RegistryView.Default follows the process bitness, whereas InitUserControls opens the
            // 64-bit view explicitly.
            RegistryKey mcKey64bit = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default);
            if (mcKey64bit != null)
            {
                RegistryKey productInfoKey = mcKey64bit.OpenSubKey(@"SOFTWARE\BRIVERIA\BRIVERIA ConsoleLayout", false);
                if (productInfoKey != null)
                {
                    /*! get uiresource.xaml file which is adaptive to current resolution */
                    uiResourceFileName = (string)productInfoKey.GetValue("UIResource", "UIResourceFor1366_768.xaml");
                    // Both values are cast to int, so they are expected as DWORDs. They become the
                    // divisors that SetMainWindowUIScale uses.
                    this.Vertical_Resolution = (int)productInfoKey.GetValue("Vertical Resolution", 768);
                    this.Horizontal_Resolution = (int)productInfoKey.GetValue("Horizontal Resolution", 1366);
                    productInfoKey.Close();
                }
                mcKey64bit.Close();
            }

            ResourceDictionary resourceDictionary = null;
            string strResourceDictionaryPath = "../UIResource/DynamicTile/";
            strResourceDictionaryPath += uiResourceFileName;
            // The file name is appended to a relative path, so it must name a XAML resource
            // dictionary compiled into the assembly under UIResource/DynamicTile. Because it is
            // added last among the merged dictionaries, its keys take precedence over same-named
            // keys in earlier ones.
            resourceDictionary = Application.LoadComponent(new Uri(strResourceDictionaryPath, UriKind.Relative)) as ResourceDictionary;
            this.app.Resources.MergedDictionaries.Add(resourceDictionary);
        }
        /// <summary>
        /// This and the remaining empty overrides add nothing for this layout at those hook points.
        /// </summary>
        public override void DoSpecificModification()
        {
        }

        public override void DoSpecificLoadLanguage()
        {
            // FindResource throws when a key is absent, so both camera strings must exist in the
            // loaded language resources.
            App.g_strFrontCameraOn = app.FindResource("FrontCameraOn").ToString();
            App.g_strRearCameraOn = app.FindResource("RearCameraOn").ToString();
        }

        public override void DoSpecificSourceInitialized(IntPtr hwnd)
        {

        }

        public override void DoSpecificWndProc(int msg, IntPtr wParam, IntPtr lParam)
        {

        }

        string GetInstantKeyInstalledPath()
        {
            string result = "";
            try
            {
                //Key Location
                RegistryKey LHKey = Microsoft.Win32.Registry.LocalMachine;
                // The Wow6432Node branch is named in the path itself rather than chosen through a
                // registry view.
                RegistryKey productInfoKey = LHKey.OpenSubKey(@"SOFTWARE\Wow6432Node\BRIVERIA\BRIVERIA Instant Key", false);
                if (productInfoKey != null)
                {
                    result = productInfoKey.GetValue("Path", "").ToString();
                    if (result != "") result = result + "\\" + "Ikey_set.exe";
                    productInfoKey.Close();
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

    }
}
