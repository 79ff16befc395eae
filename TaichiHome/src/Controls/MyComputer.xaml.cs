/*
 * Clock tile. The constructor scales the three text sizes by StaticTools.PercentWidth and fills
 * them once. It then starts a background thread that pushes UpdateDateTime onto the UI dispatcher
 * every two seconds for as long as the process runs. Clicking opens the Computer folder and closes
 * the root window.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace TaichiHome.Controls
{
    /// <summary>
    /// MyComputer.xaml 的互動邏輯
    /// </summary>
    public partial class MyComputer : UserControl
    {
        public MyComputer()
        {
            InitializeComponent();

            // Base sizes are multiplied by the screen factor. For example, a PercentWidth of 0.5
            // gives 42 for the time and 11 for the other two.
            this.TimeTBX.FontSize = 84 * StaticTools.PercentWidth;
            this.WeekTBX.FontSize = 22 * StaticTools.PercentWidth;
            this.DateTBX.FontSize = 22 * StaticTools.PercentWidth;

            this.UpdateDateTime();
            System.Threading.Thread t = new System.Threading.Thread(UpdateDateTimeThread);
            // As a background thread, it does not keep the process alive when the application
            // exits.
            t.IsBackground = true;
            t.Start();
        }

        private void UpdateDateTimeThread()
        {
            while (true)
            {
                Action action = new Action(UpdateDateTime);
                // The text blocks belong to the UI thread, so the update is marshalled there.
                // Invoke blocks this worker until the update has run.
                Dispatcher.Invoke(action);
                System.Threading.Thread.Sleep(2000);
            }
        }

        private void UpdateDateTime()
        {
            DateTime dt = DateTime.Now;
            // DayOfWeek prints its enum name, such as "Monday", followed by a space.
            this.WeekTBX.Text = dt.DayOfWeek + " ";
            this.DateTBX.Text = MonthStr(dt.Month) + " " + dt.Day + ", " + dt.Year;
            string strMinute = dt.Minute.ToString();
            if (strMinute.Length == 1)
            {
                strMinute = "0" + strMinute;
            }
            // The hour is in 24-hour form and not padded, while the minute is padded. For example,
            // 9:05 shows as "9:05" and 21:07 as "21:07".
            this.TimeTBX.Text = dt.Hour + ":" + strMinute;
        }

        /// <summary>
        /// Months outside 1 to 12 fall through to "Jan". DateTime.Month never produces such a
        /// value.
        /// </summary>
        private string MonthStr(int month)
        {
            switch (month)
            {
                case 1:
                    return "Jan";
                case 2:
                    return "Feb";
                case 3:
                    return "Mar";
                case 4:
                    return "Apr";
                case 5:
                    return "May";
                case 6:
                    return "Jun";
                case 7:
                    return "Jul";
                case 8:
                    return "Aug";
                case 9:
                    return "Sep";
                case 10:
                    return "Oct";
                case 11:
                    return "Nov";
                case 12:
                    return "Dec";
            }

            return "Jan";
        }

        private void MyComputer_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.Run();
        }

        private void Run()
        {
            // Asks explorer to open the Computer shell folder, then closes the console's root
            // window.
            StaticTools.RunProcess("explorer.exe", @"shell:MyComputerFolder");
            StaticTools.RootWindow.SetClose();
        }
    }
}
