namespace TeldetraConsole
{
    partial class ViewForm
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
            this.ucViewWrap1 = new ViewWrapper.ucViewWrap();
            this.SuspendLayout();
            // 
            // ucViewWrap1
            // 
            this.ucViewWrap1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucViewWrap1.Location = new System.Drawing.Point(0, 0);
            this.ucViewWrap1.Name = "ucViewWrap1";
            this.ucViewWrap1.Size = new System.Drawing.Size(640, 480);
            this.ucViewWrap1.TabIndex = 0;
            // 
            // ViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.ucViewWrap1);
            this.Name = "ViewForm";
            this.Text = "Graph";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ViewForm_FormClosed);
            this.ResumeLayout(false);
        }

        #endregion

        private ViewWrapper.ucViewWrap ucViewWrap1;
    }
}
