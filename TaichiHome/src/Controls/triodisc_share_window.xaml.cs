/*
 * Code-behind for a borderless share-settings dialog. The constructor localizes and scales every
 * control. Each time the window becomes visible, detect() ticks the five checkboxes to match which
 * shares currently exist under this machine's UNC name. BOK_Click compares the boxes with those
 * shares again; if anything differs, it starts FileShareCmd.exe with a comma list of 1/0 flags,
 * and AfterFinish then notifies the sync agent window over WM_COPYDATA, writes a localized summary
 * into SelectResult and closes. While the whole-drive box is checked, it forces and locks the four
 * folder boxes, and the help buttons open the machine's share list or a tutorial app.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Diagnostics;
using System.Xml;
using System.Dynamic;


namespace TaichiHome.Controls
{
    /// <summary>
    /// TrioDisc_Share_Window.xaml 的互動邏輯
    /// </summary>
    public partial class TrioDisc_Share_Window : Window
    {
        #region const
        private const string Tag_a = "Documents";
        private const string Tag_b = "Music";
        private const string Tag_c = "Pictures";
        private const string Tag_d = "Videos";

        /// <summary>
        /// Win32 WM_COPYDATA message ID; the receiver gets a CopyDataStruct whose data is valid
        /// only while it handles the message.
        /// </summary>
        public const int WM_COPYDATA = 0x4A;

        /// <summary>
        /// 對應SendMessage中的strMsg參數,主要包含要傳遞的資料內容(字串格式)
        /// </summary>
        public struct CopyDataStruct
        {
            /// <summary>
            /// Always sent as zero by SendMessage(string, string).
            /// </summary>
            public IntPtr dwData;

            /// <summary>
            /// Byte length of lpData including its terminating null, e.g. 14 for "triodiskshare"
            /// (13 ASCII bytes plus 1).
            /// </summary>
            public int cbData;

            /// <summary>
            /// Marshaled as a null-terminated ANSI string in the system default code page, which is
            /// why cbData is counted with Encoding.Default.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
        #endregion

        #region Dll import
        /// <summary>
        /// Maps a message name to a session-wide message ID; the same name yields the same ID in
        /// every process.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint RegisterWindowMessage(string lpString);

        /// <summary>
        /// Lets the given window receive the message through User Interface Privilege Isolation,
        /// even from lower-integrity processes.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        public static extern bool ChangeWindowMessageFilterEx(IntPtr hWnd,
            uint msg, ChangeWindowMessageFilterExAction action, ref CHANGEFILTERSTRUCT changeInfo);

        /// <summary>
        /// SendMessage(string, string) passes a null class name, so this matches any top-level
        /// window by its exact title.
        /// </summary>
        [DllImport("user32.dll", PreserveSig = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// ANSI declaration so the LPStr field is marshaled byte for byte; the call blocks until
        /// the target window has handled the message.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Ansi)]
        private static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, ref CopyDataStruct lParam);
        #endregion

        #region Property
        private TrioDisc_Share _parent;
        /// <summary>
        /// Declared anew, this hides the inherited FrameworkElement.Parent; code holding this
        /// object typed as Window or FrameworkElement still reads the framework's logical parent.
        /// </summary>
        public TrioDisc_Share Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        private string _selectResult = string.Empty;
        /// <summary>
        /// Filled only when the dialog finishes through AfterFinish or AfterSetFileShare; stays
        /// empty when OK finds nothing to change or the dialog is cancelled.
        /// </summary>
        public string SelectResult
        {
            get { return _selectResult; }
        }

        public string[] res = new string[5];

        private string _taichiTutorPath = "C:\\Program Files (x86)\\BRIVERIA\\BRIVERIA Tutor for Taichi\\BRIVERIA Tutor for Taichi.exe";
        #endregion Property

        #region Constructor
        public TrioDisc_Share_Window()
        {
            InitializeComponent();
            // The design size 1119×900 is multiplied by the StaticTools scale factors; every
            // hard-coded size, margin and font below is in the same design units and scaled the
            // same way.
            this.Width = 1119 * StaticTools.PercentWidth;
            this.Height = 900 * StaticTools.PercentHeight;

            // Texts are read from the current language table once here, so a language change after
            // construction is not shown until a new window is created.
            TrioDiscShareTBs2.Text = StaticTools.m_lang.m_lan_str.m_TrioDiskSelecte;
            TrioDiscShareTBs3.Text = StaticTools.m_lang.m_lan_str.m_TrioDiskNeedConnecte;
            CBDeviceContent.Text = StaticTools.m_lang.m_lan_str.m_TrioDiskTagAll;
            TBDocContent.Text = StaticTools.m_lang.m_lan_str.m_TrioDiskTagDoc;
            TBMusicContent.Text = StaticTools.m_lang.m_lan_str.m_TrioDiskTagMus;
            TBPicContent.Text = StaticTools.m_lang.m_lan_str.m_TrioDiskTagPic;
            TBVideoContent.Text = StaticTools.m_lang.m_lan_str.m_TrioDiskTagVid;
            HelpBTNContent.Text = StaticTools.m_lang.m_lan_str.m_TrioDiskViewFolders;
            CanelBTNContent.Text = StaticTools.m_lang.m_lan_str.m_TrioGeneral_CANCEL;
            OkBTNContent.Text = StaticTools.m_lang.m_lan_str.m_TrioGeneral_OK;




            //首部蒙版設定
            TrioDiscShareTBs1.FontSize = 75 * StaticTools.PercentWidth;
            TrioDiscShareTBs1.Margin = new Thickness(83 * StaticTools.PercentWidth, 50 * StaticTools.PercentHeight, 0 * StaticTools.PercentWidth, 0 * StaticTools.PercentHeight);
            closeBTN.Width = 42 * StaticTools.PercentWidth;
            closeBTN.Height = 42 * StaticTools.PercentHeight;
            closeBTN.Margin = new Thickness(0 * StaticTools.PercentWidth, 42 * StaticTools.PercentHeight, 42 * StaticTools.PercentWidth, 0 * StaticTools.PercentHeight);
            
            TrioDiscShareTBs2.FontSize = 28 * StaticTools.PercentWidth;
            TrioDiscShareTBs2.Width = 950 * StaticTools.PercentWidth;
            TrioDiscShareTBs2.Height = 99 * StaticTools.PercentWidth;
            TrioDiscShareTBs2.Margin = new Thickness(95 * StaticTools.PercentWidth, 0 * StaticTools.PercentHeight, 0 * StaticTools.PercentWidth, 0 * StaticTools.PercentWidth);

            TrioDiscShareTBs3.FontSize = 28 * StaticTools.PercentWidth;
            TrioDiscShareTBs3.Width = 950 * StaticTools.PercentWidth;
            TrioDiscShareTBs3.Height = 148 * StaticTools.PercentWidth;
            TrioDiscShareTBs3.Margin = new Thickness(95 * StaticTools.PercentWidth, 39 * StaticTools.PercentHeight, 0 * StaticTools.PercentWidth, -22 * StaticTools.PercentHeight);

            if (StaticTools.m_lang.m_lanID == "0c0a" || StaticTools.m_lang.m_lanID == "0416" || StaticTools.m_lang.m_lanID == "0816" || StaticTools.m_lang.m_lanID == "0410")//西班牙、巴西葡萄牙、葡萄牙、義大利
            {
                // These overrides run after the defaults set just above, so they must stay after
                // them to take effect.
                TrioDiscShareTBs2.FontSize = 25 * StaticTools.PercentWidth;
                TrioDiscShareTBs3.FontSize = 26 * StaticTools.PercentWidth;
            }
            if (StaticTools.m_lang.m_lanID == "0411")//日文
            {
                // Replaces the margin set above: 28 more units on top and 28 more off the bottom
                // (67 − 50 = 17 = 39 − 22), so the text moves down while the Auto row keeps its
                // height.
                TrioDiscShareTBs3.Margin = new Thickness(95 * StaticTools.PercentWidth, 67 * StaticTools.PercentHeight, 0 * StaticTools.PercentWidth, -50 * StaticTools.PercentHeight);
            }

            //主要CheckBox
            CBDeviceContent.FontSize = 32 * StaticTools.PercentWidth;
            CBDeviceContent.Margin = new Thickness(15 * StaticTools.PercentWidth);
            ModeImage.Margin = new Thickness(94 * StaticTools.PercentWidth, 0 * StaticTools.PercentWidth, 82 * StaticTools.PercentWidth, 0 * StaticTools.PercentHeight);
            CBDevice.Width = 72 * StaticTools.PercentWidth;
            CBDevice.Height = 72 * StaticTools.PercentHeight;

            //Doc的CheckBox
            CBDoc.Width = 72 * StaticTools.PercentWidth;
            CBDoc.Height = 72 * StaticTools.PercentHeight;
            CBMusic.Width = 72 * StaticTools.PercentWidth;
            CBMusic.Height = 72 * StaticTools.PercentHeight;
            CBPic.Width = 72 * StaticTools.PercentWidth;
            CBPic.Height = 72 * StaticTools.PercentHeight;
            CBPic.Width = 72 * StaticTools.PercentWidth;
            CBPic.Height = 72 * StaticTools.PercentHeight;
            CBVideo.Width = 72 * StaticTools.PercentWidth;
            CBVideo.Height = 72 * StaticTools.PercentHeight;
 
            TBDocContent.Margin = new Thickness(15 * StaticTools.PercentWidth);
            TBDocContent.FontSize = 32 * StaticTools.PercentWidth;
            TBMusicContent.Margin = new Thickness(15 * StaticTools.PercentWidth);
            TBMusicContent.FontSize = 32 * StaticTools.PercentWidth;
            TBPicContent.Margin = new Thickness(15 * StaticTools.PercentWidth);
            TBPicContent.FontSize = 32 * StaticTools.PercentWidth;
            TBVideoContent.Margin = new Thickness(15 * StaticTools.PercentWidth);
            TBVideoContent.FontSize = 32 * StaticTools.PercentWidth;



            BHelp.Width = 350 * StaticTools.PercentWidth;
            BHelp.Height = 60 * StaticTools.PercentHeight;
            BHelp.Margin = new Thickness(94 * StaticTools.PercentWidth, 8 * StaticTools.PercentHeight, 0, 0);

            BOK.Width = 200 * StaticTools.PercentWidth;
            BOK.Height = 60 * StaticTools.PercentHeight;
            BOK.Margin = new Thickness(0, 0, 290 * StaticTools.PercentWidth, 43 * StaticTools.PercentHeight);

            BCanel.Width = 200 * StaticTools.PercentWidth;
            BCanel.Height = 60 * StaticTools.PercentHeight;
            BCanel.Margin = new Thickness(0, 0, 80 * StaticTools.PercentWidth, 43 * StaticTools.PercentHeight);

            TrioDiskHelpBTN.Width = 80 * StaticTools.PercentWidth;
            TrioDiskHelpBTN.Height = 55 * StaticTools.PercentHeight;
            TrioDiskHelpBTN.Margin = new Thickness(0, 0, 80 * StaticTools.PercentWidth, 0);

            StatusImage.Width = 45 * StaticTools.PercentWidth;
            StatusImage.Height = 45 * StaticTools.PercentHeight;

            HelpBTNContent.FontSize = 34 * StaticTools.PercentWidth;
            // Chained as if/else if so each language ID gets exactly one size; IDs not listed keep
            // the 34 set just before.
            if (StaticTools.m_lang.m_lanID == "0411" || StaticTools.m_lang.m_lanID == "0407" || StaticTools.m_lang.m_lanID == "0410")
            {
                HelpBTNContent.FontSize = 25 * StaticTools.PercentWidth;
            }
            else if (StaticTools.m_lang.m_lanID == "0419" || StaticTools.m_lang.m_lanID == "0416" || StaticTools.m_lang.m_lanID == "0816")
            {
                HelpBTNContent.FontSize = 20 * StaticTools.PercentWidth;
            }
            else if (StaticTools.m_lang.m_lanID == "0c0a")
            {
                HelpBTNContent.FontSize = 18 * StaticTools.PercentWidth;
            }
            OkBTNContent.FontSize = 34 * StaticTools.PercentWidth;
            CanelBTNContent.FontSize = 34 * StaticTools.PercentWidth;

            
            // detect() is driven from visibility rather than from construction, so each Show after
            // a Hide re-reads the shares.
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(TrioDisc_Share_Window_IsVisibleChanged);

            
            // Wired here after InitializeComponent rather than in XAML; detect() relies on these
            // firing when it sets CBDevice.
            CBDevice.Checked += new RoutedEventHandler(CBDevice_Checked);
            CBDevice.Unchecked += new RoutedEventHandler(CBDevice_Unchecked);

        }
        #endregion Constructor



        #region CheckBox偵測與狀態
        /// <summary>
        /// Only re-enables the four folder boxes; they keep whatever checked state they had, e.g.
        /// all four checked after CBDevice_Checked, until the user or detect() changes them.
        /// </summary>
        void CBDevice_Unchecked(object sender, RoutedEventArgs e)
        {
            CBDoc.IsEnabled = true;
            CBPic.IsEnabled = true;
            CBVideo.IsEnabled = true;
            CBMusic.IsEnabled = true;

        }

        /// <summary>
        /// Whole-drive sharing covers all four folders, so they are checked and locked. detect()
        /// may still set them individually afterward, but they stay disabled.
        /// </summary>
        void CBDevice_Checked(object sender, RoutedEventArgs e)
        {
            CBPic.IsChecked = true;
            CBVideo.IsChecked = true;
            CBDoc.IsChecked = true;
            CBMusic.IsChecked = true;

            CBPic.IsEnabled = false;
            CBVideo.IsEnabled = false;
            CBMusic.IsEnabled = false;
            CBDoc.IsEnabled = false;
        }

        private void detectTimer_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Probes each share by its UNC path \\MachineName\Name; Directory.Exists returns false
        /// rather than throwing on a missing or unreachable share, so any error reads as not
        /// shared. CBDevice is set first: turning it on fires CBDevice_Checked, which checks all
        /// four boxes, and the folder probes below then overwrite each with its real state. If
        /// CBDevice was already off, no Unchecked event fires and the folder boxes keep their
        /// enabled state.
        /// </summary>
        private void detect()
        {
            //偵測資料夾狀況
            if (System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\TrioC"))
            {
                this.CBDevice.IsChecked = true;
            }
            else
            {
                this.CBDevice.IsChecked = false;
            }

            if (System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Documents"))
            {
                this.CBDoc.IsChecked = true;
            }
            else
            {
                this.CBDoc.IsChecked = false;
            }

            if (System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Pictures"))
            {
                this.CBPic.IsChecked = true;
            }
            else
            {
                this.CBPic.IsChecked = false;
            }

            if (System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Videos"))
            {

                this.CBVideo.IsChecked = true;
                res[3] = "1";
            }
            else
            {
                this.CBVideo.IsChecked = false;
            }
            if (System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Music"))
            {
                this.CBMusic.IsChecked = true;
            }
            else
            {
                this.CBMusic.IsChecked = false;
            }
        }

        void TrioDisc_Share_Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The event fires on both show and hide; this check keeps a hide from probing the
            // shares.
            if (Visibility == Visibility.Visible)
            {
                detect();
            }
        }
        #endregion CheckBox偵測與狀態

        #region Event   
        private PowerSetting_Window PowerSWin = new PowerSetting_Window();

        #region 關閉按鈕
        /// <summary>
        /// Hides instead of closing, so the same instance can be shown again and re-run detect()
        /// through IsVisibleChanged; DialogResult and SelectResult are left as they were.
        /// </summary>
        private void BClose_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }
        #endregion 關閉按鈕

        #region CheckBox狀況
        /// <summary>
        /// Each clause is true when a box agrees with its share (checked and present, or unchecked
        /// and absent); all five must agree for SAME. Casting a null IsChecked throws, and the
        /// catch swallows it so nothing is shown.
        /// </summary>
        private void ChickBoxSChanger()
        {

            try
            {
                if ((((bool)CBDevice.IsChecked && System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\TrioC")) ||
                    ((bool)!CBDevice.IsChecked && !System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\TrioC"))) &&
                    (((bool)CBDoc.IsChecked && System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Documents")) ||
                    ((bool)!CBDoc.IsChecked && !System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Documents"))) &&
                    (((bool)CBMusic.IsChecked && System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Music")) ||
                    ((bool)!CBMusic.IsChecked && !System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Music"))) &&
                    (((bool)CBPic.IsChecked && System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Pictures")) ||
                    ((bool)!CBPic.IsChecked && !System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Pictures"))) &&
                    (((bool)CBVideo.IsChecked && System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Videos")) ||
                    ((bool)!CBVideo.IsChecked && !System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Videos"))))
                {
                    System.Windows.Forms.MessageBox.Show("SAME");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("DIFF");
                }

            }
            catch
            {

            }

        }
        #endregion CheckBox狀況

        #region 確認按鈕
        /// <summary>
        /// Three outcomes: if every box already matches its share, the window closes without
        /// running anything; otherwise the helper is started and AfterFinish runs; any exception,
        /// including one from a null IsChecked, is swallowed and the window stays open.
        /// </summary>
        private void BOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Local array that hides the res field; slots 0 to 4 hold device, documents,
                // music, pictures and videos as "1" or "0", and slot 5 is never assigned.
                string[] res = new string[6];
                if ((bool)CBDevice.IsChecked)
                {
                    res[0] = "1";
                }
                else
                {
                    res[0] = "0";
                }

                if ((bool)CBDoc.IsChecked)
                {
                    res[1] = "1";
                }
                else
                {
                    res[1] = "0";
                }

                if ((bool)CBMusic.IsChecked)
                {
                    res[2] = "1";
                }
                else
                {
                    res[2] = "0";
                }

                if ((bool)CBPic.IsChecked)
                {
                    res[3] = "1";
                }
                else
                {
                    res[3] = "0";
                }

                if ((bool)CBVideo.IsChecked)
                {
                    res[4] = "1";
                }
                else
                {
                    res[4] = "0";
                }

                // Same agreement test as ChickBoxSChanger, with every share probed again here, so
                // a share added or removed elsewhere since detect() is taken into account.
                if ((((bool)CBDevice.IsChecked && System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\TrioC")) ||
                    ((bool)!CBDevice.IsChecked && !System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\TrioC"))) &&
                    (((bool)CBDoc.IsChecked && System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Documents")) ||
                    ((bool)!CBDoc.IsChecked && !System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Documents"))) &&
                    (((bool)CBMusic.IsChecked && System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Music")) ||
                    ((bool)!CBMusic.IsChecked && !System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Music"))) &&
                    (((bool)CBPic.IsChecked && System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Pictures")) ||
                    ((bool)!CBPic.IsChecked && !System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Pictures"))) &&
                    (((bool)CBVideo.IsChecked && System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Videos")) ||
                    ((bool)!CBVideo.IsChecked && !System.IO.Directory.Exists("\\\\" + System.Environment.MachineName + "\\Videos"))))
                {
                    // No helper run and no DialogResult set, so a ShowDialog caller gets false and
                    // SelectResult stays empty.
                    Close();
                }
                else
                {
                    Process setDiskFileShareProcess = new Process();
                    setDiskFileShareProcess.StartInfo.FileName = StaticTools.CurrentDirectory + "\\FileShareCmd.exe";
                    // Concatenating the null res[5] adds nothing, so with only documents and
                    // pictures checked the argument is "triodiskshare,0,1,0,1,0," ending in a
                    // comma.
                    setDiskFileShareProcess.StartInfo.Arguments = "triodiskshare" + "," + res[0] + "," + res[1] + "," + res[2] + "," + res[3] + "," + res[4] + "," + res[5];
                    setDiskFileShareProcess.StartInfo.CreateNoWindow = true;
                    setDiskFileShareProcess.EnableRaisingEvents = true;
                    setDiskFileShareProcess.Exited += setDiskFileShareProcess_Exited;

                    setDiskFileShareProcess.Start();

                    // AfterFinish runs from the Exited handler once the helper process has
                    // exited.
                }
            }
            catch (Exception)
            {
                
            }            
        }

        /// <summary>
        /// Reads the ShareFolder attribute of the WiFiConfig/NetworkShare element. A missing
        /// element leaves sambaFolder empty; a missing attribute is logged and also leaves it
        /// empty; both cases still return true. Open and parse failures are rethrown, so a normal
        /// return is always true.
        /// </summary>
        public static bool read_windows_wifi_config2(string filePath, out string sambaFolder)
        {
            // The path is resolved from the document node, so the root element itself must be
            // WiFiConfig.
            const string targetNode = "WiFiConfig/NetworkShare";
            bool bResult = false;
            XmlNode node = null;
            
            FileStream stream = null;
            try
            {
                sambaFolder = string.Empty;

                // Opened read-only with read sharing, so other readers may hold the file at the
                // same time, but a process already holding it for writing makes this open fail.
                stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);

                XmlDocument doc = new XmlDocument();
                // With no resolver, a DTD or external entity referenced by the file is not
                // fetched.
                doc.XmlResolver = null;
                doc.Load(stream);

                node = doc.SelectSingleNode(targetNode);
                if (node != null)
                {
                    try
                    {
                        // Indexing a missing attribute yields null, so .Value throws and lands in
                        // the catch below.
                        sambaFolder = node.Attributes["ShareFolder"].Value;
                    }
                    catch (Exception)
                    {
                        LogWriter<MainWindow>.log_trace("Read ShareFolder failed", "read_windows_wifi_config2");
                    }
                }
                
                bResult = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closes the stream on every path, including after the rethrow above.
                try
                {
                    if (stream != null)
                    {
                        stream.Close();
                        stream = null;
                    }
                }
                catch
                {
                }
            }

            return bResult;

        }

        /// <summary>
        /// Process.Exited is raised on a thread-pool thread, so AfterFinish is marshaled to the UI
        /// thread, where it can read the checkboxes and close the window; the synchronous Invoke
        /// blocks the caller until it finishes.
        /// </summary>
        private void setDiskFileShareProcess_Exited(object sender, EventArgs e)
        {
            
            try
            {
                this.Dispatcher.Invoke(new Action(AfterFinish));
            }
            finally
            {
                ((Process)sender).Dispose();
            }
        }

        /// <summary>
        /// Ends the OK path: closes any waiting box, notifies the sync agent, then writes
        /// SelectResult. All boxes on gives the whole-drive label; all off gives the none label;
        /// otherwise the checked folder labels are joined by ", " in documents, music, pictures,
        /// videos order, e.g. music and videos give "Music, Videos" in the current language.
        /// Setting DialogResult throws when the window was opened with Show; the catch swallows
        /// that, and Close still runs.
        /// </summary>
        private void AfterFinish()
        {

            if (waitingMessageBox != null)
            {
                waitingMessageBox.Close();
            }
            // Blocks until the agent window has handled the message; when no window has that exact
            // title, nothing is sent.
            SendMessage("WiFiSyncAgent", "triodiskshare");


            try
            {
                // The whole-drive box takes priority over the folder boxes, so the summary never
                // lists folders when it is checked.
                if (CBDevice.IsChecked == true)
                    _selectResult = StaticTools.m_lang.m_lan_str.m_TrioDiskTagAll;
                else if (CBDevice.IsChecked == false && CBDoc.IsChecked == false && CBMusic.IsChecked == false && CBVideo.IsChecked == false && CBPic.IsChecked == false)
                    _selectResult = StaticTools.m_lang.m_lan_str.m_TrioDiskTagNone;
                else
                {
                    string result = string.Empty;
                    if (CBDoc.IsChecked == true)
                    {
                        result += StaticTools.m_lang.m_lan_str.m_TrioDiskTagDoc;
                    }

                    if (CBMusic.IsChecked == true)
                    {
                        // The emptiness check decides whether a separator is needed, so the first
                        // label never gets a leading comma.
                        if (string.IsNullOrEmpty(result))
                        {
                            result += StaticTools.m_lang.m_lan_str.m_TrioDiskTagMus;
                        }
                        else
                        {
                            result += string.Format(", {0}", StaticTools.m_lang.m_lan_str.m_TrioDiskTagMus);
                        }
                    }

                    if (CBPic.IsChecked == true)
                    {
                        if (string.IsNullOrEmpty(result))
                        {
                            result += StaticTools.m_lang.m_lan_str.m_TrioDiskTagPic;
                        }
                        else
                        {
                            result += string.Format(", {0}", StaticTools.m_lang.m_lan_str.m_TrioDiskTagPic);
                        }
                    }

                    if (CBVideo.IsChecked == true)
                    {
                        if (string.IsNullOrEmpty(result))
                        {
                            result += StaticTools.m_lang.m_lan_str.m_TrioDiskTagVid;
                        }
                        else
                        {
                            result += string.Format(", {0}", StaticTools.m_lang.m_lan_str.m_TrioDiskTagVid);
                        }
                    }

                    _selectResult = result;
                }
                            

                this.DialogResult = true;
            }
            catch (Exception)
            {
            }
            this.Close();
        }
        
        /// <summary>
        /// Locks OK and Cancel while isWorking is true and unlocks them otherwise; it only reads
        /// the flag and never changes it.
        /// </summary>
        private void UpdateUI()
        {
            if (isWorking)
            {
                BOK.IsEnabled = false;
                BCanel.IsEnabled = false;
            }
            else
            {
                BOK.IsEnabled = true;
                BCanel.IsEnabled = true;
            }
        }


        /// <summary>
        /// Closed by AfterFinish whenever it is set.
        /// </summary>
        private TaichiMessageBox waitingMessageBox = null;
        private bool isWorking = false;
        
        /// <summary>
        /// Same notify, summarize and close sequence as AfterFinish, without closing the waiting
        /// box. The object parameter is not read, but the body reads checkboxes and closes the
        /// window, so it must run on the UI thread.
        /// </summary>
        private void AfterSetFileShare(object state)
        {
            SendMessage("WiFiSyncAgent", "triodiskshare");
            try
            {
                if (CBDevice.IsChecked == true)
                    _selectResult = StaticTools.m_lang.m_lan_str.m_TrioDiskTagAll;
                else if (CBDevice.IsChecked == false && CBDoc.IsChecked == false && CBMusic.IsChecked == false && CBVideo.IsChecked == false && CBPic.IsChecked == false)
                    _selectResult = StaticTools.m_lang.m_lan_str.m_TrioDiskTagNone;
                else
                {
                    string result = string.Empty;
                    if (CBDoc.IsChecked == true)
                    {
                        result += StaticTools.m_lang.m_lan_str.m_TrioDiskTagDoc;
                    }

                    if (CBMusic.IsChecked == true)
                    {
                        if (string.IsNullOrEmpty(result))
                        {
                            result += StaticTools.m_lang.m_lan_str.m_TrioDiskTagMus;
                        }
                        else
                        {
                            result += string.Format(", {0}", StaticTools.m_lang.m_lan_str.m_TrioDiskTagMus);
                        }
                    }

                    if (CBPic.IsChecked == true)
                    {
                        if (string.IsNullOrEmpty(result))
                        {
                            result += StaticTools.m_lang.m_lan_str.m_TrioDiskTagPic;
                        }
                        else
                        {
                            result += string.Format(", {0}", StaticTools.m_lang.m_lan_str.m_TrioDiskTagPic);
                        }
                    }

                    if (CBVideo.IsChecked == true)
                    {
                        if (string.IsNullOrEmpty(result))
                        {
                            result += StaticTools.m_lang.m_lan_str.m_TrioDiskTagVid;
                        }
                        else
                        {
                            result += string.Format(", {0}", StaticTools.m_lang.m_lan_str.m_TrioDiskTagVid);
                        }
                    }

                    _selectResult = result;
                }

                 this.DialogResult = true;
            }
            catch (Exception)
            {
            }
            this.Close();
        }
        #endregion 確認按鈕

        #region 取消按鈕
        private void BCancel_Click(object sender, RoutedEventArgs e)
        {
            // Makes a ShowDialog caller receive false; SelectResult is left untouched.
            this.DialogResult = false;
            Close();
        }
        #endregion 取消按鈕

        #region Messege Display
        /// <summary>
        /// Ratio of the primary screen's area to 1366×768, computed once when the type is first
        /// used; e.g. 1920×1080 gives 2073600 / 1049088 ≈ 1.98.
        /// </summary>
        private static double fh = SystemParameters.PrimaryScreenWidth * SystemParameters.PrimaryScreenHeight / (1366 * 768);
        /// <summary>
        /// Registers the named message and allows it through the given window's message filter so
        /// other processes can deliver it; exceptions and the API's return value are ignored.
        /// </summary>
        public void RegistrySpecialWindowMessage(IntPtr handle, string message)
        {
            try
            {
                CHANGEFILTERSTRUCT filter = new CHANGEFILTERSTRUCT();
                // The API rejects the struct unless its size field holds the marshaled size.
                filter.size = (uint)Marshal.SizeOf(filter);
                filter.info = MessageFilterInfo.None;
                uint eventCode = RegisterWindowMessage(message);
                ChangeWindowMessageFilterEx(handle, eventCode, ChangeWindowMessageFilterExAction.Allow, ref filter);
            }
            catch
            {
            }
        }

        /// <summary>
        ///  像其他窗體傳遞訊息
        /// </summary>
        /// <param name="windowName"></param>
        /// <param name="strMsg"></param>
        public static void SendMessage(string windowName, string strMsg)
        {
            // Only null returns early; an empty string is still sent, with cbData 1 for the lone
            // terminator.
            if (strMsg == null)
            {
                return;
            }

            IntPtr ptrWnd = FindWindow(null, windowName);
            if (ptrWnd != IntPtr.Zero)
            {
                CopyDataStruct cds;
                cds.dwData = IntPtr.Zero;
                cds.lpData = strMsg;
                // The +1 counts the terminating null that the LPStr marshaler appends; counting in
                // the default code page matches that marshaling.
                cds.cbData = Encoding.Default.GetBytes(strMsg).Length + 1;

                SendMessage(ptrWnd, WM_COPYDATA, 0, ref cds);
            }
        }

        #endregion

        #region Tutor
        /// <summary>
        /// Runs the tutorial store app by its package family name plus the "!App" entry point when
        /// it is installed; otherwise it shows a message box. Any exception is swallowed.
        /// </summary>
        private void LaunchTutor()
        {
            try
            {
                if (MetroAppSearcher.AppExist("B9ECED6F.BRIVERIATutorialforTrio_qmba6cd70vzyy"))
                {
                    MetroAppSearcher.RunMetroApp("B9ECED6F.BRIVERIATutorialforTrio_qmba6cd70vzyy!App");
                }
                else
                {
                    // An earlier box is detached before it is closed, so its Closed handler cannot
                    // clear the new reference or turn topmost back on.
                    if (_errorMessage != null)
                    {
                        _errorMessage.Closed -= _errorMessage_Closed;
                        _errorMessage.Close();
                        _errorMessage = null;
                    }
                    _errorMessage = new TaichiMessageBox();
                    _errorMessage.SetMessageContent("BRIVERIA Tutorial " + StaticTools.m_lang.m_lan_str.m_TrioGeneral_MessageBoxExist);
                    _errorMessage.Closed += _errorMessage_Closed;
                    _errorMessage.Show();
                    // The main window stops being topmost while the box is open;
                    // _errorMessage_Closed restores it.
                    StaticTools.SetMainWindowsTopmost(false);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Restores the main window's topmost state and drops the reference, so LaunchTutor builds
        /// a fresh box next time.
        /// </summary>
        void _errorMessage_Closed(object sender, EventArgs e)
        {
            if (_errorMessage != null)
            {
                _errorMessage.Closed -= _errorMessage_Closed;
            }
            _errorMessage = null;
            StaticTools.SetMainWindowsTopmost(true);
        }

        private TaichiMessageBox _errorMessage;

        #endregion

        private void BHelp_Click(object sender, RoutedEventArgs e)
        {
            // Process.Start with a bare UNC machine path goes through the shell, which opens this
            // computer's list of network shares.
            Process.Start(@"\\" + Environment.MachineName);
        }

        private void TrioDiskBTNBTNClick(object sender, RoutedEventArgs e)
        {
            LaunchTutor();
        }
        #endregion
    }
}
