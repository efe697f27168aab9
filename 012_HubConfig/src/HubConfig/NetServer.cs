/*
 * Holds the settings of a network server port and keeps them in step with XML and with other port
 * configs. Reading from XML takes MaxConnections, defaulting to 1, on top of what the base
 * constructor reads. SetConfig writes the base fields and the server fields into one new
 * "NetServer" child element. UpdateDetails copies values from another INetServer and reports
 * whether anything changed. The Get/Set pairs wrap the underlying properties so callers can work
 * through the interfaces.
 */
using System.Net;
using System.Xml;

namespace HubConfig
{
    // Adjunct Port Configuration for egc_Net_Server
    public class NetServer : NetConfigBase, HubComms.INetServer, HubComms.IPortConfig
	{
		public NetServer()
		{
            MaxConnections = 1;
        }

        public NetServer(XmlElement el)
            : base(el)
        {
            // Convert.ToUInt16 throws on text that is not a number or lies outside 0..65535 (for
            // example "70000"), and the exception leaves the constructor.
            MaxConnections = System.Convert.ToUInt16(GetXmlString(el, "MaxConnections", "1"));
        }

        public override void SetConfig(XmlDocument doc, XmlElement el)
        {
            // The child element is appended before base.SetConfig runs, so the common port fields
            // and the server fields end up in the same "NetServer" element.
            XmlElement eb = doc.CreateElement("NetServer");
            el.AppendChild(eb);
            base.SetConfig(doc, eb);
            SetXmlString(doc, eb, "IpAddress", IpAddress.ToString());
            SetXmlString(doc, eb, "SocketId", SocketId.ToString());
            SetXmlString(doc, eb, "MaxConnections", MaxConnections.ToString());
            SetXmlString(doc, eb, "Udp", Udp.ToString());
        }

        public override string ToString()
        {
            // Returns the fixed label "Server" whatever the settings are.
            return "Server";
        }

        // Identifiers and accessors are named this way to identify ownership and as
        // differential protection of the SonarConfig manager which loads and saves these
        // attributes we must ensure its used directly, some dynamic code may find
        // a generic property and use that
        public IPAddress GetIpAddress()
        {
            return IpAddress;
        }
        public void SetIpAddress(IPAddress n)
        {
            IpAddress = n;
        }
        public uint GetSocketId()
        {
            return SocketId;
        }
        public void SetSocketId(uint n)
        {
            SocketId = n;
        }

        protected System.UInt16 m_MaxConnections;
        public System.UInt16 MaxConnections
        {
            get
            {
                return m_MaxConnections;
            }
            set
            {
                // Assigning the value already held leaves the change flag alone, so a write that
                // changes nothing does not mark the config dirty.
                if (m_MaxConnections != value)
                {
                    m_MaxConnections = value;
                    m_bChanged = true;
                }
            }
        }
        public System.UInt16 GetMaxConnections()
        {
            return MaxConnections;
        }
        public void SetMaxConnections(System.UInt16 n)
        {
            MaxConnections = n;
        }

        public bool GetUdp()
        {
            return Udp;
        }
        public void SetUdp(bool b)
        {
            Udp = b;
        }

        public override bool UpdateDetails(HubComms.IPortConfig pc)
        {
            // Overwrites any earlier pending change flag with the base comparison result; the
            // setters below can only set it back to true.
            m_bChanged = base.UpdateDetails(pc);
            try
            {
                // If pc is not an INetServer, ncfg is null and the next call throws. The empty
                // catch swallows that, so only the base fields are copied. A failure partway
                // through keeps the fields already assigned.
                HubComms.INetServer ncfg = pc as HubComms.INetServer;
                SocketId = ncfg.GetSocketId();
                IpAddress = ncfg.GetIpAddress();
                Udp = ncfg.GetUdp();
                MaxConnections = ncfg.GetMaxConnections();
            }
            catch (System.Exception)
            {
            }
            return m_bChanged;
        }
    }
}
