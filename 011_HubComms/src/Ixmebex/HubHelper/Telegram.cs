using System.Diagnostics;

namespace Ixmebex.HubHelper
{
    /// <summary>
    /// One message as it travels through the hub: its tag, an optional 6 byte timestamp and the
    /// packet bytes.
    /// </summary>
    public class Telegram
    {
        public TelegramUid m_MsgTag = TelegramUid.Filter_All();
        public Stopwatch m_StopWatch = new Stopwatch();

        public byte[] Packet { get; set; }

        /// <summary>
        /// Six bytes, or null when the telegram carries none.
        /// </summary>
        public byte[] Timestamp { get; set; }

        public bool HasData()
        {
            return (Packet != null) && (Packet.Length > 0);
        }
    }

    public delegate void TelegramReceivedHandler(Telegram t);
}
