/*
 * Shows disk and memory totals, used amounts and free amounts, taken from an IStorageOperation, in
 * six text blocks and two progress bars. When the root window is shown, a one-second
 * DispatcherTimer is restarted. Its tick starts a BackgroundWorker, which calls GetAvailableSize
 * off the UI thread, and the completion handler writes the figures back on the UI thread. Font
 * sizes and margins are recomputed from the StaticTools scale factors at construction and on every
 * resolution change, with per-language overrides applied last.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;

namespace TaichiHome.ControlsV2
{
    /// <summary>
    /// StorageV2.xaml 的互動邏輯
    /// </summary>
    public partial class StorageV2 : UserControl
    {
        /// <summary>
        /// Used as a one-shot delay: the show handlers restart it and the tick handler stops it at
        /// once.
        /// </summary>
        private DispatcherTimer _UpdateValueTimer;
        /// <summary>
        /// Thickness is a value type, so each Margin assignment takes a copy, and refilling this
        /// field later does not move controls that were already set.
        /// </summary>
        private Thickness _thickness = new Thickness(0, 0, 0, 0);
        BackgroundWorker _background;
        /// <summary>
        /// Only GetAvailableSize is called on it, and that call runs on the worker thread.
        /// </summary>
        IStorageOperation _storageOperation;
        public StorageV2(IStorageOperation operation)
        {
            InitializeComponent();

            _storageOperation = operation;
            // The blanks stay until the first successful background result arrives.
            StorageTotal.Text = "";
            StorageUsedTBK.Text = "";
            AvaliableStorageTBK.Text = "";
            MemoryTotal.Text = "";
            MemoryUsedTBK.Text = "";
            AvaliableMemoryTBK.Text = "";

            // This must follow InitializeComponent, because SetUIScale writes to named XAML
            // elements.
            SetUIScale();

            ////Timer
            _UpdateValueTimer = new DispatcherTimer();
            // 1000 ms pass between the window showing and the query starting.
            _UpdateValueTimer.Interval = new TimeSpan(0, 0, 0, 0, 1000);
            _UpdateValueTimer.Tick += new EventHandler(_UpdateValueTimer_Tick);
            // The timer only runs after a root window show event restarts it.
            _UpdateValueTimer.Stop();

            ////BackgroundWorker
            _background = new BackgroundWorker();
            _background.WorkerReportsProgress = true;
            _background.WorkerSupportsCancellation = true;
            _background.DoWork += new DoWorkEventHandler(background_DoWork);
            _background.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunWorkerCompleted);


            // The window being shown triggers a refresh, and a resolution change triggers a
            // rescale.
            StaticTools.RootWindow.IsVisibleChanged += new DependencyPropertyChangedEventHandler(RootWindow_IsVisibleChanged);
            StaticTools.RootWindow.RootWindowInitializedShow += RootWindow_InitializedShow;

            StaticTools.RootWindow.ResolutionChangeEvent += RootWindow_ResolutionChangeEvent;
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it touches no UI elements and hands the filled
        /// AvailableSize back through e.Result.
        /// </summary>
        void background_DoWork(object sender, DoWorkEventArgs e)
        {
            AvailableSize avaliableStorage = new AvailableSize();
            _storageOperation.GetAvailableSize(ref avaliableStorage);
            e.Result = avaliableStorage;
        }

        /// <summary>
        /// Raised on the dispatcher thread that called RunWorkerAsync, so the controls can be
        /// written here. On an error or cancellation the previous texts and bar values stay as they
        /// were.
        /// </summary>
        void background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((e.Error != null) || e.Cancelled)
            {
                return;
            }

            AvailableSize availableSize = new AvailableSize();
            availableSize = e.Result as AvailableSize;
            DiskStorageProgressBar.Maximum = availableSize.disk_totalDiskSum;
            // Example: a total of 500 and a used value of 250 set the value to 232.5 of 500, so
            // the bar fills 46.5%.
            DiskStorageProgressBar.Value = availableSize.disk_usedDiskSum * 0.93; //實際圈圈不會滿7% ，上限約為93%
            StorageTotal.Text = String.Format("{0} {1}", availableSize.disk_totalDiskGB, App.g_strGB);
            // For these languages the "used" label and its number go on two lines. Others use a
            // single line, such as "Used 120 GB".
            if (App.strCurLanguage.Contains("ko-KR") || App.strCurLanguage.Contains("it-IT") || App.strCurLanguage.Contains("ar-SA") || App.strCurLanguage.Contains("ja-JP") || App.strCurLanguage.Contains("ru-RU") || App.strCurLanguage.Contains("de-DE"))
            {
                StorageUsedTBK.Text = string.Format("{0}{1}{2} {3}", App.g_strUsed, Environment.NewLine, availableSize.disk_usedDiskGB, App.g_strGB);
                MemoryUsedTBK.Text = string.Format("{0}{1}{2} {3}", App.g_strUsed, Environment.NewLine, availableSize.mem_usedMemoryGB, App.g_strGB);
            }
            else
            {
                MemoryUsedTBK.Text = String.Format("{0} {1} {2}", App.g_strUsed, availableSize.mem_usedMemoryGB, App.g_strGB);
                StorageUsedTBK.Text = String.Format("{0} {1} {2}", App.g_strUsed, availableSize.disk_usedDiskGB, App.g_strGB);
            }
            // Free space is the difference of the GB figures, e.g. 476 - 120 = 356. No unit is
            // appended here, only a trailing space.
            AvaliableStorageTBK.Text = String.Format("{0} ", availableSize.disk_totalDiskGB - availableSize.disk_usedDiskGB);

            MemoryTotal.Text = String.Format("{0} {1}", availableSize.mem_totalMemoryGB, App.g_strGB);
            // The bar's fill comes from the ratio of the raw mem_usedMemory and mem_ullTotalPhys
            // fields, not from the GB strings.
            DiskMemoryProgressBar.Maximum = availableSize.mem_ullTotalPhys;
            DiskMemoryProgressBar.Value = availableSize.mem_usedMemory * 0.93; //實際圈圈不會滿7% ，上限約為93%

            AvaliableMemoryTBK.Text = String.Format("{0} ", availableSize.mem_totalMemoryGB - availableSize.mem_usedMemoryGB);
        }

        /// <summary>
        /// Stopping first makes each show event produce at most one query. If the worker is still
        /// busy, this refresh is dropped, not queued.
        /// </summary>
        void _UpdateValueTimer_Tick(object sender, EventArgs e)
        {

            DispatcherTimer timer = sender as DispatcherTimer;
            timer.Stop();

            if (_background == null)
            {
                return;
            }

            if (!_background.IsBusy)
            {
                _background.RunWorkerAsync();

            }
        }



        /// <summary>
        /// Fills the shared field only; the caller has to assign it to each Margin after every
        /// call.
        /// </summary>
        private void SetThickNess(double left, double top, double right, double bottom)
        {
            _thickness.Left = left;
            _thickness.Top = top;
            _thickness.Right = right;
            _thickness.Bottom = bottom;

        }

        /// <summary>
        /// Every size is a base value times a StaticTools factor, e.g. a PercentFont of 1.5 turns
        /// the 37 title into 55.5. Each call starts again from the base values.
        /// </summary>
        private void SetUIScale()
        {
            imgStorageIcon.Width = 300 * StaticTools.PercentWidth;
            imgStorageIcon.Height = 200 * StaticTools.PercentHeight;

            StorageTitle.FontSize = 37 * StaticTools.PercentFont;
            StorageTotal.FontSize = 27 * StaticTools.PercentFont;
            StorageUsedTBK.FontSize = 28 * StaticTools.PercentFont;
            AvaliableStorageTBK.FontSize = 74 * StaticTools.PercentFont;
            AvaliableStorageTBK2.FontSize = 24 * StaticTools.PercentFont;
            avaliableStringTBK.FontSize = 26 * StaticTools.PercentFont;

            MemoryTitle.FontSize = 37 * StaticTools.PercentFont;
            MemoryTotal.FontSize = 27 * StaticTools.PercentFont;
            MemoryUsedTBK.FontSize = 28 * StaticTools.PercentFont;
            AvaliableMemoryTBK.FontSize = 74 * StaticTools.PercentFont;
            AvaliableMemoryTBK2.FontSize = 24 * StaticTools.PercentFont;
            avaliableStringTBK2.FontSize = 26 * StaticTools.PercentFont;

            SetThickNess(40 * StaticTools.PercentWidth, 0, 10 * StaticTools.PercentWidth, 0);
            StorageTitle.Margin = _thickness;
            MemoryTitle.Margin = _thickness;

            SetThickNess(10 * StaticTools.PercentWidth, 0, 20 * StaticTools.PercentWidth, 0);
            StorageTotal.Margin = _thickness;
            MemoryTotal.Margin = _thickness;

            // This thickness is reused for the progress bars, the used-text blocks and both stack
            // panels until the next SetThickNess call.
            SetThickNess(40 * StaticTools.PercentWidth, 10 * StaticTools.PercentHeight, 40 * StaticTools.PercentWidth, 0);
            DiskStorageProgressBar.Margin = _thickness;
            DiskStorageProgressBar.Height = 27 * StaticTools.PercentHeight;


            DiskMemoryProgressBar.Margin = _thickness;
            DiskMemoryProgressBar.Height = 27 * StaticTools.PercentHeight;

            StorageUsedTBK.Margin = _thickness;
            MemoryUsedTBK.Margin = _thickness;

            stackPanelAvaliableStorage.Margin = _thickness;
            stackPanelAvaliableMemory.Margin = _thickness;

            // A negative bottom margin, scaled by the width factor, pulls the large free-space
            // numbers down.
            SetThickNess(0, 0, 0, -3 * StaticTools.PercentWidth);
            AvaliableStorageTBK.Margin = _thickness;
            AvaliableMemoryTBK.Margin = _thickness;


            SetThickNess(40 * StaticTools.PercentWidth, 0, 0, 0);
            ItemTitle.Margin = _thickness;
            ItemTitle.FontSize = 26 * StaticTools.PercentFont;

            ModelTitle.FontSize = 46 * StaticTools.PercentFont;

            // The overrides run after the base sizes, so the 0.8 factors act on already scaled
            // values, e.g. 37 × PercentFont × 0.8. Because each call resets the base sizes first,
            // rescaling does not compound them.
            if (App.strCurLanguage.Contains("es-ES"))
            {
                StorageTitle.FontSize = StorageTitle.FontSize * 0.8;
                StorageTotal.FontSize = StorageTotal.FontSize * 0.8;
                
                MemoryTitle.FontSize = MemoryTitle.FontSize * 0.8;
                MemoryTotal.FontSize = MemoryTotal.FontSize * 0.8;

                // Stacking the storage title and total vertically keeps the longer text on screen.
                // StorageTotal then gets the same 40-unit left indent as the title.
                stackPanelStorage.Orientation = System.Windows.Controls.Orientation.Vertical;
                StorageTotal.Margin = new Thickness(40 * StaticTools.PercentWidth, 0, 10 * StaticTools.PercentWidth, 0);
                
            }
            else if (App.strCurLanguage.Contains("it-IT"))
            {
                // Italian uses smaller absolute base sizes instead of a 0.8 factor on the titles
                // and totals.
                StorageTitle.FontSize = 26 * StaticTools.PercentFont;
                StorageTotal.FontSize = 16 * StaticTools.PercentFont;

                MemoryTitle.FontSize = 26 * StaticTools.PercentFont;
                MemoryTotal.FontSize = 16 * StaticTools.PercentFont;

                StorageUsedTBK.FontSize = StorageUsedTBK.FontSize * 0.8;
                MemoryUsedTBK.FontSize = MemoryUsedTBK.FontSize * 0.8;
            }
            else if (App.strCurLanguage.Contains("pt-PT"))
            {
                StorageTitle.FontSize = StorageTitle.FontSize * 0.8;
                StorageTotal.FontSize = StorageTotal.FontSize * 0.8;
                StorageUsedTBK.FontSize = StorageUsedTBK.FontSize * 0.8;

                MemoryUsedTBK.FontSize = MemoryUsedTBK.FontSize * 0.8;
                MemoryTitle.FontSize = MemoryTitle.FontSize * 0.8;
                MemoryTotal.FontSize = MemoryTotal.FontSize * 0.8;

                stackPanelStorage.Orientation = System.Windows.Controls.Orientation.Vertical;
                StorageTotal.Margin = new Thickness(40 * StaticTools.PercentWidth, 0, 10 * StaticTools.PercentWidth, 0);
            }
            else if (App.strCurLanguage.Contains("ru-RU"))
            {
                stackPanelStorage.Orientation = System.Windows.Controls.Orientation.Vertical;
                StorageTotal.Margin = new Thickness(40 * StaticTools.PercentWidth, 0, 10 * StaticTools.PercentWidth, 0);
                StorageTitle.FontSize = StorageTitle.FontSize * 0.8;
                StorageTotal.FontSize = StorageTotal.FontSize * 0.8;

                MemoryTitle.FontSize = MemoryTitle.FontSize * 0.8;
                MemoryTotal.FontSize = MemoryTotal.FontSize * 0.8;

                StorageUsedTBK.FontSize = StorageUsedTBK.FontSize * 0.8;
                MemoryUsedTBK.FontSize = MemoryUsedTBK.FontSize * 0.8;


            }
            else if (App.strCurLanguage.Contains("ja-JP") || App.strCurLanguage.Contains("ko-KR"))
            {
                StorageUsedTBK.FontSize = StorageUsedTBK.FontSize * 0.8;
                MemoryUsedTBK.FontSize = MemoryUsedTBK.FontSize * 0.8;
            }

        }

        /// <summary>
        /// The StaticTools factors differ after a resolution change, so every size and margin is
        /// recomputed.
        /// </summary>
        void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        void RootWindow_InitializedShow()
        {
            // Stop followed by Start restarts the full second, so several show events close
            // together lead to a single query.
            _UpdateValueTimer.Stop();
            _UpdateValueTimer.Start();
        }

        void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a change to visible schedules a refresh; hiding the window leaves the timer as
            // it is.
            if (StaticTools.RootWindow.IsVisible)
            {
                _UpdateValueTimer.Stop();
                _UpdateValueTimer.Start();
            }
        }
    }
}
