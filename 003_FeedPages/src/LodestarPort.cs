/*
 * Keeps one shared command connection to a Lodestar device, built from a static port
 * configuration, and uses it to queue or immediately write text and byte commands. GetPort lazily
 * creates the single instance once s_Config is set. NewPort detaches and disconnects the old
 * instance, stores the new configuration and builds a fresh one. ResetConnection, which the
 * constructor calls, creates the connection from s_Config and attaches the config-change, status
 * and data handlers. Incoming bytes reach DataHandler, which feeds m_Parser; ReceiveTg gathers
 * telegram text into m_sBuffer, cuts it at CRLF or ":/>", and passes each piece to
 * FireProcessResponse, which updates LodestarCfg and raises the static response event.
 */
#region using

using System;
using System.Linq;
using System.Net;
using System.Xml;
using System.Windows.Forms;

using Ixmebex.Communication;
using Ixmebex.HubHelper;

using HubComms;
using ZalviZo;
using HubConfig;

using PageInterfaces;

using A5Wrapper;
#endregion

namespace FeedPages
{
    public class LodestarPort : CommandQueue, PageInterfaces.ILodestar
	{
		#region Constructor / Destructor
		/// <summary>
		/// Protected, so instances come only from GetPort or NewPort; ResetConnection reads
		/// s_Config, which GetPort checks is non-null before constructing.
		/// </summary>
		protected LodestarPort()
		{
			m_PortName = "LodestarCmd";

            // Initialise the port.
            ResetConnection();
        }

        /// <summary>
        /// Handlers are removed through new delegates over the same method and instance, which
        /// match the registered ones because delegate equality compares target and method.
        /// </summary>
        ~LodestarPort()
        {
            HubConfigMain.GetConfig().UnsubscribeToLodestar(new HubConfigMain.UpdatePortHandler(PortCfgHandler));
            if (m_Connection != null)
                m_Connection.RemoveListener(new DataReceivedEvent(DataHandler));
        }
        #endregion

        #region Misc Methods
        /// <summary>
        /// Rebuilds the connection from the static s_Config and re-registers this instance's
        /// handlers on the new stream. PortCfgHandler is unsubscribed at the start and subscribed
        /// again near the end of each call.
        /// </summary>
        public void ResetConnection()
        {
            HubConfigMain _Cfg = HubConfigMain.GetConfig();
            _Cfg.UnsubscribeToLodestar(new HubConfigMain.UpdatePortHandler(PortCfgHandler));

            // Queued commands are built around the connection that existed when they were created,
            // so they are dropped rather than left pointing at the stream being replaced.
            m_cmdQueue.Clear();
            if (m_Connection != null)
            {
                m_Connection.RemoveListener(new DataReceivedEvent(DataHandler));
            }
            // May be null when the config name matches no known stream type or construction fails;
            // the null checks here and in the send methods rely on that.
            m_Connection = CreateConnection(LodestarPort.s_Config);
            if (m_Connection != null)
                m_Connection.AddConnectionStatus(new ConnectionStatusEvent(ConnectionHandler));
            
            _Cfg.SubscribeToLodestar(new HubConfigMain.UpdatePortHandler(PortCfgHandler));

            if (m_Connection != null)
                m_Connection.AddListener(new DataReceivedEvent(DataHandler));
        }

        /// <summary>
        /// Picks the stream type by the config's name: "Lodestar" gives a ClientStream over the
        /// config as INetClient, "SerialLodestar" a SerialStream over it as ISerialConfig, and any
        /// other name returns null. Exceptions, including a null pc failing on GetName, are logged
        /// and also give null.
        /// </summary>
        protected Connection CreateConnection(IPortConfig pc)
        {
            Connection stream = null;
            try
            {
                switch (pc.GetName())
                {
                    case "Lodestar":
                        stream = new ClientStream(pc as INetClient);
                        break;
                    case "SerialLodestar":
                        stream = new SerialStream(pc as ISerialConfig);
                        break;
                }
            }
            catch (Exception e)
            {
                GenericPage.s_Report.LogMsg(e.ToString());
            }
            return stream;
        }

        /// <summary>
        /// Set Global object to this instance of LodestarPort
        /// Needed by legacy pages
        /// </summary>
        public void SetPort()
        {
            s_Port = this;
        }

