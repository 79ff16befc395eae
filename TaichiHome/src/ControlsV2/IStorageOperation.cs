/*
 * Contract that fills the caller's AvailableSize through a ref parameter, mirroring the Controls
 * interface.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Threading;

namespace TaichiHome.ControlsV2
{
    public interface IStorageOperation
    {
        void GetAvailableSize(ref AvailableSize size);
    }

}
