/*
 * Wraps the slide switch that picks the front or rear camera sensor and keeps its label and
 * enabled state in step with the sensor. A change, from the status control or the transparent
 * button, disables the switch and starts one DispatcherTimer whose Tag names the phase. After 100
 * ms the "Change" tick asks AITCameraApi for the new sensor and then waits up to 5 s in
 * "WaitEvent". A camera change from the root window can shorten that wait. Either wait ends by
 * updating the label and re-enabling the switch. Mouse moves, releases and leaving this control
 * are forwarded, so a drag can go on past the switch's own bounds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for CameraRotation.xaml
    /// </summary>
    public partial class CameraRotation : UserControl
    {
        /// <summary>
        /// One timer serves every phase; its Tag tells the tick handler which phase elapsed, and
        /// each Start replaces any pending tick.
        /// </summary>
        DispatcherTimer DelayChangeCameraStatus;

        public CameraRotation()
        {
            InitializeComponent();

            CameraRotationStatusCTRL.CameraRotationChangeEvent += new CameraRotationStatusControl.CameraRotationChangeHandler(CameraRotationStatusCTRL_CameraRotationChangeEvent);
            switchTransparentBTN.Click += new RoutedEventHandler(switchTransparentBTN_Click);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(CameraRotation_MouseLeftButtonUp);
            StaticTools.RootWindow.CameraChangeEvent += new MainWindow.CameraChangeHandler(RootWindow_CameraChangeEvent);

            UpdateScale();

            DelayChangeCameraStatus = new DispatcherTimer();
            DelayChangeCameraStatus.Interval = new TimeSpan(0, 0, 0, 0, 3000);
            DelayChangeCameraStatus.Stop();
            // Every Start below sets its own Interval and Tag first, so the tick handler always
            // sees a matching pair.
            DelayChangeCameraStatus.Tick += new EventHandler(DelayChangeCameraStatus_Tick);

            StaticTools.RootWindow.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);

        }

        /// <summary>
        /// Restarting the timer here replaces any pending wait with a 2-second "WaitPeview" wait
        /// before the toggle is re-enabled; a pending sensor switch is kept.
        /// </summary>
        void RootWindow_CameraChangeEvent()
        {
            // The string is compared first, so a null Tag before the first start does not throw.
            if (DelayChangeCameraStatus.IsEnabled && "Change".Equals(DelayChangeCameraStatus.Tag))
                return;
            DelayChangeCameraStatus.Stop();
            DelayChangeCameraStatus.Interval = new TimeSpan(0, 0, 0, 0, 2000);
            DelayChangeCameraStatus.Tag = "WaitPeview";
            DelayChangeCameraStatus.Start();
          
        }

        void RootWindow_ResolutionChangeEvent()
        {
            UpdateScale();
        }

        ~CameraRotation()
        {
        }

        private void UpdateScale()
        {
            // Fonts scale by PercentWidth only; e.g. at 0.75 the status text is 15 and the front
            // and rear labels 19.5.
            CameraRotationStatusTB.FontSize = 20 * StaticTools.PercentWidth;
            FrontTB.FontSize = 26 * StaticTools.PercentWidth;
            RearTB.FontSize = 26 * StaticTools.PercentWidth;

            // Repositions the knob for the current state after rescaling.
            CameraRotationStatusCTRL.UpdateImage();
        }


        private void CameraRotation_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A release anywhere on this control ends a drag that began on the switch.
            CameraRotationStatusCTRL.ParentLostMouse();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Forwarding moves lets the knob keep following the pointer after it leaves the
            // switch's own area.
            CameraRotationStatusCTRL.ParentOnMouseMove(e);
         
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving this control finishes any drag and snaps the knob.
            CameraRotationStatusCTRL.ParentLostMouse();

        }

        void CameraRotationStatusCTRL_CameraRotationChangeEvent()
        {
            UpdateCameraStatus();
        }

        void switchTransparentBTN_Click(object sender, RoutedEventArgs e)
        {
            // Flipping the property repositions the knob through its setter; the next call then
            // starts a sensor switch whether or not a drag was pending.
            CameraRotationStatusCTRL.CameraRotationOn = !CameraRotationStatusCTRL.CameraRotationOn;
            CameraRotationStatusCTRL_CameraRotationChangeEvent();
        }

        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible)
            {
                // Reads the live sensor each time the window appears; setting CameraRotationOn
                // only redraws and raises no change event, so no sensor request is sent from here.
                if (AITCameraApi.CurrentCameraSensor() == AITCameraApi.CAMERA_SENSOR.CS_REAR)
                {
                    CameraRotationStatusTB.Text = App.g_strRearCameraOn;
                    CameraRotationStatusCTRL.CameraRotationOn = true;
                }
                else
                {
                    CameraRotationStatusTB.Text = App.g_strFrontCameraOn;
                    CameraRotationStatusCTRL.CameraRotationOn = false;
                }
            }
        }

        private void UpdateCameraStatus()
        {
            try
            {
                // Stays disabled until a wait tick re-enables it, so no new toggle can start while
                // the sensor is switching.
                CameraRotationStatusCTRL.EnableControl(false, App.DisabledOpacity);
                DelayChangeCameraStatus.Interval = new TimeSpan(0, 0, 0, 0, 100);
                // Tag "Change" makes the tick about 100 ms later send the sensor request; Start on
                // a running timer restarts it.
                DelayChangeCameraStatus.Tag = "Change";
                DelayChangeCameraStatus.Start();
            }
            catch (Exception)
            {
            }
        }

        private void DelayChangeCameraStatus_Tick(object sender, EventArgs e)
        {
            // Stopped first so each phase ticks once; the Change branch starts the next phase
            // itself.
            DelayChangeCameraStatus.Stop();
            DispatcherTimer obj = (DispatcherTimer)sender;
            if (obj.Tag.ToString() == "Change")
            {
                // The 5 s fallback is armed before the sensor call, so the switch is re-enabled
                // even if no camera change event arrives.
                DelayChangeCameraStatus.Interval = new TimeSpan(0, 0, 0, 0, 5000);
                DelayChangeCameraStatus.Tag = "WaitEvent";
                DelayChangeCameraStatus.Start();

                AITCameraApi.CAMERA_SENSOR nextSensor = AITCameraApi.CAMERA_SENSOR.CS_NONE;
                // Switch position decides the sensor: on means rear, off means front; CS_NONE is
                // only the starting value.
                if (CameraRotationStatusCTRL.CameraRotationOn)
                {
                    nextSensor = AITCameraApi.CAMERA_SENSOR.CS_REAR;
                }
                else
                {
                    nextSensor = AITCameraApi.CAMERA_SENSOR.CS_FRONT;
                }
                AITCameraApi.SetCameraSensor(nextSensor);

            }
            else if (obj.Tag.ToString() == "WaitEvent" || obj.Tag.ToString() == "WaitPeview")
            {
                // The label follows the switch position, not a fresh sensor read.
                if (CameraRotationStatusCTRL.CameraRotationOn)
                {
                    CameraRotationStatusTB.Text = App.g_strRearCameraOn;
                }
                else
                {
                    CameraRotationStatusTB.Text = App.g_strFrontCameraOn;
                }
                CameraRotationStatusCTRL.EnableControl(true, App.EnabledOpacity);
            }
        }

        private void Grid_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            // A press arms dragging only while the switch is enabled; ParentOnMouseMove then moves
            // the knob.
            CameraRotationStatusCTRL._scrolling = CameraRotationStatusCTRL.IsEnabled;
        }

    }
}
