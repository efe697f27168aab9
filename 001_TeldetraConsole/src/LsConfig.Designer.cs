namespace TeldetraConsole
{
    partial class LSConfig
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LSConfig));
            this.cMenuLsConnect = new System.Windows.Forms.ContextMenuStrip();
            this.tsmConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmLsConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.ilConnectionState = new System.Windows.Forms.ImageList();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnApply = new System.Windows.Forms.ToolStripButton();
            this.btnReset = new System.Windows.Forms.ToolStripButton();
            this.tsSepRight = new System.Windows.Forms.ToolStripSeparator();
            this.tssStatusText = new System.Windows.Forms.ToolStripLabel();
            this.tsbLsConnect = new System.Windows.Forms.ToolStripButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabSystem = new System.Windows.Forms.TabPage();
            this.ucSystem1 = new SystemPage.ucSystem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cMenuLsConnect.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabSystem.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cMenuLsConnect
            // 
            this.cMenuLsConnect.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmConnect,
            this.tsmLsConfig});
            this.cMenuLsConnect.Name = "cMenuLsConnect";
            this.cMenuLsConnect.Size = new System.Drawing.Size(114, 48);
            this.cMenuLsConnect.Opening += new System.ComponentModel.CancelEventHandler(this.cMenuLsConnect_Opening);
            // 
            // tsmConnect
            // 
            this.tsmConnect.Name = "tsmConnect";
            this.tsmConnect.Size = new System.Drawing.Size(113, 22);
            this.tsmConnect.Text = "Connect";
            this.tsmConnect.Click += new System.EventHandler(this.tsmConnect_Click);
            // 
            // tsmLsConfig
            // 
            this.tsmLsConfig.Name = "tsmLsConfig";
            this.tsmLsConfig.Size = new System.Drawing.Size(113, 22);
            this.tsmLsConfig.Text = "Configure";
            this.tsmLsConfig.Click += new System.EventHandler(this.tsmLsConfig_Click);
            // 
            // ilConnectionState
            // 
            this.ilConnectionState.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilConnectionState.ImageStream")));
            this.ilConnectionState.TransparentColor = System.Drawing.Color.Transparent;
            this.ilConnectionState.Images.SetKeyName(0, "red.ico");
            this.ilConnectionState.Images.SetKeyName(1, "amber.ico");
            this.ilConnectionState.Images.SetKeyName(2, "green.ico");
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tabControl1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(726, 398);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(726, 462);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ContextMenuStrip = this.cMenuLsConnect;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnApply,
            this.btnReset,
            this.tsSepRight,
            this.tssStatusText,
            this.tsbLsConnect});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.toolStrip1.Size = new System.Drawing.Size(726, 40);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Resize += new System.EventHandler(this.toolStrip1_Resize);
            // 
            // btnApply
            // 
            this.btnApply.Image = ((System.Drawing.Image)(resources.GetObject("btnApply.Image")));
            this.btnApply.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(34, 37);
            this.btnApply.Text = "Apply";
            this.btnApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnReset
            // 
            this.btnReset.Image = ((System.Drawing.Image)(resources.GetObject("btnReset.Image")));
            this.btnReset.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(41, 37);
            this.btnReset.Text = "Refresh";
            this.btnReset.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReset.ToolTipText = "Refresh current settings";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // tsSepRight
            // 
            this.tsSepRight.Name = "tsSepRight";
            this.tsSepRight.Size = new System.Drawing.Size(6, 40);
            // 
            // tssStatusText
            // 
            this.tssStatusText.AutoSize = false;
            this.tssStatusText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tssStatusText.Name = "tssStatusText";
            this.tssStatusText.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tssStatusText.Size = new System.Drawing.Size(78, 37);
            this.tssStatusText.Text = "Ready";
            this.tssStatusText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsbLsConnect
            // 
            this.tsbLsConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLsConnect.Image = global::TeldetraConsole.Properties.Resources.red;
            this.tsbLsConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLsConnect.Name = "tsbLsConnect";
            this.tsbLsConnect.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tsbLsConnect.Size = new System.Drawing.Size(23, 37);
            this.tsbLsConnect.Text = "Ls Port state";
            this.tsbLsConnect.MouseHover += new System.EventHandler(this.tsbLsConnect_MouseHover);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabSystem);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(726, 398);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabSystem
            // 
            this.tabSystem.Controls.Add(this.ucSystem1);
            this.tabSystem.Location = new System.Drawing.Point(4, 22);
            this.tabSystem.Name = "tabSystem";
            this.tabSystem.Padding = new System.Windows.Forms.Padding(3);
            this.tabSystem.Size = new System.Drawing.Size(718, 372);
            this.tabSystem.TabIndex = 0;
            this.tabSystem.Text = "System";
            this.tabSystem.UseVisualStyleBackColor = true;
            // 
            // ucSystem1
            // 
            this.ucSystem1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucSystem1.Location = new System.Drawing.Point(3, 3);
            this.ucSystem1.Margin = new System.Windows.Forms.Padding(4);
            this.ucSystem1.MinimumSize = new System.Drawing.Size(559, 334);
            this.ucSystem1.Name = "ucSystem1";
            this.ucSystem1.Size = new System.Drawing.Size(712, 366);
            this.ucSystem1.TabIndex = 0;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(726, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // LSConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(726, 462);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(726, 500);
            this.Name = "LSConfig";
            this.ShowInTaskbar = false;
            this.Text = "Lodestar";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LSConfig_FormClosing);
            this.Load += new System.EventHandler(this.LSConfig_Load);
            this.cMenuLsConnect.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabSystem.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabSystem;
        private System.Windows.Forms.TabPage tabComms;
        private System.Windows.Forms.TabPage tabT1;
        private System.Windows.Forms.TabPage tabSID;
        private System.Windows.Forms.TabPage tabPins;
        private System.Windows.Forms.TabPage tabT2;
        private System.Windows.Forms.TabPage tabTerminal;
        private ucTerminal ucTerminal1;
        private ALogPage.ucAlogPage ucAlogPage1;
        private SystemPage.ucSystem ucSystem1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnReset;
        private System.Windows.Forms.ToolStripButton btnApply;
        private System.Windows.Forms.TabPage tabCom1;
        private System.Windows.Forms.TabPage tabCom2;
        private System.Windows.Forms.TabPage tabEthernet;
        private System.Windows.Forms.ToolStripSeparator tsSepRight;
        private System.Windows.Forms.ToolStripLabel tssStatusText;
        private System.Windows.Forms.ToolStripButton tsbLsConnect;
        private System.Windows.Forms.ImageList ilConnectionState;
        private System.Windows.Forms.ContextMenuStrip cMenuLsConnect;
        private System.Windows.Forms.ToolStripMenuItem tsmConnect;
        private System.Windows.Forms.ToolStripMenuItem tsmLsConfig;
        private LsCommsPage.ucPortSettings ucPortSettings1;
        private LsCommsPage.ucPortSettings ucPortSettingsCom1;
        private LsCommsPage.ucPortSettings ucPortSettingsCom2;
        private LsCommsPage.ucEthernet ucEthernet1;
        private LsCommsPage.ucPortSettings ucPortSettingsT1;
        private LsCommsPage.ucPortSettings ucPortSettingsT2;
        private System.Windows.Forms.TabPage tabTime;
        private System.Windows.Forms.TabPage tabGyro;
        private TimePage.ucTime ucTime1;
        private System.Windows.Forms.TabPage tabGPS;
        private LsCommsPage.ucGPS ucGPS1;
        private System.Windows.Forms.TabPage tabSD;
        private LsCommsPage.ucLodestarSDCard ucSD1;
        private System.Windows.Forms.TabPage tabFileTransfer;
        private LsCommsPage.ucFileTransfer ucFileTransfer1;
        private System.Windows.Forms.TabPage tabTELDETRA;
        private LsCommsPage.ucTELDETRA ucTELDETRA1;
        private GyroCompass.ucGyroCompass ucGyroCompass1;
        private LsCommsPage.ucOffsets ucOffsets1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
    }
}
