/*
 * Holds the comms page's model of each port's serial settings, output and log messages, aiding
 * entries and four trigger ports, mostly in static lists. Parsed CommandSet parameters come in
 * through CommCfg.SetParams, TrigCfg.UpdateTrigger and LogMsg.SetLogs, which update the lists of
 * one port. Static Add methods keep page-wide name lists and raise parameterless events so
 * subscribers can refresh. CommCfg.Initialise or LoadDefaults should run before ports are looked
 * up, because they rebuild the port name list and the comm list. Command text going back to the
 * device is built by ClearPorts, CommMsg.Remove and the Get methods that format strings.
 */
using System;
using System.Linq;
using Ixmebex.HubHelper;
using PageInterfaces;
using System.Collections.Generic;
using System.Globalization;

namespace LsCommsPage
{
    /// <summary>
    /// Object to hold the trigger port settings
    /// </summary>
    public class TrigCfg
    {
        /// <summary>
        /// Port number, 1 to 4 when created by CommCfg.InitTrigger; it is used only in the display
        /// name.
        /// </summary>
        public byte m_nId;
        public byte m_active;
        public double m_width;
        public double m_period;
        public double m_start;
        public byte m_input;
        public byte m_slave;
        public bool m_slaveTrig;
        public bool m_go;

        /// <summary>
        /// Starts a port as active with width 50.0, zero period and start, no input and no slave,
        /// and with Go cleared.
        /// </summary>
        public TrigCfg(byte nId)
        {
            m_nId = nId;
            m_active = 1;
            m_width = 50.0;
            m_period = 0.0;
            m_start = 0.0;
            m_input = 0;
            m_slave = 0;
            m_slaveTrig = false;
            m_go = false;
        }

        public override string ToString()
        {
            return string.Format("Trigger Port {0}", m_nId);
        }

        /// <summary>
        /// Applies each recognised parameter name in order and ignores unknown names, so a later
        /// duplicate name overwrites an earlier one. Doubles are parsed with the invariant culture,
        /// so "0.5" reads the same under any locale. A value that cannot be converted throws out of
        /// the loop, and parameters already applied stay applied.
        /// </summary>
        public void UpdateTrigger(CommandSet cmd)
        {
            foreach (ParseCfgParam p in cmd.m_lsParams)
            {
                switch (p.m_sName)
                {
                    case "Active":
                        m_active = Convert.ToByte(p.sValue);
                        break;
                    case "Width":
                        m_width = Convert.ToDouble(p.sValue, CultureInfo.InvariantCulture);
                        break;                    
                    case "Period":
                        m_period = Convert.ToDouble(p.sValue, CultureInfo.InvariantCulture);
                        break;
                    case "Start":
                        m_start = Convert.ToDouble(p.sValue, CultureInfo.InvariantCulture);
                        break;
                    case "Input":
                        m_input = Convert.ToByte(p.sValue);
                        break;
                    case "Slave":
                        // The stored slave value is one more than the parsed value, which keeps 0
                        // free to mean no slave. For example "Slave" = 2 stores 3 with m_slaveTrig
                        // true, while "SlaveP" = 2 stores 3 with it false.
                        m_slave = (byte)(Convert.ToByte(p.sValue) + 1);
                        m_slaveTrig = true;
                        break;
                    case "SlaveP":
                        m_slave = (byte)(Convert.ToByte(p.sValue) + 1);
                        m_slaveTrig = false;
                        break;
                    case "SlaveNone":
                        // Only the slave number is reset here; m_slaveTrig keeps whatever the last
                        // Slave or SlaveP set.
                        m_slave = 0;
                        break;
                    case "Go":
                        // Only the exact text "1" sets Go; any other value, including "true" or
                        // "01", clears it.
                        m_go = (p.sValue == "1");
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Object to hold the comm port external aiding settings
    /// </summary>
    public class AidingMsg
    {
        /// <summary>
        /// Shared by all instances and by every subscriber; AddMsg appends to it without checking
        /// for duplicates.
        /// </summary>
        public static List<string> m_msgList = new List<string>();

        public int m_port;
        public string m_sMsg;
        public byte m_lever;

        /// <summary>
        /// Clears the list of messages that are getting logged
        /// </summary>
        public static void ClearList()
        {
            // Empties the list, or recreates it if it was set to null, and raises no event, so
            // subscribers are not told about the clear.
            if (m_msgList == null)
            {   // Create Log list if none exists
                m_msgList = new List<string>();
            }
            else
            {
                m_msgList.Clear();
            }
        }

        /// <summary>
        /// Appends and then raises ListChangedEvent; handlers take no arguments and must read
        /// m_msgList themselves.
        /// </summary>
        public static void AddMsg(string sMsg)
        {
            m_msgList.Add(sMsg);
            FireListChanged();
        }

        #region Notification

        // Create event to notify that the Comms Commands to the page should be changed
        private static event GenericPage.PropertyChangedHandler ListChangedEvent;

        public static void SubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            ListChangedEvent += ev;
        }

        public static void UnsubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            ListChangedEvent -= ev;
        }

        public static void FireListChanged()
        {
            // Fire the event with the comms list
            ListChangedEvent?.Invoke();
        }

        #endregion

        /// <summary>
        /// Stores the port index, message name and lever value as given, without checking them.
        /// </summary>
        public AidingMsg(int nPort, string sParam, byte lid)
        {
            m_port = nPort;
            m_sMsg = sParam;
            m_lever = lid;
        }

        public override string ToString()
        {
            return m_sMsg;
        }
        /// <summary>
        /// This methode is for setting configuration corresponding to DHCore. It will check whether the port is DHCore or not.
        /// If received port is greater than all LS Supported port then it will return protocol name else it will return port number
        /// </summary>
        /// <returns>port Number for LS and protocol name for DHCore</returns>
        public string GetPort()
        {
            // Ports with an index past the known LS port names are formatted as a network entry.
            // With the five names that Initialise loads, port 5 gives "5 net tcp" and port 2 gives
            // "2".
            if (m_port >= CommCfg.s_lsPortList.Count)
            {
                return string.Format("{0} net tcp", m_port);
            }
            else
            {
                return m_port.ToString();
            }
        }

    }

    /// <summary>
    /// Keeps a static set of log message names, each tied to a port, with no duplicates of the same
    /// name and port, plus a separate static string list; each collection has its own change event.
    /// </summary>
    public class LogMsg
    {
        public string m_sMsg;
        public byte m_nSid;
        public byte m_nPort;
        /// <summary>
        /// Private store searched by FindLog; entries are added only through AddLog.
        /// </summary>
        private static List<LogMsg> s_logs = new List<LogMsg>();
        public static List<string> m_msgList = new List<string>();
        /// <summary>
        /// Clears the list of messages that are getting logged
        /// </summary>
        public static void ClearMsgs()
        {
            if (s_logs == null)
            {   // Create Log list if none exists
                s_logs = new List<LogMsg>();
            }
            else
            {
                s_logs.Clear();
            }
        }

        /// <summary>
        /// Matches on both port and exact, case-sensitive message text, and returns null when there
        /// is no match.
        /// </summary>
        public static LogMsg FindLog(string sMsg, byte nPort)
        {
            return s_logs.FirstOrDefault(l => l.m_nPort == nPort && l.m_sMsg == sMsg);
        }

        public static bool HasAnyLogs()
        {
            return s_logs.Count > 0;
        }

        public static bool HasLog(string msg, byte port)
        {
            return FindLog(msg, port) != null;
        }

        /// <summary>
        /// A duplicate name and port pair is ignored without raising the event, so subscribers hear
        /// only about entries that were really added.
        /// </summary>
        public static void AddLog(string sMsg, byte nPort)
        {
            if (FindLog(sMsg, nPort) != null)
            {
                return;
            }

            s_logs.Add(new LogMsg(sMsg, nPort));
            FireLogsChanged();
        }

        #region Notification

        // Create event to notify that the Comms Commands to the page should be changed
        private static event GenericPage.PropertyChangedHandler LogsChangedEvent;

        public static void SubscribeToLogsChanged(GenericPage.PropertyChangedHandler ev)
        {
            LogsChangedEvent += ev;
        }

        public static void UnsubscribeToLogsChanged(GenericPage.PropertyChangedHandler ev)
        {
            LogsChangedEvent -= ev;
        }

        public static void FireLogsChanged()
        {
            // Fire the event with the comms list
            LogsChangedEvent?.Invoke();
        }
        #endregion
        /// <summary>
        /// Clears the list of messages that are getting logged
        /// </summary>
        public static void ClearList()
        {
            // Same clear-or-recreate rule as ClearMsgs, but for the plain string list, and again
            // with no event raised.
            if (m_msgList == null)
            {   // Create Log list if none exists
                m_msgList = new List<string>();
            }
            else
            {
                m_msgList.Clear();
            }
        }

        public static void AddMsg(string sMsg)
        {
            m_msgList.Add(sMsg);
            FireListChanged();
        }

        #region Notification

        // Create event to notify that the Comms Commands to the page should be changed
        private static event GenericPage.PropertyChangedHandler ListChangedEvent;

        public static void SubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            ListChangedEvent += ev;
        }

        public static void UnsubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            ListChangedEvent -= ev;
        }

