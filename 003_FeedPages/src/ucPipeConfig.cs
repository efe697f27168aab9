/*
 * Edits one pipe of the shared hub config. On Load, and outside the designer only, it fetches the
 * management port and config and subscribes to config reloads, selected-pipe changes, pipe status
 * and apply requests. It then draws the display. Each of these notices leads to PipeUpdated, which
 * reads SelectedPipe again and moves onto the UI thread before refreshDisplay rewrites the
 * controls. refreshDisplay sets m_bUpdatingDisplay while it writes to the controls, so those
 * writes do not count as user edits. User edits only set m_bModified, and ApplyConfig later sends
 * just the fields that differ from the stored pipe.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HubConfig;
using ZalviZo;
using PageInterfaces;

namespace FeedPages
{
    /// <summary>
    /// Edits the pipe whose id is the hub config's SelectedPipe. Field edits go to the hub through
    /// ApplyConfig when Apply is pressed; enable and disable are sent at once.
    /// </summary>
    public class ucPipeConfig : UserControl
    {
        private HubConfigMain m_Config;
        private ManagementPort m_Port;

        /// <summary>
        /// Pipe found by refreshDisplay, and the baseline that ApplyConfig compares against. It
        /// stays null until a pipe id greater than zero is found.
        /// </summary>
        private PipeConfig m_PipeCfg;
        private bool m_bModified = false;
        /// <summary>
        /// True while refreshDisplay writes to the controls, so that Property_Changed and
        /// cbEnabled_CheckedChanged ignore the change events this raises.
        /// </summary>
        private bool m_bUpdatingDisplay;
        /// <summary>
        /// Copied from SelectedPipe. A value of 0 means no pipe, and refreshDisplay then leaves the
        /// controls as they are.
        /// </summary>
        public ushort m_nId;

        private System.ComponentModel.IContainer components;
        private ToolStripContainer toolStripContainer1;
        private SplitContainer splitC1;
        private Label lblPipeName;
        private ComboBox cmbDestPort;
        private ComboBox cmbInPort;
        private TextBox tbName;
        private Label label4;
        private Label label2;
        private Label label1;
        private CheckBox cbEnabled;
        private TelegramSelect tgSelect;
        private Button btnApply;

        public ucPipeConfig()
        {
            InitializeComponent();
        }

        #region Load

        /// <summary>
        /// The DesignMode check keeps the forms designer from reaching the hub config and port.
        /// </summary>
        private void ucPipeConfig_Load(object sender, System.EventArgs e)
        {
            if (!DesignMode)
            {
                Initialise();
                PipeUpdated();
            }
        }
        #endregion

        #region Init

        /// <summary>
        /// The port is fetched only once, while the config is fetched again on each call.
        /// </summary>
        public void Initialise()
        {
            if (m_Port == null) m_Port = ManagementPort.GetPort();

            m_Config = HubConfigMain.GetConfig();
            m_Config.SubscribeConfigDelegate(ConfigUpdate);
            m_Config.SubscribeToSelectedPipeChanged(PipeUpdated);
            m_Config.SubscribePipeStatus(PipeStatusUpdate);
            m_Config.SubscribeToApplyPipeConfig(ApplyConfig);
        }

        /// <summary>
        /// Null reports and status for other pipes are ignored. Only the pipe on show is redrawn.
        /// </summary>
        private void PipeStatusUpdate(PipeConfig ps)
        {
            if (ps != null)
            {
                if (ps.m_Uid == m_nId)
                {
                    if (InvokeRequired == true)
                    {
                        BeginInvoke (new GenericPage.PropertyChangedHandler(PipeUpdated));
                    }
                    else
                    {
                        PipeUpdated();
                    }

                }
            }
        }

        /// <summary>
        /// BeginInvoke is used even on the UI thread, so the redraw waits until the queued call
        /// runs.
        /// </summary>
        private void ConfigUpdate(PortConfig pc, PipeDrawer pp)
        {
            // A full reload comes as (null, null), as ucFeedConfig takes it.
            if ((pc == null && pp == null) || (pp != null && pp.m_Uid == m_nId))
            {
                BeginInvoke(new GenericPage.PropertyChangedHandler(PipeUpdated));
            }
        }

        /// <summary>
        /// SelectedPipe is read before the thread check. Off the UI thread, a zero id causes no
        /// redraw at all.
        /// </summary>
        private void PipeUpdated()
        {
            m_nId = m_Config.SelectedPipe;
            if (InvokeRequired == true)
            {
                if (m_nId > 0)
                {
                    BeginInvoke(new GenericPage.PropertyChangedHandler(PipeUpdated));
                }
            }
            else
            {
                refreshDisplay();
            }
        }

        private void refreshDisplay()
        {
            if (m_nId > 0)
            {
                m_bUpdatingDisplay = true;

                m_PipeCfg = m_Config.FindPipeFromId(m_nId);

                if (m_PipeCfg != null)
                {
                    // Update label
                    lblPipeName.Text = m_PipeCfg.Name;

                    tbName.Text = m_PipeCfg.Name;
                    cmbInPort.Items.Clear();
                    cmbDestPort.Items.Clear();

                    // If the pipe's port is hidden or not found, the index stays 0 and the first
                    // listed port is selected.
                    int nCurrIndex = 0;
                    int nDestIndex = 0;
                    int nIndex;

                    // Ports named with a leading '_' are left out unless m_bShowHubPorts is set.
                    // Both lists get the same names in the same order, so the index returned by
                    // cmbDestPort is valid for cmbInPort too.
                    foreach (PortConfig pc in m_Config.m_PortList)
                    {
                        if (!(pc.Name[0] == '_' && !m_Config.m_bShowHubPorts))
                        {
                            nIndex = cmbDestPort.Items.Add(pc.Name);
                            cmbInPort.Items.Add(pc.Name);

                            if (pc.Uid == m_PipeCfg.InPort)
                            {
                                nCurrIndex = nIndex;
                            }
                            if (pc.Uid == m_PipeCfg.OutPort)
                            {
                                nDestIndex = nIndex;
                            }
                        }
                    }

                    if (cmbDestPort.Items.Count > 0)
                    {
                        cmbDestPort.SelectedIndex = nDestIndex;
                    }

                    if (cmbInPort.Items.Count > 0)
                    {
                        cmbInPort.SelectedIndex = nCurrIndex;
                    }

                    // If both ends are "Lodestar", AllToHub is applied last.
                    if ((string)cmbInPort.SelectedItem == "Lodestar")
                    {
                        tgSelect.ApplyFilter(TelegramCfg.TelegramFilters.AllFromHub);
                    }

                    if ((string)cmbDestPort.SelectedItem == "Lodestar")
                    {
                        tgSelect.ApplyFilter(TelegramCfg.TelegramFilters.AllToHub);
                    }

                    // The Uid is set after the filters are applied, the same order
                    // Property_Changed keeps.
                    tgSelect.Uid = m_PipeCfg.Filter;

                    cbEnabled.Checked = m_PipeCfg.bEnabled;
                }

                m_bUpdatingDisplay = false;
            }
        }
        #endregion

        #region Property Changed

        /// <summary>
        /// Runs for name edits and for both port selections. The selector's Uid is saved and put
        /// back because ApplyFilter is called in between.
        /// </summary>
        private void Property_Changed(object sender, System.EventArgs e)
        {
            if (!m_bUpdatingDisplay && m_PipeCfg != null)
            {
                var uid = tgSelect.Uid;

                if ((string)cmbInPort.SelectedItem == "Lodestar")
                {
                    tgSelect.ApplyFilter(TelegramCfg.TelegramFilters.AllFromHub);
                }

                if ((string)cmbDestPort.SelectedItem == "Lodestar")
                {
                    tgSelect.ApplyFilter(TelegramCfg.TelegramFilters.AllToHub);
                }

                tgSelect.Uid = uid;

                m_bModified = true;
            }
        }

        /// <summary>
        /// Changes in the telegram selector count even if m_bModified is clear. Fields that did not
        /// change are left unset on the new PipeCfg. After sending, the hub config is requested
        /// again.
        /// </summary>
        private void ApplyConfig()
        {
            if (m_bModified || tgSelect.bModified)
            {
                PipeCfg pc = new PipeCfg(m_nId);

                if (tbName.Text != m_PipeCfg.Name)
                {
                    pc.sName = tbName.Text;
                }

                string strSelType = (string)cmbInPort.SelectedItem;
                PortConfig cfg = m_Config.FindPortFromName(strSelType);
                if (cfg.Uid != m_PipeCfg.InPort)
                {
                    pc.InPort = cfg.Uid;
                }

                strSelType = (string)cmbDestPort.SelectedItem;
                cfg = m_Config.FindPortFromName(strSelType);
                if (cfg.Uid != m_PipeCfg.OutPort)
                {
                    pc.OutPort = cfg.Uid;
                }

                if (!m_PipeCfg.Filter.Equals(tgSelect.Uid))
                {
                    pc.sFilter = tgSelect.Uid.ToString();
                }

                m_Port.ConfigPipe(pc, null);

                m_bModified = false;
                m_Port.GetConfig(null);
            }
        }

        /// <summary>
        /// Goes through the config's apply event rather than calling ApplyConfig, so every control
        /// subscribed to that config applies its own edits.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            m_Config.FireApplyPipeConfig();
        }

        /// <summary>
        /// Enable and disable are sent as soon as the box changes. Nothing is sent while
        /// refreshDisplay sets the box.
        /// </summary>
        private void cbEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_bUpdatingDisplay)
            {
                if (cbEnabled.CheckState == CheckState.Checked)
                {
                    m_Port.EnablePipe(m_nId, null);
                }
                else
                {
                    m_Port.DisablePipe(m_nId, null);
                }
            }
        }

        /// <summary>
        /// Moves the selector's modified flag into m_bModified when focus leaves, so a later Apply
        /// sees it.
        /// </summary>
        private void ucPipeConfig_Leave(object sender, EventArgs e)
        {
            if (tgSelect.bModified) m_bModified = true;
        }

        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.toolStripContainer1 = new ToolStripContainer();
            this.splitC1 = new SplitContainer();
            this.lblPipeName = new Label();
            this.tgSelect = new TelegramSelect();
            this.cbEnabled = new CheckBox();
            this.btnApply = new Button();
            this.cmbDestPort = new ComboBox();
            this.cmbInPort = new ComboBox();
            this.tbName = new TextBox();
            this.label4 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.splitC1.Panel1.SuspendLayout();
            this.splitC1.Panel2.SuspendLayout();
            this.splitC1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitC1);
            this.toolStripContainer1.ContentPanel.Size = new Size(309, 225);
            this.toolStripContainer1.Dock = DockStyle.Fill;
            this.toolStripContainer1.Location = new Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new Size(309, 250);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // splitC1
            // 
            this.splitC1.Dock = DockStyle.Fill;
            this.splitC1.FixedPanel = FixedPanel.Panel1;
            this.splitC1.IsSplitterFixed = true;
            this.splitC1.Location = new Point(0, 0);
            this.splitC1.Name = "splitC1";
            this.splitC1.Orientation = Orientation.Horizontal;
            this.splitC1.Panel1.Controls.Add(this.lblPipeName);
            this.splitC1.Panel1MinSize = 29;
            this.splitC1.Panel2.Controls.Add(this.tgSelect);
            this.splitC1.Panel2.Controls.Add(this.cbEnabled);
            this.splitC1.Panel2.Controls.Add(this.btnApply);
            this.splitC1.Panel2.Controls.Add(this.cmbDestPort);
            this.splitC1.Panel2.Controls.Add(this.cmbInPort);
            this.splitC1.Panel2.Controls.Add(this.tbName);
            this.splitC1.Panel2.Controls.Add(this.label4);
            this.splitC1.Panel2.Controls.Add(this.label2);
            this.splitC1.Panel2.Controls.Add(this.label1);
            this.splitC1.Size = new Size(309, 225);
            this.splitC1.SplitterDistance = 29;
            this.splitC1.TabIndex = 0;
            // 
            // lblPipeName
            // 
            this.lblPipeName.Dock = DockStyle.Fill;
            this.lblPipeName.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblPipeName.Location = new Point(0, 0);
            this.lblPipeName.Name = "lblPipeName";
            this.lblPipeName.Size = new Size(309, 29);
            this.lblPipeName.TabIndex = 1;
            this.lblPipeName.Text = "Lodestar";
            this.lblPipeName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tgSelect
            // 
            this.tgSelect.Location = new Point(4, 89);
            this.tgSelect.Name = "tgSelect";
            this.tgSelect.Size = new Size(283, 72);
            this.tgSelect.TabIndex = 29;
            // 
            // cbEnabled
            // 
            this.cbEnabled.AutoSize = true;
            this.cbEnabled.Location = new Point(15, 167);
            this.cbEnabled.Name = "cbEnabled";
            this.cbEnabled.Size = new Size(89, 17);
            this.cbEnabled.TabIndex = 28;
            this.cbEnabled.Text = "Pipe Enabled";
            this.cbEnabled.UseVisualStyleBackColor = true;
            this.cbEnabled.CheckedChanged += new EventHandler(this.cbEnabled_CheckedChanged);
            // 
            // btnApply
            // 
            this.btnApply.Location = new Point(190, 163);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(75, 29);
            this.btnApply.TabIndex = 30;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            // 
            // cmbDestPort
            // 
            this.cmbDestPort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDestPort.FormattingEnabled = true;
            this.cmbDestPort.Location = new Point(121, 62);
            this.cmbDestPort.Name = "cmbDestPort";
            this.cmbDestPort.Size = new Size(144, 21);
            this.cmbDestPort.TabIndex = 26;
            this.cmbDestPort.SelectedIndexChanged += new EventHandler(this.Property_Changed);
            // 
            // cmbInPort
            // 
            this.cmbInPort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbInPort.FormattingEnabled = true;
            this.cmbInPort.Location = new Point(121, 35);
            this.cmbInPort.Name = "cmbInPort";
            this.cmbInPort.Size = new Size(144, 21);
            this.cmbInPort.TabIndex = 25;
            this.cmbInPort.SelectedIndexChanged += new EventHandler(this.Property_Changed);
            // 
            // tbName
            // 
            this.tbName.Location = new Point(121, 9);
            this.tbName.Name = "tbName";
            this.tbName.Size = new Size(144, 20);
            this.tbName.TabIndex = 24;
            this.tbName.TextChanged += new EventHandler(this.Property_Changed);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 38);
            this.label4.Name = "label4";
            this.label4.Size = new Size(66, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "Source Port:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 65);
            this.label2.Name = "label2";
            this.label2.Size = new Size(85, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Destination Port:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(38, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Name:";
            // 
            // ucPipeConfig
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.MinimumSize = new Size(309, 246);
            this.Name = "ucPipeConfig";
            this.Size = new Size(309, 250);
            this.Load += new EventHandler(this.ucPipeConfig_Load);
            this.Leave += new EventHandler(this.ucPipeConfig_Leave);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.splitC1.Panel1.ResumeLayout(false);
            this.splitC1.Panel2.ResumeLayout(false);
            this.splitC1.Panel2.PerformLayout();
            this.splitC1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
