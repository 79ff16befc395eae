/*
 * Answers whether a display device, counted from 0 as Windows enumerates them (\\.\DISPLAY1 first),
 * is the primary display.
 */
using System.Runtime.InteropServices;

namespace DisplaySwitch
{
    public static class DisplayConfigHelper
    {
        /// <summary>
        /// Bit that marks the primary device in StateFlags; the check below masks for this bit
        /// alone, so any other bits set on the same device do not change the answer.
        /// </summary>
        private const int DISPLAY_DEVICE_PRIMARY_DEVICE = 0x4;

        /// <summary>
        /// CharSet.Auto here and on the import keeps the struct's string width matched to the
        /// EnumDisplayDevices variant that gets called.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct DISPLAY_DEVICE
        {
            public int cb;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string DeviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceString;
            public int StateFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceKey;
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool EnumDisplayDevices(string lpDevice, uint iDevNum, ref DISPLAY_DEVICE lpDisplayDevice, uint dwFlags);

        /// <summary>
        /// False also when no device has that number.
        /// </summary>
        public static bool CheckDevisMainDevice(int index)
        {
            DISPLAY_DEVICE device = new DISPLAY_DEVICE();
            // EnumDisplayDevices requires cb to hold the struct's marshaled size before the call.
            device.cb = Marshal.SizeOf(device);
            // A null device name enumerates adapters; a negative index cast to uint, such as -1 to
            // 4294967295, names no device, so the call returns false.
            if (!EnumDisplayDevices(null, (uint)index, ref device, 0))
            {
                return false;
            }
            // Example: StateFlags 0x5 masked with 0x4 gives 4, so true; 0x1 gives 0, so false.
            return (device.StateFlags & DISPLAY_DEVICE_PRIMARY_DEVICE) != 0;
        }
    }
}
