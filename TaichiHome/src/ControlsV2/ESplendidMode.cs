/*
 * Same seven modes as the Controls enum, but a distinct type here.
 */
using System.Windows;
using System.Windows.Controls;


namespace TaichiHome.ControlsV2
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
