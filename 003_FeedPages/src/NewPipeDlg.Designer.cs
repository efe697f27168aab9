namespace FeedPages
{
    partial class NewPipeDlg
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbInPort = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbOutPort = new System.Windows.Forms.ComboBox();
            this.tgSelect = new PageInterfaces.TelegramSelect();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name:";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(121, 12);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(144, 20);
            this.tbName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Source Port:";
            // 
            // cmbInPort
            // 
            this.cmbInPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInPort.FormattingEnabled = true;
            this.cmbInPort.Location = new System.Drawing.Point(121, 39);
            this.cmbInPort.Name = "cmbInPort";
            this.cmbInPort.Size = new System.Drawing.Size(144, 21);
            this.cmbInPort.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Destination Port:";
            // 
            // cmbOutPort
            // 
            this.cmbOutPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutPort.FormattingEnabled = true;
            this.cmbOutPort.Location = new System.Drawing.Point(121, 66);
            this.cmbOutPort.Name = "cmbOutPort";
            this.cmbOutPort.Size = new System.Drawing.Size(144, 21);
            this.cmbOutPort.TabIndex = 5;
            // 
            // tgSelect
            // 
            this.tgSelect.Location = new System.Drawing.Point(4, 93);
            this.tgSelect.Name = "tgSelect";
            this.tgSelect.Size = new System.Drawing.Size(283, 72);
            this.tgSelect.TabIndex = 6;
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Location = new System.Drawing.Point(12, 170);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(253, 15);
            this.lblStatus.TabIndex = 7;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(107, 190);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 29);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(189, 190);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 29);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // NewPipeDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(291, 231);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbInPort);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbOutPort);
            this.Controls.Add(this.tgSelect);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewPipeDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "New Pipe";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.NewPipeDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbInPort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbOutPort;
        private PageInterfaces.TelegramSelect tgSelect;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
