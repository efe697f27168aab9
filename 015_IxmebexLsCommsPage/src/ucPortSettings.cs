/*
 * Shows one device port's serial settings, port flags, output messages and input aiding messages
 * on three tabs, and turns edits into port commands. Load fills the choice lists, runs Initialise
 * and subscribes UpdateMessages, RefreshDisplay and UpdateAiding to list changes. Each of those
 * handlers checks InvokeRequired and re-enters itself on the UI thread. RefreshDisplay looks up
 * the CommCfg for nSelectedPort and stores it in m_cfg. CheckForChanges, ApplyChanges and the add
 * and delete buttons all read m_cfg, so RefreshDisplay has to run once before any of them. Apply
 * sends one command for each field whose control differs from m_cfg, and the controls catch up
 * only when a later refresh reads the updated CommCfg.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using PageInterfaces;
using FeedPages;
using Ixmebex.HubHelper;
using SystemPage;
namespace LsCommsPage
{
    /// <summary>
    /// Settings page for one device port. It never changes m_cfg itself: every edit goes to the
    /// device as a text command through Port, and the controls are reloaded from CommCfg.
    /// </summary>
    public class ucPortSettings : UserControl, IWrappedPage
    {
        /// <summary>
        /// Port last loaded by RefreshDisplay; null until then. Every command handler takes the
        /// port id it sends from m_cfg.m_nId.
        /// </summary>
        private CommCfg m_cfg;
        private IContainer components = null;
        private ComboBox cmbSerialStop;
        private ComboBox cmbSerialParity;
        private ComboBox cmbSerialBaud;
        private ComboBox cmbSerialComm;
        private Label label1;
        private ComboBox cmbSerialData;
        private Label label2;
        private Label label5;
        private Label label4;
        private Label label3;
        private TabPage tabPage2;
        private TabPage tabPage1;
        private TabControl tabControl1;
        private GroupBox groupBox4;
        private CheckBox cbBinary;
        private CheckBox cbEnabled;
        private CheckBox cbEcho;
        private GroupBox groupBox3;
        private ComboBox cmbData;
        private ComboBox cmbStop;
        private ComboBox cmbParity;
        private ComboBox cmbBaud;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private CheckBox cbPower;
        private TabPage tabPage3;
        private SplitContainer splitContainer1;
        private ListView lvMsgs;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader6;
        private GroupBox groupBox5;
        private Label label15;
        private RadioButton rbTeldetra;
        private RadioButton rbAhrs;
        private NumericUpDown nudMsgRate;
        private Button btnDelete;
        private Button btnAddMsg;
        private SplitContainer splitContainer2;
        private ListView lvAiding;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private Button btnDeleteAiding;
        private Button btnAddAiding;
        private GroupBox groupBox1;
        private Label label7;
        private Label label8;
        private ComboBox cmbInLever;
        private ComboBox cmbInMsg;
        private Label lblProtocol;
        private ComboBox cmbProtocol;
        private TelegramSelect telegramSelect1;
        private RadioButton rbLog;
        private Label lblTitle;
        /// <summary>
        /// Static, so every page instance sends through the same GenericPage.s_Port object.
        /// </summary>
        private static ILodestar Port { get { return GenericPage.s_Port; } }
        protected string m_sBuffer = "";

        /// <summary>
        /// Device index of the port this page shows (Console 0, C1 1, C2 2, T1 3, T2 4), the id
        /// of its CommCfg. Set by the host.
        /// </summary>
        public ushort nSelectedPort { get; set; }

        /// <summary>
        /// Whether the protocol list offers full duplex RS485 ("485F"); applied on Load.
        /// </summary>
        public bool ShowFullDuplex { get; set; }

		/// <summary>
		/// Only builds the controls. The lists and subscriptions are set up in Load, outside the
		/// designer.
		/// </summary>
		public ucPortSettings()
        {
            InitializeComponent();
        }
        private void ucLsComms_Load(object sender, EventArgs e)
        {
            // Skipped in the designer. A host shows its pages disabled, so the lists must be filled
            // here even then, before the first refresh.
            if(!DesignMode)
            {
                // The hardware version picks the baud list here, and RefreshDisplay and
                // CheckForChanges pass the same version when they search it.
                SystemCfg systemCfg = SystemCfg.GetCfg();
                // Runs before the lists and subscriptions, so CommCfg holds its ports before any
                // refresh can reach it.
                Initialise();
                if (!ShowFullDuplex)
                    cmbProtocol.Items.Remove("485F");
                // These lists match, index for index, the arrays HubConfigMain's FindIndexOf
                // helpers search, so a combo index and a found index point at the same entry.
                cmbBaud.Items.AddRange(PortSettings.Baudrates((int)systemCfg.m_fHardwareVersion));
                cmbParity.Items.AddRange(PortSettings.LodestarParitybits);
                cmbData.Items.AddRange(PortSettings.LodestarDatabits);
                // Run once now for the current list, then again on every CommMsg list change.
                UpdateMessages();
                CommMsg.SubscribeToListChanged(new GenericPage.PropertyChangedHandler(UpdateMessages));
                // A page follows its port once loaded with its lists: LoadTabs enables the Console
                // page long before it loads, and a page is enabled again on every tab change.
                CommCfg.SubscribeToListChanged(new GenericPage.PropertyChangedHandler(RefreshDisplay));

                // Input messages/aiding
                rbAhrs.Checked = true;
                // Fills cmbInMsg now; the subscription below refills it whenever the aiding list
                // changes.
                UpdateAiding();
                AidingMsg.SubscribeToListChanged(new GenericPage.PropertyChangedHandler(UpdateAiding));
                telegramSelect1.SetTitle("Output Message");
            }
        }

        /// <summary>
        /// Rebuilds the input message choices from AidingMsg.m_msgList, so any earlier choice is
        /// lost and the first entry is picked.
        /// </summary>
        void UpdateAiding()
        {
            if (InvokeRequired)
            {
                // The handler type takes no arguments, hence the null argument list.
                Invoke(new GenericPage.PropertyChangedHandler(UpdateAiding), null);
            }
            else
            {
                cmbInMsg.Items.Clear();
                cmbInMsg.Items.AddRange(AidingMsg.m_msgList.ToArray().ToArray());
                // Setting SelectedIndex on an empty list would throw.
                if (cmbInMsg.Items.Count > 0) cmbInMsg.SelectedIndex = 0;
            }
        }
        void UpdateMessages()
        {
            // Returns after Invoke so the filter is applied only once, on the UI thread.
            if (InvokeRequired) { Invoke(new GenericPage.PropertyChangedHandler(UpdateMessages), null); return; }
            // This always applies the AHRS filter, whichever source button is checked.
            telegramSelect1.ApplyFilter(TelegramCfg.TelegramFilters.AHRSout);
            
        }
        /// <summary>
        /// Public and called both from Load and on every enable. Parser is set up before CommCfg is
        /// checked.
        /// </summary>
        public void Initialise()
        {
            // The port replies are parsed by Parser into CommCfg's ports, built from the
            // defaults the first time.
            Parser.GetParser().Initialise();
            CommCfg.CheckInitialisation();
        }

        private void ucLsComms_VisibleChanged(object sender, EventArgs e)
        {
            // There is nothing to show until the port list exists.
            if (CommCfg.m_commList == null)
            {
                return;
            }

			// Load UI values if port tab is made visible
            if (Visible && CommCfg.SelectedPort<=CommCfg.m_commList.Count)
            {
                // RefreshDisplay looks up nSelectedPort, not the CommCfg.SelectedPort read by the
                // test above.
                RefreshDisplay();
            }
        }

        /// <summary>
        /// Reloads every control from the port's CommCfg. Any edit not yet applied is overwritten,
        /// so a CommCfg change notification also throws away pending edits, which is what
        /// CancelChanges relies on.
        /// </summary>
        void RefreshDisplay()
        {
            // Change notifications can arrive off the UI thread. Invoke re-runs this on the UI
            // thread and blocks the caller until it finishes.
            if (InvokeRequired)
            {
                Invoke(new GenericPage.PropertyChangedHandler(RefreshDisplay), null);
                return;
            }

            // An unknown port leaves the page showing whatever it last held.
            CommCfg cfg = CommCfg.FindCommFromId(nSelectedPort);
            if(cfg != null) 
            {
                SystemCfg systemCfg = SystemCfg.GetCfg();
                // From here on, CheckForChanges, ApplyChanges and the button handlers compare
                // against and send for this object.
                m_cfg = cfg;
				lblTitle.Text = m_cfg.m_sName;
                // Passing the same hardware version used to fill cmbBaud in Load keeps the found
                // index and the list index in step.
                cmbBaud.SelectedIndex = HubConfigMain.FindIndexOfBaudRate(m_cfg.m_serialSettings.BaudRate, (int)systemCfg.m_fHardwareVersion);
                cmbParity.SelectedIndex = HubConfigMain.FindIndexOfParity(m_cfg.m_serialSettings.Parity);
                cmbData.SelectedIndex = HubConfigMain.FindIndexOfDataBits(m_cfg.m_serialSettings.DataBits);
                // StopBits is held as text. Only "1" and "2" map onto cmbStop's two items (index 0
                // and 1); any other value gives an index outside the list.
                cmbStop.SelectedIndex = Convert.ToInt32(m_cfg.m_serialSettings.StopBits) - 1;
                // The device's multiplex flag is what the Binary Message Format box shows.
                cbBinary.Checked = m_cfg.IsPortMultiplexed;
                
                // A port that reports no protocol hides the protocol row; CheckForChanges and
                // ApplyChanges then skip the protocol as well.
                if(string.IsNullOrEmpty(m_cfg.Protocol))
                {
                    cmbProtocol.Visible = false;
                    lblProtocol.Visible = false;
                }
                else
                {
                    cmbProtocol.Visible = true;
                    lblProtocol.Visible = true;
                }
                cmbProtocol.SelectedItem = m_cfg.Protocol;

                cbEcho.Checked = m_cfg.IsEchoEnabled;
                cbEnabled.Checked = m_cfg.IsOutputEnabled;
                // The power box is hidden on ports without power, but its state is still loaded,
                // so CheckForChanges sees no difference for it.
                cbPower.Visible = m_cfg.IsPowered();
                cbPower.Checked = m_cfg.IsPortPowered;

                lvMsgs.Items.Clear();
                // lvi and lac are shared by both loops below and reassigned for each row.
                ListViewItem lvi=null;
                LeverArmCfg lac = null;
                // One row per output message: name, rate, lever arm text and source type, in the
                // column order set up in InitializeComponent.
                m_cfg.m_opCommsMsg.ForEach(cm=>
                    {
                        lvi = new ListViewItem(cm.m_sMsg);
                        // Invariant culture keeps the rate as "0.5" rather than "0,5" on any
                        // locale.
                        lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, cm.m_dRate.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                        // The message's m_nRp id is resolved to its lever arm, whose text fills
                        // the third column.
                        lac = LeverArmCfg.FindLeverArmFromId(cm.m_nRp);
                        lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, lac.ToString()));
                        // Source 0 shows as AHRS and every other value as TELDETRA, matching the src
                        // that btnAddMsg_Click sends.
                        lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, (cm.m_src == 0)?"AHRS":"TELDETRA"));
                        // The delete handlers read the config object back from Tag.
                        lvi.Tag = cm;
                        lvMsgs.Items.Add(lvi);

                    });
                lvAiding.Items.Clear();
                // One row per input aiding: message name and lever arm text, with the AidingMsg
                // kept in Tag for btnDeleteAiding_Click.
                m_cfg.m_aidings.ForEach(am=>
                    {
                        lvi = new ListViewItem(am.m_sMsg);
                        lac = LeverArmCfg.FindLeverArmFromId(am.m_lever);
                        lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, lac.ToString()));
                        lvi.Tag = am;
                        lvAiding.Items.Add(lvi);

                    });
            }
        }      

        /// <summary>
        /// Sends nothing when every control still matches m_cfg. Otherwise ApplyChanges sends only
        /// the differing fields.
        /// </summary>
        public void Apply()
        {
            if (CheckForChanges())
            {
                ApplyChanges();
            }
        }
        
        /// <summary>
        /// Discards edits by reloading the controls from the CommCfg for nSelectedPort.
        /// </summary>
        public void CancelChanges()
        {
            // Retrieve port information from the system
            RefreshDisplay();
        }

        /// <summary>
        /// Uses nSelectedPort rather than m_cfg, so it can run before RefreshDisplay has set m_cfg.
        /// </summary>
        public void Reset()
        {
            // Retrieve port information from the system
            Port.SendCmd(string.Format("op {0} list", nSelectedPort), false);
        }

        /// <summary>
        /// True as soon as any single serial setting or port flag on the page differs from m_cfg.
        /// </summary>
        public bool IsApplyValid()
        {
            return CheckForChanges();
        }

        public bool IsResetValid()
        {
            // Reset is only offered when nothing is pending, the inverse of IsApplyValid.
            return !CheckForChanges();
        }

        /// <summary>
        /// This page never asks the host for a side page.
        /// </summary>
        public bool ShowSidePage()
        {
            return false;
        }

        /// <summary>
        /// Baud, parity and data bits are compared by list index, stop bits and protocol by text.
        /// For example, if the device reports stop bits "1" and the user picks "2", the stop test
        /// alone makes this true.
        /// </summary>
        bool CheckForChanges()
        {
            SystemCfg systemCfg = SystemCfg.GetCfg();
            // This needs RefreshDisplay to have run for a port first. m_cfg must be set and
            // cmbStop must have a selection, or the comparisons throw. Protocol is ignored when
            // the port reports none.
            if(cmbBaud.SelectedIndex != HubConfigMain.FindIndexOfBaudRate(m_cfg.m_serialSettings.BaudRate, (int)systemCfg.m_fHardwareVersion) ||
               cmbParity.SelectedIndex != HubConfigMain.FindIndexOfParity(m_cfg.m_serialSettings.Parity) ||
               cmbStop.SelectedItem.ToString() != m_cfg.m_serialSettings.StopBits ||
               cmbData.SelectedIndex != HubConfigMain.FindIndexOfDataBits(m_cfg.m_serialSettings.DataBits) ||
                cbBinary.Checked != m_cfg.IsPortMultiplexed ||
                (!string.IsNullOrEmpty(m_cfg.Protocol) && cmbProtocol.SelectedItem.ToString() != m_cfg.Protocol) ||
               cbEcho.Checked != m_cfg.IsEchoEnabled ||
               cbEnabled.Checked != m_cfg.IsOutputEnabled ||
               cbPower.Checked != m_cfg.IsPortPowered )
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Repeats each test of CheckForChanges and sends one independent command per differing
        /// field, in the order baud, parity, data, stop, multiplex, echo, en, power, prot. Changing
        /// only Echo on port id 1 sends just "OP 1 echo 1".
        /// </summary>
        void ApplyChanges()
        {
            SystemCfg systemCfg = SystemCfg.GetCfg();
            // Check if anything has changed
            if (cmbBaud.SelectedIndex != HubConfigMain.FindIndexOfBaudRate(m_cfg.m_serialSettings.BaudRate, (int)systemCfg.m_fHardwareVersion))
            {
                // The baud item's own text is sent as the rate.
                Port.SendCmd(string.Format("OP {0} baud {1}", m_cfg.m_nId, cmbBaud.SelectedItem), false);
            }

            if (cmbParity.SelectedIndex != HubConfigMain.FindIndexOfParity(m_cfg.m_serialSettings.Parity))
            {
                // Only the first character of the parity item's text is sent.
                Port.SendCmd(string.Format("OP {0} par {1}", m_cfg.m_nId, cmbParity.SelectedItem.ToString()[0]), false);
            }
            
            if (cmbData.SelectedIndex != HubConfigMain.FindIndexOfDataBits(m_cfg.m_serialSettings.DataBits))
            {
                Port.SendCmd(string.Format("OP {0} data {1}", m_cfg.m_nId, cmbData.SelectedItem), false);
            }

            // Stop bits are compared as text, so the item "2" matches a stored "2" with no
            // conversion.
            if (cmbStop.SelectedItem.ToString() != m_cfg.m_serialSettings.StopBits)
            {
                Port.SendCmd(string.Format("OP {0} stop {1}", m_cfg.m_nId, cmbStop.SelectedItem), false);
            }

            if (cbBinary.Checked != m_cfg.IsPortMultiplexed)
            {
                // The Binary Message Format box drives the multiplex setting.
                Port.SendCmd(string.Format("OP {0} multiplex {1}", m_cfg.m_nId, cbBinary.Checked ? "1" : "0"), false);
            }
            
            if (cbEcho.Checked != m_cfg.IsEchoEnabled)
            {
                Port.SendCmd(string.Format("OP {0} echo {1}", m_cfg.m_nId, cbEcho.Checked ? "1": "0"), false);
            }

            if (cbEnabled.Checked != m_cfg.IsOutputEnabled)
            {
                Port.SendCmd(string.Format("OP {0} en {1}", m_cfg.m_nId, cbEnabled.Checked ? "1" : "0"), false);
            }

            if (cbPower.Checked != m_cfg.IsPortPowered)
            {
                Port.SendCmd(string.Format("OP {0} power {1}", m_cfg.m_nId, cbPower.Checked ? "1" : "0"), false);
            }
            
            // Same guard as in CheckForChanges: the protocol is sent only for ports that report
            // one.
            if (!string.IsNullOrEmpty(m_cfg.Protocol) && cmbProtocol.SelectedItem.ToString() != m_cfg.Protocol)
            {
                Port.SendCmd(string.Format("OP {0} prot {1}", m_cfg.m_nId, cmbProtocol.SelectedItem), false);
            }
            
        }
        /// <summary>
        /// Sends the add command built from telegramSelect1's current choice. The list view updates
        /// only through a later refresh. With the default rate 1, lever arm 2 and AHRS on port id
        /// 1, it sends "op 1 msg + &lt;name&gt; 1 rp 2 src 0".
        /// </summary>
        private void btnAddMsg_Click(object sender, EventArgs e)
        {
            // src is 1 for anything but AHRS, but the LOG branch does not send it.
            var src = rbAhrs.Checked ? 0 : 1;
            // Uid carries both the telegram id, which is resolved to its name, and the lever arm
            // id.
            var tu = telegramSelect1.Uid;
            // The LOG button switches the verb from "op" to "log".
            if (rbLog.Checked)
            {
                // Log messages carry only the type. Rate, lever arm and source are not sent.
                Port.SendCmd(string.Format("log {0} msg + {1}", m_cfg.m_nId, TelegramCfg.FindTelegramFromId(tu.Msg).m_sName), false);
            }
            else
            {
                // The rate is the decimal from nudMsgRate, shown to three decimal places.
                Port.SendCmd(string.Format("op {0} msg + {1} {2} rp {3} src {4}", m_cfg.m_nId, TelegramCfg.FindTelegramFromId(tu.Msg).m_sName, nudMsgRate.Value, tu.LeverArm, src), false);
            }
            
        }

        /// <summary>
        /// Acts on the first selected row only; lvMsgs keeps the default multi-select.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvMsgs.SelectedItems.Count > 0)
            {                
                CommMsg cacsm = lvMsgs.SelectedItems[0].Tag as CommMsg;
                // The designer's sample rows have no Tag, so nothing is sent for them.
                if (cacsm != null)
                {
                    var ft = telegramSelect1.Uid;
                    if (rbLog.Checked)
                    {
                        Port.SendCmd(string.Format("log {0} msg - {1}", m_cfg.m_nId, TelegramCfg.FindTelegramFromId(ft.Msg).m_sName), false);
                    }
                    else
                    {
                        // The message type and lever arm come from the selector above, not from
                        // the selected row. Only the source is taken from the row.
                        Port.SendCmd(string.Format("op {0} msg - {1} lid {2} src {3}", m_cfg.m_nId, TelegramCfg.FindTelegramFromId(ft.Msg).m_sName, ft.LeverArm, cacsm.m_src), false);
                    }
                    // This asks the device to report the port's messages again. The list view
                    // itself is only rebuilt in RefreshDisplay.
                    Port.SendCmd(string.Format("op {0} list", m_cfg.m_nId), false);
                }                
            }            
        }

        /// <summary>
        /// Adds an input aiding built from the message and lever arm combo boxes. The new entry
        /// appears only after a later refresh.
        /// </summary>
        private void btnAddAiding_Click(object sender, EventArgs e)
        {
            LeverArmCfg l = cmbInLever.SelectedItem as LeverArmCfg;
            if (l!=null)
            {
                // Nothing is sent unless a lever arm is selected. The lever arm goes by its Id.
                Port.SendCmd(string.Format("in {0} msg + {1} rp {2}", m_cfg.m_nId, cmbInMsg.SelectedItem,l.m_nId), false);
            }
        }

        /// <summary>
        /// Removes the single selected aiding row; lvAiding has MultiSelect off.
        /// </summary>
        private void btnDeleteAiding_Click(object sender, EventArgs e)
        {
            if (lvAiding.SelectedItems.Count > 0)
            {
                AidingMsg aim = lvAiding.SelectedItems[0].Tag as AidingMsg;
                if (aim != null)
                {                    
                    // Unlike output messages, this removes exactly the selected row, using its own
                    // message and lever arm.
                    Port.SendCmd(string.Format("in {0} msg - {1} rp {2}", m_cfg.m_nId, aim.m_sMsg, aim.m_lever), false);
                    // Asks the device to report the port's aiding list again. The list view is
                    // rebuilt only when RefreshDisplay runs.
                    Port.SendCmd(string.Format("in {0} list", m_cfg.m_nId), false);
                }
            }
        }

        /// <summary>
        /// All three source buttons share this handler. It fires on both check and uncheck, and
        /// only the button now checked sets the filter.
        /// </summary>
        private void rbAhrs_CheckedChanged(object sender, EventArgs e)
        {
            // Starts at None, so if no button is checked the selector gets no filter. Exactly one
            // flag is added otherwise.
            var filter = TelegramCfg.TelegramFilters.None;
            if (rbAhrs.Checked)
            {
                filter |= TelegramCfg.TelegramFilters.AHRSout;
            }
            else if (rbTeldetra.Checked)
            {
                filter |= TelegramCfg.TelegramFilters.INSout;
            }
            else if (rbLog.Checked)
            {
                filter |= TelegramCfg.TelegramFilters.Logger;
            }
            telegramSelect1.ApplyFilter(filter);
        }

        /// <summary>
        /// Each time the host enables the page, Parser and CommCfg are initialised again. Nothing
        /// is done on disable.
        /// </summary>
        private void ucLsComms_EnabledChanged(object sender, EventArgs e)
        {
            if( Enabled)
            { 
                Initialise();
            }

            
        }        

        /// <summary>
        /// Standard designer disposal of the components container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The sample rows added here are replaced once RefreshDisplay runs for a selected port.
        /// </summary>
        private void InitializeComponent()
        {
            ListViewItem listViewItem1 = new ListViewItem(new string[] { "INGGA", "20Hz", "Bridge (2)" }, -1);
            ListViewItem listViewItem2 = new ListViewItem(new string[] { "TSS2", "1 Hz", "HeliDeck (5)" }, -1);
            ListViewItem listViewItem3 = new ListViewItem(new string[] { "GPS", "GPS Station (1)" }, -1);
            ListViewItem listViewItem4 = new ListViewItem(new string[] { "ZDA", "None (0)" }, -1);
            this.cmbSerialStop = new ComboBox();
            this.cmbSerialParity = new ComboBox();
            this.cmbSerialBaud = new ComboBox();
            this.cmbSerialComm = new ComboBox();
            this.label1 = new Label();
            this.cmbSerialData = new ComboBox();
            this.label2 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.tabPage2 = new TabPage();
            this.splitContainer1 = new SplitContainer();
            this.lvMsgs = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.btnDelete = new Button();
            this.btnAddMsg = new Button();
            this.groupBox5 = new GroupBox();
            this.rbLog = new RadioButton();
            this.telegramSelect1 = new TelegramSelect();
            this.label15 = new Label();
            this.rbTeldetra = new RadioButton();
            this.rbAhrs = new RadioButton();
            this.nudMsgRate = new NumericUpDown();
            this.tabPage1 = new TabPage();
            this.groupBox4 = new GroupBox();
            this.cbPower = new CheckBox();
            this.cbBinary = new CheckBox();
            this.cbEnabled = new CheckBox();
            this.cbEcho = new CheckBox();
            this.groupBox3 = new GroupBox();
            this.lblProtocol = new Label();
            this.cmbProtocol = new ComboBox();
            this.cmbData = new ComboBox();
            this.cmbStop = new ComboBox();
            this.cmbParity = new ComboBox();
            this.cmbBaud = new ComboBox();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.tabControl1 = new TabControl();
            this.tabPage3 = new TabPage();
            this.splitContainer2 = new SplitContainer();
            this.lvAiding = new ListView();
            this.columnHeader7 = new ColumnHeader();
            this.columnHeader8 = new ColumnHeader();
            this.btnDeleteAiding = new Button();
            this.btnAddAiding = new Button();
            this.groupBox1 = new GroupBox();
            this.label7 = new Label();
            this.label8 = new Label();
            this.cmbInLever = new ComboBox();
            this.cmbInMsg = new ComboBox();
            this.lblTitle = new Label();
            this.tabPage2.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((ISupportInitialize)(this.nudMsgRate)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbSerialStop
            // 
            this.cmbSerialStop.FormattingEnabled = true;
            this.cmbSerialStop.Location = new Point(136, 107);
            this.cmbSerialStop.Name = "cmbSerialStop";
            this.cmbSerialStop.Size = new Size(86, 21);
            this.cmbSerialStop.TabIndex = 8;
            // 
            // cmbSerialParity
            // 
            this.cmbSerialParity.FormattingEnabled = true;
            this.cmbSerialParity.Location = new Point(135, 77);
            this.cmbSerialParity.Name = "cmbSerialParity";
            this.cmbSerialParity.Size = new Size(87, 21);
            this.cmbSerialParity.TabIndex = 7;
            // 
            // cmbSerialBaud
            // 
            this.cmbSerialBaud.FormattingEnabled = true;
            this.cmbSerialBaud.Location = new Point(137, 46);
            this.cmbSerialBaud.Name = "cmbSerialBaud";
            this.cmbSerialBaud.Size = new Size(85, 21);
            this.cmbSerialBaud.TabIndex = 6;
            // 
            // cmbSerialComm
            // 
            this.cmbSerialComm.FormattingEnabled = true;
            this.cmbSerialComm.Location = new Point(138, 16);
            this.cmbSerialComm.Name = "cmbSerialComm";
            this.cmbSerialComm.Size = new Size(84, 21);
            this.cmbSerialComm.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(21, 100);
            this.label1.Name = "label1";
            this.label1.Size = new Size(48, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Stop bits";
            // 
            // cmbSerialData
            // 
            this.cmbSerialData.FormattingEnabled = true;
            this.cmbSerialData.Location = new Point(136, 137);
            this.cmbSerialData.Name = "cmbSerialData";
            this.cmbSerialData.Size = new Size(85, 21);
            this.cmbSerialData.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(21, 128);
            this.label2.Name = "label2";
            this.label2.Size = new Size(49, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Data bits";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(21, 72);
            this.label5.Name = "label5";
            this.label5.Size = new Size(33, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Parity";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(21, 44);
            this.label4.Name = "label4";
            this.label4.Size = new Size(58, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Baud Rate";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(21, 16);
            this.label3.Name = "label3";
            this.label3.Size = new Size(58, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Comm Port";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.splitContainer1);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(565, 380);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Output Messages";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.lvMsgs);
            this.splitContainer1.Panel2.Controls.Add(this.btnDelete);
            this.splitContainer1.Panel2.Controls.Add(this.btnAddMsg);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox5);
            this.splitContainer1.Panel2MinSize = 100;
            this.splitContainer1.Size = new Size(559, 374);
            this.splitContainer1.SplitterDistance = 270;
            this.splitContainer1.TabIndex = 2;
            // 
            // lvMsgs
            // 
            this.lvMsgs.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader6});
            this.lvMsgs.Dock = DockStyle.Fill;
            this.lvMsgs.FullRowSelect = true;
            this.lvMsgs.GridLines = true;
            this.lvMsgs.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvMsgs.Items.AddRange(new ListViewItem[] {
            listViewItem1,
            listViewItem2});
            this.lvMsgs.Location = new Point(0, 0);
            this.lvMsgs.Name = "lvMsgs";
            this.lvMsgs.Size = new Size(559, 270);
            this.lvMsgs.TabIndex = 3;
            this.lvMsgs.UseCompatibleStateImageBehavior = false;
            this.lvMsgs.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Message";
            this.columnHeader1.Width = 93;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Rate (Hz)";
            this.columnHeader2.Width = 53;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Source ID";
            this.columnHeader3.Width = 83;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Type";
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = AnchorStyles.Right;
            this.btnDelete.Location = new Point(457, 45);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(88, 34);
            this.btnDelete.TabIndex = 17;
            this.btnDelete.Text = "Delete Message";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnAddMsg
            // 
            this.btnAddMsg.Anchor = AnchorStyles.Right;
            this.btnAddMsg.Location = new Point(457, 10);
            this.btnAddMsg.Name = "btnAddMsg";
            this.btnAddMsg.Size = new Size(88, 29);
            this.btnAddMsg.TabIndex = 16;
            this.btnAddMsg.Text = "Add Message";
            this.btnAddMsg.UseVisualStyleBackColor = true;
            this.btnAddMsg.Click += new EventHandler(this.btnAddMsg_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.groupBox5.Controls.Add(this.rbLog);
            this.groupBox5.Controls.Add(this.telegramSelect1);
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Controls.Add(this.rbTeldetra);
            this.groupBox5.Controls.Add(this.rbAhrs);
            this.groupBox5.Controls.Add(this.nudMsgRate);
            this.groupBox5.Location = new Point(3, 2);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(448, 95);
            this.groupBox5.TabIndex = 13;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "New Message";
            // 
            // rbLog
            // 
            this.rbLog.AutoSize = true;
            this.rbLog.Location = new Point(116, 20);
            this.rbLog.Name = "rbLog";
            this.rbLog.Size = new Size(47, 17);
            this.rbLog.TabIndex = 22;
            this.rbLog.TabStop = true;
            this.rbLog.Tag = "1";
            this.rbLog.Text = "LOG";
            this.rbLog.UseVisualStyleBackColor = true;
            this.rbLog.CheckedChanged += new EventHandler(this.rbAhrs_CheckedChanged);
            // 
            // telegramSelect1
            // 
            this.telegramSelect1.Location = new Point(169, 16);
            this.telegramSelect1.Name = "telegramSelect1";
            this.telegramSelect1.Size = new Size(273, 73);
            this.telegramSelect1.TabIndex = 21;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(9, 51);
            this.label15.Name = "label15";
            this.label15.Size = new Size(33, 13);
            this.label15.TabIndex = 20;
            this.label15.Text = "Rate:";
            // 
            // rbTeldetra
            // 
            this.rbTeldetra.AutoSize = true;
            this.rbTeldetra.Location = new Point(67, 20);
            this.rbTeldetra.Name = "rbTeldetra";
            this.rbTeldetra.Size = new Size(43, 17);
            this.rbTeldetra.TabIndex = 19;
            this.rbTeldetra.TabStop = true;
            this.rbTeldetra.Tag = "1";
            this.rbTeldetra.Text = "TELDETRA";
            this.rbTeldetra.UseVisualStyleBackColor = true;
            this.rbTeldetra.CheckedChanged += new EventHandler(this.rbAhrs_CheckedChanged);
            // 
            // rbAhrs
            // 
            this.rbAhrs.AutoSize = true;
            this.rbAhrs.Location = new Point(6, 20);
            this.rbAhrs.Name = "rbAhrs";
            this.rbAhrs.Size = new Size(55, 17);
            this.rbAhrs.TabIndex = 18;
            this.rbAhrs.TabStop = true;
            this.rbAhrs.Tag = "0";
            this.rbAhrs.Text = "AHRS";
            this.rbAhrs.UseVisualStyleBackColor = true;
            this.rbAhrs.CheckedChanged += new EventHandler(this.rbAhrs_CheckedChanged);
            // 
            // nudMsgRate
            // 
            this.nudMsgRate.DecimalPlaces = 3;
            this.nudMsgRate.Location = new Point(48, 49);
            this.nudMsgRate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudMsgRate.Name = "nudMsgRate";
            this.nudMsgRate.Size = new Size(72, 20);
            this.nudMsgRate.TabIndex = 14;
            this.nudMsgRate.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(565, 380);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Comms";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cbPower);
            this.groupBox4.Controls.Add(this.cbBinary);
            this.groupBox4.Controls.Add(this.cbEnabled);
            this.groupBox4.Controls.Add(this.cbEcho);
            this.groupBox4.Location = new Point(26, 199);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(220, 98);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Port Properties";
            // 
            // cbPower
            // 
            this.cbPower.AutoSize = true;
            this.cbPower.Location = new Point(108, 65);
            this.cbPower.Name = "cbPower";
            this.cbPower.Size = new Size(98, 17);
            this.cbPower.TabIndex = 19;
            this.cbPower.Text = "Power Enabled";
            this.cbPower.UseVisualStyleBackColor = true;
            // 
            // cbBinary
            // 
            this.cbBinary.AutoSize = true;
            this.cbBinary.Location = new Point(6, 19);
            this.cbBinary.Name = "cbBinary";
            this.cbBinary.Size = new Size(136, 17);
            this.cbBinary.TabIndex = 3;
            this.cbBinary.Text = "Binary Message Format";
            this.cbBinary.UseVisualStyleBackColor = true;
            // 
            // cbEnabled
            // 
            this.cbEnabled.AutoSize = true;
            this.cbEnabled.Location = new Point(6, 65);
            this.cbEnabled.Name = "cbEnabled";
            this.cbEnabled.Size = new Size(65, 17);
            this.cbEnabled.TabIndex = 1;
            this.cbEnabled.Text = "Enabled";
            this.cbEnabled.UseVisualStyleBackColor = true;
            // 
            // cbEcho
            // 
            this.cbEcho.AutoSize = true;
            this.cbEcho.Location = new Point(6, 42);
            this.cbEcho.Name = "cbEcho";
            this.cbEcho.Size = new Size(51, 17);
            this.cbEcho.TabIndex = 0;
            this.cbEcho.Text = "Echo";
            this.cbEcho.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblProtocol);
            this.groupBox3.Controls.Add(this.cmbProtocol);
            this.groupBox3.Controls.Add(this.cmbData);
            this.groupBox3.Controls.Add(this.cmbStop);
            this.groupBox3.Controls.Add(this.cmbParity);
            this.groupBox3.Controls.Add(this.cmbBaud);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Location = new Point(26, 32);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(220, 161);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Serial Settings";
            // 
            // lblProtocol
            // 
            this.lblProtocol.AutoSize = true;
            this.lblProtocol.Location = new Point(6, 134);
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.Size = new Size(46, 13);
            this.lblProtocol.TabIndex = 19;
            this.lblProtocol.Text = "Protocol";
            // 
            // cmbProtocol
            // 
            this.cmbProtocol.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbProtocol.FormattingEnabled = true;
            this.cmbProtocol.Items.AddRange(new object[] {
            "232",
            "485F",
            "485H"});
            this.cmbProtocol.Location = new Point(123, 131);
            this.cmbProtocol.Name = "cmbProtocol";
            this.cmbProtocol.Size = new Size(83, 21);
            this.cmbProtocol.TabIndex = 18;
            // 
            // cmbData
            // 
            this.cmbData.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbData.FormattingEnabled = true;
            this.cmbData.Location = new Point(122, 104);
            this.cmbData.Name = "cmbData";
            this.cmbData.Size = new Size(84, 21);
            this.cmbData.TabIndex = 17;
            // 
            // cmbStop
            // 
            this.cmbStop.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStop.FormattingEnabled = true;
            this.cmbStop.Items.AddRange(new object[] {
            "1",
            "2"});
            this.cmbStop.Location = new Point(122, 74);
            this.cmbStop.Name = "cmbStop";
            this.cmbStop.Size = new Size(84, 21);
            this.cmbStop.TabIndex = 16;
            // 
            // cmbParity
            // 
            this.cmbParity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbParity.FormattingEnabled = true;
            this.cmbParity.Location = new Point(122, 44);
            this.cmbParity.Name = "cmbParity";
            this.cmbParity.Size = new Size(84, 21);
            this.cmbParity.TabIndex = 15;
            // 
            // cmbBaud
            // 
            this.cmbBaud.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBaud.FormattingEnabled = true;
            this.cmbBaud.Location = new Point(122, 13);
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.Size = new Size(84, 21);
            this.cmbBaud.TabIndex = 14;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(6, 107);
            this.label10.Name = "label10";
            this.label10.Size = new Size(49, 13);
            this.label10.TabIndex = 13;
            this.label10.Text = "Data bits";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(6, 77);
            this.label11.Name = "label11";
            this.label11.Size = new Size(48, 13);
            this.label11.TabIndex = 12;
            this.label11.Text = "Stop bits";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(6, 47);
            this.label12.Name = "label12";
            this.label12.Size = new Size(33, 13);
            this.label12.TabIndex = 11;
            this.label12.Text = "Parity";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(6, 16);
            this.label13.Name = "label13";
            this.label13.Size = new Size(58, 13);
            this.label13.TabIndex = 10;
            this.label13.Text = "Baud Rate";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new Point(0, 26);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(573, 406);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.splitContainer2);
            this.tabPage3.Location = new Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new Size(565, 380);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Input Messages";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.lvAiding);
            this.splitContainer2.Panel1MinSize = 100;
            this.splitContainer2.Panel2.Controls.Add(this.btnDeleteAiding);
            this.splitContainer2.Panel2.Controls.Add(this.btnAddAiding);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer2.Size = new Size(559, 374);
            this.splitContainer2.SplitterDistance = 280;
            this.splitContainer2.TabIndex = 2;
            // 
            // lvAiding
            // 
            this.lvAiding.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader8});
            this.lvAiding.Dock = DockStyle.Fill;
            this.lvAiding.FullRowSelect = true;
            this.lvAiding.GridLines = true;
            this.lvAiding.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvAiding.Items.AddRange(new ListViewItem[] {
            listViewItem3,
            listViewItem4});
            this.lvAiding.Location = new Point(0, 0);
            this.lvAiding.MultiSelect = false;
            this.lvAiding.Name = "lvAiding";
            this.lvAiding.Size = new Size(559, 280);
            this.lvAiding.TabIndex = 5;
            this.lvAiding.UseCompatibleStateImageBehavior = false;
            this.lvAiding.View = View.Details;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Message";
            this.columnHeader7.Width = 88;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "(Id) Lever Arm";
            this.columnHeader8.Width = 96;
            // 
            // btnDeleteAiding
            // 
            this.btnDeleteAiding.Location = new Point(204, 43);
            this.btnDeleteAiding.Name = "btnDeleteAiding";
            this.btnDeleteAiding.Size = new Size(77, 34);
            this.btnDeleteAiding.TabIndex = 16;
            this.btnDeleteAiding.Text = "Delete Aiding";
            this.btnDeleteAiding.UseVisualStyleBackColor = true;
            this.btnDeleteAiding.Click += new EventHandler(this.btnDeleteAiding_Click);
            // 
            // btnAddAiding
            // 
            this.btnAddAiding.Location = new Point(204, 8);
            this.btnAddAiding.Name = "btnAddAiding";
            this.btnAddAiding.Size = new Size(77, 29);
            this.btnAddAiding.TabIndex = 15;
            this.btnAddAiding.Text = "Add Aiding";
            this.btnAddAiding.UseVisualStyleBackColor = true;
            this.btnAddAiding.Click += new EventHandler(this.btnAddAiding_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.cmbInLever);
            this.groupBox1.Controls.Add(this.cmbInMsg);
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(195, 77);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "New Message";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(25, 45);
            this.label7.Name = "label7";
            this.label7.Size = new Size(58, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Lever Arm:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(6, 16);
            this.label8.Name = "label8";
            this.label8.Size = new Size(80, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Message Type:";
            // 
            // cmbInLever
            // 
            this.cmbInLever.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbInLever.FormattingEnabled = true;
            this.cmbInLever.Location = new Point(92, 42);
            this.cmbInLever.Name = "cmbInLever";
            this.cmbInLever.Size = new Size(91, 21);
            this.cmbInLever.TabIndex = 13;
            // 
            // cmbInMsg
            // 
            this.cmbInMsg.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbInMsg.FormattingEnabled = true;
            this.cmbInMsg.Location = new Point(92, 13);
            this.cmbInMsg.Name = "cmbInMsg";
            this.cmbInMsg.Size = new Size(91, 21);
            this.cmbInMsg.TabIndex = 12;
            // 
            // lblTitle
            // 
            this.lblTitle.BorderStyle = BorderStyle.Fixed3D;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.FlatStyle = FlatStyle.Popup;
            this.lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(573, 23);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ucPortSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.tabControl1);
            this.Name = "ucPortSettings";
            this.Size = new Size(573, 432);
            this.Load += new EventHandler(this.ucLsComms_Load);
            this.EnabledChanged += new EventHandler(this.ucLsComms_EnabledChanged);
            this.VisibleChanged += new EventHandler(this.ucLsComms_VisibleChanged);
            this.tabPage2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((ISupportInitialize)(this.nudMsgRate)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
