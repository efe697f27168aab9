/*
 * Network endpoint settings for the management port: an IP address and socket read from and
 * written to XML, with fixed answers for every other port setting. The defaults are the first
 * address DNS resolves for the local host name and socket 4001. The format is ASCII, the name
 * "Manager", retry is on, and UDP and logging are off. Setters for fixed settings either ignore
 * the value or throw NotSupportedException. UpdateDetails copies the address and socket from
 * another INetClient.
 */
using System;
using System.Net;
using System.Xml;
using Ixmebex.HubHelper;
using HubComms;

namespace FeedPages
{
    #region Contributed Pages

	public class ManagementPortCfg : XmlHelper, INetClient
    {

		public static string s_ConfigId = "ManagementPort";

        private IPAddress IpAddress;
        private uint SocketId;

        private StreamFormat m_Format = StreamFormat.ASCII;

        public ManagementPortCfg()
        {
            // Takes the first entry of the local host's resolved addresses; which address family
            // that is depends on the resolution order.
            IpAddress = Dns.GetHostAddresses(Dns.GetHostName())[0];
            SocketId = 4001;
        }

        public ManagementPortCfg(XmlElement el)
        {
            IpAddress = Dns.GetHostAddresses(Dns.GetHostName())[0];
            // The host address is only the fallback for a missing IpAddress element.
            // IPAddress.Parse throws FormatException on text it cannot read, and Convert.ToUInt32
            // throws on non-numeric or negative socket text.
            IpAddress = IPAddress.Parse(GetXmlString(el, "IpAddress", IpAddress.ToString()));
            SocketId = Convert.ToUInt32(GetXmlString(el, "SocketId", "4001"));
        }

        public override void SetConfig(XmlDocument doc, XmlElement el)
        {
            // Writes a child element named by s_ConfigId holding SocketId and IpAddress, the keys
            // the XML constructor reads, so a saved config loads back.
            XmlElement CfgEl = doc.CreateElement(s_ConfigId);
            el.AppendChild(CfgEl);

            SetXmlString(doc, CfgEl, "SocketId", SocketId.ToString());
            SetXmlString(doc, CfgEl, "IpAddress", IpAddress.ToString());
        }
        #region IPortConfig/INetClient Definitions

        public System.Net.IPAddress GetIpAddress()
        {
            return IpAddress;
        }
        public uint GetSocketId()
        {
            return SocketId;
        }
        public bool GetUdp()
        {
            return false;
        }
        public bool GetRetry()
        {
            return true;
        }

        public void SetIpAddress(System.Net.IPAddress n)
        {
            IpAddress = n;
        }
        public void SetSocketId(uint n)
        {
            SocketId = n;
        }
        public void SetUdp(bool b)
        {
            throw new NotSupportedException();
        }

        public void SetRetry(bool b)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// True only when every flag in sf is in the fixed ASCII format.
        /// </summary>
        public bool IsType(StreamFormat sf)
        {
            return ((m_Format & sf) == sf);
        }

        public StreamFormat GetFormat()
        {
            return m_Format;
        }

        public string GetLogSuffix()
        {
            return "";
        }

        public bool GetLogging()
        {
            return false;
        }

        public string GetName()
        {
            return "Manager";
        }

        public int GetLogFlags()
        {
            return 0;
        }

        public ushort GetLogPeriod()
        {
            return 0;
        }

        public void SetLogPeriod(ushort nFlag)
        {
            // Do nothing
        }

        public void SetLogFlags(int nFlag)
        {
            // Do nothing
        }

        public void SetFormat(StreamFormat sf)
        {
            throw new NotSupportedException();
        }

        public void SetLogSuffix(string s)
        {
            throw new NotSupportedException();
        }

        public void SetLogging(bool b)
        {
            throw new NotSupportedException();
        }

        public void SetName(string s)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Copies the socket and address from pc and returns true when either assignment ran. A pc
        /// that is not an INetClient throws InvalidCastException, which is swallowed, and then
        /// false is returned.
        /// </summary>
        public bool UpdateDetails(IPortConfig pc)
        {
            bool bUpdated = false;
            try
            {
                INetClient conn = (INetClient)pc;
                if (SocketId != conn.GetSocketId())
                {
                    SocketId = conn.GetSocketId();
                    bUpdated = true;
                }
                if (IpAddress != conn.GetIpAddress())
                {
                    IpAddress = conn.GetIpAddress();
                    bUpdated = true;
                }
            }
            catch (Exception ) { }
            return bUpdated;
        }
        #endregion

    }
    #endregion

}
