/*
 * Reads which of the four projection modes is active: QueryDisplayConfig with
 * QDC_DATABASE_CURRENT reports the topology last chosen, which maps one to one onto EDisplayState.
 * The path and mode arrays are the Methods display-config structs, used only as the buffers the
 * call requires.
 */
using System.Runtime.InteropServices;
using DisplaySwitch;

namespace TaichiHome.Methods.WinApi
{
    public static class User_32
    {
        private const uint QDC_DATABASE_CURRENT = 0x00000004;

        [DllImport("user32.dll")]
        private static extern int GetDisplayConfigBufferSizes(uint flags, out uint numPathArrayElements, out uint numModeInfoArrayElements);

        [DllImport("user32.dll")]
        private static extern int QueryDisplayConfig(uint flags, ref uint numPathArrayElements,
            [Out] global::Methods.DISPLAYCONFIG_PATH_INFO[] pathInfoArray, ref uint numModeInfoArrayElements,
            [Out] global::Methods.DISPLAYCONFIG_MODE_INFO[] modeInfoArray, out DISPLAYCONFIG_TOPOLOGY_ID currentTopologyId);

        /// <summary>
        /// NONE when the topology cannot be read.
        /// </summary>
        public static EDisplayState GetStates()
        {
            uint numPaths;
            uint numModes;
            if (GetDisplayConfigBufferSizes(QDC_DATABASE_CURRENT, out numPaths, out numModes) != 0)
            {
                return EDisplayState.NONE;
            }
            global::Methods.DISPLAYCONFIG_PATH_INFO[] paths = new global::Methods.DISPLAYCONFIG_PATH_INFO[numPaths];
            global::Methods.DISPLAYCONFIG_MODE_INFO[] modes = new global::Methods.DISPLAYCONFIG_MODE_INFO[numModes];
            DISPLAYCONFIG_TOPOLOGY_ID topology;
            if (QueryDisplayConfig(QDC_DATABASE_CURRENT, ref numPaths, paths, ref numModes, modes, out topology) != 0)
            {
                return EDisplayState.NONE;
            }
            switch (topology)
            {
                case DISPLAYCONFIG_TOPOLOGY_ID.DISPLAYCONFIG_TOPOLOGY_INTERNAL:
                    return EDisplayState.PC_SCREEN_ONLY;
                case DISPLAYCONFIG_TOPOLOGY_ID.DISPLAYCONFIG_TOPOLOGY_CLONE:
                    return EDisplayState.DUPLICATE;
                case DISPLAYCONFIG_TOPOLOGY_ID.DISPLAYCONFIG_TOPOLOGY_EXTEND:
                    return EDisplayState.EXTEND;
                case DISPLAYCONFIG_TOPOLOGY_ID.DISPLAYCONFIG_TOPOLOGY_EXTERNAL:
                    return EDisplayState.SECOND_SCREEN_ONLY;
                default:
                    return EDisplayState.NONE;
            }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}
