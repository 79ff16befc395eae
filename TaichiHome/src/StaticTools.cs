/*
 * Global state shared by the main window, the models and every tile: the root window, the scale
 * factors the models compute from the screen size, power and lid state from the power
 * notifications, the language table, and helpers that start programs and Store apps, measure text
 * and keep the console's own settings (an INI file under the user's local application data).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using System.Windows;
using System.Windows.Media;
using ATKMethods;
using TaichiHome.Controls;

namespace TaichiHome
{
    public static class StaticTools
    {
        public static MainWindow RootWindow;
        public static cls_lang m_lang = new cls_lang();

        /// <summary>
        /// Design sizes are multiplied by these; the models set them from the screen size.
        /// </summary>
        public static double PercentWidth = 1.0;
        public static double PercentHeight = 1.0;
        public static double PercentFont = 1.0;
        public static double CurrentWidth;
        public static double CurrentHeight;

        public static double FileNotExistOpacity = 0.4;
        public static List<PositionOfTile> listPositionOfTiles = new List<PositionOfTile>();

        public static bool ACPowerMode;
        public static bool LidisClosed;
        public static int BatteryRemaining;
        public static bool PAD_ONLY;
        public static bool bAdministratorProcess;
        public static int SCREEN_CURRENT_BRIGHTNESS;
        public static bool SimulateKeyboard;
        public static bool StopScroll;

        public static string CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        public static string BaseUriString = "pack://application:,,,/";

        private static readonly string BRIVERIAConsoleSettingFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"BRIVERIA\BRIVERIA Console\BRIVERIAConsoleSetting.ini");

        public static void SetMainWindowsTopmost(bool bTopmost)
        {
            if (RootWindow != null)
            {
                RootWindow.Topmost = bTopmost;
            }
        }

        public static bool IsAdmin()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        public static void RunProcess(string fileName, string arguments)
        {
            Process.Start(fileName, arguments);
        }

        /// <summary>
        /// Starts a program, document or web address through the shell. With bShow the started
        /// program's main window is brought to the foreground once it is ready for input.
        /// </summary>
        public static void RunProcessWithShow(string fileName, bool bShow)
        {
            Process process = Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
            if (bShow && process != null)
            {
                try
                {
                    process.WaitForInputIdle(3000);
                    process.Refresh();
                    IntPtr hwnd = process.MainWindowHandle;
                    if (hwnd != IntPtr.Zero)
                    {
                        BringWindowToTopManager.ForceWindowToForeground(hwnd);
                        Win32Api.SetForegroundWindow(hwnd);
                    }
                }
                catch (InvalidOperationException)
                {
                    // The program has no window or has already exited.
                }
            }
        }

        /// <summary>
        /// appUserModelId is "PackageFamilyName!AppId"; the package is looked up by its family name.
        /// </summary>
        public static bool IsInstallMetroApp(string appUserModelId)
        {
            int separator = appUserModelId.IndexOf('!');
            return MetroAppSearcher.AppExist(separator < 0 ? appUserModelId : appUserModelId.Substring(0, separator));
        }

        public static void RunMetroApp(string appUserModelId)
        {
            MetroAppSearcher.RunMetroApp(appUserModelId);
        }

        /// <summary>
        /// Starts the first installed Store app of the current user whose short display name
        /// contains appName (case ignored), for example "skype" for "SkypeApp".
        /// </summary>
        public static void LaunchMetroAppWithMetroAppLauncher(string appName)
        {
            MetroAppSearcher searcher = new MetroAppSearcher();
            searcher.GetInstalledMetroAppList(true);
            foreach (KeyValuePair<string, string> app in searcher._appList)
            {
                if (app.Key.IndexOf(appName, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    MetroAppSearcher.RunMetroApp(app.Value);
                    return;
                }
            }
        }

        public static Size MeasureString(string text, string fontFamily, double fontSize, bool isBold, bool isItalic)
        {
            Typeface typeface = new Typeface(new FontFamily(fontFamily), isItalic ? FontStyles.Italic : FontStyles.Normal,
                isBold ? FontWeights.Bold : FontWeights.Normal, FontStretches.Normal);
            FormattedText formattedText = new FormattedText(text, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                typeface, fontSize, Brushes.Black, 1.0);
            return new Size(formattedText.WidthIncludingTrailingWhitespace, formattedText.Height);
        }

        public static string LoadBRIVERIAConsoleSetting(string section, string key, string defaultValue)
        {
            return new IniFileControl(BRIVERIAConsoleSettingFile).ReadValue(section, key, defaultValue);
        }

        public static void SaveBRIVERIAConsoleSetting(string section, string key, string value)
        {
            new IniFileControl(BRIVERIAConsoleSettingFile).WriteValue(section, key, value);
        }

        /// <summary>
        /// true: F1-F12 act as hot keys; false: they act as function keys. Hot keys unless saved
        /// otherwise.
        /// </summary>
        public static bool GetMultiFunctionKey()
        {
            bool multiFunctionKey;
            return !bool.TryParse(LoadBRIVERIAConsoleSetting("FnKey", "MultiFunctionKey", bool.TrueString), out multiFunctionKey) || multiFunctionKey;
        }

        public static void SaveMultiFunctionKey(bool multiFunctionKey)
        {
            SaveBRIVERIAConsoleSetting("FnKey", "MultiFunctionKey", multiFunctionKey.ToString());
        }
    }
}
