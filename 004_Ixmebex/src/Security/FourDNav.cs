/*
 * Fixed 512-byte native record whose seven fields each take a four-byte slot at offsets 0 to 24,
 * so only the first 28 bytes carry these fields.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixmebex.Security
{
    [StructLayout(LayoutKind.Explicit, Size = 512)]
    public struct FourDNav
    {
        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.I4)]
        public eProductMapType eType;

        [FieldOffset(4)]
        [MarshalAs(UnmanagedType.I4)]
        public e4DNavProductType e4DNavType;

        [FieldOffset(8)]
        [MarshalAs(UnmanagedType.I4)]
        public eKeyType FourDNavKeyType;

        /// <summary>
        /// The only unsigned field, marshalled as U4; the enums and ExpiryInfo are signed I4.
        /// </summary>
        [FieldOffset(12)]
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 ExpiryCountDown;

        [FieldOffset(16)]
        [MarshalAs(UnmanagedType.I4)]
        public Int32 ExpiryInfo;

        [FieldOffset(20)]
        [MarshalAs(UnmanagedType.I4)]
        public eExpiryType ExpiryType;

        [FieldOffset(24)]
        [MarshalAs(UnmanagedType.I4)]
        public int Status;
    }
}
