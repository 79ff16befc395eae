/*
 * Implements an on/off slider switch: dragging the knob image with the left mouse button moves it
 * sideways, and release, leaving or a parent-forwarded move without the button snaps it to
 * whichever half it ended in. AfterScrolling turns the knob position into the Power4GearON state,
 * then UpdateImage repositions the knob at the matching end. A shared _scrolling flag stops a
 * settled position from being re-evaluated until another drag starts. A separate click handler
 * toggles the state directly, and touch handling keeps one touch device captured at a time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Power4GearStatusControl_TSeries.xaml 的互動邏輯
    /// </summary>
    public partial class Power4GearStatusControl_TSeries : UserControl
    {

        /// <summary>
        /// Backing store for Power4GearON; the CLR wrapper below is what redraws the knob and
        /// raises events.
        /// </summary>
        public static DependencyProperty Power4GearStatusProperty =
            DependencyProperty.Register("Power4GearON", typeof(bool), typeof(Power4GearStatusControl_TSeries));


        /// <summary>
        /// The one touch device this control holds captured, or null when none is held.
        /// </summary>
        private System.Windows.Input.TouchDevice currentDevice = null;
        protected override void OnPreviewTouchDown(TouchEventArgs e)
        {
            // Drops any earlier device first, so only the newest touch stays captured.
            ReleaseCurrentDevice();
            CaptureCurrentDevice(e);
        }
        protected override void OnPreviewTouchUp(TouchEventArgs e)
        {
            ReleaseCurrentDevice();
        }

        protected override void OnLostTouchCapture(TouchEventArgs e)
        {
            // A non-null device here means capture was lost without our own release, so it is
            // taken back.
            if (currentDevice != null)
            {
                CaptureCurrentDevice(e);
            }
        }

        private void ReleaseCurrentDevice()
        {
            if (currentDevice != null)
            {
                var device = currentDevice;
                // Cleared before releasing, so the lost-capture notice raised by this release
                // finds null and does not recapture.
                currentDevice = null;
                ReleaseTouchCapture(device);
            }
        }

        private void CaptureCurrentDevice(TouchEventArgs e)
        {
            // The device is remembered only if capture succeeded.
            bool captured = CaptureTouch(e.TouchDevice);
            if (captured)
            {
                currentDevice = e.TouchDevice;
            }
        }


        public event Power4GearChangeHandler Power4GearChangeEvent;
        public event Power4GearONChangeHandler Power4GearONChangeEvent;

        public bool Power4GearON
        {
            get
            {
                return (bool)GetValue(Power4GearStatusProperty);
            }
            set
            {
                SetValue(Power4GearStatusProperty, value);
                UpdateImage();

                // Raised on every assignment, even when the value is unchanged.
                if (Power4GearONChangeEvent != null)
                {
                    Power4GearONChangeEvent();
                }
            }
        }

        /// <summary>
        /// Starts true, so the first AfterScrolling call evaluates the knob position even without a
        /// drag.
        /// </summary>
        public bool _scrolling = true;
        public Power4GearStatusControl_TSeries()
        {
            InitializeComponent();
            this.ButtonSwitchImage.MouseMove += new MouseEventHandler(ButtonSwitchImage_MouseMove);
            this.ButtonSwitchImage.MouseLeftButtonUp += new MouseButtonEventHandler(ControlMouseLeftButtonUp);
            // Registered on both the knob and the whole control, so releasing anywhere settles the
            // switch.
            this.MouseLeftButtonUp += new MouseButtonEventHandler(ControlMouseLeftButtonUp);
            this.MouseLeave += new MouseEventHandler(Power4GearStatusControl_MouseLeave);
        }

        void Power4GearStatusControl_MouseLeave(object sender, MouseEventArgs e)
        {
            Point position = e.GetPosition(this);
            // Acts only when the pointer is truly outside the control's Width and Height; a drag
            // with the button held is left alone.
            if (position.X < 0 || position.Y < 0 || position.X > this.Width || position.Y > this.Height)
            {
                if (_scrolling && e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                {
                    AfterScrolling();
                }
            }
        }

        /// <summary>
        /// Lets a parent settle the switch when it loses the mouse.
        /// </summary>
        public void ParentLostMouse()
        {
            this.AfterScrolling();
        }

        /// <summary>
        /// Lets a parent keep the drag going when the pointer moves outside this control.
        /// </summary>
        public void ParentOnMouseMove(MouseEventArgs e)
        {
            if (_scrolling)
            {
                if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                {
                    MoveSwitchBTN(e);
                }
                else
                {
                    this.AfterScrolling();
                }
            }
        }

        private void ControlMouseLeftButtonUp(Object sender, MouseButtonEventArgs e)
        {
            this.AfterScrolling();
        }

        private void ButtonSwitchImage_MouseMove(Object sender, MouseEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                // Re-arms settling so the next release evaluates the new position.
                this._scrolling = true;
                MoveSwitchBTN(e);
            }
            else
            {
                this.AfterScrolling();
            }
        }

        private void MoveSwitchBTN(MouseEventArgs e)
        {
            Point mousepoint = e.GetPosition(this);
            // Left alignment makes the left margin an absolute offset from the control's edge.
            this.ButtonSwitchImage.HorizontalAlignment = HorizontalAlignment.Left;
            // Centres the knob under the pointer; e.g. Width 100, knob 40, pointer at 95 gives 75,
            // clamped to 60.
            double btnX = mousepoint.X - (ButtonSwitchImage.Width / 2);

            if (btnX < 0)
            {
                btnX = 0;
            }
            else if (btnX > this.Width - ButtonSwitchImage.Width)
            {
                btnX = this.Width - ButtonSwitchImage.Width;
            }

            ButtonSwitchImage.Margin = new Thickness(btnX, 0, 0, 0);
        }

        public void AfterScrolling()
        {
            if (_scrolling)
            {
                bool IsChanged = false;
                // The threshold is half the travel: with Width 100 and knob 40, a left margin up
                // to 30 means off, above 30 means on.
                if (ButtonSwitchImage.Margin.Left <= (this.Width - ButtonSwitchImage.Width) / 2)
                {
                    if (this.Power4GearON == true)
                    {
                        IsChanged = true;
                    }

                    this.Power4GearON = false;
                }
                else
                {
                    if (this.Power4GearON == false)
                    {
                        IsChanged = true;
                    }

                    this.Power4GearON = true;
                }

                // Cleared so later moves without a drag do not re-evaluate the position.
                _scrolling = false;

                // The change event fires only when the state actually flipped, unlike the
                // on-change event raised by the setter.
                if (IsChanged)
                {
                    if (this.Power4GearChangeEvent != null)
                    {
                        this.Power4GearChangeEvent();
                    }
                }
            }
        }

        public void UpdateImage()
        {
            if (this.Power4GearON)
            {
                // With the knob at the right end, its margin equals the full travel.
                this.ButtonSwitchImage.Margin = new Thickness(this.Width - ButtonSwitchImage.Width, 0, 0, 0);
                this.ButtonSwitchImage.HorizontalAlignment = HorizontalAlignment.Right;
            }
            else
            {
                this.ButtonSwitchImage.Margin = new Thickness(0);
                this.ButtonSwitchImage.HorizontalAlignment = HorizontalAlignment.Left;
            }
        }

        public delegate void Power4GearChangeHandler();
        public delegate void Power4GearONChangeHandler();

        /// <summary>
        /// Flips the state and always raises the change event, without checking _scrolling.
        /// </summary>
        private void SwitchONImage_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            this.Power4GearON = !this.Power4GearON;
            if (Power4GearChangeEvent != null)
            {
                Power4GearChangeEvent();
            }
        }

    }
}
