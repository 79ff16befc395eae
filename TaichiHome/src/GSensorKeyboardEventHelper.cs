/*
 * Sends Windows-key shortcuts as synthetic key presses: Win+D shows the desktop, Win+O toggles the
 * rotation lock and Win+Q opens search.
 */
using System;
using System.Runtime.InteropServices;

namespace TaichiHome
{
    /// <summary>
    /// Each public method presses a letter while the left Windows key is held, through one shared
    /// helper that sends four key events in a fixed order.
    /// </summary>
    public static class GSensorKeyboardEventHelper
    {
        private const byte VK_LWIN = 0x5B;
        private const uint KEYEVENTF_KEYUP = 0x0002;

        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

        public static void do_window_plus_d()
        {
            PressWindowsKeyWith((byte)'D');
        }

        public static void do_window_plus_o()
        {
            PressWindowsKeyWith((byte)'O');
        }

        public static void do_window_plus_q()
        {
            PressWindowsKeyWith((byte)'Q');
        }

        /// <summary>
        /// The letter arrives as its uppercase character, so 'D' becomes 0x44, which is also the
        /// virtual-key code of the D key.
        /// </summary>
        private static void PressWindowsKeyWith(byte virtualKey)
        {
            // The Windows key goes down first and comes up last, so the letter's press and release
            // both fall inside the held modifier.
            keybd_event(VK_LWIN, 0, 0, UIntPtr.Zero);
            keybd_event(virtualKey, 0, 0, UIntPtr.Zero);
            keybd_event(virtualKey, 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
            keybd_event(VK_LWIN, 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
        }
    }
}
