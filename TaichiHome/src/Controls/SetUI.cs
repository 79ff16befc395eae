/*
 * Rescales WPF elements laid out for a 1366 x 768 design to the size of the primary screen. sw and
 * sh are the width and height ratios, computed once when the class is first used. Each call
 * multiplies the element's current size and margins by them, so calling it twice on the same
 * element scales it twice.
 */
using System.Windows;
using System.Windows.Controls;

namespace TaichiHome.Controls
{
    class SetUI
    {
        private static readonly double sw = SystemParameters.PrimaryScreenWidth / 1366;
        private static readonly double sh = SystemParameters.PrimaryScreenHeight / 768;
        /// <summary>
        /// The font scale is the smaller of both ratios. On 1920 x 1080, sw ≈ 1.406 and sh ≈ 1.406,
        /// so fh ≈ 1.406 and a 12 pt font becomes about 16.9.
        /// </summary>
        private static readonly double fh = System.Math.Min(sw, sh);

        public static void setUIElement(FrameworkElement ui)
        {
            ui.Height = ui.Height * sh;
            // The height is clamped to at least 1. An unset Height is NaN, NaN * sh stays NaN, and
            // NaN < 1 is false, so an unset height stays unset.
            if (ui.Height < 1)
            {
                ui.Height = 1;
            }
            ui.Width = ui.Width * sw;
            ui.Margin = new Thickness(ui.Margin.Left * sw, ui.Margin.Top * sh, ui.Margin.Right * sw, ui.Margin.Bottom * sh);
            if (ui is Control)
            {
                Control c = ui as Control;
                c.FontSize = c.FontSize * fh;
            }
        }

        public static void setUIElement(Window ui)
        {
            ui.Height = ui.Height * sh;
            ui.Width = ui.Width * sw;
            // The window is centred on the primary screen using its already scaled size.
            ui.Left = SystemParameters.PrimaryScreenWidth / 2 - ui.Width / 2;
            ui.Top = SystemParameters.PrimaryScreenHeight / 2 - ui.Height / 2;
        }

        public static void setLineUIElement(FrameworkElement ui)
        {
            ui.Width = ui.Width * sw;
            ui.Margin = new Thickness(ui.Margin.Left * sw, ui.Margin.Top * sh, ui.Margin.Right * sw, ui.Margin.Bottom * sh);
        }
    }
}