        public static void FireListChanged()
        {
            // Fire the event with the comms list
            ListChangedEvent?.Invoke();
        }
        #endregion

        /// <summary>
        /// The sid field always starts at 0 here; nothing in this class changes it afterwards.
        /// </summary>
        public LogMsg(string sParam, byte nPort)
        {
            m_sMsg = sParam;
            m_nSid = 0;
            m_nPort = nPort;
        }

        public override string ToString()
        {
            return m_sMsg;
        }


        /// <summary>
        /// A command without a LogID value leaves the current logs as they are. Otherwise the whole
        /// set is replaced by the space-separated names, all on the given port. For example "A B A"
        /// ends with two entries and two change events.
        /// </summary>
        public static void SetLogs(byte nPort, CommandSet cmd)
        {
            string sMsgs = cmd.FindParam("LogID");
            if (string.IsNullOrEmpty(sMsgs))
            {
                return;
            }

            // ClearMsgs raises no event, so subscribers see only the AddLog events that follow,
            // one for each distinct name.
            ClearMsgs();
            string[] saMsgs = sMsgs.Split(' ');
            foreach (string s in saMsgs)
            {
                AddLog(s, nPort);
            }
        }
    }

    /// <summary>
    /// One output or log message on a port. Static members keep the page-wide name lists: output
    /// names, log names, their combined list, and a cached display list built from the combined
    /// list.
    /// </summary>
    public class CommMsg : ICommMsg
    {
        public string m_sMsg;
        public double m_dRate;
        public byte m_nRp;
        public byte m_src;
        public int m_nPort;
        public bool m_bLogMsg;
        public static string[] m_cMsgSource = { "AHRS", "TELDETRA" };


        /// <summary>
        /// Combined list of output and log names. The two Clear methods rebuild it from whichever
        /// list is kept, so it stays the union of the other two lists.
        /// </summary>
        public static LockingList<string> LSMsgList { get; } = new LockingList<string>();

