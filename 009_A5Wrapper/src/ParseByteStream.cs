/*
 * Reassembles telegrams from a byte stream fed one byte at a time, and hands each complete one to
 * subscribed callbacks as a TelegramWrapper. ProcessByte scans for raw packets that start with
 * 0xA5, carry a length field and end with 0x5A. ProcessByteStuffed instead decodes a DLE-escaped
 * stream in which DLE STX and DLE ETX bracket each frame, and ProcessBuffer splits the collected
 * frame. Both paths share m_Buffer and lock on it. Each telegram goes through
 * FireTelegramReceived, which first records its uid in the list that GetTypes returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ixmebex.HubHelper;

namespace A5Wrapper
{
    public class ParseByteStream
    {
        private List<byte> m_Buffer = new List<byte>();
        private byte[] m_EmptyTimestamp = new byte[6];
        /// <summary>
        /// When true, ProcessBuffer reads the last frame byte as the checksum; otherwise it reads
        /// the last four bytes as an ASCII checksum string.
        /// </summary>
        public bool m_b1ByteChecksum = false;
        private const byte StartA5 = 0xA5;
        private byte End5A = 0x5A;
        /// <summary>
        /// A packet's bytes besides its payload are the start byte, two uid bytes, two length
        /// bytes, six timestamp bytes, the checksum and the end marker, so the length field equals
        /// 13 plus the payload size.
        /// </summary>
        private const int MinPktLen = 13;
        private List<TelegramUid> m_nTypes = new List<TelegramUid>();

        /// <summary>
        /// Returns the live list rather than a snapshot.
        /// </summary>
        public List<TelegramUid> GetTypes()
        {
            return m_nTypes;
        }

        public delegate void TelegramReceivedEvent(TelegramWrapper tc);
        private TelegramReceivedEvent m_TelegramReceivedEvent;

        public void SubscribeToTelegramReceived(TelegramReceivedEvent tre)
        {
            m_TelegramReceivedEvent += tre;
        }

        public void UnsubscribeFromTelegramReceived(TelegramReceivedEvent tre)
        {
            m_TelegramReceivedEvent -= tre;
        }

        private void FireTelegramReceived(TelegramWrapper tw)
        {
            // The type is recorded before subscribers run, so a handler that calls GetTypes
            // already finds this uid.
            AddType(tw);
            if (m_TelegramReceivedEvent != null)
            {
                m_TelegramReceivedEvent(tw);
            }
        }

        public void ProcessByte(byte b)
        {
            lock (m_Buffer)
            {
                try
                {
                    m_Buffer.Add(b);
                    int i = 0;
                    int e = 0;
                    ushort nLen = 0;
                    TelegramUid nUid = null;
                    while (i < m_Buffer.Count)
                    {
                        // A header can only be read once more than MinPktLen bytes lie at or after
                        // i, so scanning stops here and resumes on a later call.
                        if (m_Buffer.Count <= (i + MinPktLen)) break;

                        if (m_Buffer[i] == 0xA5 && m_Buffer.Count > (i + MinPktLen))
                        {
                            nUid = new TelegramUid(m_Buffer[i + 1], m_Buffer[i + 2]);
                            nLen = HelperFunctions.GetUInt16(m_Buffer[i + 3], m_Buffer[i + 4]);
                            // e indexes the expected end marker. With i = 0 and a length of 16, e
                            // = 15, the payload is bytes 11 to 13 and the checksum is byte 14.
                            e = (i + nLen) - 1;
                            if ((nLen > MinPktLen) && m_Buffer.Count > e && m_Buffer[e] == End5A)
                            {
                                TelegramWrapper telegram = new TelegramWrapper();
                                telegram.m_TimeStamp = m_Buffer.GetRange(i + 5, 6).ToArray();
                                telegram.m_Data = m_Buffer.GetRange(i + 11, nLen - MinPktLen).ToArray();
                                telegram.m_Tuid = nUid;
                                telegram.m_Len = nLen;
                                telegram.m_Checksum = telegram.ByteAsHex(m_Buffer[i + nLen - 2]);
                                // Drops everything before index e, including unmatched bytes ahead
                                // of the packet, then rescans from 0.
                                m_Buffer.RemoveRange(0, e);
                                FireTelegramReceived(telegram);
                                nUid = null;
                                nLen = 0;
                                e = 0;
                                i = 0;
                                continue;
                            }
                        }
                        i++;
                    }
                }
                catch (Exception ex)
                {
                    ;
                }
            }
        }

        private byte TF_DLE = 0x10;
        private byte TF_STX = 0x02;
        private byte TF_ETX = 0x03;
        private bool m_bEscapedByte = false;
        private bool bValid = false;

        public void ProcessByteStuffed(byte b)
        {
            lock (m_Buffer)
            {
                try
                {
                    // A byte after DLE is a control code. STX discards what was collected and
                    // opens a frame. ETX closes the frame and parses it only if an STX opened it.
                    // Any other byte, such as a second DLE, is kept as literal data.
                    if (m_bEscapedByte == true)
                    {
                        if (b == TF_STX)
                        {
                            m_Buffer.Clear();
                            bValid = true;
                        }
                        else if (b == TF_ETX)
                        {
                            if (bValid == true)
                            {
                                ProcessBuffer();
                            }
                            bValid = false;
                        }
                        else
                        {
                            // is just an escaped DLE
                            m_Buffer.Add(b);
                        }
                        m_bEscapedByte = false;
                    }
                    else
                    {
                        if (b == TF_DLE)
                        {
                            m_bEscapedByte = true;
                        }
                        else
                        {
                            m_Buffer.Add(b);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ;
                }
            }
        }

        /// <summary>
        /// The unescaped frame is two uid bytes, then six timestamp bytes if the uid's TS bit is
        /// set, then the payload and the checksum. For example, a 20-byte frame with a timestamp
        /// and a four-byte checksum gives payload bytes 8 to 15 and checksum bytes 16 to 19. Here
        /// m_Len is the payload size, whereas ProcessByte stores the whole packet length.
        /// </summary>
        private void ProcessBuffer()
        {
            int nOffSet = 2;
            TelegramWrapper telegram = new TelegramWrapper();
            telegram.m_Tuid = new TelegramUid(m_Buffer[0], m_Buffer[1]);
            if (telegram.m_Tuid.IsTSBitSet())
            {
                telegram.m_TimeStamp = m_Buffer.GetRange(2, 6).ToArray();
                nOffSet = 8;
            }
            else
            {
                // Six zero bytes stand in so that ToDisplay can still read six timestamp entries.
                telegram.m_TimeStamp = new byte[6];
            }
            if (m_b1ByteChecksum == true)
            {
                telegram.m_Data = m_Buffer.GetRange(nOffSet, m_Buffer.Count - (nOffSet + 1)).ToArray();
                telegram.m_ChecksumByte = m_Buffer[m_Buffer.Count - 1];
            }
            else
            {
                telegram.m_Data = m_Buffer.GetRange(nOffSet, m_Buffer.Count - (nOffSet + 4)).ToArray();
                ASCIIEncoding e2 = new ASCIIEncoding();
                telegram.m_Checksum = e2.GetString(m_Buffer.GetRange(m_Buffer.Count - 4, 4).ToArray());
            }
            telegram.m_Len = (ushort)telegram.m_Data.Length;
            FireTelegramReceived(telegram);
        }

        private void AddType(TelegramWrapper tw)
        {
            if (!HasType(tw.m_Tuid))
            {
                m_nTypes.Add(tw.m_Tuid);
            }
        }

        /// <summary>
        /// A linear search in which matches are judged by TelegramUid.Equals.
        /// </summary>
        private bool HasType(TelegramUid n)
        {
            bool b = false;
            foreach (TelegramUid n2 in m_nTypes)
            {
                if (n2.Equals(n))
                {
                    b = true;
                    break;
                }
            }
            return b;
        }
    }
}
