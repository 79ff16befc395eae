/*
 * Code-behind for a user control whose markup holds one empty named Grid.
 */
using System.Windows;
using System.Windows.Controls;

namespace TaichiHome.Controls
{
    public partial class ParentGrid: UserControl
    {
        public ParentGrid()
        {
            // Builds the markup-defined tree, so ContentGrid is null before this call.
            InitializeComponent();
        }
    }
}
