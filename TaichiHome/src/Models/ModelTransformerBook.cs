/*
 * Lays out a full-screen two-row window for one laptop model and fills its lower row with feature
 * tiles, choosing tiles by a camera-type registry flag. InitAllUIContent fixes the order: window
 * scaling first, because it publishes the App-level sizes and gaps the tiles use, then tile
 * creation, then the row adjustments that depend on the finished tile count. The window handle is
 * also registered for device-interface notifications. When the app is launched again or pushed
 * from the taskbar, the companion starter is either started from disk or, if its window exists,
 * signalled with a registered message.
 */
using System;
using System.Linq;
using System.Windows;
using TaichiHome.Controls;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;
using System.Diagnostics;
using Microsoft.Win32;
using TaichiHome.Models;
using System.IO;
using System.Reflection;

namespace TaichiHome.Models
{
public class ModelTransformerBook:BasicModel
{
    /// <summary>
    /// Only ever set to true by DoSpecificLoadLanguage, so it stays true for the object's lifetime
    /// once a ja-JP language has been seen.
    /// </summary>
    protected bool _isJapanLang = false;
    /// <summary>
    /// Recomputed from the registry on every InitUserControls call, so a value set through isSKU2
    /// before that call is overwritten.
    /// </summary>
    protected bool _isSKU2 = false;
    public ModelTransformerBook(App app):base(app)
    {
        // These titles are matched exactly by FindWindow, so they must equal the real window
        // captions; exeNameOfStarter is resolved against the entry assembly's folder.
        windowNameOfMainWindow = "BRIVERIA  TransformerBook";
        windowNameOfStarter = "vivokey";
        exeNameOfStarter = "vivokey.exe";
    }
    public bool isSKU2
    {
        set { _isSKU2 = value; }
        get { return _isSKU2; }
    }

    public bool isJapanLang
    {
            get { return _isJapanLang; }
            set { _isJapanLang = value; }
    }

    public override void DoSpecificLoadLanguage()
    {
        App.g_strFrontCameraOn = app.FindResource("FrontCameraOn").ToString();
        App.g_strRearCameraOn = app.FindResource("RearCameraOn").ToString();

        // Substring match, so any language string containing ja-JP counts.
        if (App.strCurLanguage.Contains("ja-JP"))
        {
            isJapanLang = true;
        }
    }
    
    public override void DoSpecificModification()
    {
    }

    public override void DoSpecificSourceInitialized(IntPtr hwnd)
    {
        RegisterUSBNotification(hwnd);
    }

    public override void DoSpecificWndProc(int msg, IntPtr wParam, IntPtr lParam)
    {
    }

    private void RegisterUSBNotification(IntPtr windowHandle)
    {
        // A device type of 5 means the filter below is a device-interface record whose class GUID
        // selects which interfaces raise notifications.
        const int DbtDevtypDeviceinterface = 5;
        

        Guid WceusbshGuid = new Guid("{A5DCBF10-6530-11D2-901F-00C04FB951ED}");

        Win32Api.DEV_BROADCAST_DEVICEINTERFACE deviceInterface = new Win32Api.DEV_BROADCAST_DEVICEINTERFACE();
        // dbcc_size must hold the marshalled size of the whole structure, because the OS reads the
        // buffer using this length.
        deviceInterface.dbcc_size = Marshal.SizeOf(deviceInterface);
        deviceInterface.dbcc_devicetype = DbtDevtypDeviceinterface;
        deviceInterface.dbcc_classguid = WceusbshGuid;
        deviceInterface.dbcc_reserved = 0;
        deviceInterface.dbcc_name = string.Empty;
        IntPtr brt = Marshal.AllocHGlobal(deviceInterface.dbcc_size);
        Marshal.StructureToPtr(deviceInterface, brt, true);
        // The third argument is 0, so notifications go to windowHandle's window procedure; the
        // returned handle is not kept.
        Win32Api.RegisterDeviceNotification(windowHandle, brt, 0);
        Marshal.FreeHGlobal(brt);
        
    }

