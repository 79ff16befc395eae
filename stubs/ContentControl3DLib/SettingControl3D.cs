/*
 * Stands in for ContentControl3DLib.SettingControl3D, the vendor's two-sided flip control. A plain
 * flip: it shows Content; a click turns it edge-on and back over AnimationLength milliseconds,
 * swapping Content and BackContent at the halfway point, and then raises RotationFinishEvent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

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

        private readonly ScaleTransform _scale = new ScaleTransform(1, 1);
        private bool _rotating;

        public SettingControl3D()
        {
            RenderTransformOrigin = new Point(0.5, 0.5);
            RenderTransform = _scale;
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (!_rotating)
                Rotate();
        }

        private void Rotate()
        {
            _rotating = true;
            Duration half = new Duration(TimeSpan.FromMilliseconds(Math.Max(AnimationLength, 0) / 2.0));

            DoubleAnimation fold = new DoubleAnimation(1, 0, half);
            fold.Completed += delegate
            {
                object front = Content;
                Content = BackContent;
                BackContent = front;

                DoubleAnimation unfold = new DoubleAnimation(0, 1, half);
                unfold.Completed += delegate
                {
                    _rotating = false;
                    if (RotationFinishEvent != null)
                        RotationFinishEvent();
                };
                _scale.BeginAnimation(ScaleTransform.ScaleXProperty, unfold);
            };
            _scale.BeginAnimation(ScaleTransform.ScaleXProperty, fold);
        }
    }
}
