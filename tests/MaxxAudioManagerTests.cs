using System;
using System.Collections.Generic;
using System.Linq;
using CalneMex;
using Xunit;

namespace TaichiHome.Tests
{
    /// <summary>
    /// CalneMex.MaxxAudioManager over the audio-effects stand-in (stubs/native/MaxxAudioAPOShell.c),
    /// which the build puts beside the entry assembly, as the program's folder holds the real DLL.
    /// Calls in the order the program's BriveriaMaxxAudioManager makes them. The stand-in's state is
    /// shared: tests that use it go in one collection.
    /// </summary>
    [Collection("audio-effects stand-in")]
    public class MaxxAudioManagerTests : IDisposable
    {
        readonly MaxxAudioManager audio = new MaxxAudioManager();

        public MaxxAudioManagerTests()
        {
            EntryAssembly.Set();
        }

        public void Dispose()
        {
            audio.UninitWavesFX();
            audio.ReleaseMaxxAudioLibrary();
        }

        void Init()
        {
            Assert.True(audio.LoadMaxxAudioLibrary());
            Assert.True(audio.InitWavesFX(""));
        }

        [Fact]
        public void TurningOffTakesANewPresetForEveryOutputAndSoundMode()
        {
            Init();
            Assert.True(audio.SetMaxxAudioOnOff(true));
            var changed = new List<Tuple<int, int>>();
            WAVES_CALLBACK_PRESET_CHANGED callback = (output, sound, user) => changed.Add(Tuple.Create(output, sound));
            Assert.True(audio.RegisterChangeEvent(callback));

            Assert.True(audio.SetMaxxAudioOnOff(false));

            Assert.False(audio.GetMaxxAudioOnOff());
            Assert.Equal(2 * 5, changed.Distinct().Count()); // the stand-in's 2 outputs x 5 sound modes
            GC.KeepAlive(callback);
        }

        [Fact]
        public void AfterReleaseNothingCallsIntoTheLibrary()
        {
            Init();
            audio.ReleaseMaxxAudioLibrary();
            Assert.False(audio.UninitWavesFX());
        }
    }
}
