/*
 * A WPF tile control. At construction it subscribes to three root window events: visibility, first
 * show and resolution change. A resolution change reapplies SetUIScale, and a click on mainGrid is
 * routed to Launch.
 */
using System.Windows;
using System.Windows.Controls;

namespace TaichiHome.ControlsV2
{
public partial class GameRecorderV2 : UserControl
{
    public GameRecorderV2()
    {
        this.InitializeComponent();
        SetUIScale();
        // The root window keeps references to these handlers, so this control stays reachable for
        // as long as the root window does.
        StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
        StaticTools.RootWindow.RootWindowInitializedShow += new MainWindow.CallUserControlSourceIsInitialized(RootWindow_InitializedShow);
        StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);
    }

    private void SetUIScale()
    {
    }

    private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
    }

    private void RootWindow_InitializedShow() {
    }

    private void RootWindow_ResolutionChangeEvent()
    {
        // Rescales on every resolution change, reusing the same method the constructor calls once.
        SetUIScale();
    }

    private void mainGrid_Click(object sender, RoutedEventArgs e)
    {
        Launch();
    }

    void Launch()
    {
    }

    private void CheckFunctionInstallAndUpdateWindow()
    {
    }
}
}
