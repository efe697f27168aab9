namespace LsCommsPage
{
    partial class ucTELDETRA
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.grpDvl = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbDvlMode = new System.Windows.Forms.ComboBox();
            this.grpDvl.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDvl
            // 
            this.grpDvl.Controls.Add(this.label1);
            this.grpDvl.Controls.Add(this.cmbDvlMode);
            this.grpDvl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpDvl.Location = new System.Drawing.Point(0, 282);
            this.grpDvl.Name = "grpDvl";
            this.grpDvl.Size = new System.Drawing.Size(540, 50);
            this.grpDvl.TabIndex = 1;
            this.grpDvl.TabStop = false;
            this.grpDvl.Text = "DVL";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Text = "Mode:";
            // 
            // cmbDvlMode
            // 
            this.cmbDvlMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDvlMode.Location = new System.Drawing.Point(60, 19);
            this.cmbDvlMode.Name = "cmbDvlMode";
            this.cmbDvlMode.Size = new System.Drawing.Size(100, 21);
            this.cmbDvlMode.TabIndex = 1;
            // 
            // ucTELDETRA
            // 
            this.Controls.Add(this.grpDvl);
            this.Name = "ucTELDETRA";
            this.Load += new System.EventHandler(this.ucTELDETRA_Load);
            this.grpDvl.ResumeLayout(false);
            this.grpDvl.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grpDvl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbDvlMode;
    }
}
