using System;
using System.Collections.Generic;
using System.Text;
using Ixmebex.HubHelper;

namespace HubComms
{
    /// <summary>
    /// Frames each telegram as a start byte 0xA5, two tag bytes, a two-byte length covering the
    /// whole frame, six timestamp bytes, the packet, one checksum byte and an end byte 0x5A. A
    /// 4-byte packet gives a length field of 17 and a 17-byte frame.
    /// </summary>
    public class A55AStreamFormatter : StreamFormatter
    {
        public int i;

        // Members

        protected bool m_bStarted;
        protected short m_iPktId;
        protected short m_iPktLength;

        const byte StartA5 = (byte)0xA5;
        byte End5A = 0x5A;
        /// <summary>
        /// These are the framing bytes around the packet: 1 start + 2 tag + 2 length + 6 timestamp
        /// + 1 checksum + 1 end = 13. Sending adds this to the packet length, and receiving
        /// subtracts it.
        /// </summary>
        const int MinPktLen = 13;

  
        /// ===========================================================================================================
        /// <method type="constructor">
        /// <summary>
        /// Creates a new instance of the <see cref="A55AStreamFormatter"/> class.
        /// </summary>
        /// <param name="p">The <see cref="Connection"/> class</param>
        /// </method>
        /// ===========================================================================================================
        public A55AStreamFormatter(Connection p) : base(p) {}

        /// ===========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Query whether of not this stream format supports telegrams by identifying a valid telegram in the stream
        /// </summary>
        /// <returns>true if the stream supports telegrams, otherwise false.</returns>
        /// </method>
        /// ===========================================================================================================
        public override Boolean SupportsTelegrams()
        {
            // Of the formatters in this file, only this one answers true.
            return true;
        }

        /// ===========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Handles method calls to manage the state of incoming data streams on a per transport basis.
        /// Data reception buffer conditions on the various client connections are monitored for customisation by the derived classes.
        /// </summary>
        /// <param name="bytes">The arriving byte array</param>   
        /// </method>
        /// ===========================================================================================================
        protected override bool DataReceived(ref byte[] bytes)
        {
            object o = Data;
            if (bytes == null || bytes.Length == 0)
                return false;

            lock (o)
            {
                try
                {
                    // New bytes are appended to whatever earlier calls left over, so a frame split
                    // across reads is completed here.
                    Data.AddRange(bytes);

                    // The scan starts at 0 on every call, so bytes kept from a previous call are
                    // examined again once more data has arrived.
                    int i = 0, index = 0;
                    ushort length = 0;
                    TelegramUid TagMsg = null;

                    while (i < Data.Count)
                    {
                        // Fewer than 14 bytes from i cannot hold a frame with a packet. The rest
                        // stays in Data for the next call.
                        if (Data.Count <= i + MinPktLen) 
                        {
                            // not enough data for a telegram - we need at least 13 bytes
                            break;
                        }

                        if (Data[i] == StartA5 && Data.Count > i + MinPktLen)
                        {
                            // The tag is built from the two bytes after the start byte, before the
                            // frame is known to be valid.
                            TagMsg = new TelegramUid(Data[i+1],Data[i+2]);
                            // check for a valid telegram - matching start/end
                            length = Ixmebex.HubHelper.HelperFunctions.GetUInt16(Data[i + 3], Data[i + 4]);
                            // This is the offset of the expected end byte. With i = 2 and length
                            // 17, index is 18.
                            index = i + length - 1;
                            // A length of 13 or less would mean an empty packet and is not taken
                            // as a frame. When the end byte has not arrived yet, or the byte there
                            // is not 0x5A, the scan moves on by one byte.
                            if (length > 13 && (Data.Count > index) && Data[index] == End5A)
                            {
                                Telegram telegram = new Telegram();
                                // The timestamp is the six bytes at i+5 to i+10.
                                telegram.Timestamp = Data.GetRange(i + 5, 6).ToArray();
                                // The packet starts after the timestamp and excludes the checksum
                                // and end byte. A length of 17 gives four packet bytes at i+11 to
                                // i+14.
                                telegram.Packet = Data.GetRange(i+11, length - MinPktLen).ToArray();
                                telegram.m_MsgTag = TagMsg;
                                Data.RemoveRange(0, index);
                                // TelegramReceived runs while the lock on Data is still held.
                                TelegramReceived(telegram);
                                TagMsg = null;
                                length = 0;
                                index = 0;
                                // After bytes are removed, the scan restarts from the front of
                                // Data.
                                i = 0;
                                continue;
                            }
                        }
                        i += 1;
                    }
                }
                catch (Exception e)
                {
                    // Any exception is logged and dropped. Data keeps whatever it held at that
                    // point.
                    FileWriter.LogMessage(e.ToString());
                }
            } 
            // Always false, whatever was found.
            return false;
        }

