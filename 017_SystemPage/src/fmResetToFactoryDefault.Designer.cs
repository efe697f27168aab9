namespace SystemPage
{
    partial class fmResetToFactoryDefault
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
            this.m_tmReset = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.AutoSize = true;
            this.m_lblStatus.Location = new System.Drawing.Point(25, 27);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size(300, 13);
            this.m_lblStatus.TabIndex = 0;
            // 
            // m_tmReset
            // 
            this.m_tmReset.Interval = 1000;
            this.m_tmReset.Tick += new System.EventHandler(this.m_tmReset_Tick);
            // 
            // fmResetToFactoryDefault
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 75);
            this.ControlBox = false;
            this.Controls.Add(this.m_lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "fmResetToFactoryDefault";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reset To Factory Default";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmResetToFactoryDefault_FormClosing);
            this.Load += new System.EventHandler(this.fmResetToFactoryDefault_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label m_lblStatus;
        private System.Windows.Forms.Timer m_tmReset;
    }
}
