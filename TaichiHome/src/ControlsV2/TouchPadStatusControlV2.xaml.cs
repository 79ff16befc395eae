/*
 * Implements a horizontal slide switch whose thumb image can be dragged or set from code, and
 * whose value is the TouchPadON dependency property. The shared _scrolling flag marks a drag in
 * progress. A drag is started by pressing on the thumb, or by the host setting _scrolling. Moves
 * come either from the thumb's own MouseMove or from the host through ParentOnMouseMove. Releasing
 * the button, leaving the control or calling ParentLostMouse ends the drag in AfterScrolling,
 * which snaps the value by the thumb's position and raises TouchPadChangeEvent only when the value
 * changed. Touch input is captured by one device at a time.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace TaichiHome.ControlsV2
{
    /// <summary>
    /// Interaction logic for TouchPadStatusControlV2.xaml
    /// </summary>
    public partial class TouchPadStatusControlV2 : UserControl
    {

        /// <summary>
        /// Raised after the user changes the value, either by finishing a drag that flips it or by
        /// clicking SwitchONImage.
        /// </summary>
        public delegate void TouchPadChangeHandler();
        public event TouchPadChangeHandler TouchPadChangeEvent;

        public static DependencyProperty TouchPadStatusProperty =
                DependencyProperty.Register("TouchPadON",typeof(bool),typeof(TouchPadStatusControlV2));

        /// <summary>
        /// UpdateImage runs only when the value goes through this CLR setter, so the images are
        /// redrawn even when the same value is assigned again; calling SetValue on the property
        /// directly does not redraw them.
        /// </summary>
        public bool TouchPadON
        {
            get { return (bool)this.GetValue(TouchPadStatusProperty); }
            set { this.SetValue(TouchPadStatusProperty, value); UpdateImage(); }
        }
        /// <summary>
        /// True while a drag is in progress; it is public so the host can arm a drag before the
        /// pointer reaches the thumb.
        /// </summary>
        public bool _scrolling;
        /// <summary>
        /// Set only between a left press and a release or leave on the thumb image itself.
        /// </summary>
        private bool _isSwitchButtonImageLeftButtonDown = false;

        #region for touch support
        /// <summary>
        /// The one touch device currently captured; it is null when none is held.
        /// </summary>
        private TouchDevice currentDevice;


        protected override void OnPreviewTouchDown(TouchEventArgs e)
        {
            // Any earlier capture is dropped first so that only the newest finger is tracked.
            ReleaseCurrentDevice();
            CaptureCurrentDevice(e);
        }

        protected override void OnPreviewTouchUp(TouchEventArgs e)
        {
            ReleaseCurrentDevice();
        }

        /// <summary>
        /// If capture is lost while a device is still recorded, the control tries to capture it
        /// again; ReleaseCurrentDevice nulls the field before releasing, so its own releases skip
        /// this.
        /// </summary>
        protected override void OnLostTouchCapture(TouchEventArgs e)
        {
            if (currentDevice != null)
            {
                CaptureCurrentDevice(e);
            }
        }

        /// <summary>
        /// The field is cleared before ReleaseTouchCapture so that the resulting lost-capture event
        /// does not recapture the device.
        /// </summary>
        private void ReleaseCurrentDevice()
        {
            if (currentDevice != null)
            {
                TouchDevice device = currentDevice;
                currentDevice = null;
                ReleaseTouchCapture(device);
            }
        }

        private void CaptureCurrentDevice(System.Windows.Input.TouchEventArgs e)
        {
            bool captured = CaptureTouch(e.TouchDevice);
            if (captured)
            {
                currentDevice = e.TouchDevice;
            }
        }

        #endregion for touch support

        public TouchPadStatusControlV2()
        {
            this.InitializeComponent();
            ButtonSwitchImage.MouseLeave += new MouseEventHandler(ButtonSwitchImage_MouseLeave);
            ButtonSwitchImage.MouseLeftButtonUp += new MouseButtonEventHandler(ButtonSwitchImage_LeftButtonUp);
            ButtonSwitchImage.MouseLeftButtonDown += new MouseButtonEventHandler(ButtonSwitchImage_LeftButtonDown);
            ButtonSwitchImage.MouseMove += new MouseEventHandler(ButtonSwitchImage_MouseMove);
            ButtonSwitchImage.MouseLeftButtonUp += new MouseButtonEventHandler(ControlMouseLeftButtonUp);
            // Both the thumb and the whole control end a drag on button release, so releasing
            // anywhere inside finishes the drag.
            this.MouseLeftButtonUp += new MouseButtonEventHandler(ControlMouseLeftButtonUp);
            this.MouseLeave += new MouseEventHandler(TouchPadStatusControl_MouseLeave);
        }

        private void TouchPadStatusControl_MouseLeave(object sender, MouseEventArgs e)
        {
            Point pos = e.GetPosition(this);
            // The drag is only ended when the pointer is really outside the Width by Height
            // rectangle and the button is up; a held button keeps the drag alive so the host can
            // keep feeding moves.
            if (pos.X < 0 || pos.Y < 0 || pos.X > this.Width || pos.Y > this.Height)
            {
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
                    AfterScrolling();
                }
            }
        }

        private void ControlMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            AfterScrolling();
        }

        private void ButtonSwitchImage_LeftButtonDown(object sender, MouseEventArgs e)
        {
            _isSwitchButtonImageLeftButtonDown = true;
        }

        private void ButtonSwitchImage_LeftButtonUp(object sender, MouseEventArgs e)
        {
            _isSwitchButtonImageLeftButtonDown = false;
        }

        private void ButtonSwitchImage_MouseLeave(object sender, MouseEventArgs e)
        {
            _isSwitchButtonImageLeftButtonDown = false;
        }

        private void ButtonSwitchImage_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag continues if the press began on the thumb or a drag is already under way with
            // the button held; moving over the thumb with no press ends any pending drag.
            if (_isSwitchButtonImageLeftButtonDown || (_scrolling && e.LeftButton == MouseButtonState.Pressed))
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
        /// Centres the thumb on the pointer, clamped to the track. Example with Width 100, thumb 40
        /// and pointer X 90: margin is 70, clamped to 60. The on-image then gets right margin 100 -
        /// (60 + 20) = 20, so it fills up to the thumb centre.
        /// </summary>
        private void MoveSwitchBTN(MouseEventArgs e)
        {
            Point pos = e.GetPosition(this);
            ButtonSwitchImage.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            double marginLeft = pos.X - ButtonSwitchImage.Width / 2;
            if (marginLeft < 0)
            {
                marginLeft = 0;
            }
            else if (marginLeft > this.Width - ButtonSwitchImage.Width)
            {
                marginLeft = this.Width - ButtonSwitchImage.Width;
            }
            ButtonSwitchImage.Margin = new Thickness(marginLeft, 0, 0, 0);
            SwitchONImage.Visibility = System.Windows.Visibility.Visible;
            SwitchONImage.Margin = new Thickness(0, 0, this.Width - (marginLeft + ButtonSwitchImage.Width / 2), 0);
        }

        /// <summary>
        /// The thumb snaps by which half of the track it sits in. With Width 100 and thumb 40 the
        /// threshold is 30: a margin of 10 gives on, and a margin of 60 gives off. Setting
        /// TouchPadON redraws the thumb at its end position.
        /// </summary>
        public void AfterScrolling()
        {
            if (_scrolling)
            {
                bool isChange = false;
                if (ButtonSwitchImage.Margin.Left <= (this.Width - ButtonSwitchImage.Width) / 2)
                {
                    if (!TouchPadON)
                    {
                        isChange = true;
                    }
                    TouchPadON = true;
                }
                else
                {
                    if (TouchPadON)
                    {
                        isChange = true;
                    }
                    TouchPadON = false;
                }
                _scrolling = false;
                if (isChange && TouchPadChangeEvent != null)
                {
                    TouchPadChangeEvent();
                }
            }
        }

        public void UpdateImage()
        {
            if (TouchPadON)
            {
                SwitchONImage.Margin = new Thickness(0, 0, 0, 0);
                SwitchONImage.Visibility = System.Windows.Visibility.Hidden;
                ButtonSwitchImage.Margin = new Thickness(0, 0, 0, 0);
                ButtonSwitchImage.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            }
            else
            {
                SwitchONImage.Visibility = System.Windows.Visibility.Visible;
                SwitchONImage.Margin = new Thickness(0, 0, 0, 0);
                ButtonSwitchImage.Margin = new Thickness(this.Width - ButtonSwitchImage.Width, 0, 0, 0);
                ButtonSwitchImage.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            }
        }

        /// <summary>
        /// Unlike AfterScrolling, this click always flips the value and always raises the event.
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
        /// Besides setting IsEnabled, this dims or restores the thumb, on-image and shadow images
        /// using the app-wide opacity values.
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
