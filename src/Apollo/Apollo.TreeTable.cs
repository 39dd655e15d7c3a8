/*
 * Declares plain structs for directory, role, service table and common data, laid out for native
 * interop. String fields marshal as LPStr, a pointer to a null-terminated ANSI string. Each
 * appBuff marshals as a fixed inline byte array beside a uint appLen.
 */
using System.Runtime.InteropServices;

namespace Apollo
{
    public struct TdirStaticInfo
    {
        public int cltAttr;
        public int cltAttr1;
        [MarshalAs(UnmanagedType.LPStr)] public string appAttr;
        [MarshalAs(UnmanagedType.LPStr)] public string curVersion;
        public int windowAttr;
        public int appID;
        public int cltFlag;
        public uint bitmapMask;
        [MarshalAs(UnmanagedType.LPStr)] public string virConnUrl;
    }

    public struct TdirDynamicInfo
    {
        [MarshalAs(UnmanagedType.LPStr)] public string appAttr;
        [MarshalAs(UnmanagedType.LPStr)] public string connectUrl;
        [MarshalAs(UnmanagedType.LPStr)] public string pingUrl;
    }

    public struct TdirUserRoleInfo
    {
        public int zoneID;
        public ulong roleID;
        public uint lastLoginTime;
        [MarshalAs(UnmanagedType.LPStr)] public string roleName;
        [MarshalAs(UnmanagedType.LPStr)] public string roleLevel;
        public uint appLen;
        /// <summary>
        /// When marshalled, this is an inline block of exactly 256 bytes; in a default struct the
        /// array is null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public byte[] appBuff;
    }

    public struct TdirServiceTable
    {
        public uint updateTime;
        public uint bitMap;
        public uint userAttr;
        public int zoneID;
        public uint appLen;
        /// <summary>
        /// Same layout as the role buffer, but 512 bytes inline.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)] public byte[] appBuff;
    }

    public struct TreeCommonData
    {
        public int ispCode;
        public int provinceCode;
    }
}
