using System;
using System.Windows.Forms;

namespace SystemPage
{
    partial class ConfigurationFileManager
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.m_lblStatus = new System.Windows.Forms.Label();
            this.m_tmSaveCfg = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.AutoSize = true;
            this.m_lblStatus.Location = new System.Drawing.Point(25, 27);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size(266, 13);
            this.m_lblStatus.TabIndex = 0;
            this.m_lblStatus.Text = "Please wait while current Lodestar settings are saved...";
            // 
            // m_tmSaveCfg
            // 
            this.m_tmSaveCfg.Interval = 50;
            this.m_tmSaveCfg.Tick += new System.EventHandler(this.m_tmSaveCfg_Tick);
            // 
            // ConfigurationFileManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 75);
            this.ControlBox = false;
            this.Controls.Add(this.m_lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ConfigurationFileManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Please wait...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigurationFileManager_FormClosing);
            this.Load += new System.EventHandler(this.ConfigurationFileManager_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label m_lblStatus;
        private System.Windows.Forms.Timer m_tmSaveCfg;
    }
}
