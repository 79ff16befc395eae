/*
 * Lays out the tiles in mainWrapPanel as columns inside a horizontally scrolling viewer, and
 * reports which of two pages is in view. ArrangeLocationOfAllControls first gives unsized tiles
 * their model size. It then fills StaticTools.listPositionOfTiles with one position per tile,
 * centres each column vertically and copies the positions into the tiles' margins. The scroll
 * viewer's height bounds each column, so SetHeightOfScrollView should run before arranging.
 * Scrolling maps the offset to page 0 or 1, and GotoPageNumber scrolls to either end.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for SecondRowControl.xaml
    /// </summary>
    public partial class SecondRowControl : UserControl
    {
        public MainWindow RootMainWindows;
        /// <summary>
        /// X position where the current column starts; arranging begins from its current value and
        /// resets it to 0 at the end.
        /// </summary>
        public double horizationLength;
        public double verticalLength;

        private int _nPageNumber = 1;
        /// <summary>
        /// Returns _nPageNumber, which starts at 1; the scroll handler passes its page number on to
        /// pageNumControl and leaves this field as it is.
        /// </summary>
        public int PageNumber { get { return this._nPageNumber; }}

        /// <summary>
        /// Read from the App once, at construction, so later HGap changes are not picked up here;
        /// this requires Application.Current to be an App.
        /// </summary>
        public double gap = (Application.Current as App).HGap;
        public SecondRowControl()
        {
            InitializeComponent();

            // Attached after InitializeComponent, because scrollViewerControl only exists once the
            // XAML has loaded.
            scrollViewerControl.ScrollChanged += new ScrollChangedEventHandler(scrollViewerControl_ScrollChanged);
        }

        /// <summary>
        /// This height becomes maxHeight in ArrangeLocationOfAllControls, deciding how many tiles
        /// fit in one column.
        /// </summary>
        public void SetHeightOfScrollView(Double height)
        {
            scrollViewerControl.Height = height;
        }

        public void ArrangeLocationOfAllControls()
        {
            SetModelSizeOfTiles();
            // Cleared first because the final loop matches positions to children by index, so
            // stale entries would misalign them.
            StaticTools.listPositionOfTiles.Clear();
            UserControl button;

            int nIndexChildren = 0;
            int nRow = 0;
            int nColumn = 0;

            Double maxHeight = this.scrollViewerControl.Height;
            Double left = this.horizationLength + (Application.Current as App).HGap;
            Double top = 0;
            // Running bottom edge of the last tile placed in the current column.
            Double positionIndex = 0;
            Double remainingHeight = 0;

            for (nIndexChildren = 0; nIndexChildren < this.mainWrapPanel.Children.Count; nIndexChildren++)
            {
                button = this.mainWrapPanel.Children[nIndexChildren] as UserControl;

                // A tile is placed in the current column if the column is still empty, or if it ends
                // strictly above the scroll viewer's height; top stays 0, so the test is effectively
                // verticalLength + tile height < maxHeight.
                if (nRow == 0 || verticalLength + button.Height + top < maxHeight)
                {
                    verticalLength += button.Height;
                    if (nRow > 0)
                    {
                        // The gap is added only between tiles, so a column of n tiles measures
                        // their heights plus (n-1) VGap.
                        verticalLength += (Application.Current as App).VGap;
                    }

                    PositionOfTile positionOfTile = new PositionOfTile();
                    if (nRow > 0)
                    {
                        // Example: with tiles 200 high and VGap 10, the second tile gets top
                        // 0+200+10=210.
                        positionOfTile.top = top + positionIndex + (Application.Current as App).VGap;
                    }
                    else
                    {
                        positionOfTile.top = top;
                    }

                    positionOfTile.left = left;
                    positionOfTile.column = nColumn;
                    StaticTools.listPositionOfTiles.Add(positionOfTile);
                    if (nRow > 0)
                    {
                        positionIndex += button.Height + (Application.Current as App).VGap;
                    }
                    else
                    {
                        positionIndex += button.Height;
                    }
                    nRow++;
                }
                else
                {
                    if (nIndexChildren > 0)
                    {
                        // Stepping back makes the loop retry the same tile as the first of the new
                        // column; index 0 always fits because nRow is 0 there.
                        nIndexChildren--;
                    }

                    // Centres the finished column: with height 600 and two 200-high tiles plus
                    // VGap 10 (410 used), each top moves down by 95, giving 95 and 305.
                    remainingHeight = (this.scrollViewerControl.Height - this.verticalLength) / 2;
                    foreach (PositionOfTile tileOfPosition in StaticTools.listPositionOfTiles)
                    {
                        if (tileOfPosition.column == nColumn)
                        {
                            tileOfPosition.top += remainingHeight;
                        }
                    }

                    verticalLength = 0;
                    // The next column's X advances by the overflowing tile's width plus HGap.
                    horizationLength += button.Width + (Application.Current as App).HGap;
                    left = horizationLength + (Application.Current as App).HGap;
                    nRow = 0;
                    nColumn++;
                    positionIndex = 0;
                }
            }

            // The last column never reaches the overflow branch, so it is centred here.
            remainingHeight = (this.scrollViewerControl.Height - this.verticalLength) / 2;
            foreach (PositionOfTile tileOfPosition in StaticTools.listPositionOfTiles)
            {
                if (tileOfPosition.column == nColumn)
                {
                    tileOfPosition.top += remainingHeight;
                }
            }

            for (nIndexChildren = 0; nIndexChildren < this.mainWrapPanel.Children.Count; nIndexChildren++)
            {
                button = this.mainWrapPanel.Children[nIndexChildren] as UserControl;
                // Position goes into Margin; the list holds one entry per child in child order, so
                // the indices line up.
                button.Margin = new Thickness(StaticTools.listPositionOfTiles[nIndexChildren].left, StaticTools.listPositionOfTiles[nIndexChildren].top,
                    StaticTools.listPositionOfTiles[nIndexChildren].right, StaticTools.listPositionOfTiles[nIndexChildren].bottom);
            }

            // After the panel width is taken, both running lengths reset so the next arrange
            // starts from zero.
            this.mainWrapPanel.Width = horizationLength;
            this.verticalLength = 0;
            this.horizationLength = 0;
        }

        /// <summary>
        /// A tile whose XAML sets no size takes the model's: Width1 wide, ControlHeight2 high for
        /// the storage tile (the models count it as two slots), ControlHeight1 for the others.
        /// SetCurrentValue keeps the value source, so a later call (after a resolution change)
        /// finds these sizes again and follows the model's new values, while a size from XAML stays.
        /// </summary>
        private void SetModelSizeOfTiles()
        {
            App app = Application.Current as App;
            foreach (UserControl tile in this.mainWrapPanel.Children)
            {
                bool isStorage = tile is Storage_QuickTool || tile is Storage_TX300CA || tile is TaichiHome.ControlsV2.StorageV2;
                SetModelSize(tile, WidthProperty, app.Width1);
                SetModelSize(tile, HeightProperty, isStorage ? app.ControlHeight2 : app.ControlHeight1);
            }
        }

        private static void SetModelSize(UserControl tile, DependencyProperty size, double value)
        {
            if (double.IsNaN((double)tile.GetValue(size)) || DependencyPropertyHelper.GetValueSource(tile, size).IsCurrent)
            {
                tile.SetCurrentValue(size, value);
            }
        }

        private void scrollViewerControl_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Gives page 0 or 1. For example, offset 300 of scrollable width 400 rounds 0.75 to 1.
            // Math.Round sends exactly 0.5 to 0, and a width of 0 means no scrolling, so page 0.
            var nPageNumber = this.scrollViewerControl.ScrollableWidth != 0 ? 
                (int)Math.Round(this.scrollViewerControl.HorizontalOffset / this.scrollViewerControl.ScrollableWidth) : 0;
            pageNumControl.SetSelectPageNumber(nPageNumber);
        }

        public void GotoPageNumber(int pageIndex)
        {
            // Only two positions exist: 0 scrolls to the left end, and any other value scrolls to
            // the right end.
            if (pageIndex == 0)
            {
                this.scrollViewerControl.ScrollToLeftEnd();
            }
            else
            {
                this.scrollViewerControl.ScrollToRightEnd();
            }
        }
    }
}
