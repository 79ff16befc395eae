/*
 * Stands in for ContentControl3DLib.SettingControl3D, the vendor's two-sided flip control. A plain
 * flip with no animation: it shows Content; a click swaps Content and BackContent and then raises
 * RotationFinishEvent. AnimationLength is kept and not used.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace ContentControl3DLib
{
    public class SettingControl3D : ContentControl
    {
        public delegate void RotationFinishHandler();

        public event RotationFinishHandler RotationFinishEvent;

        /// <summary>The face shown after the next flip.</summary>
        public object BackContent { get; set; }

        /// <summary>Duration of a whole flip in milliseconds.</summary>
        public int AnimationLength { get; set; }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            object front = Content;
            Content = BackContent;
            BackContent = front;
            if (RotationFinishEvent != null)
                RotationFinishEvent();
        }
    }
}
