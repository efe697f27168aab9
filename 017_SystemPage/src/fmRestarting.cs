using System;
using System.Windows.Forms;

namespace SystemPage
{
    /// <summary>
    /// Holds the page while the Lodestar restarts after "sys rst". The link is closed meanwhile, so
    /// the form counts down a fixed time and closes; the caller then connects again.
    /// </summary>
    public partial class fmRestarting : Form
    {
        /// <summary>
        /// Seconds given to the Lodestar to restart.
        /// </summary>
        private const int c_nRestartSec = 20;
        private int m_nWaitCountSec = 0;

        public fmRestarting()
        {
            InitializeComponent();
            m_pbRestart.Maximum = c_nRestartSec;
        }

        private void fmRestarting_Load(object sender, EventArgs e)
        {
            m_nWaitCountSec = 0;
            ShowCountDown();
            m_tmRestart.Start();
        }

        private void m_tmRestart_Tick(object sender, EventArgs e)
        {
            m_nWaitCountSec++;
            ShowCountDown();
            if (m_nWaitCountSec >= c_nRestartSec)
            {
                m_tmRestart.Stop();
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void ShowCountDown()
        {
            m_pbRestart.Value = m_nWaitCountSec;
            m_lblStatus.Text = string.Format("Lodestar is restarting, please wait... {0} seconds", c_nRestartSec - m_nWaitCountSec);
        }

        private void fmRestarting_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_tmRestart.Stop();
        }
    }
}
