/*
 * Availability strategy for a model with a dock: touchpad control counts as available only when
 * the touchpad library loads and the dock reports that it is connected. It also subscribes the
 * tile to docking changes, so attaching or detaching refreshes the tile.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.Windows.Interop;

using ATKMethods;
using IniFileControl = ATKMethods.IniFileControl;
using CalneMex;
using SysaVex;



namespace TaichiHome.Controls
{
    public class TouchPadOperationOfTransformerBook : ITouchPadOperation
    {
        #region ITouchPad_Operation Members

        //IK60xx+Docking
        public void RegisterSpecificEvent(TouchPad sender)
        {
            // Subscribing the tile's public handler makes each dock change rerun UpdateTileStatus.
            StaticTools.RootWindow.DockingStatusChangeEvent += new MainWindow.DockingStatusChangeHandler(sender.RootWindow_DockingStatusChangeEvent);
        }

        //IK60xx+Docking
        public bool CheckTouchPadControlAvailibility(TouchPadControl tpControl)
        {
            // Starts as true, so with a null control no load is tried and the result depends on
            // the dock status alone.
            bool bTouchPadAvailable = true;
            if (tpControl != null)
            {
                bTouchPadAvailable = tpControl.LoadBriveriaTPLibrary();
            }

            // The library is loaded before the dock is checked, so the load is attempted even when
            // undocked; both conditions must hold to return true.
            if (ATKHelper.GetDockingStatus() == DOCKING_STATUS.DS_CONNECTED
                && bTouchPadAvailable != false)
            {
                bTouchPadAvailable = true;
            }
            else
            {
                bTouchPadAvailable = false;
            }

            return bTouchPadAvailable;
        }
        #endregion
    }
}
