/*
 * Shows a web page in a window that is hidden rather than destroyed when the user closes it. The
 * same instance can then be shown again and pointed at a new address through Update.
 */
using System.Windows.Forms;

namespace LsCommsPage
{
    public class FmBrowser : Form
    {
        // Implementation
        public string m_urlDisplay = "";

        private System.ComponentModel.IContainer components = null;
        private WebBrowser webBrowser1;

        // Construction
        public FmBrowser()
        {
            InitializeComponent();
        }

        // Overloaded form handlers
        private void fmBrowser_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is cancelled and turned into Hide; closes for any other
            // reason go through.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void fmBrowser_Load(object sender, System.EventArgs e)
        {
            this.webBrowser1.Navigate(m_urlDisplay);
        }

        // Public methods
        public void Update(string url)
        {
            this.m_urlDisplay = url;
            this.webBrowser1.Navigate(this.m_urlDisplay);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmBrowser));
            this.webBrowser1 = new WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(603, 485);
            this.webBrowser1.TabIndex = 0;
            // 
            // FmBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 485);
            this.Controls.Add(this.webBrowser1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FmBrowser";
            this.Text = "Offset Guidance";
            this.Load += new System.EventHandler(this.fmBrowser_Load);
            this.FormClosing += new FormClosingEventHandler(this.fmBrowser_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
