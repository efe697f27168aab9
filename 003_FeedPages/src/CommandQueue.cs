using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using A5Wrapper;
using Ixmebex.Communication;
using Ixmebex.HubHelper;
using System.Text;
using System.Xml;
using HubComms;
using ZalviZo;
using PageInterfaces;

namespace FeedPages
{
    public abstract class CommandQueue
    {
        protected string m_PortName = "Base";
        protected Connection m_Connection = null;
        protected ParseByteStream m_Parser = new ParseByteStream();
        protected Byte[] m_EmptyTimestamp = new byte[6];

        protected const Byte StartA5 = 0xA5;
        protected Byte End5A = 0x5A;
        protected const int MinPktLen = 0x0D; // = 13 for address(2) + timestamp(6) + pktLen(2) + chksum(1) + 5A(1)

        public XmlDocument m_Doc = null;

        // for telegram ...
        public void SubscribeToData(DataReceivedEvent ev)
        {
            m_Connection.AddListener(ev);
        }

        public void UnsubscribeToData(DataReceivedEvent ev)
        {
            m_Connection.RemoveListener(ev);
        }

        public void SubscribeToConnection(ConnectionStatusEvent ev)
        {
            GenericPage.s_Report.LogMsg(string.Format("Subscribing to {0}", m_PortName));
            m_Connection.AddConnectionStatus(ev);
        }
        public void UnsubscribeToConnection(ConnectionStatusEvent ev)
        {
            m_Connection.RemoveConnectionStatus(ev);
        }

        private QueueStateDelegate m_QueueStateEvent = null;
        public delegate void QueueStateDelegate(int nLen);
        public void SubscribeToQueueState(QueueStateDelegate ev)
        {
            m_QueueStateEvent += ev;
        }
        public void UnsubscribeToQueueState(QueueStateDelegate ev)
        {
            m_QueueStateEvent -= ev;
        }
        protected void FireQueueState(int nLen)
        {
            if (m_QueueStateEvent != null)
            {
                m_QueueStateEvent(nLen);
            }
        }

        public delegate void CommandResponse(string sMsg);

        private event CommandResponse m_MsgDescEvent;
        public void SubscribeToMsgDescription(CommandResponse ev)
        {
            m_MsgDescEvent += ev;
        }
        public void UnsubscribeToMsgDescription(CommandResponse ev)
        {
            m_MsgDescEvent -= ev;
        }
        protected void FireMsgDescription(string sMsg)
        {
            if (m_MsgDescEvent != null)
                m_MsgDescEvent(sMsg);
        }

        #region Command Queue

        protected Queue<TeldetraHub_Command> m_cmdQueue = new Queue<TeldetraHub_Command>();
        private bool m_bDisconnect = false;
        protected System.Timers.Timer m_tmCmd = null;

        private TeldetraHub_Command m_sLastcommandSend; // last command send out from queue in callback
        private UInt16 m_nWaitForCommandResponse;  // ist incremented every timer tick when m_sLastcommandSend was send to command station
        private bool m_bTrySendingLastCmd;         // has to try sending command send another time?
        private bool bAckReceived = true; 
        #endregion

        public CommandQueue()
        {
            m_Parser.SubscribeToTelegramReceived(new ParseByteStream.TelegramReceivedEvent(ReceiveTg));
        }

        protected virtual void ReceiveTg(TelegramWrapper tg)
        {
            ASCIIEncoding enc = new ASCIIEncoding();

            string sData = enc.GetString(tg.m_Data).Replace("\r\n", "");

            if (!string.IsNullOrEmpty(sData))
            {
                try
                {
                    // m_Doc is replaced before parsing, so malformed XML leaves an empty document
                    // in m_Doc, and the error is swallowed.
                    m_Doc = new XmlDocument();
                    m_Doc.LoadXml(sData);
                    ProcessMsg(m_Doc);
                }
                catch (Exception) { }
                ReplyReceived(tg);
            }
        }

        /// <summary>
        /// A reply, XML or not, acknowledges the command in flight and goes to that command's reply
        /// handlers once the state it carries has been processed.
        /// </summary>
        private void ReplyReceived(TelegramWrapper tg)
        {
            TeldetraHub_Command cmd = m_sLastcommandSend;
            bAckReceived = true;
            if (cmd != null)
            {
                cmd.ReceiveTg(tg);
            }
        }

