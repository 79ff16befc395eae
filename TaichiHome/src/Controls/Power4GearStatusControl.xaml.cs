/*
 * A two-state slider switch that the user can tap, or drag by its thumb, to set Power4GearON.
 * Dragging sets _scrolling and moves the thumb and the filled "on" image with the pointer.
 * Releasing the button, leaving the control, or a parent-forwarded move without the button pressed
 * calls AfterScrolling. It snaps the switch to whichever half holds the thumb and raises
 * Power4GearChangeEvent only if the value changed. Setting the property through its wrapper
 * redraws the switch via UpdateImage, and touch input is captured to one device at a time.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for Power4GearStatusControl.xaml
    /// </summary>
    public partial class Power4GearStatusControl : UserControl
    {
        /// <summary>
        /// The touch device this control holds capture for; it is null when none is held.
        /// </summary>
        TouchDevice currentDevice;
        protected override void OnPreviewTouchDown(TouchEventArgs e)
        {
            // Dropping any earlier capture first keeps a single device captured when a second
            // finger touches down.
            ReleaseCurrentDevice();
            CaptureCurrentDevice(e);
        }

        protected override void OnPreviewTouchUp(TouchEventArgs e)
        {
            ReleaseCurrentDevice();
        }

        protected override void OnLostTouchCapture(TouchEventArgs e)
        {
            // Recaptures only while a device is still tracked, so a capture stolen by something
            // else is taken back.
            if (currentDevice != null)
            {
                CaptureCurrentDevice(e);
            }
        }

        void ReleaseCurrentDevice()
        {
            if (currentDevice != null)
            {
                TouchDevice currentDeviceLocal = currentDevice;
                // The field is cleared before the release so that the LostTouchCapture handler
                // sees null and does not capture the device again.
                currentDevice = null;
                ReleaseTouchCapture(currentDeviceLocal);
            }

        }

        void CaptureCurrentDevice(TouchEventArgs e)
        {
            bool captureSuccess = CaptureTouch(e.TouchDevice);

            if (captureSuccess)
            {
                currentDevice = e.TouchDevice;
            }

        }

        /// <summary>
        /// Registered without metadata, so the default value is false. Values set through SetValue
        /// or a binding skip the wrapper below and do not call UpdateImage.
        /// </summary>
        public static DependencyProperty Power4GearStatusProperty = DependencyProperty.Register("Power4GearON", typeof(bool), typeof(Power4GearStatusControl));

        public delegate void Power4GearChangeHandler();
        public event Power4GearChangeHandler Power4GearChangeEvent;

        public bool Power4GearON
        {
            get { return (bool)GetValue(Power4GearStatusProperty); }
            set
            {
                SetValue(Power4GearStatusProperty, value);
                UpdateImage();
            }
        }

        /// <summary>
        /// True while a drag may be in progress. It starts true, so the first AfterScrolling call
        /// after construction snaps the switch and stores a value even without a drag.
        /// </summary>
        public bool _scrolling = true;
        public Power4GearStatusControl()
        {
            InitializeComponent();

            ButtonSwitchImage.MouseMove += new MouseEventHandler(ButtonSwitchImage_MouseMove);

            ButtonSwitchImage.MouseLeftButtonUp += new MouseButtonEventHandler(ControlMouseLeftButtonUp);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(ControlMouseLeftButtonUp);

            this.MouseLeave += new MouseEventHandler(Power4GearStatusControl_MouseLeave);
        }

        void Power4GearStatusControl_MouseLeave(object sender, MouseEventArgs e)
        {
            Point p = e.GetPosition(this);

            // MouseLeave alone is not trusted; only a position outside the Width by Height box
            // counts as leaving.
            if (p.X < 0 || p.Y < 0 || p.X > this.Width || p.Y > this.Height)
            {
                if (_scrolling && e.LeftButton != MouseButtonState.Pressed)
                    AfterScrolling();
            }
        }

        public void ParentLostMouse()
        {
            AfterScrolling();
        }

        /// <summary>
        /// Lets a parent keep driving the drag after the pointer has left this control.
        /// </summary>
        public void ParentOnMouseMove(MouseEventArgs e)
        {
            if (_scrolling)
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    MoveSwitchBTN(e);
                }
                else
                    AfterScrolling();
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
                AfterScrolling();
        }

        private void MoveSwitchBTN(MouseEventArgs e)
        {
            Point pt = e.GetPosition(this);

            ButtonSwitchImage.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            // Centres the thumb under the pointer and clamps it to the track. With Width 100 and a
            // 40-wide thumb, a pointer at x 90 gives 70, which is clamped to 60.
            double offsetX = pt.X - ButtonSwitchImage.Width / 2;
            if (offsetX < 0)
                offsetX = 0;
            else if (offsetX > (this.Width - ButtonSwitchImage.Width))
                offsetX = this.Width - ButtonSwitchImage.Width;

            ButtonSwitchImage.Margin = new Thickness(offsetX, 0, 0, 0);


            SwitchONImage.Visibility = System.Windows.Visibility.Visible;

            // The right margin ends the filled image at the thumb centre; with offset 60 it is 100
            // - (60 + 20) = 20.
            SwitchONImage.Margin = new Thickness(0, 0, this.Width - (offsetX + ButtonSwitchImage.Width / 2), 0);

            if (pt.X <= this.Width / 2)
                SwitchONITypemage.Visibility = System.Windows.Visibility.Hidden;
            else
                SwitchONITypemage.Visibility = System.Windows.Visibility.Visible;
        }

        public void AfterScrolling()
        {
            if (_scrolling)
            {
                var value2Control = false;
                // The thumb snaps off when it sits at or left of the middle of its travel. With
                // Width 100 and thumb 40, a left margin up to 30 means off.
                if (ButtonSwitchImage.Margin.Left <= (this.Width - ButtonSwitchImage.Width) / 2)
                {
                    if (Power4GearON != false)
                        value2Control = true;

                    Power4GearON = false;
                }
                else
                {
                    if (Power4GearON != true)
                        value2Control = true;

                    Power4GearON = true;
                }

                // Clearing the flag turns repeated calls from mouse-up, leave and move events into
                // no-ops until the next drag.
                _scrolling = false;
                if(value2Control == true && Power4GearChangeEvent != null)
                    Power4GearChangeEvent();
            }
        }

        public void UpdateImage()
        {
            if (Power4GearON)
            {
                SwitchONImage.Margin = new Thickness(0);
                SwitchONImage.Visibility = System.Windows.Visibility.Visible;

                SwitchONITypemage.Visibility = System.Windows.Visibility.Visible;

                // Puts the thumb flush against the right edge of the track.
                ButtonSwitchImage.Margin = new Thickness(this.Width - ButtonSwitchImage.Width, 0, 0, 0);
                ButtonSwitchImage.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            }
            else
            {
                SwitchONImage.Visibility = System.Windows.Visibility.Hidden;
                SwitchONITypemage.Visibility = System.Windows.Visibility.Hidden;

                ButtonSwitchImage.Margin = new Thickness(0);
                ButtonSwitchImage.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            }
        }

        private void SwitchONImage_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            // A click toggles the value and raises the event every time, unlike AfterScrolling,
            // which raises it only on a change.
            Power4GearON = !Power4GearON;

            if (Power4GearChangeEvent != null)
                Power4GearChangeEvent();
        }
    }
}
