using System;
using System.Text;

namespace HubComms
{
    /// <summary>
    /// Client Connection software uses socket protocol
    /// </summary>
    public class ClientStream : Connection
    {
        /// <summary>
        /// Use the generic NetworkClient to handler connections
        /// </summary>
        protected Ixmebex.Communication.NetworkClientBase m_Port;
        protected INetClient m_Config;
        protected Ixmebex.Communication.NetworkClientBase m_CtlPort;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nc">Network Configuration</param>
        public ClientStream(INetClient nc)
            : base(nc)
        {
            m_Config = nc;
        }
        /// <summary>
        /// Open a socket client
        /// </summary>
        public override void Open()
        {
            // An open again lets go of the last links first: left open, a dropped link's retry
            // timer would later report into this stream and open a socket of its own.
            if (m_Port != null)
            {
                m_Port.Close();
            }
            if (m_CtlPort != null)
            {
                m_CtlPort.Close();
            }
            // The data link uses the configured socket id; for the Nsh format a second control
            // link is opened on the next id up.
            Ixmebex.Communication.SocketClient nc = new Ixmebex.Communication.SocketClient(m_Config.GetIpAddress(), (int)m_Config.GetSocketId());
            nc.bUdp = m_Config.GetUdp();
            nc.bRetry = m_Config.GetRetry();
            nc.Init();
            m_Port = nc;
            //add callbacks
            m_Port.SubscribeToConnectionStatus(ConnectionUpdate);
            // Callbacks are attached before Open so status changes and data raised during
            // connection are not missed.
            m_Port.SubscribeForReception(DataReceived);
            m_Port.Open();
            //dual opens
            if (m_Config.IsType(StreamFormat.Nsh))
            {
                // The control link gets no callbacks and no UDP or retry settings; it is only
                // written to, for break commands.
                nc = new Ixmebex.Communication.SocketClient(m_Config.GetIpAddress(), (int)m_Config.GetSocketId() + 1);
                nc.Init();
                m_CtlPort = nc;
                m_CtlPort.Open();
            }
        }
        /// <summary>
        /// Send break
        /// </summary>
        /// <param name="nDuration">duration of the break</param>
        public override void SendBreak(int nDuration)
        {
            // Breaks are sent only as text on the control link; other formats, or a closed control
            // link, ignore the request.
            if (m_Config.IsType(StreamFormat.Nsh) && m_CtlPort != null && m_CtlPort.IsOpen())
            {
                ASCIIEncoding enc = new ASCIIEncoding();
                byte[] bData = enc.GetBytes(String.Format("Break {0}", nDuration));
                m_CtlPort.Transmit(bData);
            }
        }
        /// <summary>
        /// The new config is kept here as well as in the base because Open reads the socket
        /// settings from this field.
        /// </summary>
        public override void UpdateConfig(IPortConfig sp)
        {
            m_Config = (INetClient)sp;
            base.UpdateConfig(sp);
        }
        /// <summary>
        /// Close the client socket
        /// </summary>
        public override void Close()
        {
            if (m_Port != null)
            {
                m_Port.Close();
            }
            if (m_CtlPort != null)
            {
                m_CtlPort.Close();
            }
            // Base Close runs last, after both sockets are closed, so its "Closing" marker follows
            // the final traffic.
            base.Close();
        }
        /// <summary>
        /// send debugging info
        /// </summary>
        /// <param name="nReceivedBytes">bytes in</param>
        /// <param name="nSentBytes">bytes out</param>
        public override void GetCounters(ref int nReceivedBytes, ref int nSentBytes)
        {
            if (m_Port != null)
            {
                m_Port.GetCounters(ref nReceivedBytes, ref nSentBytes);
            }
        }

        /// <summary>
        /// Write the data
        /// </summary>
        /// <param name="data">to write</param>
        public override void Write(byte[] data)
        {
            // Data is dropped, not logged or queued, while the status last reported is anything
            // but Connected.
            if (m_Connected == Ixmebex.Communication.ConnectionStatus.Connected)
            {
                base.Write(data);   // Write to logger
                m_Port.Transmit(data);  // Write to wire
            }
        }
    }
}
