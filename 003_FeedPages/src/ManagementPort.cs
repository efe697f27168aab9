/*
 * Client of the hub's management socket: each management operation becomes a queued command object
 * whose bytes go out as telegrams tagged for the manager. The constructor and ResetConnection
 * build a ClientStream from the ManagementPortCfg, attach the status and reply listeners, and open
 * it. NewConfig rebuilds the stream only when the address or socket differs. Each public operation
 * builds one TeldetraHub_Command on the current connection and queues it, first subscribing the
 * caller's reply handler when one is given. XML messages reaching ProcessMsg go to HubConfigMain,
 * and SetPort/GetPort hold one shared instance for other pages.
 */
using System.Xml;

using A5Wrapper;

using Ixmebex.Communication;
using Ixmebex.HubHelper;

using HubComms;
using ZalviZo;
using HubConfig;

namespace FeedPages
{
	public class ManagementPort : CommandQueue
    {
        #region Constructors/MSG Routing
        /// <summary>
        /// The connection is opened during construction, so a new port starts connecting straight
        /// away.
        /// </summary>
        public ManagementPort(ManagementPortCfg cfg)
            : base()
        {
			m_PortName = "Management";

            m_Config = cfg;
            m_Connection = new ClientStream(m_Config);
            m_Connection.AddConnectionStatus(new ConnectionStatusEvent(ConnectionHandler));
            m_Connection.AddListener(new DataReceivedEvent(ReceiveReply));

            m_Connection.Open();
        }

        /// <summary>
        /// Copies the new endpoint into the existing m_Config rather than replacing it, then
        /// rebuilds the stream from that same object; when neither value differs, nothing happens.
        /// </summary>
        public void NewConfig(ManagementPortCfg cfg)
        {
            if (cfg.GetSocketId() != m_Config.GetSocketId()
                || cfg.GetIpAddress() != m_Config.GetIpAddress())
            {
                Disconnect();

                m_Config.SetIpAddress(cfg.GetIpAddress());
                m_Config.SetSocketId(cfg.GetSocketId());
                ResetConnection();
            }
        }

        /// <summary>
        /// The handlers are taken off the old stream before it is replaced, so the old stream no
        /// longer calls into this port; the new stream is opened at once.
        /// </summary>
        public void ResetConnection()
        {
            m_Connection.RemoveConnectionStatus(new ConnectionStatusEvent(ConnectionHandler));
            m_Connection.RemoveListener(new DataReceivedEvent(ReceiveReply));
            m_Connection = new ClientStream(m_Config);
            m_Connection.AddConnectionStatus(new ConnectionStatusEvent(ConnectionHandler));
            m_Connection.AddListener(new DataReceivedEvent(ReceiveReply));
            m_Connection.Open();
        }
        /// <summary>
        /// Set Global object to this instance of ManagementPort
        /// Needed by legacy pages
        /// </summary>
        public void SetPort()
        {
            s_ManagementPort = this;
        }

        /// <summary>
        /// Returns null until some instance has called SetPort; it never creates one.
        /// </summary>
        public static ManagementPort GetPort()
        {
            return s_ManagementPort;
        }


        #endregion

        #region Command Handlers

        #region Misc Handler
		// Implements a Configuration Logging
        public void SendLogging(LogCfgParams pParams, 
            TeldetraHub_Command.ReplyHandler ev)
        {
            // Every command method below follows this pattern: with no connection it does nothing,
            // otherwise it queues one command object bound to the current connection and attaches
            // the reply handler when one is given.
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new ConfigLogging_Command(m_Connection, pParams);
                if (_cmd != null)
                    AddCommand(_cmd, ev);
            }
        }

		// Implements a Configuration PortLogging
		public void CfgPortLogging(PortLoggingCfg  pParams, 
			TeldetraHub_Command.ReplyHandler  ev)
		{
			if (m_Connection != null)
			{
				TeldetraHub_Command _cmd = new CfgPortLogging_Command(m_Connection, pParams);
				if (_cmd != null)
					AddCommand(_cmd, ev);
			}
		}



		// Implements a Flush Logs Command
		public void FlushLogs()
		{
			if (m_Connection != null)
			{
				// Queued without a reply handler, so no caller hears its reply.
				TeldetraHub_Command _cmd = new FlushLogs_Command(m_Connection);
				if (_cmd != null)
					AddCommand(_cmd);
			}
		}

        // Implement Exit mode
        public void Exit()
        {
            if (m_Connection != null)
            {
                // Queued like any other command, so it runs only after the commands already
                // waiting.
                TeldetraHub_Command _cmd = new EXIT_Command(m_Connection);
                if (_cmd != null)
                    AddCommand(_cmd);
            }
        }

