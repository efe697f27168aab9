/*
 * Holds one hub serial port as reported by a port listing line: its name, type, framing, TCP data
 * and control port numbers and power state, all as text. The controller creates it from the shared
 * NshCmdPort fields, refreshes it with update on later port lines and with updatePower on power
 * lines. getDataConfig turns the data port into a NetClient config for opening that port's data
 * stream through the hub.
 */
using System;
using System.Text;

using HubComms;

namespace NshApi
{
    public class NshPort
    {
        private string m_sType = "";

        public string sType
        {
            get { return m_sType; }
        }

        private string m_sPort = "";

        public string sPort
        {
            get { return m_sPort; }
        }

        private string m_sSettings = "";

        public string sSettings
        {
            get { return m_sSettings; }
        }

        /// <summary>
        /// Holds the TCP data port number, not the data bits, which live in m_sDataBits.
        /// </summary>
        private string m_sData = "";

        public string sData
        {
            get { return m_sData; }
        }
      
        private string m_sCtrl = "";

        public string sCtrl
        {
            get { return m_sCtrl; }
        }
      
        private string m_sBaud = "";

        public string sBaud
        {
            get { return m_sBaud; }
        }

        private string m_sParity = "None";

        public string sParity
        {
            get { return m_sParity; }
        }

        private string m_sStopBits = "1";

        public string sStopBits
        {
            get { return m_sStopBits; }
        }

        private string m_sDataBits = "8";

        public string sDataBits
        {
            get { return m_sDataBits; }
        }

        private string m_sPower = "off";

        public string sPower
        {
            get { return m_sPower; }
        }

        /// <summary>
        /// Combined with StreamFormat.Nsh in getDataConfig to choose the formatter for the data
        /// stream.
        /// </summary>
        private StreamFormat m_sfBaseFormat = StreamFormat.ASCII;

        public StreamFormat BaseFormat
        {
            get { return m_sfBaseFormat; }
            set { m_sfBaseFormat = value; }
        }
      
        public NshPort(NshCmdPort cp)
        {
            this.m_sCtrl = cp.m_sCtrlPort;
            this.m_sData = cp.m_sDataPort;
            this.m_sPort = cp.m_sPort;
            this.m_sType = cp.m_sType;

            this.m_sBaud = cp.m_sBaud;
            this.m_sPower = cp.m_sPower;
            this.m_sParity = cp.m_sParity;
            this.m_sStopBits = cp.m_sStop;
            this.m_sDataBits = cp.m_sData;

            // Parity is already mapped by NshCmdPort, so the result reads like 9600,8,None,1.
            this.m_sSettings = String.Format("{0},{1},{2},{3}", cp.m_sBaud, cp.m_sData, cp.m_sParity, cp.m_sStop);
        }

        public void updatePower(NshCmdPort cp)
        {
          this.m_sPower = cp.m_sPower;
        }

        /// <summary>
        /// Copies everything except power, which changes only through updatePower, so a later port
        /// line keeps the last power status.
        /// </summary>
        public void update(NshCmdPort cp)
        {
            this.m_sCtrl = cp.m_sCtrlPort;
            this.m_sData = cp.m_sDataPort;
            this.m_sPort = cp.m_sPort;
            this.m_sType = cp.m_sType;

            this.m_sBaud = cp.m_sBaud;
            this.m_sParity = cp.m_sParity;
            this.m_sStopBits = cp.m_sStop;
            this.m_sDataBits = cp.m_sData;

            this.m_sSettings = String.Format("{0},{1},{2},{3}", cp.m_sBaud, cp.m_sData, cp.m_sParity, cp.m_sStop);
        }

        public override string ToString()
        {
            // NshController.GetPortNameFromDataPort removes the Nsh prefix again; port 3A gives
            // Nsh3A.
            return String.Format("Nsh{0}", m_sPort);
        }

        public HubComms.INetClient getDataConfig()
        {
            HubConfig.NetClient nc = null;

            NshController nshc = NshController.getController();

            HubConfig.NetClient cc = new HubConfig.NetClient();

            // Uses the controller's current address, which is null after Disconnect.
            cc.SetIpAddress(nshc.IpAddress);
            UInt32 nPortNo;
            // Returns null when the data port is not a number, so callers must check before
            // opening.
            if (UInt32.TryParse(m_sData, out nPortNo) == true)
            {
                cc.SetSocketId(nPortNo);

                // Adding the Nsh flag to an ASCII base gives the ASCII | Nsh case, for which
                // HubConfigMain.CreateFormatter sets NshStream.
                cc.SetFormat(m_sfBaseFormat | StreamFormat.Nsh);
                cc.Name = this.ToString();
                nc = cc;
            }

            return nc;
        }
    }
}
