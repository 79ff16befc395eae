/*
 * Empty placeholder control whose constructor only loads its XAML markup.
 */
using TaichiHome.Controls;

namespace TaichiHome.Controls
{
    public partial class PerformanceControl : System.Windows.Controls.UserControl
    {
        public PerformanceControl()
        {
            InitializeComponent();
        }
    }
}
