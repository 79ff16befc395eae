/*
 * Shows and changes which lid-close mode is active, privacy or seamless, and keeps it in step with
 * a registry value and a shared XML settings file. At construction, and whenever the main window
 * becomes visible or raises its lid-change event, it rechecks whether changing is allowed. It then
 * reads the stored mode into the embedded switch, taking the file first and the registry as a
 * fallback, and redraws the mode images. When the switch reports a user change, the new mode is
 * written to the registry and the file, StartToRun is called, a registered window message is
 * posted, and the tutorial window opens. Dispose removes every handler the constructor hooked on
 * the main window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.IO;
using System.Xml;
using Microsoft.Win32;

namespace TaichiHome.Controls
{
    /// <summary>
    /// 上蓋動作控制項
    /// </summary>
    public partial class CloseLidAction : UserControl
    {
        private static string _closelidPath = @"C:\Program Files\BRIVERIA\BRIVERIA Close Lid\DefaultSettingClosedLidDialog.exe";
        private static string _closelidPath2 = @"C:\Program Files (x86)\BRIVERIA\BRIVERIA Close Lid\DefaultSettingClosedLidDialog.exe";
        private static string _closelidPath3 = @"C:\Program Files\BRIVERIA\BRIVERIA Close Lid 2\DefaultSettingClosedLidDialog.exe";

        /// <summary>
        /// Registry subkey name used both by the read in CloselidTwoChoiceMode and by the write in
        /// SetRegistry, so the two must stay the same.
        /// </summary>
        private static string _myGuid = "{5C3F5365-E512-4209-BE1A-EB5A8B607AC5}";

        //左右邊距
        private double _leftMarginLeft;
        private double _rightMarginLeft;

        //Close LidTutorial
        private CloselidTutorial _closelidTutorial;
        //ErrorMesage
        private TaichiMessageBox _errorMessage;

        /// <summary>
        /// False only when the user is not an administrator and the installed version counts as old
        /// (see CloselidIsOld). While it is false, the switch is hidden, a click shows an error box
        /// instead, and nothing is written.
        /// </summary>
        private bool _closelidSupport;
        /// <summary>
        /// Chooses the error text shown on a click: true gives the administrator message, false the
        /// generic not-present message. It is always set together with _closelidSupport.
        /// </summary>
        private bool _oldCloseLid;

        /// <summary>
        /// Created once per panel and started after every saved change in SetRegistry.
        /// </summary>
        private RunPowerDoNothng _runPowerDoNothngManager;

        /// <summary>
        /// 上蓋動作控制項
        /// </summary>
        public CloseLidAction()
        {
            InitializeComponent();

            CloseLidActionTitle.Text = StaticTools.m_lang.m_lan_str.m_CloseLidAction;
            //標題過長時縮小字型
            try
            {
                // Shrinks the title to fit. If the measured text is wider than the panel, the font
                // is scaled so the text fills about 80% of the width. For example, a panel 300
                // wide and text measuring 400 at size 20 gives 20*300*0.8/400 = 12. If measuring
                // throws, the original size is kept.
                Size size = StaticTools.MeasureString(CloseLidActionTitle.Text, CloseLidActionTitle.FontFamily.ToString(),
                                      CloseLidActionTitle.FontSize, false, false);
                if (size.Width > this.Width)
                {
                    CloseLidActionTitle.FontSize = CloseLidActionTitle.FontSize * this.Width * 0.8 / size.Width;
                }
            }
            catch { }

            TitleTBK.Text = StaticTools.m_lang.m_lan_str.m_PrivacyMode;

            //左右邊距
            _leftMarginLeft = 120 * StaticTools.PercentWidth;
            _rightMarginLeft = 120 * StaticTools.PercentWidth;

            //圖示Size
            switchModeImage.Width = 27 * StaticTools.PercentWidth;
            switchModeImage.Height = 30 * StaticTools.PercentHeight;

            //圖示Size
            seamlessModeImage.Width = 27 * StaticTools.PercentWidth;
            seamlessModeImage.Height = 30 * StaticTools.PercentHeight;

            _runPowerDoNothngManager = new RunPowerDoNothng();

            // Must run before the mode is read, because ShowCurrentType draws only when
            // _closelidSupport is true; this call also applies the greyed-out look.
            ChcekcloselidSupport();

            //判斷是兩段式 隱私模式或無縫模式
            CloselidStatusCTRL.StatusOn = CloselidTwoChoiceMode();

            //顯示目前模式
            ShowCurrentType();

            // These main-window subscriptions outlive the panel unless Dispose removes them;
            // Dispose runs on the main window's reset event.
            StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);

            StaticTools.RootWindow.RootWindowsCloseEvent += new MainWindow.RootWindowsCloseHandler(RootWindow_RootWindowsCloseEvent);

            StaticTools.RootWindow.CloselidChangeEvent += new MainWindow.CloselidChangeHandler(RootWindow_CloselidChangeEvent);

            StaticTools.RootWindow.RootWindowsResetEvent += new MainWindow.RootWindowsResetHandler(RootWindow_RootWindowsResetEvent);

            // Only a user action on the switch raises this event. Assigning StatusOn from code, as
            // above, does not, so loading the stored mode never writes it back.
            CloselidStatusCTRL.StatusChangeEvent += new CloseLidStatusControl.StatusChangeHandler(CloselidStatusCTRL_SeamlessChangeEvent);

            this.MouseLeftButtonUp += new MouseButtonEventHandler(CloseLidAction_MouseLeftButtonUp);
        }

        /// <summary>
        /// Raised by the main window when the lid mode changes elsewhere; rereads the stored mode
        /// instead of trusting what the switch shows.
        /// </summary>
        void RootWindow_CloselidChangeEvent()
        {
            CloselidStatusCTRL.StatusOn = CloselidTwoChoiceMode();
            //顯示目前模式
            ShowCurrentType();
        }

        void RootWindow_RootWindowsResetEvent()
        {
            Dispose();
        }

        /// <summary>
        /// Detaches every handler added in the constructor and closes any open message box and
        /// tutorial. Removing with a new delegate works because delegates compare equal by target
        /// and method. Closing the message box still runs _errorMessage_Closed, which restores the
        /// main window's topmost state. An exception silently ends the cleanup at the step that
        /// threw.
        /// </summary>
        public void Dispose()
        {
            try
            {
                StaticTools.RootWindow.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
                StaticTools.RootWindow.RootWindowsCloseEvent -= new MainWindow.RootWindowsCloseHandler(RootWindow_RootWindowsCloseEvent);
                StaticTools.RootWindow.CloselidChangeEvent -= new MainWindow.CloselidChangeHandler(RootWindow_CloselidChangeEvent);

                if (_errorMessage != null)
                {
                    _errorMessage.Close();
                    _errorMessage = null;
                }

                if (_closelidTutorial != null)
                    _closelidTutorial.SetClose();

                StaticTools.RootWindow.RootWindowsResetEvent -= new MainWindow.RootWindowsResetHandler(RootWindow_RootWindowsResetEvent);

                CloselidStatusCTRL.StatusChangeEvent -= new CloseLidStatusControl.StatusChangeHandler(CloselidStatusCTRL_SeamlessChangeEvent);

                this.MouseLeftButtonUp -= new MouseButtonEventHandler(CloseLidAction_MouseLeftButtonUp);
            }
            catch { }
        }

        /// <summary>
        /// On main-window close only the tutorial is closed; the handlers stay attached.
        /// </summary>
        void RootWindow_RootWindowsCloseEvent()
        {
            if (_closelidTutorial != null)
                _closelidTutorial.SetClose();
        }

        /// <summary>
        /// When changing is not allowed, a click anywhere on the panel replaces any open message
        /// box with a new one. The main window is lowered from topmost so the box shows above it,
        /// and _errorMessage_Closed undoes that. The old box's Closed handler is detached before it
        /// is closed, so closing it neither clears the new box nor restores topmost early.
        /// </summary>
        private void CloseLidAction_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!_closelidSupport)
            {
                if (_errorMessage != null)
                {
                    _errorMessage.Closed -= new EventHandler(_errorMessage_Closed);
                    _errorMessage.Close();
                    _errorMessage = null;
                }

                _errorMessage = new TaichiMessageBox();
                if (_oldCloseLid)
                {
                    _errorMessage.SetMessageContent("closelid is old, please run administrator user to change the setting.");
                }
                else
                {
                    //closelid 不存在
                    _errorMessage.SetMessageContent("closelid " + StaticTools.m_lang.m_lan_str.m_TrioGeneral_MessageBoxExist);
                }
                _errorMessage.Closed += new EventHandler(_errorMessage_Closed);
                _errorMessage.Show();

                StaticTools.SetMainWindowsTopmost(false);

                return;
            }

            // When changing is allowed, a button release over the panel ends any knob drag that
            // has left the switch itself.
            CloselidStatusCTRL.ParentLostMouse();
        }

        private void _errorMessage_Closed(object sender, EventArgs e)
        {
            if (_errorMessage != null)
            {
                _errorMessage.Closed -= new EventHandler(_errorMessage_Closed);
            }
            _errorMessage = null;

            StaticTools.SetMainWindowsTopmost(true);
        }

        /// <summary>
        /// Forwarding moves lets a drag started on the knob continue while the pointer is off the
        /// switch but still over this panel.
        /// </summary>
        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseMove(e);

            CloselidStatusCTRL.ParentOnMouseMove(e);
        }

        /// <summary>
        /// Leaving the panel always ends a drag, snapping the knob to the nearer side.
        /// </summary>
        protected override void OnMouseLeave(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            CloselidStatusCTRL.ParentLostMouse();
        }

        /// <summary>
        /// The order matters: images are redrawn first, then the registry and file are written and
        /// other programs notified, then the tutorial opens showing the new StatusOn.
        /// </summary>
        private void CloselidStatusCTRL_SeamlessChangeEvent()
        {
            //顯示目前模式
            ShowCurrentType();

            //設定登錄檔 把值給機制
            SetRegistry();

            ShowCloselidTutorial();
        }

        /// <summary>
        /// Rechecked every time the main window is shown, so admin rights, the installed version
        /// and the stored mode are read fresh. An error keeps the previous state on screen.
        /// </summary>
        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible)
            {
                try
                {
                    ChcekcloselidSupport();

                    //判斷是兩段式 隱私模式或無縫模式
                    CloselidStatusCTRL.StatusOn = CloselidTwoChoiceMode();

                    //顯示目前模式
                    ShowCurrentType();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Administrators are always allowed; for other users an old install blocks changing.
        /// Dispatcher.Invoke runs the UI update synchronously on this control's thread.
        /// </summary>
        private void ChcekcloselidSupport()
        {
            _closelidSupport = true;
            _oldCloseLid = false;
            if (!StaticTools.IsAdmin())
            {
                if (CloselidIsOld())
                {
                    _closelidSupport = false;
                    _oldCloseLid = true;
                }
            }

            Action action = new Action(UpdatecloselidSupport);
            this.Dispatcher.Invoke(action, null);
        }

        /// <summary>
        /// Returns true when 1.1.1 is greater than the installed DisplayVersion. A missing
        /// DisplayVersion value yields the empty default, which VersionCompare treats as older, so
        /// it counts as old. A missing key makes GetValue return null, ToString then throws, and
        /// the result is false; the same happens when a version part is not a number.
        /// </summary>
        public bool CloselidIsOld()
        {
            bool oldCloseLid = false;
            string command = @"HKEY_LOCAL_MACHINE\SOFTWARE\BRIVERIA\BRIVERIA Close Lid";

            try
            {
                string version = Registry.GetValue(command, "DisplayVersion", "").ToString();
                oldCloseLid = VersionCompare("1.1.1", version);
            }
            catch (Exception)
            {
                oldCloseLid = false;
            }
            return oldCloseLid;
        }

        /// <summary>
        /// Returns true when biggerVerion is strictly greater. It compares dot-separated parts as
        /// integers from left to right and stops at the first difference. For example, 1.1.1
        /// against 1.0.9 gives true at the second part, while 1.1.1 against 1.2 gives false. Only
        /// as many parts as the shorter string has are compared, so 1.1.1 against 1.1 is equal and
        /// gives false. A comparand with no dot counts as smaller, and a non-numeric part makes
        /// int.Parse throw to the caller.
        /// </summary>
        private bool VersionCompare(string biggerVerion, string compareVersion)
        {
            if (string.IsNullOrEmpty(biggerVerion) || !biggerVerion.Contains('.')) return false;
            if (string.IsNullOrEmpty(compareVersion) || !compareVersion.Contains('.')) return true;
            string[] big = biggerVerion.Split('.');
            string[] compare = compareVersion.Split('.');
            for (int i = 0; i < Math.Min(big.Length, compare.Length); i++)
            {
                int b = int.Parse(big[i]);
                int c = int.Parse(compare[i]);
                if (b > c)
                    return true;
                else if (b < c)
                    return false;
            }
            return false;
        }

        /// <summary>
        /// When greyed out, the panel uses the shared not-present opacity and the switch and side
        /// images are hidden. Hidden keeps their layout space, so nothing shifts.
        /// </summary>
        private void UpdatecloselidSupport()
        {
            if (_closelidSupport)
            {
                MainGrid.Opacity = 1;
                CloselidStatusCTRL.Visibility = Visibility.Visible;
                seamlessModeImage.Visibility = Visibility.Visible;
                switchModeImage.Visibility = Visibility.Visible;
            }
            else
            {
                MainGrid.Opacity = StaticTools.FileNotExistOpacity;
                CloselidStatusCTRL.Visibility = Visibility.Hidden;
                seamlessModeImage.Visibility = Visibility.Hidden;
                switchModeImage.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Returns true for privacy mode. The settings file wins whenever it holds a non-empty
        /// value, and anything there other than exactly PrivacyMode means seamless. Only without
        /// that value is the registry read, where 1 means privacy. A missing key or a non-integer
        /// value throws on the cast, is caught, and leaves false.
        /// </summary>
        private bool CloselidTwoChoiceMode()
        {
            bool onePreference = false;

            string taichiHomeStr = LoadCloselidSetting();
            if (!string.IsNullOrEmpty(taichiHomeStr))
            {
                onePreference = taichiHomeStr == "PrivacyMode" ? true : false;
            }
            else
            {
                string SubKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\MICROSOFT\WINDOWS\CURRENTVERSION\Explorer\CONTROLPANEL\NameSpace\" + _myGuid;
                try
                {
                    onePreference = ((int)Registry.GetValue(SubKey, "PrivacyMode", 0) == 1) ? true : false;
                }
                catch (Exception)
                {
                }
            }

            return onePreference;
        }

        /// <summary>
        /// Reads Setting.xml from a fixed folder under the parent of the common documents folder,
        /// the same file SaveCloselidSetting writes, and returns the text of /Root/CloseLid. It
        /// returns null when the file or node is missing or loading fails. Clearing XmlResolver
        /// stops the load from fetching external resources the file refers to.
        /// </summary>
        public static string LoadCloselidSetting()
        {
            string CloseLid = null;

            try
            {
                string parent = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)).Parent.FullName;
                string path = parent + "\\BRIVERIACloselid\\";
                string filename = path + "Setting.xml";

                if (File.Exists(filename))
                {
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.XmlResolver = null;
                    xdoc.Load(filename);
                    XmlNode node = xdoc.SelectSingleNode("/Root/CloseLid");
                    if (node != null)
                    {
                        CloseLid = node.InnerText;
                    }
                }
            }
            catch
            {
                CloseLid = null;
            }

            return CloseLid;
        }

        /// <summary>
        /// Runs only when changing is allowed. An open tutorial is refreshed and reused; otherwise
        /// a new one is created and owned by the main window, so it centres over it. Either way the
        /// main window stops being topmost until the tutorial's Closed handler restores it.
        /// </summary>
        private void ShowCloselidTutorial()
        {
            if (_closelidSupport)
            {
                if (_closelidTutorial != null)
                {
                    _closelidTutorial.UpdateContent(CloselidStatusCTRL.StatusOn);
                    _closelidTutorial.Show();
                }
                else
                {
                    _closelidTutorial = new CloselidTutorial();
                    _closelidTutorial.Owner = StaticTools.RootWindow as Window;
                    _closelidTutorial.UpdateContent(CloselidStatusCTRL.StatusOn);
                    _closelidTutorial.Closed += new EventHandler(_clidTutorial_Closed);
                    _closelidTutorial.Show();
                }

                StaticTools.SetMainWindowsTopmost(false);
            }
        }

        /// <summary>
        /// A closed WPF window cannot be shown again, so clearing the reference makes the next
        /// change create a fresh tutorial.
        /// </summary>
        private void _clidTutorial_Closed(object sender, EventArgs e)
        {
            _closelidTutorial = null;

            StaticTools.SetMainWindowsTopmost(true);
        }

        private void SetRegistry()
        {
            if (_closelidSupport)
            {
                try
                {
                    //Registry
                    string myGuidPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\MICROSOFT\WINDOWS\CURRENTVERSION\Explorer\CONTROLPANEL\NameSpace\" + _myGuid;
                    // 1 means privacy and 0 means seamless, matching what CloselidTwoChoiceMode
                    // reads back.
                    int value = CloselidStatusCTRL.StatusOn ? 1 : 0;

                    Registry.SetValue(myGuidPath, "PrivacyMode", value);
                }
                catch
                {
                }

                // The file is written even if the registry write failed, and it takes precedence
                // when the mode is next read.
                SaveCloselidSetting(CloselidStatusCTRL.StatusOn ? "PrivacyMode" : "SeamlessMode");

                // Called only after both stores have been written.
                _runPowerDoNothngManager.StartToRun();

                IntPtr hWnd = new IntPtr(0xffff);
                // RegisterWindowMessage returns the same id for the same name in every process, so
                // programs that register this name recognise the posted message, which carries an
                // lParam of 1.
                uint m_CloselidChangeMessage = MainWindow.RegisterWindowMessage("TaichiHomeCloselidChange");
                IntPtr param = new IntPtr(1);
                MainWindow.PostMessage(hWnd, m_CloselidChangeMessage, UIntPtr.Zero, param);
            }
        }

        /// <summary>
        /// Rebuilds the whole file on every call with a single Root/CloseLid element holding value,
        /// creating the folder first if needed. Any error is swallowed silently.
        /// </summary>
        public static void SaveCloselidSetting(string value)
        {
            try
            {
                //Create folder
                string parent = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)).Parent.FullName;
                string path = parent + "\\BRIVERIACloselid\\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                //Setting xml
                string filename = path + "Setting.xml";

                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("Root");
                XmlElement node = doc.CreateElement("CloseLid");
                node.InnerText = value;
                root.AppendChild(node);
                doc.AppendChild(root);
                doc.Save(filename);
            }
            catch
            {
            }
        }

        /// <summary>
        /// StatusOn true shows the privacy images and title, false the seamless ones. When changing
        /// is not allowed nothing is redrawn, so the images keep what they last showed.
        /// </summary>
        private void ShowCurrentType()
        {
            if (_closelidSupport)
            {
                if (CloselidStatusCTRL.StatusOn)
                {
                    //懸浮鍵-隱私模式
                    CurrentModeImage.Source = new BitmapImage(new Uri("pack://application:,,,../Images/icon_privacymode.png"));
                    //滑動下層-隱私模式
                    switchModeImage.Source = new BitmapImage(new Uri("pack://application:,,,../Images/icon_seamless_switch1_on.png"));
                    //滑動上層-離開隱私模式
                    seamlessModeImage.Source = new BitmapImage(new Uri("pack://application:,,,../Images/icon_seamless_switch2_off.png"));
                    TitleTBK.Text = StaticTools.m_lang.m_lan_str.m_PrivacyMode;
                }
                else
                {
                    //懸浮鍵-無縫模式
                    CurrentModeImage.Source = new BitmapImage(new Uri("pack://application:,,,../Images/icon_seamless.png"));
                    //滑動下層-離開隱私模式
                    switchModeImage.Source = new BitmapImage(new Uri("pack://application:,,,../Images/icon_seamless_switch1_off.png"));
                    //滑動上層-無縫模式
                    seamlessModeImage.Source = new BitmapImage(new Uri("pack://application:,,,../Images/icon_seamless_switch2_on.png"));
                    TitleTBK.Text = StaticTools.m_lang.m_lan_str.m_SeamlessMode;
                }
            }
        }
    }
}
