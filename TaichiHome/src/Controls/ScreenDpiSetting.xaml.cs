/*
 * Lets the user pick one of four scaling levels, writes the matching LogPixels value to the
 * current user's desktop registry key and signs the user out so the value is applied. The
 * constructor sizes the window from StaticTools factors, reads the current scale through
 * get_system_dpi and marks the nearest level. Clicks on the level buttons move SelectButton, whose
 * setter swaps the radio images. OKBTN_Click_1 compares the choice with the registry, writes it
 * through set_system_dpi and starts the sign-out.
 */
namespace TaichiHome.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Xml.Serialization;
using Microsoft.Win32;

    public partial class ScreenDpiSetting : Window
    {
        private Button _selectButton;
        /// <summary>
        /// Latches true on the first click of a level other than the selected one, so the warning
        /// and the OK button are turned on once and never turned back off.
        /// </summary>
        private bool _changeDpi;
        public Button SelectButton
        {
            get
            {                
                return _selectButton;
            }
            // Order matters: both helpers look at the current SelectButton, so the old image must
            // be switched off before the field changes; swapping the calls would leave the old
            // radio lit.
            set
            {
                ReduceSelectItem();                
                _selectButton = value;
                UpdateSelectItem();
            }
        }
        /// <summary>
        /// Sets the on image only when SelectButton is one of the four level buttons; null or any
        /// other button leaves every image as it is.
        /// </summary>
        public void UpdateSelectItem()
        {
            if (SelectButton == Button100dpi)
            {
                ButtonBg100dpi.ImageSource = this.Resources["BitmapRadioButtonOn"] as System.Windows.Media.Imaging.BitmapImage;
            }
            else if (SelectButton == Button125dpi)
            {
                ButtonBg125dpi.ImageSource = this.Resources["BitmapRadioButtonOn"] as System.Windows.Media.Imaging.BitmapImage;
            }
            else if (SelectButton == Button150dpi)
            {
                ButtonBg150dpi.ImageSource = this.Resources["BitmapRadioButtonOn"] as System.Windows.Media.Imaging.BitmapImage;
            }
            else if (SelectButton == Button175dpi)
            {
                ButtonBg175dpi.ImageSource = this.Resources["BitmapRadioButtonOn"] as System.Windows.Media.Imaging.BitmapImage;
            }
        }
        public void ReduceSelectItem()
        {
            if (SelectButton == Button100dpi)
            {
                ButtonBg100dpi.ImageSource = this.Resources["BitmapRadioButtonOff"] as System.Windows.Media.Imaging.BitmapImage;
            }
            else if (SelectButton == Button125dpi)
            {
                ButtonBg125dpi.ImageSource = this.Resources["BitmapRadioButtonOff"] as System.Windows.Media.Imaging.BitmapImage;
            }
            else if (SelectButton == Button150dpi)
            {
                ButtonBg150dpi.ImageSource = this.Resources["BitmapRadioButtonOff"] as System.Windows.Media.Imaging.BitmapImage;
            }
            else if (SelectButton == Button175dpi)
            {
                ButtonBg175dpi.ImageSource = this.Resources["BitmapRadioButtonOff"] as System.Windows.Media.Imaging.BitmapImage;
            }
        }
        public ScreenDpiSetting()
        {
            InitializeComponent();
            // Every size below is multiplied by this factor; with PercentWidth at 1.0 it is 1.25,
            // so the window becomes 628 × 1.25 = 785 wide.
            double tempWidth = StaticTools.PercentWidth * 1.25;
            double tempHeight = StaticTools.PercentHeight * 1.25;

            this.Width = 628 * tempWidth;
            this.Height = 359 * tempHeight;

            textBlockTitle.FontSize = textBlockTitle.FontSize * tempWidth;

            Button100dpi.Width = Button100dpi.Width * tempWidth;
            Button100dpi.Height = Button100dpi.Height * tempHeight;

            Button125dpi.Width = Button125dpi.Width * tempWidth;
            Button125dpi.Height = Button125dpi.Height * tempHeight;
            
            Button150dpi.Width = Button150dpi.Width * tempWidth;
            Button150dpi.Height = Button150dpi.Height * tempHeight;

            Button175dpi.Width = Button175dpi.Width * tempWidth;
            Button175dpi.Height = Button175dpi.Height * tempHeight;

            TextBlock100dpi.FontSize = TextBlock100dpi.FontSize * tempWidth;
            TextBlock100dpi2.FontSize = TextBlock100dpi2.FontSize * tempWidth;

            TextBlock125dpi.FontSize = TextBlock125dpi.FontSize * tempWidth;
            TextBlock125dpi2.FontSize = TextBlock125dpi2.FontSize * tempWidth;

            TextBlock150dpi.FontSize = TextBlock150dpi.FontSize * tempWidth;
            TextBlock150dpi2.FontSize = TextBlock150dpi2.FontSize * tempWidth;

            TextBlock175dpi.FontSize = TextBlock175dpi.FontSize * tempWidth;
            TextBlock175dpi2.FontSize = TextBlock175dpi2.FontSize * tempWidth;

            imageIconNotify_.Width = imageIconNotify_.Width * tempWidth;
            imageIconNotify_.Height = imageIconNotify_.Height * tempHeight;
            textBlockSignOutNotify_.FontSize = textBlockSignOutNotify_.FontSize * tempWidth;
            OkBTNContent.FontSize = OkBTNContent.FontSize * tempWidth;
            CancelBTNContent.FontSize = CancelBTNContent.FontSize * tempWidth;

            OKBTN.Margin = new Thickness(0, 0, 20 * tempWidth, 30 * tempHeight); ;
            CancelBTN.Margin = new Thickness(0, 0, 0, 30 * tempHeight);

            titleStackPanel.Margin = new Thickness(45 * tempWidth, 0, 45 * tempWidth, 0);
            ChoiceGrid.Margin = new Thickness(45 * tempWidth, 0, 45 * tempWidth, 0);
            warningMainGrid.Margin = new Thickness(45 * tempWidth, 0, 45 * tempWidth, 0);

            int dpi = 0;
            // Set before the registry read so 100% is selected even when the read fails; this
            // first assignment finds _selectButton null, so nothing is switched off.
            SelectButton = Button100dpi;
            if (get_system_dpi(out dpi))
            {
                // get_system_dpi returns a percentage, and the ranges round down to an offered
                // level: 130 selects 125%, and 200 or more falls back to 175%, the largest level.
                if (dpi < 125)
                {
                    SelectButton = Button100dpi;
                }
                else  if (125 <= dpi && dpi < 150)
                {
                    SelectButton = Button125dpi;
                }
                else if (150 <= dpi && dpi < 175)
                {
                    SelectButton = Button150dpi;
                }
                else if (175 <= dpi && dpi < 200)
                {
                    SelectButton = Button175dpi;
                }
                else
                {
                    SelectButton = Button175dpi;
                }
            }
            else
            {
                SelectButton = Button100dpi;
            }

            // Closing the root window closes this one too; the reset handler, and closing this
            // window, remove both subscriptions again.
            StaticTools.RootWindow.RootWindowsCloseEvent += new MainWindow.RootWindowsCloseHandler(RootWindow_RootWindowsCloseEvent);
            StaticTools.RootWindow.RootWindowsResetEvent += new MainWindow.RootWindowsResetHandler(RootWindow_RootWindowsResetEvent);
            this.Closed += (s, e) => RootWindow_RootWindowsResetEvent();
        }

        void RootWindow_RootWindowsResetEvent()
        {
            StaticTools.RootWindow.RootWindowsCloseEvent -= new MainWindow.RootWindowsCloseHandler(RootWindow_RootWindowsCloseEvent);
            StaticTools.RootWindow.RootWindowsResetEvent -= new MainWindow.RootWindowsResetHandler(RootWindow_RootWindowsResetEvent);
        }
        void RootWindow_RootWindowsCloseEvent()
        {
            SetClose();
        }

        /// <summary>
        /// Writes the raw LogPixels value (96 per 100%) as a DWORD; returns false and prints the
        /// message if the write throws.
        /// </summary>
        private bool set_system_dpi(int value)
        {
            bool ret = false;
            string registryKey = @"HKEY_CURRENT_USER\Control Panel\Desktop";
            try
            {
                Microsoft.Win32.Registry.SetValue(registryKey, "LogPixels", value, RegistryValueKind.DWord);
                ret = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Returns the scale as a percentage, read from the current user's LogPixels or, when that
        /// value is absent, from the machine-wide FontDPI key. If the first read throws, it returns
        /// false with dpi left at int.MinValue.
        /// </summary>
        public static bool get_system_dpi(out int dpi)
        {
            bool ret = false;
            dpi = int.MinValue;
            string registryKey = @"HKEY_CURRENT_USER\Control Panel\Desktop";
            try
            {
                // Registry.GetValue hands back the supplied default, int.MinValue, when the value
                // is missing, and that is what sends the code to the fallback key.
                dpi = (int)Microsoft.Win32.Registry.GetValue(registryKey, "LogPixels", int.MinValue);
                if (dpi != int.MinValue)
                {
                    ret = true;
                }
                else
                {
                    registryKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion\FontDPI";
                    if (!ret)
                    {
                        dpi = (int)Microsoft.Win32.Registry.GetValue(registryKey, "LogPixels", int.MinValue);
                        ret = (dpi != int.MinValue);
                    }
                }                
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            if (ret)
            {
                // Integer truncation after scaling: 168 / 96.0 × 100 = 175, while 110 gives 114.
                dpi = (int)(dpi / 96.0 * 100);
            }
            return ret;
        }

        private void Buttondpi_Click_1(object sender, RoutedEventArgs e)
        {
            if (!_changeDpi)
            {
                _changeDpi = (SelectButton != sender);
                if (_changeDpi)
                {
                    warningGrid.Visibility = Visibility.Visible;

                    OKBTN.IsEnabled = true;
                }
            }
            // Runs on every click, including a click on the already selected level, which just
            // redraws its on image.
            SelectButton = sender as Button;                       
        }

        private void CancelBTN_Click_1(object sender, RoutedEventArgs e)
        {
            SetClose();
        }

        /// <summary>
        /// Writes and signs out only when the chosen percentage differs from the registry. Example:
        /// the registry holds 120 (125%), the user picks 150%, so 144 is written.
        /// </summary>
        private void OKBTN_Click_1(object sender, RoutedEventArgs e)
        {
            int oldDpi = 0;
            // The result is ignored; after a failed read oldDpi is int.MinValue, which equals no
            // level, so the write always follows.
            get_system_dpi(out oldDpi);
            int newDpi = 0;
            if (SelectButton == Button100dpi)
            {
                newDpi = 100;
            }
            else if (SelectButton == Button125dpi)
            {
                newDpi = 125;
            }
            else if (SelectButton == Button150dpi)
            {
                newDpi = 150;
            }
            else if (SelectButton == Button175dpi)
            {
                newDpi = 175;
            }
            if (oldDpi != newDpi)
            {
                // Stays 96 (100%) if SelectButton matched no level and newDpi is still 0.
                int targetLogPixels = 96;
                switch (newDpi)
                {
                    case 100:
                        targetLogPixels = 96;
                        break;
                    case 125:
                        targetLogPixels = 120;
                        break;
                    case 150:
                        targetLogPixels = 144;
                        break;
                    case 175:
                        targetLogPixels = 168;
                        break;
                    default:
                        break;
                }
                set_system_dpi(targetLogPixels);
                SetClose();
                // Blocks the UI thread for half a second after closing, before the sign-out
                // starts.
                System.Threading.Thread.Sleep(500);
                // shutdown /l logs off the current session, which is how the new LogPixels value
                // takes effect.
                StaticTools.RunProcess("shutdown", "/l");
            }
            // Also reached after the sign-out path, and the only step taken when the level is
            // unchanged.
            SetClose();
        }

        public void SetClose()
        {
            this.Close();
        }
    }
}
