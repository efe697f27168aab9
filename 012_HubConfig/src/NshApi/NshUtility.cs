/*
 * Converts between raw bytes and the NSH timestamped word stream, in which every item is a
 * big-endian 32-bit word. A 0xFFFFFFFF word marks that the next word is a seconds value. Any other
 * word carries nanoseconds in its upper 24 bits and one data byte in its low 8 bits. All state is
 * static: NshDecode keeps a partial word and the pending-seconds flag between calls, and NshEncode
 * and NshDecode share the seconds value, so one stream is handled at a time.
 */
using System;
using System.Collections.Generic;

using Ixmebex.Communication;

namespace NshApi
{
    public class NshUtility
    {
        #region NshEncode - converts data to the correct NSH format - uses global Timestamp variable to assign the packet related timestamp
        public static byte[] NshEncode(byte[] Data)
        {


            // Two header words plus one word per data byte, so 3 bytes give 20 output bytes.
            byte[] bRet = new byte[(Data.Length + 2) * 4];

            int iMsg = 0; //index where new data will be stored

            //Write 'now'
            SetBytes(ref bRet, ref iMsg, 0xFFFFFFFF);

            //Write seconds
            if (m_nSecondsToSend > 0)
            {
                // A pending m_nSecondsToSend is sent once and then cleared; otherwise the last
                // decoded seconds value is reused.
                SetBytes(ref bRet, ref iMsg, m_nSecondsToSend);
                m_nSecondsToSend = 0;
            }
            else
            {
                SetBytes(ref bRet, ref iMsg, m_nSeconds);
            }

            //Write nano seconds of port id (zero)
            Int64 nanosecs = m_nNanoSecsToSend & 255;

            foreach (byte p in Data)
            {
                //First byte is time-stamp
                nanosecs += p; //current data packet
                // Data {0x41, 0x42} with seconds 5 and nothing pending gives FF FF FF FF, 00 00 00
                // 05, 00 00 00 41, 00 00 00 42.
                SetBytes(ref bRet, ref iMsg, nanosecs);
                nanosecs = 0; //further data packets are zero timestamp
            }

            return bRet;
        }


        /// <summary>
        /// Writes the low 32 bits of lVal most significant byte first and advances Index by 4; any
        /// higher bits are dropped.
        /// </summary>
        protected static void SetBytes(ref byte[] a, ref int Index, Int64 lVal)
        {
            a[Index++] = Convert.ToByte((lVal >> 24) & 255);
            a[Index++] = Convert.ToByte((lVal >> 16) & 255);
            a[Index++] = Convert.ToByte((lVal >> 8) & 255);

            a[Index++] = Convert.ToByte((lVal >> 0) & 255);
        }
        #endregion NshEncode

        #region NshDecode
        public static byte[] NshDecode(ref byte[] data)
        {

            List<Byte> lsRet = new List<byte>();

            UInt32 value = 0;  //hold the first 32-bit word

            Int64 nseconds = m_nSeconds;
            Int64 nnanosecs = m_nNanoSecs;

            foreach (byte p in data)
            {


                // Bytes are gathered four at a time. Because the index and buffer are static, a
                // word split across two calls is completed on the next call.
                if (m_nTimestampIndex > 3) m_nTimestampIndex = 0;

                m_NshData[m_nTimestampIndex++] = p;

                if (m_nTimestampIndex == 4)
                {
                    m_nTimestampIndex = 0;
                    //got a complete timestamp
                    int i;
                    value = 0;
                    // Assembles the word big-endian, so 00 00 01 41 gives 0x141.
                    for (i = 0; i < 4; i++)
                        value += (UInt32)m_NshData[i] << (24 - (i * 8)); //import bytes into 32-bit unsigned int, 8 bits per byte


                    if (value == 0xFFFFFFFF)
                    {
                        // The marker carries no data; the word after it is taken as seconds.
                        m_bSecondsRollover = true;
                    }
                    else
                    {
                        if (m_bSecondsRollover == true)
                        {
                            nseconds = value;
                            m_bSecondsRollover = false;
                        }
                        else
                        {
                            // For 0x141 this gives nanoseconds 1 and data byte 0x41; only the low
                            // byte reaches the output.
                            nnanosecs = value >> 8;
                            lsRet.Add(m_NshData[3]);
                        }
                    }

                    // While m_bSetTime is set, the shared fields are updated after every word, and
                    // this also feeds the seconds that NshEncode sends.
                    if (m_bSetTime == true)
                    {
                        m_nSeconds = nseconds;
                        m_nNanoSecs = nnanosecs;
                    }
                }


            }
            return lsRet.ToArray();
        }
        #endregion NshDecode



        protected static byte m_nTimestampIndex = 0;

        protected static Int64 m_nSeconds = 0;
        protected static byte[] m_NshData = new byte[4]; // size of timestamp

        protected static bool m_bSecondsRollover = false;
        protected static bool m_bSetTime = true;
        protected static Int64 m_nNanoSecs = 0;
        protected static Int64 m_nSecondsToSend = 0;
        protected static Int64 m_nNanoSecsToSend = 0;
    }
}
