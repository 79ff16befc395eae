using System;
using TaichiHome.Tools;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Reads the system drive and the physical memory the way Storage_TX300CA does, for the storage
    /// tiles that take an IStorageOperation. If a call fails, its fields stay 0.
    /// </summary>
    public class StorageOperationOfBRIVERIAQuickTool : IStorageOperation
    {
        #region IStorageOperation Members

        public void GetAvailableSize(ref AvailableSize size)
        {
            ulong FreeBytesAvailable = 0;
            ulong TotalNumberOfBytes = 0;
            ulong TotalNumberOfFreeBytes = 0;

            // The system drive root, for example "C:\".
            string strSystemDiskLetter = System.IO.Path.GetPathRoot(Environment.SystemDirectory);

            if (WinUtility.GetDiskFreeSpaceEx(strSystemDiskLetter, out FreeBytesAvailable, out TotalNumberOfBytes, out TotalNumberOfFreeBytes))
            {
                // Used is total minus the space free to the calling user, and the GB figures are
                // truncated, so free GB is total GB minus used GB (476 - 120 = 356).
                size.disk_totalDiskSum = TotalNumberOfBytes;
                size.disk_usedDiskSum = TotalNumberOfBytes - FreeBytesAvailable;
                size.disk_totalDiskGB = TotalNumberOfBytes / (1024 * 1024 * 1024);
                size.disk_usedDiskGB = (TotalNumberOfBytes - FreeBytesAvailable) / (1024 * 1024 * 1024);
                size.disk_freeDiskGB = size.disk_totalDiskGB - size.disk_usedDiskGB;
            }

            WinUtility.MEMORYSTATUSEX memory = new WinUtility.MEMORYSTATUSEX();
            if (WinUtility.GlobalMemoryStatusEx(memory))
            {
                // dwMemoryLoad is a percentage; the GB figures are rounded to one decimal, e.g.
                // 16 GiB at 45% gives 16 total and 7.2 used.
                ulong used = memory.ullTotalPhys * memory.dwMemoryLoad / 100;
                size.mem_ullTotalPhys = memory.ullTotalPhys;
                size.mem_usedMemory = used;
                size.mem_totalMemoryGB = Math.Round(memory.ullTotalPhys / 1024.0 / 1024 / 1024 * 10) / 10;
                size.mem_usedMemoryGB = Math.Round((double)used / 1024 / 1024 / 1024 * 10) / 10;
            }
        }

        #endregion
    }
}
