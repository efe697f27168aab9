namespace LsCommsPage
{
    partial class UcCommWrap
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Port Summary");
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvComms = new System.Windows.Forms.TreeView();
            this.ucCommSummary1 = new LsCommsPage.UcCommSummary();
            this.ucLsComms1 = new LsCommsPage.ucPortSettings();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvComms);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ucCommSummary1);
            this.splitContainer1.Panel2.Controls.Add(this.ucLsComms1);
            this.splitContainer1.Size = new System.Drawing.Size(509, 366);
            this.splitContainer1.SplitterDistance = 130;
            this.splitContainer1.TabIndex = 2;
            // 
            // tvComms
            // 
            this.tvComms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvComms.FullRowSelect = true;
            this.tvComms.Location = new System.Drawing.Point(0, 0);
            this.tvComms.Name = "tvComms";
            treeNode1.Name = "Node0";
            treeNode1.Text = "Port Summary";
            this.tvComms.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.tvComms.Size = new System.Drawing.Size(130, 366);
            this.tvComms.TabIndex = 0;
            this.tvComms.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvComms_AfterSelect);
            // 
            // ucCommSummary1
            // 
            this.ucCommSummary1.AccessibleName = "SPRINT Comms";
            this.ucCommSummary1.Enabled = false;
            this.ucCommSummary1.Location = new System.Drawing.Point(3, 34);
            this.ucCommSummary1.Name = "ucCommSummary1";
            this.ucCommSummary1.Size = new System.Drawing.Size(310, 94);
            this.ucCommSummary1.TabIndex = 0;
            // 
            // ucLsComms1
            // 
            this.ucLsComms1.Enabled = false;
            this.ucLsComms1.Location = new System.Drawing.Point(7, 178);
            this.ucLsComms1.Name = "ucLsComms1";
            this.ucLsComms1.Size = new System.Drawing.Size(306, 67);
            this.ucLsComms1.TabIndex = 1;
            // 
            // UcCommWrap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "UcCommWrap";
            this.Size = new System.Drawing.Size(509, 366);
            this.Load += new System.EventHandler(this.ucCommWrap_Load);
            this.VisibleChanged += new System.EventHandler(this.ucCommWrap_VisibleChanged);
            this.EnabledChanged += new System.EventHandler(this.ucCommWrap_EnabledChanged);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private UcCommSummary ucCommSummary1;
        private ucPortSettings ucLsComms1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tvComms;
    }
}
