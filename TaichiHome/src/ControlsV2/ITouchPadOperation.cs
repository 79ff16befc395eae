/*
 * ControlsV2 counterpart of the touch pad contract, taking a TouchPadV2 sender instead of
 * TouchPad.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SysaVex;

namespace TaichiHome.ControlsV2
{
    public interface ITouchPadOperation
    {
        void RegisterSpecificEvent(TouchPadV2 sender);
        Boolean CheckTouchPadControlAvailibility(SysaVex.TouchPadControl tpControl);
    }
}
