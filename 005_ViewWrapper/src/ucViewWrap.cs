/*
 * Hosts six display controls and shows one at a time, picked from a status-bar drop-down, with a
 * property panel below that is visible only for the first (monitor) view. A telegram selected in
 * the monitor is shown as hex, parsed by a shared ParseBytes instance, and its heading, heave,
 * roll, pitch, surge and sway values are pushed into the current view if it accepts them. The
 * Inputs tab keeps a list of pipes whose out port is this view's id; it is rebuilt from the hub
 * configuration and updated by pipe-status callbacks. Add, delete and check-box changes send
 * management-port commands whose replies come back through CommandResp. Connect must be called
 * with a non-zero id before the pipe list means anything, and Dispose drops the hub configuration
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Ixmebex.HubHelper;
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;
using Ixmebex.UID;
using Ixmebex;
using FeedPages;
using HubComms;
using MessageParser;

namespace ViewWrapper
{
    public class ucViewWrap : UserControl
    {
        public ucViewWrap()
        {
            InitializeComponent();
            // Init reads the child controls built by InitializeComponent, so it must run after it;
            // the control subscribes its own UpdateStatus so FireStatusUpdate messages reach the
            // status label.
            if (!DesignMode)
            {
                Init();
                SubscribeToStatusUpdate(UpdateStatus);
            }
        }

        #region Subscribed Events
        /// <summary>
        /// Besides the public updated event, this parameterless void signature is reused to marshal
        /// RefreshPipeList onto the UI thread.
        /// </summary>
        public delegate void DisplayUpdated();
        // Define the event 
        private event DisplayUpdated m_Updated;
        // Define the event subscription method 
        public void AddUpdatedHandler(DisplayUpdated ev) { m_Updated += ev; }
        // Define the event unsubscription method 
        public void RemoveUpdatedHandler(DisplayUpdated ev) { m_Updated -= ev; }

        // Define the delegate for the progress update event.
        public delegate void StatusUpdateEvent(string sMsg);
        // Define the event 
        private event StatusUpdateEvent m_StatusUpdateEvent;
        // Define the event subscription method 
        public void SubscribeToStatusUpdate(StatusUpdateEvent ev) { m_StatusUpdateEvent += ev; }
        // Define the event unsubscription method 
        public void UnsubscribeToStatusUpdate(StatusUpdateEvent ev) { m_StatusUpdateEvent -= ev; }

        // Define the method that fires the event.
        public void FireStatusUpdate(string sMsg)
        {
            if (m_StatusUpdateEvent != null) // There could be false events or whilst this page is fading
            { // Just fire the event
                m_StatusUpdateEvent(sMsg);
            }
        }
        private void UpdateStatus(string sMsg)
        {
            // Status messages can be raised from non-UI threads, so the call is re-run on the
            // control's thread before touching the label.
            if (InvokeRequired)
            {
                Invoke(new StatusUpdateEvent(UpdateStatus), new object[] { sMsg });
            }
            else
            {
                tssStatus.Text = sMsg;
            }
        }
        #endregion

        private void Init()
        {
            if (!DesignMode)
            {
                // Array order fixes each view's index: index 0 is the monitor, the only view that
                // leaves the property panel open.
                m_ucArray = new UserControl[] { ucMonitor1, ucRealAttitude1, ucAttitude1, ucDisplacement1, ucRollPitch1, ucVelocity1 };

                foreach (UserControl uc in m_ucArray)
                {
                    if (uc != null)
                    {
                        uc.Dock = DockStyle.Fill;
                        uc.Visible = false;
                    }
                }

                HubConfigMain hcm = HubConfigMain.GetConfig();
                hcm.SubscribePipeStatus(PipeUpdate);

                ToolStripMenuItem tsmi = null;
                foreach (UserControl uc in m_ucArray)
                {
                    tsmi = new ToolStripMenuItem(uc.AccessibleName);
                    tsmi.Size = new System.Drawing.Size(152, 22);
                    tsmi.Click += new System.EventHandler(tsmi_Click);
                    // The tag is the item count before adding, so each menu item's tag equals its
                    // index in m_ucArray, which tsmi_Click passes to ShowActiveControl.
                    tsmi.Tag = tsddDisplay.DropDownItems.Count;
                    tsddDisplay.DropDownItems.Add(tsmi);
                }
                tsddDisplay.DropDownItems[0].Select();
                ShowActiveControl(0);

                tsddDisplay.Text = m_ucCurrent.AccessibleName;
                ucMonitor1.SubscribeToSelectedLine(SelectedLine);

                foreach (HubReportTagItem htag in HubReport.GetReport().GetTagList())
                {
                    // Only tags whose port exists, is not hidden and whose tag is valid are
                    // offered; the display name becomes "lever arm,telegram from port name", e.g.
                    // "LA1,GGA from Port2" for those three lookups.
                    if (hcm.FindPortFromId(htag.m_PortId) != null && !hcm.FindPortFromId(htag.m_PortId).IsHidden() && htag.m_Tag.IsValid())
                    {
                        htag.m_sName = string.Format("{1},{2} from {0}",
                            hcm.FindPortFromId(htag.m_PortId).Name,
                            PageInterfaces.LeverArmCfg.FindLeverArmFromId(htag.m_Tag.LeverArm),
                            PageInterfaces.TelegramCfg.FindTelegramFromId(htag.m_Tag.Msg));
                        cmbTgrams.Items.Add(htag);
                    }
                }
            }
        }

        private void UpdateConfig()
        {
        }
        /// <summary>
        /// Name of the pipe most recently requested by btnAdd_Click; GetPipeDetails looks the new
        /// pipe up by this name once the hub confirms creation.
        /// </summary>
        private string m_sCurrentPipe = "";

        /// <summary>
        /// Runs when a line is selected in the monitor; records the telegram id, shows the raw
        /// bytes and feeds the parsed motion values to the current view.
        /// </summary>
        private void SelectedLine(A5Wrapper.TelegramWrapper tw)
        {
            if (InvokeRequired)
            {
                Invoke(new FeedPages.ucMonitor.SelectedLineEvent(SelectedLine), new object[] { tw });
            }
            else
            {
                try
                {
                    bool bFound = false;
                    // Linear search keeps m_TelegramsReceived free of duplicate ids; each id is
                    // added once however often it is selected.
                    foreach (TelegramUid tid in m_TelegramsReceived)
                    {
                        if (tid.Equals(tw.m_Tuid))
                        {
                            bFound = true;
                            break;
                        }
                    }
                    if (!bFound)
                    {
                        m_TelegramsReceived.Add(tw.m_Tuid);
                    }

                    tbline.Lines = tw.WriteHex(tw.m_Data);

                    // Only when parsing succeeds are the parser's six values read, so the view
                    // never receives values from a failed parse.
                    if (m_msgParser.ProcessData(ref tw.m_Data, (int)tw.m_Tuid.Msg))
                    {
                        // Views that do not implement IViewParams are skipped, so switching views
                        // never fails here.
                        IViewParams ip = m_ucCurrent as IViewParams;
                        if (ip != null)
                            ip.SetValues(m_msgParser.m_dHeading.Value,
                            m_msgParser.m_dHeave.Value,
                            m_msgParser.m_dRoll.Value,
                            m_msgParser.m_dPitch.Value,
                            m_msgParser.m_dSurge.Value,
                            m_msgParser.m_dSway.Value);
                        PageInterfaces.TelegramCfg td = PageInterfaces.TelegramCfg.FindTelegramFromId(tw.m_Tuid.Msg);
                        if(td != null && td.m_SubTypes != null && td.m_SubTypes.Count > 0)
                        {
                            foreach (EObservationSubType st in td.m_SubTypes)
                            {
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception while parsing or updating the view is logged instead of
                    // propagating into the monitor's callback.
                    PageInterfaces.GenericPage.s_Report.LogMsg(e.ToString());
                }
            }
        }

        /// <summary>
        /// One parser is reused for every line; its value fields hold the results of the last
        /// ProcessData call.
        /// </summary>
        private ParseBytes m_msgParser = new ParseBytes();
        private UserControl m_ucCurrent = null;
        /// <summary>
        /// Handles every view menu item; after switching views it raises the updated event so an
        /// owner can, for example, refresh a title from GetTitle.
        /// </summary>
        private void tsmi_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsi = sender as ToolStripMenuItem;
            if (tsi != null)
            {
                ShowActiveControl(Convert.ToInt32(tsi.Tag));
                if (m_Updated != null)
                { // Someone else may want to know what we've done
                    m_Updated();
                }
            }
        }
        private void PipeUpdate(HubConfig.PipeConfig pc)
        {
            // The port check runs on the calling thread before marshalling, so pipes routed to
            // other ports cost no UI-thread call.
            if (pc.OutPort == m_nUid)
            {
                if (InvokeRequired)
                {
                    Invoke(new HubConfigMain.UpdatePipeStatus(PipeUpdate), new object[] { pc });
                }
                else
                {
                    HubConfigMain hcm = HubConfigMain.GetConfig();
                    PipeDetails pd;
                    int nIndex = 0;
                    bool bFound = false;
                    // Finds the list entry by pipe id while counting its index, because
                    // SetItemChecked needs the position rather than the object.
                    foreach (Object ob in clbPipeList.Items)
                    {
                        pd = ob as PipeDetails;
                        if (pd.m_nId == pc.m_Uid)
                        {
                            HubConfig.PortConfig pp = hcm.FindPortFromId(pc.InPort);
                            if (pp != null)
                            {
                                pd.m_sSrc = pp.Name;
                            }
                            // The flag stops clbPipeList_ItemCheck from treating this programmatic
                            // check change as a user action and sending an enable or disable
                            // command back to the hub.
                            m_bUpdatingDisplay = true;
                            clbPipeList.SetItemChecked(nIndex, pc.bEnabled);
                            m_bUpdatingDisplay = false;
                            pd.m_tcTag = pc.Filter;
                            bFound = true;
                            break;
                        }
                        nIndex++;
                    }
                    // A pipe not yet listed is appended, so a status update can introduce a pipe
                    // without a full RefreshPipeList.
                    if (!bFound)
                    {
                        pd = new PipeDetails(pc);
                        pd.m_nId = pc.m_Uid;
                        clbPipeList.Items.Add(pd);
                    }
                }
            }
        }

        /// <summary>
        /// Hides the old view before showing the new one, so at most one view in the panel is
        /// visible; an out-of-range index keeps the previous view.
        /// </summary>
        public void ShowActiveControl(int Index)
        {
            if (m_ucCurrent != null)
            {
                m_ucCurrent.Visible = false;
            }
            if (Index > -1 && Index < m_ucArray.Length)
            {
                m_ucCurrent = m_ucArray[Index];
            }
            if (m_ucCurrent != null)
            {
                m_ucCurrent.Visible = true;
                m_ucCurrent.Dock = DockStyle.Fill;
                // Collapse is decided from the requested index: index 0 keeps the property panel,
                // any higher index hides it.
                splitContainer1.Panel2Collapsed = Index > 0;
                this.tsddDisplay.Text = m_ucCurrent.AccessibleName;
            }
        }

        public string GetTitle()
        {
            return tsddDisplay.Text;
        }

        /// <summary>
        /// Port id of this view; it is 0 until Connect, and pipe filtering in PipeUpdate and
        /// RefreshPipeList compares against it.
        /// </summary>
        private ushort m_nUid = 0;
        public string m_ServerPort = "";
        /// <summary>
        /// The id is stored before any subscription so callbacks already filter on it; an id of 0
        /// is logged and nothing is connected or subscribed.
        /// </summary>
        public void Connect(MonitorPortCfg pCfg, ushort pId)
        {
            m_nUid = pId;
            if (m_nUid == 0)
            {
                vwMain.LogMsg("Invalid port number 0");
                return;
            }

            ucMonitor1.Connect(pCfg);
            ucMonitor1.SubscribeToConnection(ConnectionHandler);
            HubConfigMain.GetConfig().SubscribeConfigDelegate(ConfigUpdate);
            RefreshPipeList();
        }

        /// <summary>
        /// Highest pipe suffix seen for this port; btnAdd_Click pre-increments it to name the next
        /// pipe.
        /// </summary>
        ushort m_nPipeTag;
        bool m_bUpdatingDisplay = false;

        /// <summary>
        /// Rebuilds the pipe list from the hub's full pipe list, keeping only pipes whose out port
        /// is this view's id.
        /// </summary>
        protected void RefreshPipeList()
        {
            if (InvokeRequired)
            {
                Invoke(new DisplayUpdated(RefreshPipeList));
            }
            else
            {
                m_bUpdatingDisplay = true;
                clbPipeList.Items.Clear();
                HubConfigMain hcm = HubConfigMain.GetConfig();
                PipeDetails pd = null;
                // For id 3 the prefix is "_p03_"; a pipe named "_p03_07" yields Substring(5) =
                // "07", so m_nPipeTag becomes 7 and the next added pipe is "_p03_08".
                string sTag = string.Format("_p{0:D2}_", m_nUid);
                foreach (PipeDrawer pp in hcm.m_PipeList)
                {
                    if (pp.OutPort == m_nUid)
                    {
                        vwMain.LogMsg(string.Format("Pipe: {0} from {1} with {2}", pp.m_Uid, pp.InPort, pp.Filter));
                        pd = new PipeDetails(pp);
                        clbPipeList.Items.Add(pd, pp.bEnabled);
                        if (pp.Name.Contains(sTag))
                        {
                            m_nPipeTag = Convert.ToUInt16(pp.Name.Substring(sTag.Length));
                        }
                    }
                }
                m_bUpdatingDisplay = false;
            }
        }

        /// <summary>
        /// Port-only changes (pp null) are ignored; any pipe change rebuilds the whole list, and
        /// RefreshPipeList marshals itself onto the UI thread.
        /// </summary>
        protected void ConfigUpdate(HubConfig.PortConfig pc, PipeDrawer pp)
        {
            if (pp != null)
            { // new pipe
                RefreshPipeList();
            }
        }

        protected void ConnectionHandler(Ixmebex.Communication.ConnectionStatus conn)
        {
            if (InvokeRequired)
            {// we are running on a separate thread
                Invoke(new Ixmebex.Communication.ConnectionStatusEvent(ConnectionHandler), new object[] { conn });
            }
            else
            {
                vwMain.LogMsg(string.Format(" Port {0}: {1}", m_ServerPort, conn.ToString()));
                tssStatus.Text = conn.ToString();
            }
        }

        /// <summary>
        /// Each command subscribes this handler for one reply, so it unsubscribes first; replies
        /// for commands without a case, such as DeletePipe, end here.
        /// </summary>
        private void CommandResp(ZalviZo.TeldetraHub_Command pSender, object oResp)
        {
            pSender.UnsubscribeToReply(CommandResp);
            HubConfigMain hcm = HubConfigMain.GetConfig();
            switch (pSender.CmdId)
            {
                case ZalviZo.TeldetraHub_Command.CommandMnemonics.NewPipe:
                    vwMain.LogMsg(string.Format("New Pipe {0} created", m_sCurrentPipe));
                    // A confirmed new pipe is then enabled through GetPipeDetails, and that enable
                    // reply in turn refreshes the list.
                    if (CommandSuccess(oResp))
                    {
                        GetPipeDetails();
                    }
                    break;
                case ZalviZo.TeldetraHub_Command.CommandMnemonics.EnablePipe:
                    vwMain.LogMsg(string.Format("Pipe {0} Enabled", m_sCurrentPipe));
                    if (CommandSuccess(oResp))
                    {
                        RefreshPipeList();
                    }
                    break;
                case ZalviZo.TeldetraHub_Command.CommandMnemonics.DisablePipe:
                    vwMain.LogMsg(string.Format("Pipe {0} Disabled", m_sCurrentPipe));
                    if (CommandSuccess(oResp))
                    {
                        RefreshPipeList();
                    }
                    break;
            }
        }

        /// <summary>
        /// A reply counts as success unless it is an XmlDocument whose first node is named
        /// "ErrorString". Any other reply, including a non-XML one, is treated as success.
        /// </summary>
        private bool CommandSuccess(object oResp)
        {
            bool bSuccess = true;
            if (oResp is XmlDocument)
            {
                XmlDocument xdoc = oResp as XmlDocument;
                if (xdoc.FirstChild.Name == "ErrorString")
                {
                    bSuccess = false;
                    // The error text is passed to FireStatusUpdate, which reaches the status label
                    // through the constructor's UpdateStatus subscription.
                    string sMsg = Ixmebex.Helpers.XMLHelper.LoadAttribute(xdoc.FirstChild as XmlElement, "Error", "Invalid");
                    FireStatusUpdate(sMsg);
                }
            }
            return bSuccess;
        }

        /// <summary>
        /// Looks up the just-created pipe by the name set in btnAdd_Click and asks the hub to
        /// enable it; if the local configuration does not know it yet, a configuration request is
        /// sent instead.
        /// </summary>
        private void GetPipeDetails()
        {
            HubConfigMain hcm = HubConfigMain.GetConfig();
            HubConfig.PipeConfig pd = hcm.FindPipeFromName(m_sCurrentPipe);
            ManagementPort mp = ManagementPort.GetPort();
            if (pd != null)
            {
                vwMain.LogMsg(string.Format("Pipe: {0} from {1} with {2}", pd.m_Uid, pd.InPort, pd.Filter));
                mp.EnablePipe(pd.m_Uid, CommandResp);
            }
            else
            {
                mp.GetConfig(null);
            }
        }

        /// <summary>
        /// Shared by the combo box and the pipe list's selection events; Add needs a selected
        /// telegram and Delete a selected pipe.
        /// </summary>
        private void CheckButtons()
        {
            if (cmbTgrams.SelectedIndex >= 0)
            {
                btnAdd.Enabled = true;
            }
            else
            {
                btnAdd.Enabled = false;
            }
            if (clbPipeList.SelectedIndex >= 0)
            {
                btnDelPipe.Enabled = true;
            }
            else
            {
                btnDelPipe.Enabled = false;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            HubReportTagItem htag = cmbTgrams.SelectedItem as HubReportTagItem;
            if (htag != null)
            {
                ManagementPort mp = ManagementPort.GetPort();
                ZalviZo.NewPipeCmdParams np = new ZalviZo.NewPipeCmdParams();
                np.m_nInPort = htag.m_PortId;
                np.m_nOutPort = this.m_nUid;
                np.m_Tag = htag.m_Tag.ToString();
                // The name encodes the out port and a two-digit running suffix, matching the
                // prefix that RefreshPipeList parses back into m_nPipeTag.
                np.m_sName = string.Format("_p{0:D2}_{1:D2}", m_nUid, ++m_nPipeTag);
                m_sCurrentPipe = np.m_sName;
                mp.NewPipe(np, CommandResp);
            }
        }

        private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckButtons();
        }

        private void clbPipeList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!m_bUpdatingDisplay)
            {
                // A user check sends the new state to the hub; the list itself is brought in line
                // later by the reply's RefreshPipeList or by PipeUpdate.
                PipeDetails pd = (PipeDetails)clbPipeList.Items[e.Index];
                if (pd != null)
                {
                    ManagementPort mp = ManagementPort.GetPort();
                    if (e.NewValue == CheckState.Checked)
                    {
                        mp.EnablePipe(pd.m_nId, CommandResp);
                    }
                    else
                    {
                        mp.DisablePipe(pd.m_nId, CommandResp);
                    }
                }
            }
        }

        private void btnDelPipe_Click(object sender, EventArgs e)
        {
            if (clbPipeList.SelectedItems.Count > 0)
            {
                PipeDetails pd = clbPipeList.SelectedItem as PipeDetails;
                if (pd != null)
                {
                    ManagementPort mp = ManagementPort.GetPort();
                    // The entry is removed locally at once; the delete reply only unsubscribes in
                    // CommandResp.
                    mp.DeletePipe(pd.m_nId, CommandResp);
                    clbPipeList.Items.Remove(pd);
                }
            }
        }
        /// <summary>
        /// Re-reads the hub's tag list each time the drop-down opens and appends only tags not
        /// already present, so tags reported after Init become selectable.
        /// </summary>
        private void cmbTgrams_DropDown(object sender, EventArgs e)
        {
            HubConfigMain hcm = HubConfigMain.GetConfig();
            foreach (HubReportTagItem htag in HubReport.GetReport().GetTagList())
            {
                if (hcm.FindPortFromId(htag.m_PortId) != null && !hcm.FindPortFromId(htag.m_PortId).IsHidden() && htag.m_Tag.IsValid())
                {
                    htag.m_sName = string.Format("{1},{2} from {0}",
                        hcm.FindPortFromId(htag.m_PortId).Name,
                        PageInterfaces.LeverArmCfg.FindLeverArmFromId(htag.m_Tag.LeverArm),
                        PageInterfaces.TelegramCfg.FindTelegramFromId(htag.m_Tag.Msg));
                    if(!IsTagInList(htag))
                    {
                        cmbTgrams.Items.Add(htag);
                    }
                }
            }
        }

        /// <summary>
        /// Compares with Equals on each item; non-tag items in the combo are ignored.
        /// </summary>
        private bool IsTagInList(HubReportTagItem hrti)
        {
            HubReportTagItem htag = null;
            bool bRet = false;
            foreach (Object obj in cmbTgrams.Items)
            {
                htag = obj as HubReportTagItem;
                if (htag != null && htag.Equals(hrti))
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Unsubscribing here stops the hub configuration from calling PipeUpdate and
            // ConfigUpdate on a disposed control.
            if (disposing && !DesignMode)
            {
                HubConfigMain hcm = HubConfigMain.GetConfig();
                hcm.UnsubscribePipeStatus(PipeUpdate);
                hcm.UnsubscribeConfigDelegate(ConfigUpdate);
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucViewWrap));
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsddDisplay = new System.Windows.Forms.ToolStripDropDownButton();
            this.tssStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ucMonitor1 = new FeedPages.ucMonitor();
            this.ucRealAttitude1 = new ucRealAttitude();
            this.ucVelocity1 = new ucVelocity();
            this.ucRollPitch1 = new ucRollPitch();
            this.ucDisplacement1 = new ucDisplacement();
            this.ucAttitude1 = new ucAttitude();
            this.tcViewProperties = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tbline = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cmbTgrams = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelPipe = new System.Windows.Forms.Button();
            this.clbPipeList = new System.Windows.Forms.CheckedListBox();
            this.monitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.realAttitudeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.attitudeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.rollPitchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.velocityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tcViewProperties.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(566, 419);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(566, 466);
            this.toolStripContainer1.TabIndex = 7;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsddDisplay,
            this.tssStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(566, 22);
            this.statusStrip1.TabIndex = 0;
            // 
            // tsddDisplay
            // 
            this.tsddDisplay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsddDisplay.Image = ((System.Drawing.Image)(resources.GetObject("tsddDisplay.Image")));
            this.tsddDisplay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddDisplay.Name = "tsddDisplay";
            this.tsddDisplay.Size = new System.Drawing.Size(148, 20);
            this.tsddDisplay.Text = "toolStripDropDownButton1";
            this.tsddDisplay.Click += new EventHandler(this.tsmi_Click);
            // 
            // tssStatus
            // 
            this.tssStatus.Name = "tssStatus";
            this.tssStatus.Size = new System.Drawing.Size(38, 17);
            this.tssStatus.Text = "Status";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ucMonitor1);
            this.splitContainer1.Panel1.Controls.Add(this.ucRealAttitude1);
            this.splitContainer1.Panel1.Controls.Add(this.ucVelocity1);
            this.splitContainer1.Panel1.Controls.Add(this.ucRollPitch1);
            this.splitContainer1.Panel1.Controls.Add(this.ucDisplacement1);
            this.splitContainer1.Panel1.Controls.Add(this.ucAttitude1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tcViewProperties);
            this.splitContainer1.Size = new System.Drawing.Size(566, 419);
            this.splitContainer1.SplitterDistance = 236;
            this.splitContainer1.TabIndex = 6;
            // 
            // ucMonitor1
            // 
            this.ucMonitor1.AccessibleName = "Monitor";
            this.ucMonitor1.Location = new System.Drawing.Point(247, 21);
            this.ucMonitor1.Name = "ucMonitor1";
            this.ucMonitor1.Size = new System.Drawing.Size(98, 56);
            this.ucMonitor1.TabIndex = 11;
            // 
            // ucRealAttitude1
            // 
            this.ucRealAttitude1.AccessibleName = "Real Attitude";
            this.ucRealAttitude1.Location = new System.Drawing.Point(158, 88);
            this.ucRealAttitude1.Name = "ucRealAttitude1";
            this.ucRealAttitude1.Size = new System.Drawing.Size(115, 93);
            this.ucRealAttitude1.TabIndex = 10;
            // 
            // ucVelocity1
            // 
            this.ucVelocity1.AccessibleName = "Velocity";
            this.ucVelocity1.Location = new System.Drawing.Point(243, 299);
            this.ucVelocity1.Name = "ucVelocity1";
            this.ucVelocity1.Size = new System.Drawing.Size(137, 82);
            this.ucVelocity1.TabIndex = 9;
            // 
            // ucRollPitch1
            // 
            this.ucRollPitch1.AccessibleName = "Roll and Pitch";
            this.ucRollPitch1.Location = new System.Drawing.Point(166, 200);
            this.ucRollPitch1.Name = "ucRollPitch1";
            this.ucRollPitch1.Size = new System.Drawing.Size(108, 112);
            this.ucRollPitch1.TabIndex = 8;
            // 
            // ucDisplacement1
            // 
            this.ucDisplacement1.AccessibleName = "Displacement";
            this.ucDisplacement1.Location = new System.Drawing.Point(-22, 201);
            this.ucDisplacement1.Name = "ucDisplacement1";
            this.ucDisplacement1.Size = new System.Drawing.Size(134, 112);
            this.ucDisplacement1.TabIndex = 7;
            // 
            // ucAttitude1
            // 
            this.ucAttitude1.AccessibleName = "Attitude";
            this.ucAttitude1.Location = new System.Drawing.Point(-24, 77);
            this.ucAttitude1.Name = "ucAttitude1";
            this.ucAttitude1.Size = new System.Drawing.Size(123, 105);
            this.ucAttitude1.TabIndex = 6;
            // 
            // tcViewProperties
            // 
            this.tcViewProperties.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tcViewProperties.Controls.Add(this.tabPage1);
            this.tcViewProperties.Controls.Add(this.tabPage2);
            this.tcViewProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcViewProperties.Location = new System.Drawing.Point(0, 0);
            this.tcViewProperties.Multiline = true;
            this.tcViewProperties.Name = "tcViewProperties";
            this.tcViewProperties.SelectedIndex = 0;
            this.tcViewProperties.Size = new System.Drawing.Size(566, 179);
            this.tcViewProperties.TabIndex = 13;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tbline);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(558, 150);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Message Detail";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tbline
            // 
            this.tbline.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbline.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbline.Location = new System.Drawing.Point(3, 3);
            this.tbline.Multiline = true;
            this.tbline.Name = "tbline";
            this.tbline.Size = new System.Drawing.Size(552, 144);
            this.tbline.TabIndex = 13;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cmbTgrams);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.btnAdd);
            this.tabPage2.Controls.Add(this.btnDelPipe);
            this.tabPage2.Controls.Add(this.clbPipeList);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(558, 150);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Inputs";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cmbTgrams
            // 
            this.cmbTgrams.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTgrams.FormattingEnabled = true;
            this.cmbTgrams.Location = new System.Drawing.Point(6, 19);
            this.cmbTgrams.Name = "cmbTgrams";
            this.cmbTgrams.Size = new System.Drawing.Size(280, 21);
            this.cmbTgrams.TabIndex = 21;
            this.cmbTgrams.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            this.cmbTgrams.DropDown += new System.EventHandler(this.cmbTgrams_DropDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Telegram List:";
            // 
            // btnAdd
            // 
            this.btnAdd.Enabled = false;
            this.btnAdd.Location = new System.Drawing.Point(6, 54);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(69, 29);
            this.btnAdd.TabIndex = 14;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelPipe
            // 
            this.btnDelPipe.Enabled = false;
            this.btnDelPipe.Location = new System.Drawing.Point(6, 89);
            this.btnDelPipe.Name = "btnDelPipe";
            this.btnDelPipe.Size = new System.Drawing.Size(69, 29);
            this.btnDelPipe.TabIndex = 13;
            this.btnDelPipe.Text = "Delete";
            this.btnDelPipe.UseVisualStyleBackColor = true;
            this.btnDelPipe.Click += new System.EventHandler(this.btnDelPipe_Click);
            // 
            // clbPipeList
            // 
            this.clbPipeList.FormattingEnabled = true;
            this.clbPipeList.Location = new System.Drawing.Point(81, 57);
            this.clbPipeList.Name = "clbPipeList";
            this.clbPipeList.Size = new System.Drawing.Size(205, 64);
            this.clbPipeList.TabIndex = 12;
            this.clbPipeList.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            this.clbPipeList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbPipeList_ItemCheck);
            // 
            // monitorToolStripMenuItem
            // 
            this.monitorToolStripMenuItem.Name = "monitorToolStripMenuItem";
            this.monitorToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // realAttitudeToolStripMenuItem
            // 
            this.realAttitudeToolStripMenuItem.Name = "realAttitudeToolStripMenuItem";
            this.realAttitudeToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // attitudeToolStripMenuItem
            // 
            this.attitudeToolStripMenuItem.Name = "attitudeToolStripMenuItem";
            this.attitudeToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(32, 19);
            // 
            // rollPitchToolStripMenuItem
            // 
            this.rollPitchToolStripMenuItem.Name = "rollPitchToolStripMenuItem";
            this.rollPitchToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // velocityToolStripMenuItem
            // 
            this.velocityToolStripMenuItem.Name = "velocityToolStripMenuItem";
            this.velocityToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // ucViewWrap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "ucViewWrap";
            this.Size = new System.Drawing.Size(566, 466);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tcViewProperties.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private PageSetupDialog pageSetupDialog1;
        private SplitContainer splitContainer1;
        private ucRealAttitude ucRealAttitude1;
        private ucVelocity ucVelocity1;
        private ucRollPitch ucRollPitch1;
        private ucDisplacement ucDisplacement1;
        private ucAttitude ucAttitude1;
        /// <summary>
        /// Views in menu order; index into this array is the value stored in each menu item's tag.
        /// </summary>
        private UserControl[] m_ucArray;
        private ToolStripContainer toolStripContainer1;
        private StatusStrip statusStrip1;
        private ToolStripDropDownButton tsddDisplay;
        private ToolStripMenuItem monitorToolStripMenuItem;
        private ToolStripMenuItem velocityToolStripMenuItem;
        private ToolStripMenuItem rollPitchToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem attitudeToolStripMenuItem;
        private ToolStripMenuItem realAttitudeToolStripMenuItem;
        private ToolStripStatusLabel tssStatus;
        private ucMonitor ucMonitor1;
        /// <summary>
        /// Distinct telegram ids seen through SelectedLine, in first-seen order.
        /// </summary>
        private List<TelegramUid> m_TelegramsReceived = new List<TelegramUid>();
        private TabControl tcViewProperties;
        private TabPage tabPage1;
        private TextBox tbline;
        private TabPage tabPage2;
        private CheckedListBox clbPipeList;
        private Button btnAdd;
        private Button btnDelPipe;
        private ComboBox cmbTgrams;
        private Label label2;
    }
}
