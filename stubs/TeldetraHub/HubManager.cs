// Stands in for the hub's manager: the IManager the project's 010 CommandParser drives. It keeps
// the hub's ports and pipes in memory, writes the configuration with the project's HubConfig
// classes, serves the management socket (one command per A5 frame, one reply per frame), sends a
// HubReport on the monitor port every second and routes telegrams through the pipes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using HubCmdParser;
using HubComms;
using HubConfig;
using Ixmebex.Communication;
using Ixmebex.HubHelper;

namespace TeldetraHub
{
    public class HubManager : IManager
    {
        public const string sc_HubMonitor = "_HubMonitor";
        public const string sc_LsCommands = "_LsCommands";
        public const string sc_LsAlarms = "_LsAlarms";
        public const string sc_Lodestar = "Lodestar";

        /// <summary>One lock for the hub, the instrument and the alarms.</summary>
        public readonly object m_Lock = new object();
        public readonly ManualResetEvent m_Exit = new ManualResetEvent(false);
        public Lodestar m_Lodestar;
        public Alarms m_Alarms;

        readonly HubSettings m_Settings;
        readonly IPAddress m_Address;
        readonly List<HubPort> m_Ports = new List<HubPort>();
        readonly List<PipeConfig> m_Pipes = new List<PipeConfig>();
        readonly Dictionary<ushort, int> m_PipeTx = new Dictionary<ushort, int>();
        readonly CommandParser m_Parser;
        string m_sCfgFile = "TeldetraHub.xml";
        string m_sLogPath;
        string m_sLogSize = "300";
        string m_sLogPeriod = "10";
        bool m_bMonitor = true;
        Connection m_MgmtConn;
        StreamFormatter m_MgmtFmt;
        Timer m_tmMonitor;

        public HubManager(HubSettings settings)
        {
            m_Settings = settings;
            m_Address = IPAddress.Parse(settings.m_sAddress);
            m_sLogPath = settings.m_sLogFolder;
            FileWriter.s_BaseLogPath = m_sLogPath;
            m_Parser = new CommandParser(this);
            Directory.CreateDirectory(settings.m_sConfigFolder);
            m_Alarms = new Alarms(this);
            m_Lodestar = new Lodestar(this, settings.m_sInstrumentFile, settings.m_sSdFolder);
        }

        public void Start()
        {
            lock (m_Lock)
            {
                EnsureReservedPorts();
                // The management socket is no hub port: UID 0 keeps the port numbering untouched.
                XmlDocument doc = new XmlDocument();
                XmlElement el = doc.CreateElement("NetServer");
                foreach (string[] kv in new[] { new[] { "UID", "0" }, new[] { "Name", "_Management" }, new[] { "Format", "A5" },
                    new[] { "IpAddress", m_Address.ToString() }, new[] { "SocketId", m_Settings.m_nManagement.ToString() }, new[] { "MaxConnections", "4" } })
                    Ixmebex.Helpers.XMLHelper.SaveElement(ref doc, ref el, kv[0], kv[1]);
                NetServer mgmt = new NetServer(el);
                m_MgmtConn = new ServerStream(mgmt);
                m_MgmtFmt = new A55AStreamFormatter(m_MgmtConn);
                m_MgmtFmt.SubscribeToTelegrams(ManagementTelegram);
                m_MgmtConn.AddConnectionStatus(ManagementStatus);
                m_MgmtConn.Open();
            }
            m_tmMonitor = new Timer(o => SendReport(), null, 1000, 1000);
        }

        #region Ports, pipes and routing

        HubPort FindPort(ushort nId) { return m_Ports.Find(p => p.m_Cfg.Uid == nId); }
        HubPort FindPort(string sName) { return m_Ports.Find(p => p.m_Cfg.Name == sName); }
        PipeConfig FindPipe(ushort nId) { return m_Pipes.Find(p => p.m_Uid == nId); }

