/*
 * Builds a two-sided flip tile from an image file name. Assigning ImagePath through the CLR setter
 * stores the value and then calls SettingUpdateImage. That method builds a SettingControl3D whose
 * front and back faces are SettingFrontSideControl instances pointing at pack URIs under the
 * Images folder, and appends it to mainGrid. AppPath is only stored; nothing shown here reads it.
 */
using ContentControl3DLib;
using System.Windows;
using System.Windows.Controls;

namespace TaichiHome.Controls
{
    /// <summary>
    /// LaunchControl.xaml 的互動邏輯
    /// </summary>
    public partial class LaunchControl : UserControl
    {
        public LaunchControl()
        {
            this.InitializeComponent();
        }

        public void SettingUpdateImage()
        {
            string frontImageSource = "pack://application:,,,../Images/" + ImagePath;
            string backImageSource = "pack://application:,,,../Images/" + ImagePath;

            // Only the exact name "Power.jpg" gets a different back image. Every other tile flips
            // to the same picture.
            if (ImagePath == @"Power.jpg")
            {
                backImageSource = "pack://application:,,,../Images/PowerRotate.jpg";
            }

            SettingControl3D curContentControl3D = new SettingControl3D();

            SettingFrontSideControl frontSideControl = new SettingFrontSideControl();
            frontSideControl.SetContentValue(frontImageSource);
            curContentControl3D.Content = frontSideControl;

            SettingFrontSideControl backSideControl = new SettingFrontSideControl();
            backSideControl.SetContentValue(backImageSource);
            curContentControl3D.BackContent = backSideControl;

            curContentControl3D.AnimationLength = 300;

            // The 3D control is appended to the grid, so each call adds one more child.
            mainGrid.Children.Add(curContentControl3D);

            curContentControl3D.RotationFinishEvent += new SettingControl3D.RotationFinishHandler(curContentControl3D_RotationFinishEvent);
        }

        void curContentControl3D_RotationFinishEvent()
        {
           
        }

        #region AppPath
        /// <summary>
        /// The property is registered with no metadata, so it has no default value and no change
        /// callback.
        /// </summary>
        public static DependencyProperty AppPathProperty =
        DependencyProperty.Register("AppPath", typeof(string), typeof(LaunchControl), null);

        /// <summary>
        /// Gets or sets the application path.
        /// </summary>
        /// <value>The application path.</value>
        public string AppPath
        {
            get
            {
                return (string)GetValue(AppPathProperty);
            }
            set
            {
                SetValue(AppPathProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the image path.
        /// </summary>
        /// <value>The image path.</value>
        public static DependencyProperty ImagePathProperty =
        DependencyProperty.Register("ImagePath", typeof(string), typeof(LaunchControl), null);

        public delegate void LaunchAppFinishHandler();
        public delegate void RotateFinishHandler(LaunchControl control);

        public event LaunchAppFinishHandler LaunchAppFinishEvent;
        public event RotateFinishHandler RotateFinishEvent;

        public string ImagePath
        {
            get
            {
                return (string)GetValue(ImagePathProperty);
            }
            set
            {
                SetValue(ImagePathProperty, value);

                // The image is rebuilt after SetValue, so SettingUpdateImage reads the new value.
                SettingUpdateImage();
            }
        }
        #endregion
    }
}
