/*
 * Describes a network client port with an address, a socket number and a stream format, which it
 * can read from XML and write back. Most logging, naming, UDP and retry members of its interfaces
 * return constants or ignore their argument, so only the address, socket and format carry state.
 * UpdateDetails copies the address and socket from another network client and reports whether
 * either changed.
 */
using System.Net;
using System.Xml;
using HubHelper = Ixmebex.HubHelper;
using HubComms;
using PageInterfaces;
using System; // Needed for Exception

namespace FeedPages
{
    public class LodestarPortCfg : HubHelper.XmlHelper, INetClient, IPortConfig
    {
        public LodestarPortCfg()
        {
            // Defaults to the first address the local host name resolves to, and to socket 4003.
            IpAddress = Dns.GetHostAddresses(Dns.GetHostName())[0];

            SocketId = 4003;
        }

        public LodestarPortCfg(IPAddress pIp, uint nSocket)
        {
            IpAddress = pIp;
            SocketId = nSocket;
        }

        public LodestarPortCfg(XmlElement el)
        {
            // The local address serves only as the default when the IpAddress value is missing;
            // IPAddress.Parse and Convert.ToUInt32 throw FormatException on text they cannot read.
            IpAddress = Dns.GetHostAddresses(Dns.GetHostName())[0];

            IpAddress = IPAddress.Parse(GetXmlString(el, "IpAddress", IpAddress.ToString()));
            SocketId = Convert.ToUInt32(GetXmlString(el, "SocketId", "4003"));

            // The default "ASCII" passes through ConvertStreamFormat like any stored value.
            m_Format = ConvertStreamFormat(GetXmlString(el, "Format", "ASCII"));
        }

        /// <summary>
        /// Writes one child element, named by s_ConfigId, that holds the socket, address and
        /// format. A single format is written as its enum name, which ConvertStreamFormat reads
        /// back because it lowercases before matching.
        /// </summary>
        public override void SetConfig(XmlDocument doc, XmlElement el)
        {
            XmlElement Root = doc.CreateElement(s_ConfigId);
            el.AppendChild(Root);
            SetXmlString(doc, Root, "SocketId", SocketId.ToString());
            SetXmlString(doc, Root, "IpAddress", IpAddress.ToString());
            SetXmlString(doc, Root, "Format", m_Format.ToString());
        }

        public override string ToString()
        {
            return string.Format("{0}:{1}", IpAddress, SocketId);
        }

        /// <summary>
        /// Matching is case-insensitive and accepts either a long name or a short code, and
        /// anything unrecognised becomes ASCII. The nsh forms combine two flags; for example, "nl"
        /// gives Nsh | LsStuff.
        /// </summary>
        protected static StreamFormat ConvertStreamFormat(string s)
        {
            StreamFormat sf = StreamFormat.ASCII;
            switch (s.ToLower())
            {
                case "ascii":
                case "a":
                    sf = StreamFormat.ASCII;
                    break;
                case "bytestuffed":
                case "b":
                    sf = StreamFormat.ByteStuffed;
                    break;
                case "a5":
                    sf = StreamFormat.A5;
                    break;
                case "lsstuff":
                case "l":
                    sf = StreamFormat.LsStuff;
                    break;
                case "nshlsstuffed":
                case "nl":
                    sf = StreamFormat.Nsh | StreamFormat.LsStuff;
                    break;
                case "nshascii":
                case "n":
                    sf = StreamFormat.Nsh | StreamFormat.ASCII;
                    break;
            }
            return sf;
        }

        #region Implimentation of INetClient

        public IPAddress GetIpAddress()
        {
            return IpAddress;
        }

        public uint GetSocketId()
        {
            return SocketId;
        }

        /// <summary>
        /// This port never reports UDP or retry, and the matching setters ignore their argument.
        /// </summary>
        public bool GetUdp()
        {
            return false;
        }

        public bool GetRetry()
        {
            return false;
        }

        public void SetIpAddress(IPAddress n)
        {
            IpAddress = n;
        }

        public void SetSocketId(uint n)
        {
            SocketId = n;
        }

        public void SetUdp(bool b)
        {
        }

        public void SetRetry(bool b)
        {
        }

        #endregion

        private IPAddress		IpAddress;
        private uint			SocketId;

        private StreamFormat    m_Format = StreamFormat.ASCII;
        public static string    s_ConfigId = "LodestarPort";


        #region IPortConfig Members

        /// <summary>
        /// True when every flag in sf is set; for example, with Nsh | LsStuff both IsType(Nsh) and
        /// IsType(LsStuff) are true.
        /// </summary>
        public bool IsType(StreamFormat sf)
        {
            return (m_Format & sf) == sf;
        }

        public StreamFormat GetFormat()
        {
            return m_Format;
        }

        /// <summary>
        /// Logging is fixed off for this port: these getters return constants and the matching
        /// setters do nothing.
        /// </summary>
        public string GetLogSuffix()
        {
            return "";
        }

        public ushort GetLogPeriod()
        {
            return 0;
        }

        public bool GetLogging()
        {
            return false;
        }

        public string GetName()
        {
            return "Lodestar";
        }

        public int GetLogFlags()
        {
            return 0;
        }

        public void SetLogFlags(int nFlag)
        {
        }

        #endregion

        #region ILogProtocols Members


        public void SetFormat(StreamFormat sf)
        {
            m_Format = sf;
        }

        public void SetLogSuffix(string s)
        {
        }

        public void SetLogPeriod(ushort s)
        {
        }

        public void SetLogging(bool b)
        {
        }

        public void SetName(string s)
        {
        }

        #endregion

        #region IPortConfig Members

        /// <summary>
        /// Copies the socket and address from another network client and returns true if either
        /// changed; the format is not compared. If pc is not an INetClient the cast throws, the
        /// exception is caught, and false is returned.
        /// </summary>
        public bool UpdateDetails(IPortConfig pc)
        {
            bool bRet = false;

            try
            {
                INetClient ps = (INetClient)pc;

                if (SocketId != ps.GetSocketId())
                {
                    SocketId = ps.GetSocketId();
                    bRet = true;
                }

                if (IpAddress != ps.GetIpAddress())
                {
                    IpAddress = ps.GetIpAddress();
                    bRet = true;
                }

            }
            catch (Exception)
            {
                //just catch the exception.
            }
            return bRet;
        }
        #endregion

    }
}
