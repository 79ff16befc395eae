/*
 * Two-state slide switch whose knob is dragged or toggled by a press; CameraRotationOn true stands
 * for rear, false for front. Dragging sets _scrolling and moves the knob to follow the pointer,
 * clamped to the control's width. AfterScrolling runs on release, on leave, or when a move comes
 * without the button held. It snaps the knob to the nearer side and raises
 * CameraRotationChangeEvent only if the state changed. Touch capture is held by one device at a
 * time, so a touch drag keeps reaching the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for CameraRotationStatusControl.xaml
    /// </summary>
    public partial class CameraRotationStatusControl : UserControl
    {
        #region  //Touch
        /// <summary>
        /// Touch device holding capture, or null when none does.
        /// </summary>
        private TouchDevice currentDevice;
        protected override void OnPreviewTouchDown(TouchEventArgs e)
        {
            // Releasing first lets a new touch take over from any earlier one.
            ReleaseCurrentDevice();
            CaptureCurrentDevice(e);
        }

        protected override void OnPreviewTouchUp(TouchEventArgs e)
        {
            ReleaseCurrentDevice();
        }

        protected override void OnLostTouchCapture(TouchEventArgs e)
        {
            // Capture lost while a device is still tracked is taken again, so only touch-up or a
            // new touch ends it.
            if (currentDevice != null)
                CaptureCurrentDevice(e);
        }

        private void ReleaseCurrentDevice()
        {
            if (currentDevice != null)
            {
                TouchDevice device = currentDevice;
                // Cleared before releasing, so the OnLostTouchCapture this raises sees null and
                // does not recapture.
                currentDevice = null;
                ReleaseTouchCapture(device);
            }
        }

        private void CaptureCurrentDevice(TouchEventArgs e)
        {
            // currentDevice is set only on success, so a failed capture leaves nothing to release.
            bool success = CaptureTouch(e.TouchDevice);

            if (success)
            {
                currentDevice = e.TouchDevice;
            }
        }
        #endregion

        /// <summary>
        /// True while a drag is under way; set by a pressed move over the knob or by the parent on
        /// press, and cleared by AfterScrolling.
        /// </summary>
        public bool _scrolling;

        /// <summary>
        /// Registered under the name CameraRotationOn with no metadata, so it defaults to false
        /// (front); values set through SetValue elsewhere skip the setter's UpdateImage.
        /// </summary>
        public static DependencyProperty CameraRotationStatusProperty =
            DependencyProperty.Register("CameraRotationOn", typeof(bool), typeof(CameraRotationStatusControl));
        public bool CameraRotationOn
        {
            get { return (bool)GetValue(CameraRotationStatusProperty); }
            set
            {
                SetValue(CameraRotationStatusProperty, value);
                UpdateImage();
            }
        }

        public delegate void CameraRotationChangeHandler();
        public event CameraRotationChangeHandler CameraRotationChangeEvent;


        public CameraRotationStatusControl()
        {
            InitializeComponent();

            this.SwitchButton.MouseMove += new MouseEventHandler(ButtonSwitchImage_MouseMove);
            this.SwitchButton.MouseLeftButtonUp += new MouseButtonEventHandler(ControlMouseLeftButtonUp);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(ControlMouseLeftButtonUp);
            this.MouseLeave += new MouseEventHandler(CameraRotationStatusControl_MouseLeave);

        }

        private void CameraRotationStatusControl_MouseLeave(object sender, MouseEventArgs e)
        {
            Point mousePoint = e.GetPosition(this);
            // Counts only when the pointer is truly outside; e.g. with Width 100, X 101 qualifies
            // and X 50 does not.
            if (mousePoint.X < 0 || mousePoint.Y < 0 || mousePoint.X > this.Width || mousePoint.Y > this.Height)
            {
                // With the button still held the drag is kept, so the parent can keep moving the
                // knob.
                if (_scrolling && e.LeftButton != MouseButtonState.Pressed)
                {
                    AfterScrolling();
                }
            }
        }

        public void ParentLostMouse()
        {
            // Called by the parent on release or leave; it does nothing unless a drag is active.
            AfterScrolling();

        }
        public void ParentOnMouseMove(MouseEventArgs e)
        {
            if (_scrolling)
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    MoveSwitchBTN(e);
                }
                else
                {
                    // A button released outside this control still ends the drag on the next move.
                    AfterScrolling();
                }
            }
        }
        void ControlMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            AfterScrolling();
        }

        void ButtonSwitchImage_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                _scrolling = true;
                MoveSwitchBTN(e);
            }
            else
            {
                AfterScrolling();
            }
        }

        void MoveSwitchBTN(MouseEventArgs e)
        {
            Point p = e.GetPosition(this);
            // Left alignment makes Margin.Left an offset from the left edge; UpdateImage may have
            // set Right.
            this.SwitchButton.HorizontalAlignment = HorizontalAlignment.Left;


            double left;
            // check boundaries
            left = p.X - SwitchButton.Width / 2;
            if (left < 0)
            {
                left = 0;
            }
            else if (left > this.Width - SwitchButton.Width)
            {
                left = this.Width - SwitchButton.Width;
            }

            // update layout
            this.SwitchButton.Margin = new Thickness(left, 0, 0, 0);
            this.SwitchRear.Visibility = Visibility.Visible;
            // The rear track ends at the knob's centre; e.g. Width 200, left 110, knob 80 gives a
            // right margin of 50.
            this.SwitchRear.Margin = new Thickness(0, 0, this.Width - (left + SwitchButton.Width / 2), 0);
        }

        public void AfterScrolling()
        {
            if (_scrolling)
            {
                // matchCheck becomes true only when the snapped side differs from the current
                // state.
                bool matchCheck = false;
                // Knob at or left of half the free travel counts as front; e.g. Width 200, knob 80
                // gives a threshold of 60, so 60 is front and 61 rear.
                if (this.SwitchButton.Margin.Left <= (this.Width - SwitchButton.Width) / 2) //Front
                {
                    if (this.CameraRotationOn)
                    {
                        matchCheck = true;
                    }
                    this.CameraRotationOn = false;
                }
                else //Rear
                {
                    if (!this.CameraRotationOn)
                    {
                        matchCheck = true;
                    }
                    this.CameraRotationOn = true;
                }
                // Cleared before the event is raised, so handlers run with the drag already
                // finished.
                _scrolling = false;

                // Landing on the current side only snaps the knob back through the setter; no
                // event is raised.
                if (matchCheck && this.CameraRotationChangeEvent != null)
                {
                    this.CameraRotationChangeEvent();
                }
            }
        }
        public void UpdateImage()
        {
            if (this.CameraRotationOn) //Rear
            {
                SwitchRear.Margin = new Thickness(0);
                SwitchRear.Visibility = Visibility.Visible;
                // Knob at the right end, with Right alignment holding it there.
                this.SwitchButton.Margin = new Thickness(this.Width - SwitchButton.Width, 0, 0, 0); 
                this.SwitchButton.HorizontalAlignment = HorizontalAlignment.Right;
            }
            else// front
            {
               // Collapsed, so the rear track takes no space in the front state.
               this.SwitchRear.Visibility= Visibility.Collapsed;
               this.SwitchButton.Margin = new Thickness(0);
               this.SwitchButton.HorizontalAlignment = HorizontalAlignment.Left;
            }

        }

        private void CRSwitch_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Unlike a drag, a press always toggles and always raises the event.
            this.CameraRotationOn = !this.CameraRotationOn;
            if (this.CameraRotationChangeEvent != null)
            {
                this.CameraRotationChangeEvent();
            }
        }
        public void EnableControl(bool enable, double newOpacity)
        {
            // Work goes through the Dispatcher so callers on other threads can change the enabled
            // state; Invoke waits for it, and any exception is swallowed.
            Action act = new Action(
                () =>
                {
                    this.IsEnabled = enable;
                    // The same opacity goes to the knob and both tracks.
                    this.SwitchButton.Opacity = this.SwitchFront.Opacity = this.SwitchRear.Opacity = newOpacity;

                }
               );
            try
            {
                this.Dispatcher.Invoke(act);
            }
            catch
            {
            }
        }

    }//class

}//namespace
