using System.Windows;
using System.Windows.Controls;

namespace TaichiHome.ControlsV2
{
    /// <summary>
    /// Power-saving tile of the V2 layout. It is Power4Gear_TSeries (switch, power plan, mode text
    /// and battery), with the remaining-battery title the V2 models load put before the battery.
    /// </summary>
    public class Power4GearV2 : TaichiHome.Controls.Power4Gear_TSeries
    {
        public Power4GearV2()
        {
            TextBlock remainTitle = new TextBlock();
            remainTitle.Text = App.g_strPower4GearV2_RemainTitle;
            remainTitle.VerticalAlignment = VerticalAlignment.Center;
            stackPanelBattery.Children.Insert(0, remainTitle);
        }
    }
}
