/*
 * Shows system disk and physical memory usage as two progress bars with text, scaled to the root
 * window and adjusted per UI language. When the root window's visibility changes or it first
 * shows, a one-second one-shot timer restarts. Its tick starts a BackgroundWorker that asks the
 * injected IStorageOperation for an AvailableSize, and the completion handler writes those figures
 * into the named elements. A resolution change only reruns the scaling. Reads never overlap,
 * because a tick that finds the worker busy drops that refresh.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for Storage_QuickTool.xaml
    /// </summary>
    public partial class Storage_QuickTool : UserControl
    {
        /// <summary>
        /// One-shot delay timer: every trigger stops and restarts it, and each tick stops it again,
        /// so several quick triggers lead to a single refresh.
        /// </summary>
        private DispatcherTimer _UpdateValueTimer;

        /// <summary>
        /// Runs the size query off the dispatcher thread; its completion handler does all UI
        /// writes.
        /// </summary>
        private BackgroundWorker _background;
        /// <summary>
        /// Supplies the disk and memory figures; it is called only from the worker thread in
        /// background_DoWork.
        /// </summary>
        private IStorageOperation _storageOperation;

        public Storage_QuickTool(IStorageOperation operation)
        {
            // Must come first: SetUIScale and the handlers below use elements that
            // InitializeComponent creates.
            InitializeComponent();

            _storageOperation = operation;

            SetUIScale();

            // The timer is created stopped and only the root window events start it, so nothing is
            // read until the window shows or changes visibility.
            _UpdateValueTimer = new DispatcherTimer();
            // 1000 ms, so a refresh runs one second after the last trigger.
            _UpdateValueTimer.Interval = new TimeSpan(0, 0, 0, 0, 1000);
            _UpdateValueTimer.Tick += new EventHandler(_UpdateValueTimer_Tick);
            _UpdateValueTimer.Stop();

            _background = new BackgroundWorker();
            _background.WorkerReportsProgress = true;
            _background.WorkerSupportsCancellation = true;
            _background.DoWork += new DoWorkEventHandler(background_DoWork);
            _background.RunWorkerCompleted += new RunWorkerCompletedEventHandler(background_RunWorkerCompleted);

            // The root window is reached through StaticTools; these three subscriptions are the
            // only things that start a refresh or a rescale.
            StaticTools.RootWindow.IsVisibleChanged += RootWindow_IsVisibleChanged;
            StaticTools.RootWindow.RootWindowInitializedShow += RootWindow_RootWindowInitializedShow;
            StaticTools.RootWindow.ResolutionChangeEvent += RootWindow_ResolutionChangeEvent;
        }

        /// <summary>
        /// Runs on a worker thread, so it touches no UI element and hands its figures back through
        /// e.Result.
        /// </summary>
        private void background_DoWork(object sender, DoWorkEventArgs e)
        {
            AvailableSize size = new AvailableSize();

            // GetAvailableSize fills the instance passed by ref; any exception it throws comes
            // back as e.Error in the completion handler.
            _storageOperation.GetAvailableSize(ref size);

            e.Result = size;
        }

        /// <summary>
        /// Raised on the dispatcher thread that called RunWorkerAsync (the timer tick), so the
        /// named elements can be set directly.
        /// </summary>
        private void background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // On error or cancellation every element keeps its previous text and value.
            if (e.Error != null || e.Cancelled)
            {
                return;
            }
            else
            {
                AvailableSize size = new AvailableSize();
                size = e.Result as AvailableSize;

                #region UI Update
                // The bar's range is the raw total, and its value is the used amount times 0.93;
                // for example, 400 used of 500 gives 372, so the bar shows 74.4% rather than 80%.
                DiskStorageProgressBar.Maximum = size.disk_totalDiskSum;
                DiskStorageProgressBar.Value = size.disk_usedDiskSum * 0.93;
                StorageTotal.Text = size.disk_totalDiskGB.ToString() + " " + App.g_strGB;
                // Contains does substring matching on the language string. These three languages
                // put the used amount on its own line under the label, and the others keep it on
                // one line with a space.
                if (App.strCurLanguage.Contains("ko-KR") || App.strCurLanguage.Contains("it-IT") || App.strCurLanguage.Contains("ar-SA"))
                {
                    StorageUsedTBK.Text = App.g_strUsed + Environment.NewLine + size.disk_usedDiskGB.ToString() + " " + App.g_strGB;
                }
                else
                {
                    StorageUsedTBK.Text = App.g_strUsed + " " + size.disk_usedDiskGB.ToString() + " " + App.g_strGB;
                }

                // Ends with a space and carries no unit, unlike the total and used texts.
                AvaliableStorageTBK.Text = size.disk_freeDiskGB.ToString() + " ";

                MemoryTotal.Text = size.mem_totalMemoryGB.ToString() + " " + App.g_strGB;
                // Same layout as the disk bar: the range is the physical total, and the used
                // memory is scaled by 0.93.
                DiskMemoryProgressBar.Maximum = size.mem_ullTotalPhys;
                DiskMemoryProgressBar.Value = size.mem_usedMemory * 0.93;
                if (App.strCurLanguage.Contains("ko-KR") || App.strCurLanguage.Contains("it-IT") || App.strCurLanguage.Contains("ar-SA"))
                {
                    MemoryUsedTBK.Text = App.g_strUsed + Environment.NewLine + size.mem_usedMemoryGB.ToString() + " " + App.g_strGB;
                }
                else
                {
                    MemoryUsedTBK.Text = App.g_strUsed + " " + size.mem_usedMemoryGB.ToString() + " " + App.g_strGB;
                }
                // Available memory is the difference of the two GB figures shown, not a separate
                // reading; for example, total 16 and used 6 give "10 ".
                AvaliableMemoryTBK.Text = (size.mem_totalMemoryGB - size.mem_usedMemoryGB).ToString() + " ";
                #endregion
            }

        }


        /// <summary>
        /// Fires once per trigger because it stops its own timer first; the refresh then runs in
        /// the background.
        /// </summary>
        private void _UpdateValueTimer_Tick(Object sender, EventArgs e)
        {
            DispatcherTimer _timer = sender as DispatcherTimer;

            _timer.Stop();

            // Guards against a missing worker before it is used.
            if (_background == null)
                return;

            // A tick that finds a read still running is skipped, not queued; the next visibility
            // change or initial show starts a new try.
            if (!_background.IsBusy)
            {
                _background.RunWorkerAsync();
            }

        }



        /// <summary>
        /// Restarting the timer instead of refreshing at once delays the read by one second after
        /// the first show.
        /// </summary>
        void RootWindow_RootWindowInitializedShow()
        {
            _UpdateValueTimer.Stop();
            _UpdateValueTimer.Start();
        }

        void RootWindow_ResolutionChangeEvent()
        {
            SetUIScale();
        }

        /// <summary>
        /// Fires both when the root window is shown and when it is hidden, and either way one
        /// refresh is scheduled.
        /// </summary>
        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _UpdateValueTimer.Stop();
            _UpdateValueTimer.Start();
        }


        /// <summary>
        /// Every size, font and margin is a base value times the root window's PercentWidth or
        /// PercentHeight factor, so a factor of 1.5 turns a 32 font into 48. The base values are
        /// all set first, and the language overrides at the end replace some of them, so new
        /// defaults go above the language chain.
        /// </summary>
        private void SetUIScale()
        {
            imgStorageIcon.Width = 206 * StaticTools.PercentWidth;
            imgStorageIcon.Height = 150 * StaticTools.PercentHeight;
            imgStorageIcon.Margin = new Thickness(0, 56 * StaticTools.PercentHeight, 0, 0);
            StorageTitle.FontSize = 32 * StaticTools.PercentWidth;
            StorageTotal.FontSize = 18 * StaticTools.PercentWidth;
            StorageUsedTBK.FontSize = 18 * StaticTools.PercentWidth;
            MemoryTitle.FontSize = 32 * StaticTools.PercentWidth;
            MemoryTotal.FontSize = 18 * StaticTools.PercentWidth;
            MemoryUsedTBK.FontSize = 18 * StaticTools.PercentWidth;
            AvaliableStorageTBK.FontSize = 26 * StaticTools.PercentWidth;
            AvaliableStorageTBK2.FontSize = 20 * StaticTools.PercentWidth;
            avaliableStringTBK.FontSize = 16 * StaticTools.PercentWidth;
            ItemTitle.Margin = new Thickness(42.85 * StaticTools.PercentWidth, 0 * StaticTools.PercentWidth, 0 * StaticTools.PercentWidth, 42.85 * StaticTools.PercentHeight);

            AvaliableMemoryTBK.FontSize = 26 * StaticTools.PercentWidth;
            AvaliableMemoryTBK2.FontSize = 20 * StaticTools.PercentWidth;
            avaliableStringTBK2.FontSize = 16 * StaticTools.PercentWidth;



            StorageTitle.Margin = new Thickness(40 * StaticTools.PercentWidth, 0, 10 * StaticTools.PercentHeight, 0);
            StorageTotal.Margin = new Thickness(10 * StaticTools.PercentWidth, 0, 20 * StaticTools.PercentHeight, 0);
            DiskStorageProgressBar.Margin = new Thickness(40 * StaticTools.PercentWidth, 10 * StaticTools.PercentHeight, 40 * StaticTools.PercentHeight, 0);
            DiskStorageProgressBar.Height = 20 * StaticTools.PercentHeight;
            StorageUsedTBK.Margin = new Thickness(40 * StaticTools.PercentWidth, 10 * StaticTools.PercentHeight, 40 * StaticTools.PercentHeight, 0);
            stackPanelAvaliableStorage.Margin = new Thickness(40 * StaticTools.PercentWidth, 10 * StaticTools.PercentHeight, 40 * StaticTools.PercentHeight, 0);
            AvaliableStorageTBK.Margin = new Thickness(0, 0, 0, -3 * StaticTools.PercentWidth);
            MemoryTitle.Margin = new Thickness(40 * StaticTools.PercentWidth, 0, 10 * StaticTools.PercentHeight, 0);
            MemoryTotal.Margin = new Thickness(10 * StaticTools.PercentWidth, 0, 20 * StaticTools.PercentHeight, 0);
            DiskMemoryProgressBar.Margin = new Thickness(40 * StaticTools.PercentWidth, 10 * StaticTools.PercentHeight, 40 * StaticTools.PercentHeight, 0);
            DiskMemoryProgressBar.Height = 20 * StaticTools.PercentHeight;
            MemoryUsedTBK.Margin = new Thickness(40 * StaticTools.PercentWidth, 10 * StaticTools.PercentHeight, 40 * StaticTools.PercentHeight, 0);
            stackPanelAvaliableMemory.Margin = new Thickness(40 * StaticTools.PercentWidth, 10 * StaticTools.PercentHeight, 40 * StaticTools.PercentHeight, 0);
            AvaliableMemoryTBK.Margin = new Thickness(0, 0, 0, -3 * StaticTools.PercentWidth);

            // Only the first matching language applies. Spanish and Portuguese stack the storage
            // title and total vertically and give the total the title's 40-unit left indent.
            if (App.strCurLanguage.Contains("es-ES") || App.strCurLanguage.Contains("pt-PT"))
            {
                stackPanelStorage.Orientation = Orientation.Vertical;
                StorageTotal.Margin = new Thickness(40 * StaticTools.PercentWidth, 0, 10 * StaticTools.PercentHeight, 0);
            }
            else if (App.strCurLanguage.Contains("it-IT"))
            {
                // Italian shrinks only the title and total fonts and keeps the horizontal layout.
                StorageTitle.FontSize = 26 * StaticTools.PercentWidth;
                StorageTotal.FontSize = 16 * StaticTools.PercentWidth;
                MemoryTitle.FontSize = 26 * StaticTools.PercentWidth;
                MemoryTotal.FontSize = 16 * StaticTools.PercentWidth;
            }
            else if (App.strCurLanguage.Contains("ru-RU"))
            {
                // Russian uses the vertical layout as in Spanish and Portuguese, and also sets
                // slightly smaller title fonts.
                stackPanelStorage.Orientation = Orientation.Vertical;
                StorageTotal.Margin = new Thickness(40 * StaticTools.PercentWidth, 0, 10 * StaticTools.PercentHeight, 0);
                StorageTitle.FontSize = 30 * StaticTools.PercentWidth;
                StorageTotal.FontSize = 18 * StaticTools.PercentWidth;
                MemoryTitle.FontSize = 30 * StaticTools.PercentWidth;
                MemoryTotal.FontSize = 18 * StaticTools.PercentWidth;
            }
        }
    }
}
