/*
 * Fields mirror the native version record in order; sequential layout keeps that order for
 * marshalling.
 */
using System.Runtime.InteropServices;

namespace DrabeVo
{
    /// <summary>
    /// The ANSI OSVERSIONINFOEX structure that GetVersionEx fills (156 bytes).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct OSVERSIONINFO
    {
        public uint dwOSVersionInfoSize;
        public uint dwMajorVersion;
        public uint dwMinorVersion;
        public uint dwBuildNumber;
        public uint dwPlatformId;
        /// <summary>
        /// Held inline as a fixed 128-character buffer, not a pointer, so its room counts toward
        /// the structure's size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szCSDVersion;
        public short wServicePackMajor;
        public short wServicePackMinor;
        public short wSuiteMask;
        public byte wProductType;
        public byte wReserved;
    }
}
