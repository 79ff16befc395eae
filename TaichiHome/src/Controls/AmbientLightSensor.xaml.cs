/*
 * Drives the ambient light sensor switch tile and keeps it in step with the hardware. When the
 * user flips the child switch, the tile dims and disables it, posts the new state to the HCONTROL
 * window as a registered message, and starts a three-second timer. The switch is re-enabled when
 * the root window reports a sensor change or when the timer fires, whichever comes first. Each
 * time the root window becomes visible, the switch is reloaded from the ACPI status bit.
 * Resolution changes rescale the text and the layout.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Threading;
using ATKMethods;

namespace TaichiHome.Controls
{
    public partial class AmbientLightSensor : UserControl
    {
        /// <summary>
        /// Fallback that re-enables the switch if no change report arrives within three seconds.
        /// </summary>
        DispatcherTimer DelayCheckAmbientEnabled;

        public bool TimerPausing = false;
        /// <summary>
        /// RegisterWindowMessage returns the same ID for the same string in every process, so the
        /// receiving window can recognise the message.
        /// </summary>
        private int ATKMSG = Win32Api.RegisterWindowMessage("ACPI Simulation through ATKHotkey from Application");
        public AmbientLightSensor()
            : base()
        {
            InitializeComponent();
            AmbientLightSensorStatusCTRL.AmbientLightSensorChangeEvent += new AmbientLightSensorStatusControl.AmbientLightSensorChangeHandler(AmbientLightSensorStatusCTRL_AmbientLightSensorChangeEvent);
            switchTransparentBTN.Click += new System.Windows.RoutedEventHandler(switchTransparentBTN_Click);
            MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(AmbientLightSensor_MouseLeftButtonUp);
            // These subscriptions need StaticTools.RootWindow to exist already when the tile is
            // constructed.
            StaticTools.RootWindow.AmbientLightSensorChangeEvent += new MainWindow.AmbientLightSensorChangeHandler(RootWindow_AmbientLightSensorChangeEvent);
            UpdateScale();
            StaticTools.RootWindow.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);


            DelayCheckAmbientEnabled = new DispatcherTimer();
            DelayCheckAmbientEnabled.Interval = new TimeSpan(0, 0, 0, 3);
            // Created stopped; only a change made by the user starts it.
            DelayCheckAmbientEnabled.Stop();
            DelayCheckAmbientEnabled.Tick += DelayCheckAmbientEnabled_Tick;
        }

        /// <summary>
        /// The timer is not stopped here, so it keeps ticking every three seconds; later ticks do
        /// nothing while the switch stays enabled.
        /// </summary>
        void DelayCheckAmbientEnabled_Tick(object sender, EventArgs e)
        {
            if (!AmbientLightSensorStatusCTRL.IsEnabled)
            {
                AmbientLightSensorStatusCTRL.IsEnabled = true;
                AmbientLightSensorStatusCTRL.Opacity = App.EnabledOpacity;
            }
        }

        void RootWindow_AmbientLightSensorChangeEvent(bool LightSensorOn)
        {
            // Reports that arrive while the window is hidden are ignored; the state is reloaded
            // from the hardware when the window becomes visible again.
            if (StaticTools.RootWindow.IsVisible)
            {
                if (AmbientLightSensorStatusCTRL.AmbientLightSensorOn != LightSensorOn)
                {
                    AmbientLightSensorStatusCTRL.AmbientLightSensorOn = LightSensorOn;
                }
                AmbientLightSensorStatusCTRL.IsEnabled = true;
                AmbientLightSensorStatusCTRL.Opacity = App.EnabledOpacity;
                // A report counts as confirmation, so the fallback timer is no longer needed.
                DelayCheckAmbientEnabled.Stop();
            }
        }

        void DelayChangeAmbientStatus_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 解析度改变事件
        /// </summary>
        void RootWindow_ResolutionChangeEvent()
        {
            UpdateScale();
        }

        ~AmbientLightSensor()
        {
        }
        private void UpdateScale()
        {
            // Sizes scale with the width factor: at a PercentWidth of 0.5 the font size is 26 ×
            // 0.5 = 13.
            ONTB.FontSize = 26 * StaticTools.PercentWidth;
            OFFTB.FontSize = 26 * StaticTools.PercentWidth;
            ItemTitle.Margin = new System.Windows.Thickness((42.85 * StaticTools.PercentWidth), 0, 0, (42.85 * StaticTools.PercentHeight));
            AmbientLightSensorStatusCTRL.UpdateImage();
        }

        void AmbientLightSensor_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            AmbientLightSensorStatusCTRL.ParentLostMouse();
        }
        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            AmbientLightSensorStatusCTRL.ParentOnMouseMove(e);
        }
        protected override void OnMouseLeave(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            AmbientLightSensorStatusCTRL.ParentLostMouse();
        }
        /// <summary>
        /// Disabling the switch first stops the user from flipping it again until the change is
        /// confirmed or three seconds pass.
        /// </summary>
        void AmbientLightSensorStatusCTRL_AmbientLightSensorChangeEvent()
        {
            AmbientLightSensorStatusCTRL.IsEnabled = false;
            AmbientLightSensorStatusCTRL.Opacity = App.DisabledOpacity;

            UpdateCameraStatus();

            DelayCheckAmbientEnabled.Start();
        }

        void switchTransparentBTN_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            AmbientLightSensorStatusCTRL.AmbientLightSensorOn = !AmbientLightSensorStatusCTRL.AmbientLightSensorOn;
            AmbientLightSensorStatusCTRL_AmbientLightSensorChangeEvent();
        }

        void RootWindow_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible)
            {
                // AmbientIsEnable returns true when bit 0 is clear, so negating it shows the
                // switch on exactly when bit 0 is set: a status of 1 shows on, and 0 shows off.
                AmbientLightSensorStatusCTRL.AmbientLightSensorOn = !AmbientIsEnable();
            }
        }

        private void UpdateCameraStatus()
        {
            try
            {
                bool IsCameraAutoAvailable = AmbientIsEnable();
                IntPtr mHwnd = Win32Api.FindWindow("HCONTROL", "HCONTROL");
                if (mHwnd != IntPtr.Zero)
                {
                    if (AmbientLightSensorStatusCTRL.AmbientLightSensorOn)
                    {
                        // wParam 122 with lParam 1 for on and 0 for off. If no HCONTROL window
                        // exists, nothing is sent and the timer still re-enables the switch.
                        Win32Api.PostMessage(mHwnd, (uint)ATKMSG, 122, 1);
                    }
                    else
                    {
                        Win32Api.PostMessage(mHwnd, (uint)ATKMSG, 122, 0);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns false when the device cannot be opened, the call fails or an exception occurs;
        /// the visibility handler turns that into the switch showing on.
        /// </summary>
        private bool AmbientIsEnable()
        {
            bool bret = false;
            try
            {
                ATKAPI.ATKLib atk = new ATKAPI.ATKLib();
                if (atk.InitializeATKACPIdevice())
                {
                    uint status = 0;
                    bool bres = atk.One_WMIMethod_INT(ATKAPI.ATKLib.STSD, 0x00050001, ref status);
                    if (bres)
                    {
                        bret = !Convert.ToBoolean(status & 1); //Bit0: Ambient sensor is auto working
                    }
                    atk.UninitializeATKACPIDevice();
                }
            }
            catch (Exception)
            {
            }

            return bret;
        }

        private void Grid_MouseDown_1(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The switch is disabled while a change is pending, so a press at that time sets
            // _scrolling to false.
            AmbientLightSensorStatusCTRL._scrolling = AmbientLightSensorStatusCTRL.IsEnabled;
        }
    }
}
