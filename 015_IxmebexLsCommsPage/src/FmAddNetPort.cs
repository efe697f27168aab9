/*
 * Collects the settings for one network port in a modal dialog and writes them into the caller's
 * NetPortCfg in m_np. m_np must be assigned before the form loads, because the Load handler reads
 * its socket number. Choosing the second protocol shows the UDP destination group. OK validates
 * the socket first, then copies protocol, holdoff, flags and, for UDP, a parsed address. The
 * dialog closes with DialogResult.OK only when every check passes; otherwise it shows a status
 * message and stays open.
 */
using System;
using System.Net;
using System.Linq;
using System.Windows.Forms;

namespace LsCommsPage
{
    public class FmAddNetPort : Form
    {
        // Implementation
        public NetPortCfg m_np;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox tbSocket;
        private Label label2;
        private ComboBox cmbProtocol;
        private Label label3;
        private NumericUpDown nudHoldoff;
        private Label label4;
        private GroupBox gbUdpCfg;
        private TextBox tbUdpAddress;
        private CheckBox cbCommands;
        private CheckBox cbMultiplex;
        private Button btnOk;
        private Button btnCancel;
        private Label lblStatus;

        // Construction
        public FmAddNetPort()
        {
            this.InitializeComponent();
        }

        // Overloaded form handlers
        private void fmAddNetPort_Load(Object sender, EventArgs e)
        {
            // The shown socket is kept in Tag, so a rejected entry can be put back to the last
            // good value.
            this.tbSocket.Tag = this.tbSocket.Text = this.m_np.m_nSocket.ToString();

            this.cmbProtocol.Items.AddRange(NetPortCfg.m_saProtocols.ToArray<Object>());
            this.cmbProtocol.SelectedIndex = 0;
        }

        // Form handlers
        private void cmbProtocol_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Index 1 means UDP both here and in btnOk_Click, so the two must change together if
            // the protocol list order changes.
            this.gbUdpCfg.Visible = (this.cmbProtocol.SelectedIndex == 1);
        }