        /// ===========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Sends data formatted for as a telegram for this stream format instance.
        /// </summary>
        /// <param name="telegram">The data to be transmitted as a byte array</param>   
        /// </method>
        /// ===========================================================================================================
        public override void SendTelegram(Telegram telegram)
        {
            // Nothing is written for a telegram without data.
            if (telegram.HasData())
            {
                // wrap the packet with prefix and postfix bytes
                List<byte> l = new List<byte>();
                l.Add(StartA5);

                // The field order must match what DataReceived reads: tag, length, timestamp,
                // packet.
                l.AddRange(telegram.m_MsgTag.GetBytes());
                // The length counts the whole frame, packet plus 13, written as a short. A 4-byte
                // packet writes 17.
                l.AddRange(Ixmebex.HubHelper.HelperFunctions.ConvertToBytes((short)(telegram.Packet.Length + MinPktLen)));
                if (telegram.Timestamp == null)
                {
                    // Without a timestamp, the base class's m_EmptyTimestamp fills the timestamp
                    // slot.
                    l.AddRange(m_EmptyTimestamp);
                }
                else
                {
                    l.AddRange(telegram.Timestamp);
                }

                l.AddRange((telegram.Packet));
                // The checksum covers every byte added so far, from the start byte through the
                // packet, so it must be added before the end byte.
                l.Add(Ixmebex.HubHelper.HelperFunctions.CalculateChecksum(l));
                l.Add(End5A);
                // The whole frame goes out in a single Write.
                Write(l.ToArray());
            }
        }
    }

    /// <summary>
    /// Splits the incoming stream into telegrams that end at byte 0x0A or 0x03. Outgoing packets
    /// get CR LF appended unless they already end in 0x0A.
    /// </summary>
    public class AsciiStreamFormatter : StreamFormatter
    {
        /// ===========================================================================================================
        /// <method type="constructor">
        /// <summary>
        /// Creates a new instance of the <see cref="AsciiStreamFormatter"/> class.
        /// </summary>
        /// <param name="p">The <see cref="Connection"/> class</param>
        /// </method>
        /// ===========================================================================================================
        public AsciiStreamFormatter(Connection p) : base(p)
        {
        }

        /// ===========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Query whether of not this stream format supports telegrams by identifying a valid telegram in the stream
        /// </summary>
        /// <returns>true if the stream supports telegrams, otherwise false.</returns>
        /// </method>
        /// ===========================================================================================================
        public override Boolean SupportsTelegrams()
        {
            return false;
        }

