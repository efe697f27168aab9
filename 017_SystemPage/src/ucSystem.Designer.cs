namespace SystemPage
{
    partial class ucSystem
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbSerial = new System.Windows.Forms.TextBox();
            this.btnShutDown = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cbSound = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tbType = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tbHardwareVersion = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.m_btnFactoryDefault = new System.Windows.Forms.Button();
            this.m_btnUpgradeFW = new System.Windows.Forms.Button();
            this.tbInterC = new System.Windows.Forms.TextBox();
            this.tbUart = new System.Windows.Forms.TextBox();
            this.tbFirmware = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbPicSN = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnLaunch = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnFullReset = new System.Windows.Forms.Button();
            this.btnSoftReset = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.lblLsPortInfo = new System.Windows.Forms.Label();
            this.tbConnect = new System.Windows.Forms.TextBox();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.m_cbImuOutput = new System.Windows.Forms.CheckBox();
            this.btnWrite = new System.Windows.Forms.Button();
            this.tbLicenceKey = new System.Windows.Forms.TextBox();
            this.tbUserLevel = new System.Windows.Forms.TextBox();
            this.tbAppLevel = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.m_btnLoadCfg = new System.Windows.Forms.Button();
            this.m_btnSaveCfg = new System.Windows.Forms.Button();
            this.m_SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.m_LoadFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbSerial
            // 
            this.tbSerial.Location = new System.Drawing.Point(120, 98);
            this.tbSerial.Name = "tbSerial";
            this.tbSerial.ReadOnly = true;
            this.tbSerial.Size = new System.Drawing.Size(134, 20);
            this.tbSerial.TabIndex = 0;
            // 
            // btnShutDown
            // 
            this.btnShutDown.Enabled = false;
            this.btnShutDown.Location = new System.Drawing.Point(6, 16);
            this.btnShutDown.Name = "btnShutDown";
            this.btnShutDown.Size = new System.Drawing.Size(93, 27);
            this.btnShutDown.TabIndex = 22;
            this.btnShutDown.Text = "Shutdown";
            this.btnShutDown.UseVisualStyleBackColor = true;
            this.btnShutDown.Click += new System.EventHandler(this.btnShutDown_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cbSound);
            this.groupBox4.Location = new System.Drawing.Point(3, 118);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(106, 47);
            this.groupBox4.TabIndex = 25;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Hardware Options";
            // 
            // cbSound
            // 
            this.cbSound.AutoSize = true;
            this.cbSound.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbSound.Enabled = false;
            this.cbSound.Location = new System.Drawing.Point(6, 22);
            this.cbSound.Name = "cbSound";
            this.cbSound.Size = new System.Drawing.Size(90, 17);
            this.cbSound.TabIndex = 0;
            this.cbSound.Text = "Audible Alarm";
            this.cbSound.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tbType);
            this.groupBox3.Location = new System.Drawing.Point(3, 67);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(218, 45);
            this.groupBox3.TabIndex = 26;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Housing Type";
            // 
            // tbType
            // 
            this.tbType.Location = new System.Drawing.Point(12, 19);
            this.tbType.Name = "tbType";
            this.tbType.ReadOnly = true;
            this.tbType.Size = new System.Drawing.Size(189, 20);
            this.tbType.TabIndex = 1;
            this.tbType.Text = "AHRS";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tbHardwareVersion);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.m_btnFactoryDefault);
            this.groupBox5.Controls.Add(this.m_btnUpgradeFW);
            this.groupBox5.Controls.Add(this.tbInterC);
            this.groupBox5.Controls.Add(this.tbUart);
            this.groupBox5.Controls.Add(this.tbFirmware);
            this.groupBox5.Controls.Add(this.tbSerial);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Location = new System.Drawing.Point(227, 67);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(384, 153);
            this.groupBox5.TabIndex = 27;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Version";
            // 
            // tbHardwareVersion
            // 
            this.tbHardwareVersion.Location = new System.Drawing.Point(120, 124);
            this.tbHardwareVersion.Name = "tbHardwareVersion";
            this.tbHardwareVersion.ReadOnly = true;
            this.tbHardwareVersion.Size = new System.Drawing.Size(134, 20);
            this.tbHardwareVersion.TabIndex = 14;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(13, 127);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(94, 13);
            this.label10.TabIndex = 15;
            this.label10.Text = "Hardware Version:";
            // 
            // m_btnFactoryDefault
            // 
            this.m_btnFactoryDefault.Enabled = false;
            this.m_btnFactoryDefault.Location = new System.Drawing.Point(258, 101);
            this.m_btnFactoryDefault.Margin = new System.Windows.Forms.Padding(2);
            this.m_btnFactoryDefault.Name = "m_btnFactoryDefault";
            this.m_btnFactoryDefault.Size = new System.Drawing.Size(120, 43);
            this.m_btnFactoryDefault.TabIndex = 13;
            this.m_btnFactoryDefault.Text = "Reset To Factory Default";
            this.m_btnFactoryDefault.UseVisualStyleBackColor = true;
            this.m_btnFactoryDefault.Click += new System.EventHandler(this.m_btnFactoryDefault_Click);
            // 
            // m_btnUpgradeFW
            // 
            this.m_btnUpgradeFW.Enabled = false;
            this.m_btnUpgradeFW.Location = new System.Drawing.Point(258, 17);
            this.m_btnUpgradeFW.Name = "m_btnUpgradeFW";
            this.m_btnUpgradeFW.Size = new System.Drawing.Size(120, 25);
            this.m_btnUpgradeFW.TabIndex = 12;
            this.m_btnUpgradeFW.Text = "Download Firmware";
            this.m_btnUpgradeFW.UseVisualStyleBackColor = true;
            this.m_btnUpgradeFW.Click += new System.EventHandler(this.m_btnUpgradeFW_Click);
            // 
            // tbInterC
            // 
            this.tbInterC.Location = new System.Drawing.Point(120, 71);
            this.tbInterC.Name = "tbInterC";
            this.tbInterC.ReadOnly = true;
            this.tbInterC.Size = new System.Drawing.Size(134, 20);
            this.tbInterC.TabIndex = 11;
            // 
            // tbUart
            // 
            this.tbUart.Location = new System.Drawing.Point(120, 46);
            this.tbUart.Name = "tbUart";
            this.tbUart.ReadOnly = true;
            this.tbUart.Size = new System.Drawing.Size(134, 20);
            this.tbUart.TabIndex = 10;
            // 
            // tbFirmware
            // 
            this.tbFirmware.Location = new System.Drawing.Point(120, 20);
            this.tbFirmware.Name = "tbFirmware";
            this.tbFirmware.ReadOnly = true;
            this.tbFirmware.Size = new System.Drawing.Size(134, 20);
            this.tbFirmware.TabIndex = 9;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 101);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(76, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Serial Number:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 75);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(101, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Interconnect FPGA:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 49);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "CPU UART FPGA";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Firmware:";
            // 
            // tbPicSN
            // 
            this.tbPicSN.Location = new System.Drawing.Point(118, 19);
            this.tbPicSN.Name = "tbPicSN";
            this.tbPicSN.ReadOnly = true;
            this.tbPicSN.Size = new System.Drawing.Size(134, 20);
            this.tbPicSN.TabIndex = 13;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Pic SN:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnLaunch);
            this.groupBox1.Location = new System.Drawing.Point(4, 176);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(106, 60);
            this.groupBox1.TabIndex = 28;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dynamic Display";
            // 
            // btnLaunch
            // 
            this.btnLaunch.Enabled = false;
            this.btnLaunch.Location = new System.Drawing.Point(5, 23);
            this.btnLaunch.Name = "btnLaunch";
            this.btnLaunch.Size = new System.Drawing.Size(94, 25);
            this.btnLaunch.TabIndex = 0;
            this.btnLaunch.Text = "Launch";
            this.btnLaunch.UseVisualStyleBackColor = true;
            this.btnLaunch.Click += new System.EventHandler(this.btnLaunch_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnFullReset);
            this.groupBox2.Controls.Add(this.btnSoftReset);
            this.groupBox2.Controls.Add(this.btnShutDown);
            this.groupBox2.Location = new System.Drawing.Point(116, 118);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(105, 119);
            this.groupBox2.TabIndex = 29;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Shutdown/Reset";
            // 
            // btnFullReset
            // 
            this.btnFullReset.Enabled = false;
            this.btnFullReset.Location = new System.Drawing.Point(6, 81);
            this.btnFullReset.Name = "btnFullReset";
            this.btnFullReset.Size = new System.Drawing.Size(93, 27);
            this.btnFullReset.TabIndex = 24;
            this.btnFullReset.Text = "Full Reset";
            this.btnFullReset.UseVisualStyleBackColor = true;
            this.btnFullReset.Click += new System.EventHandler(this.btnFullReset_Click);
            // 
            // btnSoftReset
            // 
            this.btnSoftReset.Enabled = false;
            this.btnSoftReset.Location = new System.Drawing.Point(6, 49);
            this.btnSoftReset.Name = "btnSoftReset";
            this.btnSoftReset.Size = new System.Drawing.Size(93, 27);
            this.btnSoftReset.TabIndex = 23;
            this.btnSoftReset.Text = "GC Reset";
            this.btnSoftReset.UseVisualStyleBackColor = true;
            this.btnSoftReset.Click += new System.EventHandler(this.btnSoftReset_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.lblLsPortInfo);
            this.groupBox6.Controls.Add(this.tbConnect);
            this.groupBox6.Controls.Add(this.btnDisconnect);
            this.groupBox6.Controls.Add(this.btnConnect);
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Location = new System.Drawing.Point(3, 8);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(608, 53);
            this.groupBox6.TabIndex = 30;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Lodestar Console Connection";
            // 
            // lblLsPortInfo
            // 
            this.lblLsPortInfo.AutoSize = true;
            this.lblLsPortInfo.Location = new System.Drawing.Point(373, 23);
            this.lblLsPortInfo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLsPortInfo.Name = "lblLsPortInfo";
            this.lblLsPortInfo.Size = new System.Drawing.Size(0, 13);
            this.lblLsPortInfo.TabIndex = 6;
            // 
            // tbConnect
            // 
            this.tbConnect.Location = new System.Drawing.Point(55, 20);
            this.tbConnect.Name = "tbConnect";
            this.tbConnect.ReadOnly = true;
            this.tbConnect.Size = new System.Drawing.Size(135, 20);
            this.tbConnect.TabIndex = 5;
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Enabled = false;
            this.btnDisconnect.Location = new System.Drawing.Point(278, 15);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(77, 28);
            this.btnDisconnect.TabIndex = 3;
            this.btnDisconnect.Text = "Disconnect";
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(195, 15);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(77, 28);
            this.btnConnect.TabIndex = 2;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "PC Port:";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.m_cbImuOutput);
            this.groupBox7.Controls.Add(this.btnWrite);
            this.groupBox7.Controls.Add(this.tbLicenceKey);
            this.groupBox7.Controls.Add(this.tbUserLevel);
            this.groupBox7.Controls.Add(this.tbAppLevel);
            this.groupBox7.Controls.Add(this.label9);
            this.groupBox7.Controls.Add(this.label3);
            this.groupBox7.Controls.Add(this.label2);
            this.groupBox7.Controls.Add(this.tbPicSN);
            this.groupBox7.Controls.Add(this.label6);
            this.groupBox7.Location = new System.Drawing.Point(227, 220);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(384, 128);
            this.groupBox7.TabIndex = 31;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Licence";
            // 
            // m_cbImuOutput
            // 
            this.m_cbImuOutput.AutoSize = true;
            this.m_cbImuOutput.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_cbImuOutput.Location = new System.Drawing.Point(258, 47);
            this.m_cbImuOutput.Name = "m_cbImuOutput";
            this.m_cbImuOutput.Size = new System.Drawing.Size(81, 17);
            this.m_cbImuOutput.TabIndex = 21;
            this.m_cbImuOutput.Text = "IMU Output";
            this.m_cbImuOutput.UseVisualStyleBackColor = true;
            this.m_cbImuOutput.CheckedChanged += new System.EventHandler(this.m_cbImuOutput_CheckedChanged);
            // 
            // btnWrite
            // 
            this.btnWrite.Enabled = false;
            this.btnWrite.Location = new System.Drawing.Point(258, 94);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(58, 25);
            this.btnWrite.TabIndex = 20;
            this.btnWrite.Text = "Write";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // tbLicenceKey
            // 
            this.tbLicenceKey.Location = new System.Drawing.Point(118, 97);
            this.tbLicenceKey.Name = "tbLicenceKey";
            this.tbLicenceKey.Size = new System.Drawing.Size(134, 20);
            this.tbLicenceKey.TabIndex = 19;
            // 
            // tbUserLevel
            // 
            this.tbUserLevel.Location = new System.Drawing.Point(118, 71);
            this.tbUserLevel.Name = "tbUserLevel";
            this.tbUserLevel.ReadOnly = true;
            this.tbUserLevel.Size = new System.Drawing.Size(134, 20);
            this.tbUserLevel.TabIndex = 18;
            // 
            // tbAppLevel
            // 
            this.tbAppLevel.Location = new System.Drawing.Point(118, 45);
            this.tbAppLevel.Name = "tbAppLevel";
            this.tbAppLevel.ReadOnly = true;
            this.tbAppLevel.Size = new System.Drawing.Size(134, 20);
            this.tbAppLevel.TabIndex = 17;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 100);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(69, 13);
            this.label9.TabIndex = 16;
            this.label9.Text = "Licence Key:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "User Level:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Application Level:";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.m_btnLoadCfg);
            this.groupBox8.Controls.Add(this.m_btnSaveCfg);
            this.groupBox8.Location = new System.Drawing.Point(3, 242);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(218, 106);
            this.groupBox8.TabIndex = 32;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Lodestar Configuration";
            // 
            // m_btnLoadCfg
            // 
            this.m_btnLoadCfg.Enabled = false;
            this.m_btnLoadCfg.Location = new System.Drawing.Point(119, 24);
            this.m_btnLoadCfg.Name = "m_btnLoadCfg";
            this.m_btnLoadCfg.Size = new System.Drawing.Size(82, 67);
            this.m_btnLoadCfg.TabIndex = 1;
            this.m_btnLoadCfg.Text = "Send to Lodestar";
            this.m_btnLoadCfg.UseVisualStyleBackColor = true;
            this.m_btnLoadCfg.Click += new System.EventHandler(this.m_btnLoadCfg_Click);
            // 
            // m_btnSaveCfg
            // 
            this.m_btnSaveCfg.Enabled = false;
            this.m_btnSaveCfg.Location = new System.Drawing.Point(18, 24);
            this.m_btnSaveCfg.Name = "m_btnSaveCfg";
            this.m_btnSaveCfg.Size = new System.Drawing.Size(82, 67);
            this.m_btnSaveCfg.TabIndex = 0;
            this.m_btnSaveCfg.Text = "Retrieve from Lodestar";
            this.m_btnSaveCfg.UseVisualStyleBackColor = true;
            this.m_btnSaveCfg.Click += new System.EventHandler(this.m_btnSaveCfg_Click);
            // 
            // m_SaveFileDialog
            // 
            this.m_SaveFileDialog.DefaultExt = "txt";
            this.m_SaveFileDialog.FileName = "LodestarCmdList.txt";
            this.m_SaveFileDialog.Filter = "Text files (*.txt)|*.txt";
            this.m_SaveFileDialog.RestoreDirectory = true;
            // 
            // m_LoadFileDialog
            // 
            this.m_LoadFileDialog.DefaultExt = "txt";
            this.m_LoadFileDialog.FileName = "LodestarCmdList.txt";
            this.m_LoadFileDialog.Filter = "Text files (*.txt)|*.txt";
            this.m_LoadFileDialog.RestoreDirectory = true;
            // 
            // ucSystem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.MinimumSize = new System.Drawing.Size(559, 334);
            this.Name = "ucSystem";
            this.Size = new System.Drawing.Size(615, 351);
            this.Load += new System.EventHandler(this.ucSystem_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox tbSerial;
        private System.Windows.Forms.Button btnShutDown;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox cbSound;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox tbType;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbPicSN;
        private System.Windows.Forms.TextBox tbInterC;
        private System.Windows.Forms.TextBox tbUart;
        private System.Windows.Forms.TextBox tbFirmware;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnLaunch;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnSoftReset;
        private System.Windows.Forms.Button btnFullReset;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnDisconnect;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TextBox tbLicenceKey;
        private System.Windows.Forms.TextBox tbUserLevel;
        private System.Windows.Forms.TextBox tbAppLevel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.TextBox tbConnect;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button m_btnLoadCfg;
        private System.Windows.Forms.Button m_btnSaveCfg;
        private System.Windows.Forms.SaveFileDialog m_SaveFileDialog;
        private System.Windows.Forms.OpenFileDialog m_LoadFileDialog;
        private System.Windows.Forms.Button m_btnUpgradeFW;
        private System.Windows.Forms.Label lblLsPortInfo;
        private System.Windows.Forms.Button m_btnFactoryDefault;
        private System.Windows.Forms.CheckBox m_cbImuOutput;
        private System.Windows.Forms.TextBox tbHardwareVersion;
        private System.Windows.Forms.Label label10;
    }
}
