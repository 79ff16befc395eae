/*
 * Availability strategy for a model without a dock: it registers no extra events, and availability
 * is just whether the touchpad library loads.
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
    public class TouchPadOperationOfVivoBook : ITouchPadOperation
    {
        #region ITouchPad_Operation Members

        //IK60xx
        public void RegisterSpecificEvent(TouchPad sender)
        {
        }

        //IK60xx
        public bool CheckTouchPadControlAvailibility(TouchPadControl tpControl)
        {
            // With a null control, no load is tried and the result is true.
            bool bTouchPadAvailable = true;
            if (tpControl != null)
            {
                bTouchPadAvailable = tpControl.LoadBriveriaTPLibrary();
            }

            return bTouchPadAvailable;
        }
        #endregion
    }
}