        /// <summary>
        /// The reserved ports come first, so on a fresh start they take UIDs 1 to 4.
        /// </summary>
        void EnsureReservedPorts()
        {
            if (FindPort(sc_Lodestar) == null)
            {
                SerialPortConfig lp = new SerialPortConfig() { Name = sc_Lodestar, PortId = m_Settings.m_sLodestarSerial, m_bEnabled = true };
                lp.Init("LsStuff");
                AddPort(lp);
            }
            AddReservedServer(sc_HubMonitor, m_Settings.m_nMonitor);
            AddReservedServer(sc_LsCommands, m_Settings.m_nLodestar);
            AddReservedServer(sc_LsAlarms, m_Settings.m_nAlarms);
        }

        void AddReservedServer(string sName, uint nSocket)
        {
            if (FindPort(sName) == null)
            {
                NetServer ns = new NetServer() { Name = sName, IpAddress = m_Address, SocketId = nSocket, MaxConnections = 4, m_bEnabled = true };
                ns.Init("A5");
                AddPort(ns);
            }
        }

        void AddPort(PortConfig pc)
        {
            HubPort hp = new HubPort(this, pc);
            m_Ports.Add(hp);
            hp.Open();
        }

        /// <summary>
        /// A pipe passes a telegram whose tag equals its filter; the filter FFFF passes every tag.
        /// </summary>
        static bool Passes(TelegramUid filter, TelegramUid tag)
        {
            return filter.m_TgType == 0xFFFF || filter.Equals(tag);
        }

        /// <summary>
        /// A telegram arrived on a port (or came from the instrument into its port): it is
        /// counted, sent on through every enabled pipe whose filter passes it, and the reserved
        /// ports hand it on to the instrument or the alarms.
        /// </summary>
        public void Received(HubPort from, Telegram tg)
        {
            if (tg.Packet == null)
                return;
            lock (m_Lock)
            {
                from.m_Report.RxTelegram(tg.Packet.Length, tg.m_MsgTag);
                foreach (PipeConfig pipe in m_Pipes)
                {
                    if (pipe.bEnabled && pipe.InPort == from.m_Cfg.Uid && Passes(pipe.Filter, tg.m_MsgTag))
                    {
                        HubPort to = FindPort(pipe.OutPort);
                        if (to != null && to != from)
                        {
                            to.Send(tg);
                            int n;
                            m_PipeTx.TryGetValue(pipe.m_Uid, out n);
                            m_PipeTx[pipe.m_Uid] = n + tg.Packet.Length;
                        }
                    }
                }
                if (from.m_Cfg.Name == sc_LsCommands)
                    m_Lodestar.Input(tg.Packet);
                else if (from.m_Cfg.Name == sc_LsAlarms)
                    m_Alarms.Receive(tg.Packet);
            }
        }

        public void RawReceived(HubPort from, byte[] data)
        {
            lock (m_Lock)
            {
                if (from.m_Cfg.Name == sc_LsCommands)
                    m_Lodestar.Input(data);
            }
        }

        /// <summary>Sends a telegram out of the named port, if it is there.</summary>
        public void SendOn(string sPort, Telegram tg)
        {
            lock (m_Lock)
            {
                HubPort hp = FindPort(sPort);
                if (hp != null)
                    hp.Send(tg);
            }
        }

        public void SendRawOn(string sPort, byte[] data)
        {
            lock (m_Lock)
            {
                HubPort hp = FindPort(sPort);
                if (hp != null && hp.m_Conn != null)
                    hp.m_Conn.Write(data);
            }
        }

        /// <summary>A telegram from the instrument enters the hub through its port, if enabled.</summary>
        public void FromInstrument(Telegram tg)
        {
            lock (m_Lock)
            {
                HubPort hp = FindPort(sc_Lodestar);
                if (hp != null && hp.m_Cfg.m_bEnabled)
                    Received(hp, tg);
            }
        }

        /// <summary>
        /// Six timestamp bytes: milliseconds since 1970 (UTC), low byte first.
        /// </summary>
        public static byte[] Timestamp()
        {
            long ms = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            return BitConverter.GetBytes(ms).Take(6).ToArray();
        }

