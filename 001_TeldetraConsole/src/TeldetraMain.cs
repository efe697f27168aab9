/*
 * Runs the main operator window of a hub console. The constructor opens four hub links
 * (management, monitor, Lodestar, alarms) and ticks each one's menu item as its connection state
 * changes. When the management link drops, it asks the operator for a new hub address. A shared
 * HubConfigMain object holds the hub's ports and pipes and which one is selected. Its events
 * rebuild the tree or swap the lower-left panel, and tree clicks write the selection back to it.
 * Menu commands send requests through the management port, and log text from anywhere in the
 * program reaches the debug log file and the status bar through IErrorReport.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Text;
using HubComms;
using Ixmebex.Communication;
using Ixmebex.HubHelper;
using ZalviZo;

using pg = System.Globalization.CultureInfo;
using System.Drawing;
using System.Runtime.InteropServices;

namespace TeldetraConsole
{
    public partial class TeldetraMain : Form, IErrorReport
    {
        /// <summary>
        /// Console settings, including the addresses of the four links. They are saved to XML on
        /// save, on exit and on every close attempt.
        /// </summary>
        public Settings m_Settings;

        /// <summary>
        /// The four links whose states feed the ticks on the Advanced &gt; Connections menu items;
        /// PortConnection reads all four on every event.
        /// </summary>
        private FeedPages.MonitorPort m_Monitor;
        private FeedPages.ManagementPort m_Manager;
        private FeedPages.LodestarPort m_LsPort;
        private FeedPages.AlarmPort m_AlPort;
        /// <summary>
        /// True while code, not the operator, changes the tree selection, so tvMain_AfterSelect
        /// ignores those changes and does not write them back into the config.
        /// </summary>
        private bool m_bUpdatingDisplay = false;

        /// <summary>
        /// One open ViewForm per server port name; ViewChanged reuses an entry and ViewClosed
        /// removes it.
        /// </summary>
        private List<ViewForm> m_vfList = new List<ViewForm>();
        /// <summary>
        /// Guards the hub-address prompt. While true, a management link that is down raises no new
        /// dialog, either because one is already open or because the operator caused the change.
        /// </summary>
        private bool m_bAskingForHub = false;

        private const int c_nFeedBase = 128;
        private const int c_nCommBase = 256;

        /// <summary>
        /// Debug log file with suffix "UI"; it receives every message passed to IErrorReport.Report
        /// and IErrorReport.LogMsg.
        /// </summary>
        private FileWriter m_Logger = new FileWriter();

        /// <summary>
        /// The form is registered as the error sink before anything else, so messages raised while
        /// settings load or links start already reach m_Logger. The links are built from
        /// m_Settings, so settings must load first. PortConnection is subscribed last, after the
        /// menu items it ticks exist.
        /// </summary>
        public TeldetraMain()
        {
            m_Logger.FileType = EFileType.Debug;    // Debug Logfile
            m_Logger.Logging = true;
            m_Logger.Suffix = "UI";
            PageInterfaces.GenericPage.s_Report = this;
            FileWriter.s_ErrorLogging = this;

            m_Settings = Settings.GetSettings();
            InitializeComponent();

            m_vfList = new List<ViewForm>();
            m_Manager = new FeedPages.ManagementPort(m_Settings.m_ManagementPort);
            m_Manager.SetPort();
            m_Monitor = new FeedPages.MonitorPort(m_Settings.m_MonitorPort, true);
            m_Monitor.SetPort();
            // The Lodestar link comes from GetPort() rather than being built from settings like
            // the other three.
            m_LsPort = FeedPages.LodestarPort.GetPort();
            m_AlPort = new FeedPages.AlarmPort(m_Settings.m_AlPort);
            m_AlPort.SetPort();

            m_Manager.SubscribeToConnection(PortConnection);
            m_Monitor.SubscribeToConnection(PortConnection);
            m_LsPort.SubscribeToConnection(PortConnection);
            m_AlPort.SubscribeToConnection(PortConnection);
            FormClosing += new FormClosingEventHandler(TeldetraMain_FormClosing);
        }

        /// <summary>
        /// Any status other than Disconnected or ConnectFailed counts as up, so a link still in
        /// Connecting shows as ticked.
        /// </summary>
        private bool ConnectState(ConnectionStatus conn)
        {
            bool state;
            switch (conn)
            {
                case ConnectionStatus.Disconnected:
                case ConnectionStatus.ConnectFailed:
                    state = false;
                    break;
                default:
                    state = true;
                    break;
            }
            return state;
        }

        /// <summary>
        /// Whichever link raised the event, all four ticks are refreshed from each link's current
        /// status, and the conn argument is used only to re-enter on the UI thread. Invoke blocks
        /// the raising thread until the menus are updated.
        /// </summary>
        private void PortConnection(ConnectionStatus conn)
        {
            if (InvokeRequired)
            {
                // Execute Via WindowProc call
                Invoke(new ConnectionStatusEvent(PortConnection), new object[] { conn });
            }
            else
            {
                managementToolStripMenuItem.Checked = ConnectState(m_Manager.GetStatus());
                monitorToolStripMenuItem.Checked = ConnectState(m_Monitor.GetStatus());
                lodestarToolStripMenuItem.Checked = ConnectState(m_LsPort.GetStatus());
                alarmsToolStripMenuItem.Checked = ConnectState(m_AlPort.GetStatus());

                // Only the management link leads to the hub-address prompt; the other links only
                // lose their tick.
                if (!managementToolStripMenuItem.Checked)
                {
                    CheckPortConnection();
                }
            }
        }

        /// <summary>
        /// The dialog is modal, and the flag stays set through it and the reconnect, so status
        /// events arriving meanwhile do not stack a second prompt. Cancel leaves the settings and
        /// the link as they were. On OK, the address text must parse as an IPAddress.
        /// </summary>
        private void CheckPortConnection()
        {
            if (!m_bAskingForHub)
            {
                m_bAskingForHub = true;
                fmHubConnect fmNew = new fmHubConnect();
                fmNew.ShowReason();
                fmNew.m_nSocket = m_Settings.m_ManagementPort.GetSocketId();
                fmNew.m_sIpAddress = m_Settings.m_ManagementPort.GetIpAddress().ToString();
                if (fmNew.ShowDialog() == DialogResult.OK)
                {
                    m_Settings.m_ManagementPort.SetIpAddress(System.Net.IPAddress.Parse(fmNew.m_sIpAddress));
                    m_Settings.m_ManagementPort.SetSocketId(fmNew.m_nSocket);
                    m_Manager.NewConfig(m_Settings.m_ManagementPort);
                    m_Manager.Connect();
                }
                m_bAskingForHub = false;
            }
        }

        /// <summary>
        /// Settings are saved on every close attempt. When the user closes the window it is only
        /// hidden and the close is cancelled, so the form and its links stay alive. Any other close
        /// reason lets it close, and TeldetraMain_FormClosed then drops the subscriptions.
        /// </summary>
        void TeldetraMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_Settings.SaveXml(null);

            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// Tree level decides the meaning of a node's Tag. The root (level 0) shows the feed
        /// monitor, level 1 holds a port Uid and level 2 a pipe Uid. The root's string tag is
        /// therefore never converted. The Uid is written into the shared config, whose selection
        /// events are subscribed to FeedChanged in TeldetraMain_Load.
        /// </summary>
        private void tvMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!m_bUpdatingDisplay)
            {
                FeedPages.HubConfigMain config = FeedPages.HubConfigMain.GetConfig();

                switch (e.Node.Level)
                {
                    case 0:
                        ShowFeedMonitor();
                        break;
                    case 1:
                        config.SelectedPort = Convert.ToUInt16(e.Node.Tag);
                        break;
                    case 2:
                        config.SelectedPipe = Convert.ToUInt16(e.Node.Tag);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the monitor alone in the lower-left panel and hides both config panels, undoing
        /// whichever one FeedChanged showed.
        /// </summary>
        private void ShowFeedMonitor()
        {
            splitContainer2.Panel2Collapsed = false;
            ucFeedMonitor1.Visible = true;
            ucFeedConfig1.Visible = false;
            ucPipeConfig1.Visible = false;
            ucFeedMonitor1.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Asks the hub for its configuration, serial list and file list. If no management port
        /// exists yet, the click does nothing.
        /// </summary>
        private void RefreshMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // Update the configuration
            FeedPages.ManagementPort port = FeedPages.ManagementPort.GetPort();
            if (port != null)
            {
                port.GetConfig(null);
                port.GetSerialList(null);
                port.GetFileList(null);
            }
        }

        /// <summary>
        /// Once removed, a later ViewChanged for the same server opens a fresh ViewForm instead of
        /// finding the closed one.
        /// </summary>
        private void ViewClosed(ViewForm vf)
        {
            m_vfList.Remove(vf);
        }

        /// <summary>
        /// Raw bytes go straight to the log file without reaching the status bar.
        /// </summary>
        void IErrorReport.Report(byte[] bMsg)
        {
            m_Logger.Write(bMsg);
        }

        void IErrorReport.LogMsg(string sMsg)
        {
            // The message is not yet logged, so bHandled is false.
            LogMsg(sMsg, false);
        }

        /// <summary>
        /// Alarm telegrams are passed on to AlarmHandler. The text decoded from the packet is not
        /// used.
        /// </summary>
        void IErrorReport.SendAlarm(Telegram tg)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();

            string sMsg = encoding.GetString(tg.Packet);
            AlarmPage.AlarmHandler.SendAlarm(tg);
        }
        delegate void LogDelegate(string sMsg, bool bHandled);
        /// <summary>
        /// The file write happens once, on the calling thread, before any marshalling. The
        /// re-posted call carries bHandled = true, so the UI-thread pass only updates the status
        /// bar. BeginInvoke does not wait, so a background caller never blocks on the UI.
        /// ASCIIEncoding writes each non-ASCII character as '?'.
        /// </summary>
        private void LogMsg(string sMsg, bool bHandled)
        {
            if (!bHandled)
            {
                ASCIIEncoding encoding = new ASCIIEncoding();
                byte[] sLog = encoding.GetBytes(sMsg);
                m_Logger.Write(sLog);
            }
            // Write to the form
            if (InvokeRequired)
            {
                object[] param = { sMsg, true };
                this.BeginInvoke(new LogDelegate(LogMsg), param);
                return;
            }

            // A failure while setting the status text is swallowed, so logging never throws back
            // into the caller.
            try
            {
                tssStatusText.Text = sMsg;
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Sends the hub its exit command, which is different from closing this window. With no
        /// management port it does nothing.
        /// </summary>
        private void stopHubToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // Send Exit Command to the hub
            FeedPages.ManagementPort port = FeedPages.ManagementPort.GetPort();
            if (port != null)
            {
                port.Exit();
            }
        }

        private void TeldetraMain_Load(object sender, EventArgs e)
        {
            // Skipped in the designer, where there is no hub config or links to subscribe to.
            if (!this.DesignMode)
            {
                PopulateNodes();
                // ucWrapper1 fills the right-hand panel.
                ucWrapper1.Visible = true;
                ucWrapper1.Dock = DockStyle.Fill;
                FeedPages.HubConfigMain config = FeedPages.HubConfigMain.GetConfig();
                config.SubscribeToSelectedPortChanged(FeedChanged);
                config.SubscribeToSelectedPipeChanged(FeedChanged);
                // PortChanged rebuilds the tree when the whole configuration changes. ViewChanged
                // opens graph windows.
                config.SubscribeConfigDelegate(PortChanged);
                config.SubscribeToViewer(ViewChanged);
                // The management link can be up before PortConnection was subscribed in the
                // constructor: the ticks then start from the links' state. A link still down is
                // left to its own event and prompt.
                if (m_Manager.GetStatus() == ConnectionStatus.Connected)
                {
                    PortConnection(ConnectionStatus.Connected);
                }
            }
        }

        private void PopulateNodes()
        {
            // The root node comes from the designer and stays; only its children are replaced.
            // Clearing them lets the tree select another node itself, which is no choice of the
            // operator's: the selection is kept and its node selected again below.
            m_bUpdatingDisplay = true;
            tvMain.Nodes[0].Nodes.Clear();
            TreeNode node;
            String sName;

            FeedPages.HubConfigMain config = FeedPages.HubConfigMain.GetConfig();

            // First add the page ports/pipes
            foreach (HubConfig.PortConfig port in config.m_PortList)
            {
                sName = port.GetName();
                if (sName[0] != '_')
                {
                    node = new TreeNode(sName);
                    node.Name = sName;
                    node.Tag = port.Uid;
                    tvMain.Nodes[0].Nodes.Add(node);
                    if (port.Uid == config.SelectedPort)
                    {
                        tvMain.SelectedNode = node;
                    }
                }
            }
            // Ports are added first because each pipe hangs under the port node whose Uid equals
            // the pipe's OutPort. For example, a pipe with OutPort 3 goes under the port node
            // tagged 3. A pipe whose out port has no node, such as a hidden '_' port, is left out.
            foreach (HubConfig.PipeConfig pipe in config.m_PipeList)
            {
                sName = pipe.ToString();
                if (sName[0] != '_')
                {
                    node = new TreeNode(sName);
                    node.Name = sName;
                    node.Tag = pipe.m_Uid;
                    foreach (TreeNode railnode in tvMain.Nodes[0].Nodes)
                    {
                        if (Convert.ToUInt16(railnode.Tag) == pipe.OutPort)
                        {
                            railnode.Nodes.Add(node);
                            if (pipe.m_Uid == config.SelectedPipe)
                            {
                                tvMain.SelectedNode = node;
                            }
                            break;
                        }
                    }
                }
            }
            m_bUpdatingDisplay = false;
        }

        /// <summary>
        /// Invoke runs this again on the UI thread and waits. Any exception from that call is
        /// swallowed here.
        /// </summary>
        private void ViewChanged(HubConfig.NetServer PortConfig)
        {
            // Activate new form in parent thread
            if (InvokeRequired)
            {
                try
                {
                    // Execute Via WindowProc call
                    Invoke(new FeedPages.HubConfigMain.UpdatePortHandler(ViewChanged), new object[] { PortConfig });
                }
                catch (Exception ex)
                {

                }
            }
            else
            {
                ViewForm vf = null;
                // Windows match by server port name, so a second event for the same server opens
                // no new window and leaves the existing one as it is.
                foreach (ViewForm vfi in m_vfList)
                {
                    if (vfi.m_ServerPort == PortConfig.Name)
                    {
                        vf = vfi;
                        break;
                    }
                }

                if (vf == null)
                {
                    // The new window is modeless and tells this form when it closes, so m_vfList
                    // only holds open windows.
                    vf = new ViewForm(PortConfig);
                    vf.SubscribeToViewClosed(new ViewForm.UpdateViewClosedHandler(ViewClosed));
                    m_vfList.Add(vf);
                    vf.Show();
                }
            }
        }

        /// <summary>
        /// Runs when the selected port or pipe changes. It swaps the lower-left panel to pipe
        /// config if a pipe is selected, otherwise to port config, then moves the tree selection to
        /// match. The flag keeps those selection moves from feeding back through
        /// tvMain_AfterSelect.
        /// </summary>
        private void FeedChanged()
        {
            m_bUpdatingDisplay = true;
            splitContainer2.Panel2Collapsed = false;
            ucFeedMonitor1.Visible = false;

            System.Drawing.Size size;
            FeedPages.HubConfigMain config = FeedPages.HubConfigMain.GetConfig();
            if (config.SelectedPipe > 0)
            {
                ucPipeConfig1.Visible = true;
                ucFeedConfig1.Visible = false;
                ucPipeConfig1.Dock = DockStyle.Fill;
                size = ucPipeConfig1.PreferredSize;
                HubConfig.PipeConfig pipe = config.FindPipeFromId(config.SelectedPipe);
                if (pipe != null)
                {
                    ushort inPort = pipe.InPort;
                }
            }
            else
            {
                ucFeedConfig1.Visible = true;
                ucPipeConfig1.Visible = false;
                ucFeedConfig1.Dock = DockStyle.Fill;
                size = ucFeedConfig1.PreferredSize;
                ushort inPort = config.SelectedPort;
            }
            // The chosen panel gets exactly its preferred height at the bottom, and Panel2 is
            // fixed so resizing the window changes only the tree's height. For example, a
            // container 489 high and a preferred height of 246 put the splitter at 243.
            splitContainer2.Panel2MinSize = size.Height;
            splitContainer2.SplitterDistance = splitContainer2.Height - size.Height;
            splitContainer2.FixedPanel = FixedPanel.Panel2;

            // With nothing selected, the config panel set above is replaced by the monitor and the
            // root node is selected.
            if (config.SelectedPipe == 0 && config.SelectedPort == 0)
            {
                tvMain.SelectedNode = tvMain.Nodes[0];
                ShowFeedMonitor();
            }
            else
            {
                // Port nodes are found by the pipe's OutPort, the same key PopulateNodes used to
                // place pipes. An unknown pipe gives 0, which matches no node.
                ushort inport = 0;
                if (config.SelectedPipe > 0)
                {
                    inport = config.FindPipeFromId(config.SelectedPipe)?.OutPort ?? 0;
                }
                else
                {
                    inport = config.SelectedPort;
                }
                TreeNode selNode = null;
                foreach (TreeNode railNode in tvMain.Nodes[0].Nodes)
                {
                    if (inport == Convert.ToUInt16(railNode.Tag))
                    {
                        selNode = railNode;
                        break;
                    }
                }
                // When a port is selected, its node is selected even if none was found. Otherwise
                // the search goes down to the matching pipe node under it.
                if (config.SelectedPort > 0)
                {
                    tvMain.SelectedNode = selNode;
                }
                else if (selNode != null)
                {
                    foreach (TreeNode pipenode in selNode.Nodes)
                    {
                        if (config.SelectedPipe == Convert.ToUInt16(pipenode.Tag))
                        {
                            tvMain.SelectedNode = pipenode;
                            break;
                        }
                    }
                }
            }
            m_bUpdatingDisplay = false;
        }

        /// <summary>
        /// Rebuilds the tree from the current config.
        /// </summary>
        void ConfigChanged()
        {
            PopulateNodes();
        }

        /// <summary>
        /// Only a call with both arguments null, which stands for the whole configuration, rebuilds
        /// the tree. Calls about a single port or pipe are ignored here.
        /// </summary>
        private void PortChanged(HubConfig.PortConfig pc, FeedPages.PipeDrawer pp)
        {
            if ((pc == null) && (pp == null))
            {
                // Repopulate the nodes
                if (InvokeRequired)
                {
                    // Invoke waits for the rebuild on the UI thread. Any exception from it is
                    // swallowed.
                    try
                    {
                        // Execute Via WindowProc call
                        Invoke(new PageInterfaces.GenericPage.PropertyChangedHandler(ConfigChanged));
                    }
                    catch (Exception ex)
                    {

                    }
                }
                else
                {
                    ConfigChanged();
                }
            }
        }

        /// <summary>
        /// Only the fields the operator changed are put into the request; the rest keep
        /// LogCfgParams' defaults. The path is sent wrapped in double quotes, so Hub Logs goes out
        /// as "Hub Logs". The request is sent on OK even when nothing changed.
        /// </summary>
        private void loggingToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            fmConfigLogging fmConfig = new fmConfigLogging();
            FeedPages.HubConfigMain config = FeedPages.HubConfigMain.GetConfig();
            fmConfig.m_sLogPath = config.GetLogPath();
            fmConfig.m_sLogSize = config.GetLogSize();
            fmConfig.m_sPeriod = config.GetLogPeriod();
            if (fmConfig.ShowDialog() == DialogResult.OK)
            {
                LogCfgParams param = new LogCfgParams();
                if (fmConfig.m_sLogPath != config.GetLogPath())
                {
                    param.sLogPath = String.Format("\"{0}\"", fmConfig.m_sLogPath);
                }
                if (fmConfig.m_sLogSize != config.GetLogSize())
                {
                    param.sLogSize = fmConfig.m_sLogSize;
                }
                if (fmConfig.m_sPeriod != config.GetLogPeriod())
                {
                    param.sLogPeriod = fmConfig.m_sPeriod;
                }
                FeedPages.ManagementPort.GetPort().SendLogging(param, null);
            }
        }

        /// <summary>
        /// The dialog opens with the current address and socket. On OK, the old link is dropped
        /// before the new settings are applied, then the link reconnects and asks the hub for its
        /// configuration. Cancel leaves everything unchanged.
        /// </summary>
        private void hubConnectionToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            fmHubConnect hubCon = new fmHubConnect();
            hubCon.m_sIpAddress = m_Settings.m_ManagementPort.GetIpAddress().ToString();
            hubCon.m_nSocket = m_Settings.m_ManagementPort.GetSocketId();
            if (hubCon.ShowDialog() == DialogResult.OK)
            {
                // The operator's own reconnect is no lost link: no prompt while it runs.
                m_bAskingForHub = true;
                m_Manager.Disconnect();
                m_Settings.m_ManagementPort.SetIpAddress(System.Net.IPAddress.Parse(hubCon.m_sIpAddress));
                m_Settings.m_ManagementPort.SetSocketId(hubCon.m_nSocket);
                m_Manager.NewConfig(m_Settings.m_ManagementPort);
                m_Manager.Connect();
                m_Manager.GetConfig(null);
                m_bAskingForHub = false;
            }
        }

        /// <summary>
        /// Shows the splash screen as a modal About box.
        /// </summary>
        private void aboutToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            SplashScreenForm Screen = new SplashScreenForm();
            Screen.ShowDialog();
        }

        /// <summary>
        /// Asks the hub to flush its logs.
        /// </summary>
        private void flushLogsToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            m_Manager.FlushLogs();
        }

        /// <summary>
        /// Saves the console's own settings locally, then asks the hub to save its configuration.
        /// </summary>
        private void saveToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            m_Settings.SaveXml(null);
            FeedPages.ManagementPort.GetPort().SaveConfig();
        }

        /// <summary>
        /// The dialog lists the hub's config files if the file list has arrived, with the current
        /// file preselected by name without extension. On OK, the hub is asked to load the chosen
        /// name.
        /// </summary>
        private void loadToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            FeedPages.fmLoadCfg LoadCfg = new FeedPages.fmLoadCfg();
            FeedPages.HubConfigMain Comfig = FeedPages.HubConfigMain.GetConfig();
            if (Comfig.m_FileList != null)
            {
                LoadCfg.saFiles = Comfig.m_FileList.ToArray();
            }
            LoadCfg.selectedFile = Path.GetFileNameWithoutExtension(Comfig.m_sCfgFile);
            if (LoadCfg.ShowDialog() == DialogResult.OK)
            {
                FeedPages.ManagementPort.GetPort().LoadConfig(LoadCfg.selectedFile);
            }
        }

        /// <summary>
        /// Saves settings and disposes the app bar stored in Tag, if Tag holds one. This handler
        /// does not itself close the form.
        /// </summary>
        private void exitToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            m_Settings.SaveXml(null);
            if (Tag != null)
            {
                TeldetraAppBar appBar = Tag as TeldetraAppBar;
                if (appBar != null)
                {
                    appBar.Dispose();
                }
            }
        }

        /// <summary>
        /// Works like Load, but on OK the hub saves its current configuration under the chosen
        /// name.
        /// </summary>
        private void configurationAsToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            FeedPages.fmSaveCfgAs SaveCfgAs = new FeedPages.fmSaveCfgAs();
            FeedPages.HubConfigMain Comfig = FeedPages.HubConfigMain.GetConfig();
            if (Comfig.m_FileList != null)
            {
                SaveCfgAs.saFiles = Comfig.m_FileList.ToArray();
            }
            SaveCfgAs.selectedFile = Path.GetFileNameWithoutExtension(Comfig.m_sCfgFile);
            if (SaveCfgAs.ShowDialog() == DialogResult.OK)
            {
                FeedPages.ManagementPort.GetPort().SaveConfigAs(SaveCfgAs.selectedFile);
            };
        }

        /// <summary>
        /// Asks the hub for a new server port to back a graph window. The name is "_Mon" plus the
        /// viewer count plus one in two digits, so a count of 4 gives "_Mon05". The leading '_'
        /// keeps it out of the tree.
        /// </summary>
        private void addGraphToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            FeedPages.HubConfigMain Config = FeedPages.HubConfigMain.GetConfig();
            NewPortCmdParams PortParams = new NewPortCmdParams();
            PortParams.m_sName = String.Format("_Mon{0:D2}", Config.m_nViewerCount + 1);
            PortParams.m_sFormat = "A5";
            PortParams.m_sType = "Server";
            FeedPages.ManagementPort.GetPort().NewPort(PortParams, null);
        }

        /// <summary>
        /// Sends the parameters the dialog collected. Nothing happens on Cancel.
        /// </summary>
        private void addPortToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            FeedPages.NewPortDlg NewPort = new FeedPages.NewPortDlg();
            if (NewPort.ShowDialog() == DialogResult.OK)
            {
                FeedPages.ManagementPort.GetPort().NewPort(NewPort.m_Params, null);
            }
        }

        /// <summary>
        /// Acts on the port selected in the config. If no port matches, nothing is asked or sent.
        /// Deletion needs OK in the confirmation box.
        /// </summary>
        private void removePortToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            FeedPages.HubConfigMain Config = FeedPages.HubConfigMain.GetConfig();
            HubConfig.PortConfig Feed = Config.FindPortFromId(Config.SelectedPort);
            if (Feed != null)
            {
                if (MessageBox.Show(String.Format("Are you sure you wish to Delete {0} Port?", Feed.Name), "Delete Port", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    FeedPages.ManagementPort.GetPort().DeletePort(Config.SelectedPort, null);
                }
            }
        }

        /// <summary>
        /// After the new pipe is sent, the config is requested again so the tree can show it.
        /// </summary>
        private void addPipeToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            FeedPages.NewPipeDlg NewPipe = new FeedPages.NewPipeDlg();
            if (NewPipe.ShowDialog() == DialogResult.OK)
            {
                FeedPages.ManagementPort pManager = FeedPages.ManagementPort.GetPort();
                pManager.NewPipe(NewPipe.m_Params, null);
                pManager.GetConfig(null);
            }
        }

        /// <summary>
        /// Acts on the selected pipe after confirmation, then requests the config again. If the
        /// selected pipe isn't found, nothing is sent.
        /// </summary>
        private void removePipeToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            FeedPages.HubConfigMain Config = FeedPages.HubConfigMain.GetConfig();
            HubConfig.PipeConfig Feed = Config.FindPipeFromId(Config.SelectedPipe);
            if (Feed != null)
            {
                if (MessageBox.Show(String.Format("Are you sure you wish to Delete {0} Pipe?", Feed.Name), "Delete Pipe", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    FeedPages.ManagementPort pManager = FeedPages.ManagementPort.GetPort();
                    pManager.DeletePipe(Config.SelectedPipe, null);
                    pManager.GetConfig(null);
                }
            }
        }

        private void managementToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            FeedPages.ManagementPort port = FeedPages.ManagementPort.GetPort();
            // The operator's own toggle is no lost link: no prompt while it runs.
            m_bAskingForHub = true;
            PortStateToggle(port);
            m_bAskingForHub = false;
        }

        /// <summary>
        /// A link that is Connected or still Connecting is dropped. Any other status, including
        /// ConnectFailed, starts a new connect. A null port does nothing.
        /// </summary>
        private void PortStateToggle(FeedPages.CommandQueue pPort)
        {
            // Must get a port
            if (pPort != null)
            {

                ConnectionStatus state = pPort.GetStatus();
                if (state == ConnectionStatus.Connected || state == ConnectionStatus.Connecting)
                {
                    pPort.Disconnect();
                }
                else
                {
                    pPort.Connect();
                }
            }
        }

        /// <summary>
        /// Stops the links from calling PortConnection on a form that has closed.
        /// </summary>
        private void TeldetraMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_Manager.UnsubscribeToConnection(PortConnection);
            m_Monitor.UnsubscribeToConnection(PortConnection);
            m_LsPort.UnsubscribeToConnection(PortConnection);
            m_AlPort.UnsubscribeToConnection(PortConnection);
        }

        /// <summary>
        /// Toggles the monitor link the same way PortStateToggle does. No m_bAskingForHub guard is
        /// needed, because only the management link raises the prompt.
        /// </summary>
        private void monitorToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            if (m_Monitor != null)
            {

                ConnectionStatus state = m_Monitor.GetStatus();
                if (state == ConnectionStatus.Connected || state == ConnectionStatus.Connecting)
                {
                    m_Monitor.Disconnect();
                }
                else
                {
                    m_Monitor.Connect();
                }
            }
        }

        private void lodestarToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            PortStateToggle(m_LsPort);
        }

        private void alarmsToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            PortStateToggle(m_AlPort);
        }

        /// <summary>
        /// CheckOnClick has already flipped the tick. The new state goes into the shared config,
        /// and ucWrapper1 is repainted to show it.
        /// </summary>
        private void showHubPortsToolStripMenuItem_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            FeedPages.HubConfigMain hcm = FeedPages.HubConfigMain.GetConfig();
            hcm.m_bShowHubPorts = showHubPortsToolStripMenuItem.Checked;
            ucWrapper1.Refresh();
        }
    }
}
