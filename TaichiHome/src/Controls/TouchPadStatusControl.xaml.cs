/*
 * A draggable on/off switch: a knob image slides along a track, and TouchPadON decides where the
 * knob rests and whether the ON image is hidden. A drag begins when the left button is held on the
 * knob, or when the parent tile sets _scrolling. MoveSwitchBTN makes the knob follow the pointer.
 * AfterScrolling snaps it to the nearer side, sets TouchPadON, and raises TouchPadChangeEvent only
 * if the value flipped. A tap on the ON image toggles directly and always raises the event. Only
 * one touch device is captured at a time, and the parent tile forwards its mouse moves and leaves
 * through the public Parent methods.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Input;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for touchpadstatuscontrol.xaml
    /// </summary>
    public partial class TouchPadStatusControl : UserControl
    {
        /// <summary>
        /// Only the TouchPadON setter redraws; a value set on this property through SetValue
        /// directly does not call UpdateImage.
        /// </summary>
        public static DependencyProperty TouchPadStatusProperty = DependencyProperty.Register("TouchPadON", typeof(bool), typeof(TouchPadStatusControl));

        /// <summary>
        /// The touch device currently captured, or null when none is held.
        /// </summary>
        private TouchDevice currentDevice = null;
        public delegate void TouchPadChangeHandler();
        public event TouchPadChangeHandler TouchPadChangeEvent;
        /// <summary>
        /// A new touch drops any earlier capture and captures the new device, so its moves still
        /// reach this control when it is off the control's bounds.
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
        /// If capture is lost while a device is still held, meaning it was not released by a
        /// touch-up, the device is captured again.
        /// </summary>
        protected override void OnLostTouchCapture(System.Windows.Input.TouchEventArgs e)
        {
            if (currentDevice != null)
            {
                CaptureCurrentDevice(e);
            }
        }

        private void ReleaseCurrentDevice()
        {
            if (currentDevice != null)
            {
                // The field is cleared before releasing, so the lost-capture handler sees null and
                // does not capture the device again.
                TouchDevice captured = currentDevice;
                currentDevice = null;
                ReleaseTouchCapture(captured);
            }  
        }

        private void CaptureCurrentDevice(System.Windows.Input.TouchEventArgs e)
        {
            // The device is stored only when the capture succeeds.
            bool success = this.CaptureTouch(e.TouchDevice);
            if (success)
            {
                currentDevice = e.TouchDevice;
            }
        }

        /// <summary>
        /// True while the left button is held on the knob. Pressing on the knob sets it, and
        /// releasing or leaving the knob clears it.
        /// </summary>
        bool _isSwitchButtonImageLeftButtonDown = false;
        /// <summary>
        /// The drag flag. The parent tile sets it on mouse-down to the control's IsEnabled value, a
        /// knob drag sets it to true, and AfterScrolling clears it; AfterScrolling acts only while
        /// it is true.
        /// </summary>
        public bool _scrolling = false;


        /// <summary>
        /// The setter redraws even when the value is unchanged, which lets AfterScrolling snap the
        /// knob back to its current side.
        /// </summary>
        public bool TouchPadON
        {
            get { return (bool)GetValue(TouchPadStatusProperty); }
            set
            {
                SetValue(TouchPadStatusProperty, value);
                UpdateImage();
            }
        }

        public TouchPadStatusControl()
        {
            InitializeComponent();

            // The knob gets two left-button-up handlers: the first clears the press flag, and the
            // second settles the drag.
            ButtonSwitchImage.MouseLeave += new MouseEventHandler(ButtonSwitchImage_MouseLeave);
            ButtonSwitchImage.MouseLeftButtonUp += new MouseButtonEventHandler(ButtonSwitchImage_LeftButtonUp);
            ButtonSwitchImage.MouseLeftButtonDown += new MouseButtonEventHandler(ButtonSwitchImage_LeftButtonDown);
            ButtonSwitchImage.MouseMove += new MouseEventHandler(ButtonSwitchImage_MouseMove);
            ButtonSwitchImage.MouseLeftButtonUp += new MouseButtonEventHandler(ControlMouseLeftButtonUp);

            // Settling on the control's own button-up and on leaving it covers releases that
            // happen off the knob.
            this.MouseLeftButtonUp += new MouseButtonEventHandler(ControlMouseLeftButtonUp);
            this.MouseLeave += new MouseEventHandler(TouchPadStatusControl_MouseLeave);
        }

        /// <summary>
        /// Settles only when the pointer is really outside the control and the button is released.
        /// Leaving while the button is still pressed keeps the drag going.
        /// </summary>
        void TouchPadStatusControl_MouseLeave(object sender, MouseEventArgs e)
        {
            Point pos = e.GetPosition(this);

            if (pos.X < 0 || pos.Y < 0 || pos.X > this.Width || pos.Y > this.Height)
            {
                // handle left button  up outside
                if (_scrolling && e.LeftButton != MouseButtonState.Pressed)
                {
                    AfterScrolling();
                }
            }
        }

        public void ParentLostMouse()
        {
            AfterScrolling();
        }

        /// <summary>
        /// A move from the parent with the button pressed continues the drag; a move with the
        /// button released ends it.
        /// </summary>
        public void ParentOnMouseMove(MouseEventArgs e)
        {
            // handle left button  up outside
            if (_scrolling)
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    //moving
                    MoveSwitchBTN(e);
                }
                else
                {
                    AfterScrolling();
                }
            }
        }

        void ControlMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            AfterScrolling();
        }

        void ButtonSwitchImage_LeftButtonDown(object sender, MouseEventArgs e)
        {
            _isSwitchButtonImageLeftButtonDown = true;
        }

        void ButtonSwitchImage_LeftButtonUp(object sender, MouseEventArgs e)
        {
            _isSwitchButtonImageLeftButtonDown = false;
        }

        void ButtonSwitchImage_MouseLeave(object sender, MouseEventArgs e)
        {
            _isSwitchButtonImageLeftButtonDown = false;
        }

        void ButtonSwitchImage_MouseMove(object sender, MouseEventArgs e)
        {
            // Drags when the button was pressed on the knob, or when a drag is already under way
            // and the button is still down. Any other move settles, which does nothing when no
            // drag is active.
            if (_isSwitchButtonImageLeftButtonDown == true || (_scrolling && e.LeftButton == MouseButtonState.Pressed))
            {
                _scrolling = true;
                MoveSwitchBTN(e);
            }
            else
            {
                AfterScrolling();
            }
        }

        /// <summary>
        /// Centres the knob on the pointer's X, clamped to the range 0 to Width minus the knob
        /// width. For example, with Width 160, knob 80 and X 150, moveLeft is 110, clamped to 80,
        /// and the ON image's right margin becomes 160 - 120 = 40.
        /// </summary>
        void MoveSwitchBTN(MouseEventArgs e)
        {
            Point newPos = e.GetPosition(this);
            // Left alignment makes the left margin measure the knob's position from the track's
            // left edge.
            ButtonSwitchImage.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            double moveLeft = newPos.X - ButtonSwitchImage.Width / 2;
            if (moveLeft < 0) moveLeft = 0;
            else if (moveLeft > this.Width - ButtonSwitchImage.Width) moveLeft = this.Width - ButtonSwitchImage.Width;
            ButtonSwitchImage.Margin = new Thickness(moveLeft, 0, 0, 0);
            SwitchONImage.Visibility = Visibility.Visible;
            SwitchONImage.Margin = new Thickness(0, 0, this.Width - (moveLeft + (ButtonSwitchImage.Width / 2)), 0);

        }

        /// <summary>
        /// Snaps at the middle of the travel: a left margin up to (Width - knob width) / 2 means
        /// ON, anything more means OFF. For example, with Width 160 and knob 80, a margin of 40
        /// gives ON and 41 gives OFF. _scrolling is cleared before the event is raised.
        /// </summary>
        public void AfterScrolling()
        {
            if (_scrolling)
            {
                bool bTPChanged = false;

                if (ButtonSwitchImage.Margin.Left <= (this.Width - ButtonSwitchImage.Width) / 2)
                {
                    if (TouchPadON == false)
                    {
                        bTPChanged = true;
                    }
                    TouchPadON = true;
                }
                else
                {
                    if (TouchPadON == true)
                    {
                        bTPChanged = true;
                    }
                    TouchPadON = false;
                }

                _scrolling = false;

                if (bTPChanged && TouchPadChangeEvent != null)
                {
                    TouchPadChangeEvent();
                }
            }
        }

        /// <summary>
        /// For ON, the knob is at the left and the ON image is hidden. For OFF, the knob is at the
        /// right and the ON image is shown. Margins left over from dragging are reset in both
        /// cases.
        /// </summary>
        public void UpdateImage()
        {
            // update ON image
            if (TouchPadON == true)
            {
                SwitchONImage.Margin = new Thickness(0);
                SwitchONImage.Visibility = Visibility.Hidden;

                // update the switch button
                ButtonSwitchImage.Margin = new Thickness(0);
                ButtonSwitchImage.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            }
            else
            {
                SwitchONImage.Visibility = Visibility.Visible;
                SwitchONImage.Margin = new Thickness(0);

                // update the switch button
                ButtonSwitchImage.Margin = new Thickness(this.Width - ButtonSwitchImage.Width, 0, 0, 0);
                ButtonSwitchImage.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            }
        }

        /// <summary>
        /// Tapping the ON image toggles the switch and always raises the change event, without
        /// settling a drag.
        /// </summary>
        private void SwitchONImage_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            TouchPadON = !TouchPadON;

            if (TouchPadChangeEvent != null)
            {
                TouchPadChangeEvent();
            }
        }

        /// <summary>
        /// Switches the control's IsEnabled state, and sets the opacity of all three images to the
        /// App's enabled or disabled value.
        /// </summary>
        public void EnableControl(bool enable)
        {
            if (enable)
            {
                this.IsEnabled = true;
                ButtonSwitchImage.Opacity = SwitchONImage.Opacity = SwitchOnShadowImage.Opacity = App.EnabledOpacity;
            }
            else
            {
                this.IsEnabled = false;
                ButtonSwitchImage.Opacity = SwitchONImage.Opacity = SwitchOnShadowImage.Opacity = App.DisabledOpacity;
            }
        }
    }
}
