using System;
using System.Windows.Forms;

namespace HubConfig
{
    /// <summary>
    /// Asks for the IP address of the NSH unit. Cancel leaves NshIPAddress as it was.
    /// </summary>
    public partial class fmNshIPAddress : Form
    {
        public string NshIPAddress = "";

        public fmNshIPAddress()
        {
            InitializeComponent();
        }

        private void fmNshIPAddress_Load(object sender, EventArgs e)
        {
            tbIpAddress.Text = NshIPAddress;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            NshIPAddress = tbIpAddress.Text;
        }
    }
}
