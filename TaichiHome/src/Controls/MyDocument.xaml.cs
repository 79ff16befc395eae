/*
 * Library tile. A mouse-up, which the constructor wires, or a touch-up opens the Libraries shell
 * folder in explorer and then closes the root window.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace TaichiHome.Controls
{
    /// <summary>
    /// MyDocument.xaml 的互動邏輯
    /// </summary>
    public partial class MyDocument : UserControl
    {
        public MyDocument()
        {
            InitializeComponent();
            this.MouseLeftButtonUp += new MouseButtonEventHandler(MyDocument_MouseLeftButtonUp);
        }

        void MyDocument_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Run();
        }

        private void MyDocument_TouchUp(object sender, TouchEventArgs e)
        {
            Run();
        }

        private void Run()
        {
            StaticTools.RunProcess("explorer.exe", @"shell:Libraries");
            StaticTools.RootWindow.SetClose();
        }
    }
}
