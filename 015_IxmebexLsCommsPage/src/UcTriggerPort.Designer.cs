namespace LsCommsPage
{
    partial class UcTriggerPort
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.cmbTrigSlave = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cmbTrigInput = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.rbLow = new System.Windows.Forms.RadioButton();
            this.tbTrigS = new System.Windows.Forms.TextBox();
            this.rbHigh = new System.Windows.Forms.RadioButton();
            this.tbTrigP = new System.Windows.Forms.TextBox();
            this.tbTrigW = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cbTrigGo = new System.Windows.Forms.CheckBox();
            this.lblPortId = new System.Windows.Forms.Label();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.cmbTrigSlave);
            this.groupBox8.Controls.Add(this.label20);
            this.groupBox8.Controls.Add(this.cmbTrigInput);
            this.groupBox8.Controls.Add(this.label19);
            this.groupBox8.Location = new System.Drawing.Point(3, 30);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(256, 88);
            this.groupBox8.TabIndex = 6;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Links";
            // 
            // cmbTrigSlave
            // 
            this.cmbTrigSlave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTrigSlave.FormattingEnabled = true;
            this.cmbTrigSlave.Location = new System.Drawing.Point(113, 50);
            this.cmbTrigSlave.Name = "cmbTrigSlave";
            this.cmbTrigSlave.Size = new System.Drawing.Size(124, 21);
            this.cmbTrigSlave.TabIndex = 3;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(12, 53);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(59, 13);
            this.label20.TabIndex = 2;
            this.label20.Text = "Slave Port:";
            // 
            // cmbTrigInput
            // 
            this.cmbTrigInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTrigInput.FormattingEnabled = true;
            this.cmbTrigInput.Location = new System.Drawing.Point(113, 23);
            this.cmbTrigInput.Name = "cmbTrigInput";
            this.cmbTrigInput.Size = new System.Drawing.Size(124, 21);
            this.cmbTrigInput.TabIndex = 1;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 26);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(80, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "Receiving Port:";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.rbLow);
            this.groupBox7.Controls.Add(this.tbTrigS);
            this.groupBox7.Controls.Add(this.rbHigh);
            this.groupBox7.Controls.Add(this.tbTrigP);
            this.groupBox7.Controls.Add(this.tbTrigW);
            this.groupBox7.Controls.Add(this.label18);
            this.groupBox7.Controls.Add(this.label17);
            this.groupBox7.Controls.Add(this.label16);
            this.groupBox7.Location = new System.Drawing.Point(3, 124);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(173, 128);
            this.groupBox7.TabIndex = 5;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Pulse";
            // 
            // rbLow
            // 
            this.rbLow.AutoSize = true;
            this.rbLow.Location = new System.Drawing.Point(79, 102);
            this.rbLow.Name = "rbLow";
            this.rbLow.Size = new System.Drawing.Size(45, 17);
            this.rbLow.TabIndex = 2;
            this.rbLow.Text = "Low";
            this.rbLow.UseVisualStyleBackColor = true;
            // 
            // tbTrigS
            // 
            this.tbTrigS.Location = new System.Drawing.Point(61, 67);
            this.tbTrigS.Name = "tbTrigS";
            this.tbTrigS.Size = new System.Drawing.Size(100, 20);
            this.tbTrigS.TabIndex = 5;
            // 
            // rbHigh
            // 
            this.rbHigh.AutoSize = true;
            this.rbHigh.Checked = true;
            this.rbHigh.Location = new System.Drawing.Point(11, 102);
            this.rbHigh.Name = "rbHigh";
            this.rbHigh.Size = new System.Drawing.Size(47, 17);
            this.rbHigh.TabIndex = 1;
            this.rbHigh.TabStop = true;
            this.rbHigh.Text = "High";
            this.rbHigh.UseVisualStyleBackColor = true;
            // 
            // tbTrigP
            // 
            this.tbTrigP.Location = new System.Drawing.Point(61, 41);
            this.tbTrigP.Name = "tbTrigP";
            this.tbTrigP.Size = new System.Drawing.Size(100, 20);
            this.tbTrigP.TabIndex = 4;
            // 
            // tbTrigW
            // 
            this.tbTrigW.Location = new System.Drawing.Point(61, 16);
            this.tbTrigW.Name = "tbTrigW";
            this.tbTrigW.Size = new System.Drawing.Size(100, 20);
            this.tbTrigW.TabIndex = 3;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 70);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(32, 13);
            this.label18.TabIndex = 2;
            this.label18.Text = "Start:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 44);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(40, 13);
            this.label17.TabIndex = 1;
            this.label17.Text = "Period:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 19);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(38, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "Width:";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cbTrigGo);
            this.groupBox6.Location = new System.Drawing.Point(182, 124);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(127, 76);
            this.groupBox6.TabIndex = 4;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Enabled";
            // 
            // cbTrigGo
            // 
            this.cbTrigGo.AutoSize = true;
            this.cbTrigGo.Location = new System.Drawing.Point(17, 33);
            this.cbTrigGo.Name = "cbTrigGo";
            this.cbTrigGo.Size = new System.Drawing.Size(95, 17);
            this.cbTrigGo.TabIndex = 0;
            this.cbTrigGo.Text = "Enable Trigger";
            this.cbTrigGo.UseVisualStyleBackColor = true;
            // 
            // lblPortId
            // 
            this.lblPortId.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPortId.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPortId.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPortId.Location = new System.Drawing.Point(0, 0);
            this.lblPortId.Name = "lblPortId";
            this.lblPortId.Size = new System.Drawing.Size(425, 27);
            this.lblPortId.TabIndex = 7;
            this.lblPortId.Text = "label1";
            this.lblPortId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UcTriggerPort
            // 
            this.AccessibleName = "Trigger Ports";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblPortId);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Name = "UcTriggerPort";
            this.Size = new System.Drawing.Size(425, 326);
            this.Load += new System.EventHandler(this.ucTriggerPort_Load);
            this.EnabledChanged += new System.EventHandler(this.ucTriggerPort_EnabledChanged);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.ComboBox cmbTrigSlave;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbTrigInput;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.RadioButton rbLow;
        private System.Windows.Forms.TextBox tbTrigS;
        private System.Windows.Forms.RadioButton rbHigh;
        private System.Windows.Forms.TextBox tbTrigP;
        private System.Windows.Forms.TextBox tbTrigW;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox cbTrigGo;
        private System.Windows.Forms.Label lblPortId;

    }
}