        public static LockingList<string> m_opMsgList = new LockingList<string>();
        public static LockingList<string> m_logMsgList = new LockingList<string>();

        /// <summary>
        /// Cached display text for LSMsgList. It is rebuilt only when s_mBlsMsgModified is set,
        /// which every method that changes LSMsgList does.
        /// </summary>
        private static readonly LockingList<string> s_lsMsgListDescription = new LockingList<string>();
        private static bool s_mBlsMsgModified = true;
        private static readonly object s_lock = new object();

        /// <summary>
        /// Interface implementation
        /// </summary>
        string ICommMsg.Msg => m_sMsg;

        /// <summary>
        /// Interface implementation
        /// </summary>
        double ICommMsg.Rate => m_dRate;

        /// <summary>
        /// Interface implementation
        /// </summary>
        byte ICommMsg.RemotePoint => m_nRp;

        /// <summary>
        /// Interface implementation
        /// </summary>
        byte ICommMsg.Source => m_src;

        /// <summary>
        /// Interface implementation
        /// </summary>
        bool ICommMsg.LogMessage => m_bLogMsg;

        /// <summary>
        /// Rebuilding the combined list from the log list alone drops every output name; setting
        /// the flag makes the next LSMsgListDetail read rebuild the cached text. No change event is
        /// raised here.
        /// </summary>
        public static void ClearOPMsgList()
        {
            m_opMsgList.Clear();
            LSMsgList.Clear();
            LSMsgList.AddRange(m_logMsgList);
            s_mBlsMsgModified = true;
        }

        /// <summary>
        /// Mirror of ClearOPMsgList: keeps only the output names in the combined list.
        /// </summary>
        public static void ClearLogMsgList()
        {
            m_logMsgList.Clear();
            LSMsgList.Clear();
            LSMsgList.AddRange(m_opMsgList);
            s_mBlsMsgModified = true;
        }

        /// <summary>
        /// Empty names and names already in the output list are ignored. Otherwise the name goes
        /// into both the output list and the combined list, the display cache is marked stale and
        /// subscribers are notified.
        /// </summary>
        public static void AddOPMsg(string sMsg)
        {
            if (string.IsNullOrEmpty(sMsg) || m_opMsgList.Exists(sMsg.Equals))
                return;
            m_opMsgList.Add(sMsg);
            LSMsgList.Add(sMsg);
            s_mBlsMsgModified = true;
            FireListChanged();
        }

        public static void AddLogMsg(string sMsg)
        {
            if (string.IsNullOrEmpty(sMsg) || m_logMsgList.Exists(sMsg.Equals))
                return;


            // Names that do not resolve to a telegram, or resolve to one not flagged as a log
            // message, are dropped without any change or event.
            TelegramCfg oMsg = TelegramCfg.FindTelegramFromMsgName(sMsg, true);
            if (oMsg.IsNull)
              return;
            if (!oMsg.m_bLOGMsg)
                return;

            // The telegram's own m_sName is stored, not the text passed in, while the duplicate
            // check above compared the text passed in.
            m_logMsgList.Add(oMsg.m_sName);
            LSMsgList.Add(oMsg.m_sName);
            s_mBlsMsgModified = true;
            FireListChanged();

        }

        /// <summary>
        /// Reads the display list, so hidden telegrams are skipped; returns "" when nothing is
        /// visible.
        /// </summary>
        public static string GetFirstElementOfMsgList()
        {
            string[] x = LSMsgListDetail.ToArray();
            if (x.Length == 0)
                return "";
            return x[0];
        }

        /// <summary>
        /// Lazily rebuilds the display text, one ToString per non-hidden telegram, in the order of
        /// the combined list. Callers get the shared cached instance, not a copy, so its contents
        /// change on the next rebuild.
        /// </summary>
        public static LockingList<string> LSMsgListDetail
        {
            get
            {
                if (s_mBlsMsgModified)
                {
                    lock (s_lock)
                    {
                        s_lsMsgListDescription.Clear();
                        // The flag is cleared before the rebuild starts, so a change made during
                        // the rebuild sets it again and causes another rebuild on a later read.
                        s_mBlsMsgModified = false;
                        LSMsgList.ForEach(sMsg =>
                        {
                            TelegramCfg oMsg = TelegramCfg.FindTelegramFromMsgName(sMsg, false);
                            if (!oMsg.m_bHidden)
                            {
                                s_lsMsgListDescription.Add(oMsg.ToString());
                            }
                        });
                    }

                    return s_lsMsgListDescription;
                }
                else
                {
                    return s_lsMsgListDescription;
                }
            }
        }



        #region Notification

        // Create event to notify that the Comms Commands to the page should be changed
        private static event GenericPage.PropertyChangedHandler ListChangedEvent;

        public static void SubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            ListChangedEvent += ev;
        }

