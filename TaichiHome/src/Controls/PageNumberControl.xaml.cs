/*
 * Draws one dot image per page in mainGrid and marks the current one by swapping between two image
 * resources. Clicking a dot passes its PageIndex to RootSecondRowControl.GotoPageNumber;
 * SetSelectPageNumber moves the highlight, and InitialPageNumber rebuilds the row.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace TaichiHome.Controls
{
    public partial class PageNumberControl : UserControl
    {
        /// <summary>
        /// Index of the highlighted dot, or -1 when none is highlighted.
        /// </summary>
        private int selectNum = -1;
        /// <summary>
        /// Set from outside; while it is null, clicks on the dots do nothing.
        /// </summary>
        public SecondRowControl RootSecondRowControl;

        public PageNumberControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the dots from nothing, all unselected. selectNum is reset, so after a
        /// rebuild, selecting any index highlights it.
        /// </summary>
        public void InitialPageNumber(int pageNumber)
        {
            mainGrid.Children.Clear();
            selectNum = -1;

            for (int i = 0; i < pageNumber; i++)
            {
                PageNumberImage image = new PageNumberImage();
                image.Width = 18;
                image.Height = 18;
                image.Stretch = Stretch.None;
                // The gap after each dot is 18 scaled by PercentHeight, for example 27 at a factor
                // of 1.5.
                image.Margin = new Thickness(0, 0, 18 * StaticTools.PercentHeight, 0);
                image.Source = this.FindResource("imgPageNumber1") as BitmapImage;
                image.PageIndex = i;
                image.MouseDown += new MouseButtonEventHandler(want_MouseDown);
                mainGrid.Children.Add(image);
            }
        }

        private void want_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (RootSecondRowControl != null)
            {
                RootSecondRowControl.GotoPageNumber((sender as PageNumberImage).PageIndex);
            }
        }

        public void SetSelectPageNumber(int pageNumber)
        {
            // Re-selecting the current dot, or an index at or past the dot count, is ignored. With
            // 3 dots and dot 0 selected, passing 2 resets dot 0 to imgPageNumber1, sets dot 2 to
            // imgPageNumber2 and stores 2; passing 5 changes nothing.
            if (selectNum != pageNumber && pageNumber < mainGrid.Children.Count)
            {
                if (selectNum >= 0)
                {
                    Image selectImage = mainGrid.Children[selectNum] as Image;
                    selectImage.Source = this.FindResource("imgPageNumber1") as BitmapImage;
                }

                Image image = mainGrid.Children[pageNumber] as Image;
                image.Source = this.FindResource("imgPageNumber2") as BitmapImage;

                selectNum = pageNumber;
            }
        }
    }

    /// <summary>
    /// Carries the page index so the shared click handler knows which dot was hit.
    /// </summary>
    class PageNumberImage: Image
    {
        public int PageIndex;
    }
}
