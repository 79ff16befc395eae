/*
 * Shows a tile with an on/off switch for the touchpad and keeps that switch in step with the
 * hardware state. The constructor receives an ITouchPadOperation strategy, which decides whether
 * touchpad control is available and may hook extra root-window events. Each refresh asks the
 * strategy for availability, reads the status through the shared TouchPadControl, then sets the
 * switch, its enabled state and the opacities. Refreshes run on first show, whenever the window
 * becomes visible, on a two-second timer while visible, and on docking changes if the strategy
 * registers them. A user flip of the switch instead calls the control's switch method and shows
 * the status it returns. When the window is hidden, the timer stops and the touchpad library is
 * released.
 */
using System;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Input;
using SysaVex;
using System.Windows.Threading;
using ATKMethods;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for touchpad.xaml
    /// </summary>
    public partial class TouchPad : UserControl
    {
        /// <summary>
        /// The status last applied to the switch by the visibility handler, the timer or a user
        /// flip. Fresh reads are compared against it, so the switch is only rewritten when the
        /// status has changed.
        /// </summary>
        private TouchPadControl.TOUCHPAD_STATUS _touchPadStatus;  // this is for touchpad status control.
        /// <summary>
        /// Polls the touchpad status while the root window is visible. The visibility handler
        /// starts it when touchpad control is available and stops it when the window hides.
        /// </summary>
        private DispatcherTimer _TouchPadStatusControlTimer;
        /// <summary>
        /// One TouchPadControl is shared by every availability check, status read and switch. Each
        /// availability check loads its library, and the library is released when the root window
        /// hides.
        /// </summary>
        private TouchPadControl tpControl;
        /// <summary>
        /// The strategy passed to the constructor. Each handler below treats a null strategy as the
        /// touchpad being unavailable.
        /// </summary>
        private ITouchPadOperation _touchpadOperation;

        public TouchPad(ITouchPadOperation operation)
        {
            InitializeComponent();

            _touchpadOperation = operation;

            // init parameters
            SetUIScale();

            // The status control raises this when the user's drag or tap changes the switch. The
            // handler then toggles the real touchpad.
            TouchPadStatusCTRL.TouchPadChangeEvent += new TouchPadStatusControl.TouchPadChangeHandler(TouchPadStatusCTRL_TouchPadChangeEvent);
            this.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(TouchPad_MouseLeftButtonUp);

            // On first show the tile is fully refreshed. A visibility change starts or stops
            // polling, and a resolution change rescales the tile.
            StaticTools.RootWindow.RootWindowInitializedShow += new MainWindow.CallUserControlSourceIsInitialized(RootWindow_InitializedShow);
            StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);

            tpControl = new TouchPadControl();

            _TouchPadStatusControlTimer = new DispatcherTimer();
            _TouchPadStatusControlTimer.Interval = new TimeSpan(0, 0, 2); // 2 seconds. In real case, any event which causes touchpad status change will double check here for more stable
            _TouchPadStatusControlTimer.Tick += new EventHandler(_TouchPadStatusControlTimer_Tick);
            // The timer is created stopped. Polling starts only once the root window becomes
            // visible with touchpad control available.
            _TouchPadStatusControlTimer.Stop();

            // This call comes last, so the strategy can subscribe handlers such as
            // RootWindow_DockingStatusChangeEvent on a fully built tile.
            _touchpadOperation.RegisterSpecificEvent(this);
        }

        /// <summary>
        /// This is public so a strategy can subscribe it to the root window's docking event. It
        /// reruns the full tile refresh.
        /// </summary>
        public void RootWindow_DockingStatusChangeEvent()
        {
            UpdateTileStatus();
        }

        /// <summary>
        /// Sets the switch, its enabled state and the opacities from a fresh availability check and
        /// status read. Unlike the visibility handler, it neither compares with nor updates
        /// _touchPadStatus. When touchpad control is unavailable, the switch shows ON but is
        /// disabled and dimmed.
        /// </summary>
        private void UpdateTileStatus()
        {
            bool bTouchPadAvailable = false;
            if (_touchpadOperation != null)
            {
                bTouchPadAvailable = _touchpadOperation.CheckTouchPadControlAvailibility(tpControl);
            }
            
            if (bTouchPadAvailable)
            {
                // Any status other than BRIVERIA_TP_STATUS_OFF, including BRIVERIA_TP_ERROR, shows the switch as ON.
                if (tpControl.BriveriaTPStatusRead() == TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_OFF)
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
                TouchPadStatusCTRL.TouchPadON = true;
                TouchPadStatusCTRL.EnableControl(false);
                onTBK.Opacity = offTBK.Opacity = touchpadIcon.Opacity = App.DisabledOpacity;
            }  
        }

        /// <summary>
        /// Scales fixed pixel sizes by the root window's factors; for example, with PercentHeight
        /// 1.5 the button becomes 120 high. UpdateImage then places the knob again according to the
        /// current TouchPadON value.
        /// </summary>
        private void SetUIScale()
        {
            switchTransparentBTN.Height = 80 * StaticTools.PercentHeight;
            offTBK.FontSize = 26 * StaticTools.PercentWidth;
            onTBK.FontSize = 26 * StaticTools.PercentWidth;

            ItemTitle.Margin = new Thickness(42.85 * StaticTools.PercentWidth, 0, 0, 42.85 * StaticTools.PercentHeight);

            TouchPadStatusCTRL.UpdateImage();
        }

        private void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        void RootWindow_InitializedShow()
        {
            UpdateTileStatus();
        }

        /// <summary>
        /// When the window is shown, the switch is updated only if the read status differs from
        /// _touchPadStatus, then the switch is enabled and polling starts. When unavailable, the
        /// switch shows ON, disabled. When hidden, polling stops and the library is released.
        /// </summary>
        void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible)
            {
                // The error status is only a starting value, because on the available path it is
                // overwritten by the read.
                TouchPadControl.TOUCHPAD_STATUS newStatus = TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_ERROR;
                bool bTouchPadAvailable = false;
                if (_touchpadOperation != null)
                {
                    bTouchPadAvailable = _touchpadOperation.CheckTouchPadControlAvailibility(tpControl);
                }

                if (bTouchPadAvailable)
                {
                    newStatus = tpControl.BriveriaTPStatusRead();

                    if (newStatus != _touchPadStatus)
                    {
                        _touchPadStatus = newStatus;
                        // Only BRIVERIA_TP_STATUS_ON shows ON here, unlike UpdateTileStatus, where only
                        // BRIVERIA_TP_STATUS_OFF shows OFF.
                        if (newStatus == TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_ON)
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

                    _TouchPadStatusControlTimer.Start(); // 2 seconds, prevent no ATK notification
                }
                else
                {
                    TouchPadStatusCTRL.TouchPadON = true;
                    TouchPadStatusCTRL.TouchPadON = true;
                    // Recording ON matches the switch as shown, so a later read of any other
                    // status counts as a change.
                    _touchPadStatus = TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_ON;
                    TouchPadStatusCTRL.EnableControl(false);
                    onTBK.Opacity = offTBK.Opacity = touchpadIcon.Opacity = App.DisabledOpacity;
                }
            }
            else
            {
                // The timer stops first, so no further ticks read the status while the window is
                // hidden.
                _TouchPadStatusControlTimer.Stop();

                tpControl.ReleaseBriveriaTPLibrary();
            }
        }

        /// <summary>
        /// Uses the same change check as the visibility handler but never calls EnableControl. The
        /// enabled state set when the window was shown therefore stays until the next show or
        /// docking refresh.
        /// </summary>
        private void _TouchPadStatusControlTimer_Tick(object sender, EventArgs e)
        {
            TouchPadControl.TOUCHPAD_STATUS newStatus = TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_ERROR;
            bool bTouchPadAvailable = false;
            if (_touchpadOperation != null)
            {
                bTouchPadAvailable = _touchpadOperation.CheckTouchPadControlAvailibility(tpControl);
            }

            if (bTouchPadAvailable)
            {
                newStatus = tpControl.BriveriaTPStatusRead();

                // Example: the last status was ON and the read gives OFF, so the switch turns OFF
                // and OFF is stored. If the next tick reads OFF again, nothing changes.
                if (newStatus != _touchPadStatus)
                {
                    _touchPadStatus = newStatus;
                    if (newStatus == TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_ON)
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
                // While unavailable the switch is held at ON; _touchPadStatus records that shown state.
                TouchPadStatusCTRL.TouchPadON = true;
                _touchPadStatus = TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_ON;
            }
        }

        /// <summary>
        /// A mouse-up anywhere on the tile ends a drag, and the status control snaps the knob to
        /// the nearer side.
        /// </summary>
        void TouchPad_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            TouchPadStatusCTRL.ParentLostMouse();
        }

        /// <summary>
        /// Forwarding moves keeps a drag going while the pointer is off the small switch but still
        /// on the tile.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            TouchPadStatusCTRL.ParentOnMouseMove(e);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            TouchPadStatusCTRL.ParentLostMouse();
        }

        /// <summary>
        /// Runs after the user has changed the switch. The switch method toggles the touchpad and
        /// returns the new status, which the switch then shows. Statuses other than ON and OFF
        /// leave the switch where the user put it. When unavailable, the switch is forced back to
        /// ON.
        /// </summary>
        void TouchPadStatusCTRL_TouchPadChangeEvent()
        {
            TouchPadControl.TOUCHPAD_STATUS newStatus = TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_ERROR;
            bool bTouchPadAvailable = false;
            if (_touchpadOperation != null)
            {
                bTouchPadAvailable = _touchpadOperation.CheckTouchPadControlAvailibility(tpControl);
            }

            if (bTouchPadAvailable)
            {
                newStatus = tpControl.BriveriaTPStatusSwitch();
                // The result is stored whatever it is, so the next poll compares against the
                // status the switch call reported.
                _touchPadStatus = newStatus;

                if (newStatus == TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_ON)
                {
                    TouchPadStatusCTRL.TouchPadON = true;
                }
                else if (newStatus == TouchPadControl.TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_OFF)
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
        /// Drag mode starts only if the switch is enabled. On a disabled switch, mouse moves
        /// forwarded by the tile therefore never move the knob.
        /// </summary>
        private void StackPanel_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            TouchPadStatusCTRL._scrolling = TouchPadStatusCTRL.IsEnabled;
        }

    }
}
