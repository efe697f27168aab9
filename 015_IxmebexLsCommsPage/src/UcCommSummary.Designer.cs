namespace LsCommsPage
{
    partial class UcCommSummary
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
            this.lvComms = new System.Windows.Forms.ListView();
            this.ch1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ch2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ch3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ch4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ch6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.SuspendLayout();
            // 
            // lvComms
            // 
            this.lvComms.CheckBoxes = true;
            this.lvComms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch1,
            this.ch2,
            this.ch3,
            this.ch4,
            this.ch6});
            this.lvComms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvComms.FullRowSelect = true;
            this.lvComms.GridLines = true;
            this.lvComms.Location = new System.Drawing.Point(0, 0);
            this.lvComms.Name = "lvComms";
            this.lvComms.Size = new System.Drawing.Size(574, 416);
            this.lvComms.TabIndex = 0;
            this.lvComms.UseCompatibleStateImageBehavior = false;
            this.lvComms.View = System.Windows.Forms.View.Details;
            this.lvComms.SelectedIndexChanged += new System.EventHandler(this.lvComms_SelectedIndexChanged);
            // 
            // ch1
            // 
            this.ch1.Text = "Port Name";
            this.ch1.Width = 83;
            // 
            // ch2
            // 
            this.ch2.Text = "Settings";
            this.ch2.Width = 122;
            // 
            // ch3
            // 
            this.ch3.Text = "Echo";
            this.ch3.Width = 42;
            // 
            // ch4
            // 
            this.ch4.Text = "Messages";
            this.ch4.Width = 72;
            // 
            // ch6
            // 
            this.ch6.Text = "Multiplex";
            this.ch6.Width = 84;
            // 
            // UcCommSummary
            // 
            this.AccessibleName = "SPRINT Comms";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvComms);
            this.Name = "UcCommSummary";
            this.Size = new System.Drawing.Size(574, 416);
            this.Load += new System.EventHandler(this.ucCommSummary_Load);
            this.VisibleChanged += new System.EventHandler(this.ucCommSummary_VisibleChanged);
            this.EnabledChanged += new System.EventHandler(this.ucCommSummary_EnabledChanged);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvComms;
        private System.Windows.Forms.ColumnHeader ch1;
        private System.Windows.Forms.ColumnHeader ch2;
        private System.Windows.Forms.ColumnHeader ch3;
        private System.Windows.Forms.ColumnHeader ch4;
        private System.Windows.Forms.ColumnHeader ch6;
    }
}
