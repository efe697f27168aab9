/*
 * Network endpoint settings for the monitor port, shaped like the management config: an address
 * and socket kept in XML, with fixed answers elsewhere. The defaults are the first resolved local
 * host address and socket 4002. The format is A5, the name "Monitor", and retry, UDP and logging
 * are off. An extra constructor takes the address as text plus a socket. ToString gives the
 * address and socket, and unsupported setters throw NotSupportedException.
 */
using System;
using System.Net;
using System.Xml;
using Ixmebex.HubHelper;
using HubComms;

namespace FeedPages
{
    #region Contributed Pages

    public class MonitorPortCfg : XmlHelper, INetClient
    {

        public static string s_ConfigId = "MonitorPort";

        private IPAddress IpAddress;
        private uint SocketId;

        private StreamFormat m_Format = StreamFormat.A5;

        public MonitorPortCfg()
        {
            // Takes the first entry of the local host's resolved addresses; which address family
            // that is depends on the resolution order.
            IpAddress = Dns.GetHostAddresses(Dns.GetHostName())[0];
            SocketId = 4002;
        }

        public MonitorPortCfg(string pAddr, uint nSock)
        {
            // IPAddress.Parse throws on a null or unreadable string, so the caller must pass a
            // valid address text.
            IpAddress = IPAddress.Parse(pAddr);
            SocketId = nSock;
        }

        public MonitorPortCfg(XmlElement el)
        {
            IpAddress = Dns.GetHostAddresses(Dns.GetHostName())[0];
            // The host address serves only as the fallback when the element lacks IpAddress;
            // unreadable address or socket text throws from the parse or conversion.
            IpAddress = IPAddress.Parse(GetXmlString(el, "IpAddress", IpAddress.ToString()));
            SocketId = Convert.ToUInt32(GetXmlString(el, "SocketId", "4002"));
        }

        public override void SetConfig(XmlDocument doc, XmlElement el)
        {
            // Writes SocketId and IpAddress under an element named by s_ConfigId, matching the
            // keys the XML constructor reads.
            XmlElement CfgEl = doc.CreateElement(s_ConfigId);
            el.AppendChild(CfgEl);

            SetXmlString(doc, CfgEl, "SocketId", SocketId.ToString());
            SetXmlString(doc, CfgEl, "IpAddress", IpAddress.ToString());
        }

        public override string ToString()
        {
            // Address text followed by the socket number, separated by a single space.
            return (String.Format("{0} {1}",
                IpAddress.ToString(),
                SocketId));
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
            // Unlike the management config, this endpoint reports no retry.
            return false;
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

        public bool IsType(StreamFormat sf)
        {
            // True only when every flag in sf is in the fixed A5 format.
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
            return "Monitor";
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

        public void SetLogPath(string s)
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
        /// Copies the socket and address from pc and returns true when either assignment ran; a pc
        /// that is not an INetClient throws InvalidCastException, which is swallowed, leaving the
        /// result false.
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
