using System;
using System.IO;
using System.Linq;
using TaichiHome.Tools;
using Xunit;

namespace TaichiHome.Tests
{
    /// <summary>
    /// The storage tile's kernel32 queries (through the kernel32 stand-in, stubs/native/kernel32.c)
    /// report this machine's own disk and memory figures.
    /// </summary>
    public class StorageTests
    {
        [Fact]
        public void DiskAndMemoryFiguresAreThisMachines()
        {
            // The program asks for the system drive's root, "C:\" on Windows; here that is "/".
            ulong free, total, totalFree;
            Assert.True(WinUtility.GetDiskFreeSpaceEx(@"C:\", out free, out total, out totalFree));
            DriveInfo root = new DriveInfo("/");
            Assert.Equal((ulong)root.TotalSize, total);
            Assert.InRange((double)free, root.AvailableFreeSpace - 256e6, root.AvailableFreeSpace + 256e6);

            WinUtility.MEMORYSTATUSEX memory = new WinUtility.MEMORYSTATUSEX();
            Assert.True(WinUtility.GlobalMemoryStatusEx(memory));
            string memTotal = File.ReadLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:"));
            ulong kB = ulong.Parse(memTotal.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]);
            Assert.Equal(kB * 1024, memory.ullTotalPhys);
            Assert.InRange(memory.dwMemoryLoad, 1u, 100u);
        }
    }
}
