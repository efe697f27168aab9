namespace TeldetraConsole
{
    partial class ucWrapper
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucWrapper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "ucWrapper";
            this.Size = new System.Drawing.Size(400, 300);
            this.Load += new System.EventHandler(this.ucWrapper_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ucWrapper_MouseClick);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