        /// <summary>
        /// Reset the underlying Port configuration.
        /// </summary>
        public static LodestarPort NewPort(IPortConfig pCfg)
        {
            // Detach the old instance first so it stops reacting to config changes and incoming
            // data once it is no longer the shared port.
            if (s_Port != null)
            {
                HubConfigMain.GetConfig().UnsubscribeToLodestar(new HubConfigMain.UpdatePortHandler(s_Port.PortCfgHandler));
                if (s_Port.m_Connection != null)
                {
                    s_Port.m_Connection.RemoveListener(new DataReceivedEvent(s_Port.DataHandler));
                    s_Port.Disconnect();
                }
            }

            // The config is stored before s_Port is cleared and GetPort is called, because GetPort
            // constructs only when s_Config is non-null; a null pCfg therefore leaves no port and
            // returns null.
            s_Config = pCfg;

            s_Port = null;

            return GetPort();
        }

        /// <summary>
        /// Returns the existing instance, or builds one when none exists and a config is set;
        /// returns null while s_Config is null.
        /// </summary>
        public static LodestarPort GetPort()
        {
            if (s_Port == null
                && s_Config != null)
            {
                s_Port = new LodestarPort();
            }

            return s_Port;
        }

        /// <summary>
        /// Static, so subscribers are reached through the class itself rather than a particular
        /// port instance.
        /// </summary>
        private static event GenericPage.PropertyChangedHandler s_ValuesChangedEvent;

        public static void SubscribeToValuesChanged(GenericPage.PropertyChangedHandler ev)
        {
            s_ValuesChangedEvent += ev;
        }

        public static void UnsubscribeToValuesChanged(GenericPage.PropertyChangedHandler ev)
        {
            s_ValuesChangedEvent -= ev;
        }

