/*
 * Decodes and encodes checksummed telegrams on top of the stuffed-stream base class.
 * ConvertToTelegram splits a received frame into tag, timestamp, packet and a four-character hex
 * checksum, and passes the telegram on only when the checksum matches. SendTelegram frames an
 * outgoing telegram between 0x10 0x02 and 0x10 0x03, doubling each 0x10 in the content; one tag is
 * instead written out as a raw packet. Both paths build the checksummed content through
 * GetChecksum.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Ixmebex.HubHelper;

namespace HubComms
{
    /// <summary>
    /// Generic class to take a stream, and convert into telegrams.
    /// </summary>
    public class LoadStuffedStreamFormatter : LsStuffedStreamFormatter
    {
        private Stopwatch m_StopWatch = new Stopwatch();
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="p">Connection</param>
        public LoadStuffedStreamFormatter(Connection p)
            : base(p)
        { }
        /// <summary>
        /// Check the sizea and checksum of the data, and convert into a telegram to send to the reception event.
        /// </summary>
        protected override void ConvertToTelegram()
        {
            // Frame layout: bytes 0-1 are the tag, bytes 2-7 the timestamp, then the packet, then
            // 4 hex characters of checksum. More than 12 bytes means at least one packet byte; for
            // example, 20 bytes give an 8-byte packet at 8-15 and the checksum at 16-19.
            if (m_TelegramData.Count > 12)
            {
                Telegram tg = new Telegram();
                tg.m_StopWatch.Start();
                tg.m_MsgTag = new TelegramUid(m_TelegramData[0], m_TelegramData[1]);
                tg.Timestamp = m_TelegramData.GetRange(2, 6).ToArray();
                tg.Packet = m_TelegramData.GetRange(8, m_TelegramData.Count - 12).ToArray();
                List<byte> lsContent = new List<byte>(tg.Packet.Count() + 12);
                ushort nCS = GetChecksum(tg, ref lsContent);
                ushort n2 = HelperFunctions.GetUInt16FromHex(m_TelegramData.GetRange(m_TelegramData.Count - 4, 4).ToArray());
                // The stopwatch restarts on each good telegram; on a mismatch the frame is logged
                // and dropped.
                if (nCS == n2)
                {
                    TelegramReceived(tg);
                    m_StopWatch.Reset();
                    m_StopWatch.Start();
                }
                else
                {
                    String sMsg = String.Format("Checksum failed, received {0}, expected {1}", n2.ToString(), nCS.ToString());
                    FileWriter.LogMessage(sMsg);
                }
            }
        }
        /// <summary>
        /// Build the checksummed content of a telegram
        /// </summary>
        /// <param name="tg">telegram</param>
        /// <param name="Content">receives tag, timestamp and packet</param>
        /// <returns>checksum of the content</returns>
        protected ushort GetChecksum(Telegram tg, ref List<byte> Content)
        {
            Content.AddRange(tg.m_MsgTag.GetBytes());
            // A missing timestamp is replaced by m_EmptyTimestamp so the content can still be
            // checksummed.
            if (tg.Timestamp == null)
                Content.AddRange(m_EmptyTimestamp);
            else
                Content.AddRange(tg.Timestamp);
            Content.AddRange(tg.Packet);
            return HelperFunctions.CalculateGDTChecksum(Content);
        }

        public override void SendTelegram(Telegram tg)
        {
            // The tag with LeverArm 64 and Msg 253 skips framing: its packet goes to the
            // connection unchanged.
            if (tg.m_MsgTag.LeverArm == 64 && tg.m_MsgTag.Msg == 253)
            {
                m_Connection.Write(tg.Packet);
            }
            else
            {
                List<byte> lsOut = new List<byte>(tg.Packet.Count() + 12);
                List<byte> lsContent = new List<byte>(tg.Packet.Count() + 12);
                lsOut.Add(0x10);
                lsOut.Add(0x02);
                ushort nCS = GetChecksum(tg, ref lsContent);
                foreach (byte b in lsContent)
                {
                    // Doubling 0x10 keeps content bytes from being taken as frame markers; for
                    // example, 0x10 0x41 is sent as 0x10 0x10 0x41.
                    if (b == 0x10)
                    {
                        lsOut.Add(0x10);
                    }
                    lsOut.Add(b);
                }

                // The checksum is appended as hex after the stuffed content and is not stuffed
                // itself.
                lsContent = HelperFunctions.ConvertToBytes((short)nCS);
                lsContent.Reverse();
                lsOut.AddRange(HelperFunctions.ConvertToHex(lsContent));
                lsOut.Add(0x10);
                lsOut.Add(0x03);
                Write(lsOut.ToArray());
            }

        }
    }
}