        /// ===========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Handles method calls to manage the state of incoming data streams on a per transport basis.
        /// Data reception buffer conditions on the various client connections are monitored for customisation by the derived classes.
        /// </summary>
        /// <param name="bytes">The arriving byte array</param>   
        /// </method>
        /// ===========================================================================================================
        protected override bool DataReceived(ref byte[] bytes)
        {
            // The base class sees the bytes first, and its result is what this method returns,
            // also for null or empty input.
            bool processed = base.DataReceived(ref bytes);
            object o = Data;
            if (bytes == null || bytes.Length == 0)
                return processed ;

            lock (o)
            {
                try
                {
                    Data.AddRange(bytes);

                    int i = 0;
                    while (i < Data.Count)
                    {
                        // Either terminator ends a telegram, and the terminator stays as the last
                        // byte of the packet.
                        if (Data[i] == 0x0A || Data[i] == 0x03)
                        {
                            // splitting into lines
                            Telegram telegram = new Telegram();
                            // Bytes with no terminator yet stay in Data until a later call
                            // supplies one.
                            telegram.Packet = Data.GetRange(0, i + 1).ToArray();
                            Data.RemoveRange(0, i + 1);
                            telegram.m_MsgTag = TelegramUid.Filter_All();

                            // reset the index counter
                            i = 0;
                            // TelegramReceived runs while the lock on Data is held.
                            TelegramReceived(telegram);
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
                catch (Exception e)
                {
                    FileWriter.LogMessage(e.ToString());
                }
            }
            return processed;
        }
        public override void SendTelegram(Telegram telegram)
        {
            if (telegram.HasData())
            {
                Write(telegram.Packet);
                // A packet ending in CR alone, or in 0x03, still gets CR LF appended. The suffix
                // goes out as a second Write.
                if (telegram.Packet[telegram.Packet.Length - 1] != (byte)0x0A)
                {
                    ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                    Write(asciiEncoding.GetBytes("\r\n"));
                }
            }
        }
    }

    /// <summary>
    /// Passes received bytes on without framing. When m_bBinary is set, each byte becomes its own
    /// telegram; otherwise each arriving chunk becomes one telegram.
    /// </summary>
    public class BinaryStreamFormatter : StreamFormatter
    {
        // Members
        private Boolean m_bBinary;

        /// ===========================================================================================================
        /// <method type="constructor">
        /// <summary>
        /// Creates a new instance of the <see cref="BinaryStreamFormatter"/> class.
        /// </summary>
        /// <param name="p">The <see cref="Connection"/> class</param>
        /// <param name="bBin">A flag indicating whether or not we sending as a binary stream</param>
        /// </method>
        /// ===========================================================================================================
        public BinaryStreamFormatter(Connection p, Boolean bBin) : base(p) 
        {
            // m_bBinary is read on every DataReceived call, so changing bBinary later takes effect
            // from the next chunk.
            m_bBinary = bBin;

        }

        /// ===========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Query whether of not this stream format supports telegrams by identifying a valid telegram in the stream
        /// </summary>
        /// <returns>true if the stream supports telegrams, otherwise false.</returns>
        /// </method>
        /// ===========================================================================================================
        public override Boolean SupportsTelegrams()
        {
            return false;
        }

        // ===========================================================================================================
        /// <property type="get/set">
        /// <summary>
        /// Query the binary flag to see if it is true of false
        /// </summary>
        /// <returns>The binary flag as a Boolean type</returns>
        /// </property>
        /// ===========================================================================================================
        public bool bBinary { get => m_bBinary; set => m_bBinary = value; }

        /// ===========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Handles method calls to manage the state of incoming data streams on a per transport basis.
        /// Data reception buffer conditions on the various client connections are monitored for customisation by the derived classes.
        /// </summary>
        /// <param name="bytes">The arriving byte array</param>   
        /// </method>
        /// ===========================================================================================================
        protected override bool DataReceived(ref byte[] bytes)
        {
            bool processed = base.DataReceived(ref bytes);
            object o = Data;
            if (bytes == null || bytes.Length == 0)
                return processed;

            lock (o)
            {
                try
                {

                    Telegram telegram = null;
                
                    if (m_bBinary)
                    {
                        // Data serves only as scratch here. Each byte is added, copied out and
                        // cleared, so three arriving bytes give three one-byte telegrams and Data
                        // is left empty.
                        foreach (byte b in bytes)
                        {
                            telegram = new Telegram();
                            Data.Add(b);
                            telegram.Packet = Data.ToArray();
                            Data.Clear();
                            telegram.m_MsgTag = TelegramUid.Filter_All();
                            TelegramReceived(telegram);
                        }
                    }  
                    else
                    {
                        telegram = new Telegram();
                        // The packet is the arriving array itself, not a copy. Its size is
                        // whatever the transport delivered in one read.
                        telegram.Packet = bytes;
                        telegram.m_MsgTag = TelegramUid.Filter_All();
                        TelegramReceived(telegram);
                    }
                }
                catch (Exception e)
                {
                    FileWriter.LogMessage(e.ToString());
                }
            }
            return processed;


        }

        /// ===========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Sends data formatted for as a telegram for this stream format instance.
        /// </summary>
        /// <param name="telegram">The data to be transmitted as a byte array</param>   
        /// </method>
        /// ===========================================================================================================
        public override void SendTelegram(Telegram telegram)
        {
            if (telegram.HasData())
            { 
                Write(telegram.Packet);
            }
        }
    }
    
    /// <summary>
    /// Assembles DLE-framed packets: DLE STX starts one, DLE ETX ends it, and DLE DLE stands for a
    /// data DLE. The delivered packet keeps the framing pairs and the doubled DLEs exactly as
    /// received.
    /// </summary>
    public class ByteStuffedStreamFormatter : StreamFormatter
    {
        const int TF_DLE = 0x10;
        const int TF_STX = 0x02;
        const int TF_ETX = 0x03;

        /// <summary>
        /// Holds the packet being assembled. It survives between calls, so a frame can span several
        /// reads.
        /// </summary>
        protected List<byte> m_TelegramData = new List<byte>();

        /// ===========================================================================================================
        /// <method type="constructor">
        /// <summary>
        /// Creates a new instance of the <see cref="ByteStuffedStreamFormatter"/> class.
        /// </summary>
        /// <param name="p">The <see cref="Connection"/> class</param>
        /// </method>
        /// ===========================================================================================================
        public ByteStuffedStreamFormatter(Connection p) : base(p)
        {
        }

        /// ===========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Query whether of not this stream format supports telegrams by identifying a valid telegram in the stream
        /// </summary>
        /// <returns>true if the stream supports telegrams, otherwise false.</returns>
        /// </method>
        /// ===========================================================================================================
        public override Boolean SupportsTelegrams()
        {
            return false;
        }

        /// ===========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Handles method calls to manage the state of incoming data streams on a per transport basis.
        /// Data reception buffer conditions on the various client connections are monitored for customisation by the derived classes.
        /// </summary>
        /// <param name="bytes">The arriving byte array</param>   
        /// </method>
        /// ===========================================================================================================
        protected override bool DataReceived(ref byte[] bytes)
        {
            bool processed = base.DataReceived(ref bytes);
            object o = Data;
            if (bytes == null || bytes.Length == 0)
                return processed;

            lock (o)
            {
                try
                {
                    Data.AddRange(bytes);

                    // At least two bytes are needed so that a DLE and the byte after it are judged
                    // together. A single leftover byte waits for the next call.
                    while (1 < Data.Count)
                    {
                        if (Data[0] == TF_DLE)
                        {
                            switch (Data[1])
                            {
                                // A new start discards anything collected so far, including bytes
                                // that arrived outside a frame.
                                case TF_STX:
                                    // Start a new Tframe packet
                                    m_TelegramData.Clear();
                                    m_TelegramData.Add(TF_DLE);
                                    m_TelegramData.Add(TF_STX);
                                    break;

                                case TF_ETX:
                                    m_TelegramData.Add(TF_DLE);
                                    m_TelegramData.Add(TF_ETX);
                                    Telegram telegram = new Telegram();
                                    telegram.Packet = m_TelegramData.ToArray();
                                    telegram.m_MsgTag = TelegramUid.Filter_All();
                                    // The pair is consumed here because the continue below skips
                                    // the shared removal after the switch.
                                    Data.RemoveRange(0, 2);
                                    TelegramReceived(telegram);
                                    m_TelegramData.Clear();
                                    // Without this continue, the RemoveRange after the switch
                                    // would drop two more bytes.
                                    continue;
                                default:
                                    // Both branches add the DLE and the following byte unchanged,
                                    // so DLE DLE stays as two bytes in the packet.
                                    if (Data[1] == TF_DLE)     // Escape DLE
                                    {
                                        m_TelegramData.Add(TF_DLE);
                                        m_TelegramData.Add(TF_DLE);
                                    }
                                    else
                                    {
                                        m_TelegramData.Add(TF_DLE);
                                        m_TelegramData.Add(Data[1]);
                                    }
                                    break;
                            }

                            Data.RemoveRange(0, 2);
                        }
                        else
                        {
                            // Bytes outside a frame are collected too, and the next DLE STX clears
                            // them.
                            m_TelegramData.Add(Data[0]);
                            Data.RemoveAt(0);
                        }
                    }
                }
                catch (Exception e)
                {
                    // On an exception the partial packet is dropped, but Data keeps its unread
                    // bytes.
                    m_TelegramData.Clear();
                    FileWriter.LogMessage(e.ToString());
                }
            }
            return processed;
        }

        /// ===========================================================================================================
        /// <method type="function">
        /// <summary>
        /// Sends data formatted for as a telegram for this stream format instance.
        /// </summary>
        /// <param name="tg">The data to be transmitted as a byte array</param>   
        /// </method>
        /// ===========================================================================================================
        public override void SendTelegram(Telegram tg)
        {
            // The packet is written exactly as given, straight through the connection. No DLE
            // framing or doubling is added, and HasData is not checked.
            m_Connection.Write(tg.Packet);
        }
    }
}