        // Implement Get Config Self Description
        public void GetConfig(TeldetraHub_Command.ReplyHandler ev)
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new GTCF_Command(m_Connection);
                if (_cmd != null)
                    AddCommand(_cmd, ev);
            }
        }

        // Implement Get Status
        public void GetStatus(TeldetraHub_Command.ReplyHandler ev)
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new GTST_Command(m_Connection);
                if (_cmd != null)
                    AddCommand(_cmd, ev);
            }
        }

        // Implement Get Serial Port List
        public void GetSerialList(TeldetraHub_Command.ReplyHandler ev)
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new ListSerial_Command(m_Connection);
                if (_cmd != null)
                    AddCommand(_cmd, ev);
            }
        }

        // Implement Get File List
        public void GetFileList(TeldetraHub_Command.ReplyHandler ev)
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new ListFiles_Command(m_Connection);
                if (_cmd != null)
                    AddCommand(_cmd, ev);
            }
        }

        #endregion

        #region Config Handlers
        // Implement Save Config to current file
        public void SaveConfig()
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new SaveCfg_Command(m_Connection);
                if (_cmd != null)
                    AddCommand(_cmd);
            }
        }

        // Implement Save Config to New File
        public void SaveConfigAs(string sFile)
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new SaveCfgNew_Command(m_Connection, sFile);
                if (_cmd != null)
                    AddCommand(_cmd);
            }
        }


        // Implement Load Config from File
        public void LoadConfig(string sFile)
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new LoadCfg_Command(m_Connection, sFile);
                if (_cmd != null)
                    AddCommand(_cmd);
            }
        }

        #endregion

        #region Port Commands
        // Implements a New Port operation/command
        public void NewPort(NewPortCmdParams pParams, 
            TeldetraHub_Command.ReplyHandler ev)
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new NewPort_Command(m_Connection, pParams);
                if (_cmd != null)
                    AddCommand(_cmd, ev);
            }
        }
        // Implements a Configuration Port Command
        public void ConfigPort(cfgParamsBase pParams, 
            TeldetraHub_Command.ReplyHandler ev)
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new ConfigPort_Command(m_Connection, pParams);
                if (_cmd != null)
                    AddCommand(_cmd, ev);
            }
        }
        // Implements a Delete Port Command
        public void DeletePort(ushort nId, 
            TeldetraHub_Command.ReplyHandler ev)
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new DeletePort_Command(m_Connection, nId);
                if (_cmd != null)
                    AddCommand(_cmd, ev);
            }
        }
        #endregion

        #region Port Control
        // Implements Connect Port 
        public void ConnectPort(ushort nId, TeldetraHub_Command.ReplyHandler ev)
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new ConnectPort_Command(m_Connection, nId);
                if (_cmd != null)
                    AddCommand(_cmd, ev);
            }
        }

        // Implements Disconnect Port 
        public void DisconnectPort(ushort nId, 
            TeldetraHub_Command.ReplyHandler ev)
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new DisconnectPort_Command(m_Connection, nId);
                if (_cmd != null)
                    AddCommand(_cmd, ev);
            }
        }


        // Implements Enable Pipe 
        public void EnablePipe(ushort nId, 
            TeldetraHub_Command.ReplyHandler ev)
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new EnablePipe_Command(m_Connection, nId);
                if (_cmd != null)
                    AddCommand(_cmd, ev);
            }
        }

        // Implements Disable Pipe 
        public void DisablePipe(ushort nId, 
            TeldetraHub_Command.ReplyHandler ev)
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new DisablePipe_Command(m_Connection, nId);
                if (_cmd != null)
                    AddCommand(_cmd, ev);
            }
        }

        #endregion

        #region Pipe Commands
        // Implements New Pipe Command
        public void NewPipe(NewPipeCmdParams pParams, 
            TeldetraHub_Command.ReplyHandler ev)
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new NewPipe_Command(m_Connection, pParams);
                if (_cmd != null)
                    AddCommand(_cmd, ev);
            }
        }

        // Implements Configure Pipe Command
        public void ConfigPipe(cfgParamsBase pParams, 
            TeldetraHub_Command.ReplyHandler ev)
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new ConfigPipe_Command(m_Connection, pParams);
                if (_cmd != null)
                    AddCommand(_cmd, ev);
            }
        }

        // Implements Delete Pipe Command
        public void DeletePipe(ushort nId, 
            TeldetraHub_Command.ReplyHandler ev)
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new DeletePipe_Command(m_Connection, nId);
                if (_cmd != null)
                    AddCommand(_cmd, ev);
            }
        }
        #endregion

        #endregion
        /// <summary>
        /// The caller's handler, if any, hears the command's reply.
        /// </summary>
        private void AddCommand(TeldetraHub_Command cmd, TeldetraHub_Command.ReplyHandler ev)
        {
            // The handler is subscribed before the command is queued, so it is in place before the
            // command can run and reply.
            if (ev != null)
                cmd.SubscribeToReply(ev);
            AddCommand(cmd);
        }

        #region Data Routing
        protected override void ProcessMsg(XmlDocument xDoc)
        {
            // The root element of each XML message is handed to the global hub configuration for
            // processing.
            HubConfigMain.GetConfig().ProcessXml(xDoc.DocumentElement);
        }

        public override bool Execute(string sCmd)
        {
            // Text is ASCII-encoded and sent through the byte overload, so both forms get the same
            // manager tag and connection check.
            System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
            return Execute(ascii.GetBytes(sCmd));
        }

        public override bool Execute(byte[] sCmd)
        {
            // Returns false without sending when there is no connection.
            bool bResult = false;
            if (m_Connection != null)
            {
                Telegram _Tg = new Telegram();
                _Tg.Packet = sCmd;
                _Tg.m_MsgTag = TelegramUid.Filter_Manager();

                SendTelegram(_Tg);
                bResult = true;
            }
            return bResult;
        }
        #endregion

        /// <summary>
        /// The same object is passed to each ClientStream, and NewConfig changes it in place.
        /// </summary>
        protected ManagementPortCfg m_Config;

        /// <summary>
        /// Set only by SetPort; read by GetPort.
        /// </summary>
        private static ManagementPort s_ManagementPort = null;
    }
}
