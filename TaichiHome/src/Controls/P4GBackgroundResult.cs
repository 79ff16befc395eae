/*
 * Holds three power-saving flags, each false until a caller sets it.
 */
namespace TaichiHome.Controls
{
    public class P4GBackgroundResult
    {
        public bool bIsSupportScenarioPowerSaving = false;
        public bool bIsP4GInstalled = false;
        public bool bIsPowerSavingScheme = false;
    }
}
