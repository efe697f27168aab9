/*
 * Runs a desktop toolbar docked to a screen edge. It shows one status button per hub port and
 * buttons that open the hub and Lodestar windows. On load it subscribes to port-status, config and
 * system-config notifications, shows the hub window and builds the port buttons. Config changes
 * rebuild those buttons through UpdateDisplay, and port status reports find a button by port Uid
 * and swap its indicator image. The window-closing handlers clear the check marks that the toolbar
 * buttons read to choose between showing a window and bringing it to the front.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FeedPages;
using ZalviZo;
using HubConfig;
using HubComms;
using ShellLib;
using LsCommsPage;
using SystemPage;
using HubConfigMain = FeedPages.HubConfigMain;

namespace TeldetraConsole
{
    /// <summary>
    /// Docked bar form; the ApplicationDesktopToolbar base supplies the Edge property that the load
    /// and docking-menu handlers set.
    /// </summary>
    public class TeldetraAppBar : ApplicationDesktopToolbar
    {
        /// <summary>
        /// True while the hub window is open. The hub button sets it and the hub closing handler
        /// clears it.
        /// </summary>
        private bool m_bHubVisible;
        private TeldetraMain m_fmHub = new TeldetraMain();
        private LSConfig m_fmLS = new LSConfig();
        HubConfigMain m_Config;
        private ContextMenuStrip ctmDocking;
        private ToolStripMenuItem tsmLeft;
        private ToolStripMenuItem tsmRight;
        private ToolStripMenuItem tsmTop;
        private ToolStripMenuItem tsmBottom;
        private ToolStrip tsBar;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel tsStatus;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsBtnChart;
        private ToolStripButton tsBtnHubCfg;
        private ToolStripButton tsBtnLodestar;
        private ImageList imgIndicators;
        private ImageList imgLodestars;
        private IContainer components;
        private ToolStripLabel tsType;
        /// <summary>
        /// Holds only the port buttons made by UpdateDisplay, so a rebuild removes exactly these
        /// and leaves the designer items in place.
        /// </summary>
        private List<ToolStripItem> m_tsBtnPorts = new List<ToolStripItem>();

        /// <summary>
        /// Disposing the container also releases the docking menu and both image lists, which were
        /// created with it.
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
        /// The order of imgIndicators matters: UpdateDisplay starts every port at index 0, and
        /// PortStatusUpdated indexes by connection state. SysCfgChanged picks imgLodestars index 1
        /// for surface and 0 otherwise.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeldetraAppBar));
            this.ctmDocking = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRight = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTop = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBar = new System.Windows.Forms.ToolStrip();
            this.tsType = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsStatus = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnChart = new System.Windows.Forms.ToolStripButton();
            this.tsBtnHubCfg = new System.Windows.Forms.ToolStripButton();
            this.tsBtnLodestar = new System.Windows.Forms.ToolStripButton();
            this.imgIndicators = new System.Windows.Forms.ImageList(this.components);
            this.imgLodestars = new System.Windows.Forms.ImageList(this.components);
            this.ctmDocking.SuspendLayout();
            this.tsBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctmDocking
            // 
            this.ctmDocking.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmLeft,
            this.tsmRight,
            this.tsmTop,
            this.tsmBottom});
            this.ctmDocking.Name = "ctmDocking";
            this.ctmDocking.Size = new System.Drawing.Size(120, 92);
            // 
            // tsmLeft
            // 
            this.tsmLeft.Name = "tsmLeft";
            this.tsmLeft.Size = new System.Drawing.Size(119, 22);
            this.tsmLeft.Text = "Left";
            this.tsmLeft.Click += new System.EventHandler(this.tsmLeft_Click);
            // 
            // tsmRight
            // 
            this.tsmRight.Name = "tsmRight";
            this.tsmRight.Size = new System.Drawing.Size(119, 22);
            this.tsmRight.Text = "Right";
            this.tsmRight.Click += new System.EventHandler(this.tsmRight_Click);
            // 
            // tsmTop
            // 
            this.tsmTop.Name = "tsmTop";
            this.tsmTop.Size = new System.Drawing.Size(119, 22);
            this.tsmTop.Text = "Top";
            this.tsmTop.Click += new System.EventHandler(this.tsmTop_Click);
            // 
            // tsmBottom
            // 
            this.tsmBottom.Name = "tsmBottom";
            this.tsmBottom.Size = new System.Drawing.Size(119, 22);
            this.tsmBottom.Text = "Bottom";
            this.tsmBottom.Click += new System.EventHandler(this.tsmBottom_Click);
            // 
            // tsBar
            // 
            this.tsBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsType,
            this.toolStripSeparator1,
            this.toolStripSeparator2,
            this.tsStatus,
            this.toolStripSeparator3,
            this.tsBtnChart,
            this.tsBtnHubCfg,
            this.tsBtnLodestar});
            this.tsBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsBar.Location = new System.Drawing.Point(0, 0);
            this.tsBar.Name = "tsBar";
            this.tsBar.Size = new System.Drawing.Size(256, 52);
            this.tsBar.TabIndex = 1;
            this.tsBar.Text = "toolStrip1";
            // 
            // tsType
            // 
            this.tsType.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsType.Name = "tsType";
            this.tsType.Size = new System.Drawing.Size(34, 49);
            this.tsType.Text = "AHRS";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 52);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 52);
            // 
            // tsStatus
            // 
            this.tsStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsStatus.Name = "tsStatus";
            this.tsStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tsStatus.Size = new System.Drawing.Size(42, 49);
            this.tsStatus.Text = "Status:";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 52);
            // 
            // tsBtnChart
            // 
            this.tsBtnChart.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnChart.Image")));
            this.tsBtnChart.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnChart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnChart.Name = "tsBtnChart";
            this.tsBtnChart.Size = new System.Drawing.Size(40, 49);
            this.tsBtnChart.Text = "Graph";
            this.tsBtnChart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsBtnChart.ToolTipText = "Display Time Series Chart";
            this.tsBtnChart.Click += new System.EventHandler(this.tsBtnChart_Click);
            // 
            // tsBtnHubCfg
            // 
            this.tsBtnHubCfg.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnHubCfg.Image")));
            this.tsBtnHubCfg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnHubCfg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnHubCfg.Name = "tsBtnHubCfg";
            this.tsBtnHubCfg.Size = new System.Drawing.Size(51, 49);
            this.tsBtnHubCfg.Text = "Network";
            this.tsBtnHubCfg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsBtnHubCfg.Click += new System.EventHandler(this.tsBtnHubCfg_Click);
            // 
            // tsBtnLodestar
            // 
            this.tsBtnLodestar.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnLodestar.Image")));
            this.tsBtnLodestar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnLodestar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnLodestar.Name = "tsBtnLodestar";
            this.tsBtnLodestar.Size = new System.Drawing.Size(53, 49);
            this.tsBtnLodestar.Text = "Lodestar";
            this.tsBtnLodestar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsBtnLodestar.Click += new System.EventHandler(this.tsBtnLodestar_Click);
            // 
            // imgIndicators
            // 
            this.imgIndicators.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgIndicators.ImageStream")));
            this.imgIndicators.TransparentColor = System.Drawing.Color.Transparent;
            this.imgIndicators.Images.SetKeyName(0, "red.ico");
            this.imgIndicators.Images.SetKeyName(1, "amber.ico");
            this.imgIndicators.Images.SetKeyName(2, "green.ico");
            this.imgIndicators.Images.SetKeyName(3, "green_nx.ico");
            this.imgIndicators.Images.SetKeyName(4, "green_tx.ico");
            this.imgIndicators.Images.SetKeyName(5, "green_rx.ico");
            // 
            // imgLodestars
            // 
            this.imgLodestars.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLodestars.ImageStream")));
            this.imgLodestars.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLodestars.Images.SetKeyName(0, "Lodestar_subsea.ico");
            this.imgLodestars.Images.SetKeyName(1, "Lodestar_sfc.ico");
            // 
            // TeldetraAppBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(256, 52);
            this.ContextMenuStrip = this.ctmDocking;
            this.Controls.Add(this.tsBar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TeldetraAppBar";
            this.Text = "Lodestar Dashboard";
            this.Load += new System.EventHandler(this.TeldetraAppBar_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TeldetraAppBar_FormClosing);
            this.ctmDocking.ResumeLayout(false);
            this.tsBar.ResumeLayout(false);
            this.tsBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public TeldetraAppBar()
        {
            InitializeComponent();
        }

        private void TeldetraAppBar_Load(object sender, EventArgs e)
        {
            // Init Edge property.
            this.Edge = ShellLib.ApplicationDesktopToolbar.AppBarEdges.Bottom;
            // Bottom is a horizontal edge, so the strip keeps the horizontal layout, as the
            // docking handlers do.
            tsBar.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            // Monitor forms closing
            m_fmHub.FormClosing += new FormClosingEventHandler(m_fmHub_FormClosing);
            m_fmLS.FormClosing += new FormClosingEventHandler(m_fmLS_FormClosing);
            // Subscribe for updates
            m_Config = HubConfigMain.GetConfig();
            // The handlers move work to the UI thread themselves: port status through Invoke,
            // config changes through BeginInvoke.
            m_Config.SubscribePortStatus(new HubConfigMain.UpdatePortStatus(PortStatusUpdated));
            m_Config.SubscribeConfigDelegate(new HubConfigMain.UpdateConfigDelegate(ConfigUpdated));
            SystemPage.SystemCfg.SubscribeToListChanged(new PageInterfaces.GenericPage.PropertyChangedHandler(SysCfgChanged));
            // Display the Hub by default.
            m_fmHub.Show();
            m_bHubVisible = true;
            tsBtnHubCfg.Checked = true;
            // The Lodestar window is shown and then hidden, so its check mark stays clear until a
            // Lodestar port appears or the button is clicked.
            m_fmLS.Show();
            this.ShowInTaskbar = false;
            m_fmHub.Tag = this;
            m_fmLS.Hide();
            // The hub may have reported its ports while the bar was loading, before it subscribed.
            UpdateDisplay();
        }
        
        // SystemPage.SystemCfg.SubscribeToListChanged -> SysCfgChanged
        private void SysCfgChanged()
        {
            // Sets the type label from the firmware text and picks the surface or subsea icon. Any
            // exception, such as a null m_sType, is swallowed, so the label keeps its old content.
            SystemPage.SystemCfg scfg = SystemPage.SystemCfg.GetCfg();
            try
            {
                if (scfg != null)
                {
                    tsType.Text = scfg.ConvertFirmware();
                    if (scfg.m_sType.Contains("SURFACE"))
                        tsType.Image = imgLodestars.Images[1];
                    else
                        tsType.Image = imgLodestars.Images[0];
                }
            }
            catch (Exception)
            {
            }
        }

        //
        // Adjust the IO Buttons
        //
        private void ConfigUpdated(HubConfig.PortConfig pc, PipeDrawer pp)
        {
            // Both arguments are ignored because the whole button list is rebuilt. BeginInvoke
            // queues the rebuild without blocking the caller.
            BeginInvoke(new PageInterfaces.GenericPage.PropertyChangedHandler(UpdateDisplay));
        }

        private void UpdateDisplay()
        {
            try
            {
                // Remove existing buttons
                foreach (ToolStripItem item in m_tsBtnPorts)
                {
                    tsBar.Items.Remove(item);
                }
                m_tsBtnPorts.Clear();
                ToolStripButton tsb = null;
                // New buttons are inserted just before the second separator, in port-list order.
                // For example, with ports A and B the items run tsType, sep1, A, B, sep2.
                int iInd = tsBar.Items.IndexOf(toolStripSeparator2);
                bool bConnected = false;
                // Redraw tool strip with required machinery
                foreach (HubConfig.PortConfig pc in m_Config.m_PortList)
                {
                    // Names starting with an underscore, such as the "_Mon01" ports the chart
                    // button makes, stay hidden unless m_bShowHubPorts is set. An empty name
                    // throws here, and the catch leaves the bar part-built.
                    if ((pc.Name[0] != '_') || (m_Config.m_bShowHubPorts))
                    {
                        tsb = new ToolStripButton(pc.Name, imgIndicators.Images[0]);
                        tsb.AutoToolTip = true;
                        tsb.DisplayStyle = ToolStripItemDisplayStyle.Image;
                        tsb.Tag = pc;
                        tsb.ToolTipText = pc.Name;
                        tsBar.Items.Insert(iInd, tsb);
                        m_tsBtnPorts.Add(tsb);
                        iInd++;
                        // Only an exact "Lodestar" name counts. Finding one shows and checks the
                        // Lodestar window, but nothing here ever hides it.
                        if (pc.Name == "Lodestar")
                        {
                            bConnected = true;
                        }
                    }
                }
                if ((m_fmLS != null) && bConnected)
                {
                    m_fmLS.Show();
                    tsBtnLodestar.Checked = true;
                }
            }
            catch (Exception)
            {
            }
        }
        
        //
        // HubConfigMain.SubscribePortStatus 
        // PortStatusUpdated
        //
        private void PortStatusUpdated(HubComms.HubPortReport ps)
        {
            // The report is resent to the UI thread synchronously. It is dropped if the form is
            // closing or the report is null.
            if (InvokeRequired)
            {
                if ((IsDisposed == false) && (Disposing == false) && (ps != null))
                {
                    Invoke(new HubConfigMain.UpdatePortStatus(PortStatusUpdated), new object[1] { ps });
                }
            }
            else
            {
                try
                {
                    ToolStripButton tsb = FindPortButton(ps.m_Id);
                    // The count check keeps every index from 0 to 5 valid before GetConnImageIndex
                    // selects one.
                    if ((tsb != null) && (imgIndicators.Images.Count == 6))
                    {
                        tsb.Image = imgIndicators.Images[(int)(ps.GetConnImageIndex())];
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Linear search of the displayed buttons by PortConfig Uid. It returns null when no button
        /// matches, for example for a hidden underscore port or a port not yet shown.
        /// </summary>
        public ToolStripButton FindPortButton(ushort nId)
        {
            ToolStripButton tsb = null;
            HubConfig.PortConfig pc = null;
            if (m_Config.m_PortList.Count > 0)
            {
                foreach (ToolStripItem item in m_tsBtnPorts)
                {
                    pc = item.Tag as HubConfig.PortConfig;
                    if (nId == pc.Uid)
                    {
                        tsb = item as ToolStripButton;
                        break;
                    }
                }
            }
            return tsb;
        }

        //
        // Detect change in visibility of Hub Config
        //
        private void m_fmHub_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the flag makes the next hub-button click call Show again instead of
            // BringToFront.
            m_bHubVisible = false;
            tsBtnHubCfg.Checked = false;
        }

        //
        // Detect change in visibility of Lodestar Page
        //
        private void m_fmLS_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This check mark is the Lodestar window's only visibility state; tsBtnLodestar_Click
            // reads it.
            tsBtnLodestar.Checked = false;
        }

        //
        // Docking Options - set orientation
        // 
        private void tsmLeft_Click(object sender, EventArgs e)
        {
            // Side edges stack the items vertically, while top and bottom stack them horizontally.
            // The layout changes before the edge resizes the bar, so the strip never lays out in
            // the old orientation at the new size (items left overflowed and out of place).
            tsBar.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.Edge = ShellLib.ApplicationDesktopToolbar.AppBarEdges.Left;
        }

        private void tsmRight_Click(object sender, EventArgs e)
        {
            tsBar.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.Edge = ShellLib.ApplicationDesktopToolbar.AppBarEdges.Right;
        }

        private void tsmTop_Click(object sender, EventArgs e)
        {
            tsBar.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.Edge = ShellLib.ApplicationDesktopToolbar.AppBarEdges.Top;
        }

        private void tsmBottom_Click(object sender, EventArgs e)
        {
            tsBar.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.Edge = ShellLib.ApplicationDesktopToolbar.AppBarEdges.Bottom;
        }

        //
        // Tool Strip Buttons
        //
        private void tsBtnHubCfg_Click(object sender, EventArgs e)
        {
            // If the window is open it is only raised; otherwise it is shown and both the flag and
            // the check mark are set.
            if (m_bHubVisible)
            {
                m_fmHub.BringToFront();
            }
            else
            {
                m_fmHub.Show();
                m_bHubVisible = true;
                tsBtnHubCfg.Checked = true;
            }
        }

        private void tsBtnLodestar_Click(object sender, EventArgs e)
        {
            // The check mark stands for visibility here, unlike the hub button, which uses
            // m_bHubVisible.
            if (tsBtnLodestar.Checked)
            {
                m_fmLS.BringToFront();
            }
            else
            {
                m_fmLS.Show();
                tsBtnLodestar.Checked = true;
            }
        }

        private void tsBtnChart_Click(object sender, EventArgs e)
        {
            NewPortCmdParams cmd = new NewPortCmdParams();
            // Names follow the viewer count: a count of 2 gives "_Mon03". The leading underscore
            // keeps the new port off the bar unless hub ports are shown.
            cmd.m_sName = string.Format("_Mon{0:D2}", m_Config.m_nViewerCount + 1);
            cmd.m_sFormat = "A5";
            cmd.m_sType = "Server";
            FeedPages.ManagementPort.GetPort().NewPort(cmd, null);
        }

        private void TeldetraAppBar_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are saved before the base closing logic runs.
            Settings.GetSettings().SaveXml(null);
            base.OnClosing(e);                       
        }
    }
}
