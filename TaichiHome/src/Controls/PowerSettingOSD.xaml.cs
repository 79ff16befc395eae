/*
 * Shows one power mode for three seconds, then closes itself. UpdateContent sets the image and
 * localized label and restarts a System.Timers.Timer. The timer's Elapsed handler runs off the UI
 * thread, so it marshals SetClose through the window's dispatcher, and SetClose unhooks and drops
 * the timer before closing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Timers;

namespace TaichiHome.Controls
{
    /// <summary>
    /// PowerSettingOSD.xaml 的互動邏輯
    /// </summary>
    public partial class PowerSettingOSD : Window
    {
        private System.Timers.Timer _timer;

        public PowerSettingOSD()
        {
            InitializeComponent();

            // Design sizes are multiplied by StaticTools scale factors; with PercentWidth 0.5 the
            // window is 146.5 wide and the font 15.
            this.Width = 293 * StaticTools.PercentWidth;
            this.Height = 788 * StaticTools.PercentHeight;
            NameTBK.FontSize = 30 * StaticTools.PercentWidth;
            _timer = new System.Timers.Timer();

            _timer.Interval = 3000;
            _timer.Elapsed += new System.Timers.ElapsedEventHandler(_timer_Elapsed);
            _timer.Stop();
        }

        public void UpdateContent(int PowerSettingOSD)
        {
            // Only 0 and 1 are matched; any other value, such as 2 or -1, shows the station image
            // and text.
            if (PowerSettingOSD.Equals(0))
            {
                StatusImage.Source = new BitmapImage(new Uri(@"pack://application:,,,../Images/briveria_pad.png"));
                NameTBK.Text = StaticTools.m_lang.m_lan_str.m_TrioSmartPowerPad;
            }
            else if (PowerSettingOSD.Equals(1))
            {
                StatusImage.Source = new BitmapImage(new Uri(@"pack://application:,,,../Images/briveria_auto.png"));
                NameTBK.Text = StaticTools.m_lang.m_lan_str.m_TrioSmartPowerAuto;
            }
            else
            {
                StatusImage.Source = new BitmapImage(new Uri(@"pack://application:,,,../Images/briveria_station.png"));
                NameTBK.Text = StaticTools.m_lang.m_lan_str.m_TrioSmartPowerPC;
            }

            // Stop then Start resets the countdown, so each update keeps the notice up for three
            // more seconds.
            _timer.Stop();
            _timer.Start();
        }

        void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _timer.Stop();
            Action PowerSettingOSDclose = SetClose;
            this.Dispatcher.Invoke(PowerSettingOSDclose, null);
        }

        /// <summary>
        /// _timer is null afterward, so UpdateContent must not be called on this window again.
        /// </summary>
        public void SetClose()
        {
            _timer.Stop();
            _timer.Elapsed -= new ElapsedEventHandler(_timer_Elapsed);
            _timer = null;
            Close();
        }
    }
}
