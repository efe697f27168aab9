/*
 * Connection that hosts a socket server built from INetServer settings. Open creates a new
 * SocketServer with the connection limit, address and socket id, sets UDP before Init, subscribes
 * the status and reception handlers, and opens it. Write sends only while connected.
 */
namespace HubComms
{
    using Ixmebex.Communication;

    public class ServerStream : Connection
    {
        protected INetServer m_Config;
        /// <summary>
        /// Null until Open; GetCounters reports zeros in that case.
        /// </summary>
        protected NetworkClientBase m_Port;

        public ServerStream(INetServer ns)
            : base(ns)
        {
            m_Config = ns;
        }

        public override void Open()
        {
            // The uint socket id is cast to int, so values above int.MaxValue become negative.
            SocketServer ss = new SocketServer(m_Config.GetMaxConnections(), m_Config.GetIpAddress(), (int)m_Config.GetSocketId());
            ss.bUdp = m_Config.GetUdp();
            ss.Init();
            m_Port = ss;
            m_Port.SubscribeToConnectionStatus(new ConnectionStatusEvent(this.ConnectionUpdate));
            m_Port.SubscribeForReception(new DataReceivedEvent(this.DataReceived));

            m_Port.Open();
        }

        public override void UpdateConfig(IPortConfig sp)
        {
            // A config that is not INetServer throws InvalidCastException here.
            m_Config = (INetServer)sp;
            base.UpdateConfig(sp);
        }

        public override void Close()
        {
            if (m_Port != null)
            {
                // Unlike SerialStream.Close, exceptions here reach the caller.
                m_Port.UnSubscribeForReception(new DataReceivedEvent(this.DataReceived));
                m_Port.Close();
                m_Port.UnsubscribeToConnectionStatus(new ConnectionStatusEvent(this.ConnectionUpdate));
            }
            base.Close();
        }

        public override void GetCounters(ref int nReceivedBytes, ref int nSentBytes)
        {
            if (m_Port != null)
            {
                m_Port.GetCounters(ref nReceivedBytes, ref nSentBytes);
            }
            else
            {
                nReceivedBytes = 0;
                nSentBytes = 0;
            }
        }

        public override void Write(byte[] data)
        {
            if (m_Connected == ConnectionStatus.Connected)
            {
                base.Write(data);
                m_Port.Transmit(data);
            }
        }
    }
}
