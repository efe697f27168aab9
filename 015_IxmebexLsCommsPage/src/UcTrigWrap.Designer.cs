namespace LsCommsPage
{
    partial class UcTrigWrap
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
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Port Summary");
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvTrig = new System.Windows.Forms.TreeView();
            this.ucTriggerPort1 = new LsCommsPage.UcTriggerPort();
            this.ucTriggerSummary1 = new LsCommsPage.UcTriggerSummary();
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
            this.splitContainer1.Panel1.Controls.Add(this.tvTrig);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ucTriggerPort1);
            this.splitContainer1.Panel2.Controls.Add(this.ucTriggerSummary1);
            this.splitContainer1.Size = new System.Drawing.Size(519, 399);
            this.splitContainer1.SplitterDistance = 173;
            this.splitContainer1.TabIndex = 0;
            // 
            // tvTrig
            // 
            this.tvTrig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvTrig.FullRowSelect = true;
            this.tvTrig.Location = new System.Drawing.Point(0, 0);
            this.tvTrig.Name = "tvTrig";
            treeNode2.Name = "Node0";
            treeNode2.Text = "Port Summary";
            this.tvTrig.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2});
            this.tvTrig.Size = new System.Drawing.Size(173, 399);
            this.tvTrig.TabIndex = 1;
            this.tvTrig.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvTrig_AfterSelect);
            // 
            // ucTriggerPort1
            // 
            this.ucTriggerPort1.AccessibleName = "Trigger Ports";
            this.ucTriggerPort1.Enabled = false;
            this.ucTriggerPort1.Location = new System.Drawing.Point(49, 203);
            this.ucTriggerPort1.Name = "ucTriggerPort1";
            this.ucTriggerPort1.Size = new System.Drawing.Size(261, 129);
            this.ucTriggerPort1.TabIndex = 1;
            // 
            // ucTriggerSummary1
            // 
            this.ucTriggerSummary1.Enabled = false;
            this.ucTriggerSummary1.Location = new System.Drawing.Point(23, 32);
            this.ucTriggerSummary1.Name = "ucTriggerSummary1";
            this.ucTriggerSummary1.Size = new System.Drawing.Size(288, 119);
            this.ucTriggerSummary1.TabIndex = 0;
            // 
            // UcTrigWrap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "UcTrigWrap";
            this.Size = new System.Drawing.Size(519, 399);
            this.Load += new System.EventHandler(this.ucTrigWrap_Load);
            this.EnabledChanged += new System.EventHandler(this.ucTrigWrap_EnabledChanged);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tvTrig;
        private UcTriggerSummary ucTriggerSummary1;
        private UcTriggerPort ucTriggerPort1;

    }
}