        public static void UnsubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            ListChangedEvent -= ev;
        }

        public static void FireListChanged()
        {
            // Fire the event with the comms list
            ListChangedEvent?.Invoke();
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Output messages are created with bLogMsg false; SetLogMsg passes true, with a lever of 0
        /// and a rate of 0.0.
        /// </summary>
        public CommMsg(int nPort, string sParam, byte lid, byte src, double dRate, bool bLogMsg = false)
        {
            m_nPort = nPort;
            m_sMsg = sParam;
            m_dRate = dRate;
            m_nRp = lid;
            m_src = src;
            m_bLogMsg = bLogMsg;
        }
        #endregion

        public override string ToString()
        {
            return m_sMsg;
        }

        /// <summary>
        /// Builds the command text for removing this message on its port, with a "-" before the
        /// name. For example an output "X" on port 1 with lever 2 and source 0 gives "op 1 msg - X
        /// rp 2 src 0"; a log message gives "log 1 msg - X".
        /// </summary>
        public string Remove()
        {
            if (m_bLogMsg)
            {
                return string.Format("log {0} msg - {1}", m_nPort, m_sMsg);
            }
            else
            {
                return $"op {m_nPort} msg - {m_sMsg} rp {m_nRp} src {m_src}";
            }
        }

        /// <summary>
        /// Fragment with a leading space for joining several messages into one command. An output
        /// message gives " X rp 2 src 0"; a log message gives only " X".
        /// </summary>
        public string GetSubMsgString()
        {
            if (!m_bLogMsg)
            {
                return $" {m_sMsg} rp {m_nRp} src {m_src}";
            }

            return " " + m_sMsg;
        }

        #region Compare

        /// <summary>
        /// The stored double is turned into a decimal before an exact comparison, so a rate such as
        /// 0.1 matches a decimal 0.1m. Port, name, lever and source must all match exactly as well.
        /// </summary>
        public bool Compare(int nPort, string sMsg, decimal dRate, byte lid, byte nSrc)
        {
            return nPort == m_nPort && sMsg == m_sMsg && dRate == Convert.ToDecimal(m_dRate)
                   && lid == m_nRp && nSrc == m_src;
        }
        #endregion
    }

    /// <summary>
    /// Object to encompass the Comms Page comm port setup
    /// </summary>
    public class CommCfg
    {
        /// <summary>
        /// Protocol codes indexed by GetProtocolId: 0 "232", 1 "485H", 2 "485F". They are filled by
        /// Initialise only when still null.
        /// </summary>
        public static string[] m_protocols;
        public static string[] m_paritys;

        /// <summary>
        /// Back the Selected properties, whose setters raise an event only when the value really
        /// changes.
        /// </summary>
        private static ushort s_currentTriggerPort;
        private static ushort s_currentPort;

        #region Static Constructor/Initialisation

        /// <summary>
        /// Initialise trigger ports
        /// Has to be called if ALL settings need to be replaced with a new set
        /// otherwise will just add to the previous.
        /// </summary>
        public static void InitTrigger()
        {
            // Clears the list in place when it exists, so anyone holding a reference to it sees
            // the four fresh default ports with ids 1 to 4.
            if (m_trigList != null)
            {
                m_trigList.Clear();
            }
            else
            {
                m_trigList = new List<TrigCfg>();
            }

            m_trigList.Add(new TrigCfg(1));
            m_trigList.Add(new TrigCfg(2));
            m_trigList.Add(new TrigCfg(3));
            m_trigList.Add(new TrigCfg(4));
        }


        /// <summary>
        /// Check if Triggers has been initialised
        /// </summary>
        public static bool IsTriggerListInitialised => m_trigList != null && m_trigList.Count > 0;

        /// <summary>
        /// Initialise comm Port 
        /// Has to be called if ALL settings need to be replaced with a new set
        /// otherwise will just add to the previous.
        /// </summary>
        public static void Initialise()
        {
            // Order matters: the trigger list and the comm list are reset first, then TrigParser
            // reads settings, then the port names are reset before NetParser reads. The comm list
            // is left empty for LoadConfig or LoadDefaults to fill.
            InitTrigger();
            if (m_commList != null)
            {
                m_commList.Clear();
            }
            else
            {
                m_commList = new List<CommCfg>();
            }

            // Fill-once arrays: a later Initialise keeps any entries already replaced elsewhere.
            if (m_protocols == null)
            {
                m_protocols = new string[3];
                m_protocols[0] = "232";
                m_protocols[1] = "485H";
                m_protocols[2] = "485F";
            }

            if (m_paritys == null)
            {
                m_paritys = new string[3];
                m_paritys[0] = "N";
                m_paritys[1] = "O";
                m_paritys[2] = "E";
            }

            // Read device settings parameters
            TrigParser.GetCfg();
            // Rebuilt on every Initialise, so its count of 5 is the cut-off that AidingMsg.GetPort
            // uses for network ports.
            s_lsPortList.Clear();
            s_lsPortList.Add("CP");
            s_lsPortList.Add("C1");
            s_lsPortList.Add("C2");
            s_lsPortList.Add("T1");
            s_lsPortList.Add("T2");
            NetParser.GetCfg();
        }

        public static string m_configListId = "CommMap";
        public static string m_configId = "SerialPort";

        /// <summary>
        /// Loads a list of commsettings
        /// </summary>
        /// <param name="xs"></param>
        public static void SetConfigList(Ixmebex.Helpers.IXmlSave xs)
        {
            // Every port is written under the CommMap child node; nothing is written when the comm
            // list is null.
            xs = xs.GetChild(m_configListId);
            if (m_commList == null)
            {
                return;
            }

            foreach (CommCfg m in m_commList)
            {
                m.SetConfig(xs);
            }
        }

        /// <summary>
        /// Loads the comm object from an XML file
        /// </summary>
        /// <param name="xl"></param>
        public static void LoadConfig(Ixmebex.Helpers.IXmlLoad xl)
        {
            // Initialise empties the comm list first, so loading replaces the ports with those in
            // the XML instead of adding to them.
            Initialise();

            // Load Comm-Port from XML
            foreach (Ixmebex.Helpers.IXmlLoad m in xl.GetArray(m_configId))
            {
                m_commList.Add(new CommCfg(m));
            }
        }

        /// <summary>
        /// Checks that all the comms are setups in the Comms object.
        /// If not it will create them from the defaults
        /// </summary>
        public static void CheckInitialisation()
        {
            // Check that it has been initialised
            if ((m_commList.Count == 0))
            {
                // Defaults are loaded only when no port exists yet, so ports from a loaded config
                // are kept.
                LoadDefaults();
            }
        }

        /// <summary>
        /// Loads the default settings, one comm for each standard port.
        /// </summary>
        public static void LoadDefaults()
        {
            // After Initialise this creates five ports: CP 0, C1 1, C2 2, T1 3 and T2 4.
            Initialise();
            // Get Standard Hardware setup from LS Comms
            int nId = 0;
            // Ids follow list order, so each port's id equals its index in s_lsPortList.
            foreach (string s in s_lsPortList)
            {
                var c = new CommCfg(nId, s);
                m_commList.Add(c);
                nId++;
            }
        }

        /// <summary>
        /// Shared static state: the comm ports, the four trigger ports and the LS port names, in
        /// that order.
        /// </summary>
        public static List<CommCfg> m_commList = new List<CommCfg>();
        public static List<TrigCfg> m_trigList = new List<TrigCfg>();
        public static List<string> s_lsPortList = new List<string>();

        /// <summary>
        /// Turns off output, log and input messages on every port except the one this program is
        /// connected through. Nothing is sent when the configured port text is not an integer.
        /// </summary>
        public static void ClearPorts(ILodestar lodestar)
        {

            int nPort;
            if (!int.TryParse(SystemPage.SystemCfg.GetCfg().m_sThisPort, out nPort))
            {
                return;
            }

            foreach (CommCfg c in m_commList)
            {
                // Skipping the port whose id equals m_sThisPort means the link in use keeps its
                // settings.
                if (c.m_nId != nPort)
                {
                    lodestar.SendCmd(string.Format("op {0} msg 0", c.m_nId), false);
                    lodestar.SendCmd(string.Format("log {0} msg 0", c.m_nId), false);
                    lodestar.SendCmd(string.Format("in {0} msg 0", c.m_nId), false);
                }
            }
        }

        #endregion

        #region Selected Ports

        /// <summary>
        /// Setting the same value again is a no-op, so handlers run only on a real change.
        /// </summary>
        public static ushort SelectedTriggerPort
        {
            get
            {
                return s_currentTriggerPort;
            }
            set
            {
                if (s_currentTriggerPort == value)
                {
                    return;
                }

                s_currentTriggerPort = value;
                FireSelectedTriggerPortChanged();
            }
        }

        // Create event to notify that the selected trigger port has changed
        private static event GenericPage.PropertyChangedHandler SelectedTriggerPortEvent;

        public static void SubscribeToSelectedTriggerChanged(GenericPage.PropertyChangedHandler ev)
        {
            SelectedTriggerPortEvent += ev;
        }

        public static void UnsubscribeToSelectedTriggerChanged(GenericPage.PropertyChangedHandler ev)
        {
            SelectedTriggerPortEvent -= ev;
        }

        private static void FireSelectedTriggerPortChanged()
        {
            SelectedTriggerPortEvent?.Invoke();
        }

        /// <summary>
        /// Same change-only rule as SelectedTriggerPort, with its own event.
        /// </summary>
        public static ushort SelectedPort
        {
            get
            {
                return s_currentPort;
            }
            set
            {
                if (s_currentPort == value)
                {
                    return;
                }

                s_currentPort = value;
                FireSelectedCommChanged();
            }
        }

        // Create event to notify that the selected comm port has changed
        private static event GenericPage.PropertyChangedHandler SelectedPortEvent;

        public static void SubscribeToSelectedCommChanged(GenericPage.PropertyChangedHandler ev)
        {
            SelectedPortEvent += ev;
        }

        public static void UnsubscribeToSelectedCommChanged(GenericPage.PropertyChangedHandler ev)
        {
            SelectedPortEvent -= ev;
        }

        private static void FireSelectedCommChanged()
        {
            SelectedPortEvent?.Invoke();
        }

        #endregion

        #region Notification

        // Create event to notify that the Comms Commands to the page should be changed
        private static event GenericPage.PropertyChangedHandler ListChangedEvent;

        public static void SubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            ListChangedEvent += ev;
        }

        public static void UnsubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            ListChangedEvent -= ev;
        }

        public static void FireListChanged()
        {
            // Fire the event with the comms list
            ListChangedEvent?.Invoke();
        }

        #endregion

        public string m_sName;
        /// <summary>
        /// Port index; LoadDefaults gives index-ordered ids, and IsPowered, IsTcvr and
        /// FindCommFromId read it.
        /// </summary>
        public int m_nId;

        public bool IsEchoEnabled { get; set; }

        public bool IsOutputEnabled { get; set; }

        public bool IsPortPowered { get; set; }

        public bool IsPortMultiplexed { get; set; }

        public bool IsPowerPassThroughEnabled { get; set; }

        /// <summary>
        /// Raw protocol code from the "Prot" parameter; GetProtocolId maps it to an index.
        /// </summary>
        public string Protocol { get; private set; }

        public HubConfig.SerialPortConfig m_serialSettings = new HubConfig.SerialPortConfig();
        /// <summary>
        /// Output and log messages are kept apart here and also joined in CommsMsg; SetOpMsg,
        /// SetLogMsg and MsgZero keep the three lists in step.
        /// </summary>
        public LockingList<CommMsg> m_opCommsMsg = new LockingList<CommMsg>();
        public LockingList<CommMsg> m_logCommsMsg = new LockingList<CommMsg>();
        public LockingList<AidingMsg> m_aidings = new LockingList<AidingMsg>();

        /// <summary>
        /// Display names in the same index order as m_protocols.
        /// </summary>
        public static string[] m_saProtocolList = { "RS232", "Half Duplex RS485", "Full Duplex RS485/RS422" };


        /// <summary>
        /// This methode is used to create message string that will be sent to server. Based on condition it will set condition and message
        /// like LVTP or GPLL
        /// </summary>
        /// <param name="nLever">lever value it  command n/w</param>
        /// <returns>return created commands as AidingMsg</returns>
        public static AidingMsg[] GetMultipleGpsAiding(byte nLever)
        {
            // Collects, across every port, the aidings named exactly "GPS" that carry the given
            // lever, in port order and then in list order.
            var nIdList = new List<AidingMsg>();
            foreach (CommCfg cc in m_commList)
            {
                cc.m_aidings.ForEach(am =>
                {
                    if (am.m_sMsg == "GPS" && am.m_lever == nLever)
                    {
                        nIdList.Add(am);
                    }
                });
            }

            return nIdList.ToArray<AidingMsg>();
        }

        /// <summary>
        /// To Create DVL Aiding Message
        /// </summary>
        /// <returns>Aiding message</returns>
        public static AidingMsg[] GetMultipleDvlAiding()
        {

            // Same as the GPS search but matches only the name "DVL", whatever the lever.
            var nIdList = new List<AidingMsg>();
            foreach (CommCfg cc in m_commList)
            {
                cc.m_aidings.ForEach(am =>
                {
                    if (am.m_sMsg == "DVL")
                    {
                        nIdList.Add(am);
                    }
                });
            }

            return nIdList.ToArray<AidingMsg>();
        }

        /// <summary>
        /// This methode is used to set aiding command on server. based on lever it will check port valid and add message.
        /// If validation not satisfy it will pass as it is
        /// </summary>
        /// <param name="saMsg">name of message</param>
        /// <param name="nLever">lever value it  command n/w</param>
        /// <returns></returns>
        public static AidingMsg[] GetMultipleAiding(string[] saMsg, byte nLever)
        {
            // Collects, from every port, the aidings whose name is in saMsg and whose lever
            // matches; names are compared exactly.
            var nIdList = new List<AidingMsg>();
            foreach (CommCfg cc in m_commList)
            {
                cc.m_aidings.ForEach(am =>
                {
                    if (saMsg.Contains(am.m_sMsg) && am.m_lever == nLever)
                    {
                        nIdList.Add(am);
                    }
                });
            }
            return nIdList.ToArray();
        }

        /// <summary>
        /// This methode is used to find aiding command based on port numebr
        /// </summary>
        /// <param name="portNo">port number</param>
        /// <returns>list of aiding message</returns>
        public static IEnumerable<AidingMsg> GetAidingOnPort(int portNo)
        {
            var nIdList = new List<AidingMsg>();
            // Returns a new list holding the aidings of the first port whose id matches; the
            // port's own list is not handed out.
            m_commList.Find(x => x.m_nId == portNo).m_aidings.ForEach(x =>
            {
                nIdList.Add(x);
            });
            return nIdList;
        }

        /// <summary>
        /// Remove Aiding
        /// </summary>
        /// <param name="toBeRemovedAidMsg">AidingMsg</param>
        public static void RemoveAiding(AidingMsg toBeRemovedAidMsg)
        {
            // Locks the comm list while walking it, and removes from each port at most the first
            // aiding that matches by name, lever and port.
            lock (m_commList)
            {
                foreach (CommCfg cc in m_commList)
                {
                    AidingMsg aidMsg = cc.m_aidings.Find(p => p.m_sMsg == toBeRemovedAidMsg.m_sMsg
                    && p.m_lever == toBeRemovedAidMsg.m_lever && p.m_port == toBeRemovedAidMsg.m_port);

                    if (aidMsg != null)
                        cc.m_aidings.Remove(aidMsg);
                }
            }
        }

        /// <summary>
        /// Parses Plus, AidingId and Lever, then adds or finds an aiding on this port. Without a
        /// non-empty Plus value every aiding on the port is removed first. An empty or "0" id then
        /// returns null, which turns the command into a clear or list update only.
        /// </summary>
        public AidingMsg SetAiding(CommandSet cmd)
        {
            string sMsg = "";
            byte lid = 0;
            // Assumed true until a non-empty Plus value says this command appends to the current
            // aidings instead of replacing them.
            bool bPlusUsed = true;

            foreach (ParseCfgParam p in cmd.m_lsParams)
            {
                switch (p.m_sName)
                {
                    case "Plus":
                        if (!string.IsNullOrEmpty(p.sValue))
                        {
                            bPlusUsed = false;
                        }

                        break;
                    case "AidingId":
                        sMsg = p.sValue;
                        break;
                    case "Lever":
                        lid = Convert.ToByte(p.sValue);
                        break;
                }
            }

            // Check if "+" has been used
            if (bPlusUsed)
            {
                // Remove all op msgs on this comm first
                m_aidings.Clear();
            }

            // Create msg
            if (string.IsNullOrEmpty(sMsg) || sMsg == "0")
            {   // No message string to add.
                // It has just been a list update request
                return null;
            }

            // The same name and lever pair is not added twice; the existing entry is returned
            // instead.
            AidingMsg cm = m_aidings.Find(am => am.m_sMsg == sMsg && am.m_lever == lid);
            if (cm != null)
            {
                return cm;
            }

            cm = new AidingMsg(m_nId, sMsg, lid);
            m_aidings.Add(cm);
            return cm;
        }

        /// <summary>
        /// Parses an output message command for this port. Without Plus, every output message is
        /// removed and a new one is always added. With Plus, a message that already has the same
        /// name, lever and source only gets the new rate.
        /// </summary>
        private void SetOpMsg(CommandSet cmd)
        {
            CommMsg cmLocal = null;
            string sMsg = "";
            byte lid = 0;
            byte src = 0;
            double dRate = 0.0;
            bool bPlusUsed = true;

            foreach (ParseCfgParam p in cmd.m_lsParams)
            {
                switch (p.m_sName)
                {
                    case "Plus":
                        if (!string.IsNullOrEmpty(p.sValue))
                        {
                            bPlusUsed = false;
                        }

                        break;
                    case "MsgId":
                        sMsg = p.sValue;
                        break;
                    case "Rate":
                        dRate = Convert.ToDouble(p.sValue, CultureInfo.InvariantCulture);
                        break;
                    case "Lever":
                        lid = Convert.ToByte(p.sValue);
                        break;
                    case "Src":
                        src = Convert.ToByte(p.sValue);
                        break;
                }
            }

            // Check if "+" has been used
            if (bPlusUsed)
            {
                // Remove all op msgs on this comm first
                m_opCommsMsg.Clear();
                // The combined list is rebuilt from the log messages so it stays the union of the
                // two per-type lists.
                CommsMsg.Clear();
                CommsMsg.AddRange(m_logCommsMsg);
            }
            else
            {
                // Check if message already exists
                cmLocal = m_opCommsMsg.Find(cm => cm.m_sMsg == sMsg && cm.m_nRp == lid && cm.m_src == src);
                // Only the rate of the found message is updated; its other fields already match.
                if (cmLocal != null)
                {
                    cmLocal.m_dRate = dRate;
                }
            }

            // Create msg
            if (cmLocal != null)
            {
                return;
            }

            // The new message goes into both the output list and the combined list so that
            // GetMessages and FindCommMsg see it.
            cmLocal = new CommMsg(m_nId, sMsg, lid, src, dRate);
            m_opCommsMsg.Add(cmLocal);
            CommsMsg.Add(cmLocal);
        }

        /// <summary>
        /// Parses a space-separated LogID list of log messages for this port. Without Plus, the
        /// existing log messages are removed first. Names that are not log telegrams are skipped,
        /// and a name already present has its rate reset to 0.
        /// </summary>
        private void SetLogMsg(CommandSet cmd)
        {
            string[] da = null;
            byte DVL = 0;
            bool bPlusUsed = true;

            foreach (ParseCfgParam p in cmd.m_lsParams)
            {
                switch (p.m_sName)
                {
                    case "Plus":
                        if (!string.IsNullOrEmpty(p.sValue))
                        {
                            bPlusUsed = false;
                        }
                        break;

                    case "LogID":
                        // Split on single spaces, so "A  B" gives an empty name between the two,
                        // which is then handled by the lookup below.
                        da = p.sValue.Split(' ');
                        break;

                }
            }

            // Check if "+" has been used
            if (bPlusUsed)
            {
                // Remove all Log msgs on this comm first
                m_logCommsMsg.Clear();
                // Keeps only the output messages in the combined list before the new log names are
                // added.
                CommsMsg.Clear();
                CommsMsg.AddRange(m_opCommsMsg);
            }

            // Create msg
            if (da != null)
            {
                foreach (string msg in da)
                {
                    TelegramCfg td = TelegramCfg.FindTelegramFromMsgName(msg,false);
                    // Names with no telegram, or with a telegram not flagged as a log message, add
                    // nothing.
                    if (td == null || !td.m_bLOGMsg)
                        continue;
                    // Source is 4 after "SUSBL" and 1 after "LSZDA", matched in any case. It is
                    // not reset inside the loop, so it carries over to the names that follow, and
                    // it is 0 until one of these two names is seen.
                    if (msg.ToUpper() == "SUSBL")
                        DVL = 4;
                    if (msg.ToUpper() == "LSZDA")
                        DVL = 1;
                

                    // Check if message already exists
                    CommMsg cmLocal = m_logCommsMsg.Find(cm => cm.m_sMsg == msg && cm.m_nRp == 0 && cm.m_src == DVL);
                    // Log messages are matched by name, lever 0 and the current source, so the
                    // same name with a different source is added as a separate entry.
                    if (cmLocal != null)
                    {
                        cmLocal.m_dRate = 0.0;
                    }
                    else
                    {
                        cmLocal = new CommMsg(m_nId, msg, 0, DVL, 0.0,true);
                        m_logCommsMsg.Add(cmLocal);
                        CommsMsg.Add(cmLocal);
                    }
                }
            }
        }
        /// <summary>
        /// A missing Name loads as "Unused" and a missing Id loads as 0.
        /// </summary>
        protected CommCfg(Ixmebex.Helpers.IXmlLoad xl)
        {
            // Load Comm-Port from XML
            m_sName = xl.Load("Name", "Unused");
            m_nId = xl.Load("Id", 0);
        }

        protected CommCfg(int nId, string sName)
        {
            m_nId = nId;
            m_sName = sName;
        }

        /// <summary>
        /// Writes Name and Id under a SerialPort child node, the same node names the XML
        /// constructor reads back.
        /// </summary>
        public void SetConfig(Ixmebex.Helpers.IXmlSave xs)
        {
            xs = xs.GetChild(m_configId);
            // Save Comm-Port to XML
            xs.Save("Name", m_sName);
            xs.Save("Id", m_nId);
        }

        public override string ToString()
        {
            // A null name is shown as an empty string.
            return m_sName ?? "";
        }

        /// <summary>
        /// Returns whether the port is powered or not
        /// </summary>
        /// <returns></returns>
        public bool IsPowered()
        {
            // Only port index 0, CP with the default layout, counts as unpowered.
            return (m_nId > 0);
        }

        /// <summary>
        /// Returns whether the port is a TCVR or not
        /// </summary>
        /// <returns></returns>
        public bool IsTcvr()
        {
            // Ports with index 2 or higher count as TCVR; with the default layout that is C2, T1
            // and T2.
            return (m_nId > 1);
        }

        /// <summary>
        /// Creates an empty list if it is null, then returns the first port with the id, or null
        /// when none matches.
        /// </summary>
        public static CommCfg FindCommFromId(int nId)
        {
            CommCfg cc = null;
            if (m_commList == null)
            {
                m_commList = new List<CommCfg>();
            }

            foreach (CommCfg c in m_commList)
            {
                if (c.m_nId == nId)
                {
                    cc = c;
                    break;
                }
            }

            return cc;
        }

        /// <summary>
        /// One command does one kind of update, tested in this order: output message (MsgId),
        /// aiding (AidingId), log message (LogID). Only when none of these is present are the
        /// serial and flag parameters applied.
        /// </summary>
        public void SetParams(CommandSet cmd)
        {
            string sStr = cmd.FindParam("MsgId");
            bool bUsed = false;
            if (!string.IsNullOrEmpty(sStr))
            {
                // It's an OP message that has been sent
                SetOpMsg(cmd);
                bUsed = true;
            }
            else if (!string.IsNullOrEmpty(cmd.FindParam("AidingId")))
            {
                // it's an Aiding that has been set
                SetAiding(cmd);
                bUsed = true;
            }
            else if (!string.IsNullOrEmpty(cmd.FindParam("LogID")))
            {
                // It's an Log message that has been sent
                SetLogMsg(cmd);
                bUsed = true;
            }

            // Serial parameters are stored as text without checks; flag parameters are true only
            // for the exact value "1".
            if (!bUsed)
            {
                foreach (ParseCfgParam p in cmd.m_lsParams)
                {
                    switch (p.m_sName)
                    {
                        case "Baud":
                            m_serialSettings.BaudRate = p.sValue;
                            break;
                        case "Data":
                            m_serialSettings.DataBits = p.sValue;
                            break;
                        case "Parity":
                            m_serialSettings.Parity = p.sValue;
                            break;
                        case "Stop":
                            m_serialSettings.StopBits = p.sValue;
                            break;
                        case "Prot":
                            Protocol = p.sValue;
                            break;
                        case "Echo":
                            IsEchoEnabled = p.sValue == "1";
                            break;
                        case "Enable":
                            IsOutputEnabled = p.sValue == "1";
                            break;
                        case "MsgZero":
                            // Clears only the output messages and rebuilds the combined list from
                            // the log messages, as SetOpMsg does without Plus.
                            m_opCommsMsg.Clear();
                            CommsMsg.Clear();
                            CommsMsg.AddRange(m_logCommsMsg);
                            break;
                        case "Binary":
                            IsPortMultiplexed = p.sValue == "1";
                            break;
                        case "Power":
                            IsPortPowered = p.sValue == "1";
                            break;
                        case "PowerEnable":
                            IsPowerPassThroughEnabled = p.sValue == "1";
                            break;
                    }
                }
            }
        }

        public string GetPortSettings()
        {
            // For example 9600, 8, N, 1 and protocol 232 give "9600 8 N 1 232".
            return $"{m_serialSettings.BaudRate} {m_serialSettings.DataBits} {m_serialSettings.Parity} {m_serialSettings.StopBits} {Protocol}";
        }

        public string GetMessages()
        {
            // Returns "0" when the port has no messages. Otherwise it returns every name followed
            // by a space, for example "A B ", with a trailing space.
            string sRet = CommsMsg.Count == 0 ? "0" : "";
            CommsMsg.ForEach((c) =>
            {
                sRet += $"{c} ";
            });

            return sRet;
        }

        public int GetProtocolId()
        {
            int nRet = 0;
            // Unknown codes, null and "232" all map to 0, the RS232 index.
            if (Protocol == "485H")
            {
                nRet = 1;
            }
            else if (Protocol == "485F")
            {
                nRet = 2;
            }

            return nRet;
        }

        public string GetProtocolString(int nId)
        {
            // Index into the shared protocol codes; any value outside 0 to 2 throws.
            return m_protocols[nId];
        }

        public int GetParityId()
        {
            int nRet = 0;
            // Accepts both the one-letter and the full parity names; anything else counts as 0,
            // none.
            switch (m_serialSettings.Parity)
            {
                case "N":
                case "None":
                    nRet = 0;
                    break;
                case "O":
                case "Odd":
                    nRet = 1;
                    break;
                case "E":
                case "Even":
                    nRet = 2;
                    break;
            }

            return nRet;
        }

        public int GetDataId()
        {
            // Only "7" maps to index 0; every other data-bits value, null included, maps to 1.
            return m_serialSettings.DataBits == "7" ? 0 : 1;
        }

        /// <summary>
        /// Output and log messages of this port together, kept in step with m_opCommsMsg and
        /// m_logCommsMsg.
        /// </summary>
        public LockingList<CommMsg> CommsMsg { get; } = new LockingList<CommMsg>();

        public CommMsg FindCommMsg(string sMsg, byte nRp, byte nSrc)
        {
            // Returns the first message matching name, lever and source exactly, or null when
            // there is none.
            return CommsMsg.Find(cm => cm.m_sMsg == sMsg && cm.m_nRp == nRp && cm.m_src == nSrc);
        }
    }
}
