using System;
using System.Windows.Forms;
using FeedPages;
using PageInterfaces;

namespace SystemPage
{
    /// <summary>
    /// Sends the factory reset, returns the PC side of the link to the factory settings (plain
    /// stream, 9600 8N1 on a serial port) as ucSystem does for a "SYS LOAD FACTORY" line, then
    /// prompts the Lodestar once a second until it answers or the time runs out.
    /// </summary>
    public partial class fmResetToFactoryDefault : Form
    {
        /// <summary>
        /// Seconds to wait for the Lodestar to answer after the reset.
        /// </summary>
        private const int c_nTimeoutSec = 60;
        private int m_nWaitCountSec = 0;
        private bool m_bResetSent = false;
        private volatile bool m_bResponseRx = false;

        public fmResetToFactoryDefault()
        {
            InitializeComponent();
        }

        private ILodestar Port { get { return PageInterfaces.GenericPage.s_Port; } }

        private void fmResetToFactoryDefault_Load(object sender, EventArgs e)
        {
            m_lblStatus.Text = "Please wait while the Lodestar is reset to factory default...";
            m_tmReset.Start();
        }

        private void m_tmReset_Tick(object sender, EventArgs e)
        {
            m_tmReset.Stop();
            if (!m_bResetSent)
            {
                Cursor.Current = Cursors.WaitCursor;
                Port.SendCmdNow("sys load factory");
                System.Threading.Thread.Sleep(1000);
                ucSystem.ResetPortConfig(false);
                if (SystemCfg.GetCfg().isOurPortSerial())
                {
                    ucSystem.ResetBaudRateWithoutSendingTabCommands("9600", "None", "1", "8");
                }
                Cursor.Current = Cursors.Default;
                m_bResetSent = true;
                m_bResponseRx = false;
                LodestarPort.SubscribeToCommandResponse(ResponseHandler);
            }
            else if (m_bResponseRx)
            {
                Close();
                return;
            }
            else
            {
                m_nWaitCountSec++;
                m_lblStatus.Text = string.Format("Waiting for the Lodestar to restart... {0} seconds", c_nTimeoutSec - m_nWaitCountSec);
                if (m_nWaitCountSec >= c_nTimeoutSec)
                {
                    Close();
                    return;
                }
                Port.SendCmdNow("");
            }
            m_tmReset.Start();
        }

        private void ResponseHandler(string sMsg)
        {
            m_bResponseRx = true;
        }

        private void fmResetToFactoryDefault_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_tmReset.Stop();
            LodestarPort.UnsubscribeFromCommandResponse(ResponseHandler);
        }
    }
}
