/*
 * Weather and date tile. The date is shown with the day and month names the model loads into App,
 * and is refreshed each time the root window becomes visible. A WeatherDetectManager finds the
 * location and reports the weather on a worker thread; the report is translated by
 * Conditions.TranslateYahooCondition into a label and an icon from /Images/ and written
 * on the UI thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace TaichiHome.ControlsV2
{
    public partial class WeatherDateStatus : UserControl
    {
        private WeatherDetectManager _weatherDetectManager;

        public WeatherDateStatus()
        {
            InitializeComponent();
            SetUIScale();
            ShowDate();

            StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.ResolutionChangeEvent += new MainWindow.ResolutionChangeHandler(RootWindow_ResolutionChangeEvent);

            // Retries every 10 s while no weather has come, and every 10 min after that.
            _weatherDetectManager = new WeatherDetectManager(10000, 600000);
            _weatherDetectManager.WeatherDetectCallBackEvent += new WeatherDetectManager.WeatherDetectCallBackHandler(WeatherDetectManager_WeatherDetectCallBackEvent);
        }

        private void SetUIScale()
        {
            dayTBK.FontSize = 37 * StaticTools.PercentFont;
            dateTBK.FontSize = 27 * StaticTools.PercentFont;
            conditionTBK.FontSize = 27 * StaticTools.PercentFont;

            weatherImage.Width = 120 * StaticTools.PercentWidth;
            weatherImage.Height = 120 * StaticTools.PercentHeight;
        }

        void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible)
            {
                ShowDate();
            }
        }

        /// <summary>
        /// For example "Monday" and "January 5".
        /// </summary>
        private void ShowDate()
        {
            DateTime now = DateTime.Now;
            string[] days = { App.g_strSunday, App.g_strMondy, App.g_strTuesday, App.g_strWednesday, App.g_strThursday, App.g_strFriday, App.g_strSaturday };
            string[] months = { App.g_strJanuary, App.g_strFebruary, App.g_strMarch, App.g_strApril, App.g_strMay, App.g_strJune,
                                App.g_strJuly, App.g_strAugust, App.g_strSeptember, App.g_strOctober, App.g_strNovenmber, App.g_strDecember };
            dayTBK.Text = days[(int)now.DayOfWeek];
            dateTBK.Text = months[now.Month - 1] + " " + now.Day;
        }

        /// <summary>
        /// Raised on a worker thread, so the controls are written through the dispatcher.
        /// </summary>
        void WeatherDetectManager_WeatherDetectCallBackEvent(Conditions condition)
        {
            string strCondition = string.Empty;
            string strImageName = string.Empty;
            Conditions.TranslateYahooCondition(condition.Condition, ref strCondition, ref strImageName);

            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                conditionTBK.Text = strCondition;
                weatherImage.Source = new BitmapImage(new Uri("pack://application:,,,/Images/" + strImageName));
            }));
        }
    }
}
