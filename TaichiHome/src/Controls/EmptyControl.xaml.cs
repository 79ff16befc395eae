/*
 * A user control whose code-behind only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace TaichiHome.Controls
{
    public partial class EmptyControl : UserControl
    {
        public EmptyControl()
        {
            InitializeComponent();
        }
    }
}
