using System;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Auto-rotation state flags filled by user32 GetAutoRotationState.
    /// </summary>
    [Flags]
    public enum tagAR_STATE
    {
        AR_DISABLED = 0x1,
        AR_NOSENSOR = 0x10
    }
}
