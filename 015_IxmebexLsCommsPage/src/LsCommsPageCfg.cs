/*
 * Holds the network-port configuration read back from a device's text replies, and builds command
 * strings from it. NetParser is a singleton created on first use. Its patterns turn "SYS NET" and
 * "OP/IN/LOG <socket> NET ..." replies into CommandSets. ProcessCmd passes each port reply to
 * PortParams, which finds or creates a NetPortCfg and routes the reply to SetAiding, SetOPMsg,
 * SetLogMsg or the plain settings. Each NetPortCfg keeps separate output and log NetMsg lists plus
 * m_netMsg, their union, which every method that changes either list rebuilds or extends.
 * ListChangedEvent subscribers are told after each accepted reply, and a port clear-down that
 * cannot run yet is retried on the next IN reply.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PageInterfaces;
using FeedPages;
using Ixmebex.HubHelper;
using Ixmebex.Communication;
using SystemPage;
using Convert = System.Convert;

namespace LsCommsPage
{
    /// <summary>
    /// One output or log message on a port: message name, remote point, source and rate, with
    /// LogMessage choosing which command form it renders as.
    /// </summary>
    public class NetMsg : ICommMsg
    {
        /// <summary>
        /// Default rate kept by the parameterless constructor, which also leaves RemotePoint,
        /// Source and LogMessage at 0 or false.
        /// </summary>
        private double m_dRate = 10.0;
        public string Msg { get; } = "";
        public byte RemotePoint { get; }
        public byte Source { get; }
        public bool LogMessage { get; }
        public double Rate { get { return m_dRate; } internal set { m_dRate = value; } }

        /// <summary>
        /// Takes the first name in CommMsg.LSMsgList when that list has any entries; otherwise Msg
        /// stays "".
        /// </summary>
        public NetMsg()
        {
            if (CommMsg.LSMsgList != null && CommMsg.LSMsgList.Count > 0)
            {
                Msg = CommMsg.LSMsgList[0];
            }
        }
        /// <summary>
        /// lid becomes RemotePoint and src becomes Source; bLogMsg marks a log entry, whose
        /// rendered text leaves out remote point and source.
        /// </summary>
        public NetMsg(string sParam, byte lid, byte src, double dRate, bool bLogMsg = false)
        {
            Msg = sParam;
            Rate = dRate;
            RemotePoint = lid;
            Source = src;
            LogMessage = bLogMsg;
        }

        /// <summary>
        /// Builds the full port command for this message, with np's ToString supplying the protocol
        /// part. For socket 4001 over TCP and a message "ABC" with remote point 2 and source 0, the
        /// output form is "op 4001 net TCP msg - ABC rp 2 src 0"; as a log entry it is "log 4001
        /// net TCP msg - ABC".
        /// </summary>
        public string Remove(NetPortCfg np)
        {
            if (LogMessage)
                return "log " + np.m_nSocket.ToString() + " net " + np + " msg - " + Msg;

            string cmd = "op " + np.m_nSocket + " net " + np + " msg - " + Msg + " rp " + RemotePoint + " src " + Source;
            return cmd;
        }

        /// <summary>
        /// Returns only the tail of a command, with a leading space so pieces can be appended one
        /// after another. Output entries always carry " rp N" but add " src 1" only when Source is
        /// 1, so Source 0 gives just " ABC rp 2"; log entries give " ABC".
        /// </summary>
        public string GetSubOPMsgString()
        {
            if (!LogMessage)
            {
                string sFix = "";
                if (Source == 1)
                    sFix = " src 1";
                return " " + Msg + " rp " + RemotePoint + sFix;
            }
            return " " + Msg;
        }
    }

    /// <summary>
    /// Settings and message lists of one network socket. The protocol is stored as an index into
    /// m_saProtocols, and m_netMsg is kept as the union of m_opNetMsg and m_logNetMsg.
    /// </summary>
    public class NetPortCfg
    {
        /// <summary>
        /// SetProtocol stores an index into this array and ToString reads it back; index 1 (UDP) is
        /// the only one that appends m_sUdpIp.
        /// </summary>
        public static string[] m_saProtocols = { "TCP", "UDP", "MULTI" };
        /// <summary>
        /// Highest socket number seen or handed out, shared by every instance; the parameterless
        /// constructor allocates the next number above it.
        /// </summary>
        private static int s_lastPort = 4000;
        public int m_nSocket;
        public int m_nProtocol;
        public string m_sUdpIp;
        public bool m_bAllowCommands;
        public bool m_bMultiplex;
        public string m_sHoldoff;
        /// <summary>
        /// Aiding entries received on this socket; SetAiding keeps each (socket, name, lever)
        /// combination only once.
        /// </summary>
        public LockingList<AidingMsg> m_lsAiding = new LockingList<AidingMsg>();
        public LockingList<NetMsg> m_logNetMsg = new LockingList<NetMsg>();
        public LockingList<NetMsg> m_opNetMsg = new LockingList<NetMsg>();
        /// <summary>
        /// Combined output and log list, read by FindNetMsg and NetParser.MessageCount.
        /// </summary>
        public LockingList<NetMsg> m_netMsg = new LockingList<NetMsg>();

        /// <summary>
        /// The protocol index starts at 0 (TCP) and m_sUdpIp at null; NetParser fills them later
        /// through SetProtocol and the field. A socket above s_lastPort raises the counter, so
        /// creating 5000 makes the next automatic socket 5001.
        /// </summary>
        public NetPortCfg(int nPort, string sProtocol, bool bCmd, bool bPlex, string sHoldoff)
        {
            m_nSocket = nPort;
            m_nProtocol = 0;
            m_bAllowCommands = bCmd;
            m_bMultiplex = bPlex;
            m_sHoldoff = sHoldoff;
            if (m_nSocket > s_lastPort)
                s_lastPort = m_nSocket;
        }
        /// <summary>
        /// Allocates a socket one above the highest seen: if no port above 4000 exists yet, the
        /// first call gives 4001 and the next gives 4002.
        /// </summary>
        public NetPortCfg()
        {
            m_nSocket = ++s_lastPort;
            m_nProtocol = 0;
            m_bAllowCommands = false;
            m_bMultiplex = false;
            m_sHoldoff = "50";
        }

        /// <summary>
        /// Returns the automatic number only while this socket is still the highest. After 4001 and
        /// 4002 are created, Uncreate on 4002 moves the counter back to 4001, while Uncreate on
        /// 4001 leaves it unchanged.
        /// </summary>
        public void Uncreate()
        {
            if (m_nSocket == s_lastPort)
                s_lastPort--;
        }

        /// <summary>
        /// True when any of the six connection settings differ; aiding and message lists are not
        /// compared.
        /// </summary>
        public bool IsModified(NetPortCfg np)
        {
            return (np.m_nSocket != m_nSocket
                || np.m_nProtocol != m_nProtocol
                || np.m_sUdpIp != m_sUdpIp
                || np.m_sHoldoff != m_sHoldoff
                || np.m_bMultiplex != m_bMultiplex
                || np.m_bAllowCommands != m_bAllowCommands);
        }

        /// <summary>
        /// Without a non-empty "Plus" value the reply replaces the aiding set, so the list and the
        /// command flag are reset first; with "+" it adds to them. A "COMMAND" entry turns command
        /// input on. The lever is read as a byte, and a repeated (socket, name, lever) leaves the
        /// list unchanged.
        /// </summary>
        public void SetAiding(string sAiding, CommandSet cs)
        {
            if (string.IsNullOrEmpty(cs.FindParam("Plus")))
            {
                m_lsAiding.Clear();
                m_bAllowCommands = false;
            }
            if (sAiding == "COMMAND")
                m_bAllowCommands = true;
            byte bLid = Convert.ToByte(cs.FindParam("Lever"));
            AidingMsg aid = m_lsAiding.Find(o => o.m_port == m_nSocket && o.m_sMsg == sAiding && o.m_lever == bLid);
            if (aid != null)
                return; //already present!
            AidingMsg amsg = new AidingMsg(m_nSocket, sAiding, bLid);
            m_lsAiding.Add(amsg);
        }

        /// <summary>
        /// Applies one output-message reply. Without "+", the output list is emptied and m_netMsg
        /// is rebuilt from log entries only, so nm stays null and the message is added fresh. With
        /// "+", an entry with the same name, remote point and source only has its rate updated;
        /// otherwise a new entry goes into both lists.
        /// </summary>
        public void SetOPMsg(CommandSet cs)
        {
            NetMsg nm = null;
            string sMsg = "";
            byte src = 0;
            byte lid = 0;
            double dRate = 0;
            bool bClearList = true;
            foreach (ParseCfgParam pcp in cs.m_lsParams)
            {
                switch (pcp.m_sName)
                {
                    case "Plus":
                        if (!string.IsNullOrEmpty(pcp.sValue))
                            bClearList = false;
                        break;
                    case "MsgId":
                        sMsg = pcp.sValue;
                        break;
                    case "Rate":
                        // Invariant culture, so a rate such as "2.5" reads the same on machines
                        // whose decimal separator is a comma.
                        dRate = Convert.ToDouble(pcp.sValue, System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "Lever":
                        lid = Convert.ToByte(pcp.sValue);
                        break;
                    case "Src":
                        src = Convert.ToByte(pcp.sValue);
                        break;
                }
            }
            if (bClearList)
            {
                m_opNetMsg.Clear();
                m_netMsg.Clear();
                m_netMsg.AddRange(m_logNetMsg);
            }
            else
            {
                nm = m_opNetMsg.Find(cm => cm.Msg == sMsg && cm.RemotePoint == lid && cm.Source == src);
                if (nm != null)
                    nm.Rate = dRate;
            }

            if (nm == null)
            {
                nm = new NetMsg(sMsg, lid, src, dRate);
                m_opNetMsg.Add(nm);
                m_netMsg.Add(nm);
            }
        }
        /// <summary>
        /// Applies a log reply, whose LogId may hold several names separated by spaces. Without
        /// "+", the log list is emptied and m_netMsg is rebuilt from output entries, even when no
        /// names follow.
        /// </summary>
        public void SetLogMsg(CommandSet cmd)
        {
            string[] param = null;
            byte src = 0;
            byte lid = 0;
            double dRate = 0;
            bool bClearList = true;
            foreach (ParseCfgParam p in cmd.m_lsParams)
            {
                switch (p.m_sName)
                {
                    case "Plus":
                        if (!string.IsNullOrEmpty(p.sValue))
                            bClearList = false;
                        break;
                    case "LogId":
                        param = p.sValue.Split(' ');
                        break;
                    default:
                        break;
                }
            }
            if (bClearList)
            {
                m_logNetMsg.Clear();
                m_netMsg.Clear();
                m_netMsg.AddRange(m_opNetMsg);
            }
            if (param == null)
                return;

            // Keeps only names that TelegramCfg knows as log telegrams. Remote point and rate stay
            // 0 here; source is 4 for SUSBL in any letter case and 0 otherwise.
            foreach (string s in param)
            {
                TelegramCfg tc = TelegramCfg.FindTelegramFromMsgName(s, false);
                if (tc != null && tc.m_bLOGMsg)
                {
                    src = (byte)(s.ToUpper() == "SUSBL" ? 4 : 0);
                    // An existing match keeps its object and only takes the rate; an unknown name
                    // is added to both the log list and the combined list.
                    NetMsg nm = m_logNetMsg.Find(cm => cm.Msg == s && cm.RemotePoint == lid && cm.Source == src);
                    if (nm != null)
                        nm.Rate = dRate;
                    if (nm == null)
                    {
                        nm = new NetMsg(s, lid, src, dRate, true);
                        m_logNetMsg.Add(nm);
                        m_netMsg.Add(nm);
                    }
                }
            }
        }

        /// <summary>
        /// Empties the aiding list and turns command input off; the message lists are left as they
        /// are.
        /// </summary>
        public void ClearAiding()
        {
            m_lsAiding.Clear();
            m_bAllowCommands = false;
        }

        /// <summary>
        /// Drops the output messages but keeps the log messages in the combined list.
        /// </summary>
        public void ClearMsgs()
        {
            m_opNetMsg.Clear();
            m_netMsg.Clear();
            m_netMsg.AddRange(m_logNetMsg);
        }

        /// <summary>
        /// Searches the combined list, so it can return either an output or a log entry; returns
        /// null when nothing matches.
        /// </summary>
        public NetMsg FindNetMsg(string sMsg, byte nRp, byte nSrc)
        {
            return m_netMsg.Find(nm => nm.Msg == sMsg && nm.RemotePoint == nRp && nm.Source == nSrc);
        }

        /// <summary>
        /// Matching is case-sensitive; a name not in m_saProtocols leaves the index at 0, so the
        /// port reads as TCP.
        /// </summary>
        public void SetProtocol(string sProtocol)
        {
            m_nProtocol = 0;
            bool bDone = false;
            for (int i = 0; !bDone && i < m_saProtocols.Length; i++)
            {
                if (m_saProtocols[i] == sProtocol)
                {
                    m_nProtocol = i;
                    bDone = true;
                }
            }
        }

        /// <summary>
        /// Protocol text used inside command strings: "TCP", "MULTI", or "UDP" followed by a space
        /// and m_sUdpIp.
        /// </summary>
        public override string ToString()
        {
            var sPro = m_saProtocols[m_nProtocol];
            if (m_nProtocol == 1)
                sPro += " " + m_sUdpIp;
            return sPro;
        }
    } //NetPortCfg

    /// <summary>
    /// Singleton parser for network replies; holds the device address, the subnet mask and the list
    /// of known ports.
    /// </summary>
    public class NetParser : GenericCfg
    {
        private static NetParser s_config;
        /// <summary>
        /// Set when ClearPorts cannot run yet; ParseMsg retries the clear-down when an IN reply is
        /// parsed.
        /// </summary>
        private bool m_delayClearPorts = false;
        public string m_sIpAddress = "";
        public string m_sIpMask = "";
        public List<NetPortCfg> m_ports = new List<NetPortCfg>();

        private NetParser()
        {
        }

        /// <summary>
        /// Creates the instance and runs Initialise on first use; later calls return the same
        /// object.
        /// </summary>
        public static NetParser GetCfg()
        {
            if (s_config == null)
            {
                s_config = new NetParser();
                s_config.Initialise();
            }
            return s_config;
        }

        /// <summary>
        /// The event is static, so it holds its subscribers for as long as the process runs; they
        /// are released only by UnsubscribeToListChanged.
        /// </summary>
        private static event GenericPage.PropertyChangedHandler ListChangedEvent;

        public static void SubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            ListChangedEvent += ev;
        }
        public static void UnsubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            ListChangedEvent -= ev;
        }
        /// <summary>
        /// Raised by ParseMsg after each reply the base parser accepts; does nothing when there are
        /// no subscribers.
        /// </summary>
        public static void FireListChanged()
        {
            ListChangedEvent?.Invoke();
        }

        /// <summary>
        /// Each Init method registers one reply pattern; the strings in m_CmdResponseList are the
        /// queries sent to obtain those replies.
        /// </summary>
        protected override void InitCommandResponses()
        {
            InitNet();
            InitHoldoff();
            InitMultiplex();
            InitMsgs();
            InitMsgClear();
            InitAidDetails();
            InitAidClear();
            InitLogDetails();
            InitClose();

            m_CmdResponseList.Add("op net list");
            m_CmdResponseList.Add("in net list");
            m_CmdResponseList.Add("log net list");
        }

        private void InitNet()
        {
            // Matches "SYS NET" followed by two dotted addresses, the device address and subnet
            // mask, which ProcessCmd stores directly.
            CommandSet cs = new CommandSet(@"SYS NET (?<IpAddress>[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+)[ ]+(?<SubNet>[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+)", "Network settings");
            cs.m_lsParams.Add(new ParseCfgParam("IpAddress"));
            cs.m_lsParams.Add(new ParseCfgParam("SubNet"));
            m_lsRegEx.Add(cs);
            m_CmdResponseList.Add("sys net");
        }

        private void InitHoldoff()
        {
            // Holdoff, multiplex and close replies share the "OP <socket> NET <protocol> [udp
            // address]" prefix and differ only in the trailing keyword. The address group is
            // filled only when the reply contains one.
            CommandSet cs = new CommandSet(@"OP (?<Socket>[0-9]+) NET (?<Protocol>(TCP|UDP|MULTI))[ ]+((?<UdpIp>[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+)[ ]+)?HOLDOFF (?<Holdoff>[0-9]+)", "Network Port settings");
            cs.m_lsParams.Add(new ParseCfgParam("Socket"));
            cs.m_lsParams.Add(new ParseCfgParam("Protocol"));
            cs.m_lsParams.Add(new ParseCfgParam("UdpIp"));
            cs.m_lsParams.Add(new ParseCfgParam("Holdoff"));
            m_lsRegEx.Add(cs);
        }

        private void InitMultiplex()
        {
            // PortParams compares the Mplex digits with "1", so any other value clears the
            // multiplex flag.
            CommandSet cs = new CommandSet(@"OP (?<Socket>[0-9]+) NET (?<Protocol>(TCP|UDP|MULTI))[ ]+((?<UdpIp>[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+)[ ]+)?MULTIPLEX (?<Mplex>[0-1]+)", "Network Port settings");
            cs.m_lsParams.Add(new ParseCfgParam("Socket"));
            cs.m_lsParams.Add(new ParseCfgParam("Protocol"));
            cs.m_lsParams.Add(new ParseCfgParam("UdpIp"));
            cs.m_lsParams.Add(new ParseCfgParam("Mplex"));
            m_lsRegEx.Add(cs);
        }

        private void InitClose()
        {
            CommandSet cs = new CommandSet(@"OP (?<Socket>[0-9]+) NET (?<Protocol>(TCP|UDP|MULTI))[ ]+((?<UdpIp>[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+)[ ]+)?(?<Close>(CLOSE))", "Network Port settings");
            cs.m_lsParams.Add(new ParseCfgParam("Socket"));
            cs.m_lsParams.Add(new ParseCfgParam("Protocol"));
            cs.m_lsParams.Add(new ParseCfgParam("UdpIp"));
            cs.m_lsParams.Add(new ParseCfgParam("Close"));
            m_lsRegEx.Add(cs);
        }

        private void InitMsgs()
        {
            // Output-message reply: an optional "+" (captured as empty when absent), the message
            // name, the rate, then optional "RP <lever>" and "SRC 0|1". Whether Plus has text
            // decides between append and replace in SetOPMsg.
            CommandSet cs = new CommandSet(@"OP (?<Socket>[0-9]+) NET (?<Protocol>(TCP|UDP|MULTI))[ ]+((?<UdpIp>[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+)[ ]+)?MSG[ ]((?<Plus>\+?)[ ]*)?(?<MsgId>[A-Z0-9_]+)[ ]+(?<Rate>[0-9.]+)[ ]*(RP[ ]+(?<Lever>[0-9]+)[ ]*)?(SRC[ ]+(?<Src>[0-1]))?", "Network Port settings");
            cs.m_lsParams.Add(new ParseCfgParam("Socket"));
            cs.m_lsParams.Add(new ParseCfgParam("Protocol"));
            cs.m_lsParams.Add(new ParseCfgParam("UdpIp"));
            cs.m_lsParams.Add(new ParseCfgParam("Plus"));
            cs.m_lsParams.Add(new ParseCfgParam("MsgId"));
            cs.m_lsParams.Add(new ParseCfgParam("Rate"));
            cs.m_lsParams.Add(new ParseCfgParam("Lever"));
            cs.m_lsParams.Add(new ParseCfgParam("Src"));
            m_lsRegEx.Add(cs);
        }

        private void InitAidDetails()
        {
            // Aiding reply on an input socket, with the same "+" handling as output messages and
            // an optional lever, but no rate or source.
            CommandSet cs = new CommandSet(@"IN (?<Socket>[0-9]+) NET (?<Protocol>(TCP|UDP|MULTI))[ ]+((?<UdpIp>[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+)[ ]+)?MSG[ ]((?<Plus>\+?)[ ]*)?(?<AidingId>[A-Z0-9_]+)[ ]*(RP[ ]+(?<Lever>[0-9]+))?", "Network Port settings");
            cs.m_lsParams.Add(new ParseCfgParam("Socket"));
            cs.m_lsParams.Add(new ParseCfgParam("Protocol"));
            cs.m_lsParams.Add(new ParseCfgParam("UdpIp"));
            cs.m_lsParams.Add(new ParseCfgParam("Plus"));
            cs.m_lsParams.Add(new ParseCfgParam("AidingId"));
            cs.m_lsParams.Add(new ParseCfgParam("Lever"));
            m_lsRegEx.Add(cs);
        }

        private void InitLogDetails()
        {
            // LogId allows spaces, so one reply can name several log messages, which SetLogMsg
            // then splits.
            CommandSet cs = new CommandSet(@"LOG (?<Socket>[0-9]+) NET (?<Protocol>(TCP|UDP|MULTI))[ ]+((?<UdpIp>[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+)[ ]+)?MSG[ ]+((?<Plus>\+?)[ ]*)?(?<LogId>[A-Z0-9_ ]+)", "Network Port settings");
            cs.m_lsParams.Add(new ParseCfgParam("Socket"));
            cs.m_lsParams.Add(new ParseCfgParam("Protocol"));
            cs.m_lsParams.Add(new ParseCfgParam("UdpIp"));
            cs.m_lsParams.Add(new ParseCfgParam("Plus"));
            cs.m_lsParams.Add(new ParseCfgParam("LogId"));
            m_lsRegEx.Add(cs);
        }

        private void InitAidClear()
        {
            // "MSG 0" form that empties a socket's aiding list and turns its command input off.
            CommandSet cs = new CommandSet(@"IN (?<Socket>[0-9]+) NET (?<Protocol>(TCP|UDP|MULTI))[ ]+((?<UdpIp>[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+)[ ]+)?MSG[ ](?<AidingClear>0)", "Network Port settings");
            cs.m_lsParams.Add(new ParseCfgParam("Socket"));
            cs.m_lsParams.Add(new ParseCfgParam("Protocol"));
            cs.m_lsParams.Add(new ParseCfgParam("UdpIp"));
            cs.m_lsParams.Add(new ParseCfgParam("AidingClear"));
            m_lsRegEx.Add(cs);
        }

        private void InitMsgClear()
        {
            // "MSG 0" form that drops a socket's output messages while keeping its log messages.
            CommandSet cs = new CommandSet(@"OP (?<Socket>[0-9]+) NET (?<Protocol>(TCP|UDP|MULTI))[ ]+((?<UdpIp>[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+)[ ]+)?MSG[ ](?<MsgClear>0)", "Network Port settings");
            cs.m_lsParams.Add(new ParseCfgParam("Socket"));
            cs.m_lsParams.Add(new ParseCfgParam("Protocol"));
            cs.m_lsParams.Add(new ParseCfgParam("UdpIp"));
            cs.m_lsParams.Add(new ParseCfgParam("MsgClear"));
            m_lsRegEx.Add(cs);
        }

        /// <summary>
        /// Asks the device to drop messages and aiding, and to close, on every known port except
        /// the one numbered in SystemCfg's m_sThisPort. A non-numeric m_sThisPort returns without
        /// deferring. No known ports, or no connection, sets m_delayClearPorts instead of sending.
        /// </summary>
        public void ClearPorts(ILodestar lodestar)
        {
            int lsPort;
            if (!int.TryParse(SystemCfg.GetCfg().m_sThisPort, out lsPort))
                return;
            if (m_ports.Count == 0 || lodestar.GetStatus() != ConnectionStatus.Connected)
            {
                m_delayClearPorts = true;
                return;
            }
            foreach (NetPortCfg np in m_ports)
            {
                if (np.m_nSocket != lsPort)
                {
                    // For socket 4001 over TCP, the four commands are "op 4001 net TCP msg 0", the
                    // same with "log" and "in", then "op 4001 net TCP close".
                    lodestar.SendCmd("op " + np.m_nSocket + " net " + np + " msg 0", true);
                    lodestar.SendCmd("log " + np.m_nSocket + " net " + np + " msg 0", true);
                    lodestar.SendCmd("in " + np.m_nSocket + " net " + np + " msg 0", true);
                    lodestar.SendCmd("op " + np.m_nSocket + " net " + np + " close", true);
                }
            }
            // If the connection is lost while sending, the clear-down stays pending for the next
            // retry.
            if (lodestar.GetStatus() != ConnectionStatus.Connected)
                m_delayClearPorts = true;
        }

        /// <summary>
        /// Handles only OP, IN, LOG and SYS replies; any other reply, or one the base parser
        /// rejects, returns false without raising ListChangedEvent.
        /// </summary>
        public override bool ParseMsg(string sMsg)
        {
            if (!sMsg.StartsWith("OP") && !sMsg.StartsWith("IN") && !sMsg.StartsWith("LOG") && !sMsg.StartsWith("SYS"))
                return false;
            if (!base.ParseMsg(sMsg))
                return false;
            FireListChanged();
            // The flag is cleared before ClearPorts is called, so ClearPorts can set it again if
            // it still cannot run.
            if (m_delayClearPorts && sMsg.StartsWith("IN"))
            {
                m_delayClearPorts = false;
                ClearPorts(LodestarPort.GetPort());
            }
            return true;
        }

        /// <summary>
        /// Address and mask are stored directly. The first "Socket" parameter hands the whole
        /// CommandSet to PortParams and ends the loop, so the later parameters are read there, not
        /// here.
        /// </summary>
        protected override void ProcessCmd(CommandSet cs)
        {
            bool bDone = false;
            foreach (ParseCfgParam pcp in cs.m_lsParams)
            {
                switch (pcp.m_sName)
                {
                    case "IpAddress":
                        m_sIpAddress = pcp.sValue;
                        break;
                    case "SubNet":
                        m_sIpMask = pcp.sValue;
                        break;
                    case "Socket":
                        int nPort = Convert.ToInt32(pcp.sValue);
                        PortParams(nPort, cs);
                        bDone = true;
                        break;
                }
                if (bDone)
                    break;
            }
        }

        /// <summary>
        /// A reply for an unknown socket creates the port with the socket from the reply, which
        /// keeps the next automatic number above it.
        /// </summary>
        private void PortParams(int nSocket, CommandSet cs)
        {
            NetPortCfg np = FindPort(nSocket);
            if (np == null)
            {
                np = new NetPortCfg(nSocket, "TCP", false, false, "50");
                m_ports.Add(np);
            }
            // Only one kind of entry is applied per reply, checked in this order: aiding, then
            // output message, then log message. Only pure settings replies reach the loop below.
            string sAid = cs.FindParam("AidingId");
            string sMsg = cs.FindParam("MsgId");
            string sLogId = cs.FindParam("LogId");

            if (!string.IsNullOrEmpty(sAid))
            {
                np.SetAiding(sAid, cs);
                return;
            }
            if (!string.IsNullOrEmpty(sMsg))
            {
                np.SetOPMsg(cs);
                return;
            }
            if (!string.IsNullOrEmpty(sLogId))
            {
                np.SetLogMsg(cs);
                return;
            }

            foreach (ParseCfgParam pcp in cs.m_lsParams)
            {
                switch (pcp.m_sName)
                {
                    case "Protocol":
                        np.SetProtocol(pcp.sValue);
                        break;
                    case "UdpIp":
                        np.m_sUdpIp = pcp.sValue;
                        break;
                    case "Holdoff":
                        np.m_sHoldoff = pcp.sValue;
                        break;
                    case "Mplex":
                        np.m_bMultiplex = pcp.sValue == "1";
                        break;
                    case "AidingClear":
                        np.ClearAiding();
                        break;
                    case "MsgClear":
                        np.ClearMsgs();
                        break;
                    case "Close":
                        // A close reply for an unknown socket creates the port above and then
                        // removes it again here.
                        m_ports.Remove(np);
                        break;
                }
            }
        }

        /// <summary>
        /// Linear search that returns the first port with that socket, or null.
        /// </summary>
        public NetPortCfg FindPort(int nPort)
        {
            NetPortCfg np = null;
            for (int i = 0; np == null && i < m_ports.Count; i++)
            {
                if (m_ports[i].m_nSocket == nPort)
                {
                    np = m_ports[i];
                }
            }
            return np;
        }

        /// <summary>
        /// Counts the entries of each port's combined list, so output and log messages both count.
        /// </summary>
        public int MessageCount()
        {
            return m_ports.Sum(np => np.m_netMsg.Count);
        }

        /// <summary>
        /// Collects, across all ports, the aiding entries named "GPS" on the given lever; the array
        /// is empty when there are none.
        /// </summary>
        public AidingMsg[] GetMultipleGpsAiding(byte nLever)
        {
            List<AidingMsg> nIdList = new List<AidingMsg>();
            foreach (NetPortCfg np in m_ports)
            {
                np.m_lsAiding.ForEach(am => {
                    if (am.m_sMsg == "GPS" && am.m_lever == nLever)
                        nIdList.Add(am);
                });
            }
            return nIdList.ToArray();
        }

        /// <summary>
        /// Collects "DVL" aiding entries from all ports, on any lever.
        /// </summary>
        public AidingMsg[] GetMultipleDvlAiding()
        {
            List<AidingMsg> nIdList = new List<AidingMsg>();
            foreach (NetPortCfg np in m_ports)
            {
                np.m_lsAiding.ForEach(am => {
                    if (am.m_sMsg == "DVL")
                        nIdList.Add(am);
                });

            }
            return nIdList.ToArray();
        }

        /// <summary>
        /// Names are matched exactly against saMsg, and the lever must match as well.
        /// </summary>
        public AidingMsg[] GetMultipleAiding(string[] saMsg, byte nLever)
        {
            List<AidingMsg> nIdList = new List<AidingMsg>();
            foreach (NetPortCfg np in m_ports)
            {
                np.m_lsAiding.ForEach(am => {
                    if (saMsg.Contains(am.m_sMsg) && am.m_lever == nLever)
                        nIdList.Add(am);
                });
            }
            return nIdList.ToArray();
        }

        /// <summary>
        /// Under a lock on m_ports, removes the first entry that matches by name, lever and socket,
        /// then stops searching.
        /// </summary>
        public void RemoveAiding(AidingMsg toBeRemovedAidMsg)
        {
            lock (m_ports)
            {
                foreach (var port in m_ports)
                {
                    var foundAid = port.m_lsAiding.Find(p => toBeRemovedAidMsg.m_sMsg == p.m_sMsg
                    && p.m_lever == toBeRemovedAidMsg.m_lever && toBeRemovedAidMsg.m_port == p.m_port);
                    if (foundAid != null)
                    {
                        port.m_lsAiding.Remove(foundAid);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the port's aiding entries into a new list, so adding or removing items in the
        /// result leaves the port's list unchanged; the result is empty when no port has that
        /// socket.
        /// </summary>
        public IEnumerable<AidingMsg> GetAidingOnPort(int portNo)
        {
            List<AidingMsg> nIdList = new List<AidingMsg>();
            m_ports.Find(x => x.m_nSocket == portNo)?.m_lsAiding.ForEach(x => {
                nIdList.Add(x);
            });
            return nIdList;
        }
    } //NetParser
}