        // Raise event that configuration changed
        public static void FireValuesChanged()
        {
            if (s_ValuesChangedEvent != null)
                 s_ValuesChangedEvent();
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Static event raised by FireReceiveLineFeed with the single string passed to it.
        /// </summary>
        private static event GenericPage.ReceiveLine s_ReceiveLineEvent;

        public static void SubscribeToReceiveLineFeed(GenericPage.ReceiveLine ev)
        {
            s_ReceiveLineEvent += ev;
        }

        public static void UnsubscribeFromReceiveLineFeed(GenericPage.ReceiveLine ev)
        {
            s_ReceiveLineEvent -= ev;
        }

        public static void FireReceiveLineFeed(string sMsg)
        {
            if (s_ReceiveLineEvent != null)
            {
                s_ReceiveLineEvent(sMsg);
            }
        }

        /// <summary>
        /// Static event raised by FireProcessResponse with each complete piece cut from the receive
        /// buffer.
        /// </summary>
        private static event CommandResponse m_ProcessResponse;

        public static void SubscribeToCommandResponse(CommandResponse e)
        {
            m_ProcessResponse += e;
        }

        public static void UnsubscribeFromCommandResponse(CommandResponse e)
        {
            if (m_ProcessResponse != null)
                m_ProcessResponse -= e;
        }

        // Process each line received from the Lodestar Command port and 
        // distribute to subscribers
        protected void FireProcessResponse(string sMsg)
        {
            // One piece can hold several CRLF-separated lines; RemoveEmptyEntries drops the empty
            // parts, so "A\r\nB\r\n" yields just "A" and "B".
            string[] sep = { "\r\n" };
            // Nasty hack to remove possible 'special' character
            sMsg = sMsg.Replace("?", "");
            foreach (string sLine in sMsg.Split(sep, StringSplitOptions.RemoveEmptyEntries))
            {
                // Each line for which ParseLine returns true passes the current
                // LodestarCfg.s_sDescription on to FireMsgDescription, once per such line.
                if (PageInterfaces.LodestarCfg.ParseLine(sLine))
                {
                    FireMsgDescription(PageInterfaces.LodestarCfg.s_sDescription);
                }
            }
            // Subscribers get the whole piece after the '?' removal, line endings included, not
            // the split lines.
            if (m_ProcessResponse != null)
                m_ProcessResponse(sMsg);
        }
	
        #endregion

        #region PORT CONFIG infrastructure
        /// <summary>
        /// Logs the new endpoint and hands it to UpdatePortCfg; the cast to PortConfig supplies the
        /// name for the log text.
        /// </summary>
        private void PortCfgHandler(HubConfig.NetServer nc)
        {
            GenericPage.s_Report.LogMsg(String.Format("Update {0} Port to {1}:{2}",
                ((HubConfig.PortConfig) nc).Name,
                nc.GetIpAddress(),
                nc.GetSocketId()));

            UpdatePortCfg(nc.GetIpAddress(), nc.GetSocketId());
        }

        // Update the network configuration of the port
        public void UpdatePortCfg(IPAddress ip, uint nSocket)
        {
            // Compares the new address and socket with the stored INetClient config, logs each
            // difference, and on any difference disconnects and writes both values into s_Config
            // so the next connection built from it uses them. If s_Config is not an INetClient,
            // the cast yields null and the resulting exception is logged.
            try
            {
                INetClient conn = LodestarPort.s_Config as INetClient;
                if (nSocket != conn.GetSocketId())
                    GenericPage.s_Report.LogMsg("Sockets are different");
                if (ip.Equals(conn.GetIpAddress()) == false)
                    GenericPage.s_Report.LogMsg("IPAddess is different");

                if (nSocket != conn.GetSocketId()
                    || ip.Equals(conn.GetIpAddress()) == false)
                {
                        // The current link is closed before the stored endpoint changes.
                        Disconnect();

                        conn.SetIpAddress(ip);
                        conn.SetSocketId(nSocket);
                    }
            }
            catch (Exception e)
            {
                GenericPage.s_Report.LogMsg(e.ToString());
            }
        }

        /// <summary>
        /// Serial counterpart: when s_Config is an ISerialConfig whose port id differs from
        /// sSerialPort, it disconnects and stores the new id; for any other config nothing happens.
        /// </summary>
        public void UpdatePortCfg(string sSerialPort)
        {
            try
            {
                ISerialConfig conn = LodestarPort.s_Config as ISerialConfig;
                
                if (conn != null
                    && conn.GetPortId() != sSerialPort)
                    GenericPage.s_Report.LogMsg("Serial Port is different");
                
                if (conn != null
                    && sSerialPort != conn.GetPortId())
                    {
                        Disconnect();

                    conn.SetPortId(sSerialPort);
                    }
            }
            catch (Exception e)
            {
                GenericPage.s_Report.LogMsg(e.ToString());
            }
        }

        #endregion

        #region Command Data processing

        /// <summary>
        /// Not used
        /// Simply satisfies abstract definition
        /// </summary>
        protected override void ProcessMsg(XmlDocument xDoc)
        {
        }

        /// <summary>
        /// Encodes the text as ASCII, wraps it in a Telegram tagged with
        /// TelegramUid.Filter_LsCommand and sends it. Characters outside ASCII become '?' under
        /// ASCIIEncoding. Returns false without sending when there is no connection.
        /// </summary>
        public override bool Execute(string sCmd)
        {
            bool bResult = false;
            if (m_Connection != null)
            {
                System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();

                Telegram _Tg = new Telegram();
                _Tg.Packet = ascii.GetBytes(sCmd);
                _Tg.m_MsgTag = TelegramUid.Filter_LsCommand();

                SendTelegram(_Tg);
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// Same as the string overload, but the bytes are sent unchanged.
        /// </summary>
        public override bool Execute(byte[] sCmd)
        {
            bool bResult = false;
            if (m_Connection != null)
            {
                Telegram _Tg = new Telegram();
                _Tg.Packet = sCmd;
                _Tg.m_MsgTag = TelegramUid.Filter_LsCommand();

                SendTelegram(_Tg);
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// Fixed sequence sent by SetCommandMode; ToArray copies it before any Nsh encoding, so the
        /// field itself stays unchanged on the immediate path.
        /// </summary>
        protected byte[] c_bCmd = { 0x10, 0x63, 0x6D, 0x64, 0x0D, 0x0A };
        /// <summary>
        /// Acts only for ASCII-format configs. With bSendNow the sequence is written directly to
        /// the connection, Nsh-encoded when the config has that format, bypassing the queue.
        /// Otherwise it is queued as a BinarySend holding the field itself. Either way the
        /// command-mode flag is set at once, without waiting for any reply.
        /// </summary>
        public virtual void SetCommandMode(bool bSendNow)
        {
            if (s_Config.IsType(StreamFormat.ASCII))
            {
                if (bSendNow)
                {
                    byte[] _Send = c_bCmd.ToArray<byte>();
                    if (s_Config.IsType(StreamFormat.Nsh))
                        _Send = NshApi.NshUtility.NshEncode(_Send);

                    m_Connection.Write(_Send);
                }
                else
                {
                    TeldetraHub_Command _cmd = new BinarySend(m_Connection,
                        c_bCmd,
                        "Command Mode");
                    if (_cmd != null)
                        AddCommand(_cmd);
                }
                m_bReceivingCommands = true;
            }
        }

        /// <summary>
        /// Fixed sequence sent by SendBootLoaderCommandEntrySeq, copied the same way before
        /// encoding.
        /// </summary>
        protected byte[] c_bBootLoaderCmd = { 0x0F, 0x73, 0x6F, 0x6E, 0x0D, 0x0A };
        /// <summary>
        /// Unlike SetCommandMode, this sends whatever the stream format. Afterwards the bootloader
        /// flag is set and the command flag cleared, so isCommandMode still reports true through
        /// the bootloader flag on ASCII or A5 configs.
        /// </summary>
        public virtual void SendBootLoaderCommandEntrySeq(bool bSendNow)
        {
            if (bSendNow)
            {
                byte[] _Send = c_bBootLoaderCmd.ToArray<byte>();
                if (s_Config.IsType(StreamFormat.Nsh))
                    _Send = NshApi.NshUtility.NshEncode(_Send);

                m_Connection.Write(_Send);
            }
            else
            {
                TeldetraHub_Command _cmd = new BinarySend(m_Connection,
                    c_bBootLoaderCmd,
                    "Bootloader Command Mode");
                if (_cmd != null)
                    AddCommand(_cmd);
            }
            m_bReceivingBootLoaderCommands = true;
            m_bReceivingCommands = false;
        }

        /// <summary>
        /// Changes only the bootloader flag; the command flag is left as it is.
        /// </summary>
        public virtual void SetBootLoaderCommandmode(bool bValue)
        {
            m_bReceivingBootLoaderCommands = bValue;
        }

        /// <summary>
        /// Sends an empty command, then "loadhex clrflash.hex", both immediately through
        /// SendCmdNow, and then clears both mode flags. The flags are cleared even when there is no
        /// connection and nothing was sent.
        /// </summary>
        public virtual void SetBootLoaderEscape()
        {
            SendCmdNow("");
            SendCmdNow("loadhex clrflash.hex");

            m_bReceivingBootLoaderCommands = false;
            m_bReceivingCommands = false;
        }

        /// <summary>
        /// Single-byte sequence shared by SetEscape and SetForceEscape.
        /// </summary>
        protected byte[] c_bEsc = { 0x01b };
        /// <summary>
        /// Sends only while isCommandMode is true; outside command mode it does nothing and leaves
        /// the flags unchanged.
        /// </summary>
        public virtual void SetEscape(bool bSendNow)
        {
            if (isCommandMode())
            {
                if (bSendNow)
                {
                    byte[] _Send = c_bEsc.ToArray<byte>();
                    if (s_Config.IsType(StreamFormat.Nsh))
                        _Send = NshApi.NshUtility.NshEncode(_Send);

                    m_Connection.Write(_Send);
                }
                else
                {
                    TeldetraHub_Command _cmd = new BinarySend(m_Connection,
                        c_bEsc,
                        "Escape");
                    if (_cmd != null)
						AddCommand(_cmd);

                }
                m_bReceivingCommands = false;
            }
        }

        /// <summary>
        /// Same as SetEscape without the isCommandMode check, so it always sends and clears
        /// m_bReceivingCommands; the bootloader flag is left untouched.
        /// </summary>
        public virtual void SetForceEscape(bool bSendNow)
        {
                if (bSendNow)
                {
                    byte[] _Send = c_bEsc.ToArray<byte>();
                    if (s_Config.IsType(StreamFormat.Nsh))
                        _Send = NshApi.NshUtility.NshEncode(_Send);

                    m_Connection.Write(_Send);
                }
                else
                {
                    TeldetraHub_Command _cmd = new BinarySend(m_Connection,
                        c_bEsc,
                        "Escape");
                    if (_cmd != null)
                        AddCommand(_cmd);
                }
            m_bReceivingCommands = false;
        }

		/// <summary>
		/// True only for ASCII or A5 configs with either mode flag set; for any other format it is
		/// false whatever the flags hold.
		/// </summary>
		public virtual bool isCommandMode()
		{
			bool bResult = false;

			if (s_Config.IsType(StreamFormat.ASCII) || s_Config.IsType(StreamFormat.A5))
			{
				bResult = m_bReceivingCommands || m_bReceivingBootLoaderCommands;
			}
			return bResult;
		}

        /// <summary>
        /// Queues a LodestarCmd; the call is ignored when there is no connection.
        /// </summary>
        public virtual void SendCmd(string sCmd)
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new LodestarCmd(m_Connection, sCmd);
                if (_cmd != null)
                    AddCommand(_cmd);
            }
        }

        /// <summary>
        /// Builds the same LodestarCmd as SendCmd but executes it at once, choosing the binary or
        /// text form from isBinary.
        /// </summary>
        public virtual void SendCmdNow(string sCmd)
        {
            if (m_Connection != null)
            {
                TeldetraHub_Command _cmd = new LodestarCmd(m_Connection, sCmd);
                if (_cmd != null)
                {
                    if (_cmd.isBinary())
                        Execute(_cmd.CreateBinary());
                    else
                        Execute(_cmd.CreateCommand());
                }
            }
        }

        /// <summary>
        /// Appends the telegram's bytes as ASCII text to m_sBuffer. It then cuts off the text up to
        /// and including the first CRLF, or, when there is none, up to and including ":/&gt;", and
        /// repeats until neither is left. For example "OK\r\nabc:/&gt;x" yields "OK\r\n", then
        /// "abc:/&gt;", and keeps "x" for the next telegram.
        /// </summary>
        protected override void ReceiveTg(TelegramWrapper tg)
        {
            // Add new data on the end of the buffer.
            System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
            m_sBuffer += ascii.GetString(tg.m_Data);
            int nIndex = 0;

            // A leading CRLF is dropped once so the first piece is not an empty line; nIndex is
            // still 0 here, so exactly the first two characters go.
            if (m_sBuffer.StartsWith("\r\n"))
                m_sBuffer = m_sBuffer.Remove(0, nIndex + 2);

            string sEvent = null;
            // CRLF is checked first, so a prompt is emitted only after every complete line before
            // it. Each pass removes one piece, so the loop ends once neither delimiter remains.
            while (m_sBuffer.ToUpper().Contains("\r\n")
                || m_sBuffer.ToUpper().Contains(":/>"))
            {
                nIndex = m_sBuffer.IndexOf("\r\n");
                if (nIndex >= 0)
                {
                    sEvent = m_sBuffer.Substring(0, nIndex + 2);
                    m_sBuffer = m_sBuffer.Remove(0, nIndex + 2);
                    FireProcessResponse(sEvent);
                }
                else
                {
					nIndex = m_sBuffer.IndexOf(":/>");
					if (nIndex >= 0)
					{
						sEvent = m_sBuffer.Substring(0, nIndex + 3);
						m_sBuffer = m_sBuffer.Remove(0, nIndex + 3);
						FireProcessResponse(sEvent);
					}
                }
            }
        }

        /// <summary>
        /// Mode flags read by isCommandMode; in this class they are changed only by the mode-entry
        /// and escape methods, never by received data.
        /// </summary>
        protected bool m_bReceivingCommands = false;
        protected bool m_bReceivingBootLoaderCommands = false;

        /// <summary>
        /// Listener attached to the connection: Nsh-decodes the bytes when the config has that
        /// format, then passes them one at a time to m_Parser.
        /// </summary>
        protected virtual bool DataHandler(ref byte[] bData)
        {
            if (s_Config.IsType(StreamFormat.Nsh))
                bData = NshApi.NshUtility.NshDecode(ref bData);

			foreach (byte _byte in bData)
			{
				m_Parser.ProcessByte(_byte);
			}
            return false;
        }

        /// <summary>
        /// Describes the shared configuration rather than anything specific to this instance.
        /// </summary>
        public override string ToString()
        {
            return s_Config.ToString();
        }

        /// <summary>
        /// Sends the bytes straight away through Execute, bypassing the queue.
        /// </summary>
        public virtual void SendByteArray(byte[] dbuffer)
        {
            if( m_Connection != null)
                Execute( dbuffer );
            
        }

        /// <summary>
        /// Swaps the port's own DataHandler for the caller's listener, so while it is attached
        /// incoming bytes no longer reach m_Parser. RemoveDataReceivedListener puts DataHandler
        /// back, so the two are meant to be called in pairs.
        /// </summary>
        public virtual void AddDataReceivedListener(DataReceivedEvent ev)
        {
            if (m_Connection != null)
            {
                m_Connection.RemoveListener(new DataReceivedEvent(DataHandler));
                m_Connection.AddListener(ev);
            }
        }

        public virtual void RemoveDataReceivedListener(DataReceivedEvent ev)
        {
            if (m_Connection != null)
            {
                m_Connection.AddListener(new DataReceivedEvent(DataHandler));
                m_Connection.RemoveListener(ev);
            }
        }

        /// <summary>
        /// Bitwise flag test that is true only when every flag in format is also set in the
        /// config's format; asking for two flags when the config has one of them returns false.
        /// </summary>
        public virtual bool IsType(StreamFormat format)
        {
            return ((format & s_Config.GetFormat()) == format);
        }
        #endregion

		#region ILodestar Implementation
		/// <summary>
		/// Base ILodestar values: all readings are 0, the date is 1970-01-01, time validity is
		/// false, the hemispheres are "N" and "E", and the time string is empty. Every property is
		/// virtual, so subclasses supply live values.
		/// </summary>
		public virtual double dHeading
		{
			get { return 0; }
		}

		public virtual double dRoll
		{
			get { return 0; }
		}

		public virtual double dPitch
		{
			get { return 0; }
		}

		public virtual double dSurge
		{
			get { return 0; }
		}

		public virtual double dSway
		{
			get { return 0; }
		}

		public virtual double dHeave
		{
			get { return 0; }
		}

		public virtual double dHour
		{
			get { return 0; }
		}

		public virtual double dMins
		{
			get { return 0; }
		}

		public virtual double dSeconds
		{
			get { return 0; }
		}

		public virtual double dMilliSeconds
		{
			get { return 0; }
		}

		public virtual double dYear
		{
			get { return 1970; }
		}

		public virtual double dMonth
		{
			get { return 1; }
		}

		public virtual double dDay
		{
			get { return 1; }
		}

		public virtual double dTsysUTCTime
		{
			get { return 0; }
		}

		public virtual bool dTsysValid
		{
			get { return false; }
		}

		public virtual double dINGGA_LatDeg
		{
			get { return 0; }
		}

		public virtual double dINGGA_LatMin
		{
			get { return 0; }
		}

		public virtual string sINGGA_NS
		{
			get { return "N"; }
		}

		public virtual double dINGGA_LongiDeg
		{
			get { return 0; }
		}


		public virtual double dINGGA_LongiMin
		{
			get { return 0; }
		}


		public virtual string sINGGA_EW
		{
			get { return "E"; }
		}

		public virtual string sINGGA_Time
		{
			get { return ""; }
		}

		public virtual double dINGGA_Depth
		{
			get { return 0; }
		}
		#endregion

        /// <summary>
        /// Shared configuration read by every instance, by GetPort and by the mode checks; set
        /// through NewPort, though it is also publicly writable.
        /// </summary>
        public static HubComms.IPortConfig s_Config = null;

        /// <summary>
        /// The single shared instance returned by GetPort.
        /// </summary>
        private static LodestarPort s_Port = null;

        /// <summary>
        /// Received text that has not yet ended in CRLF or ":/&gt;".
        /// </summary>
        private string m_sBuffer = "";
    }
}
