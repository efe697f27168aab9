/*
 * Singleton that talks to an NSH hub over a TCP client connection and keeps the hub's port list.
 * Connect builds a NetClient, a ClientStream and an ASCII formatter, and subscribes to connection
 * status and incoming telegrams. When the status becomes Connected it sends "version". The version
 * reply clears the port list and sends "port" and "psustatus", and their replies fill or update
 * NshPort entries through the command singletons' handlers. Subscribers hear of status changes
 * through SubscribeToConnected and of port list changes through SubscribeToChanged. Replies are
 * matched by content, not by request, so any line the parsers recognise updates state whenever it
 * arrives.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;

using Ixmebex.Communication;

using HubConfig;
using HubComms;

namespace NshApi
{
    public class NshController
    {
        private static NshController s_me;

        private bool m_bConnected = false;
        private bool m_bTested = false;
        
        private IPAddress m_Address;
        protected Ixmebex.Communication.ConnectionStatus m_CurrentConnection = Ixmebex.Communication.ConnectionStatus.Disconnected;
        protected ClientStream m_Connection;
        protected HubConfig.NetClient m_PortConfig;

        protected AsciiStreamFormatter m_Stream;

        protected System.Text.ASCIIEncoding m_enc = new ASCIIEncoding();

        protected List<NshBaseCmd> m_lsCmds = new List<NshBaseCmd>();

        protected List<NshPort> m_lsPorts = new List<NshPort>();

        private string m_sVersion = "";

        public bool isConnected
        {
            get { return m_bConnected; }
        }

        public bool isTested
        {
            get { return m_bTested; }
        }

        public string sVersion { get { return m_sVersion; } }

        public IPAddress IpAddress
        {
            get
            {
                return m_Address;
            }
        }

        /// <summary>
        /// The command objects are process-wide singletons, so this constructor binds their
        /// handlers to this controller; the first registered command gets the first chance at each
        /// telegram.
        /// </summary>
        private NshController()
        {
            NshBaseCmd cmd = NshCmdVersion.getCommand();
            cmd.setSpecificHandler(onVersion);
            m_lsCmds.Add(cmd);

            cmd = NshCmdPort.getCommand();
            cmd.setSpecificHandler(onPort);
            m_lsCmds.Add(cmd);
        }

        /// <summary>
        /// Created on the first call and reused afterwards.
        /// </summary>
        public static NshController getController()
        {
            if (s_me == null)
                s_me = new NshController();
            return s_me;
        }

        //----Status subscriptions---------------------
        private Action<ConnectionStatus> m_actConnState;
        public void SubscribeToConnected(Action<ConnectionStatus> act)
        {
            m_actConnState += act;
        }

        public int UnsubscribeToConnected(Action<ConnectionStatus> act)
        {
            int nRet = 0;
            if (m_actConnState != null)
            {
                // Returns the number of subscribers before removal, or 0 when there were none;
                // removing a delegate that is not subscribed still returns the count.
                nRet = m_actConnState.GetInvocationList().Length;
                m_actConnState -= act;
            }
            return nRet;
        }

        protected void fireConnState(ConnectionStatus conn)
        {
            if (m_actConnState != null)
                m_actConnState(conn);

        }

        //----Changed subscriptions-----
        private Action m_actChanged;
        public void SubscribeToChanged(Action act)
        {
            m_actChanged += act;
        }

        public int UnsubscribeToChanged(Action act)
        {
            int nRet = 0;
            if (m_actChanged != null)
            {
                nRet = m_actChanged.GetInvocationList().Length;
                m_actChanged -= act;
            }
            return nRet;
        }

        protected void fireChanged()
        {
            if (m_actChanged != null)
                m_actChanged();

        }


        public bool Connect(String sIp)
        {
            bool bRet = false;
            IPAddress ip;
            // Returns false without touching the current connection if sIp is not an IP address.
            if (IPAddress.TryParse(sIp, out ip) == true)
            {
                //Disconnect first
                this.Disconnect();

                //Configure our port
                m_PortConfig = new NetClient();

                //defaults
                m_PortConfig.IpAddress = ip;
                // The fixed socket 4000 replaces the 4000-plus-m_Uid default that the NetClient
                // constructor chose.
                m_PortConfig.SetSocketId(4000);


                //Connect
                m_Connection = new ClientStream(m_PortConfig);

                // Both subscriptions are made before Open, so cbConnState and cbTelegram are wired
                // up when the connection starts.
                m_Connection.AddConnectionStatus(cbConnState);

                m_Stream = new AsciiStreamFormatter(m_Connection);

                m_Stream.SubscribeToTelegrams(cbTelegram);

                m_Connection.Open();

                // True means the open was started, not that the hub answered; isConnected turns
                // true later, in cbConnState.
                bRet = true;

                m_Address = ip;
            }

            return bRet;
        }

        public bool Disconnect()
        {
            bool bRet = false;

            // Flags are cleared even when there is no connection, so Write stops sending at once.
            this.m_bConnected = false;
            this.m_bTested = false;

            if (m_Connection != null)
            {
                // Teardown runs in this order: close the connection, drop the status and telegram
                // callbacks, then release the formatter.
                m_Connection.Close();

                m_Connection.RemoveConnectionStatus(cbConnState);

                m_Stream.UnsubscribeToTelegrams(cbTelegram);

                m_Stream.Disconnect();

                m_Connection = null;
                m_PortConfig = null;
                m_Stream = null;
                m_Address = null;

                // Returns true only when there was a connection to tear down.
                bRet = true;
            }

            return bRet;
        }

        public bool TestConnection()
        {
            bool bRet = false;

            if (this.isConnected == true)
            {
                // The version reply drives the rest of the discovery through onVersion.
                this.Write("version");

                bRet = true;
            }

            return bRet;
        }


        public NshPort[] GetPorts()
        {
            return this.m_lsPorts.ToArray();
        }

        /// <summary>
        /// Gets the list of ports with a provided type
        /// </summary>
        /// <param name="sType">Port type, in lower case</param>
        /// <returns>List of ports which have a matching type in their description</returns>
        public List<NshPort> GetPortsListForType(String sType)
        {
            List<NshPort> np = new List<NshPort>();
            foreach (NshPort port in this.m_lsPorts)
            {
                // Only the stored type is lower-cased, so sType must already be lower case to
                // match.
                if (port.sType.ToLower() == sType)
                    np.Add(port);
            }

            return np;
        }

        /// <summary>
        /// Takes a data port config (e.g. data=4002 type=powertelegram) and provides the comm port
        /// </summary>
        /// <param name="sData"></param>
        /// <returns></returns>
        public string GetPortNameFromDataPort(string sData)
        {
            foreach (NshPort port in this.m_lsPorts)
            {
                // ToString gives "Nsh" plus the port name, and Remove(0, 3) strips that prefix;
                // data "4002" on port 3A returns "3A". Returns null when no port uses that data
                // port.
                if (port.sData.ToLower() == sData.ToLower())
                    return port.ToString().Remove(0, 3);
            }
            return null;
        }

        /// <summary>
        /// Takes a data port config (e.g. data=4002 type=powertelegram) and provides the baud rate
        /// </summary>
        /// <param name="sData"></param>
        /// <returns></returns>
        public string GetPortBaudRateFromDataPort(string sData)
        {
            foreach (NshPort port in this.m_lsPorts)
            {
                // Case-insensitive match like the one above, but returns an empty string rather
                // than null when nothing is found.
                if (port.sData.ToLower() == sData.ToLower())
                    return port.sBaud;
            }
            return "";
        }

        public NshPort findPort(UInt32 nPort)
        {
            NshPort npRet = null;
            foreach (NshPort port in this.m_lsPorts)
            {
                // Compares the data port text with the number's decimal form, so "04002" would not
                // match 4002.
                if (port.sData == nPort.ToString())
                {
                    npRet = port;
                    break;
                }
            }
            return npRet;
        }

        //------------------------------------------------------
        public bool Write(String sMsg)
        {
            bool bRet = false;

            if (this.isConnected == true)
            {
                // Each command is terminated with CRLF and encoded as ASCII, so characters outside
                // ASCII become '?'.
                Byte[] b = m_enc.GetBytes(sMsg + "\r\n");
                m_Stream.Write(b);

                bRet = true;
            }

            return bRet;
        }

        public bool TurnPower48vOn(string port)
        {
            bool bRet = false;

            // Only the six listed port names get power control; any other name returns false
            // without writing.
            switch (port)
            {
                case "3A":
                case "3B":
                case "4A":
                case "4B":
                case "5A":
                case "5B":
                    // Sends the power setting, then "flash", then "psustatus", so the power reply
                    // refreshes the stored port power. The result reflects only the port name
                    // check; the Write results are not consulted.
                    Write(String.Format("port {0} power 48p", port));
                    Write("flash");
                    Write("psustatus");
                    bRet = true;
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }

        public bool TurnPower48vOff(string port)
        {
            bool bRet = false;

            switch (port)
            {
                case "3A":
                case "3B":
                case "4A":
                case "4B":
                case "5A":
                case "5B":
                    // Same sequence as TurnPower48vOn, but with the 0p setting.
                    Write(String.Format("port {0} power 0p", port));
                    Write("flash");
                    Write("psustatus");
                    bRet = true;
                    break;
                default:
                    bRet = false;
                    break;
            }

            return bRet;
        }

        private void cbConnState(ConnectionStatus conn)
        {
            this.m_CurrentConnection = conn;
            this.fireConnState(conn);

            // Only Connected triggers the version probe. Other states update m_CurrentConnection
            // and are passed on, but leave m_bConnected as it was.
            if (conn == ConnectionStatus.Connected)
            {
                this.m_bConnected = true;

                this.TestConnection();
            }


        }

        private void cbTelegram(Ixmebex.HubHelper.Telegram tg)
        {

            // Each telegram is decoded as ASCII and offered to the commands in registration order.
            String sMsg = m_enc.GetString(tg.Packet);

            foreach (NshBaseCmd bc in m_lsCmds)
            {
                // Stops at the first command whose parser accepts the text.
                if (bc.ParseMsg(sMsg) == true)
                    return; //we found a command and did something with it - we be done
            }


        }

        private void onVersion(NshBaseCmd bc)
        {
            // A version reply starts a fresh discovery: the list is emptied before the port and
            // power queries go out.
            this.clearPorts();
            Write("port"); //gen the list of ports
            Write("psustatus");
        }

        private void onPort(NshBaseCmd bc)
        {
            // Any parsed port line or power line counts as a successful test.
            this.m_bTested = true; //we have a port list
            if (bc is NshCmdPort)
                this.addPort(bc as NshCmdPort);
        }

        private void clearPorts()
        {
            this.m_lsPorts.Clear();
        }

        private void addPort(NshCmdPort cp)
        {
            // Power lines update existing entries only, so a power line that arrives before the
            // port lines matches nothing.
            if (cp.m_bPowerAvaialble == true)
            {
                foreach (NshPort np in this.m_lsPorts)
                {
                    // Remove(1, 1) drops the second character, so 4B becomes 4 and matches TCVR4,
                    // and the A and B ports of a transceiver get the same power. It expects port
                    // names of at least two characters.
                    if (np.sPort.Remove(1, 1) == cp.m_sTcvrPort) // strip the A, B part from the port number (e.g. 4B, 5A)
                        np.updatePower(cp);
                }
                // Reset so the next line parsed on the shared NshCmdPort is treated as a port
                // line.
                cp.m_bPowerAvaialble = false;
            }
            else
            {
                bool bNew = true;
                foreach (NshPort np in this.m_lsPorts)
                {
                    // Ports are keyed by name, so a repeated name updates the existing entry
                    // instead of adding another.
                    if (np.sPort == cp.m_sPort)
                    {
                        bNew = false;
                        np.update(cp);
                        break;
                    }
                }

                if (bNew == true)
                    this.m_lsPorts.Add(new NshPort(cp));

                // Change subscribers are notified for every port line, new or updated, but not for
                // power lines.
                this.fireChanged();
            }
        }


    }
}
