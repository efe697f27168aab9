/*
 * Dialog that lets the user pick one configuration file name from a list the caller supplies, and
 * returns it in selectedFile. The caller fills saFiles and, optionally, selectedFile before
 * showing it. Load copies these into the list and text box. A double click on an entry or OK
 * copies the text box back into selectedFile, while Cancel leaves the value the caller set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FeedPages
{
    public class fmLoadCfg : Form
    {
        public string[] saFiles;
        public string selectedFile = "";
        
        public fmLoadCfg()
        {
            InitializeComponent();
        }

        private void lbFileList_SelectedIndexChanged(object sender, EventArgs e)
        {
            tbSelected.Text = (String)lbFileList.SelectedItem;
        }

        private void fmLoadCfg_Load(object sender, EventArgs e)
        {
            // A null saFiles leaves the list empty; a preset name is shown in the text box even if
            // the list does not contain it.
            if (saFiles != null)
            {
                lbFileList.Items.AddRange(saFiles);

            }
            if (!string.IsNullOrEmpty(selectedFile))
            {
                lbFileList.SelectedItem = selectedFile; 
                tbSelected.Text = selectedFile; 
            }
        }

        private void lbFileList_DoubleClick(object sender, EventArgs e)
        {
            tbSelected.Text = (String)lbFileList.SelectedItem;
            selectedFile = tbSelected.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // OK closes the form through its DialogResult, and a name typed by hand is returned
            // exactly as typed.
            selectedFile = tbSelected.Text;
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lbFileList = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbSelected = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(192, 139);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 33);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(112, 139);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(74, 33);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lbFileList
            // 
            this.lbFileList.FormattingEnabled = true;
            this.lbFileList.Location = new System.Drawing.Point(94, 7);
            this.lbFileList.Name = "lbFileList";
            this.lbFileList.Size = new System.Drawing.Size(173, 95);
            this.lbFileList.TabIndex = 7;
            this.lbFileList.SelectedIndexChanged += new System.EventHandler(this.lbFileList_SelectedIndexChanged);
            this.lbFileList.DoubleClick += new System.EventHandler(this.lbFileList_DoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Available Files:";
            // 
            // tbSelected
            // 
            this.tbSelected.Location = new System.Drawing.Point(113, 113);
            this.tbSelected.Name = "tbSelected";
            this.tbSelected.Size = new System.Drawing.Size(153, 20);
            this.tbSelected.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 120);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Selected Filename:";
            // 
            // fmLoadCfg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(281, 181);
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbSelected);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lbFileList);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmLoadCfg";
            this.Text = "fmLoadCfg";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.fmLoadCfg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ListBox lbFileList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbSelected;
        private System.Windows.Forms.Label label2;
    }
}
