using System.Windows;
using System.Windows.Controls;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for FirstRowControl.xaml: the title row with the minimize and close
    /// buttons, and the display mode the user asked for.
    /// </summary>
    public partial class FirstRowControl : UserControl
    {
        public MainWindow RootMainWindows;

        /// <summary>
        /// A locked mode cannot be chosen; nothing locks one yet, so all four start unlocked.
        /// </summary>
        public bool NoteBookModeLock;
        public bool PadModeLock;
        public bool CloneModeLock;
        public bool ExtendModeLock;

        /// <summary>
        /// Display mode to switch to; MainWindow.SetDisplayStatus applies it.
        /// </summary>
        public Methods.EDisplayState SelectMode;

        public FirstRowControl()
        {
            InitializeComponent();
        }

        private void minimizeBtn_Click(object sender, RoutedEventArgs e)
        {
            RootMainWindows.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Closing only hides the main window; the program keeps running.
        /// </summary>
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            RootMainWindows.SetClose();
        }
    }
}
