namespace LsCommsPage
{
    partial class ucEthernet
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblNote = new System.Windows.Forms.Label();
            this.grpNetwork = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbIpAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbIpMask = new System.Windows.Forms.TextBox();
            this.lvPorts = new System.Windows.Forms.ListView();
            this.colSocket = new System.Windows.Forms.ColumnHeader();
            this.colProtocol = new System.Windows.Forms.ColumnHeader();
            this.colHoldoff = new System.Windows.Forms.ColumnHeader();
            this.colMultiplex = new System.Windows.Forms.ColumnHeader();
            this.colCommands = new System.Windows.Forms.ColumnHeader();
            this.colMessages = new System.Windows.Forms.ColumnHeader();
            this.btnAddPort = new System.Windows.Forms.Button();
            this.btnClosePort = new System.Windows.Forms.Button();
            this.grpNetwork.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNote
            // 
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNote.Location = new System.Drawing.Point(0, 0);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(540, 20);
            this.lblNote.TabIndex = 0;
            this.lblNote.Text = "Note: on a Subsea Lodestar this port is E1.";
            this.lblNote.Visible = false;
            // 
            // grpNetwork
            // 
            this.grpNetwork.Controls.Add(this.label1);
            this.grpNetwork.Controls.Add(this.tbIpAddress);
            this.grpNetwork.Controls.Add(this.label2);
            this.grpNetwork.Controls.Add(this.tbIpMask);
            this.grpNetwork.Location = new System.Drawing.Point(6, 24);
            this.grpNetwork.Name = "grpNetwork";
            this.grpNetwork.Size = new System.Drawing.Size(528, 50);
            this.grpNetwork.TabIndex = 1;
            this.grpNetwork.TabStop = false;
            this.grpNetwork.Text = "Network Settings";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Text = "IP Address:";
            // 
            // tbIpAddress
            // 
            this.tbIpAddress.Location = new System.Drawing.Point(80, 19);
            this.tbIpAddress.Name = "tbIpAddress";
            this.tbIpAddress.Size = new System.Drawing.Size(120, 20);
            this.tbIpAddress.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(220, 22);
            this.label2.Name = "label2";
            this.label2.Text = "Subnet Mask:";
            // 
            // tbIpMask
            // 
            this.tbIpMask.Location = new System.Drawing.Point(300, 19);
            this.tbIpMask.Name = "tbIpMask";
            this.tbIpMask.Size = new System.Drawing.Size(120, 20);
            this.tbIpMask.TabIndex = 3;
            // 
            // lvPorts
            // 
            this.lvPorts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvPorts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSocket,
            this.colProtocol,
            this.colHoldoff,
            this.colMultiplex,
            this.colCommands,
            this.colMessages});
            this.lvPorts.FullRowSelect = true;
            this.lvPorts.GridLines = true;
            this.lvPorts.HideSelection = false;
            this.lvPorts.Location = new System.Drawing.Point(6, 80);
            this.lvPorts.MultiSelect = false;
            this.lvPorts.Name = "lvPorts";
            this.lvPorts.Size = new System.Drawing.Size(528, 215);
            this.lvPorts.TabIndex = 2;
            this.lvPorts.UseCompatibleStateImageBehavior = false;
            this.lvPorts.View = System.Windows.Forms.View.Details;
            // 
            // columns
            // 
            this.colSocket.Text = "Socket";
            this.colProtocol.Text = "Protocol";
            this.colProtocol.Width = 110;
            this.colHoldoff.Text = "Holdoff";
            this.colMultiplex.Text = "Multiplex";
            this.colCommands.Text = "Commands";
            this.colMessages.Text = "Messages";
            this.colMessages.Width = 160;
            // 
            // btnAddPort
            // 
            this.btnAddPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddPort.Location = new System.Drawing.Point(6, 302);
            this.btnAddPort.Name = "btnAddPort";
            this.btnAddPort.Size = new System.Drawing.Size(90, 23);
            this.btnAddPort.TabIndex = 3;
            this.btnAddPort.Text = "Add Port";
            this.btnAddPort.UseVisualStyleBackColor = true;
            this.btnAddPort.Click += new System.EventHandler(this.btnAddPort_Click);
            // 
            // btnClosePort
            // 
            this.btnClosePort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClosePort.Location = new System.Drawing.Point(102, 302);
            this.btnClosePort.Name = "btnClosePort";
            this.btnClosePort.Size = new System.Drawing.Size(90, 23);
            this.btnClosePort.TabIndex = 4;
            this.btnClosePort.Text = "Close Port";
            this.btnClosePort.UseVisualStyleBackColor = true;
            this.btnClosePort.Click += new System.EventHandler(this.btnClosePort_Click);
            // 
            // ucEthernet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClosePort);
            this.Controls.Add(this.btnAddPort);
            this.Controls.Add(this.lvPorts);
            this.Controls.Add(this.grpNetwork);
            this.Controls.Add(this.lblNote);
            this.Name = "ucEthernet";
            this.Size = new System.Drawing.Size(540, 332);
            this.Load += new System.EventHandler(this.ucEthernet_Load);
            this.grpNetwork.ResumeLayout(false);
            this.grpNetwork.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.GroupBox grpNetwork;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbIpAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbIpMask;
        private System.Windows.Forms.ListView lvPorts;
        private System.Windows.Forms.ColumnHeader colSocket;
        private System.Windows.Forms.ColumnHeader colProtocol;
        private System.Windows.Forms.ColumnHeader colHoldoff;
        private System.Windows.Forms.ColumnHeader colMultiplex;
        private System.Windows.Forms.ColumnHeader colCommands;
        private System.Windows.Forms.ColumnHeader colMessages;
        private System.Windows.Forms.Button btnAddPort;
        private System.Windows.Forms.Button btnClosePort;
    }
}
