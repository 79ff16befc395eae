/*
 * Subscribes a gaming profile tile to the root window's visibility, first-show and resolution
 * events, and routes resolution changes to SetUIScale and clicks to Launch. Every handler,
 * including those two targets and the install check, has an empty body, so no event changes any
 * state or launches anything.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace TaichiHome.ControlsV2
{
    /// <summary>
    /// GamingProfileV2.xaml 的互動邏輯
    /// </summary>
    public partial class GamingProfileV2 : UserControl
    {

        #region "Method"

        /// <summary>
        /// Needs StaticTools.RootWindow to exist before construction, because the root window's
        /// events are subscribed here.
        /// </summary>
        public GamingProfileV2()
        {
            this.InitializeComponent();

            this.SetUIScale();

            StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.RootWindowInitializedShow += new MainWindow.CallUserControlSourceIsInitialized(RootWindow_InitializedShow);
            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);

        }

        private void SetUIScale()
        {
        }

        void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible)
            {

            }
        }

        void RootWindow_InitializedShow()
        {

        }

        void RootWindow_ResolutionChangeEvent()
        {
            this.SetUIScale();
        }

        /// <summary>
        /// The click is passed to Launch, which has no body, so clicking the tile has no effect.
        /// </summary>
        private void mainGrid_Click(object sender, RoutedEventArgs e)
        {
            Launch();
        }

        private void Launch()
        {

        }

        private void CheckFunctionInstallAndUpdateWindow()
        {
        }

        #endregion
    }
}
