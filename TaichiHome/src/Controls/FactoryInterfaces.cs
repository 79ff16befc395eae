/*
 * Declares small contracts that each act on one specific control or value, plus a five-value audio
 * type enum. GetAvailableSize takes its argument by ref, so an implementation can update the
 * caller's variable.
 */
using System;

namespace TaichiHome.Controls
{
    public enum EMaxxAudioType
    {
        movie,
        music,
        gaming,
        speech,
        recoding
    }

    public interface ICloudOperation
    {
        int nLUDelayTime { get; set; }
        void SetUIScale(BRIVERIACloudContent obj);
    }

    public interface IStorageOperation
    {
        void GetAvailableSize(ref AvailableSize size);
    }

    public interface ITouchPadOperation
    {
        void RegisterSpecificEvent(TouchPad sender);
        Boolean CheckTouchPadControlAvailibility(SysaVex.TouchPadControl tpControl);
    }

    public interface IMaxxAudioOperation
    {
        void SetUIScale(MaxxAudioWindows2 obj);
    }
}
