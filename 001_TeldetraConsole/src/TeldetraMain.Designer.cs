namespace TeldetraConsole
{
    partial class TeldetraMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Hub Information");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeldetraMain));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssStatusText = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tvMain = new System.Windows.Forms.TreeView();
            this.ucPipeConfig1 = new FeedPages.ucPipeConfig();
            this.ucFeedMonitor1 = new FeedPages.ucFeedMonitor();
            this.ucFeedConfig1 = new FeedPages.ucFeedConfig();
            this.ucWrapper1 = new ucWrapper();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.stopHubToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flushLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RefreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hubConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addPortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removePortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addPipeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removePipeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.advancedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.managementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lodestarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showHubPortsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cPortBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cPortBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(768, 489);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(768, 535);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.tssStatusText});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(768, 22);
            this.statusStrip1.TabIndex = 0;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(42, 17);
            this.toolStripStatusLabel1.Text = "Status:";
            // 
            // tssStatusText
            // 
            this.tssStatusText.AutoSize = false;
            this.tssStatusText.Name = "tssStatusText";
            this.tssStatusText.Size = new System.Drawing.Size(711, 17);
            this.tssStatusText.Spring = true;
            this.tssStatusText.Text = "Initialising...";
            this.tssStatusText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.ucWrapper1);
            this.splitContainer1.Size = new System.Drawing.Size(768, 489);
            this.splitContainer1.SplitterDistance = 328;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.tvMain);
            this.splitContainer2.Panel2.Controls.Add(this.ucPipeConfig1);
            this.splitContainer2.Panel2.Controls.Add(this.ucFeedMonitor1);
            this.splitContainer2.Panel2.Controls.Add(this.ucFeedConfig1);
            this.splitContainer2.Size = new System.Drawing.Size(328, 489);
            this.splitContainer2.SplitterDistance = 266;
            this.splitContainer2.TabIndex = 1;
            // 
            // tvMain
            // 
            this.tvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMain.HideSelection = false;
            this.tvMain.Location = new System.Drawing.Point(0, 0);
            this.tvMain.Name = "tvMain";
            treeNode1.Name = "Node0";
            treeNode1.Tag = "PageIndex.Feeds";
            treeNode1.Text = "Hub Information";
            this.tvMain.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.tvMain.Size = new System.Drawing.Size(328, 266);
            this.tvMain.TabIndex = 1;
            this.tvMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterSelect);
            // 
            // ucPipeConfig1
            // 
            this.ucPipeConfig1.Location = new System.Drawing.Point(13, 13);
            this.ucPipeConfig1.MinimumSize = new System.Drawing.Size(277, 246);
            this.ucPipeConfig1.Name = "ucPipeConfig1";
            this.ucPipeConfig1.Size = new System.Drawing.Size(277, 246);
            this.ucPipeConfig1.TabIndex = 2;
            this.ucPipeConfig1.Visible = false;
            // 
            // ucFeedMonitor1
            // 
            this.ucFeedMonitor1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ucFeedMonitor1.Location = new System.Drawing.Point(84, 115);
            this.ucFeedMonitor1.Name = "ucFeedMonitor1";
            this.ucFeedMonitor1.Size = new System.Drawing.Size(143, 56);
            this.ucFeedMonitor1.TabIndex = 1;
            // 
            // ucFeedConfig1
            // 
            this.ucFeedConfig1.Location = new System.Drawing.Point(39, 30);
            this.ucFeedConfig1.MinimumSize = new System.Drawing.Size(338, 335);
            this.ucFeedConfig1.Name = "ucFeedConfig1";
            this.ucFeedConfig1.Size = new System.Drawing.Size(338, 335);
            this.ucFeedConfig1.TabIndex = 0;
            // 
            // ucWrapper1
            // 
            this.ucWrapper1.Location = new System.Drawing.Point(22, 21);
            this.ucWrapper1.Name = "ucWrapper1";
            this.ucWrapper1.Size = new System.Drawing.Size(233, 180);
            this.ucWrapper1.TabIndex = 0;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.configureToolStripMenuItem,
            this.advancedToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(768, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.configurationAsToolStripMenuItem,
            this.toolStripSeparator1,
            this.stopHubToolStripMenuItem,
            this.flushLogsToolStripMenuItem,
            this.toolStripSeparator3,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.loadToolStripMenuItem.Text = "Load Configuration...";
            this.loadToolStripMenuItem.Click += new System.EventHandler(this.loadToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.saveToolStripMenuItem.Text = "Save Configuration";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // configurationAsToolStripMenuItem
            // 
            this.configurationAsToolStripMenuItem.Name = "configurationAsToolStripMenuItem";
            this.configurationAsToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.configurationAsToolStripMenuItem.Text = "Save Configuration As...";
            this.configurationAsToolStripMenuItem.Click += new System.EventHandler(this.configurationAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(201, 6);
            // 
            // stopHubToolStripMenuItem
            // 
            this.stopHubToolStripMenuItem.Name = "stopHubToolStripMenuItem";
            this.stopHubToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.stopHubToolStripMenuItem.Text = "Stop Hub";
            this.stopHubToolStripMenuItem.Click += new System.EventHandler(this.stopHubToolStripMenuItem_Click);
            // 
            // flushLogsToolStripMenuItem
            // 
            this.flushLogsToolStripMenuItem.Name = "flushLogsToolStripMenuItem";
            this.flushLogsToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.flushLogsToolStripMenuItem.Text = "Flush Logs";
            this.flushLogsToolStripMenuItem.Click += new System.EventHandler(this.flushLogsToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(201, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.exitToolStripMenuItem.Text = "Close Dashboard";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.CheckOnClick = true;
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RefreshMenuItem,
            this.addGraphToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // RefreshMenuItem
            // 
            this.RefreshMenuItem.Name = "RefreshMenuItem";
            this.RefreshMenuItem.Size = new System.Drawing.Size(148, 22);
            this.RefreshMenuItem.Text = "Refresh";
            this.RefreshMenuItem.Click += new System.EventHandler(this.RefreshMenuItem_Click);
            // 
            // addGraphToolStripMenuItem
            // 
            this.addGraphToolStripMenuItem.Name = "addGraphToolStripMenuItem";
            this.addGraphToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.addGraphToolStripMenuItem.Text = "Add Graph...";
            this.addGraphToolStripMenuItem.Click += new System.EventHandler(this.addGraphToolStripMenuItem_Click);
            // 
            // configureToolStripMenuItem
            // 
            this.configureToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loggingToolStripMenuItem,
            this.hubConnectionToolStripMenuItem,
            this.addPortToolStripMenuItem,
            this.removePortToolStripMenuItem,
            this.addPipeToolStripMenuItem,
            this.removePipeToolStripMenuItem});
            this.configureToolStripMenuItem.Name = "configureToolStripMenuItem";
            this.configureToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.configureToolStripMenuItem.Text = "Configure";
            // 
            // loggingToolStripMenuItem
            // 
            this.loggingToolStripMenuItem.Name = "loggingToolStripMenuItem";
            this.loggingToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.loggingToolStripMenuItem.Text = "Logging...";
            this.loggingToolStripMenuItem.Click += new System.EventHandler(this.loggingToolStripMenuItem_Click);
            // 
            // hubConnectionToolStripMenuItem
            // 
            this.hubConnectionToolStripMenuItem.Name = "hubConnectionToolStripMenuItem";
            this.hubConnectionToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.hubConnectionToolStripMenuItem.Text = "Hub Connection...";
            this.hubConnectionToolStripMenuItem.Click += new System.EventHandler(this.hubConnectionToolStripMenuItem_Click);
            // 
            // addPortToolStripMenuItem
            // 
            this.addPortToolStripMenuItem.Name = "addPortToolStripMenuItem";
            this.addPortToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.addPortToolStripMenuItem.Text = "Add Port...";
            this.addPortToolStripMenuItem.Click += new System.EventHandler(this.addPortToolStripMenuItem_Click);
            // 
            // removePortToolStripMenuItem
            // 
            this.removePortToolStripMenuItem.Name = "removePortToolStripMenuItem";
            this.removePortToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.removePortToolStripMenuItem.Text = "Remove Port";
            this.removePortToolStripMenuItem.Click += new System.EventHandler(this.removePortToolStripMenuItem_Click);
            // 
            // addPipeToolStripMenuItem
            // 
            this.addPipeToolStripMenuItem.Name = "addPipeToolStripMenuItem";
            this.addPipeToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.addPipeToolStripMenuItem.Text = "Add Pipe...";
            this.addPipeToolStripMenuItem.Click += new System.EventHandler(this.addPipeToolStripMenuItem_Click);
            // 
            // removePipeToolStripMenuItem
            // 
            this.removePipeToolStripMenuItem.Name = "removePipeToolStripMenuItem";
            this.removePipeToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.removePipeToolStripMenuItem.Text = "Remove Pipe";
            this.removePipeToolStripMenuItem.Click += new System.EventHandler(this.removePipeToolStripMenuItem_Click);
            // 
            // advancedToolStripMenuItem
            // 
            this.advancedToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectionsToolStripMenuItem,
            this.showHubPortsToolStripMenuItem});
            this.advancedToolStripMenuItem.Name = "advancedToolStripMenuItem";
            this.advancedToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
            this.advancedToolStripMenuItem.Text = "Advanced";
            // 
            // connectionsToolStripMenuItem
            // 
            this.connectionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.managementToolStripMenuItem,
            this.monitorToolStripMenuItem,
            this.lodestarToolStripMenuItem,
            this.alarmsToolStripMenuItem});
            this.connectionsToolStripMenuItem.Name = "connectionsToolStripMenuItem";
            this.connectionsToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.connectionsToolStripMenuItem.Text = "Connections";
            // 
            // managementToolStripMenuItem
            // 
            this.managementToolStripMenuItem.Name = "managementToolStripMenuItem";
            this.managementToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.managementToolStripMenuItem.Text = "Manager";
            this.managementToolStripMenuItem.Click += new System.EventHandler(this.managementToolStripMenuItem_Click);
            // 
            // monitorToolStripMenuItem
            // 
            this.monitorToolStripMenuItem.Name = "monitorToolStripMenuItem";
            this.monitorToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.monitorToolStripMenuItem.Text = "Monitor";
            this.monitorToolStripMenuItem.Click += new System.EventHandler(this.monitorToolStripMenuItem_Click);
            // 
            // lodestarToolStripMenuItem
            // 
            this.lodestarToolStripMenuItem.Name = "lodestarToolStripMenuItem";
            this.lodestarToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.lodestarToolStripMenuItem.Text = "Lodestar";
            this.lodestarToolStripMenuItem.Click += new System.EventHandler(this.lodestarToolStripMenuItem_Click);
            // 
            // alarmsToolStripMenuItem
            // 
            this.alarmsToolStripMenuItem.Name = "alarmsToolStripMenuItem";
            this.alarmsToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.alarmsToolStripMenuItem.Text = "Alarms";
            this.alarmsToolStripMenuItem.Click += new System.EventHandler(this.alarmsToolStripMenuItem_Click);
            // 
            // showHubPortsToolStripMenuItem
            // 
            this.showHubPortsToolStripMenuItem.CheckOnClick = true;
            this.showHubPortsToolStripMenuItem.Name = "showHubPortsToolStripMenuItem";
            this.showHubPortsToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.showHubPortsToolStripMenuItem.Text = "Show Hub Ports";
            this.showHubPortsToolStripMenuItem.CheckedChanged += new System.EventHandler(this.showHubPortsToolStripMenuItem_CheckedChanged);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // TeldetraMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(768, 535);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimizeBox = false;
            this.Name = "TeldetraMain";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Lodestar Console - Operator";
            this.Load += new System.EventHandler(this.TeldetraMain_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TeldetraMain_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TeldetraMain_FormClosing);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cPortBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RefreshMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loggingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TreeView tvMain;
        private System.Windows.Forms.BindingSource cPortBindingSource;
        private ucWrapper ucWrapper1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private FeedPages.ucFeedMonitor ucFeedMonitor1;
        private FeedPages.ucFeedConfig ucFeedConfig1;
        private System.Windows.Forms.ToolStripMenuItem stopHubToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel tssStatusText;
        private FeedPages.ucPipeConfig ucPipeConfig1;
        private System.Windows.Forms.ToolStripMenuItem hubConnectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem flushLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem configurationAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem advancedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem managementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addGraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addPortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removePortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addPipeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removePipeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem monitorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lodestarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showHubPortsToolStripMenuItem;
    }
}
