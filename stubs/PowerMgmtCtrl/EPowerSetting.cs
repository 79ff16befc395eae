/*
 * Stands in for PowerMgmtCtrl.EPowerSetting, the power-source priority of the vendor's power
 * management library, which Controls/PowerSetting.xaml.cs stores by name.
 */
namespace PowerMgmtCtrl
{
    public enum EPowerSetting
    {
        Auto,
        PadFirst,
        BaseFirst,
        Other
    }
}
