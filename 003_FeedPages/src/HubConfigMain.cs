/*
 * Holds the client-side copy of the hub's port and pipe configuration in one shared instance, and
 * turns XML messages from the hub into updates of that state. Raw bytes enter through
 * XmlMsgHandler and are wrapped and parsed. ProcessXml then routes each top-level element to a
 * loader or updater, which rewrites m_PortList, m_PipeList, the serial and file lists or the log
 * settings. After each change the matching event is raised so subscribed pages can refresh, and
 * port statistics from the shared HubReport are passed on the same way. The Find helpers look up
 * ports and pipes by id or name, and the static FindIndexOf helpers map serial settings to list
 * positions.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using HubHelper = Ixmebex.HubHelper;
using PageInterfaces;
using FeedPages;
using System.Text;
using HubConfig;
using HubComms;
using Helpers = Ixmebex.Helpers;

namespace FeedPages{

    /// <summary>
    /// A single instance is created statically and reached through GetConfig, so all pages share
    /// its lists, selection and events.
    /// </summary>
    public class HubConfigMain{

        /// <summary>
        /// Raised with the changed port or the changed pipe, so either argument may be null; both
        /// are null after a full reload or a pipe deletion.
        /// </summary>
        public delegate void UpdateConfigDelegate(PortConfig pc, PipeDrawer pp);
        public delegate void UpdatePortStatus(HubPortReport ps);
        public delegate void UpdatePipeStatus(PipeConfig ps);
        public delegate void UpdatePortHandler(NetServer mp);

        /// <summary>
        /// Rebuilt from scratch by LoadPortConfig; ProcessPort only updates entries already here
        /// and never adds or removes any.
        /// </summary>
        public List<PortConfig>		m_PortList;
        /// <summary>
        /// Rebuilt by LoadRouting, grown by ProcessPipe and shrunk by DeletePipe.
        /// </summary>
        public List<PipeDrawer>		m_PipeList;
        /// <summary>
        /// Both lists stay null until the first matching list message arrives, so readers must
        /// check for null.
        /// </summary>
        public List<string>			m_SerialList;
        public List<string>			m_FileList;

        public HubReport	m_Report;

        /// <summary>
        /// Next free port uid, kept one above the highest uid seen; it is never lowered, even when
        /// the port list is reloaded.
        /// </summary>
        public ushort m_nNewPort;
        /// <summary>
        /// When false, GetNumPorts leaves out ports whose name starts with an underscore.
        /// </summary>
        public bool m_bShowHubPorts;
        /// <summary>
        /// Next free pipe uid, kept the same way as m_nNewPort.
        /// </summary>
        public ushort m_nNewPipe;
        /// <summary>
        /// Highest number parsed from a "_Mon" port name; it is only ever raised.
        /// </summary>
        public ushort m_nViewerCount;

        public const string sc_StreamFormats = "ASCII,ByteStuffed,A5,LsStuffed(4byteCs),LsStuffed2(1ByteCs),NSH";
        public const string sc_PortTypes = "Serial,Server,Client";

        /// <summary>
        /// Set from the CfgFileName attribute of the Hub section, and empty when that attribute is
        /// absent.
        /// </summary>
        public string m_sCfgFile = "";
        protected string m_LogPath = "";
        /// <summary>
        /// Size and period are kept as the raw attribute strings, defaulting to "300" and "10" when
        /// absent.
        /// </summary>
        protected string m_LogSize = "";
        protected string m_LogPeriod = "";

        /// <summary>
        /// Zero means nothing is selected; at most one of port and pipe is non-zero because each
        /// setter clears the other.
        /// </summary>
        private ushort m_SelectedPort;
        private ushort m_SelectedPipe;

        public bool m_bPortConfigChanged;
        public bool m_bPipeConfigChanged;

        public string GetLogPath()
        {
            return m_LogPath;
        }
        public string GetLogPeriod()
        {
            return m_LogPeriod;
        }
        public string GetLogSize()
        {
            return m_LogSize;
        }

        public ushort SelectedPort
        {
            get
            { return m_SelectedPort; }
            set
            {
                // Assigning the current value raises no event.
                if (m_SelectedPort != value)
                {
                    m_SelectedPort = value;
                    // Example: with pipe 5 selected, setting port 2 first resets the pipe to 0,
                    // which raises the pipe event, and then raises the port event. Setting the
                    // port to 0 leaves the pipe alone, so the two setters cannot recurse into each
                    // other.
                    if(m_SelectedPort >0)
                        SelectedPipe = 0;
                    FireSelectedPortChanged();
                }
            }
        }

        /// <summary>
        /// Each event here is private and reached through a Subscribe/Unsubscribe pair; handlers
        /// run synchronously on the thread that raises the event.
        /// </summary>
        private event GenericPage.PropertyChangedHandler m_SelectedPortEvent;

        public void SubscribeToSelectedPortChanged(GenericPage.PropertyChangedHandler ev)
        {
            m_SelectedPortEvent += ev;
        }

        public void UnsubscribeToSelectedPortChanged(GenericPage.PropertyChangedHandler ev)
        {
            m_SelectedPortEvent -= ev;
        }

        private void FireSelectedPortChanged()
        {
            // The null check is needed because invoking an event with no subscribers throws
            // NullReferenceException.
            if (m_SelectedPortEvent != null)
                m_SelectedPortEvent();
        }


        public ushort SelectedPipe
        {
            get
            { return m_SelectedPipe; }
            set
            {
                if (m_SelectedPipe != value)
                {
                    m_SelectedPipe = value;
                    // Mirrors the port setter: selecting a pipe clears the port first, so the port
                    // event fires before the pipe event.
                    if (m_SelectedPipe != 0)
                        SelectedPort = 0;
                    FireSelectedPipeChanged();
                }
            }
        }

        private event GenericPage.PropertyChangedHandler m_SelectedPipeEvent;

        public void SubscribeToSelectedPipeChanged(GenericPage.PropertyChangedHandler ev)
        {
            m_SelectedPipeEvent += ev;
        }

        public void UnsubscribeToSelectedPipeChanged(GenericPage.PropertyChangedHandler ev)
        {
            m_SelectedPipeEvent -= ev;
        }

        private void FireSelectedPipeChanged()
        {
            if (m_SelectedPipeEvent != null)
                m_SelectedPipeEvent();
        }

        private event GenericPage.PropertyChangedHandler m_ApplyPortConfigEvent;

        public void SubscribeToApplyPortConfig(GenericPage.PropertyChangedHandler ev)
        {
            m_ApplyPortConfigEvent += ev;
        }

        public void UnsubscribeToApplyPortConfig(GenericPage.PropertyChangedHandler ev)
        {
            m_ApplyPortConfigEvent -= ev;
        }

        /// <summary>
        /// Public, unlike most raisers, so pages can signal that edited port settings should be
        /// applied; nothing in this class raises it.
        /// </summary>
        public void FireApplyPortConfig()
        {
            if (m_ApplyPortConfigEvent != null)
                m_ApplyPortConfigEvent();
        }

        private event GenericPage.PropertyChangedHandler m_ApplyPipeConfigEvent;

        public void SubscribeToApplyPipeConfig(GenericPage.PropertyChangedHandler ev)
        {
            m_ApplyPipeConfigEvent += ev;
        }

        public void UnsubscribeToApplyPipeConfig(GenericPage.PropertyChangedHandler ev)
        {
            m_ApplyPipeConfigEvent -= ev;
        }

        public void FireApplyPipeConfig()
        {
            if (m_ApplyPipeConfigEvent != null)
                m_ApplyPipeConfigEvent();
        }


        private event UpdatePortStatus	m_UpdatePortStatus;

        public void SubscribePortStatus(UpdatePortStatus ev)
        {
            m_UpdatePortStatus += ev;
        }

        public void UnsubscribePortStatus(UpdatePortStatus ev)
        {
            m_UpdatePortStatus -= ev;
        }



        /// <summary>
        /// Called only from StatUpdated, once per port report.
        /// </summary>
        private void PortStatusUpdated(HubPortReport ps)
        {
            if (m_UpdatePortStatus != null)
                m_UpdatePortStatus(ps);
        }

        private event UpdatePipeStatus	m_UpdatePipeStatus;

        public void SubscribePipeStatus(UpdatePipeStatus ev)
        {
            m_UpdatePipeStatus += ev;
        }

        public void UnsubscribePipeStatus(UpdatePipeStatus ev)
        {
            m_UpdatePipeStatus -= ev;
        }

        private void PipeStatusUpdated(PipeConfig ps)
        {
            if (m_UpdatePipeStatus != null)
                m_UpdatePipeStatus(ps);
        }

        private event UpdateConfigDelegate	m_UpdateConfig;

        public void SubscribeConfigDelegate(UpdateConfigDelegate ev)
        {
            m_UpdateConfig += ev;
        }

        public void UnsubscribeConfigDelegate(UpdateConfigDelegate ev)
        {
            m_UpdateConfig -= ev;
        }

        private void ConfigUpdated(PortConfig pc, PipeDrawer pp)
        {
            if (m_UpdateConfig != null)
                m_UpdateConfig(pc, pp);
        }

        /// <summary>
        /// Created when the type is first used; because the constructor subscribes to HubReport,
        /// creating it also hooks up statistic updates.
        /// </summary>
        private static HubConfigMain s_Singleton = new HubConfigMain();

        private HubConfigMain()
        {
            m_PipeList = new List<PipeDrawer>();
            m_PortList = new List<PortConfig>();
            // StatUpdated is registered here once, for the life of the singleton.
            m_Report = HubReport.GetReport();
            m_Report.SubscribeToStat(StatUpdated);
        }
        public static HubConfigMain GetConfig()
        {
            return s_Singleton;
        }

        /// <summary>
        /// This event and the three below carry the special ports found while loading the port
        /// list: _HubMonitor, _LsCommands, _LsAlarms and any name starting with _Mon.
        /// </summary>
        private event UpdatePortHandler m_UpdateMonitorEvent;

        public void SubscribeToMonitor(UpdatePortHandler ev)
        {
            m_UpdateMonitorEvent += ev;
        }

        public void UnsubscribeToMonitor(UpdatePortHandler ev)
        {
            m_UpdateMonitorEvent -= ev;
        }

        /// <summary>
        /// mp is null when the port with that name was not created as a NetServer, because the
        /// callers use an as-cast.
        /// </summary>
        private void FireNewMonitor(NetServer mp)
        {
            if (m_UpdateMonitorEvent != null)
                m_UpdateMonitorEvent(mp);
        }

        private event UpdatePortHandler m_UpdateLodestarEvent;

        public void SubscribeToLodestar(UpdatePortHandler ev)
        {
            m_UpdateLodestarEvent += ev;
        }

        public void UnsubscribeToLodestar(UpdatePortHandler ev)
        {
            m_UpdateLodestarEvent -= ev;
        }

        private void FireNewLodestar(NetServer mp)
        {
            if (m_UpdateLodestarEvent != null)
                m_UpdateLodestarEvent(mp);
        }

        private event UpdatePortHandler m_UpdateAlarmPortEvent = null;

        public void SubscribeToAlarmPort(UpdatePortHandler ev)
        {
            m_UpdateAlarmPortEvent += ev;
        }

        public void UnsubscribeToAlarmPort(UpdatePortHandler ev)
        {
            m_UpdateAlarmPortEvent -= ev;
        }

        private void FireNewAlarmPort(NetServer mp)
        {
            if (m_UpdateAlarmPortEvent != null)
                m_UpdateAlarmPortEvent(mp);
        }

        private event UpdatePortHandler m_UpdateViewerEvent; 

        public void SubscribeToViewer(UpdatePortHandler ev)
        {
            m_UpdateViewerEvent += ev;
        }

        public void UnsubscribeToViewer(UpdatePortHandler ev)
        {
            m_UpdateViewerEvent -= ev;
        }

        private void FireNewViewer(NetServer mp)
        {
            if (m_UpdateViewerEvent != null)
                m_UpdateViewerEvent(mp);
        }

        private event GenericPage.PropertyChangedHandler m_UpdatePortListEvent;

        public void SubscribeToPortList(GenericPage.PropertyChangedHandler ev)
        {
            m_UpdatePortListEvent += ev;
        }

        public void UnsubscribeToPortList(GenericPage.PropertyChangedHandler ev)
        {
            m_UpdatePortListEvent -= ev;
        }

        private void FirePortList()
        {
            if (m_UpdatePortListEvent != null)
                m_UpdatePortListEvent();
        }

        private event GenericPage.PropertyChangedHandler m_UpdateSerialListEvent;

        public void SubscribeToSerialList(GenericPage.PropertyChangedHandler ev)
        {
            m_UpdateSerialListEvent += ev;
        }

        public void UnsubscribeToSerialList(GenericPage.PropertyChangedHandler ev)
        {
            m_UpdateSerialListEvent -= ev;
        }

        private void FireSerialList()
        {
            if (m_UpdateSerialListEvent != null)
                m_UpdateSerialListEvent();
        }

        private event GenericPage.PropertyChangedHandler m_UpdateFileListEvent;

        public void SubscribeToFileList(GenericPage.PropertyChangedHandler ev)
        {
            m_UpdateFileListEvent += ev;
        }

        public void UnsubscribeToFileList(GenericPage.PropertyChangedHandler ev)
        {
            m_UpdateFileListEvent -= ev;
        }

        private void FireFileList()
        {
            if (m_UpdateFileListEvent != null)
                m_UpdateFileListEvent();
        }


        /// <summary>
        /// Parses the text after the four-character "_Mon" prefix and returns the larger of that
        /// number and m_nViewerCount; for example, "_Mon7" with a count of 3 returns 7. A
        /// non-numeric suffix makes Convert.ToUInt16 throw FormatException.
        /// </summary>
        private ushort UpdateViewerCount(string sMon)
        {
            ushort Count = 1;

            Count = Convert.ToUInt16(sMon.Substring(4));

            if (Count > m_nViewerCount)
                return Count;

            return m_nViewerCount;
        }

 #region Xml Message Receiving 

        /// <summary>
        /// Entry point for hub messages: the bytes are decoded as ASCII and may hold several
        /// top-level elements.
        /// </summary>
        public void XmlMsgHandler(byte[] bData)
        {
            string sData = new ASCIIEncoding().GetString(bData);
            XmlDocument doc = new XmlDocument();
            // Dispatches through the singleton rather than this instance; they are the same
            // object, since the constructor is private.
            HubConfigMain cfg = HubConfigMain.GetConfig();
            try
            {
                // The wrapper gives the fragments the single root element that XML requires, and
                // each child is then dispatched in order. Any exception, including one from
                // malformed XML, is logged and the rest of the message is dropped.
                doc.LoadXml(string.Format("<MsgWrapper>\r\n{0}</MsgWrapper>", sData));
                foreach (XmlElement el in doc.FirstChild.ChildNodes)
                    cfg.ProcessXml(el);
            }
            catch (Exception e)
            {
                GenericPage.s_Report.LogMsg(e.ToString());
            }
        }

        /// <summary>
        /// Replaces the whole port list from the children of a Ports element, announces each
        /// special port as it is added, and raises the port-list event once at the end.
        /// </summary>
        public void LoadPortConfig(XmlElement el)
        {
            m_PortList.Clear();
            XmlElement xm = null ;
            PortConfig nPort = null;

            foreach (var port in el)
            {
                xm = (XmlElement)port;
                nPort = CreatePort(xm);
                m_PortList.Add(nPort);
                if (nPort.Name == "_HubMonitor")
                    FireNewMonitor(nPort as NetServer);
                else if (nPort.Name == "_LsCommands")
                    FireNewLodestar(nPort as NetServer);
                else if (nPort.Name == "_LsAlarms")
                    FireNewAlarmPort(nPort as NetServer);
                else if(nPort.Name.StartsWith("_Mon"))
                {
                    m_nViewerCount = UpdateViewerCount(nPort.Name);
                    FireNewViewer(nPort as NetServer);
                }

                // Example: uids 3, 7 and 5 leave m_nNewPort at 8, unless it was already higher.
                if (m_nNewPort <= nPort.Uid)
                    m_nNewPort = (ushort)(nPort.Uid + 1);
            }
            FirePortList();
        }

        /// <summary>
        /// Maps the element name to a port subclass; any other name gives null.
        /// </summary>
        private PortConfig CreatePort(XmlElement xEl)
        {
            PortConfig port = null;
            switch (xEl.Name)
            {
                case "Serial":
                    port = new SerialPortConfig(xEl);
                    break;
                case "NetServer":
                    port = new NetServer(xEl);
                    break;
                case "NetClient":
                    port = new NetClient(xEl);
                    break;
                default:
                    break;
            }
            return port;
        }
        /// <summary>
        /// Replaces the pipe list from a Routing element without raising any event;
        /// ProcessFullConfig raises ConfigUpdated afterwards.
        /// </summary>
        public void LoadRouting(XmlElement el)
        {
            PipeDrawer nPipe = null;
            m_PipeList.Clear();
            foreach (var pipe in el)
            {
                nPipe = new PipeDrawer((XmlElement)pipe);
                // A pipe's offset is raised once for every earlier pipe with the same m_Id, so
                // pipes that share an m_Id end up with distinct offsets in load order.
                foreach (PipeDrawer Pipe in m_PipeList)
                {
                    if(Pipe.m_Id == nPipe.m_Id)
                        nPipe.m_Offset++;
                }
                if (m_nNewPipe <= nPipe.m_Uid)
                    m_nNewPipe = (ushort)(nPipe.m_Uid + 1);
                m_PipeList.Add(nPipe);
            }

        }

        /// <summary>
        /// The Hub element also carries the log settings, so both are read from it.
        /// </summary>
        protected void SetHubDetails(XmlElement el)
        {
            m_sCfgFile	= Helpers.XMLHelper.LoadAttribute(el, "CfgFileName", "");
            SetLogging(el);
        }

        protected void SetLogging(XmlElement el)
        {
            m_LogPath	= Helpers.XMLHelper.LoadAttribute(el, "BaseLogPath", "");
            m_LogSize	= Helpers.XMLHelper.LoadAttribute(el, "MaxLogSize", "300");
            m_LogPeriod = Helpers.XMLHelper.LoadAttribute(el, "LogPeriod", "10");
        }

        /// <summary>
        /// Counts every port when hub ports are shown, and otherwise only names not starting with
        /// '_'. For example, ports _HubMonitor, Com1 and Net2 count as 3 or as 2.
        /// </summary>
        public ushort GetNumPorts()
        {
            ushort nPorts = 0;
            if (m_bShowHubPorts)
            {
                nPorts = (ushort)m_PortList.Count;
            }
            else if(m_PortList != null)
            {
                foreach (PortConfig pc in m_PortList)
                {
                    if( pc.Name[0] != '_')
                        nPorts++;	
                }
            }
            return nPorts;
        }

        /// <summary>
        /// Routes one top-level message element to its handler; unknown names are only logged.
        /// </summary>
        public void ProcessXml(XmlElement el)
        {
            switch (el.Name)
            {
                case "TeldetraHub":
                    ProcessFullConfig(el);
                    break;
                case "SerialList":
                    ProcessSerialList(el);
                    break;
                case "FileList":
                    ProcessFileList(el);
                    break;
                case "PipeConfiguration":
                    ProcessPipe(el);
                    break;
                case "PortConfiguration":
                    ProcessPort(el);
                    break;
                case "ErrorString":
                    GenericPage.s_Report.LogMsg(Helpers.XMLHelper.LoadAttribute(el, "Error", "Invalid"));
                    break;
                case "LogSettings":
                    SetLogging(el);
                    break;
                case "HubMonitoring":
                    GenericPage.s_Report.LogMsg(string.Format("Monitor Status {0}",Helpers.XMLHelper.LoadAttribute(el, "Status", "")));
                    break;
                case "DeletePipe":
                    DeletePipe(el);
                    break;
                default:
                    GenericPage.s_Report.LogMsg(string.Format("Received Name {0} ", el.Name));
                    break;
            }
        }

        /// <summary>
        /// Handler registered with HubReport in the constructor; it forwards each port report to
        /// the status subscribers.
        /// </summary>
        private void StatUpdated()
        {
            foreach (var Ps in m_Report.m_lsPorts)
            {
                PortStatusUpdated(Ps);
            }
        }


        /// <summary>
        /// The Com attribute is one comma-separated string. An absent attribute gives a list with
        /// one empty entry, because splitting an empty string yields one element.
        /// </summary>
        private void ProcessSerialList(XmlElement xEl)
        {
            string[] Coms = Helpers.XMLHelper.LoadAttribute(xEl, "Com", "").Split(',');

            if (m_SerialList == null)
                m_SerialList = new List<string>(Coms.Length);
            else
                m_SerialList.Clear();

            m_SerialList.AddRange(Coms);
            FireSerialList();
        }

        /// <summary>
        /// Same handling as the serial list, using the Names attribute.
        /// </summary>
        private void ProcessFileList(XmlElement xEl)
        {
            string[] names = Helpers.XMLHelper.LoadAttribute(xEl, "Names", "").Split(',');

            if (m_FileList == null)
                m_FileList = new List<string>(names.Length);
            else
                m_FileList.Clear();

            m_FileList.AddRange(names);
            FireFileList();
        }

        /// <summary>
        /// Updates existing ports only: a child whose uid matches no loaded port, or whose element
        /// name CreatePort does not know, is ignored. Subscribers hear only about ports whose
        /// UpdateDetails reports a change.
        /// </summary>
        private void ProcessPort(XmlElement xEl)
        {
            PortConfig pc, pNew;
            foreach (XmlElement el in (XmlNodeList)xEl.ChildNodes)
            {
                pNew = CreatePort(el);
                if(pNew != null )
                {
                    pc = FindPortFromId(pNew.Uid);
                    if (pc != null)
                    {
                        if (pc.UpdateDetails(pNew))
                            ConfigUpdated(pc, null);
                    }
                }
            }
        }

        /// <summary>
        /// Each child either updates the pipe with the same uid or is appended as a new pipe.
        /// </summary>
        private void ProcessPipe(XmlElement xEl)
        {
            XmlNodeList list = xEl.ChildNodes;

            PipeDrawer pp = null, newPipe = null;

            foreach (var el in list)
            {
                newPipe = new PipeDrawer((XmlElement)el);
                pp = FindPipeFromId(newPipe.m_Uid);
                bool bUpdated = false;
                if (pp != null)
                {
                    // Only these five properties are copied; the stored pipe keeps its own ids and
                    // offset.
                    pp.Name = newPipe.Name;
                    pp.InPort = newPipe.InPort;
                    pp.OutPort = newPipe.OutPort;
                    pp.bEnabled = newPipe.bEnabled;
                    pp.Filter = newPipe.Filter;
                    // bRedraw on the stored pipe decides whether it is redrawn and announced; when
                    // it is, the stored object is passed on instead of the parsed copy.
                    bUpdated = pp.bRedraw;
					if (bUpdated) 
					{
						pp.Redraw();
						newPipe = pp;
					}
                }
                else
                {
                    // New pipes are always announced.
                    m_PipeList.Add(newPipe);
                    bUpdated = true;
                }
                if (bUpdated) 
				{
					// m_PipeList already holds newPipe at this point, so the pipe itself is
					// skipped. An existing pipe keeps the offset it already has.
					foreach(var pd in m_PipeList)
					{
						if(pp == null && pd != newPipe && pd.m_Id == newPipe.m_Id)
						{
							newPipe.m_Offset++;
						}
					}
					ConfigUpdated(null, newPipe);
				}
                // Status subscribers hear about every child, even unchanged ones; for an existing
                // pipe that needs no redraw they receive the parsed copy, not the stored pipe.
                PipeStatusUpdated(newPipe);
            }
        }

        /// <summary>
        /// Removes the pipe whose uid is in the UID attribute, read with a default of 0, and
        /// announces the removal with ConfigUpdated(null, null); an unknown uid is ignored without
        /// notice.
        /// </summary>
        private void DeletePipe(XmlElement xEl)
        {
            PipeDrawer pp = null;
            ushort Uid;
            Uid = (ushort)Helpers.XMLHelper.LoadAttribute(xEl, "UID", 0);

            pp = FindPipeFromId(Uid);
            if (pp != null)
            {
                m_PipeList.Remove(pp);
                ConfigUpdated(null, null);
            }
        }

        /// <summary>
        /// Loads the Hub, Routing and Ports sections in document order, skipping other children and
        /// non-element nodes. It then raises a single ConfigUpdated(null, null) so pages rebuild
        /// from the new lists.
        /// </summary>
        private void ProcessFullConfig(XmlNode Root)
        {
            XmlElement xEl;
            foreach (XmlNode node  in  Root.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    xEl = (XmlElement)node;
                    switch (xEl.Name)
                    {
                        case "Hub":
                            SetHubDetails(xEl);
                            break;
                        case "Routing":
                            LoadRouting(xEl);
                            break;
                        case "Ports":
                            LoadPortConfig(xEl);
                            break;
                    }
                }
            }
            ConfigUpdated(null, null);
        }

        /// <summary>
        /// Linear search that returns the first port with the uid, or null; the other three finders
        /// work the same way over uid or name.
        /// </summary>
        public PortConfig FindPortFromId(ushort id)
        {
            PortConfig pRet = null;

            foreach (PortConfig p in m_PortList)
            {
                if (p.Uid == id)
                {
                    pRet = p;
                    break;
                }
            }

            return pRet;
        }

        public PipeDrawer FindPipeFromId(ushort id)
        {
            PipeDrawer pRet = null;

            foreach (PipeDrawer p in m_PipeList)
            {
                if (p.m_Uid == id)
                {
                    pRet = p;
                    break;
                }
            }

            return pRet;
        }

        public PortConfig FindPortFromName(string sName)
        {
            PortConfig pRet = null;

            foreach (PortConfig p in m_PortList)
            {
                if (p.Name == sName)
                {
                    pRet = p;
                    break;
                }
            }

            return pRet;
        }

        public PipeDrawer FindPipeFromName(string sName)
        {
            PipeDrawer pRet = null;

            foreach (PipeDrawer p in m_PipeList)
            {
                if (p.Name == sName)
                {
                    pRet = p;
                    break;
                }
            }

            return pRet;
        }

        /// <summary>
        /// Returns the position of Baud among the baud rates for the given version, compared as
        /// strings; no match also returns 0, the same as a match on the first entry.
        /// </summary>
        public static int FindIndexOfBaudRate(string Baud, int lodestarVersion)
        {
            int i = 0;
            int x = 0;

            foreach (var item in HubHelper.PortSettings.Baudrates(lodestarVersion))
            {
                if (item.ToString() == Baud)
                {
                    i = x;
                    break;
                }
                x++;
            }
            return i;
        }

        /// <summary>
        /// Matches on the first character only, so "Even" and "E" both find the first parity entry
        /// whose text starts with 'E'.
        /// </summary>
        public static int FindIndexOfParity(string Parity)
        {
            int i = 0, x = 0;

            foreach (var item in HubHelper.PortSettings.Paritybits)
            {
                if (item.ToString()[0] == Parity[0])
                {
                    i = x;
                    break;
                }
                x++;
            }
            return i;
        }

        /// <summary>
        /// Accepts either numeric or named forms and maps them to 0 through 3; anything else gives
        /// 0, the same as "None".
        /// </summary>
        public static int FindIndexOfStopBits(string StopBits)
        {
            int i = 0;

            switch (StopBits)
            {
                case "None":
                case "0": i = 0;
                    break;
                case "One":
                case "1": i = 1;
                    break;
                case "1.5":
                case "OnePointFive": i = 2;
                    break;
                case "2":
                case "Two": i = 3;
                    break;
            }
            return i;
        }

        /// <summary>
        /// Same search as FindIndexOfBaudRate, over the data-bit list.
        /// </summary>
        public static int FindIndexOfDataBits(string DataBits)
        {
            int i = 0;
            int x = 0;

            foreach (var item in HubHelper.PortSettings.Databits)
            {
                if (item.ToString() == DataBits)
                {
                    i = x;
                    break;
                }
                x++;
            }
            return i;
        }
        #endregion
    }
}
