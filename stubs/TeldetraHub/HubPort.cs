// Stands in for one port of the hub: its configuration is the project's HubConfig class, its link
// the project's stream (ServerStream, ClientStream, SerialStream) with the project's formatter for
// its format, and its statistics a HubPortReport. The port named "Lodestar" is the instrument
// itself, kept in memory by the Lodestar class.
using HubComms;
using HubConfig;
using Ixmebex.Communication;
using Ixmebex.HubHelper;

namespace TeldetraHub
{
    public class HubPort
    {
        public PortConfig m_Cfg;
        public Connection m_Conn;
        public StreamFormatter m_Fmt;
        // Counts are reported as they are, not shared out over the port's pipes.
        public HubPortReport m_Report = new HubPortReport() { m_bForceTags = false };
        readonly HubManager m_Hub;

        public HubPort(HubManager hub, PortConfig cfg)
        {
            m_Hub = hub;
            m_Cfg = cfg;
        }

        public bool IsInstrument { get { return m_Cfg.Name == HubManager.sc_Lodestar; } }

        public void Open()
        {
            if (!m_Cfg.m_bEnabled || IsInstrument || m_Conn != null)
                return;
            m_Conn = (m_Cfg is NetServer) ? new ServerStream((NetServer)m_Cfg) : HubConfigMain.CreateStream(m_Cfg);
            if (m_Conn == null)
                return;
            m_Fmt = HubConfigMain.CreateFormatter(m_Cfg, m_Conn);
            if (m_Fmt != null)
                m_Fmt.SubscribeToTelegrams(t => m_Hub.Received(this, t));
            if (m_Cfg.GetFormat() == StreamFormat.A5)
                m_Conn.AddListener(RawData);
            m_Conn.AddConnectionStatus(c => { if (c == ConnectionStatus.ConnectFailed) Program.Log("Hub: port " + m_Cfg.Name + " failed to open"); });
            m_Conn.Open();
        }

        public void Close()
        {
            if (m_Conn != null)
            {
                try { m_Conn.Close(); }
                catch (System.Exception e) { Program.Log(string.Format("{0}: {1}", m_Cfg.Name, e.Message)); }
                if (m_Fmt != null)
                    m_Fmt.Disconnect();
            }
            m_Conn = null;
            m_Fmt = null;
        }

        public void Send(Telegram tg)
        {
            m_Report.m_tx += tg.Packet.Length;
            if (m_Fmt != null)
                m_Fmt.SendTelegram(tg);
        }

        public ConnectionStatus Status
        {
            get
            {
                if (!m_Cfg.m_bEnabled)
                    return ConnectionStatus.Disconnected;
                if (IsInstrument)
                    return ConnectionStatus.Connected;
                return m_Conn == null ? ConnectionStatus.Unavailable : m_Conn.m_Connected;
            }
        }

        /// <summary>
        /// Bytes written outside an A5 frame (the console's escape, command-mode and boot-loader
        /// sequences) arrive as a chunk that does not start a frame.
        /// </summary>
        bool RawData(ref byte[] data)
        {
            if (data.Length > 0 && data[0] != 0xA5)
                m_Hub.RawReceived(this, data);
            return false;
        }
    }
}
