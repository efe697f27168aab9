using System;

namespace CustomExtension
{
  public static class BitConverterExtension
  {
    // Assumes b is little-endian.
    // Assumes len(b) == 8.
    // Only the least-significant bytes of b, between startOf and nBytes, are
    // from data. The rest are signed extended from the msb, set to 1 when the
    // msb is 1. An int64 value is produced from the resultant buffer.
    public static Int64 ToExtInt64( this byte[] b, byte[] data,
                                    uint nBytes, uint startOf )
    {
      // Start from an all-zero 8-byte buffer so bytes past nBytes read as zero unless the sign
      // fill below overwrites them.
      byte[] r = BitConverter.GetBytes((Int64)0);
      int i = 0;
      // The do-while always copies at least one byte, even when nBytes is 0; nBytes above 8
      // overruns r.
      do {
        r[i] = data[startOf++];
        ++i;
      } while (i < nBytes);

      // Sign bit of the last copied byte; with nBytes 2 and data 0x34 0xF2 the result is filled
      // with 0xFF and reads as -3532.
      int chk = (r[i-1] & 0x80);
      if (i < 8 && chk == 0x80) {
        while (i < 8) r[i++] = 0xFF;
      }

      return BitConverter.ToInt64(r, 0);
    }
    // Only the bytes of b, between startOf and nBytes, are from data.
    // The rest are set to zero.
    // An uint64 value is produced from the resultant buffer.
    public static UInt64 ToExtUInt64( this byte[] b, byte[] data,
                                      uint nBytes, uint startOf )
    {
      // Unsigned form: the upper bytes stay zero, so data 0x34 0xF2 with nBytes 2 gives 62004.
      byte[] r = BitConverter.GetBytes((UInt64)0);
      int i = 0;
      do {
        r[i] = data[startOf++];
        ++i;
      } while (i < nBytes);

      return BitConverter.ToUInt64(r, 0);
    }
  }
}
