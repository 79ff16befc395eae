using ATKMethods;
using Xunit;

namespace TaichiHome.Tests
{
    /// <summary>
    /// Pad/notebook power mode through ATKHelper over the ATKLib stand-in (stubs/ATKAPI/ATKLib.cs),
    /// whose device state is static: tests that use it go in one collection.
    /// </summary>
    [Collection("ATK device stand-in")]
    public class PowerModeTests
    {
        [Fact]
        public void SwitchesToPadModeAndBackAndRemembersIt()
        {
            Assert.Equal(PowerModeSwitch_Status.PMS_STATUS_PAD_MODE, ATKHelper.PowerModeSwitchControl(PowerModeSwitch_CMD.PMS_CMD_PAD_MODE));
            Assert.Equal(PowerModeSwitch_Status.PMS_STATUS_PAD_MODE, ATKHelper.GetPowerModelSwitchControl());

            Assert.Equal(PowerModeSwitch_Status.PMS_STATUS_NB_MODE, ATKHelper.PowerModeSwitchControl(PowerModeSwitch_CMD.PMS_CMD_NB_MODE));
            Assert.Equal(PowerModeSwitch_Status.PMS_STATUS_NB_MODE, ATKHelper.GetPowerModelSwitchControl());
        }
    }
}
