/*
 * Fixed 512-byte native record of eighteen four-byte slots at offsets 0 to 68, so bytes 0 to 71
 * carry data; eType at 0 and the key type at 8 match FourDNav and Fusion, while ExpiryCountDown at
 * 12 and ExpiryInfo at 16 match FourDNav only.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixmebex.Security
{
    [StructLayout(LayoutKind.Explicit, Size = 512)]
    public struct TELDETRAApp
    {
        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.I4)]
        public eProductMapType eType;

        [FieldOffset(4)]
        [MarshalAs(UnmanagedType.I4)]
        public eTELDETRAProductType TELDETRAAppType;

        [FieldOffset(8)]
        [MarshalAs(UnmanagedType.I4)]
        public eKeyType TELDETRAAppKeyType;

        [FieldOffset(12)]
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 ExpiryCountDown;

        [FieldOffset(16)]
        [MarshalAs(UnmanagedType.I4)]
        public Int32 ExpiryInfo;

        /// <summary>
        /// The Bool flags from here to Engineering each marshal as a four-byte Win32 BOOL, one per
        /// slot from offset 20 to 44.
        /// </summary>
        [FieldOffset(20)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool USBL;

        [FieldOffset(24)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool LBL;

        [FieldOffset(28)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool GPS;

        [FieldOffset(32)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool ExtPosition;

        [FieldOffset(36)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool DVL;

        [FieldOffset(40)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool Pressure;

        [FieldOffset(44)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool Engineering;

        /// <summary>
        /// ExpiryType sits at 48 here, after the flags, not at 20 as in FourDNav, so the two
        /// layouts cannot share offsets past ExpiryInfo.
        /// </summary>
        [FieldOffset(48)]
        [MarshalAs(UnmanagedType.I4)]
        public eExpiryType ExpiryType;

        [FieldOffset(52)]
        [MarshalAs(UnmanagedType.I4)]
        public Int32 Status;

        /// <summary>
        /// A second run of four-byte BOOL flags resumes after Status, at offsets 56 to 64.
        /// </summary>
        [FieldOffset(56)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool ZUPT;

        [FieldOffset(60)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool ZMD;

        [FieldOffset(64)]
        [MarshalAs(UnmanagedType.Bool)]
        public bool Metrology;
        
        /// <summary>
        /// Only unsigned field besides ExpiryCountDown, marshalled as U4 in the last used slot.
        /// </summary>
        [FieldOffset(68)]
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 Sensor;
    }
}
