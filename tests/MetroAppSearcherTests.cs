using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using TaichiHome.Controls;
using Xunit;

namespace TaichiHome.Tests
{
    /// <summary>
    /// The installed Store-app list through Controls.MetroAppSearcher over the package stand-in
    /// (stubs/Windows/Deployment.cs), which lists the packages registered under HKCU. AppExist and
    /// the current-user list first ask WindowsIdentity for the user's SID, which Mono does not
    /// implement, so they are not reached here.
    /// </summary>
    public class MetroAppSearcherTests : IDisposable
    {
        // In lower case: Mono's registry gives key names back in lower case.
        const string Package = @"Software\Classes\Local Settings\Software\Microsoft\Windows\CurrentVersion\AppModel\Repository\Packages\vendor.noteapp_1.2.0.0_x64__8abc123xyz";
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public MetroAppSearcherTests()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "AppxManifest.xml"),
                "<Package><Applications><Application Id=\"App\"><VisualElements DisplayName=\"Note\" /></Application></Applications></Package>");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Package))
                key.SetValue("PackageRootFolder", folder);
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Package, false);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ListsTheRegisteredPackagesAppOnly()
        {
            MetroAppSearcher searcher = new MetroAppSearcher();
            searcher.GetInstalledMetroAppList();
            object apps = typeof(MetroAppSearcher).GetField("_appList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(searcher);
            Assert.Equal(new Dictionary<string, string> { { "Note", "vendor.noteapp_8abc123xyz!App" } }, apps);
        }
    }
}
