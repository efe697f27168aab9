/*
 * Fixed 512-byte native record of seventeen four-byte slots at offsets 0 to 64; eType at 0 and the
 * key type at 8 sit where FourDNav and TELDETRAApp put theirs, but the remaining fields follow a
 * layout of their own.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixmebex.Security
{
    [StructLayout(LayoutKind.Explicit, Size = 512)]
    public struct Fusion
    {
        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.I4)]
        public eProductMapType eType;

        [FieldOffset(4)]
        [MarshalAs(UnmanagedType.I4)]
        public eFusionProductType FusionType;

        [FieldOffset(8)]
        [MarshalAs(UnmanagedType.I4)]
        public eKeyType FusionKeyType;

        [FieldOffset(12)]
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 Version;

        [FieldOffset(16)]
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 ExpiryCountDown;

        /// <summary>
        /// UnmanagedType.Bool marshals each flag as a four-byte Win32 BOOL, which is why
        /// consecutive flags sit four bytes apart.
        /// </summary>
        [FieldOffset(20)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool BlueMarble;

        [FieldOffset(24)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool DVL;

        [FieldOffset(28)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool PSONRNG;

        [FieldOffset(32)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool TELDETRA;

        [FieldOffset(36)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool MaxRangeUnlimited;

        [FieldOffset(40)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool Diagnostics;

        [FieldOffset(44)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool NotUsed;

        [FieldOffset(48)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool SimMode;

        /// <summary>
        /// ExpiryInfo and ExpiryType sit at 52 and 56 here but at 16 and 20 in FourDNav, so offsets
        /// cannot be copied between these structs.
        /// </summary>
        [FieldOffset(52)]
        [MarshalAs(UnmanagedType.I4)]
        public Int32 ExpiryInfo;

        [FieldOffset(56)]
        [MarshalAs(UnmanagedType.I4)]
        public eExpiryType ExpiryType;

        [FieldOffset(60)]
        [MarshalAs(UnmanagedType.I4)]
        public int Status;

        /// <summary>
        /// Last field, so bytes 0 to 67 carry data and the rest of the 512 is unused here.
        /// </summary>
        [FieldOffset(64)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool EPSGGeodesy;
    }
}
