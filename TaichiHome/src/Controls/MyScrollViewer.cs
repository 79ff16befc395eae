/*
 * A ScrollViewer that marks every touch-manipulation boundary-feedback event handled, so panning
 * past the end of the content does not move the host window.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace TaichiHome.Controls
{
    public class MyScrollViewer : System.Windows.Controls.ScrollViewer
    {
        public MyScrollViewer()
        {
            this.ManipulationBoundaryFeedback += new EventHandler<ManipulationBoundaryFeedbackEventArgs>(MyScrollViewer_ManipulationBoundaryFeedback);
        }

        void MyScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            e.Handled = true;         
        }
    }
}