    public override void InitAllUIContent()
    {
         // SetMainWindowUIScale must run before InitUserControls, which reads HGap, and the two
         // row methods must come after it because they count the tiles it adds.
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
        if (rootWindow == null)
        {
            return;
        }
        rootWindow.Left = 0;
        rootWindow.Top = 0;
        
        rootWindow.Width = SystemParameters.PrimaryScreenWidth;
        rootWindow.Height = SystemParameters.PrimaryScreenHeight;
        StaticTools.CurrentWidth = rootWindow.Width;
        StaticTools.CurrentHeight = rootWindow.Height;
        // The -1 happens after CurrentWidth/CurrentHeight were stored, so those keep the full
        // screen height while the ratios below use the reduced one. Because of it, a square screen
        // such as 1000x1000 becomes 1000 wide by 999 high and takes the landscape branch.
        rootWindow.Height -= 1; 
        if (rootWindow.Width > rootWindow.Height)
        {
            // Ratios compare against a 1920x1080 design. For a 1920x1080 screen the height is
            // 1079, so PercentWidth is 1, PercentHeight is about 0.999, and the rows get about
            // 183.4 and 895.6 units.
            StaticTools.PercentWidth = rootWindow.Width / 1920;
            StaticTools.PercentHeight = rootWindow.Height / 1080;
            StaticTools.PercentFont = StaticTools.PercentWidth;
            rootWindow.mainGrid.RowDefinitions[0].Height = new GridLength(rootWindow.Height * 0.17);
            rootWindow.mainGrid.RowDefinitions[1].Height = new GridLength(rootWindow.Height * 0.83);
        }
        else
        {
            // The portrait design is 1080x1920 and fonts scale with height. A 1080x1920 screen
            // gives PercentWidth 1, a height of 1919, and rows of about 191.9 and 1727.1.
            StaticTools.PercentWidth = rootWindow.Width / 1080;
            StaticTools.PercentHeight = rootWindow.Height / 1920;
            StaticTools.PercentFont = StaticTools.PercentHeight;
            rootWindow.mainGrid.RowDefinitions[0].Height = new GridLength(rootWindow.Height * 0.10);
            rootWindow.mainGrid.RowDefinitions[1].Height = new GridLength(rootWindow.Height * 0.90);
        }

        
        ((App)App.Current).CloseButtonWidth = 60 * StaticTools.PercentHeight;
        ((App)App.Current).CloseButtonHeight = 55 * StaticTools.PercentHeight;
        ((App)App.Current).Width1 = 350 * StaticTools.PercentWidth;
        ((App)App.Current).Height1 = 361 * StaticTools.PercentHeight;
        ((App)App.Current).Height2 = 710 * StaticTools.PercentHeight;
        ((App)App.Current).HGap = -9.6 * StaticTools.PercentWidth;
        ((App)App.Current).VGap = -10 * StaticTools.PercentHeight;
        ((App)App.Current).ControlHeight1 = ((App)App.Current).Height1;
        ((App)App.Current).ControlHeight2 = ((App)App.Current).Height2;
        // For all TileControls
        ((App)App.Current).TileTitleFontSize = 22 * StaticTools.PercentWidth;

        // For ControlsOfSwitch
        ((App)App.Current).SwitchBackgroundhWidth = 112 * StaticTools.PercentWidth;
        ((App)App.Current).SwitchBackgroundhHeight = 56 * StaticTools.PercentHeight;
        ((App)App.Current).SwitchButtonWidth = 54 * StaticTools.PercentWidth;
        ((App)App.Current).SwitchButtonHeight = 57 * StaticTools.PercentHeight;

        // For QuickToggleButton
        ((App)App.Current).QuickToggleButtonFontSize = 21 * StaticTools.PercentWidth;

        // For Battery Information
        ((App)App.Current).batteryStatusImageWidth = 38.57 * StaticTools.PercentWidth;
        ((App)App.Current).batteryStatusImageHeight = 20 * StaticTools.PercentHeight;
        ((App)App.Current).BatteryRemainTBXFontSize = 20 * StaticTools.PercentWidth;

        // For Title
        ((App)App.Current).TitleWidth = 620 * StaticTools.PercentWidth;
        ((App)App.Current).TitleHeight = 59 * StaticTools.PercentHeight;

        
        // Uses 76% of the reduced window height, not the second row's own 83% or 90% share.
        secondRowControl.SetHeightOfScrollView(rootWindow.Height * 0.76);
        ((App)App.Current).ScrollViewerWidth = rootWindow.Width;
    }

