/*
 * Handles the panel's four mode buttons, which all share one click handler. The handler reads the
 * current display state through WinApi.User_32.GetStates and checks the mode the pressed button
 * stands for. If that mode is neither locked on the parent control nor already active, the handler
 * writes it to the parent's SelectMode and then tells the root window to set its display status
 * and close. A click on a locked or current mode leaves the panel open. SetText fills the captions
 * from StaticTools.m_lang, and the parent reference must be set through ParentControl before any
 * click.
 */
using DisplaySwitch;
using TaichiHome.Methods;
using System.Windows;
using System.Windows.Controls;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Taichi4Forms.xaml 的交互逻辑
    /// </summary>
    public partial class Taichi4Forms : UserControl
    {
        /// <summary>
        /// Assigned only through ParentControl and null until then; Button_Click_1 dereferences it
        /// for every matched button, so a click before assignment throws.
        /// </summary>
        FirstRowControl _parentControl = null;
        public Taichi4Forms()
        {
            InitializeComponent();
            StaticTools.RootWindow.IsVisibleChanged += RootWindow_IsVisibleChanged;
            // The four buttons share one handler, which tells them apart by reference equality
            // with these named fields.
            notebookBtn.Click += Button_Click_1;
            tabletBtn.Click += Button_Click_1;
            mirrorBtn.Click += Button_Click_1;
            extendedBtn.Click += Button_Click_1;
        }

        /// <summary>
        /// 设置显示文本
        /// </summary>
        public void SetText()
        {
            // Captions are read from the current language table, so calling SetText again after a
            // language change refreshes every caption; the four hint lines all show the same
            // m_PressEnter string.
            notebookModeText.Text = StaticTools.m_lang.m_lan_str.m_NotebookMode;
            tabletModeText.Text = StaticTools.m_lang.m_lan_str.m_TabletMode;
            mirrorModeText.Text = StaticTools.m_lang.m_lan_str.m_MirrorMode;
            extendedModeText.Text = StaticTools.m_lang.m_lan_str.m_DualScreenMode;

            preEnterText1.Text = StaticTools.m_lang.m_lan_str.m_PressEnter;
            preEnterText2.Text = StaticTools.m_lang.m_lan_str.m_PressEnter;
            preEnterText3.Text = StaticTools.m_lang.m_lan_str.m_PressEnter;
            preEnterText4.Text = StaticTools.m_lang.m_lan_str.m_PressEnter;

        }

        /// <summary>
        /// 主窗口显示变化触发函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
           
        }
        /// <summary>
        /// 将父级控件的引用传递本控件
        /// </summary>
        public FirstRowControl ParentControl
        {
            // Write-only: the control keeps the reference for the click handler and never exposes
            // it again.
            set { _parentControl = value; }
        }




        /// <summary>
        /// 按钮事件处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Sender is one of the four buttons wired in the constructor; any other sender matches
            // no branch below and bclose stays false, so nothing happens.
            Button selectBtn = sender as Button;
            bool bclose = false;
            // The state is read once before branching, so each button is compared with the mode
            // active at click time. For example, in EXTEND a click on extendedBtn does nothing,
            // while a click on mirrorBtn with CloneModeLock false requests DUPLICATE.
            EDisplayState edisplayState = Methods.WinApi.User_32.GetStates();
            if (selectBtn == notebookBtn)
            {
                if (_parentControl.NoteBookModeLock == false && edisplayState != EDisplayState.PC_SCREEN_ONLY)
                {
                    bclose = true;
                    _parentControl.SelectMode = EDisplayState.PC_SCREEN_ONLY;
                }
            }
            else if (selectBtn == tabletBtn)
            {
                if (_parentControl.PadModeLock == false && edisplayState != EDisplayState.SECOND_SCREEN_ONLY)
                {
                    bclose = true;
                    _parentControl.SelectMode = EDisplayState.SECOND_SCREEN_ONLY;
                }
            }
            else if (selectBtn == mirrorBtn)
            {
                if (_parentControl.CloneModeLock == false && edisplayState != EDisplayState.DUPLICATE)
                {
                    bclose = true;
                    _parentControl.SelectMode = EDisplayState.DUPLICATE;
                }
            }
            else if (selectBtn == extendedBtn)
            {
                if (_parentControl.ExtendModeLock == false && edisplayState != EDisplayState.EXTEND)
                {
                    bclose = true;
                    _parentControl.SelectMode = EDisplayState.EXTEND;
                }
            }
            // The window closes only when a mode was actually requested, so clicks on locked or
            // already active modes leave the panel open; SetDisplayStatus(true) always runs before
            // SetClose.
            if (bclose)
            {
                StaticTools.RootWindow.SetDisplayStatus(true);
                StaticTools.RootWindow.SetClose();
            }

        }
    }
}
