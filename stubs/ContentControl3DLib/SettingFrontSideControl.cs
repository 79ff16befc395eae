/*
 * Stands in for ContentControl3DLib.SettingFrontSideControl, the vendor's face for a flip
 * control: it shows the image found at the URI given to SetContentValue.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace ContentControl3DLib
{
    public class SettingFrontSideControl : UserControl
    {
        public void SetContentValue(string uri)
        {
            Image image = new Image();
            image.Source = new BitmapImage(new Uri(uri, UriKind.RelativeOrAbsolute));
            Content = image;
        }
    }
}
