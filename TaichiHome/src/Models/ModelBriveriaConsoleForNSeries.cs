/*
 * Configures the home window for one laptop model: it sizes the window to the primary screen,
 * picks a 1920x1080 or 3840x2160 resource dictionary from the physical screen width, fills the
 * second-row wrap panel with feature tiles and pads it with empty tiles, then scales the margins.
 * InitAllUIContent fixes the call order, because tile building reads App.Current.HGap, set by the
 * window scaling, and both row-margin methods read the portrait flag that tile building sets.
 * Sizes are reference pixel values multiplied by StaticTools.PercentWidth or PercentHeight. A
 * repeated launch either starts a starter executable beside this program or posts a registered
 * message to the starter's open window.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using TaichiHome.Controls;
using System.Windows.Media;
using System.Windows.Controls;
using System;
using System.IO;
using Microsoft.Win32;

namespace TaichiHome.Models
{
    class ModelBRIVERIAConsoleForNSeries : BasicModel
    {
        /// <summary>
        /// The starter window title and executable name are used on a repeated launch, to find the
        /// running starter or to start it.
        /// </summary>
        public ModelBRIVERIAConsoleForNSeries(App app) : base(app)
        {             
            windowNameOfMainWindow = "BRIVERIA  Console";
            windowNameOfStarter = "vivokey";
            exeNameOfStarter = "BRIVERIA Console Starter.exe";
        }

        public override void InitAllUIContent()
        {           
            // Order matters: resources are chosen first, and window scaling sets App.Current.HGap
            // before InitUserControls copies it into the panel gap. InitUserControls sets
            // needToDoSpecificMarginWhenPortrait before both row-margin methods read it, and
            // arrangement runs last on the finished children.
            SetUIResourceResolution();
            SetMainWindowUIScale();   
            InitUserControls();
            SetFirstRowUIScale();
            SetSecondRowUIScale();

            secondRowControl.ArrangeLocationOfAllControls();       
        }

        public override void SetMainWindowUIScale()
        {
            if (rootWindow == null)
                return;

            //update new percent
            rootWindow.Left = 0;
            rootWindow.Top = 0;
            rootWindow.Width = SystemParameters.PrimaryScreenWidth;
            rootWindow.Height = SystemParameters.PrimaryScreenHeight;
            // The full screen size is stored before the height loses one pixel, so CurrentHeight
            // keeps the unreduced value while the percentages and row heights below use the
            // reduced one.
            StaticTools.CurrentWidth = rootWindow.Width;
            StaticTools.CurrentHeight = rootWindow.Height;
            rootWindow.Height -= 1;
            //for portrait, use iPad's scale, not 1080p horizon resolution.
            if (rootWindow.Width > rootWindow.Height)
            {
                // Landscape scales against 1920x1080: a 2560x1440 screen gives PercentWidth 1.333
                // and PercentHeight 1439/1080, about 1.332. A square screen also lands here,
                // because its height was just reduced by one.
                StaticTools.PercentWidth = rootWindow.Width / 1920.0;
                StaticTools.PercentHeight = rootWindow.Height / 1080.0;
                rootWindow.mainGrid.RowDefinitions[0].Height = new GridLength((rootWindow.Height) * 0.17);
                rootWindow.mainGrid.RowDefinitions[1].Height = new GridLength((rootWindow.Height) * 0.83);
                App.Current.CloudItemWidth = 414 * StaticTools.PercentWidth;
                App.Current.CloudItemHeight = 364 * StaticTools.PercentHeight;
            }
            else
            {
                // Portrait scales against 1080x1920, gives the title row a smaller 10 percent
                // share, and swaps the cloud tile's reference width and height.
                StaticTools.PercentWidth = rootWindow.Width / 1080.0;
                StaticTools.PercentHeight = rootWindow.Height / 1920.0;
                rootWindow.mainGrid.RowDefinitions[0].Height = new GridLength((rootWindow.Height) * 0.1);
                rootWindow.mainGrid.RowDefinitions[1].Height = new GridLength((rootWindow.Height) * 0.9);
                App.Current.CloudItemWidth = 364 * StaticTools.PercentWidth;
                App.Current.CloudItemHeight = 414 * StaticTools.PercentHeight;
            }

            // Both sides use PercentHeight, so the close button stays square when the two scale
            // factors differ.
            App.Current.CloseButtonWidth = 40 * StaticTools.PercentHeight;
            App.Current.CloseButtonHeight = 40 * StaticTools.PercentHeight;             

            //common size
            App.Current.Width1 = 350 * StaticTools.PercentWidth;
            App.Current.Height1 = 361 * StaticTools.PercentHeight;
            App.Current.Height2 = 710 * StaticTools.PercentHeight;
            App.Current.HGap = -9.6 * StaticTools.PercentWidth;
            App.Current.VGap = -10.0 * StaticTools.PercentHeight;
            App.Current.ControlHeight1 = App.Current.Height1;
            App.Current.ControlHeight2 = App.Current.Height2;
            App.Current.TileTitleFontSize = 22 * StaticTools.PercentWidth;

            App.Current.SwitchBackgroundhWidth = 112 * StaticTools.PercentWidth;      
            App.Current.SwitchBackgroundhHeight = 56 * StaticTools.PercentHeight;     
            App.Current.SwitchButtonWidth = 54 * StaticTools.PercentWidth;            
            App.Current.SwitchButtonHeight = 57 * StaticTools.PercentHeight;          
            App.Current.QuickToggleButtonFontSize = 21 * StaticTools.PercentWidth;    
                                                                                                
            //power control
            if (App.Current.CurrentResourceUri.Contains("3840_2160"))
            {
                // The 3840x2160 resource set uses a wider and taller battery image, while the font
                // size is the same in both branches.
                App.Current.batteryStatusImageWidth = 42.0 * StaticTools.PercentWidth;       
                App.Current.batteryStatusImageHeight = 32.0 * StaticTools.PercentHeight;      
                App.Current.BatteryRemainTBXFontSize = 20 * StaticTools.PercentWidth;       
            }
            else
            {
                App.Current.batteryStatusImageWidth = 38.57 * StaticTools.PercentWidth;      
                App.Current.batteryStatusImageHeight = 20.00 * StaticTools.PercentHeight;      
                App.Current.BatteryRemainTBXFontSize = 20 * StaticTools.PercentWidth;       
            }

            //titlebar
            App.Current.TitleWidth = 695 * StaticTools.PercentWidth;
            App.Current.TitleHeight = 77 * StaticTools.PercentHeight;
            App.Current.TitleColorBarWidth = 11.52 * StaticTools.PercentWidth;
            App.Current.TitleColorBarHeight = 68 * StaticTools.PercentHeight;
            // The scroll view takes 76 percent of the reduced window height, which sits inside the
            // 83 or 90 percent second row.
            secondRowControl.SetHeightOfScrollView(rootWindow.Height * 0.76);
            App.Current.ScrollViewerWidth = rootWindow.Width; 
        }

        //0-1920 1080, 1920 1200, 3840 2160 x3, 2560 1600 x 3 for most briveria laptops support eyecare
        public override void SetUIResourceResolution()
        {
            string newResolutionFile = String.Empty;
            // M11 is the horizontal device scale of the main window's presentation source, so
            // dpiScaleWidth is the primary screen width in physical pixels. 1920 logical pixels at
            // 150 percent gives 2880 and the 3840x2160 file, while 2560 at 100 percent stays on
            // the 1920x1080 file. The main window must already have a presentation source.
            var dpi = PresentationSource.FromVisual(Application.Current.MainWindow).CompositionTarget.TransformToDevice;
            double dpiScaleWidth = SystemParameters.PrimaryScreenWidth * dpi.M11;
            //2560 works well for dual monitor 3200, primaryscreen 1600
            if (dpiScaleWidth <= 2560) // <= 2560 <= Should use 1920x1080 layout，too big for > than 1920x1080)
            {
                newResolutionFile = "UIResource/DynamicTile/UIResourceFor1920_1080.xaml";
            }
            else
            {
                newResolutionFile = "UIResource/DynamicTile/UIResourceFor3840_2160.xaml";
            }
            App.Current.DoUpdateResoureResolution(newResolutionFile);
        }

        public override void InitUserControls()
        {
            if (secondRowControl == null)
                return;
            // count tracks tile slots, not children: the storage tile adds two and every other
            // tile adds one. The total drives the page count, the portrait flag and the padding.
            int count = 0;
            secondRowControl.mainWrapPanel.Children.Clear();
            // The layout accumulators and the gap are reset together with the children, so a
            // repeated call starts from an empty panel.
            secondRowControl.horizationLength = 0.0;
            secondRowControl.verticalLength = 0.0;
            secondRowControl.gap = App.Current.HGap;

            //quick tool
            Storage_QuickTool storageControl = new Storage_QuickTool(new StorageOperationOfBRIVERIAQuickTool());
            secondRowControl.mainWrapPanel.Children.Add(storageControl);
            count += 2;
            Power4Gear_TSeries powerControl = new Power4Gear_TSeries();
            secondRowControl.mainWrapPanel.Children.Add(powerControl);
            count += 1;
            BRIVERIAClound cloudControl = new BRIVERIAClound(new CloudOperationOfBRIVERIAQuickTool());
            secondRowControl.mainWrapPanel.Children.Add(cloudControl);
            count += 1;
            TouchPad touchPadControl = new TouchPad(new TouchPadOperationOfVivoBook());
            secondRowControl.mainWrapPanel.Children.Add(touchPadControl);
            count += 1;
            Tutorial_VivoBook tutorialControl = new Tutorial_VivoBook();
            secondRowControl.mainWrapPanel.Children.Add(tutorialControl);
            count += 1;
            TaichiAudio_NSeries tyAudioControl = new TaichiAudio_NSeries();
            secondRowControl.mainWrapPanel.Children.Add(tyAudioControl);
            count += 1;
            Splendid spControl = new Splendid();
            secondRowControl.mainWrapPanel.Children.Add(spControl);
            count += 1;

            // Optional tiles are added only for a non-empty path longer than four characters. With
            // both present, count reaches 10; otherwise it is 8 or 9.
            string strVideoMagicPath = VideoMagic.GetVideoMagicInstalledPath();
            if (strVideoMagicPath != "" && strVideoMagicPath.Length > 4)
            {
                VideoMagic videoMagicControl = new VideoMagic();
                if (videoMagicControl != null)
                {
                    videoMagicControl.strExePath = strVideoMagicPath;
                    secondRowControl.mainWrapPanel.Children.Add(videoMagicControl);
                    count += 1;
                }
            }
            // For this tool a path is returned whenever its registry key holds a Path value,
            // because the executable name is appended without checking the file.
            strVideoMagicPath = GetInstantKeyInstalledPath();
            if (strVideoMagicPath != "" && strVideoMagicPath.Length > 4)
            {  
                BRIVERIAInstantKey instantKeyControl = new BRIVERIAInstantKey();
                if (instantKeyControl != null)
                {
                    instantKeyControl.strExePath = strVideoMagicPath;
                    secondRowControl.mainWrapPanel.Children.Add(instantKeyControl);
                    count += 1;
                }
            }

            //some empty controls to keep row has 4/5 controls
            pageNumber = (count % 10 == 0) ? (count / 10) : (count / 10 + 1);
            // pageNumber rounds count/10 up, so 8 or 10 slots give one page and 11 would give two.
            // Horizontal panning is switched on only for more than one page.
            if (pageNumber > 1)
            {
                secondRowControl.scrollViewerControl.PanningMode = System.Windows.Controls.PanningMode.HorizontalOnly;
            }
            // Ten or more slots turn on the narrower portrait margins that both row-margin methods
            // apply.
            if (count >= 10)
                needToDoSpecificMarginWhenPortrait = true;
            else
                needToDoSpecificMarginWhenPortrait = false;
            // For padding, a multiple of four adds one EmptyControl, and any other count adds 5
            // minus the remainder: 8 slots add one, 9 add four and 10 add three.
            if (count % 4 == 0)
            {
                EmptyControl ec = new EmptyControl();
                secondRowControl.mainWrapPanel.Children.Add(ec);
            }
            else
            {
                for (int i = 0; i < (5 - (count % 4)); i++)
                {
                    EmptyControl ec = new EmptyControl();
                    secondRowControl.mainWrapPanel.Children.Add(ec);
                }
            }
        }

        public override void SetFirstRowUIScale()
        {
            if (firstRowControl == null)
                return;

            // The minimize and close buttons get the same top and right offset of 26 reference
            // pixels.
            firstRowControl.minimizeBtn.Margin = new Thickness(0, 26 * StaticTools.PercentHeight, 26 * StaticTools.PercentWidth, 0);
            firstRowControl.closeBtn.Margin = new Thickness(0, 26 * StaticTools.PercentHeight, 26 * StaticTools.PercentWidth, 0);            
            // Portrait is tested on the primary screen size, not the window. Only portrait with
            // ten or more slots pulls the title in to 40 reference pixels instead of 120.
            if (needToDoSpecificMarginWhenPortrait && SystemParameters.PrimaryScreenWidth < SystemParameters.PrimaryScreenHeight)
            {
                firstRowControl.appTitle.Margin = new Thickness(40 * StaticTools.PercentWidth, 83 * StaticTools.PercentHeight, 0, 3 * StaticTools.PercentHeight);
            }
            else
            {
                firstRowControl.appTitle.Margin = new Thickness(120 * StaticTools.PercentWidth, 83 * StaticTools.PercentHeight, 0, 3 * StaticTools.PercentHeight);
            }
        }

        public override void SetSecondRowUIScale()
        {
            if (secondRowControl == null)
                return;

            // The same portrait condition as the title narrows the panel's left margin from 113 to
            // 33, and the right margin is 143 in both cases.
            if (needToDoSpecificMarginWhenPortrait && SystemParameters.PrimaryScreenWidth < SystemParameters.PrimaryScreenHeight)
            {
                secondRowControl.mainWrapPanel.Margin = new Thickness(33 * StaticTools.PercentWidth, 0, 143 * StaticTools.PercentWidth, 0);
            }
            else
            {
                secondRowControl.mainWrapPanel.Margin = new Thickness(113 * StaticTools.PercentWidth, 0, 143 * StaticTools.PercentWidth, 0);
            }
            secondRowControl.Margin = new Thickness(0, 10 * StaticTools.PercentHeight, 0, 0);
        }

        /// <summary>
        /// This model adds nothing in these hooks.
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
        /// Returns an empty string when the key or its Path value is missing or reading it throws;
        /// otherwise returns the stored folder with Ikey_set.exe appended.
        /// </summary>
        public string GetInstantKeyInstalledPath()
        {
            string strInstantKeyPath = string.Empty;
            try
            {
                RegistryKey hklm = Registry.LocalMachine;
                // The key is opened read-only under the Wow6432Node path, and a missing key leaves
                // the result empty.
                RegistryKey hksm = hklm.OpenSubKey(@"SOFTWARE\Wow6432Node\BRIVERIA\BRIVERIA Instant Key", false);
                if (hksm != null)
                {
                    strInstantKeyPath = hksm.GetValue("Path", "").ToString();
                    if (strInstantKeyPath != "") strInstantKeyPath = strInstantKeyPath + "\\Ikey_set.exe";
                    hksm.Close();
                }
            }
            catch (Exception ex) { }
            return strInstantKeyPath;
        }

        public override void DoSpecificWhenPushTaskBarOrDirectlyExecute()
        {
            // The starter is detected by its window title. When no such window exists, the starter
            // executable next to the entry assembly is launched if the file is present, and launch
            // failures are ignored.
            IntPtr BringToFrontWindowHandle = Win32Api.FindWindow(null, windowNameOfStarter);
            if (BringToFrontWindowHandle == IntPtr.Zero)
            {
                string pathOfBRIVERIAConsoleStarter = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\" + exeNameOfStarter;
                if (File.Exists(pathOfBRIVERIAConsoleStarter))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(pathOfBRIVERIAConsoleStarter);
                    }
                    catch (Exception ex) { }
                }
            }
            else
            {
                // RegisterWindowMessage returns the same id in every process for the same name, so
                // the running starter can recognise it, and PostMessage queues it without waiting.
                int msgCode = Win32Api.RegisterWindowMessage("LaunchBRIVERIAPortalWithToast");
                Win32Api.PostMessage(BringToFrontWindowHandle, (uint)msgCode, 0, 0);
            }
        }
    }
}
