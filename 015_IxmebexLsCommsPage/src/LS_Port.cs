/*
 * Edits the serial settings of one numbered Lodestar port and sends only the changed values to the
 * device as text commands through GenericPage.s_Port. The constructor fills the choice lists and
 * limits the protocol and power pass-through options by hardware type and port number. It also
 * subscribes RefreshDisplay to CommCfg list changes, so the controls follow CommCfg.m_commList. OK
 * runs ApplyChanges, which compares each control with the stored configuration. Closing by either
 * button ends the subscription and, where pass-through is shown, saves the checkbox as a default.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using Ixmebex.SystemPage;
using Ixmebex.UISprintConfiguration;
using Ixmebex.FeedPages;
using Ixmebex.PageInterfaces;

namespace Ixmebex.LsCommsPage
{
    public class LS_Port : Form
    {
        // Implementation
        private readonly UInt16 m_lodestarPortToCfg;
        /// <summary>
        /// Device codes for each protocol. Each index must match the same index in
        /// s_sDisplayProtocols, because the combo box holds display names and its selected index
        /// picks the code sent.
        /// </summary>
        private static readonly string[] s_sProtocols        = { "232", "485H", "485F" };
        private static readonly Object[] s_sDisplayProtocols = { "RS232", "RS485 Half-Duplex", "RS485 Full-Duplex" };
        /// <summary>
        /// Set by RefreshDisplay from CommCfg.m_commList; ApplyChanges treats it as the values
        /// currently in force.
        /// </summary>
        private CommCfg m_cfg;
        private Boolean m_bPowerPassThroughPropertyDisplayed = false;

        private IContainer components = null;
        internal Label lblProtocol;
        internal ComboBox cmbProtocol;
        internal Label Label4;
        internal Label Label3;
        internal Label Label2;
        internal Label Label1;
        internal ComboBox cmbStop;
        internal ComboBox cmbData;
        internal ComboBox cmbParity;
        internal ComboBox cmbBaud;
        private Button btnCancel;
        private Button btnOk;
        private CheckBox m_chbPowerPassThru;

        /// <summary>
        /// Read on each use, so every command goes to whatever GenericPage.s_Port holds at that
        /// moment.
        /// </summary>
        private ILodestar Port => GenericPage.s_Port;

        // Construction
        public LS_Port(UInt16 nLodestarPort)
        {
            SystemCfg cfg = SystemCfg.GetCfg();

            this.InitializeComponent();

            m_lodestarPortToCfg = nLodestarPort;

            this.cmbBaud.Items.AddRange(cfg.GetLodestarSupportedBaudRates());
            this.cmbParity.Items.AddRange(Ixmebex.HubHelper.PortSettings.LodestarParitybits);
            this.cmbData.Items.AddRange(Ixmebex.HubHelper.PortSettings.LodestarDatabits);

            InitialiseProtocolDisplay(cfg.HardwareVersionType);
            InitialisePowerPassThroughDisplay(cfg.HardwareVersionType);

            // The subscription lasts until LS_Port_FormClosing removes it. The call below fills
            // the controls before the form appears, and Load fills them again.
            CommCfg.SubscribeToListChanged(RefreshDisplay);
            RefreshDisplay();
        }

        private void InitialisePowerPassThroughDisplay(LodestarHardwareVersionType hardwareVersionType)
        {
            // Pass-through applies only to TELDETRA_88 ports 1, 3 and 4. The flag gates both sending
            // the command and saving the default.
            if (hardwareVersionType == LodestarHardwareVersionType.TELDETRA_88)
            {
                // Ports C1, T1 and T2
                if (m_lodestarPortToCfg == 1 || m_lodestarPortToCfg == 3 || m_lodestarPortToCfg == 4)
                {
                    m_bPowerPassThroughPropertyDisplayed = true;
                    this.m_chbPowerPassThru.Visible = true;
                }
            }
        }

        private void InitialiseProtocolDisplay(LodestarHardwareVersionType type)
        {
            // Each list starts at RS232, so a display index still matches s_sProtocols. On
            // TELDETRA_88, ports below 3 get RS232 only and higher ports get RS232 and RS485
            // half-duplex. On other hardware, ports below 3 get all three and higher ports get the
            // first two.
            if (type == LodestarHardwareVersionType.TELDETRA_88)
            {
                // Modem 88 has a RS232 port on C1
                this.cmbProtocol.Items.AddRange((m_lodestarPortToCfg < 3) ? new Object[] { s_sDisplayProtocols[0] }
                                                                          : new Object[] { s_sDisplayProtocols[0], s_sDisplayProtocols[1] });
            }
            else
            {
                this.cmbProtocol.Items.AddRange((m_lodestarPortToCfg < 3) ? s_sDisplayProtocols
                                                                          : new Object[] { s_sDisplayProtocols[0], s_sDisplayProtocols[1] });
            }
        }

        // Private methods
        private void RefreshDisplay()
        {
            // When called off the UI thread, the call is re-run on the form's thread through
            // Invoke, which waits until it finishes before returning.
            if (this.InvokeRequired)
            {
                this.Invoke(new GenericPage.PropertyChangedHandler(RefreshDisplay));
            }
            else if (m_lodestarPortToCfg <= 4)
            {
                SystemCfg cfg = SystemCfg.GetCfg();

                m_cfg = CommCfg.m_commList[m_lodestarPortToCfg];
                this.Text = "SPRINT " + m_cfg.m_sName + " Configuration";

                this.cmbBaud.SelectedIndex = HubConfigMain.FindIndexOfBaudRate(m_cfg.m_serialSettings.BaudRate, cfg.GetLodestarSupportedBaudRates());
                this.cmbParity.SelectedIndex = HubConfigMain.FindIndexOfParity(m_cfg.m_serialSettings.Parity, Ixmebex.HubHelper.PortSettings.LodestarParitybits);
                this.cmbData.SelectedIndex = HubConfigMain.FindIndexOfDataBits(m_cfg.m_serialSettings.DataBits, Ixmebex.HubHelper.PortSettings.LodestarDatabits);
                // StopBits "1" or "2" becomes index 0 or 1 in cmbStop's fixed list { "1", "2" }.
                this.cmbStop.SelectedIndex = Convert.ToInt32(m_cfg.m_serialSettings.StopBits) - 1;

                // A port with no protocol hides both protocol controls; ApplyChanges then sends no
                // protocol command.
                if (string.IsNullOrEmpty(m_cfg.Protocol))
                {
                    this.cmbProtocol.Visible = false;
                    this.lblProtocol.Visible = false;
                }
                else
                {
                    this.cmbProtocol.Visible = true;
                    this.lblProtocol.Visible = true;
                }

                // A null, empty, unknown or unlisted protocol gives -1, which clears the selection.
                Int32 nProtIndex = this.ConvertProtocolToIndex(m_cfg.Protocol);
                // Example: "485F" converts to index 2, but a port of 3 or above lists only two
                // protocols, so the selection is cleared.
                this.cmbProtocol.SelectedIndex = (nProtIndex < this.cmbProtocol.Items.Count) ? nProtIndex : -1;

                this.m_chbPowerPassThru.Checked = m_cfg.IsPowerPassThroughEnabled;
            }
        }

        /// <summary>
        /// Searches s_sProtocols in order by exact, case-sensitive match and returns the first
        /// matching index, or -1 when nothing matches or sProt is null.
        /// </summary>
        private Int32 ConvertProtocolToIndex(String sProt)
        {
            Int32 nReturn = -1;

            for (Int32 ndx = 0; ndx < s_sProtocols.Length; ndx++)
                if (sProt == s_sProtocols[ndx])
                {
                    nReturn = ndx;
                    break;
                }

            return nReturn;
        }

        /// <summary>
        /// Each control is compared with the index the stored setting maps to, and a command is
        /// sent only where they differ, so an untouched dialog sends nothing. Commands go out in a
        /// fixed order: baud, parity, data, stop, protocol, pass-through.
        /// </summary>
        private void ApplyChanges()
        {
            SystemCfg cfg = SystemCfg.GetCfg();

            if (this.cmbBaud.SelectedIndex != HubConfigMain.FindIndexOfBaudRate(m_cfg.m_serialSettings.BaudRate,
                                                                                cfg.GetLodestarSupportedBaudRates()))
            {
                Port.SendCmd(string.Format("OP {0} baud {1}",
                                           m_cfg.m_nId, this.cmbBaud.SelectedItem), false);
            }

            if (this.cmbParity.SelectedIndex != HubConfigMain.FindIndexOfParity(m_cfg.m_serialSettings.Parity,
                                                                                Ixmebex.HubHelper.PortSettings.LodestarParitybits))
            {
                // Only the first character of the selected parity text is sent.
                Port.SendCmd(string.Format("OP {0} par {1}",
                                           m_cfg.m_nId, this.cmbParity.SelectedItem.ToString()[0]), false);
            }

            if (this.cmbData.SelectedIndex != HubConfigMain.FindIndexOfDataBits(m_cfg.m_serialSettings.DataBits,
                                                                                Ixmebex.HubHelper.PortSettings.LodestarDatabits))
            {
                Port.SendCmd(string.Format("OP {0} data {1}",
                                           m_cfg.m_nId, this.cmbData.SelectedItem), false);
            }

            // Unlike the three settings above, stop bits are compared as text rather than by
            // index.
            if (this.cmbStop.SelectedItem.ToString() != m_cfg.m_serialSettings.StopBits)
            {
                Port.SendCmd(string.Format("OP {0} stop {1}",
                                           m_cfg.m_nId, this.cmbStop.SelectedItem), false);
            }

            // The device code is sent, not the display name: choosing "RS485 Half-Duplex" (index
            // 1) sends "prot 485H".
            if (!string.IsNullOrEmpty(m_cfg.Protocol) && this.cmbProtocol.SelectedIndex >= 0 && s_sProtocols[this.cmbProtocol.SelectedIndex] != m_cfg.Protocol)
            {
                Port.SendCmd(string.Format("OP {0} prot {1}",
                                           m_cfg.m_nId, s_sProtocols[this.cmbProtocol.SelectedIndex]), false);
            }

            if (m_cfg.IsPowerPassThroughEnabled != m_chbPowerPassThru.Checked && m_bPowerPassThroughPropertyDisplayed)
            {
                Port.SendCmd(string.Format("PORT {0} PWRPASS {1}", m_cfg.m_nId, m_chbPowerPassThru.Checked ? 1 : 0), false);
            }
        }

        // Event handlers
        private void btnOk_Click(Object sender, EventArgs e)
        {
            // This runs before the dialog closes, because btnOk carries DialogResult.OK and the
            // form closes after the handler returns.
            ApplyChanges();
        }

        private void LS_Port_Load(object sender, System.EventArgs e)
        {
            RefreshDisplay();
        }

        private void LS_Port_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // This runs on every close, including Cancel, so the pass-through default is saved
            // whichever button closed the form.
            CommCfg.UnsubscribeToListChanged(RefreshDisplay);
            SaveUserPortPowerPassThroughSettings();
        }

        private void SaveUserPortPowerPassThroughSettings()
        {
            if (!m_bPowerPassThroughPropertyDisplayed)
            {
                return;
            }

            UiSprintDefaults uiSprintDefaults = UiSprintDefaults.GetSoftwareConstSingleton();
            string settingCategoryItem = string.Empty;

            // Only ports 1, 3 and 4 have a setting name; any other port returns without saving.
            switch (m_lodestarPortToCfg)
            {
                case 1:
                    settingCategoryItem = "C1";
                    break;
                case 3:
                    settingCategoryItem = "T1";
                    break;
                case 4:
                    settingCategoryItem = "T2";
                    break;
                default:
                    return;
            }

            // The value is stored as "True" or "False" under POWER_PASS_THROUGH, keyed by the port
            // name, and the status details are then written out as XML.
            uiSprintDefaults.SetValue("POWER_PASS_THROUGH", settingCategoryItem, m_chbPowerPassThru.Checked.ToString());

            StatusCfg status = StatusLoader.GetStatusDetails();
            status.SaveXml(null);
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
            this.lblProtocol = new Label();
            this.cmbProtocol = new ComboBox();
            this.Label4 = new Label();
            this.Label3 = new Label();
            this.Label2 = new Label();
            this.Label1 = new Label();
            this.cmbStop = new ComboBox();
            this.cmbData = new ComboBox();
            this.cmbParity = new ComboBox();
            this.cmbBaud = new ComboBox();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.m_chbPowerPassThru = new CheckBox();
            this.SuspendLayout();
            // 
            // lblProtocol
            // 
            this.lblProtocol.AutoSize = true;
            this.lblProtocol.Location = new Point(12, 15);
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.Size = new Size(49, 13);
            this.lblProtocol.TabIndex = 44;
            this.lblProtocol.Text = "Protocol:";
            // 
            // cmbProtocol
            // 
            this.cmbProtocol.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbProtocol.FormattingEnabled = true;
            this.cmbProtocol.Location = new Point(79, 12);
            this.cmbProtocol.Name = "cmbProtocol";
            this.cmbProtocol.Size = new Size(151, 21);
            this.cmbProtocol.TabIndex = 43;
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new Point(13, 135);
            this.Label4.Name = "Label4";
            this.Label4.Size = new Size(52, 13);
            this.Label4.TabIndex = 42;
            this.Label4.Text = "Stop Bits:";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new Point(12, 105);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(53, 13);
            this.Label3.TabIndex = 41;
            this.Label3.Text = "Data Bits:";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new Point(12, 75);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(36, 13);
            this.Label2.TabIndex = 40;
            this.Label2.Text = "Parity:";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new Point(12, 45);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(61, 13);
            this.Label1.TabIndex = 39;
            this.Label1.Text = "Baud Rate:";
            // 
            // cmbStop
            // 
            this.cmbStop.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStop.FormattingEnabled = true;
            this.cmbStop.Items.AddRange(new Object[] { "1", "2" });
            this.cmbStop.Location = new Point(79, 132);
            this.cmbStop.Name = "cmbStop";
            this.cmbStop.Size = new Size(151, 21);
            this.cmbStop.TabIndex = 38;
            // 
            // cmbData
            // 
            this.cmbData.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbData.FormattingEnabled = true;
            this.cmbData.Location = new Point(79, 102);
            this.cmbData.Name = "cmbData";
            this.cmbData.Size = new Size(151, 21);
            this.cmbData.TabIndex = 37;
            // 
            // cmbParity
            // 
            this.cmbParity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbParity.FormattingEnabled = true;
            this.cmbParity.Location = new Point(79, 72);
            this.cmbParity.Name = "cmbParity";
            this.cmbParity.Size = new Size(151, 21);
            this.cmbParity.TabIndex = 36;
            // 
            // cmbBaud
            // 
            this.cmbBaud.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBaud.FormattingEnabled = true;
            this.cmbBaud.Location = new Point(79, 42);
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.Size = new Size(151, 21);
            this.cmbBaud.TabIndex = 35;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(153, 199);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(77, 35);
            this.btnCancel.TabIndex = 45;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(70, 199);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(77, 35);
            this.btnOk.TabIndex = 46;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // m_chbPowerPassThru
            // 
            this.m_chbPowerPassThru.AutoSize = true;
            this.m_chbPowerPassThru.Location = new Point(12, 162);
            this.m_chbPowerPassThru.Name = "m_chbPowerPassThru";
            this.m_chbPowerPassThru.RightToLeft = RightToLeft.Yes;
            this.m_chbPowerPassThru.Size = new Size(161, 17);
            this.m_chbPowerPassThru.TabIndex = 47;
            this.m_chbPowerPassThru.Text = "Enable Power Pass Through";
            this.m_chbPowerPassThru.UseVisualStyleBackColor = true;
            this.m_chbPowerPassThru.Visible = false;
            // 
            // LS_Port
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(239, 242);
            this.Controls.Add(this.m_chbPowerPassThru);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblProtocol);
            this.Controls.Add(this.cmbProtocol);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.cmbStop);
            this.Controls.Add(this.cmbData);
            this.Controls.Add(this.cmbParity);
            this.Controls.Add(this.cmbBaud);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LS_Port";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "LS_Port";
            this.FormClosing += new FormClosingEventHandler(this.LS_Port_FormClosing);
            this.Load += new EventHandler(this.LS_Port_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
