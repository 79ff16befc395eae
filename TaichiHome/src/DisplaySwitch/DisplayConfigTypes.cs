/*
 * Mirrors the Win32 DISPLAYCONFIG structures and enums for display paths and modes, and adds
 * DisplayState for the four screen modes. The structs use default sequential layout, so field
 * order and field sizes decide the bytes the marshaler reads and writes. DISPLAYCONFIG_PATH_INFO
 * nests a source and a target path record, and DISPLAYCONFIG_MODE_INFO ends in a 48-byte union
 * that holds either a source or a target mode. All struct fields are private, so code outside each
 * struct cannot read or set them.
 */
using System.Runtime.InteropServices;

namespace DisplaySwitch
{
    /// <summary>
    /// Two 32-bit values, 8 bytes; the video signal record holds two of these for active and total
    /// size.
    /// </summary>
    internal struct DISPLAYCONFIG_2DREGION
    {
        private uint cx;
        private uint cy;
    }

    /// <summary>
    /// Sequential layout gives 4 + 4 + 8 + 48 = 64 bytes; infoType tells which union member is
    /// meaningful, SOURCE for sourceMode and TARGET for targetMode.
    /// </summary>
    internal struct DISPLAYCONFIG_MODE_INFO
    {
        private DISPLAYCONFIG_MODE_INFO_TYPE infoType;
        private uint id;
        private LUID adapterId;
        private DISPLAYCONFIG_TARGET_SOURCE_MODE_UNION union;
    }

    internal enum DISPLAYCONFIG_MODE_INFO_TYPE : int
    {
        DISPLAYCONFIG_MODE_INFO_TYPE_SOURCE = 1,
        DISPLAYCONFIG_MODE_INFO_TYPE_TARGET = 2,
        DISPLAYCONFIG_MODE_INFO_TYPE_FORCE_UINT32 = 0xFFFFFFF
    }

    /// <summary>
    /// A 20-byte source record, a 48-byte target record and 4 bytes of flags give 72 bytes;
    /// changing any nested field shifts every byte after it.
    /// </summary>
    internal struct DISPLAYCONFIG_PATH_INFO
    {
        private DISPLAYCONFIG_PATH_SOURCE_INFO sourceInfo;
        private DISPLAYCONFIG_PATH_TARGET_INFO targetInfo;
        private uint flags;
    }

    internal struct DISPLAYCONFIG_PATH_SOURCE_INFO
    {
        private LUID adapterId;
        private uint id;
        /// <summary>
        /// In the Win32 layout this indexes the array of DISPLAYCONFIG_MODE_INFO entries that goes
        /// with the paths.
        /// </summary>
        private uint modeInfoIdx;
        private uint statusFlags;
    }

