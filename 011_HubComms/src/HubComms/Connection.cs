using System;
using Ixmebex.Communication;
using System.Collections.Generic;
using System.Text;

namespace HubComms
{
    /// <summary>
    /// Generic class to hide connections from the custom code requesting the connection
    /// </summary>
    public abstract class Connection
    {
        protected event DataReceivedEvent m_DataReceived;
        protected event ConnectionStatusEvent m_ConnectionUpdate;
        protected IPortConfig m_pc;
        /// <summary>
        /// Current status of the connection
        /// </summary>
        public ConnectionStatus m_Connected;
        /// <summary>
        /// Log data to a file
        /// </summary>
        public FileWriter m_InLogger;
        public FileWriter m_OutLogger;
        /// <summary>
        /// Flags to select what is logged
        /// </summary>
        public bool m_bLogIncoming = true;
        public bool m_bLogOutgoing = true;
        public bool m_bTimestamp = false;
        private bool m_bAscii = true;
        
        /// <summary>
        /// Open a connection
        /// </summary>
        public abstract void Open();
        /// <summary>
        /// Returns the number of bytes transmitted/received.
        /// </summary>
        /// <param name="nReceivedBytes">bytes received</param>
        /// <param name="nSentBytes">bytes transmitted</param>
        public abstract void GetCounters(ref int nReceivedBytes, ref int nSentBytes);

        /// <summary>
        /// Close a connection
        /// </summary>
        public virtual void Close()
        {
            RemoveConnectionStatus(ConnectionUpdate);
            RemoveListener(DataReceived);
            ASCIIEncoding enc = new ASCIIEncoding();
            byte[] bData = enc.GetBytes("Closing");
            if (m_InLogger != null)
            {
                m_InLogger.Logging = false;
                m_InLogger.Write(bData);
            }
            if (m_OutLogger != null)
            {
                m_OutLogger.Logging = false;
                m_OutLogger.Write(bData);
            }
        }
        /// <summary>
        /// Write some data
        /// </summary>
        /// <param name="data">what to write</param>
        public virtual void Write(byte[] data)
        {
            if (m_bLogOutgoing)
            {
                LogData(data, false);
            }
        }
        public virtual void SendBreak(int nDuration)
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pc">IPortconfig which initialised the whole process</param>
        public Connection(IPortConfig pc)
        {
            m_pc = pc;
            m_Connected = ConnectionStatus.Disconnected;
            m_InLogger = new FileWriter();
            m_InLogger.Suffix = pc.GetLogSuffix();
            m_InLogger.Logging = pc.GetLogging();
            m_InLogger.Period = pc.GetLogPeriod();
            m_OutLogger = new FileWriter();
            m_OutLogger.Suffix = String.Format("{0}_out", pc.GetLogSuffix());
            m_OutLogger.Logging = pc.GetLogging();
            m_OutLogger.Period = pc.GetLogPeriod();
            // Each log flag is on only when all of its bits are set in the configured flags.
            m_bLogIncoming = (pc.GetLogFlags() & (int)LogFlags.LogIncoming) == (int)LogFlags.LogIncoming;
            m_bLogOutgoing = (pc.GetLogFlags() & (int)LogFlags.LogOutgoing) == (int)LogFlags.LogOutgoing;
            m_bTimestamp = (pc.GetLogFlags() & (int)LogFlags.AddTimestamp) == (int)LogFlags.AddTimestamp;
            m_bAscii = (pc.GetLogFlags() & (int)LogFlags.Ascii) == (int)LogFlags.Ascii;

            // The stream format overrides the flags: ByteStuffed forces hex logs, while LsStuff
            // and A5 force binary logs without timestamps, since text prefixes would corrupt raw
            // binary records. Other formats keep the default file type.
            switch (pc.GetFormat())
            {
                case StreamFormat.ASCII:
                    {
                        m_InLogger.FileType = EFileType.TextData;
                        m_OutLogger.FileType = EFileType.TextData;
                        break;
                    }
                case StreamFormat.ByteStuffed:
                    {
                        m_InLogger.FileType = EFileType.HexData;
                        m_OutLogger.FileType = EFileType.HexData;
                        m_bAscii = false;
                        break;
                    }
                case StreamFormat.LsStuff:
                case StreamFormat.A5:
                    {
                        m_InLogger.FileType = EFileType.BinaryData;
                        m_OutLogger.FileType = EFileType.BinaryData;
                        m_bAscii = false;
                        m_bTimestamp = false;
                        break;
                    }
            }
        }
        /// <summary>
        /// True only when every bit of f is set in nFlag.
        /// </summary>
        protected bool CheckFlags(int nFlag, LogFlags f)
        {
            return ((nFlag & (int)f) == (int)f);
        }

