using System;
using System.Windows.Forms;
using HubConfig;
using ZalviZo;

namespace FeedPages
{
    /// <summary>
    /// Asks for a new pipe: name, source and destination port (listed by name, sent as Uid) and
    /// the telegram filter. OK fills m_Params for ManagementPort.NewPipe; an empty name or a pipe
    /// from a port to itself keeps the dialog open.
    /// </summary>
    public partial class NewPipeDlg : Form
    {
        public NewPipeCmdParams m_Params = new NewPipeCmdParams();

        private HubConfigMain m_Config;

        public NewPipeDlg()
        {
            InitializeComponent();
        }

        private void NewPipeDlg_Load(object sender, EventArgs e)
        {
            m_Config = HubConfigMain.GetConfig();

            // The same ports ucPipeConfig lists: those named '_' only when m_bShowHubPorts is set.
            foreach (PortConfig pc in m_Config.m_PortList)
            {
                if (m_Config.m_bShowHubPorts || !pc.IsHidden())
                {
                    cmbInPort.Items.Add(pc.Name);
                    cmbOutPort.Items.Add(pc.Name);
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (tbName.Text.Trim().Length == 0)
            {
                lblStatus.Text = "Please enter a pipe name";
            }
            else if (cmbInPort.SelectedItem == null || cmbOutPort.SelectedItem == null
                || cmbInPort.SelectedItem.Equals(cmbOutPort.SelectedItem))
            {
                lblStatus.Text = "Please select two different ports";
            }
            else
            {
                m_Params.m_sName = tbName.Text.Trim();
                // Ports are looked up by their displayed name, as in ucPipeConfig.
                m_Params.m_nInPort = m_Config.FindPortFromName((string)cmbInPort.SelectedItem).Uid;
                m_Params.m_nOutPort = m_Config.FindPortFromName((string)cmbOutPort.SelectedItem).Uid;
                // The hub takes the filter as four hex digits.
                m_Params.m_Tag = tgSelect.Uid.ToString();

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
