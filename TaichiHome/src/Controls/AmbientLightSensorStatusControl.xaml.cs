/*
 * A two-position switch whose on/off state lives in the AmbientLightSensorOn dependency property.
 * Setting the property through its wrapper snaps SwitchButton to the left or right end via
 * UpdateImage. Dragging with the left button pressed sets _scrolling and moves the button by its
 * left margin. When the drag ends (button up, leaving the control with the button released, or
 * calls from a parent), AfterScrolling picks on or off by which half the button sits in, and
 * raises AmbientLightSensorChangeEvent only if the value flipped. Touch input is captured for one
 * device at a time.
 */
using System.Windows;
using System.Windows.Controls;
using System;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for AmbientLightSensorStatusControl.xaml
    /// </summary>
    public partial class AmbientLightSensorStatusControl : UserControl
    {
        /// <summary>
        /// The touch device this control holds capture of; null when none is held.
        /// </summary>
        private System.Windows.Input.TouchDevice currentDevice;
        #region event
        public delegate void AmbientLightSensorChangeHandler();
        /// <summary>
        /// Raised with no arguments, so handlers read AmbientLightSensorOn to learn the new state.
        /// </summary>
        public event AmbientLightSensorChangeHandler AmbientLightSensorChangeEvent;
        #endregion
        #region dependency property
        /// <summary>
        /// Registered without metadata, so there is no change callback and the default is false;
        /// only the CLR setter below calls UpdateImage.
        /// </summary>
        public static DependencyProperty AmbientLightSensorStatusProperty =
            DependencyProperty.Register(
            "AmbientLightSensorOn", typeof(bool), typeof(CameraRotationStatusControl)
            );
        #endregion
        #region Members
        #endregion
        /// <summary>
        /// True from the first pressed mouse move over SwitchButton until AfterScrolling settles
        /// the drag; other code can also read or write it directly.
        /// </summary>
        public bool _scrolling = false;
        /// <summary>
        /// Any earlier device is released first, so at most one touch is captured at a time.
        /// </summary>
        protected override void OnPreviewTouchDown(System.Windows.Input.TouchEventArgs e)
        {
            ReleaseCurrentDevice();
            CaptureCurrentDevice(e);
        }
        protected override void OnPreviewTouchUp(System.Windows.Input.TouchEventArgs e)
        {
            ReleaseCurrentDevice();
        }
        /// <summary>
        /// If capture is lost while a device is still recorded, capture is taken again, so the
        /// control keeps the touch until touch-up.
        /// </summary>
        protected override void OnLostTouchCapture(System.Windows.Input.TouchEventArgs e)
        {
            if (currentDevice != null)
            {
                CaptureCurrentDevice(e);
            }
        }

        /// <summary>
        /// The field is cleared before ReleaseTouchCapture, so the LostTouchCapture raised by the
        /// release finds null and does not recapture.
        /// </summary>
        private void ReleaseCurrentDevice()
        {
            if (currentDevice != null)
            {
                var device = currentDevice;
                currentDevice = null;
                ReleaseTouchCapture(device);
            }
        }

        /// <summary>
        /// The device is recorded only when CaptureTouch succeeds, so currentDevice stays null on
        /// failure.
        /// </summary>
        private void CaptureCurrentDevice(System.Windows.Input.TouchEventArgs e)
        {
            bool captured = CaptureTouch(e.TouchDevice);
            if (captured)
            {
                currentDevice = e.TouchDevice;
            }
        }
        #region Method
        /// <summary>
        /// Setting the value stores it and then snaps the button to the matching end.
        /// </summary>
        public bool AmbientLightSensorOn
        {
            get { return (bool)GetValue(AmbientLightSensorStatusProperty); }
            set 
            { 
                SetValue(AmbientLightSensorStatusProperty, value);
                UpdateImage();
            }
        }
        public AmbientLightSensorStatusControl()
        {
            InitializeComponent();
            // Releasing the left button on either the button or the control ends a drag through
            // AfterScrolling, which does nothing unless a drag is open.
            SwitchButton.MouseMove += new System.Windows.Input.MouseEventHandler(ButtonSwitchImage_MouseMove);
            SwitchButton.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(ControlMouseLeftButtonUp);
            MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(ControlMouseLeftButtonUp);
            #region check mouse leave this control
            MouseLeave += new System.Windows.Input.MouseEventHandler(AmbientLightSensorStatusControl_MouseLeave);
            #endregion
        }
        /// <summary>
        /// A drag is settled here only if the pointer is outside 0..Width by 0..Height and the left
        /// button is already up; while it is still pressed, the parent can continue the drag
        /// through ParentOnMouseMove.
        /// </summary>
        private void AmbientLightSensorStatusControl_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            System.Windows.Point mousePositionInControl = e.GetPosition(this);
            if (mousePositionInControl.X < 0 || mousePositionInControl.Y < 0 ||
                mousePositionInControl.X > Width || mousePositionInControl.Y > Height)
            {
                if (_scrolling == true && e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                    AfterScrolling();
            }
        }
        /// <summary>
        /// Lets a hosting element settle an open drag when it loses the mouse.
        /// </summary>
        public void ParentLostMouse()
        {
            AfterScrolling();
        }
        /// <summary>
        /// Fed by a parent with its own mouse moves, so a drag can continue after the pointer
        /// leaves this control; a released button settles it instead.
        /// </summary>
        public void ParentOnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            if (_scrolling == true)
            {
                if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                    MoveSwitchBTN(e);
                else
                    AfterScrolling();
            }
        }
        private void ControlMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            AfterScrolling();
        }
        private void ButtonSwitchImage_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                _scrolling = true;
                MoveSwitchBTN(e);
            }
            else
                AfterScrolling();
        }
        /// <summary>
        /// Left alignment makes the margin an absolute x offset; the button is centred under the
        /// pointer and clamped to 0..Width minus button width. Example: Width 100, button 40,
        /// pointer at 90 gives 70, clamped to 60.
        /// </summary>
        private void MoveSwitchBTN(System.Windows.Input.MouseEventArgs e)
        {
            System.Windows.Point mousePositionInControl = e.GetPosition(this);
            SwitchButton.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            double btnLeft = mousePositionInControl.X - SwitchButton.Width / 2.0;
            if (btnLeft < 0)
                btnLeft = 0.0;
            else if (btnLeft > Width - SwitchButton.Width)
                btnLeft = Width - SwitchButton.Width;
            SwitchButton.Margin = new System.Windows.Thickness(btnLeft, 0, 0, 0);
        }
        /// <summary>
        /// The cut is half the travel: with Width 100 and button 40, a left margin of 30 or less
        /// means off. Setting the property resets the margin through UpdateImage, and _scrolling is
        /// cleared before the event, so a handler calling AfterScrolling again does nothing.
        /// </summary>
        public void AfterScrolling()
        {
            if (_scrolling == true)
            {
                bool isChanged = false;
                if (SwitchButton.Margin.Left <= (Width - SwitchButton.Width) / 2.0)
                {
                    if (AmbientLightSensorOn == true) isChanged = true;
                    AmbientLightSensorOn = false;
                }
                else
                {
                    if (AmbientLightSensorOn == false) isChanged = true;
                    AmbientLightSensorOn = true;
                }
                _scrolling = false;
                if (isChanged == true && AmbientLightSensorChangeEvent != null)
                    AmbientLightSensorChangeEvent();
            }
        }
        /// <summary>
        /// A zero margin with right or left alignment puts the button flush at that end, undoing
        /// the margin left by a drag.
        /// </summary>
        public void UpdateImage()
        {
            if (AmbientLightSensorOn == true)
            {
                SwitchButton.Margin = new System.Windows.Thickness(0);
                SwitchButton.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            }
            else
            {
                SwitchButton.Margin = new System.Windows.Thickness(0);
                SwitchButton.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            }
        }
        /// <summary>
        /// The value always flips here, so the event is raised every time.
        /// </summary>
        private void CRSwitch_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            AmbientLightSensorOn = !AmbientLightSensorOn;
            if (AmbientLightSensorChangeEvent != null)
                AmbientLightSensorChangeEvent();
        }
        /// <summary>
        /// The change runs through Dispatcher.Invoke so callers on other threads can use it; any
        /// exception from the call is swallowed.
        /// </summary>
        public void EnableControl(bool enable, double newOpacity)
        {
            Action action = () =>
            {
                IsEnabled = enable;
            };
            try
            {
                Dispatcher.Invoke(action);
            }
            catch { }
        }
        #endregion
    }
}
