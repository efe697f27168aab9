/*
 * Holds one beacon's address, interrogate and reply channel strings, band type, status and
 * frequency band as plain settable properties filled by the constructor.
 */
using System.Windows;


namespace Ixmebex.UI
{
    public class BeaconAddressInfo
    {
        public BeaconAddressInfo(string addr, string sInterrogateChannel, string sReplyChannel, BandType bt, Status st, UiFrequencyBand freqBand = UiFrequencyBand.MF)
        {
            Address = addr;
            InterrogateChannel = sInterrogateChannel;
            ReplyChannel = sReplyChannel;
            BandType = bt;
            State = st;
            FrequencyBand = freqBand;
        }
        public string Address { get; set; }
        public string InterrogateChannel { get; set; }
        public string ReplyChannel { get; set; }
        public BandType BandType { get; set; }
        public Status State { get; set; }

        public UiFrequencyBand FrequencyBand { get; set; }

        /// <summary>
        /// The constructor does not set this, so it starts false; ResponderPort likewise starts
        /// null.
        /// </summary>
        public bool ResponderMode { get; set; }

        public string ResponderPort { get; set; }
    }
}