        /// <summary>
        /// The monitor report: 0, the port count, then per port its HubPortReport statistics and
        /// the pipes it feeds with the bytes each sent since the last report.
        /// </summary>
        void SendReport()
        {
            lock (m_Lock)
            {
                HubPort mon = FindPort(sc_HubMonitor);
                if (!m_bMonitor || mon == null || mon.m_Conn == null || mon.m_Conn.m_Connected != ConnectionStatus.Connected)
                    return;
                List<byte> report = new List<byte>() { 0 };
                report.AddRange(HelperFunctions.ConvertToBytes((short)m_Ports.Count));
                foreach (HubPort hp in m_Ports)
                {
                    hp.m_Report.m_Id = hp.m_Cfg.Uid;
                    hp.m_Report.SetConnection(hp.Status);
                    List<PipeConfig> pipes = m_Pipes.FindAll(p => p.InPort == hp.m_Cfg.Uid);
                    report.AddRange(hp.m_Report.GetStats(pipes.Count));
                    report.AddRange(HelperFunctions.ConvertToBytes((short)pipes.Count));
                    foreach (PipeConfig pipe in pipes)
                    {
                        int n;
                        m_PipeTx.TryGetValue(pipe.m_Uid, out n);
                        m_PipeTx[pipe.m_Uid] = 0;
                        report.AddRange(HelperFunctions.ConvertToBytes((short)pipe.m_Uid));
                        report.AddRange(HelperFunctions.ConvertToBytes((short)n));
                    }
                }
                mon.Send(new Telegram() { m_MsgTag = TelegramUid.Filter_Manager(), Packet = report.ToArray(), Timestamp = Timestamp() });
            }
        }

        #endregion

        #region Management socket

