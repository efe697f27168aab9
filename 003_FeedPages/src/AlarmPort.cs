using System;
using A5Wrapper;
using HubConfig;
using HubComms;
using ZalviZo;
using PageInterfaces;
using Ixmebex.Communication;
using Ixmebex.HubHelper;
using System.Text;
using System.Xml;

namespace FeedPages
{
    /// <summary>
    /// derives from CommandQueue (which uses Connection) 
    ///   1. supplies config info to connection
    ///   2. contains subscriberlists - when data (packet from hub) is available 
    ///   3. subs are called with packets from hub
    ///   4. for displaying packetd on xml / hex viewer for incoming and outgoing packets 
    ///   
    /// </summary>
    public class AlarmPort : CommandQueue
    {
        protected AlarmPortCfg m_Config = null;
        
        private static AlarmPort s_Port = null;

        #region constructor
        public AlarmPort(AlarmPortCfg cfg)
        {
            m_PortName = "LsAlarms";

            m_Config = cfg;
            
            // The connection must exist before the status and data handlers are attached to it
            // below.
            m_Connection = new ClientStream(m_Config);

            m_Connection.AddConnectionStatus(new ConnectionStatusEvent(ConnectionHandler));
            // subscribe to updates of hub com port config
            HubConfigMain.GetConfig().SubscribeToAlarmPort(new HubConfigMain.UpdatePortHandler(PortCfgHandler));

            m_Connection.AddListener(new DataReceivedEvent(DataHandler));
        }

        ~AlarmPort()
        {
            // unsubscribe from updates of hub com port config
            HubConfigMain.GetConfig().UnsubscribeToAlarmPort(new HubConfigMain.UpdatePortHandler(PortCfgHandler));
            if (m_Connection != null)
            {
                m_Connection.RemoveListener(new DataReceivedEvent(DataHandler));
            }
        }
        #endregion
        
        public void SubscribeToTelegrams(ParseByteStream.TelegramReceivedEvent ev)
        {
            m_Parser.SubscribeToTelegramReceived(ev);
        }

        public void UnsubscribeToTelegrams(ParseByteStream.TelegramReceivedEvent ev)
        {
            m_Parser.UnsubscribeFromTelegramReceived(ev);
        }

        public void SetPort()
        {
            s_Port = this;
            // the program's alarm port feeds the alarm page, which is made here on the UI thread
            SubscribeToTelegrams(new ParseByteStream.TelegramReceivedEvent(AlarmPage.AlarmHandler.GetHandler().ReceiveTg));
        }

        public static AlarmPort GetPort()
        {
            // Null until some instance has called SetPort. After that it returns the last instance
            // registered.
            return s_Port;
        }

        #region StatusSchedulers

        // subscribers ...
        private event CommandResponse m_ProcessResponse;
        public void SubscribeToCommandResponse(CommandResponse e)
        {
            m_ProcessResponse += e;
        }

        public void UnsubscribeFromCommandResponse(CommandResponse e)
        {
            m_ProcessResponse -= e;
        }

        // invoke subs
        protected void FireProcessResponse(string sMsg)
        {
            string[] del = { "\r\n" };
            string[] sLines = sMsg.Split(del, StringSplitOptions.RemoveEmptyEntries); 
            foreach (var s in sLines)
            {
                // Each non-empty line goes to LodestarCfg.ParseLine before subscribers get the
                // whole, unsplit message.
                LodestarCfg.ParseLine(s);
            }
            if (m_ProcessResponse != null)
            {
                m_ProcessResponse(sMsg);
            }
        }
        #endregion

        // just update ip/socket
        private void PortCfgHandler(NetServer nc)
        {
            FollowHubPort(nc, m_Config);
        }

        public void SendCmd(string sCmd)
        {
            if (m_Connection != null)
            {
                // Commands are queued and sent by the timer in CommandQueue, not written directly.
                // They are ignored while m_Connection is null.
                TeldetraHub_Command cmd = new ZalviZo.LodestarCmd(m_Connection, sCmd);

                if (cmd != null)
                    AddCommand(cmd);
            }

        }

        protected override void ProcessMsg(XmlDocument xDoc)
        {
        }
        #region Sends

        // message to command station
        public override bool Execute(string sCmd)
        {
            // ASCIIEncoding turns characters outside 0-127 into '?'.
            ASCIIEncoding enc = new ASCIIEncoding();
            return Execute(enc.GetBytes(sCmd));
        }

        // for basestation message
        public override bool Execute(Byte[] sCmd)
        {
            bool ret = false;
            if (m_Connection != null)
            {
                Telegram tg = new Telegram();
                tg.Packet = sCmd;

                // Every telegram from this port carries the same fixed tag.
                tg.m_MsgTag = new TelegramUid(0, 0x5B); 
                
                // true means the frame was handed to SendTelegram, not that the hub acknowledged
                // it.
                SendTelegram(tg);
                ret = true;
            }
            return ret;
        }

        #endregion


        // raw data from a connection arrives here and is passed to the parser
        private bool DataHandler(ref Byte[] bData)
        {
            // Bytes are fed one at a time. Complete telegrams come back through the parser's
            // ReceiveTg subscription.
            foreach (Byte b in bData)
            {
                m_Parser.ProcessByte(b);
            }
            return false;
        }
    }
}
