/*
 * A sliding on/off switch whose knob can be dragged, or whose bar can be pressed to flip it;
 * StatusOn true means privacy mode. A drag starts when the knob is pressed, follows the pointer
 * while the button is held, and ends in AfterScrolling. AfterScrolling snaps the knob to the
 * nearer side and raises StatusChangeEvent only if the value flipped. The hosting panel forwards
 * its own moves and leaves through ParentOnMouseMove and ParentLostMouse, so a drag can continue
 * past this control's edge. Touch input is captured to one device at a time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace TaichiHome.Controls
{
    /// <summary>
    /// 上蓋模式切換控制項
    /// </summary>
    public partial class CloseLidStatusControl : UserControl
    {
        /// <summary>
        /// A new touch drops any earlier capture before capturing its own device, so only one
        /// device is ever tracked.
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
        /// A capture lost while a device is still tracked, that is, not through
        /// ReleaseCurrentDevice, is taken again.
        /// </summary>
        protected override void OnLostTouchCapture(TouchEventArgs e)
        {
            if (currentDevice != null)
                CaptureCurrentDevice(e);
        }

        /// <summary>
        /// The field is cleared before releasing, so the LostTouchCapture raised by the release
        /// sees null and does not recapture.
        /// </summary>
        private void ReleaseCurrentDevice()
        {
            if (currentDevice != null)
            {
                TouchDevice device = currentDevice;
                currentDevice = null;
                this.ReleaseTouchCapture(device);
            }
        }

        private void CaptureCurrentDevice(TouchEventArgs e)
        {
            // currentDevice is set only when the capture succeeds.
            var success = this.CaptureTouch(e.TouchDevice);
            if (success)
            {
                currentDevice = e.TouchDevice;
            }
        }

        TouchDevice currentDevice = null;

        public delegate void StatusChangeHandler();
        public event StatusChangeHandler StatusChangeEvent;

        /// <summary>
        /// Registered without metadata, so the default is false and there is no change callback;
        /// only assignments through StatusOn move the knob.
        /// </summary>
        public static DependencyProperty SeamlessStatusProperty = DependencyProperty.Register("StatusOn", typeof(bool), typeof(CloseLidStatusControl));

        /// <summary>
        /// 是否為隱私模式
        /// </summary>
        public bool StatusOn
        {
            get
            {
                return (bool)GetValue(SeamlessStatusProperty);
            }
            set
            {
                SetValue(SeamlessStatusProperty, value);

                //更新圖片
                UpdateImage();
            }
        }

        /// <summary>
        /// 上蓋模式切換控制項
        /// </summary>
        public CloseLidStatusControl()
        {
            InitializeComponent();

            ButtonSwitchImage.MouseMove += new MouseEventHandler(ButtonSwitchImage_MouseMove);
            ButtonSwitchImage.MouseLeftButtonDown += new MouseButtonEventHandler(ButtonSwitchImage_MouseLeftButtonDown);
            ButtonSwitchImage.MouseLeftButtonUp += new MouseButtonEventHandler(ControlMouseLeftButtonUp);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(ControlMouseLeftButtonUp);
            this.MouseLeave += new MouseEventHandler(CloseLidStatusControl_MouseLeave);
        }

        //開始滑動
        private bool _scrolling;
        /// <summary>
        /// Pressing the knob starts a drag and centres the knob under the pointer at once, so
        /// AfterScrolling sees the press position even if the pointer never moves.
        /// </summary>
        private void ButtonSwitchImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _scrolling = true;
            MoveSwitchBTN(e);
        }

        #region ----- MouseLeave -----
        private void CloseLidStatusControl_MouseLeave(object sender, MouseEventArgs e)
        {
            // A leave ends the drag only when the pointer is truly outside the control and the
            // button is up. Otherwise the drag goes on, carried by the parent's forwarded moves.
            Point point = e.GetPosition(this);
            //因為被硬體鼠標的移動而觸發的mousemove(假mousemove)，精度丟失導致該事件觸發，滑動已經中斷，不記錄前一個點
            if (point.X < 0 || point.Y < 0 || point.X > this.Width || point.Y > this.Height)
            {
                if (_scrolling && (e.LeftButton != MouseButtonState.Pressed))
                {
                    AfterScrolling();
                }
            }
        }
        #endregion

        /// <summary>
        /// Handles releases on both the knob and the control; AfterScrolling ignores them unless a
        /// drag is in progress.
        /// </summary>
        private void ControlMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            AfterScrolling();
        }

        private void ButtonSwitchImage_MouseMove(object sender, MouseEventArgs e)
        {
            // A move over the knob with the button up ends any drag still left open.
            if ((e.LeftButton == MouseButtonState.Pressed) && _scrolling )
            {
                MoveSwitchBTN(e);
            }
            else
            {
                AfterScrolling();
            }
        }

        /// <summary>
        /// Left-aligns the knob and offsets it so its centre follows the pointer, clamped to the
        /// track. With width 100 and a knob of 40, pointer X 70 gives 50, X 10 gives 0, and X 95
        /// gives 75, which is clamped to 60.
        /// </summary>
        private void MoveSwitchBTN(MouseEventArgs e)
        {
            Point point = e.GetPosition(this);

            ButtonSwitchImage.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            double step = point.X - ButtonSwitchImage.Width / 2;
            if (step < 0)
            {
                step = 0;
            }
            else if (step > this.Width - ButtonSwitchImage.Width)
            {
                step = this.Width - ButtonSwitchImage.Width;
            }
            ButtonSwitchImage.Margin = new Thickness(step, 0, 0, 0);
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

        /// <summary>
        /// The snap threshold is half the travel, (100 - 40) / 2 = 30, so a knob left edge at 30 or
        /// less means off and 45 means on. sChanged is true only when the value differs from
        /// before, so dropping the knob on its current side raises nothing. Setting StatusOn also
        /// moves the knob flush to the matching edge.
        /// </summary>
        public void AfterScrolling()
        {
            if (_scrolling)
            {
                bool sChanged = false;

                if (ButtonSwitchImage.Margin.Left <= (this.Width - ButtonSwitchImage.Width) / 2)
                {
                    sChanged = StatusOn;
                    StatusOn = false;
                }
                else
                {
                    sChanged = !StatusOn;
                    StatusOn = true;
                }

                // Cleared before the event is raised, so a later release or leave does nothing.
                _scrolling = false;

                if (sChanged && StatusChangeEvent != null)
                    StatusChangeEvent();
            }
        }

        /// <summary>
        /// Places the knob flush right for on and flush left for off, dropping any drag offset.
        /// </summary>
        public void UpdateImage()
        {
            if (StatusOn)
            {
                ButtonSwitchImage.Margin = new Thickness(0, 0, 0, 0);
                ButtonSwitchImage.HorizontalAlignment = HorizontalAlignment.Right;
            }
            else
            {
                ButtonSwitchImage.Margin = new Thickness(0, 0, 0, 0);
                ButtonSwitchImage.HorizontalAlignment = HorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// Swaps in the knob and bar images for the disabled look; SetImageEnable puts back the
        /// images set in the markup.
        /// </summary>
        public void SetImageDisable()
        {
            BitmapImage bitImg = new BitmapImage();
            bitImg.BeginInit();
            bitImg.UriSource = new Uri("pack://application:,,,/Images/osd_bg.png");
            bitImg.EndInit();
            ButtonSwitchImage.Source = bitImg;

            bitImg = new BitmapImage();
            bitImg.BeginInit();
            bitImg.UriSource = new Uri("pack://application:,,,/Images/briveria_switch_bar_on.png");
            bitImg.EndInit();
            BackgroundImage.Source = bitImg;
        }

        public void SetImageEnable()
        {
            BitmapImage bitImg = new BitmapImage();
            bitImg.BeginInit();
            bitImg.UriSource = new Uri("pack://application:,,,/Images/briveria_switch_btn.png");
            bitImg.EndInit();
            ButtonSwitchImage.Source = bitImg;

            bitImg = new BitmapImage();
            bitImg.BeginInit();
            bitImg.UriSource = new Uri("pack://application:,,,/Images/briveria_switch_bar_off.png");
            bitImg.EndInit();
            BackgroundImage.Source = bitImg;
        }

        /// <summary>
        /// A press on the bar flips the state outright and always raises StatusChangeEvent.
        /// Clearing _scrolling keeps the following button-up from snapping the knob by a stale
        /// position.
        /// </summary>
        private void Image_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            StatusOn = !StatusOn;
            _scrolling = false;
            if (StatusChangeEvent != null)
                StatusChangeEvent();
        }
    }
}
