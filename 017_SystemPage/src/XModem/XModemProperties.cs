using System.IO;

namespace XModem
{
    /// <summary>
    /// Progress of one transfer, handed to the caller's handler on each change. IOStream is the
    /// file being sent; it stays open until the handler closes it.
    /// </summary>
    public class XModemProperties
    {
        public XModemStatus Status = XModemStatus.RUNNING;
        public FileStream IOStream = null;
        public long NoOfBytesTx = 0;
        public long TotalNoOfBytes = 0;
    }
}
