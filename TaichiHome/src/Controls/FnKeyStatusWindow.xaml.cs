/*
 * Lets the user pick between the two function-key modes and writes the choice to the ACPI device.
 * The window starts from the stored setting and redraws the highlighted option through
 * AfterSelectPanel after every click. Save is enabled only after the user picks the other mode.
 * Save sends the choice through WMIProcX64.dll, stores it with StaticTools and closes; the window
 * also closes when the root window does.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace TaichiHome.Controls
{
    /// <summary>
    /// FnKeyStatusWindow.xaml 的互動邏輯
    /// </summary>
    public partial class FnKeyStatusWindow : System.Windows.Window
    {
        /// <summary>
        /// Current selection; true is the multi-function-key option shown by MultiKeyRBN.
        /// </summary>
        private bool _multiFunctionKey;
        /// <summary>
        /// Set the first time the selection differs from the starting value and never cleared, so
        /// switching back still leaves Save enabled, and Save then writes the original value again.
        /// </summary>
        private bool _saveChange = false;

        public FnKeyStatusWindow()
        {
            InitializeComponent();
            _multiFunctionKey = StaticTools.GetMultiFunctionKey();
            AfterSelectPanel();
            StaticTools.RootWindow.Closed += RootWindow_Closed;
            Closed += (s, e) => StaticTools.RootWindow.Closed -= RootWindow_Closed;

            _multiFunctionKey = StaticTools.GetMultiFunctionKey();
            mainContent.Text = StaticTools.m_lang.m_lan_str.m_FnkeyContent;
            singleModeText.Text = StaticTools.m_lang.m_lan_str.m_FunctionFirst;
            MultiKeyText.Text = StaticTools.m_lang.m_lan_str.m_FnkeyFirst;
        }

        private void RootWindow_Closed(object sender, EventArgs e)
        {
            Close();
        }
        
        private void SaveChangeCheck()
        {
            if (_saveChange)
            {
                btnSave.IsEnabled = true;
            }
            else
            {
                btnSave.IsEnabled = false;
            }
        }

        /// <summary>
        /// Both radio buttons and both panels are set every time, so the view matches
        /// _multiFunctionKey whichever handler fired.
        /// </summary>
        private void AfterSelectPanel()
        {
            BrushConverter bc = new BrushConverter();
            if (_multiFunctionKey)
            {
                MultiKeyRBN.IsChecked = true;
                MultiKeyGrid.Background = (Brush)bc.ConvertFrom("#3d6cb3");
                MultiKeyText.Foreground = Brushes.White;
                singleModeRBN.IsChecked = false;
                singleModeGrid.Background = Brushes.Transparent;
                singleModeText.Foreground = Brushes.Black;
            }
            else
            {
                singleModeRBN.IsChecked = true;
                singleModeGrid.Background = (Brush)bc.ConvertFrom("#3d6cb3");
                singleModeText.Foreground = Brushes.White;
                MultiKeyRBN.IsChecked = false;
                MultiKeyGrid.Background = Brushes.Transparent;
                MultiKeyText.Foreground = Brushes.Black;
            }

            SaveChangeCheck();
        }

        private void btnSave_Click_1(object sender, RoutedEventArgs e)
        {
            if (_saveChange)
            {
                if (!SetMultiFnATK(_multiFunctionKey))
                    return;
                StaticTools.SaveMultiFunctionKey(_multiFunctionKey);
                Close();
            }
        }

        [DllImport("WMIProcX64.dll")]
        static extern bool InitializeATKACPIDevice();
        [DllImport("WMIProcX64.dll")]
        static extern bool UninitializeATKACPIDevice();
        [DllImport("WMIProcX64.dll")]
        static extern bool One_Method_INT(int szMethod, int iArg, int[] pulReturnValue);
        [DllImport("WMIProcX64.dll")]
        static extern bool Two_WMIMethod_INT(int szMethod, int iArg0, int iArg1, int[] pulReturnValue);

        /// <summary>
        /// true : F1
        /// false : Fn + F1
        /// </summary>
        public static bool SetMultiFnATK(bool enableMultiFNKey)
        {
            bool result = false;

            try
            {
                if (InitializeATKACPIDevice())
                {
                    int[] ret = new int[1];

                    // Multi-function mode sends 0 and standard mode sends 2 as the value argument
                    // of the SVED method; the device is released right after the call.
                    int value = enableMultiFNKey ? 0 : 2;
                    result = Two_WMIMethod_INT(ParserMethodStr("SVED"), 0x00100022, value, ret);
                    UninitializeATKACPIDevice();
                }
            }
            catch (Exception e)
            { }
            return result;
        }

        /// <summary>
        /// Packs the method name into an int by writing each byte as two hex digits and parsing the
        /// result. Example: "SVED" gives bytes 53 56 45 44, so "53564544" parses to 0x53564544.
        /// Names of up to four single-byte characters fit; more than eight hex digits throw
        /// OverflowException, a first byte of 0x80 or more gives a negative value, and an empty
        /// name throws FormatException.
        /// </summary>
        static int ParserMethodStr(string szMethod)
        {
            byte[] bMethod = System.Text.Encoding.Default.GetBytes(szMethod);
            string sMethod = "";
            foreach (byte b in bMethod)
            {
                sMethod += string.Format("{0:X2}", b);
            }
            return Int32.Parse(sMethod, System.Globalization.NumberStyles.HexNumber);
        }

        private void btnCancel_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void singleModeRBN_Click_1(object sender, RoutedEventArgs e)
        {
            if (_multiFunctionKey)
            {
                _saveChange = true;
            }

            _multiFunctionKey = false;
            AfterSelectPanel();
        }

        /// <summary>
        /// Same as the radio click, so clicking the text panel also selects the mode.
        /// </summary>
        private void singleModeGrid_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            if (_multiFunctionKey)
            {
                _saveChange = true;
            }
            _multiFunctionKey = false;
            AfterSelectPanel();
        }

        private void MultiKeyRBN_Click_1(object sender, RoutedEventArgs e)
        {
            if (!_multiFunctionKey)
            {
                _saveChange = true;
            }

            _multiFunctionKey = true;
            AfterSelectPanel();
        }

        private void MultiKeyGrid_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            if (!_multiFunctionKey)
            {
                _saveChange = true;
            }
            _multiFunctionKey = true;
            AfterSelectPanel();
        }
    }
}
