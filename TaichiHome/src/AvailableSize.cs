namespace TaichiHome
{
    /// <summary>
    /// Disk and memory figures that an IStorageOperation fills for the storage tiles: the *Sum and
    /// ull* values in bytes, the *GB values in gigabytes.
    /// </summary>
    public class AvailableSize
    {
        public double disk_totalDiskSum;
        public double disk_usedDiskSum;
        public double disk_totalDiskGB;
        public double disk_usedDiskGB;
        public double disk_freeDiskGB;

        public double mem_ullTotalPhys;
        public double mem_usedMemory;
        public double mem_totalMemoryGB;
        public double mem_usedMemoryGB;
    }
}
