/*
 * The home-page tile opens a store app, and it is shown only while that app is installed. It
 * subscribes to the root window's events when constructed. Each time the root window becomes
 * visible it checks again whether the app is installed. Each resolution change recomputes the
 * title margin from the screen scale factors. A click launches the same app id that the visibility
 * check uses.
 */
using System.Windows;
using System.Windows.Controls;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for SuperNote.xaml
    /// </summary>
    public partial class SuperNote : UserControl
    {
        #region Properties

        /// <summary>
        /// Not use, for common home page item format
        /// </summary>
        public string strExePath { get; set; }

        #endregion

        #region Public Function

        public SuperNote()
        {
            InitializeComponent();
            
            // The layout is scaled once here, and again on every resolution change through the
            // handler subscribed below.
            SetUIScale();
            StaticTools.RootWindow.IsVisibleChanged += RootWindow_IsVisibleChanged;
            StaticTools.RootWindow.ResolutionChangeEvent += RootWindow_ResolutionChangeEvent;
        }

        private void SetUIScale()
        {
            // The title offsets are a fixed design size times the width and height scale factors;
            // for example, with PercentWidth 0.5 the left margin is 42.85 × 0.5 = 21.425.
            ItemTitle.Margin = new Thickness(42.85 * StaticTools.PercentWidth,
                                             0.0,
                                             0.0,
                                             42.85 * StaticTools.PercentHeight);            
        }

        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Window wnd = sender as Window;

            // The check runs only when the window becomes visible, so an app installed while the
            // window is hidden shows up on the next show.
            if (wnd.IsVisible)
            {
                // Hidden rather than Collapsed keeps the tile's layout space, so the grid does not
                // reflow when the app is missing.
                Visibility v = StaticTools.IsInstallMetroApp("B9ECED6F.SuperNote_qmba6cd70vzyy!App") ? Visibility.Visible : Visibility.Hidden;

                // The visibility is assigned only when it changes, which avoids a needless
                // property update on every show.
                if (mainGrid.Visibility != v)
                {
                    mainGrid.Visibility = v;
                }
            }
        }

        private void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        #endregion

        #region Event

        private void mainGrid_Click(object sender, RoutedEventArgs e)
        {
            // This uses the same app id as the install check above, so a tile is clickable only
            // for an app it can launch.
            StaticTools.RunMetroApp("B9ECED6F.SuperNote_qmba6cd70vzyy!App");
        }

        #endregion
    }
}