    public override void InitUserControls()
    {
        if (secondRowControl == null)
        {
            return;
        }
        // The panel and its length counters are reset, so calling this again rebuilds the tile
        // list from scratch rather than appending to it.
        secondRowControl.mainWrapPanel.Children.Clear();
        secondRowControl.horizationLength = 0;
        secondRowControl.verticalLength = 0;
        secondRowControl.gap = ((App)App.Current).HGap;
        // False is the fallback: a missing key, a missing value, a failed open or a value
        // Convert.ToBoolean cannot parse all leave the ordinary tile set.
        _isSKU2 = false;
        try
        {
            RegistryKey localMachineRegistry = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            if (localMachineRegistry != null)
            {
                RegistryKey registryKey = localMachineRegistry.OpenSubKey(@"SOFTWARE\BRIVERIA\BRIVERIA Transformer Book", false);

                if (registryKey != null)
                {
                    // A numeric value is true when nonzero. A string value must read True or
                    // False, otherwise the conversion throws and the catch below keeps false.
                    _isSKU2 = Convert.ToBoolean(registryKey.GetValue("CameraType", 0));
                    registryKey.Close();
                }
                localMachineRegistry.Close();
            }
        }
        catch (Exception)
        {
        }

        Storage_TX300CA storageControl = new Storage_TX300CA();
        secondRowControl.mainWrapPanel.Children.Add(storageControl);
        Power4Gear power4GearControl = new Power4Gear();
        secondRowControl.mainWrapPanel.Children.Add(power4GearControl);
        BRIVERIAClound briveriaClouldControl = new BRIVERIAClound(new CloudOperationOfTransformerBook());
        secondRowControl.mainWrapPanel.Children.Add(briveriaClouldControl);

        // This tile fills the fourth slot, so both tile sets keep the same positions for the tiles
        // that follow.
        if (_isSKU2)
        {
            CameraRotation camera = new CameraRotation();
            secondRowControl.mainWrapPanel.Children.Add(camera);
        }
        else
        {
            Tutorial tutCameraControl = new Tutorial();
            secondRowControl.mainWrapPanel.Children.Add(tutCameraControl);
        }

        Splendid splendidControl = new Splendid();
        secondRowControl.mainWrapPanel.Children.Add(splendidControl);

        TaichiAudio taichiAudioControl = new TaichiAudio(new MaxxAudioOperationOfBRIVERIAConsole());
        secondRowControl.mainWrapPanel.Children.Add(taichiAudioControl);

        PowerModeSwitch powerModeSwitchControl = new PowerModeSwitch();
        secondRowControl.mainWrapPanel.Children.Add(powerModeSwitchControl);
        // Reads the same flag through the property. With it, the panel holds 11 tiles; without it,
        // 8. Only the 11-tile case exceeds the count of 10 checked in the row-scaling methods.
        if (isSKU2)
        {
            Tutorial tutTouchControl = new Tutorial();
            secondRowControl.mainWrapPanel.Children.Add(tutTouchControl);

            TouchPad touchPadControl = new TouchPad(new TouchPadOperationOfTransformerBook());
            secondRowControl.mainWrapPanel.Children.Add(touchPadControl);

            EmptyControl emptyControl1 = new EmptyControl();
            secondRowControl.mainWrapPanel.Children.Add(emptyControl1);
        }

        EmptyControl emptyControl2 = new EmptyControl();
        secondRowControl.mainWrapPanel.Children.Add(emptyControl2);
       
    }

    public override void SetFirstRowUIScale()
    {
        if (firstRowControl == null)
        {
            return;
        }
        if (_isJapanLang)
        {
            string picPath = "imgAppTitleJapan";
            // The title image is swapped only for Japanese; otherwise the default image stays.
            firstRowControl.appTitle.Source = (BitmapImage)firstRowControl.TryFindResource(picPath);
        }
        firstRowControl.titleColorBar.Visibility = System.Windows.Visibility.Hidden;
        // True only for the 11-tile set on a portrait screen, where the title moves left to align
        // with the panel margin set in SetSecondRowUIScale.
        if (secondRowControl.mainWrapPanel.Children.Count > 10 && SystemParameters.PrimaryScreenWidth < SystemParameters.PrimaryScreenHeight)
        {
            firstRowControl.appTitle.Margin = new Thickness(58 * StaticTools.PercentWidth, 0, 0, 0);
        }
        else
        {
            firstRowControl.appTitle.Margin = new Thickness(138 * StaticTools.PercentWidth, 0, 0, 0);
        }
        firstRowControl.closeBtn.Width = 36 * StaticTools.PercentWidth;
        firstRowControl.closeBtn.Height = 36 * StaticTools.PercentHeight;
        firstRowControl.minimizeBtn.Width = 36 * StaticTools.PercentWidth;
        firstRowControl.minimizeBtn.Height = 36 * StaticTools.PercentHeight;
    }

    public override void SetSecondRowUIScale()
    {
        if (secondRowControl == null)
        {
            return;
        }
        // Same test as in SetFirstRowUIScale, so the left margin here (50 or 132 scaled) matches
        // the title offset there. The right margin is a fixed 143 in both cases.
        if (secondRowControl.mainWrapPanel.Children.Count > 10 && SystemParameters.PrimaryScreenWidth < SystemParameters.PrimaryScreenHeight)
        {
            secondRowControl.mainWrapPanel.Margin = new Thickness(50 * StaticTools.PercentWidth, 0, 143, 1 * StaticTools.PercentWidth);
        }
        else
        {
            secondRowControl.mainWrapPanel.Margin = new Thickness(132 * StaticTools.PercentWidth, 0, 143, 1 * StaticTools.PercentWidth);
        }
        secondRowControl.Margin = new Thickness(0, 10 * StaticTools.PercentHeight, 0, 0);
    }

    public override void DoSpecificWhenPushTaskBarOrDirectlyExecute()
    {
        IntPtr Starter_handle;

        // The starter is looked up by window title alone, with no class name.
        Starter_handle = Win32Api.FindWindow(null, windowNameOfStarter);
        if (Starter_handle == IntPtr.Zero)
        {
            // The executable is expected beside the running program. If the file is missing
            // nothing happens, and any start failure is swallowed.
            String path = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + @"\" + exeNameOfStarter;
            if (File.Exists(path))
            {
                try
                {
                    System.Diagnostics.Process.Start(path);
                }
                catch (Exception)
                {
                }
            }
        }
        else
        {
            // RegisterWindowMessage returns the same id for the same string in every process, so
            // the starter can recognise this posted message. It carries no parameters.
            int msg = Win32Api.RegisterWindowMessage("LaunchBRIVERIAPortalWithToast");
            Win32Api.PostMessage(Starter_handle, (uint)msg, 0, 0);
        }
    }

}

}
