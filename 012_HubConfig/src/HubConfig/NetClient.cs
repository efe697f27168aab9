/*
 * Holds network client port settings: it adds a retry flag to the address, socket and UDP settings
 * inherited from NetConfigBase. It loads and saves them as a NetClient XML element and exposes
 * them through the INetClient getter and setter methods. Every setter goes through a property that
 * raises m_bChanged only when the value actually differs, and UpdateDetails relies on that to
 * report whether copying from another config changed anything.
 */
using System;
using System.Net;
using System.Xml;

using HubComms;

namespace HubConfig
{
    public class NetClient : NetConfigBase, HubComms.INetClient, HubComms.IPortConfig
    {
        protected bool m_bRetry;

        public bool bRetry
        {
            get { return m_bRetry; }
            set
            {
                // Comparing first keeps m_bChanged false when the same value is assigned again.
                if (m_bRetry != value)
                {
                    m_bRetry = value;
                    m_bChanged = true;
                }
            }
        }

        public NetClient()
            : base()
        {
            // Replaces the base defaults: the socket is 4000 plus this instance's m_Uid (uid 3
            // gives 4003), and the address becomes loopback instead of the resolved host address.
            SocketId = (uint)(4000 + m_Uid);
            IpAddress = System.Net.IPAddress.Loopback;
            Udp = false;
            this.bRetry = false;
        }

        public NetClient(XmlElement el)
            : base(el)
        {
            // Convert.ToBoolean throws FormatException unless the text is true or false in any
            // letter case.
            bRetry = Convert.ToBoolean(GetXmlString(el, "Retry", "false"));
        }

        public override void SetConfig(System.Xml.XmlDocument doc, System.Xml.XmlElement el)
        {
            // Settings are nested in a new NetClient child of el, so the tag matches what
            // HubConfigMain.LoadPortConfig switches on when the file is read back.
            XmlElement elClient = doc.CreateElement("NetClient");
            el.AppendChild(elClient);
            base.SetConfig(doc, elClient);
            SetXmlString(doc, elClient, "SocketId", SocketId.ToString());
            SetXmlString(doc, elClient, "IpAddress", this.IpAddress.ToString());
            SetXmlString(doc, elClient, "Udp", Udp.ToString());
            SetXmlString(doc, elClient, "Retry", bRetry.ToString());
        }

        public override string ToString()
        {
            return "Client";
        }

        #region INetClient Members

        public UInt32 GetSocketId()
        {
            return SocketId;
        }

        public void SetSocketId(uint n)
        {
            SocketId = n;
        }

        public IPAddress GetIpAddress()
        {
            return IpAddress;
        }

        public void SetIpAddress(System.Net.IPAddress n)
        {
            IpAddress = n;
        }

        public bool GetUdp()
        {
            return Udp;
        }

        public void SetUdp(bool b)
        {
            Udp = b;
        }

        public bool GetRetry()
        {
            return bRetry;
        }

        public void SetRetry(bool b)
        {
            bRetry = b;
        }

        #endregion

        #region IPortConfig Members

        public override bool UpdateDetails(HubComms.IPortConfig pc)
        {
            // Starts from the base class's change result, and each property setter below can only
            // raise m_bChanged, so the method returns true if the base or any network field
            // changed.
            this.m_bChanged = base.UpdateDetails(pc);
            try
            {
                // If pc does not implement INetClient, the cast throws InvalidCastException; it is
                // caught, and only the base result is returned.
                INetClient client = (INetClient)pc;
                this.SocketId = client.GetSocketId();
                this.IpAddress = client.GetIpAddress();
                this.Udp = client.GetUdp();
                this.bRetry = client.GetRetry();


            }
            catch (System.Exception)
            {

            }
            return m_bChanged;
        }

        #endregion
    }
}
