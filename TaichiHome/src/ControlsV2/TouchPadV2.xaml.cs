/*
 * Shows a touchpad on/off tile and keeps it in step with the hardware through a
 * SysaVex.TouchPadControl. Each read or switch first asks the injected ITouchPadOperation whether
 * control is available. When the root window is shown or becomes visible the status is read, and a
 * two-second timer then keeps polling it. When the window is hidden, polling stops and the library
 * is released. A change made by the user on the switch control calls BriveriaTPStatusSwitch, and
 * the status it returns is written back to the switch. Mouse moves, releases and leaves over the
 * tile are forwarded to the switch so that drags can go beyond the thumb.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TaichiHome.ControlsV2
{
    /// <summary>
    /// Interaction logic for TouchPadV2.xaml
    /// </summary>
    public partial class TouchPadV2 : UserControl
    {
        /// <summary>
        /// Last status read from or set on the hardware; the visibility handler and the timer
        /// rewrite the switch only when a fresh read differs from it.
        /// </summary>
        SysaVex.TouchPadControl.TOUCHPAD_STATUS _touchPadStatus;

        #region Private Variables
        /// <summary>
        /// Polling timer with a 2-second interval; it is started when the root window becomes
        /// visible with control available, and stopped when the window is hidden.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer _TouchPadStatusControlTimer;
        private SysaVex.TouchPadControl tpControl;

        #endregion Private Variables
        private ITouchPadOperation _touchpadOperation;

        public TouchPadV2(ITouchPadOperation operation)
        {
            this.InitializeComponent();
            _touchpadOperation = operation;

            SetUIScale();
            TouchPadStatusCTRL.TouchPadChangeEvent += new TouchPadStatusControlV2.TouchPadChangeHandler(TouchPadStatusCTRL_TouchPadChangeEvent);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(TouchPad_MouseLeftButtonUp);
            StaticTools.RootWindow.RootWindowInitializedShow += new MainWindow.CallUserControlSourceIsInitialized(RootWindow_InitializedShow);
            StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);
            tpControl = new SysaVex.TouchPadControl();
            _TouchPadStatusControlTimer = new System.Windows.Threading.DispatcherTimer();
            _TouchPadStatusControlTimer.Interval = new System.TimeSpan(0, 0, 2);
            _TouchPadStatusControlTimer.Tick += new System.EventHandler(_TouchPadStatusControlTimer_Tick);
            _TouchPadStatusControlTimer.Stop();

            // With TouchPadOperationV2 this returns at once without registering anything.
            _touchpadOperation.RegisterSpecificEvent(this);
        }

        public void RootWindow_DockingStatusChangeEvent()
        {
            UpdateTileStatus();
        }

        private void UpdateTileStatus()
        {
            bool tpAvailable = false;
            if (_touchpadOperation != null)
            {
                tpAvailable = _touchpadOperation.CheckTouchPadControlAvailibility(tpControl);
            }

            if (tpAvailable)
            {
                // Here only an OFF status shows off, so an error status displays as on; the
                // visibility handler and the timer instead treat anything but ON as off.
                if (tpControl.BriveriaTPStatusRead() == SysaVex.TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_OFF)
                {
                    TouchPadStatusCTRL.TouchPadON = false;
                }
                else
                {
                    TouchPadStatusCTRL.TouchPadON = true;
                }
                TouchPadStatusCTRL.EnableControl(true);
                onTBK.Opacity = offTBK.Opacity = touchpadIcon.Opacity = App.EnabledOpacity;
            }
            else
            {
                // Without control, the switch is shown as on and disabled.
                TouchPadStatusCTRL.TouchPadON = true;
                TouchPadStatusCTRL.EnableControl(false);
                onTBK.Opacity = offTBK.Opacity = touchpadIcon.Opacity = App.DisabledOpacity;
            }
        }

        /// <summary>
        /// Sizes are scaled by the screen ratios from StaticTools; UpdateImage is called again
        /// because the off position of the thumb depends on the switch's Width.
        /// </summary>
        private void SetUIScale()
        {
            switchTransparentBTN.Height = 80 * StaticTools.PercentHeight;
            offTBK.FontSize = 26 * StaticTools.PercentWidth;
            onTBK.FontSize = 26 * StaticTools.PercentWidth;
            ItemTitle.FontSize = 38 * StaticTools.PercentWidth;
            TouchPadStatusCTRL.UpdateImage();
        }
        void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        private void RootWindow_InitializedShow()
        {
            UpdateTileStatus();
        }

        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible)
            {
                //Run this when on Touchpad UI is visible !
                //Get the current touchpad status
                SysaVex.TouchPadControl.TOUCHPAD_STATUS tp_status = SysaVex.TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_ERROR;
                bool tpAvailable = false;
                if (_touchpadOperation != null)
                {
                    tpAvailable = _touchpadOperation.CheckTouchPadControlAvailibility(tpControl);
                }
                if (tpAvailable)
                {
                    tp_status = tpControl.BriveriaTPStatusRead();
                    // The switch is only rewritten on a status change, which avoids redrawing it
                    // on every visibility change.
                    if (tp_status != _touchPadStatus)
                    {
                        _touchPadStatus = tp_status;
                        if (tp_status == SysaVex.TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_ON)
                        {
                            TouchPadStatusCTRL.TouchPadON = true;
                        }
                        else
                        {
                            TouchPadStatusCTRL.TouchPadON = false;
                        }
                    }
                    TouchPadStatusCTRL.EnableControl(true);
                    onTBK.Opacity = offTBK.Opacity = touchpadIcon.Opacity = App.EnabledOpacity;

                    //Start the timer and if the status is different with current one update the status
                    _TouchPadStatusControlTimer.Start();
                }
                else
                {
                    TouchPadStatusCTRL.TouchPadON = true;
                    TouchPadStatusCTRL.TouchPadON = true;
                    _touchPadStatus = SysaVex.TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_ON;
                    TouchPadStatusCTRL.EnableControl(false);
                    onTBK.Opacity = offTBK.Opacity = touchpadIcon.Opacity = App.DisabledOpacity;

                }
            }
            else
            {
                //stop the timer
                _TouchPadStatusControlTimer.Stop();
                // The library is released on hide; the next availability check reloads it through
                // the operation's CheckTouchPadControlAvailibility.
                tpControl.ReleaseBriveriaTPLibrary();
            }
        }

        private void _TouchPadStatusControlTimer_Tick(object sender, EventArgs e)
        {
            SysaVex.TouchPadControl.TOUCHPAD_STATUS tp_status = SysaVex.TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_ERROR;
            bool tpAvailable = false;
            if (_touchpadOperation != null)
            {
                tpAvailable = _touchpadOperation.CheckTouchPadControlAvailibility(tpControl);
            }
            if (tpAvailable)
            {
                tp_status = tpControl.BriveriaTPStatusRead();
                if (tp_status != _touchPadStatus)
                {
                    _touchPadStatus = tp_status;
                    if (tp_status == SysaVex.TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_ON)
                    {
                        TouchPadStatusCTRL.TouchPadON = true;
                    }
                    else
                    {
                        TouchPadStatusCTRL.TouchPadON = false;
                    }
                }
            }
            else
            {
                // Unlike the visibility handler, the timer does not disable or dim the tile when
                // control becomes unavailable; it only forces the switch to on and records that
                // shown state.
                TouchPadStatusCTRL.TouchPadON = true;
                _touchPadStatus = SysaVex.TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_ON;
            }
        }

        /// <summary>
        /// Releasing the button or leaving the tile ends any drag in progress, so the thumb snaps
        /// even when the pointer is off the switch.
        /// </summary>
        private void TouchPad_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            TouchPadStatusCTRL.ParentLostMouse();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Forwarding moves lets a drag armed by StackPanel_MouseDown_1 follow the pointer
            // anywhere over the tile.
            TouchPadStatusCTRL.ParentOnMouseMove(e);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            TouchPadStatusCTRL.ParentLostMouse();
        }

        /// <summary>
        /// By now the switch already shows the user's choice. BriveriaTPStatusSwitch takes no
        /// target value, so the hardware result decides what is shown: ON or OFF overwrites the
        /// switch and the cache, while any other result leaves the switch as the user set it.
        /// </summary>
        private void TouchPadStatusCTRL_TouchPadChangeEvent()
        {
            SysaVex.TouchPadControl.TOUCHPAD_STATUS tp_status = SysaVex.TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_ERROR;
            bool tpAvailable = false;
            if (_touchpadOperation != null)
            {
                tpAvailable = _touchpadOperation.CheckTouchPadControlAvailibility(tpControl);
            }
            if (tpAvailable)
            {
                tp_status = tpControl.BriveriaTPStatusSwitch();
                _touchPadStatus = tp_status;


                if (tp_status == SysaVex.TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_ON)
                {
                    TouchPadStatusCTRL.TouchPadON = true;
                }
                else if (tp_status == SysaVex.TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_OFF)
                {
                    TouchPadStatusCTRL.TouchPadON = false;
                }
            }
            else
            {
                TouchPadStatusCTRL.TouchPadON = true;
            }

        }

        /// <summary>
        /// A press on the panel arms dragging only when the switch is enabled, so a disabled switch
        /// ignores later moves.
        /// </summary>
        private void StackPanel_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            TouchPadStatusCTRL._scrolling = TouchPadStatusCTRL.IsEnabled;
        }

    }

    public class TouchPadOperationV2 : ITouchPadOperation
    {
        public void RegisterSpecificEvent(TouchPadV2 sender)
        {
            return;
        }

        /// <summary>
        /// When tpControl is null the result is true without loading anything; otherwise it reports
        /// whether LoadBriveriaTPLibrary succeeded, which is attempted on every check, including
        /// each timer tick.
        /// </summary>
        public bool CheckTouchPadControlAvailibility(SysaVex.TouchPadControl tpControl)
        {
            bool result = true;
            if (tpControl != null)
            {
                result = tpControl.LoadBriveriaTPLibrary();
            }

            return result;
        }
    }
}
