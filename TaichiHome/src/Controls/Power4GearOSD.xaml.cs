/*
 * Shows a borderless, topmost overlay with an image and caption for the power saving state, and
 * closes it three seconds after the last update. UpdateContent sets the content and restarts a
 * timer. The timer's Elapsed handler runs on a worker thread, so it hands SetClose to the window's
 * dispatcher, which detaches the timer and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Timers;

namespace TaichiHome.Controls
{
    public partial class Power4GearOSD : Window
    {
        private Timer _timer = null;
        private DateTime _lastUpdate = DateTime.MinValue;
        public Power4GearOSD()
        {
            InitializeComponent();
            this.Width = 293 * StaticTools.PercentWidth;
            this.Height = 788 * StaticTools.PercentHeight;
            this.NameTBK.FontSize = 30 * StaticTools.PercentWidth;
            _timer = new Timer();
            _timer.Interval = 3000d;
            _timer.Elapsed += _timer_Elapsed;
            _timer.Stop();
        }

        public void UpdateContent(Boolean power4GearON)
        {
            if (power4GearON)
            {
                this.StatusImage.Source = new BitmapImage(new Uri(StaticTools.BaseUriString + "../Images/power_saving_on1.png"));
                this.NameTBK.Text = "Power Saving ON";
            }
            else
            {
                this.StatusImage.Source = new BitmapImage(new Uri(StaticTools.BaseUriString + "../Images/power_saving_off1.png"));
                this.NameTBK.Text = "Power Saving OFF";
            }
            // Stopping before starting resets the countdown, so each new update keeps the overlay
            // up for a full 3000 ms from that call.
            _lastUpdate = DateTime.Now;
            _timer.Stop();
            _timer.Start();
        }

        void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer repeats by default, so SetClose stops it on the UI thread to keep it from
            // firing again every 3000 ms. A signal raised before the latest update is ignored.
            Action a = new Action(() =>
            {
                if (_timer == null || e.SignalTime <= _lastUpdate)
                    return;
                SetClose();
            });
            // Invoke blocks this worker thread until SetClose has finished on the UI thread, where
            // Close must run.
            this.Dispatcher.Invoke(a, null);
        }

        public void SetClose()
        {
            _timer.Stop();
            _timer.Elapsed -= _timer_Elapsed;
            _timer = null;
            this.Close();
        }
    }
}
