using System;
using System.Net;
using System.Windows.Forms;

namespace TeldetraConsole
{
    /// <summary>
    /// Asks for the hub's address and management socket. OK keeps the dialog open until the
    /// address parses.
    /// </summary>
    public partial class fmHubConnect : Form
    {
        public string m_sIpAddress = "";
        public uint m_nSocket = 4001;

        public fmHubConnect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shown when the link to the hub has been lost.
        /// </summary>
        public void ShowReason()
        {
            lblReason.Text = "The connection to the hub has been lost. Check the hub's address and socket.";
            lblReason.Visible = true;
        }

        private void fmHubConnect_Load(object sender, EventArgs e)
        {
            tbIpAddress.Text = m_sIpAddress;
            nudSocket.Value = m_nSocket;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            IPAddress ip;
            if (!IPAddress.TryParse(tbIpAddress.Text, out ip))
            {
                MessageBox.Show(this, String.Format("'{0}' is not a valid IP address.", tbIpAddress.Text), "Hub Connection");
                return;
            }
            m_sIpAddress = tbIpAddress.Text;
            m_nSocket = (uint)nudSocket.Value;
            DialogResult = DialogResult.OK;
        }
    }
}
