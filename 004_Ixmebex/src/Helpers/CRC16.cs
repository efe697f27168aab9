namespace Ixmebex.Helpers
{
    /// <summary>
    /// CRC-16/CCITT as used by XModem-CRC: polynomial 0x1021, start value 0, no final XOR.
    /// </summary>
    public static class CRC16
    {
        public static ushort CRC16_ccitt(byte[] buf, int off, int len)
        {
            ushort crc = 0;
            for (int i = off; i < off + len; i++)
            {
                crc ^= (ushort)(buf[i] << 8);
                for (int b = 0; b < 8; b++)
                {
                    crc = ((crc & 0x8000) != 0) ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
                }
            }
            return crc;
        }
    }
}
