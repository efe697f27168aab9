using System;
using System.Windows.Forms;
using HubComms;
using ZalviZo;

namespace FeedPages
{
    /// <summary>
    /// Asks for a new hub port: name, format and type, the lists taken from HubConfigMain. OK
    /// fills m_Params for ManagementPort.NewPort; an empty name keeps the dialog open.
    /// </summary>
    public partial class NewPortDlg : Form
    {
        public NewPortCmdParams m_Params = new NewPortCmdParams();

        public NewPortDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The hub reads a port's format by its StreamFormat name (PortConfig.ConvertStreamFormat),
        /// so a label of sc_StreamFormats loses its bracketed checksum note, both LsStuffed
        /// variants are LsStuff and NSH is NshBinary. fmNewLodestar sends its formats through here.
        /// </summary>
        public static string FormatName(string sLabel)
        {
            string sName = sLabel.Split('(')[0];
            switch (sName)
            {
                case "LsStuffed":
                case "LsStuffed2":
                    sName = StreamFormat.LsStuff.ToString();
                    break;
                case "NSH":
                    sName = StreamFormat.NshBinary.ToString();
                    break;
            }
            return sName;
        }

        private void NewPortDlg_Load(object sender, EventArgs e)
        {
            cmbFormat.Items.AddRange(HubConfigMain.sc_StreamFormats.Split(','));
            cmbType.Items.AddRange(HubConfigMain.sc_PortTypes.Split(','));
            cmbFormat.SelectedIndex = 0;
            cmbType.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (tbName.Text.Trim().Length == 0)
            {
                lblStatus.Text = "Please enter a port name";
            }
            else
            {
                m_Params.m_sName = tbName.Text.Trim();
                m_Params.m_sFormat = FormatName(cmbFormat.SelectedItem.ToString());
                m_Params.m_sType = cmbType.SelectedItem.ToString();

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
