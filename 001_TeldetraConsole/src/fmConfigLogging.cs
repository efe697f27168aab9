using System;
using System.Windows.Forms;

namespace TeldetraConsole
{
    /// <summary>
    /// The hub's log settings: base folder, maximum size and period. The caller sends only the
    /// values that were changed.
    /// </summary>
    public partial class fmConfigLogging : Form
    {
        public string m_sLogPath = "";
        public string m_sLogSize = "";
        public string m_sPeriod = "";

        public fmConfigLogging()
        {
            InitializeComponent();
        }

        private void fmConfigLogging_Load(object sender, EventArgs e)
        {
            tbLogPath.Text = m_sLogPath;
            tbLogSize.Text = m_sLogSize;
            tbPeriod.Text = m_sPeriod;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            m_sLogPath = tbLogPath.Text;
            m_sLogSize = tbLogSize.Text;
            m_sPeriod = tbPeriod.Text;
        }
    }
}
