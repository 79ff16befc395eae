/*
 * Repeats the DISPLAYCONFIG layouts under the Methods namespace, with several types made public
 * instead of internal, which lets them appear in public members of other types. The byte layouts
 * match the DisplaySwitch copies, but these are distinct types, and a change to one copy does not
 * reach the other. Any file that imports both namespaces must qualify these shared names or the
 * reference is ambiguous.
 */
using System.Runtime.InteropServices;
using DisplaySwitch;

namespace Methods
{
    internal struct DISPLAYCONFIG_2DREGION
    {
        private uint cx;
        private uint cy;
    }

    /// <summary>
    /// Public even though its private fields use internal types, which C# allows for private
    /// members; the layout stays 4 + 4 + 8 + 48 = 64 bytes.
    /// </summary>
    public struct DISPLAYCONFIG_MODE_INFO
    {
        private DISPLAYCONFIG_MODE_INFO_TYPE infoType;
        private uint id;
        private LUID adapterId;
        private DISPLAYCONFIG_TARGET_SOURCE_MODE_UNION union;
    }

    public enum DISPLAYCONFIG_MODE_INFO_TYPE : int
    {
        DISPLAYCONFIG_MODE_INFO_TYPE_SOURCE = 1,
        DISPLAYCONFIG_MODE_INFO_TYPE_TARGET = 2,
        DISPLAYCONFIG_MODE_INFO_TYPE_FORCE_UINT32 = 0xFFFFFFF
    }

    /// <summary>
    /// The same 72-byte path record as in DisplaySwitch, but a separate type, so a value of one
    /// cannot be assigned to the other without conversion.
    /// </summary>
    public struct DISPLAYCONFIG_PATH_INFO
    {
        private DISPLAYCONFIG_PATH_SOURCE_INFO sourceInfo;
        private DISPLAYCONFIG_PATH_TARGET_INFO targetInfo;
        private uint flags;
    }

    public struct DISPLAYCONFIG_PATH_SOURCE_INFO
    {
        private LUID adapterId;
        private uint id;
        private uint modeInfoIdx;
        private uint statusFlags;
    }

    public struct DISPLAYCONFIG_PATH_TARGET_INFO
    {
        private LUID adapterId;
        private uint id;
        private uint modeInfoIdx;
        private DISPLAYCONFIG_VIDEO_OUTPUT_TECHNOLOGY outputTechnology;
        private DISPLAYCONFIG_ROTATION rotation;
        private DISPLAYCONFIG_SCALING scaling;
        private DISPLAYCONFIG_RATIONAL refreshRate;
        private DISPLAYCONFIG_SCANLINE_ORDERING scanLineOrdering;
        /// <summary>
        /// Marshals by default as a 4-byte BOOL, keeping the target record at 48 bytes.
        /// </summary>
        private bool targetAvailable;
        private uint statusFlags;
    }

    public enum DISPLAYCONFIG_PIXELFORMAT : int
    {
        DISPLAYCONFIG_PIXELFORMAT_8BPP = 1,
        DISPLAYCONFIG_PIXELFORMAT_16BPP = 2,
        DISPLAYCONFIG_PIXELFORMAT_24BPP = 3,
        DISPLAYCONFIG_PIXELFORMAT_32BPP = 4,
        DISPLAYCONFIG_PIXELFORMAT_NONGDI = 5,
        DISPLAYCONFIG_PIXELFORMAT_FORCE_UINT32 = 0xFFFFFFF
    }

    public struct DISPLAYCONFIG_RATIONAL
    {
        private uint Numerator;
        private uint Denominator;
    }

    public enum DISPLAYCONFIG_ROTATION : int
    {
        DISPLAYCONFIG_ROTATION_IDENTITY = 1,
        DISPLAYCONFIG_ROTATION_ROTATE90 = 2,
        DISPLAYCONFIG_ROTATION_ROTATE180 = 3,
        DISPLAYCONFIG_ROTATION_ROTATE270 = 4,
        DISPLAYCONFIG_ROTATION_FORCE_UINT32 = 0xFFFFFFF
    }

    public enum DISPLAYCONFIG_SCALING : int
    {
        DISPLAYCONFIG_SCALING_IDENTITY = 1,
        DISPLAYCONFIG_SCALING_CENTERED = 2,
        DISPLAYCONFIG_SCALING_STRETCHED = 3,
        DISPLAYCONFIG_SCALING_ASPECTRATIOCENTEREDMAX = 4,
        DISPLAYCONFIG_SCALING_CUSTOM = 5,
        DISPLAYCONFIG_SCALING_PREFERRED = 128,
        DISPLAYCONFIG_SCALING_FORCE_UINT32 = 0xFFFFFFF
    }

    public enum DISPLAYCONFIG_SCANLINE_ORDERING : int
    {
        DISPLAYCONFIG_SCANLINE_ORDERING_UNSPECIFIED = 0,
        DISPLAYCONFIG_SCANLINE_ORDERING_PROGRESSIVE = 1,
        DISPLAYCONFIG_SCANLINE_ORDERING_INTERLACED = 2,
        /// <summary>
        /// Aliases INTERLACED at value 2, as in the DisplaySwitch copy.
        /// </summary>
        DISPLAYCONFIG_SCANLINE_ORDERING_INTERLACED_UPPERFIELDFIRST = DISPLAYCONFIG_SCANLINE_ORDERING_INTERLACED,
        DISPLAYCONFIG_SCANLINE_ORDERING_INTERLACED_LOWERFIELDFIRST = 3,
        DISPLAYCONFIG_SCANLINE_ORDERING_FORCE_UINT32 = 0xFFFFFFF
    }

    internal struct DISPLAYCONFIG_SOURCE_MODE
    {
        private uint width;
        private uint height;
        private DISPLAYCONFIG_PIXELFORMAT pixelFormat;
        private POINTL position;
    }

    internal struct DISPLAYCONFIG_TARGET_MODE
    {
        private DISPLAYCONFIG_VIDEO_SIGNAL_INFO targetVideoSignalInfo;
    }

    /// <summary>
    /// Both members overlay offset 0 within a fixed 48 bytes, the size of the larger target mode,
    /// so either view reads the same storage.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 48)]
    public struct DISPLAYCONFIG_TARGET_SOURCE_MODE_UNION
    {
        [FieldOffset(0)]
        private DISPLAYCONFIG_TARGET_MODE targetMode;
        [FieldOffset(0)]
        private DISPLAYCONFIG_SOURCE_MODE sourceMode;
    }
}
