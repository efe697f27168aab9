using System;
using System.Windows.Forms;

namespace SystemPage
{
    partial class FirmwareDownloadForm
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
            this.components = new System.ComponentModel.Container();
            this.m_btnTxFile = new System.Windows.Forms.Button();
            this.m_tbFilePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_ofdLoadHexFile = new System.Windows.Forms.OpenFileDialog();
            this.m_btnStartDownload = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.m_cmbBaudRate = new System.Windows.Forms.ComboBox();
            this.m_pbTx = new System.Windows.Forms.ProgressBar();
            this.m_grpStatus = new System.Windows.Forms.GroupBox();
            this.m_lblStatus = new System.Windows.Forms.Label();
            this.m_lblFileSize = new System.Windows.Forms.Label();
            this.m_lblBytesTx = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label99 = new System.Windows.Forms.Label();
            this.m_tmClrFlash = new System.Windows.Forms.Timer(this.components);
            this.m_tmLSResponseRx = new System.Windows.Forms.Timer(this.components);
            this.m_grpStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnTxFile
            // 
            this.m_btnTxFile.Location = new System.Drawing.Point(494, 17);
            this.m_btnTxFile.Name = "m_btnTxFile";
            this.m_btnTxFile.Size = new System.Drawing.Size(28, 22);
            this.m_btnTxFile.TabIndex = 7;
            this.m_btnTxFile.Text = "...";
            this.m_btnTxFile.UseVisualStyleBackColor = true;
            this.m_btnTxFile.Click += new System.EventHandler(this.m_btnTxFile_Click);
            // 
            // m_tbFilePath
            // 
            this.m_tbFilePath.Location = new System.Drawing.Point(127, 18);
            this.m_tbFilePath.Name = "m_tbFilePath";
            this.m_tbFilePath.ReadOnly = true;
            this.m_tbFilePath.Size = new System.Drawing.Size(360, 20);
            this.m_tbFilePath.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "File to download:";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(442, 202);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(80, 26);
            this.m_btnCancel.TabIndex = 4;
            this.m_btnCancel.Text = "Done";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_ofdLoadHexFile
            // 
            this.m_ofdLoadHexFile.DefaultExt = "hex";
            this.m_ofdLoadHexFile.FileName = "IMU.hex";
            this.m_ofdLoadHexFile.Filter = "Hex Files (*.hex)|*.hex";
            this.m_ofdLoadHexFile.RestoreDirectory = true;
            this.m_ofdLoadHexFile.Title = "Select Firmware File";
            // 
            // m_btnStartDownload
            // 
            this.m_btnStartDownload.Location = new System.Drawing.Point(337, 202);
            this.m_btnStartDownload.Name = "m_btnStartDownload";
            this.m_btnStartDownload.Size = new System.Drawing.Size(80, 26);
            this.m_btnStartDownload.TabIndex = 10;
            this.m_btnStartDownload.Text = "Start";
            this.m_btnStartDownload.UseVisualStyleBackColor = true;
            this.m_btnStartDownload.Click += new System.EventHandler(this.m_btnStartDownload_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Select Baud Rate:";
            // 
            // m_cmbBaudRate
            // 
            this.m_cmbBaudRate.FormattingEnabled = true;
            this.m_cmbBaudRate.Location = new System.Drawing.Point(127, 57);
            this.m_cmbBaudRate.Name = "m_cmbBaudRate";
            this.m_cmbBaudRate.Size = new System.Drawing.Size(110, 21);
            this.m_cmbBaudRate.TabIndex = 9;
            // 
            // m_pbTx
            // 
            this.m_pbTx.Location = new System.Drawing.Point(48, 39);
            this.m_pbTx.Name = "m_pbTx";
            this.m_pbTx.Size = new System.Drawing.Size(426, 22);
            this.m_pbTx.TabIndex = 11;
            // 
            // m_grpStatus
            // 
            this.m_grpStatus.Controls.Add(this.m_lblStatus);
            this.m_grpStatus.Controls.Add(this.m_lblFileSize);
            this.m_grpStatus.Controls.Add(this.m_lblBytesTx);
            this.m_grpStatus.Controls.Add(this.label3);
            this.m_grpStatus.Controls.Add(this.label99);
            this.m_grpStatus.Controls.Add(this.m_pbTx);
            this.m_grpStatus.Location = new System.Drawing.Point(13, 84);
            this.m_grpStatus.Name = "m_grpStatus";
            this.m_grpStatus.Size = new System.Drawing.Size(506, 112);
            this.m_grpStatus.TabIndex = 12;
            this.m_grpStatus.TabStop = false;
            this.m_grpStatus.Text = "Status";
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.AutoSize = true;
            this.m_lblStatus.Location = new System.Drawing.Point(45, 14);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size(0, 13);
            this.m_lblStatus.TabIndex = 16;
            // 
            // m_lblFileSize
            // 
            this.m_lblFileSize.AutoSize = true;
            this.m_lblFileSize.Location = new System.Drawing.Point(147, 68);
            this.m_lblFileSize.Name = "m_lblFileSize";
            this.m_lblFileSize.Size = new System.Drawing.Size(13, 13);
            this.m_lblFileSize.TabIndex = 15;
            this.m_lblFileSize.Text = "0";
            // 
            // m_lblBytesTx
            // 
            this.m_lblBytesTx.AutoSize = true;
            this.m_lblBytesTx.Location = new System.Drawing.Point(147, 90);
            this.m_lblBytesTx.Name = "m_lblBytesTx";
            this.m_lblBytesTx.Size = new System.Drawing.Size(13, 13);
            this.m_lblBytesTx.TabIndex = 14;
            this.m_lblBytesTx.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(45, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Bytes Transfered:";
            // 
            // label99
            // 
            this.label99.AutoSize = true;
            this.label99.Location = new System.Drawing.Point(45, 68);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(49, 13);
            this.label99.TabIndex = 12;
            this.label99.Text = "File Size:";
            // 
            // m_tmClrFlash
            // 
            this.m_tmClrFlash.Interval = 1000;
            this.m_tmClrFlash.Tick += new System.EventHandler(this.m_tmClrFlash_Tick);
            // 
            // m_tmLSResponseRx
            // 
            this.m_tmLSResponseRx.Interval = 16000;
            this.m_tmLSResponseRx.Tick += new System.EventHandler(this.m_tmLSResponseRx_Tick);
            // 
            // FirmwareDownloadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(532, 240);
            this.ControlBox = false;
            this.Controls.Add(this.m_grpStatus);
            this.Controls.Add(this.m_btnStartDownload);
            this.Controls.Add(this.m_cmbBaudRate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_btnTxFile);
            this.Controls.Add(this.m_tbFilePath);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FirmwareDownloadForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Firmware Download Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FirmwareDownloadForm_FormClosing);
            this.Load += new System.EventHandler(this.FirmwareDownloadForm_Load);
            this.m_grpStatus.ResumeLayout(false);
            this.m_grpStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button m_btnTxFile;
        private System.Windows.Forms.TextBox m_tbFilePath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.OpenFileDialog m_ofdLoadHexFile;
        private System.Windows.Forms.Button m_btnStartDownload;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox m_cmbBaudRate;
        private System.Windows.Forms.ProgressBar m_pbTx;
        private System.Windows.Forms.GroupBox m_grpStatus;
        private System.Windows.Forms.Label m_lblFileSize;
        private System.Windows.Forms.Label m_lblBytesTx;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label99;
        private System.Windows.Forms.Label m_lblStatus;
        private System.Windows.Forms.Timer m_tmClrFlash;
        private System.Windows.Forms.Timer m_tmLSResponseRx;
    }
}
