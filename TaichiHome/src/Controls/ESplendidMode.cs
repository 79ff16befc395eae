/*
 * Declares seven display modes, with None first, so a field of this type starts as None by
 * default.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Security.Principal;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace TaichiHome.Controls
{
    public enum ESplendidMode
    {
        None,
        Normal,
        Gamma,
        Vivi,
        Theater,
        Soft,
        MyProfile
    }

}
