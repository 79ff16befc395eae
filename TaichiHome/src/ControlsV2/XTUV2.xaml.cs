/*
 * A button tile whose title font is sized from a global scale factor and which calls Launch when
 * clicked. The constructor also attaches handlers to three events of the shared root window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TaichiHome;

using AppVisibility;


namespace TaichiHome.ControlsV2
{
   /// <summary>
   /// Interaction logic for XTUV2.xaml
   /// </summary>
   public partial class XTUV2 : UserControl
   {

      public XTUV2()
      {

         InitializeComponent();
         // This must come after InitializeComponent, which creates ItemTitle.
         SetUIScale();

         // The root window keeps these delegates, so it holds a reference to this control for as
         // long as the window lives; nothing here detaches them.
         StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
         StaticTools.RootWindow.RootWindowInitializedShow += new MainWindow.CallUserControlSourceIsInitialized(RootWindow_InitializedShow);
         StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);

      }

      private void SetUIScale()
      {
         // The base size 38 is multiplied by PercentFont; for example, 1.5 gives 57.
         ItemTitle.FontSize = 38d * StaticTools.PercentFont;
      }

      private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
      {
         bool showUI = StaticTools.RootWindow.IsVisible;
      }

      private void RootWindow_InitializedShow()
      {

      }

      private void RootWindow_ResolutionChangeEvent()
      {
         
      }

      private void mainGrid_Click(Object sender, RoutedEventArgs e)
      {
         Launch();
      }

      private void Launch()
      {
        
      }

      private void CheckFunctionInstallAndUpdateWindow()
      {
        
      }

   }

   
}