        void ManagementStatus(ConnectionStatus conn)
        {
            // Nothing in the console asks for the configuration on connect, so it is pushed; the
            // new client joins the server's list just after this event.
            if (conn == ConnectionStatus.ConnectFailed)
                Program.Log(string.Format("Hub: cannot serve management on {0}:{1}", m_Address, m_Settings.m_nManagement));
            if (conn == ConnectionStatus.Connected)
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    Thread.Sleep(300);
                    lock (m_Lock)
                        SendReply(GetCfg());
                });
            }
        }

        void ManagementTelegram(Telegram tg)
        {
            // The payload keeps its CRLF: the CFLG and CFPL patterns need it.
            string sCmd = Encoding.ASCII.GetString(tg.Packet);
            lock (m_Lock)
            {
                string sReply;
                try
                {
                    HubParser_Command cmd = m_Parser.ProcessCmd(sCmd);
                    sReply = cmd == null ? Error("Unknown command " + sCmd.Trim()) : cmd.CreateReply();
                    // A name that matches nothing leaves the reply empty; the console waits for one.
                    if (sReply.Length == 0 && !sCmd.TrimStart().ToUpper().StartsWith("EXIT"))
                        sReply = Error(sCmd.Trim() + ": no such port or pipe");
                }
                catch (Exception e)
                {
                    sReply = Error(string.Format("{0}: {1}", sCmd.Trim(), e.Message));
                }
                Program.Log(string.Format("Hub: {0} -> {1}", sCmd.Trim(), sReply.Length > 70 ? sReply.Substring(0, 70) + "..." : sReply));
                SendReply(sReply);
            }
        }

        /// <summary>
        /// The console reads only XML: a reply that does not parse (the parser's syntax texts hold
        /// '&lt;', SVCF/SVCN answer "&gt;SVCF:FL...") goes out as the text of an ErrorString.
        /// </summary>
        void SendReply(string sReply)
        {
            if (string.IsNullOrEmpty(sReply))
                return;
            try
            {
                new XmlDocument().LoadXml(sReply);
            }
            catch (XmlException)
            {
                const string sc_Error = "<ErrorString Error=\"";
                if (sReply.StartsWith(sc_Error) && sReply.LastIndexOf('"') > sc_Error.Length)
                    sReply = sReply.Substring(sc_Error.Length, sReply.LastIndexOf('"') - sc_Error.Length);
                sReply = Error(sReply);
            }
            m_MgmtFmt.SendTelegram(new Telegram() { m_MsgTag = TelegramUid.Filter_Manager(), Packet = Encoding.ASCII.GetBytes(sReply) });
        }

        static string Element(string sName, params string[] attributes)
        {
            XmlElement el = new XmlDocument().CreateElement(sName);
            for (int i = 0; i + 1 < attributes.Length; i += 2)
                el.SetAttribute(attributes[i], attributes[i + 1]);
            return el.OuterXml;
        }

        static string Error(string sText)
        {
            // SetAttribute writes '<' as "&lt;", so the attribute never holds a bare '<'.
            return Element("ErrorString", "Error", sText.Trim());
        }

        #endregion

        #region IManager: configuration and logging

        XmlDocument BuildConfig()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("TeldetraHub");
            doc.AppendChild(root);
            XmlElement hub = doc.CreateElement("Hub");
            hub.SetAttribute("CfgFileName", m_sCfgFile);
            hub.SetAttribute("BaseLogPath", m_sLogPath);
            hub.SetAttribute("MaxLogSize", m_sLogSize);
            hub.SetAttribute("LogPeriod", m_sLogPeriod);
            root.AppendChild(hub);
            XmlElement ports = doc.CreateElement("Ports");
            root.AppendChild(ports);
            foreach (HubPort hp in m_Ports)
                hp.m_Cfg.SetConfig(doc, ports);
            XmlElement routing = doc.CreateElement("Routing");
            root.AppendChild(routing);
            foreach (PipeConfig pipe in m_Pipes)
                pipe.SetConfig(doc, routing);
            return doc;
        }

        public string GetCfg()
        {
            return BuildConfig().DocumentElement.OuterXml;
        }

        public string LoadCfg(string newFile)
        {
            string sPath = Path.Combine(m_Settings.m_sConfigFolder, Path.GetFileName(newFile));
            if (!File.Exists(sPath))
                return Error("No configuration " + newFile);
            XmlDocument doc = new XmlDocument();
            doc.Load(sPath);
            // A port the file describes exactly as it is keeps its open link.
            List<HubPort> old = new List<HubPort>(m_Ports);
            m_Ports.Clear();
            m_Pipes.Clear();
            foreach (XmlElement el in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
            {
                if (el.Name == "Hub")
                {
                    m_sLogPath = el.GetAttribute("BaseLogPath");
                    m_sLogSize = el.GetAttribute("MaxLogSize");
                    m_sLogPeriod = el.GetAttribute("LogPeriod");
                }
                else if (el.Name == "Ports")
                {
                    foreach (XmlElement pe in el.ChildNodes.OfType<XmlElement>())
                    {
                        PortConfig pc = HubConfigMain.LoadPortConfig(pe);
                        HubPort same = pc == null ? null : old.Find(h => PortXml(h.m_Cfg) == PortXml(pc));
                        if (same != null)
                        {
                            old.Remove(same);
                            same.m_Cfg = pc;
                            m_Ports.Add(same);
                        }
                        else if (pc != null)
                            AddPort(pc);
                    }
                }
                else if (el.Name == "Routing")
                {
                    foreach (XmlElement pe in el.ChildNodes.OfType<XmlElement>())
                        m_Pipes.Add(new PipeConfig(pe));
                }
            }
            old.ForEach(h => h.Close());
            m_sCfgFile = Path.GetFileName(newFile);
            FileWriter.s_BaseLogPath = m_sLogPath;
            EnsureReservedPorts();
            Program.Log("Hub: loaded " + sPath);
            return GetCfg();
        }

        public string SaveCfg()
        {
            return SaveCfg(Path.GetFileNameWithoutExtension(m_sCfgFile));
        }

        public string SaveCfg(string newFile)
        {
            string sName = newFile.Trim();
            m_sCfgFile = sName + ".xml";
            BuildConfig().Save(Path.Combine(m_Settings.m_sConfigFolder, m_sCfgFile));
            return sName;
        }

        public string ExitApp()
        {
            Program.Log("Hub: EXIT");
            new Thread(() => { Thread.Sleep(500); m_Exit.Set(); Environment.Exit(0); }).Start();
            return "";
        }

        public string GetStatus()
        {
            return Element("HubStatus", "Ports", m_Ports.Count.ToString(), "Pipes", m_Pipes.Count.ToString(),
                "Connected", m_Ports.Count(p => p.Status == ConnectionStatus.Connected).ToString());
        }

        public string MonitorHub(bool bOn)
        {
            m_bMonitor = bOn;
            return Element("HubMonitoring", "Status", bOn ? "ON" : "OFF");
        }

        public string SetLogPath(string sPath)
        {
            m_sLogPath = sPath;
            FileWriter.s_BaseLogPath = sPath;
            return "";
        }

        public string SetLogSize(string sSize)
        {
            ushort n;
            if (!ushort.TryParse(sSize, out n))
                return Error("Log size " + sSize);
            m_sLogSize = sSize;
            return "";
        }

        public string SetLogPeriod(string sPeriod)
        {
            ushort n;
            if (!ushort.TryParse(sPeriod, out n))
                return Error("Log period " + sPeriod);
            m_sLogPeriod = sPeriod;
            FileWriter.DefaultPeriod = n;
            return "";
        }

        public string GetLogSettings()
        {
            return Element("LogSettings", "BaseLogPath", m_sLogPath, "MaxLogSize", m_sLogSize, "LogPeriod", m_sLogPeriod);
        }

        public string Flush()
        {
            string[] files = FileWriter.Flush();
            return Error(string.Format("Flushed {0} log file(s) {1}", files.Length, string.Join(", ", files)));
        }

        public string ListSerialPorts()
        {
            return Element("SerialList", "Com", string.Join(",", System.IO.Ports.SerialPort.GetPortNames()));
        }

        public string ListFiles()
        {
            return Element("FileList", "Names", string.Join(",",
                Directory.GetFiles(m_Settings.m_sConfigFolder, "*.xml").Select(f => Path.GetFileNameWithoutExtension(f))));
        }

        #endregion

        #region IManager: ports

        static string PortXml(PortConfig pc)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("PortConfiguration");
            doc.AppendChild(root);
            pc.SetConfig(doc, root);
            return root.OuterXml;
        }

        public string GetPort(string Name)
        {
            HubPort hp = FindPort(Name);
            return hp == null ? Error("No port " + Name) : PortXml(hp.m_Cfg);
        }

        public string GetPort(ushort nId)
        {
            HubPort hp = FindPort(nId);
            return hp == null ? Error("No port " + nId) : PortXml(hp.m_Cfg);
        }

        public ushort PortNameToId(string sName)
        {
            HubPort hp = FindPort(sName);
            return hp == null ? (ushort)0 : hp.m_Cfg.Uid;
        }

        public string NewPort(string Name, string Type, string Format)
        {
            Name = Name.Trim();
            if (FindPort(Name) != null)
                return Error("Port " + Name + " exists");
            PortConfig pc;
            switch (Type.ToLower())
            {
                case "server": pc = new NetServer() { IpAddress = m_Address }; break;
                case "client": pc = new NetClient(); break;
                case "serial": pc = new SerialPortConfig(); break;
                default: return Error("Port type " + Type + " (Serial, Server or Client)");
            }
            pc.Name = Name;
            pc.Init(Format);
            pc.m_bEnabled = true;
            AddPort(pc);
            Program.Log(string.Format("Hub: new {0} port {1} ({2})", pc, Name, pc.Uid));
            return GetCfg();
        }

        public string DeletePort(ushort nId)
        {
            HubPort hp = FindPort(nId);
            if (hp == null)
                return Error("No port " + nId);
            if (hp.m_Cfg.Name == sc_HubMonitor || hp.m_Cfg.Name == sc_LsCommands || hp.m_Cfg.Name == sc_LsAlarms)
                return Error("Port " + hp.m_Cfg.Name + " is reserved");
            hp.Close();
            m_Ports.Remove(hp);
            m_Pipes.RemoveAll(p => p.InPort == nId || p.OutPort == nId);
            return GetCfg();
        }

        /// <summary>
        /// nId is ignored here: every MNPT request gets an ErrorString, and no port is looked up or
        /// monitored.
        /// </summary>
        public string MonitorPort(ushort nId)
        {
            return Error("MNPT is not served by the stand-in hub");
        }

        public string ConnectPort(ushort nId)
        {
            HubPort hp = FindPort(nId);
            if (hp == null)
                return Error("No port " + nId);
            hp.m_Cfg.m_bEnabled = true;
            hp.Open();
            return GetCfg();
        }

        public string DisconnectPort(ushort nId)
        {
            HubPort hp = FindPort(nId);
            if (hp == null)
                return Error("No port " + nId);
            hp.m_Cfg.m_bEnabled = false;
            hp.Close();
            return GetCfg();
        }

        public void UpdatePortConfig(ushort nId, bool bDisconnect)
        {
            HubPort hp = FindPort(nId);
            if (hp == null)
                return;
            if (bDisconnect)
            {
                hp.Close();
                hp.Open();
            }
            else if (hp.m_Conn != null)
            {
                hp.m_Conn.UpdateConfig(hp.m_Cfg);
            }
        }

        /// <summary>
        /// Runs a setter on a port of type T: "" when done, an ErrorString otherwise.
        /// </summary>
        string Set<T>(ushort nId, Action<T> set) where T : class
        {
            HubPort hp = FindPort(nId);
            if (hp == null)
                return Error("No port " + nId);
            T cfg = hp.m_Cfg as T;
            if (cfg == null)
                return Error(string.Format("Port {0} is a {1} port", hp.m_Cfg.Name, hp.m_Cfg));
            set(cfg);
            return "";
        }

        public string ConfigPortName(ushort nId, string Name) { return Set<PortConfig>(nId, p => p.Name = Name); }
        public string ConfigPortLogSuffix(ushort nId, string sSuffix) { return Set<PortConfig>(nId, p => p.LogSuffix = sSuffix); }

        public string ConfigPortLogPeriod(ushort nId, string sPeriod)
        {
            ushort n;
            if (!ushort.TryParse(sPeriod, out n))
                return Error("Log period " + sPeriod);
            return Set<PortConfig>(nId, p => p.m_nLogPeriod = n);
        }

        public string ConfigPortFlags(ushort nId, string sFlags)
        {
            int n;
            if (!int.TryParse(sFlags, out n))
                return Error("Log flags " + sFlags);
            return Set<PortConfig>(nId, p => { p.m_nLogFlags = n; p.Logging = n > 0; });
        }

        public string ConfigPortPortId(ushort nId, string PortId) { return Set<SerialPortConfig>(nId, p => p.PortId = PortId); }
        public string ConfigPortBaud(ushort nId, string Baud) { return Set<SerialPortConfig>(nId, p => p.BaudRate = Baud); }
        public string ConfigPortData(ushort nId, string Data) { return Set<SerialPortConfig>(nId, p => p.DataBits = Data); }
        public string ConfigPortStop(ushort nId, string Stop) { return Set<SerialPortConfig>(nId, p => p.StopBits = Stop); }
        public string ConfigPortParity(ushort nId, string Parity) { return Set<SerialPortConfig>(nId, p => p.Parity = Parity); }

        public string ConfigPortIpAddress(ushort nId, string IpAddress)
        {
            IPAddress ip;
            if (!IPAddress.TryParse(IpAddress, out ip))
                return Error("IP address " + IpAddress);
            return Set<NetConfigBase>(nId, p => p.IpAddress = ip);
        }

        public string ConfigPortSocket(ushort nId, string Socket)
        {
            uint n;
            if (!uint.TryParse(Socket, out n))
                return Error("Socket " + Socket);
            return Set<NetConfigBase>(nId, p => p.SocketId = n);
        }

        public string ConfigPortUdp(ushort nId, bool Udp) { return Set<NetConfigBase>(nId, p => p.Udp = Udp); }
        public string ConfigPortRetry(ushort nId, bool Retry) { return Set<NetClient>(nId, p => p.bRetry = Retry); }
        public string ConfigPortMaxConnections(ushort nId, ushort nMaxConnections) { return Set<NetServer>(nId, p => p.MaxConnections = nMaxConnections); }

        #endregion

        #region IManager: pipes

        static string PipeXml(PipeConfig pipe)
        {
            Stream s = new MemoryStream();
            pipe.CvtCfgToStream(ref s);
            s.Position = 0;
            return new StreamReader(s).ReadToEnd();
        }

        static TelegramUid ParseFilter(string sFilter)
        {
            ushort n = Convert.ToUInt16(sFilter, 16);
            return new TelegramUid((byte)(n >> 8), (ushort)(n & 0xFF));
        }

        public ushort PipeNameToId(string sName)
        {
            PipeConfig pipe = m_Pipes.Find(p => p.Name == sName);
            return pipe == null ? (ushort)0 : pipe.m_Uid;
        }

        public string NewPipe(string Name, ushort nIn, ushort nOut, string sFilter)
        {
            if (FindPort(nIn) == null || FindPort(nOut) == null)
                return Error(string.Format("No port {0}", FindPort(nIn) == null ? nIn : nOut));
            PipeConfig pipe = new PipeConfig() { Name = Name.Trim(), InPort = nIn, OutPort = nOut, Filter = ParseFilter(sFilter) };
            m_Pipes.Add(pipe);
            Program.Log(string.Format("Hub: new pipe {0} ({1}) {2} -> {3} filter {4}", pipe.Name, pipe.m_Uid, nIn, nOut, pipe.Filter));
            return PipeXml(pipe);
        }

        public string GetPipe(ushort nId)
        {
            PipeConfig pipe = FindPipe(nId);
            return pipe == null ? Error("No pipe " + nId) : PipeXml(pipe);
        }

        string SetPipe(ushort nId, Action<PipeConfig> set)
        {
            PipeConfig pipe = FindPipe(nId);
            if (pipe == null)
                return Error("No pipe " + nId);
            set(pipe);
            return "";
        }

        public string ConfigPipeName(ushort nId, string Name) { return SetPipe(nId, p => p.Name = Name); }
        public string ConfigPipeFilter(ushort nId, string sFilter) { return SetPipe(nId, p => p.Filter = ParseFilter(sFilter)); }

        public string ConfigPipeIn(ushort nId, ushort Inport)
        {
            return FindPort(Inport) == null ? Error("No port " + Inport) : SetPipe(nId, p => p.InPort = Inport);
        }

        public string ConfigPipeOut(ushort nId, ushort Outport)
        {
            return FindPort(Outport) == null ? Error("No port " + Outport) : SetPipe(nId, p => p.OutPort = Outport);
        }

        public string DeletePipe(ushort nId)
        {
            if (m_Pipes.RemoveAll(p => p.m_Uid == nId) == 0)
                return Error("No pipe " + nId);
            return Element("DeletePipe", "UID", nId.ToString());
        }

        public string EnablePipe(ushort nId)
        {
            string s = SetPipe(nId, p => p.bEnabled = true);
            return s.Length > 0 ? s : PipeXml(FindPipe(nId));
        }

        public string DisablePipe(ushort nId)
        {
            string s = SetPipe(nId, p => p.bEnabled = false);
            return s.Length > 0 ? s : PipeXml(FindPipe(nId));
        }

        #endregion
    }
}