    internal struct DISPLAYCONFIG_PATH_TARGET_INFO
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
        /// A bool in a struct marshals by default as a 4-byte Win32 BOOL, which keeps this record
        /// at 8 + 4 + 4 + 4 + 4 + 4 + 8 + 4 + 4 + 4 = 48 bytes.
        /// </summary>
        private bool targetAvailable;
        private uint statusFlags;
    }

    internal enum DISPLAYCONFIG_PIXELFORMAT : int
    {
        DISPLAYCONFIG_PIXELFORMAT_8BPP = 1,
        DISPLAYCONFIG_PIXELFORMAT_16BPP = 2,
        DISPLAYCONFIG_PIXELFORMAT_24BPP = 3,
        DISPLAYCONFIG_PIXELFORMAT_32BPP = 4,
        DISPLAYCONFIG_PIXELFORMAT_NONGDI = 5,
        DISPLAYCONFIG_PIXELFORMAT_FORCE_UINT32 = 0xFFFFFFF
    }

    /// <summary>
    /// A rate kept as a fraction; for example, 60000 over 1000 is 60 Hz.
    /// </summary>
    internal struct DISPLAYCONFIG_RATIONAL
    {
        private uint Numerator;
        private uint Denominator;
    }

    internal enum DISPLAYCONFIG_ROTATION : int
    {
        DISPLAYCONFIG_ROTATION_IDENTITY = 1,
        DISPLAYCONFIG_ROTATION_ROTATE90 = 2,
        DISPLAYCONFIG_ROTATION_ROTATE180 = 3,
        DISPLAYCONFIG_ROTATION_ROTATE270 = 4,
        DISPLAYCONFIG_ROTATION_FORCE_UINT32 = 0xFFFFFFF
    }

    internal enum DISPLAYCONFIG_SCALING : int
    {
        DISPLAYCONFIG_SCALING_IDENTITY = 1,
        DISPLAYCONFIG_SCALING_CENTERED = 2,
        DISPLAYCONFIG_SCALING_STRETCHED = 3,
        DISPLAYCONFIG_SCALING_ASPECTRATIOCENTEREDMAX = 4,
        DISPLAYCONFIG_SCALING_CUSTOM = 5,
        DISPLAYCONFIG_SCALING_PREFERRED = 128,
        DISPLAYCONFIG_SCALING_FORCE_UINT32 = 0xFFFFFFF
    }

    internal enum DISPLAYCONFIG_SCANLINE_ORDERING : int
    {
        DISPLAYCONFIG_SCANLINE_ORDERING_UNSPECIFIED = 0,
        DISPLAYCONFIG_SCANLINE_ORDERING_PROGRESSIVE = 1,
        DISPLAYCONFIG_SCANLINE_ORDERING_INTERLACED = 2,
        /// <summary>
        /// Shares value 2 with INTERLACED, so both names compare equal to the same field value and
        /// ToString can return only one of them.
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
        /// <summary>
        /// POINTL takes 8 bytes, so a source mode is 4 + 4 + 4 + 8 = 20 bytes.
        /// </summary>
        private POINTL position;
    }

    internal struct DISPLAYCONFIG_TARGET_MODE
    {
        private DISPLAYCONFIG_VIDEO_SIGNAL_INFO targetVideoSignalInfo;
    }

    /// <summary>
    /// Both members start at offset 0. Size = 48 matches the larger target mode, whose signal
    /// record is 8 + 8 + 8 + 8 + 8 + 4 + 4 bytes, so the 20-byte source mode fits in the same
    /// space.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 48)]
    internal struct DISPLAYCONFIG_TARGET_SOURCE_MODE_UNION
    {
        [FieldOffset(0)]
        private DISPLAYCONFIG_TARGET_MODE targetMode;
        [FieldOffset(0)]
        private DISPLAYCONFIG_SOURCE_MODE sourceMode;
    }

    /// <summary>
    /// The values are single distinct bits (1, 2, 4 and 8), so each topology can be tested or
    /// combined as a flag in a uint.
    /// </summary>
    public enum DISPLAYCONFIG_TOPOLOGY_ID : uint
    {
        DISPLAYCONFIG_TOPOLOGY_INTERNAL = 0x1,
        DISPLAYCONFIG_TOPOLOGY_CLONE = 0x2,
        DISPLAYCONFIG_TOPOLOGY_EXTEND = 0x4,
        DISPLAYCONFIG_TOPOLOGY_EXTERNAL = 0x8,
        DISPLAYCONFIG_TOPOLOGY_FORCE_UINT32 = 0xFFFFFFFF
    }

    internal enum DISPLAYCONFIG_VIDEO_OUTPUT_TECHNOLOGY : int
    {
        DISPLAYCONFIG_OUTPUT_TECHNOLOGY_OTHER = -1,
        DISPLAYCONFIG_OUTPUT_TECHNOLOGY_HD15 = 0,
        DISPLAYCONFIG_OUTPUT_TECHNOLOGY_SVIDEO = 1,
        DISPLAYCONFIG_OUTPUT_TECHNOLOGY_COMPOSITE_VIDEO = 2,
        DISPLAYCONFIG_OUTPUT_TECHNOLOGY_COMPONENT_VIDEO = 3,
        DISPLAYCONFIG_OUTPUT_TECHNOLOGY_DVI = 4,
        DISPLAYCONFIG_OUTPUT_TECHNOLOGY_HDMI = 5,
        DISPLAYCONFIG_OUTPUT_TECHNOLOGY_LVDS = 6,
        DISPLAYCONFIG_OUTPUT_TECHNOLOGY_D_JPN = 8,
        DISPLAYCONFIG_OUTPUT_TECHNOLOGY_SDI = 9,
        DISPLAYCONFIG_OUTPUT_TECHNOLOGY_DISPLAYPORT_EXTERNAL = 10,
        DISPLAYCONFIG_OUTPUT_TECHNOLOGY_DISPLAYPORT_EMBEDDED = 11,
        DISPLAYCONFIG_OUTPUT_TECHNOLOGY_UDI_EXTERNAL = 12,
        DISPLAYCONFIG_OUTPUT_TECHNOLOGY_UDI_EMBEDDED = 13,
        DISPLAYCONFIG_OUTPUT_TECHNOLOGY_SDTVDONGLE = 14,
        DISPLAYCONFIG_OUTPUT_TECHNOLOGY_INTERNAL = unchecked((int)0x80000000),
        DISPLAYCONFIG_OUTPUT_TECHNOLOGY_FORCE_UINT32 = 0xFFFFFFF
    }

    internal struct DISPLAYCONFIG_VIDEO_SIGNAL_INFO
    {
        private ulong pixelRate;
        private DISPLAYCONFIG_RATIONAL hSyncFreq;
        private DISPLAYCONFIG_RATIONAL vSyncFreq;
        private DISPLAYCONFIG_2DREGION activeSize;
        private DISPLAYCONFIG_2DREGION totalSize;
        private uint videoStandard;
        private DISPLAYCONFIG_SCANLINE_ORDERING scanLineOrdering;
    }
}

namespace TaichiHome.Methods
{
    /// <summary>
    /// 显示模式
    /// </summary>
    public enum EDisplayState : int
    {
        /// <summary>
        /// NONE = 0 is also the value of any DisplayState field that was never set; the four real
        /// modes take 1 to 4.
        /// </summary>
        NONE = 0,
        PC_SCREEN_ONLY = 1,
        DUPLICATE = 2,
        EXTEND = 3,
        SECOND_SCREEN_ONLY = 4
    }
}

namespace DisplaySwitch
{
    /// <summary>
    /// The adapter identifier is split into two 32-bit halves, 8 bytes in all.
    /// </summary>
    internal struct LUID
    {
        private uint LowPart;
        private uint HighPart;
    }

    internal struct POINTL
    {
        private uint x;
        private uint y;
    }
}
