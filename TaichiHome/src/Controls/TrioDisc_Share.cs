using System.Windows.Controls;

namespace TaichiHome.Controls
{
    /// <summary>
    /// The tile that owns a TrioDisc_Share_Window, held in the window's Parent property.
    /// </summary>
    public class TrioDisc_Share : UserControl
    {
    }
}
