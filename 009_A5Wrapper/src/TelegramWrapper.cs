/*
 * Holds one parsed telegram and formats it as hex text. ToDisplay builds five display columns, and
 * WriteHex renders a whole byte array as dump lines, both through GetLineHex and ByteAsHex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ixmebex.HubHelper;

namespace A5Wrapper
{
    public class TelegramWrapper
    {
        public Byte [] m_Data;
        public Byte []  m_TimeStamp;
        public TelegramUid m_Tuid;
        public ushort m_Len;
        public string m_Checksum;
        public byte m_ChecksumByte;
        public bool m_bIsValid = false;

        /// <summary>
        /// Expects m_TimeStamp to hold six bytes and m_Tuid and m_Data to be set, as both parse
        /// paths do. Only the first 16 payload bytes are shown. The checksum column prefers the
        /// text checksum and falls back to the single byte.
        /// </summary>
        public string[] ToDisplay()
        {
            string[] s = new string[5];
            s[0] = String.Format("{0}{1}{2}{3}{4}{5}", ByteAsHex(m_TimeStamp[0]), ByteAsHex(m_TimeStamp[1]), ByteAsHex(m_TimeStamp[2])
            , ByteAsHex(m_TimeStamp[3]), ByteAsHex(m_TimeStamp[4]), ByteAsHex(m_TimeStamp[5]));
            s[1] = m_Tuid.ToString();
            s[2] = Convert.ToString(m_Len);
            s[3] = GetLineHex(m_Data, 0);
            if (string.IsNullOrEmpty(m_Checksum))
            {
                s[4] = ByteAsHex(m_ChecksumByte);
            }
            else
            {
                s[4] = m_Checksum;
            }
            return s;
        }

        public string ByteAsHex(byte bData)
        {
            const string HEX_CHARS = "0123456789ABCDEF";
            // Splits the byte into nibbles and prints the high one first. For example, 0x3C gives
            // b2 = 3 and b1 = 12, so "3C".
            byte b1 = (byte)(bData & 0x0F);
            byte b2 = (byte)(bData >> 4 );
            return String.Format("{0}{1}", HEX_CHARS[b2], HEX_CHARS[b1]);
        }

        /// <summary>
        /// Builds one 16-slot line from nOffset: hex pairs with an extra gap after the eighth, then
        /// the ASCII column. Slots past the array end are padded with spaces.
        /// </summary>
        private string GetLineHex(byte[] Data, int nOffset)
        {
            string s = "";
            string s2 = " ";
            ASCIIEncoding e = new ASCIIEncoding();
            int nOff;
            string s3 = "";
            for (int i = 0; i < 16; i++)
            {
                nOff = nOffset + i;
                if (Data.Length > nOff)
                {
                    s += ByteAsHex(Data[nOff]);
                    s3 = e.GetString(Data, nOff, 1);
                }
                else
                {
                    s += "  ";
                    s3 = " ";
                }
                if (i == 7)
                {
                    s += "  ";
                }
                else
                {
                    s += " ";
                }
                if (string.IsNullOrEmpty(s3))
                {
                    s3 = ".";
                }
                s2 += s3;
            }
            s += s2;
            return s;
        }

        public string[] WriteHex(byte[] Data)
        {
            List<string> NewData = new List<string>();
            string s;
            // Produces one line per 16 bytes, so an empty array yields no lines.
            for (int i = 0; i < Data.Length; i += 16)
            {
                s = GetLineHex(Data, i);
                NewData.Add(s);
            }
            return NewData.ToArray();
        }
    }
}
