using System;
using Microsoft.Win32;
using SysaVex;
using Xunit;
using TPS = SysaVex.TouchPadControl.TOUCHPAD_STATUS;

namespace TaichiHome.Tests
{
    /// <summary>
    /// SysaVex.TouchPadControl over the touchpad stand-in (stubs/native/BriveriaTPApi.c), which the
    /// build puts at AsTPCenter/x64/BriveriaTPApi.dll in the test output; the registry names that
    /// folder as the install folder. The stand-in's state is shared: tests that use it go in one
    /// collection.
    /// </summary>
    [Collection("touchpad stand-in")]
    public class TouchPadControlTests : IDisposable
    {
        const string Key = "SOFTWARE\\BRIVERIA\\BRIVERIA Touch Pad";
        // The install folder ends with a separator: the DLL's relative path is appended to it.
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + "/";
        readonly TouchPadControl tp = new TouchPadControl();

        public TouchPadControlTests()
        {
            SetInstalledDir(Dir);
        }

        public void Dispose()
        {
            tp.ReleaseBriveriaTPLibrary();
            Environment.SetEnvironmentVariable("TPAPI_DRIVER", null);
        }

        static void SetInstalledDir(string dir)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
                key.SetValue("InstalledDir", dir);
        }

        [Fact]
        public void WrittenStatusIsReadBack()
        {
            Assert.True(tp.LoadBriveriaTPLibrary());
            foreach (TPS status in new[] { TPS.BRIVERIA_TP_STATUS_OFF, TPS.BRIVERIA_TP_STATUS_ON })
            {
                Assert.True(tp.BriveriaTPStatusWrite(status));
                Assert.Equal(status, tp.BriveriaTPStatusRead());
            }
        }

        [Fact]
        public void SwitchTurnsTheTouchPadOffAndOn()
        {
            Assert.True(tp.LoadBriveriaTPLibrary());
            Assert.True(tp.BriveriaTPStatusWrite(TPS.BRIVERIA_TP_STATUS_ON));
            Assert.Equal(TPS.BRIVERIA_TP_STATUS_OFF, tp.BriveriaTPStatusSwitch());
            Assert.Equal(TPS.BRIVERIA_TP_STATUS_OFF, tp.BriveriaTPStatusRead());
            Assert.Equal(TPS.BRIVERIA_TP_STATUS_ON, tp.BriveriaTPStatusSwitch());
            Assert.Equal(TPS.BRIVERIA_TP_STATUS_ON, tp.BriveriaTPStatusRead());
        }

        [Fact]
        public void ReleaseEndsAccess()
        {
            Assert.True(tp.LoadBriveriaTPLibrary());
            Assert.True(tp.ReleaseBriveriaTPLibrary());
            Assert.Equal(TPS.BRIVERIA_TP_ERROR, tp.BriveriaTPStatusRead());
        }

        [Theory]
        [InlineData("key")]
        [InlineData("dll")]
        [InlineData("driver")]
        public void UnavailableWhenMissing(string missing)
        {
            if (missing == "key")
                Registry.LocalMachine.DeleteSubKey(Key, false);
            if (missing == "dll")
                SetInstalledDir(Dir + "none/");
            if (missing == "driver")
                Environment.SetEnvironmentVariable("TPAPI_DRIVER", "0");

            // The program checks again on every refresh: each check must fail.
            Assert.False(tp.LoadBriveriaTPLibrary());
            Assert.False(tp.LoadBriveriaTPLibrary());
            Assert.Equal(TPS.BRIVERIA_TP_ERROR, tp.BriveriaTPStatusRead());
        }
    }
}