        private void btnOk_Click(Object sender, EventArgs e)
        {
            Boolean bOk = false;

            // TryParse writes straight into m_np.m_nSocket, so even a rejected entry changes the
            // stored value (to 0 when the text is not a number). The accepted range is 3000 to
            // 10000 inclusive: "2999" fails here and "10000" passes.
            if (Int32.TryParse(this.tbSocket.Text, out this.m_np.m_nSocket) &&
                this.m_np.m_nSocket >= 3000 &&
                this.m_np.m_nSocket <= 10000)
            {
                // Port 4000 is always refused with the "already added" message, and the previous
                // text is restored.
                if (this.m_np.m_nSocket != 4000)
                {
                    this.m_np.m_nProtocol = this.cmbProtocol.SelectedIndex;
                    // The invariant culture keeps the format the same on every machine, so the
                    // default of 50 is stored as "50".
                    this.m_np.m_sHoldoff = this.nudHoldoff.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    this.m_np.m_bAllowCommands = this.cbCommands.Checked;
                    this.m_np.m_bMultiplex = this.cbMultiplex.Checked;

                    if (this.cmbProtocol.SelectedIndex == 1)
                    {
                        if (IPAddress.TryParse(this.tbUdpAddress.Text, out IPAddress ipAddress))
                        {
                            bOk = true;
                            this.m_np.m_sUdpIp = ipAddress.ToString();
                        }
                        else
                        {
                            this.lblStatus.Text = "Please specify a valid IP Address";
                        }
                    }
                    else
                    {
                        bOk = true;
                    }
                }
                else
                {
                    this.lblStatus.Text = "Socket port already added, select new port.";
                    this.tbSocket.Text = this.tbSocket.Tag as String;
                }
            }
            else
            {
                this.lblStatus.Text = "Socket port should be in between 3000 to 10000";
                this.tbSocket.Text = this.tbSocket.Tag as String;
            }

            if (bOk)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmAddNetPort));
            this.label1 = new Label();
            this.tbSocket = new TextBox();
            this.label2 = new Label();
            this.cmbProtocol = new ComboBox();
            this.label3 = new Label();
            this.nudHoldoff = new NumericUpDown();
            this.label4 = new Label();
            this.gbUdpCfg = new GroupBox();
            this.tbUdpAddress = new TextBox();
            this.cbCommands = new CheckBox();
            this.cbMultiplex = new CheckBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.lblStatus = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudHoldoff)).BeginInit();
            this.gbUdpCfg.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Socket:";
            // 
            // tbSocket
            // 
            this.tbSocket.Location = new System.Drawing.Point(68, 23);
            this.tbSocket.Name = "tbSocket";
            this.tbSocket.Size = new System.Drawing.Size(102, 20);
            this.tbSocket.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Protocol:";
            // 
            // cmbProtocol
            // 
            this.cmbProtocol.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbProtocol.FormattingEnabled = true;
            this.cmbProtocol.Location = new System.Drawing.Point(68, 49);
            this.cmbProtocol.Name = "cmbProtocol";
            this.cmbProtocol.Size = new System.Drawing.Size(102, 21);
            this.cmbProtocol.TabIndex = 3;
            this.cmbProtocol.SelectedIndexChanged += new EventHandler(this.cmbProtocol_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Holdoff:";
            // 
            // nudHoldoff
            // 
            this.nudHoldoff.Increment = new Decimal(new Int32[] { 10, 0, 0, 0 });
            this.nudHoldoff.Location = new System.Drawing.Point(91, 76);
            this.nudHoldoff.Maximum = new Decimal(new Int32[] { 65535, 0, 0, 0 });
            this.nudHoldoff.Name = "nudHoldoff";
            this.nudHoldoff.Size = new System.Drawing.Size(79, 20);
            this.nudHoldoff.TabIndex = 5;
            this.nudHoldoff.Value = new Decimal(new Int32[] { 50, 0, 0, 0 });
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Destination Address:";
            // 
            // gbUdpCfg
            // 
            this.gbUdpCfg.Controls.Add(this.tbUdpAddress);
            this.gbUdpCfg.Controls.Add(this.label4);
            this.gbUdpCfg.Location = new System.Drawing.Point(15, 102);
            this.gbUdpCfg.Name = "gbUdpCfg";
            this.gbUdpCfg.Size = new System.Drawing.Size(164, 78);
            this.gbUdpCfg.TabIndex = 7;
            this.gbUdpCfg.TabStop = false;
            this.gbUdpCfg.Text = "UDP configuration";
            this.gbUdpCfg.Visible = false;
            // 
            // tbUdpAddress
            // 
            this.tbUdpAddress.Location = new System.Drawing.Point(28, 41);
            this.tbUdpAddress.Name = "tbUdpAddress";
            this.tbUdpAddress.Size = new System.Drawing.Size(126, 20);
            this.tbUdpAddress.TabIndex = 7;
            // 
            // cbCommands
            // 
            this.cbCommands.AutoSize = true;
            this.cbCommands.Location = new System.Drawing.Point(187, 26);
            this.cbCommands.Name = "cbCommands";
            this.cbCommands.Size = new System.Drawing.Size(106, 17);
            this.cbCommands.TabIndex = 8;
            this.cbCommands.Text = "Allow Commands";
            this.cbCommands.UseVisualStyleBackColor = true;
            // 
            // cbMultiplex
            // 
            this.cbMultiplex.AutoSize = true;
            this.cbMultiplex.Location = new System.Drawing.Point(187, 49);
            this.cbMultiplex.Name = "cbMultiplex";
            this.cbMultiplex.Size = new System.Drawing.Size(67, 17);
            this.cbMultiplex.TabIndex = 9;
            this.cbMultiplex.Text = "Multiplex";
            this.cbMultiplex.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(204, 163);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(67, 24);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(277, 163);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(67, 24);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(7, 190);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(336, 16);
            this.lblStatus.TabIndex = 12;
            // 
            // FmAddNetPort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 208);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cbMultiplex);
            this.Controls.Add(this.cbCommands);
            this.Controls.Add(this.gbUdpCfg);
            this.Controls.Add(this.nudHoldoff);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbProtocol);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbSocket);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmAddNetPort";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "Port Configuration";
            this.Load += new EventHandler(this.fmAddNetPort_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudHoldoff)).EndInit();
            this.gbUdpCfg.ResumeLayout(false);
            this.gbUdpCfg.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
