using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Ixmebex.HubHelper
{
    /// <summary>
    /// Tag of a telegram: a source (lever arm) byte and a message id, sent in that order. The hub's
    /// pipe filters take it as four hex digits, lever arm first ("0001" is message 1 from source 0).
    /// </summary>
    public class TelegramUid : XmlHelper
    {
        public static class eSrcId
        {
            public const byte PAGE = 0;
        }

        /// <summary>
        /// Telegrams on the alarm port carry message 0x5B.
        /// </summary>
        public static class eTypeID
        {
            public const byte ALARM = 0x5B;
        }

        /// <summary>
        /// The source byte's top bit says that a timestamp follows the tag in a stuffed frame.
        /// </summary>
        private const byte TimestampBit = 0x80;
        private const byte Undefined = 0xFF;

        public byte LeverArm { get; private set; }
        public ushort Msg { get; private set; }

        /// <summary>
        /// Both bytes as one value, lever arm in the high byte.
        /// </summary>
        public ushort m_TgType
        {
            get { return (ushort)((LeverArm << 8) | (Msg & 0xFF)); }
        }

        public TelegramUid(byte leverArm, ushort msg)
        {
            LeverArm = leverArm;
            Msg = msg;
        }

        public TelegramUid(XmlElement el)
        {
            ushort n = ushort.Parse(GetXmlString(el, "Filter", Filter_None().ToString()), NumberStyles.HexNumber);
            LeverArm = (byte)(n >> 8);
            Msg = (ushort)(n & 0xFF);
        }

        /// <summary>Unframed data: every line or block read from a plain stream.</summary>
        public static TelegramUid Filter_All() { return new TelegramUid(Undefined, Undefined); }
        /// <summary>Commands and replies between the console and the hub manager.</summary>
        public static TelegramUid Filter_Manager() { return new TelegramUid(0, 0xFE); }
        /// <summary>Text commands for the instrument (telegram LsCommand).</summary>
        public static TelegramUid Filter_LsCommand() { return new TelegramUid(0, 0); }
        /// <summary>A filter that passes nothing: the undefined message.</summary>
        public static TelegramUid Filter_None() { return new TelegramUid(0, Undefined); }

        public IEnumerable<byte> GetBytes()
        {
            return new byte[] { LeverArm, (byte)Msg };
        }

        public bool IsTSBitSet()
        {
            return (LeverArm & TimestampBit) != 0;
        }

        /// <summary>
        /// True for a real message id, false for the undefined one the filters use.
        /// </summary>
        public bool IsValid()
        {
            return Msg < Undefined;
        }

        public override void SetConfig(XmlDocument doc, XmlElement el)
        {
            SetXmlString(doc, el, "Filter", ToString());
        }

        public override bool Equals(object obj)
        {
            TelegramUid other = obj as TelegramUid;
            return (other != null) && (other.LeverArm == LeverArm) && (other.Msg == Msg);
        }

        public override int GetHashCode()
        {
            return m_TgType;
        }

        public override string ToString()
        {
            return m_TgType.ToString("X4");
        }
    }
}
