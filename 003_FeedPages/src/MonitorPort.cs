using System;
using A5Wrapper;
using HubConfig;
using HubComms;
using PageInterfaces;
using Ixmebex.Communication;
using Ixmebex.HubHelper;
using System.Text;
using System.Xml;

namespace FeedPages
{
    /// <summary>
    /// derives from CommandQueue (which uses Connection)
    ///   1. the hub's own monitor link (_HubMonitor): each status report goes to HubReport, any
    ///      XML to HubConfigMain, and the link follows the hub's _HubMonitor port
    ///   2. a graph view's link to a _MonNN port: subscribers get the telegram bytes
    /// </summary>
    public class MonitorPort : CommandQueue
    {
        protected MonitorPortCfg m_Config = null;

        private bool m_bHubMonitor;

        private static MonitorPort s_Port = null;

        #region constructor
        public MonitorPort(MonitorPortCfg cfg, bool bHubMonitor)
        {
            m_PortName = bHubMonitor ? "Monitor" : cfg.ToString();

            m_Config = cfg;
            m_bHubMonitor = bHubMonitor;

            m_Connection = new ClientStream(m_Config);

            m_Connection.AddConnectionStatus(new ConnectionStatusEvent(ConnectionHandler));
            if (m_bHubMonitor)
            {
                // subscribe to updates of hub monitor port config
                HubConfigMain.GetConfig().SubscribeToMonitor(new HubConfigMain.UpdatePortHandler(PortCfgHandler));
                m_Connection.AddListener(new DataReceivedEvent(ReceiveReply));
            }
        }

        ~MonitorPort()
        {
            if (m_bHubMonitor)
            {
                HubConfigMain.GetConfig().UnsubscribeToMonitor(new HubConfigMain.UpdatePortHandler(PortCfgHandler));
            }
        }
        #endregion

        public void SetPort()
        {
            s_Port = this;
        }

        public static MonitorPort GetPort()
        {
            return s_Port;
        }

        /// <summary>
        /// A payload starting with 0 is a status report; anything else is XML from the hub.
        /// </summary>
        protected override void ReceiveTg(TelegramWrapper tg)
        {
            if (tg.m_Data.Length > 0 && tg.m_Data[0] == 0)
            {
                HubReport.ProcessReport(tg.m_Data);
            }
            else
            {
                HubConfigMain.GetConfig().XmlMsgHandler(tg.m_Data);
            }
        }

        protected override void ProcessMsg(XmlDocument xDoc)
        {
        }

        // just update ip/socket
        private void PortCfgHandler(NetServer nc)
        {
            FollowHubPort(nc, m_Config);
        }

        #region Sends
        public override bool Execute(string sCmd)
        {
            ASCIIEncoding enc = new ASCIIEncoding();
            return Execute(enc.GetBytes(sCmd));
        }

        public override bool Execute(byte[] sCmd)
        {
            bool ret = false;
            if (m_Connection != null)
            {
                Telegram tg = new Telegram();
                tg.Packet = sCmd;
                tg.m_MsgTag = TelegramUid.Filter_Manager();
                SendTelegram(tg);
                ret = true;
            }
            return ret;
        }
        #endregion
    }
}
