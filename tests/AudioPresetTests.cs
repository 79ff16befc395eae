using System;
using System.Collections.Generic;
using CalneMex;
using TaichiHome.Controls;
using Xunit;

namespace TaichiHome.Tests
{
    /// <summary>
    /// The audio presets job through the program's BriveriaMaxxAudioManager, called as the audio
    /// tiles and the preset window call it, over CalneMex and the audio-effects stand-in.
    /// </summary>
    [Collection("audio-effects stand-in")]
    public class AudioPresetTests
    {
        public AudioPresetTests()
        {
            EntryAssembly.Set();
        }

        [Fact]
        public void SetPresetIsReadBackAndHeardByTheTile()
        {
            var heard = new List<int>();
            WAVES_CALLBACK_PRESET_CHANGED callback = (output, sound, user) => heard.Add(sound);
            try
            {
                // The tile, when the root window shows.
                Assert.True(BriveriaMaxxAudioManager.InitMaxxAudioManager());
                // A second audio tile, while the first holds the library.
                Assert.True(BriveriaMaxxAudioManager.InitMaxxAudioManager());
                Assert.True(BriveriaMaxxAudioManager.RegisterChangeEvent(callback));

                bool on = false;
                int mode = -1;
                Assert.True(BriveriaMaxxAudioManager.GetMaxxAudioValue(ref on, ref mode));
                int gaming = (int)EMaxxAudioType.gaming, speech = (int)EMaxxAudioType.speech;
                int preset = mode == gaming ? speech : gaming;

                // The preset window's button.
                Assert.True(BriveriaMaxxAudioManager.SetMaxxAudioValue(true, preset));

                Assert.True(BriveriaMaxxAudioManager.GetMaxxAudioValue(ref on, ref mode));
                Assert.True(on);
                Assert.Equal(preset, mode);
                Assert.Contains(preset, heard);
            }
            finally
            {
                Assert.True(BriveriaMaxxAudioManager.DeInitMaxxAudioManager());
                GC.KeepAlive(callback);
            }
        }
    }
}
