using System.Text;
using A5Wrapper;
using FeedPages;

namespace TeldetraConsole
{
    /// <summary>
    /// The Lodestar link of a stand-alone Lodestar window: commands go straight to the instrument
    /// as text, and its text comes straight back, with no hub framing.
    /// </summary>
    public class LsPortWrap : LodestarPort
    {
        public LsPortWrap()
            : base()
        {
            SetPort();
        }

        public override bool Execute(string sCmd)
        {
            return Execute(Encoding.ASCII.GetBytes(sCmd));
        }

        public override bool Execute(byte[] sCmd)
        {
            bool bRet = false;
            if (m_Connection != null)
            {
                m_Connection.Write(sCmd);
                bRet = true;
            }
            return bRet;
        }

        protected override bool DataHandler(ref byte[] bData)
        {
            TelegramWrapper tw = new TelegramWrapper();
            tw.m_Data = bData;
            ReceiveTg(tw);
            return false;
        }
    }
}
