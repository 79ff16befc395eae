/*
 * A two-state toggle control keeps its state in one flag and shows that state by moving a knob
 * image and swapping the on and off images. Setting Off redraws the control at once. A click flips
 * the state and then raises SwitchButtonClickEvent, but only when at least one handler is
 * attached.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for SwitchButton.xaml
    /// </summary>
    public partial class SwitchButton : UserControl
    {
        #region Delegate

        /// <summary>
        /// The delegate has the same shape as RoutedEventHandler, so a handler receives the inner
        /// button as sender and the original click args.
        /// </summary>
        public delegate void SwitchButtonClick(object sender, RoutedEventArgs e);

        #endregion

        #region Event

        public event SwitchButtonClick SwitchButtonClickEvent;

        #endregion
        #region Variables

        /// <summary>
        /// False means on, and the control starts in the on state.
        /// </summary>
        private bool _off = false;

        #endregion

        #region Properties

        public bool Off
        {
            get
            {
                return _off;
            }
            set
            {
                // The setter redraws even when the value is unchanged, so assigning the same value
                // also refreshes the images.
                _off = value;
                UpdateStatus();
            }
        }

        #endregion
        #region Public Function

        public SwitchButton()
        {
            InitializeComponent();
            AutoPlayBtn.Click += new RoutedEventHandler(AutoPlayBtn_Click);
        }

        public void UpdateStatus()
        {
            if (!_off)
            {
                // On: the knob is aligned right and the "on" image shows; the off branch mirrors
                // this with left alignment.
                ImageAutoPlayBtn.HorizontalAlignment = HorizontalAlignment.Right;
                ImageAutoPlayOn.Visibility = Visibility.Visible;
                ImageAutoPlayOff.Visibility = Visibility.Hidden;
            }
            else
            {
                ImageAutoPlayBtn.HorizontalAlignment = HorizontalAlignment.Left;
                ImageAutoPlayOn.Visibility = Visibility.Hidden;
                ImageAutoPlayOff.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Event Response
        /// </summary>
        private void AutoPlayBtn_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber the click is ignored completely, and the state does not flip.
            if (SwitchButtonClickEvent == null) return; 

            // The state flips before the event is raised, so handlers reading Off see the new
            // value.
            Off = !Off;
            SwitchButtonClickEvent(sender, e);
        }

        #endregion
    }
}
