namespace TimePage
{
    partial class ucTime
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSet = new System.Windows.Forms.Button();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.tmTicker = new System.Windows.Forms.Timer(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_btnResetTsys = new System.Windows.Forms.Button();
            this.grpTimeStats = new System.Windows.Forms.GroupBox();
            this.m_chbTestTMS = new System.Windows.Forms.CheckBox();
            this.m_tbStatusFlag = new System.Windows.Forms.TextBox();
            this.m_lblStatusFlag = new System.Windows.Forms.Label();
            this.m_tbUTCTime = new System.Windows.Forms.TextBox();
            this.m_lblUTCTime = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.grpPPS = new System.Windows.Forms.GroupBox();
            this.cmbPpsPort = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbPpsMode = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbEdge = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.grpZDA = new System.Windows.Forms.GroupBox();
            this.grpEthernet = new System.Windows.Forms.GroupBox();
            this.cmbEthernetPort = new System.Windows.Forms.ComboBox();
            this.lblEthernetPort = new System.Windows.Forms.Label();
            this.cbTestZda = new System.Windows.Forms.CheckBox();
            this.tbZdaTime = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbPort = new System.Windows.Forms.ComboBox();
            this.cmbMode = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.grpTimeStats.SuspendLayout();
            this.grpPPS.SuspendLayout();
            this.grpZDA.SuspendLayout();
            this.grpEthernet.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSet);
            this.groupBox1.Controls.Add(this.dtpDate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(688, 59);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Clock Settings";
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(275, 25);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(71, 22);
            this.btnSet.TabIndex = 5;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd MMM yyyy HH:mm:ss";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(92, 27);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.ShowUpDown = true;
            this.dtpDate.Size = new System.Drawing.Size(165, 20);
            this.dtpDate.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Time and Date:";
            // 
            // tmTicker
            // 
            this.tmTicker.Enabled = true;
            this.tmTicker.Interval = 1000;
            this.tmTicker.Tick += new System.EventHandler(this.tmTicker_Tick);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_btnResetTsys);
            this.groupBox2.Controls.Add(this.grpTimeStats);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.grpPPS);
            this.groupBox2.Controls.Add(this.grpZDA);
            this.groupBox2.Controls.Add(this.cmbMode);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 59);
            this.groupBox2.MinimumSize = new System.Drawing.Size(538, 264);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(688, 281);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "External Time Synchronisation";
            // 
            // m_btnResetTsys
            // 
            this.m_btnResetTsys.Location = new System.Drawing.Point(275, 17);
            this.m_btnResetTsys.Name = "m_btnResetTsys";
            this.m_btnResetTsys.Size = new System.Drawing.Size(135, 23);
            this.m_btnResetTsys.TabIndex = 8;
            this.m_btnResetTsys.Text = "Reset Lodestar TimeSys";
            this.m_btnResetTsys.UseVisualStyleBackColor = true;
            this.m_btnResetTsys.Click += new System.EventHandler(this.m_btnResetTsys_Click);
            // 
            // grpTimeStats
            // 
            this.grpTimeStats.Controls.Add(this.m_chbTestTMS);
            this.grpTimeStats.Controls.Add(this.m_tbStatusFlag);
            this.grpTimeStats.Controls.Add(this.m_lblStatusFlag);
            this.grpTimeStats.Controls.Add(this.m_tbUTCTime);
            this.grpTimeStats.Controls.Add(this.m_lblUTCTime);
            this.grpTimeStats.Location = new System.Drawing.Point(275, 154);
            this.grpTimeStats.Name = "grpTimeStats";
            this.grpTimeStats.Size = new System.Drawing.Size(257, 104);
            this.grpTimeStats.TabIndex = 7;
            this.grpTimeStats.TabStop = false;
            this.grpTimeStats.Text = "Time Statistics";
            // 
            // m_chbTestTMS
            // 
            this.m_chbTestTMS.AutoSize = true;
            this.m_chbTestTMS.Location = new System.Drawing.Point(9, 81);
            this.m_chbTestTMS.Name = "m_chbTestTMS";
            this.m_chbTestTMS.Size = new System.Drawing.Size(144, 17);
            this.m_chbTestTMS.TabIndex = 8;
            this.m_chbTestTMS.Text = "Test $PSONTMS receipt";
            this.m_chbTestTMS.UseVisualStyleBackColor = true;
            this.m_chbTestTMS.CheckedChanged += new System.EventHandler(this.m_chbTestTMS_CheckedChanged);
            // 
            // m_tbStatusFlag
            // 
            this.m_tbStatusFlag.Location = new System.Drawing.Point(104, 44);
            this.m_tbStatusFlag.Name = "m_tbStatusFlag";
            this.m_tbStatusFlag.ReadOnly = true;
            this.m_tbStatusFlag.Size = new System.Drawing.Size(146, 20);
            this.m_tbStatusFlag.TabIndex = 5;
            // 
            // m_lblStatusFlag
            // 
            this.m_lblStatusFlag.AutoSize = true;
            this.m_lblStatusFlag.Location = new System.Drawing.Point(6, 47);
            this.m_lblStatusFlag.Name = "m_lblStatusFlag";
            this.m_lblStatusFlag.Size = new System.Drawing.Size(63, 13);
            this.m_lblStatusFlag.TabIndex = 4;
            this.m_lblStatusFlag.Text = "Status Flag:";
            // 
            // m_tbUTCTime
            // 
            this.m_tbUTCTime.Location = new System.Drawing.Point(104, 12);
            this.m_tbUTCTime.Name = "m_tbUTCTime";
            this.m_tbUTCTime.ReadOnly = true;
            this.m_tbUTCTime.Size = new System.Drawing.Size(146, 20);
            this.m_tbUTCTime.TabIndex = 3;
            // 
            // m_lblUTCTime
            // 
            this.m_lblUTCTime.AutoSize = true;
            this.m_lblUTCTime.Location = new System.Drawing.Point(6, 20);
            this.m_lblUTCTime.Name = "m_lblUTCTime";
            this.m_lblUTCTime.Size = new System.Drawing.Size(54, 13);
            this.m_lblUTCTime.TabIndex = 1;
            this.m_lblUTCTime.Text = "UTC time:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 261);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(340, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Note: Please go to corresponding ZDA port tab to change port settings";
            // 
            // grpPPS
            // 
            this.grpPPS.Controls.Add(this.cmbPpsPort);
            this.grpPPS.Controls.Add(this.label9);
            this.grpPPS.Controls.Add(this.cmbPpsMode);
            this.grpPPS.Controls.Add(this.label8);
            this.grpPPS.Controls.Add(this.cmbEdge);
            this.grpPPS.Controls.Add(this.label7);
            this.grpPPS.Location = new System.Drawing.Point(273, 46);
            this.grpPPS.MinimumSize = new System.Drawing.Size(259, 100);
            this.grpPPS.Name = "grpPPS";
            this.grpPPS.Size = new System.Drawing.Size(259, 100);
            this.grpPPS.TabIndex = 5;
            this.grpPPS.TabStop = false;
            this.grpPPS.Text = "PPS Port";
            // 
            // cmbPpsPort
            // 
            this.cmbPpsPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPpsPort.FormattingEnabled = true;
            this.cmbPpsPort.Items.AddRange(new object[] {
            "C1",
            "C2",
            "T1",
            "T2",
            "None"});
            this.cmbPpsPort.Location = new System.Drawing.Point(106, 72);
            this.cmbPpsPort.Name = "cmbPpsPort";
            this.cmbPpsPort.Size = new System.Drawing.Size(146, 21);
            this.cmbPpsPort.TabIndex = 31;
            this.cmbPpsPort.SelectedIndexChanged += new System.EventHandler(this.cmbPpsPort_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 75);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 13);
            this.label9.TabIndex = 30;
            this.label9.Text = "Trigger Port:";
            // 
            // cmbPpsMode
            // 
            this.cmbPpsMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPpsMode.FormattingEnabled = true;
            this.cmbPpsMode.Items.AddRange(new object[] {
            "Before PPS",
            "Time of Arrival",
            "After PPS"});
            this.cmbPpsMode.Location = new System.Drawing.Point(106, 45);
            this.cmbPpsMode.Name = "cmbPpsMode";
            this.cmbPpsMode.Size = new System.Drawing.Size(146, 21);
            this.cmbPpsMode.TabIndex = 29;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 13);
            this.label8.TabIndex = 28;
            this.label8.Text = "ZDA Sequence:";
            // 
            // cmbEdge
            // 
            this.cmbEdge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEdge.FormattingEnabled = true;
            this.cmbEdge.Items.AddRange(new object[] {
            "Falling",
            "Rising"});
            this.cmbEdge.Location = new System.Drawing.Point(106, 18);
            this.cmbEdge.Name = "cmbEdge";
            this.cmbEdge.Size = new System.Drawing.Size(146, 21);
            this.cmbEdge.TabIndex = 27;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 13);
            this.label7.TabIndex = 26;
            this.label7.Text = "Trigger Edge:";
            // 
            // grpZDA
            // 
            this.grpZDA.Controls.Add(this.grpEthernet);
            this.grpZDA.Controls.Add(this.cbTestZda);
            this.grpZDA.Controls.Add(this.tbZdaTime);
            this.grpZDA.Controls.Add(this.label6);
            this.grpZDA.Controls.Add(this.label5);
            this.grpZDA.Controls.Add(this.cmbPort);
            this.grpZDA.Location = new System.Drawing.Point(6, 46);
            this.grpZDA.MinimumSize = new System.Drawing.Size(261, 170);
            this.grpZDA.Name = "grpZDA";
            this.grpZDA.Size = new System.Drawing.Size(261, 212);
            this.grpZDA.TabIndex = 4;
            this.grpZDA.TabStop = false;
            this.grpZDA.Text = "ZDA Port";
            // 
            // grpEthernet
            // 
            this.grpEthernet.Controls.Add(this.cmbEthernetPort);
            this.grpEthernet.Controls.Add(this.lblEthernetPort);
            this.grpEthernet.Location = new System.Drawing.Point(9, 48);
            this.grpEthernet.Name = "grpEthernet";
            this.grpEthernet.Size = new System.Drawing.Size(242, 53);
            this.grpEthernet.TabIndex = 6;
            this.grpEthernet.TabStop = false;
            this.grpEthernet.Text = "Ethernet Port";
            // 
            // cmbEthernetPort
            // 
            this.cmbEthernetPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEthernetPort.FormattingEnabled = true;
            this.cmbEthernetPort.Items.AddRange(new object[] {
            "4000"});
            this.cmbEthernetPort.Location = new System.Drawing.Point(77, 18);
            this.cmbEthernetPort.Name = "cmbEthernetPort";
            this.cmbEthernetPort.Size = new System.Drawing.Size(159, 21);
            this.cmbEthernetPort.TabIndex = 33;
            this.cmbEthernetPort.SelectedIndexChanged += new System.EventHandler(this.cmbEthernetPort_SelectedIndexChanged);
            // 
            // lblEthernetPort
            // 
            this.lblEthernetPort.AutoSize = true;
            this.lblEthernetPort.Location = new System.Drawing.Point(6, 21);
            this.lblEthernetPort.Name = "lblEthernetPort";
            this.lblEthernetPort.Size = new System.Drawing.Size(72, 13);
            this.lblEthernetPort.TabIndex = 32;
            this.lblEthernetPort.Text = "Ethernet Port:";
            // 
            // cbTestZda
            // 
            this.cbTestZda.AutoSize = true;
            this.cbTestZda.Location = new System.Drawing.Point(86, 138);
            this.cbTestZda.Name = "cbTestZda";
            this.cbTestZda.Size = new System.Drawing.Size(113, 17);
            this.cbTestZda.TabIndex = 39;
            this.cbTestZda.Text = "Test $ZDA receipt";
            this.cbTestZda.UseVisualStyleBackColor = true;
            this.cbTestZda.CheckedChanged += new System.EventHandler(this.cbTestZda_CheckedChanged);
            // 
            // tbZdaTime
            // 
            this.tbZdaTime.Location = new System.Drawing.Point(86, 112);
            this.tbZdaTime.Name = "tbZdaTime";
            this.tbZdaTime.ReadOnly = true;
            this.tbZdaTime.Size = new System.Drawing.Size(165, 20);
            this.tbZdaTime.TabIndex = 38;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 119);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 13);
            this.label6.TabIndex = 37;
            this.label6.Text = "ZDA Time:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 13);
            this.label5.TabIndex = 35;
            this.label5.Text = "Lodestar Port:";
            // 
            // cmbPort
            // 
            this.cmbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPort.FormattingEnabled = true;
            this.cmbPort.Items.AddRange(new object[] {
            "C1",
            "T1",
            "T2"});
            this.cmbPort.Location = new System.Drawing.Point(86, 21);
            this.cmbPort.Name = "cmbPort";
            this.cmbPort.Size = new System.Drawing.Size(165, 21);
            this.cmbPort.TabIndex = 34;
            this.cmbPort.SelectedIndexChanged += new System.EventHandler(this.cmbPort_SelectedIndexChanged);
            // 
            // cmbMode
            // 
            this.cmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMode.FormattingEnabled = true;
            this.cmbMode.Items.AddRange(new object[] {
            "NONE",
            "ZDA",
            "ZDA_1PPS"});
            this.cmbMode.Location = new System.Drawing.Point(50, 19);
            this.cmbMode.Name = "cmbMode";
            this.cmbMode.Size = new System.Drawing.Size(143, 21);
            this.cmbMode.TabIndex = 3;
            this.cmbMode.SelectedIndexChanged += new System.EventHandler(this.cmbMode_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Mode:";
            // 
            // ucTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MinimumSize = new System.Drawing.Size(688, 340);
            this.Name = "ucTime";
            this.Size = new System.Drawing.Size(688, 340);
            this.Load += new System.EventHandler(this.ucTime_Load);
            this.EnabledChanged += new System.EventHandler(this.ucTime_EnabledChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpTimeStats.ResumeLayout(false);
            this.grpTimeStats.PerformLayout();
            this.grpPPS.ResumeLayout(false);
            this.grpPPS.PerformLayout();
            this.grpZDA.ResumeLayout(false);
            this.grpZDA.PerformLayout();
            this.grpEthernet.ResumeLayout(false);
            this.grpEthernet.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.Timer tmTicker;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox grpZDA;
        private System.Windows.Forms.ComboBox cmbMode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbPort;
        private System.Windows.Forms.GroupBox grpPPS;
        private System.Windows.Forms.TextBox tbZdaTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbEdge;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbPpsPort;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbPpsMode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox cbTestZda;
        private System.Windows.Forms.GroupBox grpEthernet;
        private System.Windows.Forms.ComboBox cmbEthernetPort;
        private System.Windows.Forms.Label lblEthernetPort;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox grpTimeStats;
        private System.Windows.Forms.TextBox m_tbStatusFlag;
        private System.Windows.Forms.Label m_lblStatusFlag;
        private System.Windows.Forms.TextBox m_tbUTCTime;
        private System.Windows.Forms.Label m_lblUTCTime;
        private System.Windows.Forms.CheckBox m_chbTestTMS;
        private System.Windows.Forms.Button m_btnResetTsys;
    }
}