        protected bool ReceiveReply(ref Byte[] Data)
        {
            // convert the contents of the data byte array to chars
            foreach (Byte b in Data)
            {
                m_Parser.ProcessByte(b);
            }

            return false;
        }

        // derived from BasePage
        protected abstract void ProcessMsg(XmlDocument xDoc);

        #region Connection

        protected void ConnectionHandler(ConnectionStatus conn)
        {
            GenericPage.s_Report.LogMsg(string.Format("{0} Port: {1}", m_PortName, conn.ToString()));
        }

        public ConnectionStatus GetStatus()
        {
            return m_Connection.m_Connected;
        }
        public void Connect()
        {
            GenericPage.s_Report.LogMsg(string.Format("{0} Port: try to connect", m_PortName));

            // A link already up, or on its way up, is not opened a second time: a second open
            // leaves the first socket behind, still reporting into this port.
            if (m_Connection.m_Connected != ConnectionStatus.Connected && m_Connection.m_Connected != ConnectionStatus.Connecting)
            {
                // A command that went out on the closed link gets no reply there: it is not sent
                // again on this one (as Full Reset's sys rst would be after its restart).
                bAckReceived = true;
                m_Connection.Open();
            }
            m_bDisconnect = false;
        }

        public virtual void Disconnect()
        {
            // Close is skipped unless the status is Connected.
            if (m_Connection.m_Connected == ConnectionStatus.Connected)
            {
                m_Connection.Close();
            }
        }

        // sets flag to close/disconnect automatically when command queue is empty (all commands executed)
        public void CloseWhenEmpty()
        {
            m_bDisconnect = true;
        }
        #endregion

        /// <summary>
        /// The hub has (re)announced the port this link connects to: a link to another endpoint is
        /// closed and cfg takes the new address and socket.
        /// </summary>
        protected void FollowHubPort(HubConfig.NetServer nc, INetClient cfg)
        {
            GenericPage.s_Report.LogMsg(string.Format("Update {0} Port to {1}:{2}",
                                                                nc.Name, nc.GetIpAddress(), nc.GetSocketId())
                                                                );
            try
            {
                // Disconnect runs before the config changes so no connection stays open to the old
                // endpoint. No reconnect follows. Any exception, such as a null address, is only
                // logged.
                if ((nc.GetSocketId() != cfg.GetSocketId()) ||
                    (!nc.GetIpAddress().Equals(cfg.GetIpAddress())))
                {
                    // cfg has changed, disconnect, update cfg
                    Disconnect();
                    // update cfg
                    cfg.SetIpAddress(nc.GetIpAddress());
                    cfg.SetSocketId(nc.GetSocketId());
                }
            }
            catch (Exception ex)
            {
                GenericPage.s_Report.LogMsg(ex.ToString());
            }
        }

        #region Commands Queue

        protected void InitTimer()
        {
            // The timer and the acknowledgement subscription are created only on the first call.
            // Later calls just restart the timer.
            if (m_tmCmd == null)
            {
                m_tmCmd = new System.Timers.Timer(300);
                m_tmCmd.Elapsed += new ElapsedEventHandler(m_tmCmd_Elapsed);

                LodestarPort.SubscribeToCommandResponse(new CommandResponse(AckCommandsResponse));
            }
            // A count of 1 means the queue was empty before this command, so the timeout state
            // from the previous batch is reset.
            if (m_cmdQueue.Count == 1)
            {
                m_nWaitForCommandResponse = 0;
                m_bTrySendingLastCmd = false;
            }
            m_tmCmd.Start();
        }

