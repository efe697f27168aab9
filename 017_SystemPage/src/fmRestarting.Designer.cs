namespace SystemPage
{
    partial class fmRestarting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.m_lblStatus = new System.Windows.Forms.Label();
            this.m_pbRestart = new System.Windows.Forms.ProgressBar();
            this.m_tmRestart = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.AutoSize = true;
            this.m_lblStatus.Location = new System.Drawing.Point(12, 9);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size(250, 13);
            this.m_lblStatus.TabIndex = 0;
            this.m_lblStatus.Text = "Lodestar is restarting, please wait...";
            // 
            // m_pbRestart
            // 
            this.m_pbRestart.Location = new System.Drawing.Point(12, 32);
            this.m_pbRestart.Name = "m_pbRestart";
            this.m_pbRestart.Size = new System.Drawing.Size(345, 20);
            this.m_pbRestart.TabIndex = 1;
            // 
            // m_tmRestart
            // 
            this.m_tmRestart.Interval = 1000;
            this.m_tmRestart.Tick += new System.EventHandler(this.m_tmRestart_Tick);
            // 
            // fmRestarting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 66);
            this.Controls.Add(this.m_pbRestart);
            this.Controls.Add(this.m_lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmRestarting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Restarting...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmRestarting_FormClosing);
            this.Load += new System.EventHandler(this.fmRestarting_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label m_lblStatus;
        private System.Windows.Forms.ProgressBar m_pbRestart;
        private System.Windows.Forms.Timer m_tmRestart;
    }
}
