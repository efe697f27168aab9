/*
 * Holds the address and socket number an alarm link connects to, and answers the INetClient and
 * port-config queries for it. The constructors fill these two values from the local host, from
 * given text and number, or from an XML element. SetConfig writes the same two values as children
 * of a new AlarmPort element, under the child names the XML constructor reads. UpdateDetails and
 * the two setters change them later; the other getters return fixed values: format LsStuff, name
 * "Alarms", logging off, no retry and GetUdp false.
 */
using HubComms;
using Ixmebex.HubHelper;
using System;
using System.Net; 
using System.Net.Sockets;
using System.Xml;

namespace FeedPages
{
    /// <summary>
    /// class to describe the Hub Config Period port:
    //    <AlarmPort>
    //      <Format>LsStuffed2</Format>
    //      <Name>Lodestar</Name>
    //      <Disable>false</Disable>
    //      <InPort>4002</InPort>
    //      <OutPort>4003</OutPort>
    //      <Type>Server</Type>
    //      <Retry>true</Retry>
    //      <Udp>false</Udp>
    //      <Address>10.0.0.253:4002:4003</Address>
    //      <Logging>false</Logging>
    //      <LogPeriod>8</LogPeriod>
    //      <LogPath>C:\LogFiles</LogPath>
    //      <LogSuffix>.txt</LogSuffix>
    //    </AlarmPort>
    ///   or
    //    <AlarmPort>
    //      <Format>LsStuffed2</Format>
    //      <Name>Lodestar</Name>
    //      <Disable>false</Disable>
    //      <SerialNumber>COM1</SerialNumber>
    //      <BaudRate>115200</BaudRate>
    //      <Type>Serial</Type>
    //      <Retry>true</Retry>
    //      <Address>COM1:115200</Address>
    //      <Logging>false</Logging>
    //      <LogPeriod>8</LogPeriod>
    //      <LogPath>C:\LogFiles</LogPath>
    //      <LogSuffix>.txt</LogSuffix>
    //    </AlarmPort>
    /// </summary>
    public class AlarmPortCfg : XmlHelper, INetClient
    {
        /// <summary>
        /// Element name SetConfig gives to the group it appends.
        /// </summary>
        public static string s_ConfigId = "AlarmPort";

        // port stuff
        private StreamFormat m_Format = StreamFormat.LsStuff;
        private IPAddress IpAddress;
        private UInt32 SocketId;

        #region constructor
        /// <summary>
        /// Takes the first address DNS returns for this machine's own host name, plus socket 4004;
        /// the lookup runs on each construction, and an empty result throws at index 0.
        /// </summary>
        public AlarmPortCfg()
        {
            IpAddress = Dns.GetHostAddresses(
                        System.Net.Dns.GetHostName())[0];
            SocketId = 4004;
        }

        public AlarmPortCfg(string pAddr, UInt32 nSock)
        {
            // IPAddress.Parse throws FormatException on text that is not an address, so a bad
            // string fails construction.
            IpAddress = IPAddress.Parse(pAddr);
            SocketId = nSock;
        }

        public AlarmPortCfg(XmlElement el)
        {
            IpAddress = Dns.GetHostAddresses(System.Net.Dns.GetHostName())[0];
            // The local host address is used only as the text passed to GetXmlString for
            // IpAddress, as "4004" is for SocketId; the string that comes back is parsed, and
            // Convert.ToUInt32 throws on text that is not a number from 0 to 4294967295.
            IpAddress = IPAddress.Parse(GetXmlString(el, "IpAddress", IpAddress.ToString()));
            SocketId = Convert.ToUInt32(GetXmlString(el, "SocketId", "4004"));
        }
#endregion

        #region Public override methods
        public override void SetConfig(XmlDocument doc, XmlElement el)
        {
            // Each call appends a new AlarmPort child under el holding SocketId and IpAddress as
            // text, so calling it twice on one element leaves two groups.
            XmlElement xmlPortGroup = doc.CreateElement(s_ConfigId);
            el.AppendChild(xmlPortGroup);
            SetXmlString(doc, xmlPortGroup, "SocketId", SocketId.ToString());
            SetXmlString(doc, xmlPortGroup, "IpAddress", IpAddress.ToString());
        }
        public override string ToString()
        {
            // Address text and socket separated by one space, with the socket as a plain decimal
            // such as 4004.
            return string.Format("{0} {1}", IpAddress.ToString(), SocketId);
        }
        #endregion

        #region INetClient implementation
        // port implementation
        public IPAddress GetIpAddress()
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
            return false;
        }

        public void SetIpAddress(IPAddress n)
        {
            IpAddress = n;
        }

        public void SetSocketId(UInt32 n)
        {
            SocketId = n;
        }

        public void SetUdp(bool b)
        {
            throw new NotImplementedException();
        }

        public void SetRetry(bool b)
        {
            throw new NotImplementedException();
        }
        #endregion
        #region IPortConfig implementation
        public bool IsType(StreamFormat sf)
        {
            // True when every bit set in sf is also set in m_Format; an sf of zero is always true,
            // and any bit outside m_Format gives false.
            return (m_Format & sf) == sf;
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
            return "Alarms";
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
        }

        public void SetLogFlags(int nFlag)
        {
        }

        public void SetFormat(StreamFormat sf)
        {
            throw new NotImplementedException();
        }

        public void SetLogPath(string s)
        {
            throw new NotImplementedException();
        }

        public void SetLogSuffix(string s)
        {
            throw new NotImplementedException();
        }

        public void SetLogging(bool b)
        {
            throw new NotImplementedException();
        }

        public void SetName(string s)
        {
            throw new NotImplementedException();
        }

        public bool UpdateDetails(IPortConfig pc)
        {
            bool ret = false;

            try
            {
                // A pc that is not an INetClient makes the cast throw, and a null pc throws on the
                // first call; the catch turns either into false with nothing changed. Each
                // differing field is copied, so with SocketId 4004 and pc on 4002, SocketId
                // becomes 4002 and the result is true even if the address matched.
                INetClient ie = (INetClient)pc;
                if (SocketId != ie.GetSocketId())
                {
                    SocketId = ie.GetSocketId(); 
                    ret = true;
                }
                // object.Equals compares the two addresses by value and treats two nulls as equal.
                if (!Equals(IpAddress, ie.GetIpAddress()))
                {
                    IpAddress = ie.GetIpAddress(); 
                    ret = true;
                }
            }
            catch (Exception) { }
            return ret;
        }
        #endregion
    }
}
