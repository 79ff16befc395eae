/*
 * Lets the user pick automatic or manual power-source priority with two switch controls, pushes
 * the pick to firmware through native calls in WMIProcX64.dll, and stores it as an EPowerSetting
 * name under the "PowerSetting" key. A switch change raises a status event; its handler maps both
 * switch states to a setting, calls SetPowerSetting, saves the name, then calls RefreshUI and
 * ShowPowerSetOSD. RefreshUI draws the texts, opacities and images from the saved string, not from
 * the switches, so the saved value decides the panel's look. It also runs at construction and each
 * time the root window becomes visible.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using PowerMgmtCtrl;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Expando;

namespace TaichiHome.Controls
{
    public partial class PowerSetting : UserControl
    {
        /// <summary>
        /// The notice window currently open, or null when none is open; _power4GearOSD_Closed
        /// resets it to null.
        /// </summary>
        private PowerSettingOSD _powerSetting = null;
        private PowerSetting_Window PowerSWin;
        /// <summary>
        /// Must return true before the other native methods are called; SetPowerSetting pairs it
        /// with UninitializeATKACPIDevice around a single call.
        /// </summary>
        [DllImport("WMIProcX64.dll", EntryPoint = "InitializeATKACPIDevice")]
        private static extern bool InitializeATKACPIDevice();

        [DllImport("WMIProcX64.dll", EntryPoint = "UninitializeATKACPIDevice")]
        private static extern bool UninitializeATKACPIDevice();

        [DllImport("WMIProcX64.dll", EntryPoint = "One_Method_INT")]
        private static extern bool One_Method_INT(int szMethod, int iArg,
                                        int[] pulReturnValue);

        /// <summary>
        /// Takes a method id packed by ParserMethodStr and two int arguments, and writes its result
        /// into pulReturnValue, so the caller must pass an array of at least one element.
        /// </summary>
        [DllImport("WMIProcX64.dll", EntryPoint = "Two_WMIMethod_INT")]
        private static extern bool Two_WMIMethod_INT(int szMethod, int iArg0,
                                        int iArg1, int[] pulReturnValue);

        public PowerSetting()
        {
            InitializeComponent();
            // Runs before the sizes below are set, so the first drawing comes from the stored
            // setting.
            RefreshUI();

            AutoStatusCTRL.StatusChangeEvent += new CloseLidStatusControl.StatusChangeHandler(StatusCTRL_StatusChangeEvent);
            ManualStatusCTRL.StatusChangeEvent += new CloseLidStatusControl.StatusChangeHandler(StatusCTRL_StatusChangeEvent2);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(OfficeAutoModeSetting_MouseLeftButtonUp);

            // Every size and margin is a fixed design value multiplied by StaticTools.PercentWidth
            // or PercentHeight, so the layout scales with the screen ratio those hold.
            seamlessModeImage.Width = 60.0 * StaticTools.PercentWidth;
            seamlessModeImage.Height = 60.0 * StaticTools.PercentHeight;
            switchModeImage.Width = 60.0 * StaticTools.PercentWidth;
            switchModeImage.Height = 60.0 * StaticTools.PercentHeight;
            seamlessModeImage2.Width = 60.0 * StaticTools.PercentWidth;
            seamlessModeImage2.Height = 60.0 * StaticTools.PercentHeight;
            switchModeImage2.Width = 60.0 * StaticTools.PercentWidth;
            switchModeImage2.Height = 60.0 * StaticTools.PercentHeight;
            PowerSettingBTN.Width = 58.0 * StaticTools.PercentWidth;
            PowerSettingBTN.Height = 58.0 * StaticTools.PercentHeight;
            PowerSettingBTN.Margin = new Thickness(0.0, 25.0 * StaticTools.PercentHeight, 25.0 * StaticTools.PercentWidth, 0.0);

            PowerSettingTB1.Height = 50.0 * StaticTools.PercentHeight;
            PowerSettingTB1.Margin = new Thickness(19.0 * StaticTools.PercentWidth, 68.0 * StaticTools.PercentHeight, 10.0 * StaticTools.PercentWidth, 0.0);
            // For these language IDs the two row labels get fixed scaled font sizes; every other
            // language keeps the XAML default.
            if (StaticTools.m_lang.m_lanID == "0419")
            {
                PowerSettingTB2.FontSize = 26.0 * StaticTools.PercentWidth;
                PowerSettingTB3.FontSize = 26.0 * StaticTools.PercentWidth;
            }
            if (StaticTools.m_lang.m_lanID == "0416" || StaticTools.m_lang.m_lanID == "0816" || StaticTools.m_lang.m_lanID == "0c0a" || StaticTools.m_lang.m_lanID == "040c")
            {
                PowerSettingTB2.FontSize = 26.0 * StaticTools.PercentWidth;
                PowerSettingTB3.FontSize = 23.0 * StaticTools.PercentWidth;
            }
            StaticTools.RootWindow.IsVisibleChanged += RootWindow_IsVisibleChanged;
        }

        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The stored value is read again each time the main window is shown, so a change saved
            // while it was hidden appears here.
            if (StaticTools.RootWindow.IsVisible)
            {
                RefreshUI();
            }
        }

        private void RefreshUI()
        {
            // Falls back to "Auto" when nothing is stored. A stored string that is not an
            // EPowerSetting name or number makes Enum.Parse throw. A numeric string with no
            // matching member, for example "9", lands in the default branch and draws like Auto.
            string str = StaticTools.LoadBRIVERIAConsoleSetting("PowerSetting", "PowerSetting", EPowerSetting.Auto.ToString());
            EPowerSetting powerSetting = (EPowerSetting)Enum.Parse(typeof(EPowerSetting), str);
            switch(powerSetting)
            {
                case EPowerSetting.Auto:
                default:
                    PowerSettingTB2.Text = StaticTools.m_lang.m_lan_str.m_TrioSmartPowerAuto;
                    PowerSettingTB3.Text = StaticTools.m_lang.m_lan_str.m_TrioSmartPowerPC;
                    // In Auto mode both switches read off and the manual row is disabled and
                    // dimmed, so only the auto image stays at full opacity.
                    AutoStatusCTRL.StatusOn = false;
                    ManualStatusCTRL.StatusOn = false;
                    ManualStatusCTRL.IsEnabled = false;
                    ManualStatusCTRL.Opacity = StaticTools.FileNotExistOpacity;
                    PowerSettingTB3.Opacity = StaticTools.FileNotExistOpacity;
                    seamlessModeImage2.Opacity = StaticTools.FileNotExistOpacity;
                    seamlessModeImage.Opacity = 1.0;
                    switchModeImage2.Opacity = StaticTools.FileNotExistOpacity;
                    switchModeImage.Opacity = StaticTools.FileNotExistOpacity;
                    seamlessModeImage.Source = new BitmapImage(new Uri("pack://application:,,,../Images/briveria_auto_on.png"));
                    break;
                case EPowerSetting.PadFirst:
                    PowerSettingTB3.Text = StaticTools.m_lang.m_lan_str.m_TrioSmartPowerPad;
                    PowerSettingTB2.Text = StaticTools.m_lang.m_lan_str.m_TrioSmartPowerManual;
                    // Manual mode is shown by the first switch being on; the second switch on
                    // means pad first, off means base first.
                    AutoStatusCTRL.StatusOn = true;
                    ManualStatusCTRL.StatusOn = true;
                    ManualStatusCTRL.Opacity = 1.0;
                    PowerSettingTB3.Opacity = 1.0;
                    seamlessModeImage2.Opacity = StaticTools.FileNotExistOpacity;
                    switchModeImage2.Opacity = 1.0;
                    switchModeImage.Opacity = 1.0;
                    seamlessModeImage.Opacity = StaticTools.FileNotExistOpacity;
                    ManualStatusCTRL.IsEnabled = true;
                    switchModeImage.Source = new BitmapImage(new Uri("pack://application:,,,../Images/briveria_manual_on.png"));
                    switchModeImage2.Source = new BitmapImage(new Uri("pack://application:,,,../Images/briveria_pad_on.png"));
                    break;
                case EPowerSetting.BaseFirst:
                    PowerSettingTB3.Text = StaticTools.m_lang.m_lan_str.m_TrioSmartPowerPC;
                    PowerSettingTB2.Text = StaticTools.m_lang.m_lan_str.m_TrioSmartPowerManual;
                    AutoStatusCTRL.StatusOn = true;
                    ManualStatusCTRL.StatusOn = false;
                    ManualStatusCTRL.Opacity = 1.0;
                    PowerSettingTB3.Opacity = 1.0;
                    seamlessModeImage2.Opacity = 1.0;
                    seamlessModeImage.Opacity = StaticTools.FileNotExistOpacity;
                    switchModeImage2.Opacity = StaticTools.FileNotExistOpacity;
                    ManualStatusCTRL.IsEnabled = true;
                    switchModeImage.Opacity = 1.0;
                    switchModeImage.Source = new BitmapImage(new Uri("pack://application:,,,../Images/briveria_manual_on.png"));
                    seamlessModeImage2.Source = new BitmapImage(new Uri("pack://application:,,,../Images/briveria_docking_on.png"));
                    break;
                // Other is saved when the first switch is turned off while the second was on: it
                // draws like Auto but keeps the second switch on, disabled and dimmed.
                case EPowerSetting.Other:
                    PowerSettingTB2.Text = StaticTools.m_lang.m_lan_str.m_TrioSmartPowerAuto;
                    PowerSettingTB3.Text = StaticTools.m_lang.m_lan_str.m_TrioSmartPowerPad;
                    AutoStatusCTRL.StatusOn = false;
                    ManualStatusCTRL.StatusOn = true;
                    ManualStatusCTRL.Opacity = StaticTools.FileNotExistOpacity;
                    seamlessModeImage2.Opacity = StaticTools.FileNotExistOpacity;
                    switchModeImage2.Opacity = StaticTools.FileNotExistOpacity;
                    PowerSettingTB3.Opacity = StaticTools.FileNotExistOpacity;
                    switchModeImage.Opacity = StaticTools.FileNotExistOpacity;
                    seamlessModeImage.Opacity = 1.0;
                    ManualStatusCTRL.IsEnabled = false;      
                    seamlessModeImage.Source = new BitmapImage(new Uri("pack://application:,,,../Images/briveria_auto_on.png"));
                    break;

            }
        }
        /// <summary>
        /// Returns true only when the firmware call reports success. Any exception from the native
        /// calls is caught here, and the method returns false.
        /// </summary>
        public static bool SetPowerSetting(EPowerSetting powerSetting)
        {
            bool retVal = false;
            try
            {
                if (InitializeATKACPIDevice())
                {
                    int[] ulResponse = new int[1];

                    // Other and any value not listed keep 1, so the firmware sees them as Auto.
                    // These argument values match SwitchPowerSettingMode: 0 pad first, 1 auto, 2
                    // base first.
                    int ulArg = 1; //Auto mode           
                    switch (powerSetting)
                    {
                        case EPowerSetting.Auto:
                            ulArg = 1;
                            break;
                        case EPowerSetting.PadFirst:
                            ulArg = 0;
                            break;
                        case EPowerSetting.BaseFirst:
                            ulArg = 2;
                            break;
                    }
                    // Int32Converter reads the "0x"-prefixed text as hexadecimal. The native
                    // call's result is returned.
                    retVal = Two_WMIMethod_INT(ParserMethodStr("SVED"), (int)new Int32Converter().ConvertFromString("0x00120062"), ulArg, ulResponse);

                    UninitializeATKACPIDevice();
                }
            }
            catch(Exception)
            {

            }

            return retVal;
        }
        /// <summary>
        /// Turns a short ASCII name into an int by writing each byte as two hex digits and parsing
        /// the joined text as hex. Example: "AB" gives bytes 0x41 and 0x42, then "4142", then
        /// 16706. More than four bytes overflow Int32 and throw, and an empty string throws a
        /// FormatException.
        /// </summary>
        static int ParserMethodStr(string szMethod)
        {
            byte[] nArray = System.Text.Encoding.Default.GetBytes(szMethod);
            string str = "";
            foreach (byte bytIn in nArray)
            {
                str += string.Format("{0:X2}", bytIn);
            }

            return Int32.Parse(str, System.Globalization.NumberStyles.HexNumber);
        }
        private void StatusCTRL_StatusChangeEvent()
        {
            // The first switch on means manual mode, so the second switch then chooses pad first
            // or base first.
            if (AutoStatusCTRL.StatusOn)
            {
                if (ManualStatusCTRL.StatusOn)
                {
                    if (SetPowerSetting(EPowerSetting.PadFirst))
                        StaticTools.SaveBRIVERIAConsoleSetting("PowerSetting", "PowerSetting", EPowerSetting.PadFirst.ToString());
                }
                else
                {
                    if (SetPowerSetting(EPowerSetting.BaseFirst))
                        StaticTools.SaveBRIVERIAConsoleSetting("PowerSetting", "PowerSetting", EPowerSetting.BaseFirst.ToString());
                }
            }
            else
            {
                // The firmware gets Auto either way; saving Other instead of Auto only keeps the
                // second switch's last position for RefreshUI to show.
                if (SetPowerSetting(EPowerSetting.Auto))
                {
                    if(ManualStatusCTRL.StatusOn)
                    {
                        StaticTools.SaveBRIVERIAConsoleSetting("PowerSetting", "PowerSetting", EPowerSetting.Other.ToString());
                    }
                    else
                    {
                        StaticTools.SaveBRIVERIAConsoleSetting("PowerSetting", "PowerSetting", EPowerSetting.Auto.ToString());
                    }
                }
            }
            RefreshUI();
            ShowPowerSetOSD();
        }
        /// <summary>
        /// Fires only while the second switch is enabled, which RefreshUI allows just in manual
        /// modes, so it only picks between pad first and base first.
        /// </summary>
        private void StatusCTRL_StatusChangeEvent2()
        {
            if (ManualStatusCTRL.StatusOn)
            {
                if (SetPowerSetting(EPowerSetting.PadFirst))
                    StaticTools.SaveBRIVERIAConsoleSetting("PowerSetting", "PowerSetting", EPowerSetting.PadFirst.ToString());
            }
            else
            {
                if (SetPowerSetting(EPowerSetting.BaseFirst))
                    StaticTools.SaveBRIVERIAConsoleSetting("PowerSetting", "PowerSetting", EPowerSetting.BaseFirst.ToString());
            }
            RefreshUI();
            ShowPowerSetOSD();
        }

        /// <summary>
        /// One notice window is reused while it stays open. A closed WPF window cannot be shown
        /// again, so after the Closed handler clears the field a new one is built. The main window
        /// stops being topmost while the notice is up, so the notice is not hidden behind it.
        /// </summary>
        private void ShowPowerSetOSD()
        {
            if (_powerSetting != null)
            {
                _powerSetting.UpdateContent(SwitchPowerSettingMode());
                _powerSetting.Show();
            }
            else
            {
                _powerSetting = new PowerSettingOSD();
                _powerSetting.Owner = StaticTools.RootWindow;
                _powerSetting.UpdateContent(SwitchPowerSettingMode());
                // Clears the field and makes the main window topmost again when the notice closes.
                _powerSetting.Closed += _power4GearOSD_Closed;
                _powerSetting.Show();
            }

            StaticTools.SetMainWindowsTopmost(false);
        }

        private void _power4GearOSD_Closed(object sender, EventArgs e)
        {
            _powerSetting = null;
            StaticTools.SetMainWindowsTopmost(true);
        }

        /// <summary>
        /// Turns the two switch states into the mode number sent to the notice: both on gives 0,
        /// first on and second off gives 2, first off gives 1 whatever the second switch shows.
        /// </summary>
        private int SwitchPowerSettingMode()
        {
            if (AutoStatusCTRL.StatusOn)
            {
                if (ManualStatusCTRL.StatusOn)
                {
                    return 0;
                }
                return 2;
            }

            return 1;
        }

        private void PowerSettingBClick(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks until the window closes; each click builds a new window and
            // overwrites the field.
            PowerSWin = new PowerSetting_Window();
            PowerSWin.Owner = StaticTools.RootWindow;
            PowerSWin.ShowDialog();
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Hands the panel's mouse moves to both switch controls, then marks the event handled
            // so it goes no further up the tree.
            AutoStatusCTRL.ParentOnMouseMove(e);
            ManualStatusCTRL.ParentOnMouseMove(e);
            e.Handled = true; 
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            AutoStatusCTRL.ParentLostMouse();
            ManualStatusCTRL.ParentLostMouse();
            e.Handled = true; 
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Any exception from the switch controls while they release the mouse is ignored.
        /// </summary>
        private void OfficeAutoModeSetting_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                AutoStatusCTRL.ParentLostMouse();
                ManualStatusCTRL.ParentLostMouse();
            }
            catch { }
        }

        private void switchTransparentBTN_Click(object sender, RoutedEventArgs e)
        {
            AutoStatusCTRL.StatusOn = !AutoStatusCTRL.StatusOn;
            ManualStatusCTRL.StatusOn = !ManualStatusCTRL.StatusOn;
        }
    }


}
