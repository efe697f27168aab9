/*
 * Abstract base for network port configs that holds an IP address, a socket number and a UDP flag.
 * Each sits behind a property that sets the inherited m_bChanged flag only on a real change. Both
 * constructors seed defaults from the local host's first resolved address and a socket of 4000
 * plus m_Uid. The XML constructor then replaces those defaults with values read from the element.
 */
using System;
using System.Net;
using System.Xml;

namespace HubConfig
{
    public abstract class NetConfigBase : PortConfig
    {
        #region Protected Fields

        protected IPAddress m_IpAddress;
        protected uint m_SocketId;
        protected bool m_Udp;

        #endregion Protected Fields

        #region Public Properties

        public IPAddress IpAddress
        {
            get { return m_IpAddress; }
            set
            {
                if (m_IpAddress != value)
                {
                    m_IpAddress = value;
                    m_bChanged = true;
                }
            }
        }

        public UInt32 SocketId
        {
            get { return m_SocketId; }
            set
            {
                if (m_SocketId != value)
                {
                    m_SocketId = value;
                    m_bChanged = true;
                }
            }
        }

        public bool Udp
        {
            get { return m_Udp; }
            set
            {
                if (m_Udp != value)
                {
                    m_Udp = value;
                    m_bChanged = true;
                }
            }
        }

        #endregion Public Properties

        #region Public Constructors

        public NetConfigBase()
        {
            // Dns.GetHostAddresses resolves the machine's own name, and index 0 is whichever
            // address the resolver lists first.
            IpAddress = Dns.GetHostAddresses(Dns.GetHostName())[0];
            SocketId = (uint)(4000 + this.m_Uid);
            Udp = false;
        }

        public NetConfigBase(XmlElement el)
            : base(el)
        {
            SocketId = (uint)(4000 + this.m_Uid);
            // The computed default is passed as GetXmlString's fallback value; text that is not
            // numeric makes Convert.ToUInt32 throw.
            SocketId = Convert.ToUInt32(GetXmlString(el, "SocketId", SocketId.ToString()));
            IpAddress = Dns.GetHostAddresses(Dns.GetHostName())[0];
            // IPAddress.Parse throws FormatException on text that is not an IP address.
            IpAddress = IPAddress.Parse(GetXmlString(el, "IpAddress", IpAddress.ToString()));
            Udp = Convert.ToBoolean(GetXmlString(el, "Udp", "false"));
        }

        #endregion Public Constructors

    }
}
