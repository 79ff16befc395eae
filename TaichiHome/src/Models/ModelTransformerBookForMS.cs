/*
 * Replaces the base Transformer Book model's tile list for one variant. It reads CameraType from
 * the 64-bit registry view, then adds storage, audio, power mode and Splendid tiles. When isSKU2
 * is set it also adds a camera rotation tile, a touchpad tile and one extra empty tile, and it
 * always ends with two empty tiles.
 */
using System.Windows;
using System.Windows.Interop;
using TaichiHome.Controls;
using System.Windows.Controls;
using System;
using Microsoft.Win32;

namespace TaichiHome.Models
{
    public class ModelTransformerBookForMS : ModelTransformerBook
    {
        public ModelTransformerBookForMS(App app) : base(app)
        {
        }

        public override void InitUserControls()
        {
            if (secondRowControl == null)
                return;
            
            secondRowControl.mainWrapPanel.Children.Clear();
            secondRowControl.horizationLength = 0.0;
            secondRowControl.verticalLength = 0.0;
            secondRowControl.gap = App.Current.HGap;

            isSKU2 = false;

            try
            {
                // The 64-bit view is opened explicitly, so the key is read from the same place
                // whatever the process bitness, and any registry failure is swallowed.
                RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);

                if (hklm != null)
                {
                    RegistryKey hksm = hklm.OpenSubKey(@"SOFTWARE\BRIVERIA\BRIVERIA Transformer Book", false);

                    if (hksm != null)
                    {
                        // Convert.ToBoolean maps any nonzero CameraType to true, and a missing
                        // value falls back to 0, which gives false.
                        _isSKU2 = (Convert.ToBoolean(hksm.GetValue("CameraType", 0)));
                        hksm.Close();
                    }

                    hklm.Close();
                }
            }
            catch (Exception ex) { }

            Storage_TX300CA storageControl = new Storage_TX300CA();
            secondRowControl.mainWrapPanel.Children.Add(storageControl);

            
            TaichiAudio aspectRatioSwitchControl = new TaichiAudio(new MaxxAudioOperationOfBRIVERIAConsole());
            secondRowControl.mainWrapPanel.Children.Add(aspectRatioSwitchControl);

            PowerModeSwitch powerModeControl = new PowerModeSwitch();
            secondRowControl.mainWrapPanel.Children.Add(powerModeControl);

            if (isSKU2)
            {
                CameraRotation rotationControl = new CameraRotation();
                secondRowControl.mainWrapPanel.Children.Add(rotationControl);
            }

            Splendid splendidControl = new Splendid();
            secondRowControl.mainWrapPanel.Children.Add(splendidControl);

            // With isSKU2 the panel holds nine children (six tiles and three empties); otherwise
            // it holds six (four tiles and two empties).
            if (isSKU2)
            {
                TouchPad tpControl = new TouchPad(new TouchPadOperationOfTransformerBook());
                secondRowControl.mainWrapPanel.Children.Add(tpControl);

                EmptyControl emptyControl1 = new EmptyControl();
                secondRowControl.mainWrapPanel.Children.Add(emptyControl1);
            }
           
           
            EmptyControl emptyControl2 = new EmptyControl();
            secondRowControl.mainWrapPanel.Children.Add(emptyControl2);

            EmptyControl emptyControl3 = new EmptyControl();
            secondRowControl.mainWrapPanel.Children.Add(emptyControl3);
        }
    }
}
