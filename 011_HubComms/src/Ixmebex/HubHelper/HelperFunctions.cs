using System;
using System.Collections.Generic;
using System.Text;

namespace Ixmebex.HubHelper
{
    /// <summary>
    /// Byte helpers shared by the framings. Words go on the wire low byte first.
    /// </summary>
    public static class HelperFunctions
    {
        public static ushort GetUInt16(byte b1, byte b2)
        {
            return (ushort)(b1 | (b2 << 8));
        }

        public static List<byte> ConvertToBytes(short n)
        {
            return new List<byte> { (byte)(n & 0xFF), (byte)((n >> 8) & 0xFF) };
        }

        /// <summary>
        /// XOR of all the bytes.
        /// </summary>
        public static byte CalculateChecksum(List<byte> data)
        {
            byte cs = 0;
            foreach (byte b in data)
            {
                cs ^= b;
            }
            return cs;
        }

        /// <summary>
        /// 16 bit sum of all the bytes.
        /// </summary>
        public static ushort CalculateGDTChecksum(List<byte> data)
        {
            ushort cs = 0;
            foreach (byte b in data)
            {
                cs += b;
            }
            return cs;
        }

        /// <summary>
        /// Reads four ASCII hex digits, high byte first.
        /// </summary>
        public static ushort GetUInt16FromHex(byte[] hex)
        {
            return Convert.ToUInt16(Encoding.ASCII.GetString(hex), 16);
        }

        /// <summary>
        /// Each byte as two upper-case ASCII hex digits.
        /// </summary>
        public static IEnumerable<byte> ConvertToHex(List<byte> data)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in data)
            {
                sb.Append(b.ToString("X2"));
            }
            return Encoding.ASCII.GetBytes(sb.ToString());
        }
    }
}
