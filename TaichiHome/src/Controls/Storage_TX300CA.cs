/*
 * Shows the system drive and physical memory usage as two progress bars with text, scaled by the
 * root window's factors and adjusted per UI language. As in the quick tool, a visibility change or
 * the initial show of the root window restarts a one-second one-shot timer. Here the tick calls
 * SetResult directly on the UI thread, which queries the disk and memory through WinUtility and
 * writes the results. Resolution changes rerun UpdateScale, and a left-button release on the
 * storage area runs a process and closes the root window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using TaichiHome.Tools;
using System.IO;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for Storage_TX300CA.xaml
    /// </summary>
    public partial class Storage_TX300CA : UserControl
    {
        /// <summary>
        /// Stopped and restarted by each trigger, and stopped again on tick, so a burst of window
        /// events produces one SetResult call.
        /// </summary>
        private DispatcherTimer _UpdateValueTimer;

        public Storage_TX300CA()
        {
            InitializeComponent();
            // Called before the timer exists; it only touches XAML elements, which
            // InitializeComponent has already created.
            UpdateScale();
            StaticTools.RootWindow.IsVisibleChanged += RootWindow_IsVisibleChanged;
            StaticTools.RootWindow.RootWindowInitializedShow += RootWindow_RootWindowInitializedShow;
            StaticTools.RootWindow.ResolutionChangeEvent += RootWindow_ResolutionChangeEvent;
            _UpdateValueTimer = new DispatcherTimer();
            _UpdateValueTimer.Interval = new TimeSpan(0, 0, 0, 0, 1000);
            _UpdateValueTimer.Tick += new EventHandler(_UpdateValueTimer_Tick);
            _UpdateValueTimer.Stop();
        }

        /// <summary>
        /// Runs on the dispatcher thread, so the disk and memory queries in SetResult block the UI
        /// while they run.
        /// </summary>
        private void _UpdateValueTimer_Tick(Object sender, EventArgs e)
        {
            DispatcherTimer _timer = sender as DispatcherTimer;

            _timer.Stop();
            SetResult();

        }


        /// <summary>
        /// Schedules the first read one second after the root window first shows.
        /// </summary>
        void RootWindow_RootWindowInitializedShow()
        {
            _UpdateValueTimer.Stop();
            _UpdateValueTimer.Start();
        }

        void RootWindow_ResolutionChangeEvent()
        {
            UpdateScale();
        }

        /// <summary>
        /// Runs on both show and hide, so a read is also scheduled when the window goes hidden.
        /// </summary>
        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _UpdateValueTimer.Stop();
            _UpdateValueTimer.Start();
        }

        /// <summary>
        /// Layout sizes use PercentWidth and PercentHeight, but fonts use PercentFont, unlike the
        /// quick tool. The defaults are set first, then one language branch overrides some of them,
        /// so a new default placed after the chain would undo the overrides.
        /// </summary>
        private void UpdateScale()
        {
            imgStorageIcon.Width = 141 * StaticTools.PercentWidth;
            imgStorageIcon.Height = 137 * StaticTools.PercentHeight;
            imgStorageWords.Width = 283 * StaticTools.PercentWidth;
            imgStorageWords.Height = 24 * StaticTools.PercentHeight;
            // Japanese swaps in a separate words image. TryFindResource returns null when the key
            // is not found, so the image then shows nothing.
            if (App.strCurLanguage.Contains("ja-JP"))
            {
                string key = "StorageJapanWordsImage";
                imgStorageWords.Source = (BitmapImage)TryFindResource(key);
            }
            StorageTitle.FontSize = 32 * StaticTools.PercentFont;
            StorageTotal.FontSize = 18 * StaticTools.PercentFont;
            StorageUsedTBK.FontSize = 18 * StaticTools.PercentFont;
            MemoryTitle.FontSize = 32 * StaticTools.PercentFont;
            MemoryTotal.FontSize = 18 * StaticTools.PercentFont;
            MemoryUsedTBK.FontSize = 18 * StaticTools.PercentFont;
            AvaliableStorageTBK.FontSize = 26 * StaticTools.PercentFont;
            AvaliableStorageTBK2.FontSize = 20 * StaticTools.PercentFont;
            avaliableStringTBK.FontSize = 16 * StaticTools.PercentFont;
            ItemTitle.Margin = new Thickness(42.85 * StaticTools.PercentWidth, 0 * StaticTools.PercentWidth, 0 * StaticTools.PercentWidth, 42.85 * StaticTools.PercentHeight);

            //memory
            AvaliableMemoryTBK.FontSize = 26 * StaticTools.PercentFont;
            AvaliableMemoryTBK2.FontSize = 20 * StaticTools.PercentFont;
            avaliableStringTBK2.FontSize = 16 * StaticTools.PercentFont;

            StorageTitle.Margin = new Thickness(40 * StaticTools.PercentWidth, 0, 10 * StaticTools.PercentHeight, 0);
            StorageTotal.Margin = new Thickness(10 * StaticTools.PercentWidth, 0, 20 * StaticTools.PercentHeight, 0);
            DiskStorageProgressBar.Margin = new Thickness(40 * StaticTools.PercentWidth, 10 * StaticTools.PercentHeight, 40 * StaticTools.PercentHeight, 0);
            DiskStorageProgressBar.Height = 20 * StaticTools.PercentHeight;
            StorageUsedTBK.Margin = new Thickness(40 * StaticTools.PercentWidth, 10 * StaticTools.PercentHeight, 40 * StaticTools.PercentHeight, 0);
            stackPanelAvaliableStorage.Margin = new Thickness(40 * StaticTools.PercentWidth, 10 * StaticTools.PercentHeight, 40 * StaticTools.PercentHeight, 0);
            AvaliableStorageTBK.Margin = new Thickness(0, 0, 0, -3 * StaticTools.PercentWidth);
            //memory
            MemoryTitle.Margin = new Thickness(40 * StaticTools.PercentWidth, 0, 10 * StaticTools.PercentHeight, 0);
            MemoryTotal.Margin = new Thickness(10 * StaticTools.PercentWidth, 0, 20 * StaticTools.PercentHeight, 0);
            DiskMemoryProgressBar.Margin = new Thickness(40 * StaticTools.PercentWidth, 10 * StaticTools.PercentHeight, 40 * StaticTools.PercentHeight, 0);
            DiskMemoryProgressBar.Height = 20 * StaticTools.PercentHeight;
            MemoryUsedTBK.Margin = new Thickness(40 * StaticTools.PercentWidth, 10 * StaticTools.PercentHeight, 40 * StaticTools.PercentHeight, 0);
            stackPanelAvaliableMemory.Margin = new Thickness(40 * StaticTools.PercentWidth, 10 * StaticTools.PercentHeight, 40 * StaticTools.PercentHeight, 0);
            AvaliableMemoryTBK.Margin = new Thickness(0, 0, 0, -3 * StaticTools.PercentWidth);

            // Only the first matching branch runs, because Contains matches substrings of the
            // language string. The Japanese image swap above is a separate check and is not part
            // of this chain.
            if (App.strCurLanguage.Contains("ja-JP"))
            {
                StorageUsedTBK.FontSize = 17 * StaticTools.PercentFont;
                MemoryUsedTBK.FontSize = 17 * StaticTools.PercentFont;
            }
            else if (App.strCurLanguage.Contains("es-ES"))
            {
                StorageTitle.FontSize = 24 * StaticTools.PercentFont;
                StorageTotal.FontSize = 16 * StaticTools.PercentFont;
                MemoryTitle.FontSize = 24 * StaticTools.PercentFont;
                MemoryTotal.FontSize = 16 * StaticTools.PercentFont;
            }
            else if (App.strCurLanguage.Contains("it-IT"))
            {
                // Italian shrinks every text group: titles, totals, used labels and the available
                // figures.
                StorageTitle.FontSize = 17 * StaticTools.PercentFont;
                StorageTotal.FontSize = 13 * StaticTools.PercentFont;
                MemoryTitle.FontSize = 17 * StaticTools.PercentFont;
                MemoryTotal.FontSize = 13 * StaticTools.PercentFont;
                StorageUsedTBK.FontSize = 16 * StaticTools.PercentFont;
                MemoryUsedTBK.FontSize = 16 * StaticTools.PercentFont;
                AvaliableMemoryTBK.FontSize = 21 * StaticTools.PercentFont;
                AvaliableMemoryTBK2.FontSize = 17 * StaticTools.PercentFont;
                avaliableStringTBK.FontSize = 15 * StaticTools.PercentFont;
                AvaliableStorageTBK.FontSize = 21 * StaticTools.PercentFont;
                AvaliableStorageTBK2.FontSize = 17 * StaticTools.PercentFont;
                avaliableStringTBK2.FontSize = 15 * StaticTools.PercentFont;
            }
            else if (App.strCurLanguage.Contains("pt-PT"))
            {
                StorageTitle.FontSize = 24 * StaticTools.PercentFont;
                StorageTotal.FontSize = 16 * StaticTools.PercentFont;
                MemoryTitle.FontSize = 24 * StaticTools.PercentFont;
                MemoryTotal.FontSize = 16 * StaticTools.PercentFont;
            }
            else if (App.strCurLanguage.Contains("ru-RU"))
            {
                StorageTitle.FontSize = 20 * StaticTools.PercentFont;
                StorageTotal.FontSize = 16 * StaticTools.PercentFont;
                MemoryTitle.FontSize = 20 * StaticTools.PercentFont;
                MemoryTotal.FontSize = 16 * StaticTools.PercentFont;
                StorageUsedTBK.FontSize = 18 * StaticTools.PercentFont;
                MemoryUsedTBK.FontSize = 18 * StaticTools.PercentFont;
            }

            else if (App.strCurLanguage.Contains("ko-KR"))
            {
                // Korean keeps the default title and total fonts and shrinks only the used labels
                // and the available figures.
                StorageUsedTBK.FontSize = 16 * StaticTools.PercentFont;
                MemoryUsedTBK.FontSize = 16 * StaticTools.PercentFont;
                AvaliableMemoryTBK.FontSize = 18 * StaticTools.PercentFont;
                AvaliableMemoryTBK2.FontSize = 14 * StaticTools.PercentFont;
                avaliableStringTBK.FontSize = 12 * StaticTools.PercentFont;
                AvaliableStorageTBK.FontSize = 18 * StaticTools.PercentFont;
                AvaliableStorageTBK2.FontSize = 14 * StaticTools.PercentFont;
                avaliableStringTBK2.FontSize = 12 * StaticTools.PercentFont;
            }
        }




        /// <summary>
        /// Passes "control" and "system" to StaticTools.RunProcess, then closes the root window.
        /// </summary>
        private void Storage_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            StaticTools.RunProcess("control", "system");
            StaticTools.RootWindow.SetClose();
        }

        /// <summary>
        /// Reads both figures synchronously and writes them straight into the elements. If a query
        /// fails, its figures stay zero, or keep their previous values in the memory case.
        /// </summary>
        private void SetResult()
        {
            ulong FreeBytesAvailable = 0;
            ulong TotalNumberOfBytes = 0;
            ulong TotalNumberOfFreeBytes = 0;
            ulong TotalFreeBytesAvailable = 0;
            ulong TotalBytesAvailable2 = 0;
            ulong TotalFreeBytesAvailable2 = 0;

            string strSystemDiskLetter;
            // SystemDirectory is a path such as C:\Windows\system32, and GetPathRoot reduces it to
            // the root C:\, so only the drive holding Windows is measured.
            strSystemDiskLetter = Environment.SystemDirectory;
            strSystemDiskLetter = System.IO.Path.GetPathRoot(strSystemDiskLetter);


            // If the call fails, the totals stay 0 and the bar and text show zero. Each += adds to
            // zero once, so it works as a plain assignment.
            if (WinUtility.GetDiskFreeSpaceEx(strSystemDiskLetter, out FreeBytesAvailable, out TotalNumberOfBytes, out TotalNumberOfFreeBytes))
            {
                TotalFreeBytesAvailable += FreeBytesAvailable;
                TotalBytesAvailable2 += TotalNumberOfBytes;
                TotalFreeBytesAvailable2 += TotalNumberOfFreeBytes;
            }

            DiskStorageProgressBar.Maximum = TotalBytesAvailable2;
            // Used space is the total minus the free bytes available to the caller, not minus all
            // free bytes. The bar value is then scaled by 0.93.
            DiskStorageProgressBar.Value = (TotalBytesAvailable2 - TotalFreeBytesAvailable) * 0.93;

            /// 顯示
            ulong TotalBytesAvailable = TotalBytesAvailable2 / (1024 * 1024 * 1024);
            // Integer division by 1073741824 truncates. For example, 512,110,190,592 total bytes
            // gives 476, and 200,000,000,000 used bytes gives 186.
            ulong UsedSpace = (TotalBytesAvailable2 - TotalFreeBytesAvailable) / (1024 * 1024 * 1024);


            // No space goes between number and unit here, unlike the quick tool.
            StorageTotal.Text = TotalBytesAvailable + App.g_strGB;
            StorageUsedTBK.Text = App.g_strUsed + " " + UsedSpace + App.g_strGB;

            AvaliableStorageTBK2.Text = App.g_strGB;
            // Free space is derived from the two truncated figures, so 476 minus 186 shows 290. It
            // can differ by one from the free bytes divided directly.
            AvaliableStorageTBK.Text = (TotalBytesAvailable - UsedSpace) + " ";

            //memory
            WinUtility.MEMORYSTATUSEX memory = new WinUtility.MEMORYSTATUSEX();

            // The MEMORYSTATUSEX instance is filled by the call. On failure, none of the memory
            // elements change.
            if (WinUtility.GlobalMemoryStatusEx(memory))
            {
                // Rounds to one decimal by scaling by 10; for example, 17,045,651,456 bytes is
                // 15.875 GB, which becomes 158.75, then 159, then 15.9.
                double totalMemory = Math.Round(memory.ullTotalPhys / 1024.0 / 1024 / 1024 * 10)/10;
                MemoryTotal.Text = totalMemory + App.g_strGB;

                DiskMemoryProgressBar.Maximum = memory.ullTotalPhys;
                // dwMemoryLoad is a whole percentage. The ulong product is divided afterwards, so
                // with a load of 45 the example above gives 7,670,543,155 bytes used.
                ulong used = memory.ullTotalPhys * memory.dwMemoryLoad / 100;
                DiskMemoryProgressBar.Value = used * 0.93;

                // Despite its name, leftMemory holds the rounded used amount; in the example, 7.14
                // GB becomes 7.1.
                double leftMemory = Math.Round((double)used / 1024 / 1024 / 1024 * 10) / 10; ;
                MemoryUsedTBK.Text = App.g_strUsed + " " + leftMemory + App.g_strGB;

                // Available memory is the difference of the two rounded figures, 15.9 minus 7.1 in
                // the example, so the three texts agree with each other.
                AvaliableMemoryTBK.Text = (totalMemory - leftMemory) + " ";
                AvaliableMemoryTBK2.Text = App.g_strGB;

            }


        }
    }
}
