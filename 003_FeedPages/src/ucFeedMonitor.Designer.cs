namespace FeedPages
{
    partial class ucFeedMonitor
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlHub = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCfgFile = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblLogPath = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblLogSize = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblLogPeriod = new System.Windows.Forms.Label();
            this.lvPorts = new System.Windows.Forms.ListView();
            this.chPort = new System.Windows.Forms.ColumnHeader();
            this.chType = new System.Windows.Forms.ColumnHeader();
            this.chFormat = new System.Windows.Forms.ColumnHeader();
            this.chStatus = new System.Windows.Forms.ColumnHeader();
            this.chRx = new System.Windows.Forms.ColumnHeader();
            this.chTx = new System.Windows.Forms.ColumnHeader();
            this.pnlHub.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(309, 29);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Hub Information";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlHub
            // 
            this.pnlHub.Controls.Add(this.label1);
            this.pnlHub.Controls.Add(this.lblCfgFile);
            this.pnlHub.Controls.Add(this.label2);
            this.pnlHub.Controls.Add(this.lblLogPath);
            this.pnlHub.Controls.Add(this.label3);
            this.pnlHub.Controls.Add(this.lblLogSize);
            this.pnlHub.Controls.Add(this.label4);
            this.pnlHub.Controls.Add(this.lblLogPeriod);
            this.pnlHub.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHub.Location = new System.Drawing.Point(0, 29);
            this.pnlHub.Name = "pnlHub";
            this.pnlHub.Size = new System.Drawing.Size(309, 72);
            this.pnlHub.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Configuration File:";
            // 
            // lblCfgFile
            // 
            this.lblCfgFile.Location = new System.Drawing.Point(121, 4);
            this.lblCfgFile.Name = "lblCfgFile";
            this.lblCfgFile.Size = new System.Drawing.Size(180, 13);
            this.lblCfgFile.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Log Path:";
            // 
            // lblLogPath
            // 
            this.lblLogPath.Location = new System.Drawing.Point(121, 21);
            this.lblLogPath.Name = "lblLogPath";
            this.lblLogPath.Size = new System.Drawing.Size(180, 13);
            this.lblLogPath.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Max Log Size:";
            // 
            // lblLogSize
            // 
            this.lblLogSize.Location = new System.Drawing.Point(121, 38);
            this.lblLogSize.Name = "lblLogSize";
            this.lblLogSize.Size = new System.Drawing.Size(180, 13);
            this.lblLogSize.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 55);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Log Period:";
            // 
            // lblLogPeriod
            // 
            this.lblLogPeriod.Location = new System.Drawing.Point(121, 55);
            this.lblLogPeriod.Name = "lblLogPeriod";
            this.lblLogPeriod.Size = new System.Drawing.Size(180, 13);
            this.lblLogPeriod.TabIndex = 7;
            // 
            // lvPorts
            // 
            this.lvPorts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chPort,
            this.chType,
            this.chFormat,
            this.chStatus,
            this.chRx,
            this.chTx});
            this.lvPorts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPorts.FullRowSelect = true;
            this.lvPorts.Location = new System.Drawing.Point(0, 101);
            this.lvPorts.Name = "lvPorts";
            this.lvPorts.Size = new System.Drawing.Size(309, 149);
            this.lvPorts.TabIndex = 2;
            this.lvPorts.UseCompatibleStateImageBehavior = false;
            this.lvPorts.View = System.Windows.Forms.View.Details;
            // 
            // chPort
            // 
            this.chPort.Text = "Port";
            this.chPort.Width = 80;
            // 
            // chType
            // 
            this.chType.Text = "Type";
            this.chType.Width = 50;
            // 
            // chFormat
            // 
            this.chFormat.Text = "Format";
            this.chFormat.Width = 55;
            // 
            // chStatus
            // 
            this.chStatus.Text = "Status";
            this.chStatus.Width = 70;
            // 
            // chRx
            // 
            this.chRx.Text = "Rx";
            this.chRx.Width = 40;
            // 
            // chTx
            // 
            this.chTx.Text = "Tx";
            this.chTx.Width = 40;
            // 
            // ucFeedMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvPorts);
            this.Controls.Add(this.pnlHub);
            this.Controls.Add(this.lblTitle);
            this.Name = "ucFeedMonitor";
            this.Size = new System.Drawing.Size(309, 250);
            this.Load += new System.EventHandler(this.ucFeedMonitor_Load);
            this.VisibleChanged += new System.EventHandler(this.ucFeedMonitor_VisibleChanged);
            this.pnlHub.ResumeLayout(false);
            this.pnlHub.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlHub;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCfgFile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblLogPath;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblLogSize;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblLogPeriod;
        private System.Windows.Forms.ListView lvPorts;
        private System.Windows.Forms.ColumnHeader chPort;
        private System.Windows.Forms.ColumnHeader chType;
        private System.Windows.Forms.ColumnHeader chFormat;
        private System.Windows.Forms.ColumnHeader chStatus;
        private System.Windows.Forms.ColumnHeader chRx;
        private System.Windows.Forms.ColumnHeader chTx;
    }
}
