/*
 * Dialog that asks for a file name to save a configuration under, showing the names in saFiles as
 * existing choices. Clicking one copies it into the text box, where the user may also type a new
 * name. OK copies the text box into selectedFile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FeedPages
{
    public class fmSaveCfgAs : Form
    {
        public string[] saFiles;
        public string selectedFile="";

        public fmSaveCfgAs()
        {
            InitializeComponent();
        }

        private void lbFileList_SelectedIndexChanged(object sender, EventArgs e)
        {
            tbFile.Text = (String)lbFileList.SelectedItem;
        }

        private void fmSaveCfgAs_Load(object sender, EventArgs e)
        {
            if (saFiles != null)
            {
                lbFileList.Items.AddRange(saFiles);

            }
            // A preset name fills the text box only; no list entry is selected for it.
            if (!string.IsNullOrEmpty(selectedFile))
            {
                tbFile.Text = selectedFile;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // OK's DialogResult closes the form after this runs; Cancel leaves selectedFile as the
            // caller set it.
            selectedFile = tbFile.Text; 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmSaveCfgAs));
            this.label1 = new System.Windows.Forms.Label();
            this.lbFileList = new System.Windows.Forms.ListBox();
            this.Se = new System.Windows.Forms.Label();
            this.tbFile = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Existing Files:";
            // 
            // lbFileList
            // 
            this.lbFileList.FormattingEnabled = true;
            this.lbFileList.Location = new System.Drawing.Point(92, 10);
            this.lbFileList.Name = "lbFileList";
            this.lbFileList.Size = new System.Drawing.Size(173, 82);
            this.lbFileList.TabIndex = 1;
            this.lbFileList.SelectedIndexChanged += new System.EventHandler(this.lbFileList_SelectedIndexChanged);
            // 
            // Se
            // 
            this.Se.AutoSize = true;
            this.Se.Location = new System.Drawing.Point(12, 100);
            this.Se.Name = "Se";
            this.Se.Size = new System.Drawing.Size(114, 13);
            this.Se.TabIndex = 2;
            this.Se.Text = "Save Configuration as:";
            // 
            // tbFile
            // 
            this.tbFile.Location = new System.Drawing.Point(132, 98);
            this.tbFile.Name = "tbFile";
            this.tbFile.Size = new System.Drawing.Size(133, 20);
            this.tbFile.TabIndex = 3;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(121, 140);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(69, 27);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(196, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(69, 27);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // fmSaveCfgAs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(282, 179);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbFile);
            this.Controls.Add(this.Se);
            this.Controls.Add(this.lbFileList);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fmSaveCfgAs";
            this.Text = "Save Configuration As...";
            this.Load += new System.EventHandler(this.fmSaveCfgAs_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lbFileList;
        private System.Windows.Forms.Label Se;
        private System.Windows.Forms.TextBox tbFile;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
