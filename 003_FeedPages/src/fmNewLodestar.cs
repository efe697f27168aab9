/*
 * Dialog that collects the parameters for a new Lodestar port into m_Params: the fixed name, a
 * stuffing format chosen by the checkbox, and a port type from a drop-down list. The caller reads
 * m_Params after the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalviZo;

namespace FeedPages
{
    public class fmNewLodestar : Form
    {
        public NewPortCmdParams m_Params = new NewPortCmdParams();
    

        public fmNewLodestar()
        {
            InitializeComponent();
        }

        private void fmNewLodestar_Load(object sender, EventArgs e)
        {
            // Each comma-separated entry of sc_PortTypes becomes one choice, and the list style
            // lets the user pick only these.
            cmbPort.Items.AddRange(HubConfigMain.sc_PortTypes.Split(','));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_Params.m_sName = "Lodestar"; 
            // The checkbox starts checked, so LsStuffed2 is the default. NewPortDlg gives the name
            // the hub reads for either (LsStuff).
            m_Params.m_sFormat = NewPortDlg.FormatName(cbLodeStuffed.Checked ? "LsStuffed2" : "LsStuffed");
            if (cmbPort.SelectedItem == null)
            {
                // The Configure button carries DialogResult OK; resetting it to None keeps the
                // form open until a port type is chosen, though name and format are already
                // written.
                this.DialogResult = DialogResult.None;
                return;
            }
            m_Params.m_sType = cmbPort.SelectedItem.ToString();     
            
            this.DialogResult = DialogResult.OK;
        }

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
            this.btnOK = new System.Windows.Forms.Button();
            this.cmbPort = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbLodeStuffed = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(155, 75);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(78, 29);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "Configure";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cmbPort
            // 
            this.cmbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPort.FormattingEnabled = true;
            this.cmbPort.Location = new System.Drawing.Point(130, 26);
            this.cmbPort.Name = "cmbPort";
            this.cmbPort.Size = new System.Drawing.Size(103, 21);
            this.cmbPort.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Port Type:";
            // 
            // cbLodeStuffed
            // 
            this.cbLodeStuffed.AutoSize = true;
            this.cbLodeStuffed.Checked = true;
            this.cbLodeStuffed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLodeStuffed.Location = new System.Drawing.Point(15, 53);
            this.cbLodeStuffed.Name = "cbLodeStuffed";
            this.cbLodeStuffed.Size = new System.Drawing.Size(185, 17);
            this.cbLodeStuffed.TabIndex = 10;
            this.cbLodeStuffed.Text = "Lodestuffed v2 (1byte Checksum)";
            this.cbLodeStuffed.UseVisualStyleBackColor = true;
            // 
            // fmNewLodestar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 124);
            this.Controls.Add(this.cbLodeStuffed);
            this.Controls.Add(this.cmbPort);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmNewLodestar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "New Lodestar Port";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.fmNewLodestar_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox cmbPort;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox cbLodeStuffed;
    }
}
