/*
 * Draws the switch knob, lets the user drag it with the mouse or hold it by touch, and settles On
 * or Off from where it is let go. Two pieces of state tie this together: _scrolling, set while a
 * drag is under way (the parent can set it too), and the PowerModeSwitchOn dependency property,
 * whose setter redraws through UpdateImage. Drags end in AfterScrolling, which is reached from
 * mouse-up, leave and the parent's forwarding; it raises PowerModeSwitchChangeEvent only if the
 * value changed. EnableControl moves its work to the Dispatcher so a worker thread can call it.
 */
namespace TaichiHome.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// PowerModeSwitchStatusControl.xaml 的互動邏輯
    /// </summary>
    public partial class PowerModeSwitchStatusControl : UserControl
    {
        /// <summary>
        /// Any earlier touch device is released before the new one is captured, so at most one
        /// device is held.
        /// </summary>
        protected override void OnPreviewTouchDown(TouchEventArgs e)
        {
            ReleaseCurrentDevice();
            CaptureCurrentDevice(e);
        }

        protected override void OnPreviewTouchUp(TouchEventArgs e)
        {
            ReleaseCurrentDevice();
        }

        /// <summary>
        /// If capture is lost while a device is still tracked (it was not released by touch-up),
        /// capture is taken again.
        /// </summary>
        protected override void OnLostTouchCapture(TouchEventArgs e)
        {
            if (this.currentDevice != null)
            {
                this.CaptureCurrentDevice(e);
            }
        }

        /// <summary>
        /// The field is cleared before releasing, so OnLostTouchCapture, which the release can
        /// trigger, sees null and does not capture again.
        /// </summary>
        private void ReleaseCurrentDevice()
        {
            if (this.currentDevice != null)
            {
                var tmp = this.currentDevice;
                this.currentDevice = null;
                this.ReleaseTouchCapture(tmp);
            }
        }

        private void CaptureCurrentDevice(TouchEventArgs e)
        {
            // currentDevice is set only when capture succeeds, so the release methods never act on
            // a device that was never captured.
            bool success = this.CaptureTouch(e.TouchDevice);
            if (success)
            {
                this.currentDevice = e.TouchDevice;
            }
        }

        private TouchDevice currentDevice;
        /// <summary>
        /// Public so that the parent can start a drag from its own panel.
        /// </summary>
        public bool _scrolling;

        public event PowerModeSwitchChangeHandler PowerModeSwitchChangeEvent;

        public delegate void PowerModeSwitchChangeHandler();

        public PowerModeSwitchStatusControl()
        {
            this.InitializeComponent();
            this.SwitchButton.MouseMove += this.ButtonSwitchImage_MouseMove;
            this.SwitchButton.MouseLeftButtonUp += this.ControlMouseLeftButtonUp;
            this.MouseLeftButtonUp += this.ControlMouseLeftButtonUp;
            this.MouseLeave += this.PowerModeSwitchStatusControl_MouseLeave;
        }

        /// <summary>
        /// The default value is false. Setting it through SetValue, such as by a binding, skips the
        /// CLR setter, so UpdateImage does not run.
        /// </summary>
        public static DependencyProperty PowerModeSwitchStatusProperty = DependencyProperty.Register(
            "PowerModeSwitchOn", typeof(bool), typeof(PowerModeSwitchStatusControl));

        public bool PowerModeSwitchOn
        {
            get { return (bool)this.GetValue(PowerModeSwitchStatusProperty); }
            set
            {
                this.SetValue(PowerModeSwitchStatusProperty, value);
                this.UpdateImage();
            }
        }

        private void PowerModeSwitchStatusControl_MouseLeave(object sender, MouseEventArgs e)
        {
            // Counts as leaving only when the pointer is really outside Width×Height. A drag with
            // the button still held is not ended, so the parent's forwarding can continue it.
            Point pos = e.GetPosition(this);
            if (pos.X < 0 || pos.Y < 0 || pos.X > this.Width || pos.Y > this.Height)
            {
                if (this._scrolling && e.LeftButton != MouseButtonState.Pressed)
                {
                    this.AfterScrolling();
                }
            }
        }

        public void ParentLostMouse()
        {
            this.AfterScrolling();
        }

        public void ParentOnMouseMove(MouseEventArgs e)
        {
            if (this._scrolling)
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    this.MoveSwitchBTN(e);
                }
                else
                {
                    this.AfterScrolling();
                }
            }
        }

        private void ControlMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.AfterScrolling();
        }

        private void ButtonSwitchImage_MouseMove(object sender, MouseEventArgs e)
        {
            // Moving over the knob with the left button held starts or continues a drag; moving
            // without it ends any drag.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this._scrolling = true;
                this.MoveSwitchBTN(e);
            }
            else
            {
                this.AfterScrolling();
            }
        }

        /// <summary>
        /// The knob's left edge follows the pointer, kept within [0, Width − knob width]. With
        /// Width 100 and a knob 40 wide, a pointer at 90 gives 70, which is clamped to 60. The
        /// colour underlay's right margin then is 100 − (60 + 20) = 20, so the colour reaches the
        /// knob's centre.
        /// </summary>
        private void MoveSwitchBTN(MouseEventArgs e)
        {
            var location = e.GetPosition(this);
            this.SwitchButton.HorizontalAlignment = HorizontalAlignment.Left;
            double x = location.X - this.SwitchButton.Width / 2;
            if (x < 0)
            {
                x = 0;
            }
            else if (x > this.Width - this.SwitchButton.Width)
            {
                x = this.Width - this.SwitchButton.Width;
            }

            this.SwitchButton.Margin = new Thickness(x, 0, 0, 0);

            this.SwitchOnUnderColor.Visibility = Visibility.Visible;
            this.SwitchOnUnderColor.Margin = new Thickness(0, 0, this.Width - (x + this.SwitchButton.Width / 2), 0);
        }

        /// <summary>
        /// The knob snaps by position: a left margin at or below half the travel means Off. With
        /// Width 100 and a knob 40 wide, a margin of 30 or less is Off and 31 is On. _scrolling is
        /// cleared before the event is raised, so calls made during or after the handler do
        /// nothing.
        /// </summary>
        public void AfterScrolling()
        {
            if (this._scrolling)
            {
                bool PowerModeSwitchOnChanged = false;
                if (this.SwitchButton.Margin.Left <= (this.Width - this.SwitchButton.Width) / 2)
                {
                    if (this.PowerModeSwitchOn)
                    {
                        PowerModeSwitchOnChanged = true;
                    }

                    this.PowerModeSwitchOn = false;
                }
                else
                {
                    if (!this.PowerModeSwitchOn)
                    {
                        PowerModeSwitchOnChanged = true;
                    }

                    this.PowerModeSwitchOn = true;
                }

                this._scrolling = false;
                if (PowerModeSwitchOnChanged && this.PowerModeSwitchChangeEvent != null)
                {
                    this.PowerModeSwitchChangeEvent();
                }
            }
        }

        /// <summary>
        /// On puts the knob at the right edge with the full underlay and icon; Off hides both and
        /// puts the knob at the left.
        /// </summary>
        public void UpdateImage()
        {
            if (this.PowerModeSwitchOn)
            {
                this.SwitchOnUnderColor.Margin = new Thickness(0.0);
                this.SwitchOnUnderColor.Visibility = Visibility.Visible;
                this.SwitchOnIcon.Visibility = Visibility.Visible;

                this.SwitchButton.Margin = new Thickness(this.Width - this.SwitchButton.Width, 0, 0, 0);
                this.SwitchButton.HorizontalAlignment = HorizontalAlignment.Right;
            }
            else
            {
                this.SwitchOnUnderColor.Visibility = Visibility.Hidden;
                this.SwitchOnIcon.Visibility = Visibility.Hidden;

                this.SwitchButton.Margin = new Thickness(0);
                this.SwitchButton.HorizontalAlignment = HorizontalAlignment.Left;
            }
        }

        private void FHSwitch_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Unlike AfterScrolling, this flips the value and raises the event every time.
            this.PowerModeSwitchOn = !this.PowerModeSwitchOn;
            if (this.PowerModeSwitchChangeEvent != null)
            {
                this.PowerModeSwitchChangeEvent();
            }
        }

        /// <summary>
        /// Invoke runs the change on the UI thread and waits for it, so the cooldown thread can
        /// call this. Exceptions are swallowed.
        /// </summary>
        public void EnableControl(bool enable, double newOpacity)
        {
            var action = new System.Action(() =>
                {
                    this.IsEnabled = enable;
                    this.SwitchButton.Opacity = this.SwitchOnIcon.Opacity = this.SwitchOnUnderColor.Opacity = newOpacity;
                });

            try
            {
                Dispatcher.Invoke(action, null);
            }
            catch
            {
            }
        }
    }
}
