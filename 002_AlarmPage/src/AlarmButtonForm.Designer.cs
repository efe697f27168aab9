namespace AlarmPage
{
    partial class AlarmButtonForm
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
            this.SuspendLayout();
            // 
            // AlarmButtonForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(150, 150);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlarmButtonForm";
            this.ShowInTaskbar = false;
            this.Text = "AlarmButtonForm";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Cyan;
            this.Load += new System.EventHandler(this.AlarmButtonForm_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AlarmButtonForm_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AlarmButtonForm_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AlarmButtonForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.AlarmButtonForm_MouseMove);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
