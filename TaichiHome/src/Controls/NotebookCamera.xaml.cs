/*
 * Shows a tile only while a particular packaged (Metro) app is installed, rechecking each time the
 * root window becomes visible, and starts that app when the tile is clicked; resolution changes
 * rescale the title margin.
 */
using System.Windows;
using System.Windows.Controls;

namespace TaichiHome.Controls
{
    public partial class NotebookCamera
    {
        public string strExePath { get; set; }

        public NotebookCamera()
        {
            InitializeComponent();
            SetUIScale();

            StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);
        }

        private void SetUIScale()
        {
            ItemTitle.Margin = new Thickness(42.85 * StaticTools.PercentWidth, 0, 0, 42.85 * StaticTools.PercentHeight);
        }

        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The sender is the root window this handler is attached to; hiding it triggers no
            // recheck, so the tile keeps its last state.
            if ((sender as Window).IsVisible)
            {
                Visibility mainGrid_Visibility = Visibility.Hidden;
                if (StaticTools.IsInstallMetroApp("B9ECED6F.BRIVERIANotebookCamera_qmba6cd70vzyy!App"))
                {
                    mainGrid_Visibility = Visibility.Visible;
                }
                else
                {
                    mainGrid_Visibility = Visibility.Hidden;
                }

                // Assigns only on a change, so an unchanged install state causes no Visibility
                // update.
                if (mainGrid.Visibility != mainGrid_Visibility)
                {
                    mainGrid.Visibility = mainGrid_Visibility;
                }
            }
        }

        private void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        private void mainGrid_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same identifier as the install check, so the tile is shown only when this
            // launch target is installed.
            StaticTools.RunMetroApp("B9ECED6F.BRIVERIANotebookCamera_qmba6cd70vzyy!App");
        }
    }
}