        /// <summary>
        /// Unlike the constructor, this ties each logger's Logging to its direction flag and does
        /// not reapply the format-based overrides, so a later call can turn timestamps or ASCII
        /// back on for a binary format.
        /// </summary>
        public virtual void UpdateConfig(IPortConfig sp)
        {
            m_pc = sp;
            m_InLogger.Suffix = sp.GetLogSuffix();
            m_InLogger.Period = sp.GetLogPeriod();
            m_OutLogger.Suffix = String.Format("{0}_out", sp.GetLogSuffix());
            m_OutLogger.Period = sp.GetLogPeriod();

            m_bLogIncoming = CheckFlags(sp.GetLogFlags(), LogFlags.LogIncoming);
            m_bLogOutgoing = CheckFlags(sp.GetLogFlags(), LogFlags.LogOutgoing);
            m_InLogger.Logging = m_bLogIncoming;
            m_OutLogger.Logging = m_bLogOutgoing;
            m_bAscii = CheckFlags(sp.GetLogFlags(), LogFlags.Ascii);
            m_bTimestamp = CheckFlags(sp.GetLogFlags(), LogFlags.AddTimestamp);
        }
        //--------------------------------------------------------------
        // Pass through events
        //--------------------------------------------------------------
        /// <summary>
        /// Add a call back to listen to all received data
        /// </summary>
        /// <param name="ev">Who want the events</param>
        public void AddListener(DataReceivedEvent ev)
        {
            m_DataReceived += ev;
        }
        /// <summary>
        /// Remove a call back, so stop listening to data
        /// </summary>
        /// <param name="ev">who does not want events</param>
        public void RemoveListener(DataReceivedEvent ev)
        {
            if (m_DataReceived != null)
            {
                m_DataReceived -= ev;
            }
        }
        /// <summary>
        /// Description of this connection
        /// </summary>
        /// <returns>name</returns>
        public override string ToString()
        {
            string str = "undefined";
            if (m_pc != null)
            {
                str = m_pc.GetName();
            }
            return str;
        }
        /// <summary>
        /// Data published to the reception events
        /// </summary>
        /// <param name="data">array</param>
        /// <returns>TRUE if handled</returns>
        protected bool DataReceived(ref byte[] data)
        {
            // Incoming data is logged before listeners run, so the log holds the bytes as received
            // even if a handler changes the array through the ref.
            bool bHandled = false;
            LogData(data, true);
            if (m_DataReceived != null)
            {
                // With several listeners the result is that of the last one invoked.
                bHandled = m_DataReceived(ref data);
            }
            return bHandled;
        }
        /// <summary>
        /// Write data to the incoming or outgoing log
        /// </summary>
        /// <param name="bData">data</param>
        protected void LogData(byte[] bData, bool bIncoming)
        {
            // Incoming tx
            if ((m_bLogIncoming) && bIncoming)
            {
                if (m_bTimestamp)
                {
                    //prefix the UTC time
                    m_InLogger.Write(InsertTimestamp(bData));
                }
                else
                {
                    m_InLogger.Write(bData);
                }
            }
            //Outgoing tx
            else if (m_bLogOutgoing && !bIncoming)
            {
                byte[] bWrapper;
                if (m_bTimestamp)
                {
                    //prefix the UTC time
                    bWrapper = InsertTimestamp(bData);
                    // The first byte of the timestamp is replaced with '>' (0x3e) to mark outgoing
                    // lines; in ASCII mode without a timestamp the marker is prepended instead.
                    bWrapper[0] = 0x3e;
                }
                else if (m_bAscii)
                {
                    List<byte> newStuff = new List<byte>(bData.Length + 1);
                    newStuff.Add(0x3e);
                    newStuff.AddRange(bData);
                    bWrapper = newStuff.ToArray();
                }
                else
                {
                    bWrapper = bData;
                }
                m_OutLogger.Write(bWrapper);
            }
        }
        protected byte[] InsertTimestamp(byte[] bData)
        {
            ASCIIEncoding enc = new ASCIIEncoding();
            // Round-trip UTC format with the trailing 'Z' replaced by a space, which then
            // separates the time from the data.
            String tStamp = DateTime.UtcNow.ToString("o").Replace('Z', ' ');
            List<byte> newStuff = new List<byte>(bData.Length + tStamp.Length);
            newStuff.AddRange(enc.GetBytes(tStamp));
            newStuff.AddRange(bData);
            return newStuff.ToArray();
        }
        /// <summary>
        /// Add a call back to listen to all connection status data
        /// </summary>
        /// <param name="ev">Who want the events</param>
        public void AddConnectionStatus(ConnectionStatusEvent ev)
        {
            m_ConnectionUpdate += ev;
        }
        /// <summary>
        /// Remove a call back, so stop listening to connection status data
        /// </summary>
        /// <param name="ev">who does not want events</param>
        public void RemoveConnectionStatus(ConnectionStatusEvent ev)
        {
            m_ConnectionUpdate -= ev;
        }
        /// <summary>
        /// Receive connection information
        /// </summary>
        /// <param name="conn">new status</param>
        protected void ConnectionUpdate(ConnectionStatus conn)
        {
            //store status
            m_Connected = conn;
            if (m_ConnectionUpdate != null)
            {
                m_ConnectionUpdate(conn);
            }
        }
        public bool bAscii
        {
            get { return m_bAscii; }
            set
            {
                if (value != m_bAscii)
                {
                    m_bAscii = value;
                    // Binary logs stay binary; only text and hex logs switch with this setting,
                    // and only the incoming log is changed.
                    if (m_InLogger.FileType != EFileType.BinaryData)
                    {
                        m_InLogger.FileType = m_bAscii ? EFileType.TextData : EFileType.HexData;
                    }
                }
            }
        }

    }


}
