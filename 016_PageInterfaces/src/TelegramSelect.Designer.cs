namespace PageInterfaces
{
    partial class TelegramSelect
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
            this.cmbLA = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbMsg = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbLA
            // 
            this.cmbLA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLA.FormattingEnabled = true;
            this.cmbLA.Location = new System.Drawing.Point(72, 19);
            this.cmbLA.Name = "cmbLA";
            this.cmbLA.Size = new System.Drawing.Size(139, 21);
            this.cmbLA.TabIndex = 0;
            this.cmbLA.SelectedIndexChanged += new System.EventHandler(this.cmbLA_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Source ID:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Message";
            // 
            // cmbMsg
            // 
            this.cmbMsg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMsg.FormattingEnabled = true;
            this.cmbMsg.Location = new System.Drawing.Point(72, 46);
            this.cmbMsg.Name = "cmbMsg";
            this.cmbMsg.Size = new System.Drawing.Size(139, 21);
            this.cmbMsg.TabIndex = 2;
            this.cmbMsg.SelectedIndexChanged += new System.EventHandler(this.cmbMsg_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbMsg);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbLA);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(235, 73);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Message Filter";
            // 
            // TelegramSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "TelegramSelect";
            this.Size = new System.Drawing.Size(235, 73);
            this.Load += new System.EventHandler(this.TelegramSelect_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cmbLA;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbMsg;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
