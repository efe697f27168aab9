/*
 * Sequential layout for native marshalling, fields kept in declared order.
 */
using System;
using System.Runtime.InteropServices;
 
namespace Ixmebex.Security
{
    [StructLayout(LayoutKind.Sequential)]
    [Serializable]
    public struct DK2InfoStruct
    {
        public int Size;
        /// <summary>
        /// Marshalled inline as exactly three bytes, not as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] 
        public Byte[] DUSN;
        public Byte Rollover;
        public Byte Version;
        public UInt16 Handle;
        public bool bRemote;
    }
}
