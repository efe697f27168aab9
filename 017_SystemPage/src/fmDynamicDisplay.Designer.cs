namespace SystemPage
{
    partial class fmDynamicDisplay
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
            this.lblSurge = new System.Windows.Forms.Label();
            this.tbSurge = new System.Windows.Forms.TextBox();
            this.lblSway = new System.Windows.Forms.Label();
            this.tbSway = new System.Windows.Forms.TextBox();
            this.lblHeave = new System.Windows.Forms.Label();
            this.tbHeave = new System.Windows.Forms.TextBox();
            this.lblRoll = new System.Windows.Forms.Label();
            this.tbRoll = new System.Windows.Forms.TextBox();
            this.lblPitch = new System.Windows.Forms.Label();
            this.tbPitch = new System.Windows.Forms.TextBox();
            this.lblHeading = new System.Windows.Forms.Label();
            this.tbHeading = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblSurge
            // 
            this.lblSurge.AutoSize = true;
            this.lblSurge.Location = new System.Drawing.Point(12, 15);
            this.lblSurge.Name = "lblSurge";
            this.lblSurge.Size = new System.Drawing.Size(60, 13);
            this.lblSurge.TabIndex = 0;
            this.lblSurge.Text = "Surge:";
            // 
            // tbSurge
            // 
            this.tbSurge.Location = new System.Drawing.Point(80, 12);
            this.tbSurge.Name = "tbSurge";
            this.tbSurge.ReadOnly = true;
            this.tbSurge.Size = new System.Drawing.Size(100, 20);
            this.tbSurge.TabIndex = 1;
            this.tbSurge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSway
            // 
            this.lblSway.AutoSize = true;
            this.lblSway.Location = new System.Drawing.Point(12, 41);
            this.lblSway.Name = "lblSway";
            this.lblSway.Size = new System.Drawing.Size(60, 13);
            this.lblSway.TabIndex = 2;
            this.lblSway.Text = "Sway:";
            // 
            // tbSway
            // 
            this.tbSway.Location = new System.Drawing.Point(80, 38);
            this.tbSway.Name = "tbSway";
            this.tbSway.ReadOnly = true;
            this.tbSway.Size = new System.Drawing.Size(100, 20);
            this.tbSway.TabIndex = 3;
            this.tbSway.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblHeave
            // 
            this.lblHeave.AutoSize = true;
            this.lblHeave.Location = new System.Drawing.Point(12, 67);
            this.lblHeave.Name = "lblHeave";
            this.lblHeave.Size = new System.Drawing.Size(60, 13);
            this.lblHeave.TabIndex = 4;
            this.lblHeave.Text = "Heave:";
            // 
            // tbHeave
            // 
            this.tbHeave.Location = new System.Drawing.Point(80, 64);
            this.tbHeave.Name = "tbHeave";
            this.tbHeave.ReadOnly = true;
            this.tbHeave.Size = new System.Drawing.Size(100, 20);
            this.tbHeave.TabIndex = 5;
            this.tbHeave.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblRoll
            // 
            this.lblRoll.AutoSize = true;
            this.lblRoll.Location = new System.Drawing.Point(12, 93);
            this.lblRoll.Name = "lblRoll";
            this.lblRoll.Size = new System.Drawing.Size(60, 13);
            this.lblRoll.TabIndex = 6;
            this.lblRoll.Text = "Roll:";
            // 
            // tbRoll
            // 
            this.tbRoll.Location = new System.Drawing.Point(80, 90);
            this.tbRoll.Name = "tbRoll";
            this.tbRoll.ReadOnly = true;
            this.tbRoll.Size = new System.Drawing.Size(100, 20);
            this.tbRoll.TabIndex = 7;
            this.tbRoll.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPitch
            // 
            this.lblPitch.AutoSize = true;
            this.lblPitch.Location = new System.Drawing.Point(12, 119);
            this.lblPitch.Name = "lblPitch";
            this.lblPitch.Size = new System.Drawing.Size(60, 13);
            this.lblPitch.TabIndex = 8;
            this.lblPitch.Text = "Pitch:";
            // 
            // tbPitch
            // 
            this.tbPitch.Location = new System.Drawing.Point(80, 116);
            this.tbPitch.Name = "tbPitch";
            this.tbPitch.ReadOnly = true;
            this.tbPitch.Size = new System.Drawing.Size(100, 20);
            this.tbPitch.TabIndex = 9;
            this.tbPitch.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblHeading
            // 
            this.lblHeading.AutoSize = true;
            this.lblHeading.Location = new System.Drawing.Point(12, 145);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(60, 13);
            this.lblHeading.TabIndex = 10;
            this.lblHeading.Text = "Heading:";
            // 
            // tbHeading
            // 
            this.tbHeading.Location = new System.Drawing.Point(80, 142);
            this.tbHeading.Name = "tbHeading";
            this.tbHeading.ReadOnly = true;
            this.tbHeading.Size = new System.Drawing.Size(100, 20);
            this.tbHeading.TabIndex = 11;
            this.tbHeading.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // fmDynamicDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(194, 170);
            this.Controls.Add(this.tbSurge);
            this.Controls.Add(this.lblSurge);
            this.Controls.Add(this.tbSway);
            this.Controls.Add(this.lblSway);
            this.Controls.Add(this.tbHeave);
            this.Controls.Add(this.lblHeave);
            this.Controls.Add(this.tbRoll);
            this.Controls.Add(this.lblRoll);
            this.Controls.Add(this.tbPitch);
            this.Controls.Add(this.lblPitch);
            this.Controls.Add(this.tbHeading);
            this.Controls.Add(this.lblHeading);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "fmDynamicDisplay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dynamic Display";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmDynamicDisplay_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.fmDynamicDisplay_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblSurge;
        private System.Windows.Forms.TextBox tbSurge;
        private System.Windows.Forms.Label lblSway;
        private System.Windows.Forms.TextBox tbSway;
        private System.Windows.Forms.Label lblHeave;
        private System.Windows.Forms.TextBox tbHeave;
        private System.Windows.Forms.Label lblRoll;
        private System.Windows.Forms.TextBox tbRoll;
        private System.Windows.Forms.Label lblPitch;
        private System.Windows.Forms.TextBox tbPitch;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.TextBox tbHeading;
    }
}