        // raised every 300ms
        // assumes: response only received on send commands, don't receive unrequested responses!
        protected void m_tmCmd_Elapsed(object sender, ElapsedEventArgs e)
        {
            bool bRestart = true;
            // The timer is stopped while a tick runs so ticks cannot overlap. It restarts only
            // while commands remain queued.
            m_tmCmd.Stop();

            // While disconnected the timer keeps ticking without counting toward the timeout, so
            // queued commands wait for the connection.
            if ((m_Connection != null) &&
                (m_Connection.m_Connected == ConnectionStatus.Connected) &&
                (m_cmdQueue.Count > 0)
               )
            {

                if (bAckReceived)
                {
                    TeldetraHub_Command command;
                    lock (m_cmdQueue) command = m_cmdQueue.Dequeue();
                    bAckReceived = false;
                    m_sLastcommandSend = command; // used if there is a timeout on getting respons, set before a fast reply can arrive

                    if (command.isBinary() == true)
                        Execute(command.CreateBinary());
                    else
                    {
                        Execute(command.CreateCommand());
                    }
                    m_nWaitForCommandResponse = 0;
                    m_bTrySendingLastCmd = false;
                }
                else
                {
                    m_nWaitForCommandResponse++;

                    // Each tick is 300 ms, so 16 ticks is about 4.8 s. The first timeout resends
                    // the last command once. The second timeout sets bAckReceived so the next
                    // command goes out unacknowledged, about 9.6 s after the first send.
                    if (m_nWaitForCommandResponse == 16 && m_bTrySendingLastCmd)
                    {
                        bAckReceived = true;
                    }
                    else if (m_nWaitForCommandResponse == 16 && !m_bTrySendingLastCmd)
                    {
                        //// start from new ... send last command again
                        bAckReceived = false;
                        if (m_sLastcommandSend.isBinary() == true)
                            Execute(m_sLastcommandSend.CreateBinary());
                        else
                        {
                            Execute(m_sLastcommandSend.CreateCommand());
                        }

                        m_nWaitForCommandResponse = 0;
                        m_bTrySendingLastCmd = true;
                    }
                } // if bAckReceived
            } // if connection && commands in queue
            // When the queue empties the timer stops, even while the last command still waits for
            // its acknowledgement. That command gets no resend, and bAckReceived stays false until
            // a response acknowledges it.
            if (m_cmdQueue.Count == 0)
            {
                bRestart = false;
                // CloseWhenEmpty takes effect here, on the first tick that finds the queue empty.
                // Connect clears the flag again.
                if (m_bDisconnect)
                {
                    this.Disconnect();
                }
            }
            if (bRestart)
            {
                m_tmCmd.Start();
            }
        }

        private void AckCommandsResponse(String sMsg)
        {
            // Only an exact-length message acknowledges, so longer text that merely contains "ok"
            // does not. "not ok" fails this test on length and is caught by the next one.
            if (sMsg.ToLower().Contains("ok") && sMsg.Length == 4) // source command == X1 Command -> get response "OK" 
            {
                bAckReceived = true;
            }
            if (sMsg.ToLower().Contains("not ok") && sMsg.Length == 8) // source command == X1 Command -> get response "NOT OK" 
            {
                bAckReceived = true; 
            }
            if (sMsg.Contains("% SAINTS Command Line") || sMsg.Contains(" - ERROR")) // get response "% SAINTS Command Line X1 IpCfg"; LodestarPort strips the "?" of "? - ERROR"
            {
                bAckReceived = true;
            }
            // The queue length is reported on every response, acknowledging or not.
            FireQueueState(m_cmdQueue.Count); 
        }

        protected void AddCommand(TeldetraHub_Command cmd)
        {
            lock (m_cmdQueue) m_cmdQueue.Enqueue(cmd);
            // restart timer for command processing
            InitTimer();
        }
        #endregion

        #region helpers
        public byte CalculateChecksum(List<byte> bList)
        {
            // XOR of all bytes, for example 0x01 ^ 0x03 = 0x02. An empty list gives 0.
            byte bRet = 0;
            foreach (byte b in bList)
            {
                bRet ^= b;
            }
            return bRet;
        }
        #endregion

        #region concretizations from here
        public abstract bool Execute(string sCmd);
        public abstract bool Execute(byte[] msg);

        public virtual void SendTelegram(Telegram telegram)
        {
            // Nothing is written when HasData is false.
            if (telegram.HasData())
            {
                List<Byte> list = new List<byte>();
                list.Add((byte)StartA5);              // 165

                list.AddRange(telegram.m_MsgTag.GetBytes()); // 2 bytes

                // The length field counts the whole frame: start 1 + tag 2 + length 2 + timestamp
                // 6 + checksum 1 + end 1 = 13, plus the packet. A 4-byte packet gives 17.
                list.AddRange(HelperFunctions.ConvertToBytes((Int16)(telegram.Packet.Length + 0x0D)));  // 2 bytes

                list.AddRange(m_EmptyTimestamp);  // 6 bytes

                list.AddRange(telegram.Packet);

                // The checksum covers every byte before it, including 0xA5. It must be added
                // before 0x5A so the end byte stays outside it.
                list.Add(CalculateChecksum(list));
                list.Add(this.End5A);             // 5A

                m_Connection.Write(list.ToArray());
            }
        }
        #endregion

    }
}
