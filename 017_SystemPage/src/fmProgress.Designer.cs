namespace QueueProgressBarForm
{
    partial class fmProgress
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
            this.m_lblCount = new System.Windows.Forms.Label();
            this.m_pbQueue = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // m_lblCount
            // 
            this.m_lblCount.AutoSize = true;
            this.m_lblCount.Location = new System.Drawing.Point(12, 9);
            this.m_lblCount.Name = "m_lblCount";
            this.m_lblCount.Size = new System.Drawing.Size(120, 13);
            this.m_lblCount.TabIndex = 0;
            this.m_lblCount.Text = "Commands left to send: 0";
            // 
            // m_pbQueue
            // 
            this.m_pbQueue.Location = new System.Drawing.Point(12, 30);
            this.m_pbQueue.Maximum = 1;
            this.m_pbQueue.Name = "m_pbQueue";
            this.m_pbQueue.Size = new System.Drawing.Size(260, 20);
            this.m_pbQueue.TabIndex = 1;
            // 
            // fmProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 62);
            this.Controls.Add(this.m_pbQueue);
            this.Controls.Add(this.m_lblCount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "fmProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sending commands...";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label m_lblCount;
        private System.Windows.Forms.ProgressBar m_pbQueue;
    }
}
