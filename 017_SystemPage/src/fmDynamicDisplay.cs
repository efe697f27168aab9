using System;
using System.Windows.Forms;
using PageInterfaces;

namespace SystemPage
{
    /// <summary>
    /// Shows the SON1 motion values parsed by DynamicDisplayCfg as they arrive. While shown, SON1
    /// output is switched on for this tool's port (unless the Lodestar already outputs it there)
    /// and the port leaves command mode, as the Time page does for PSONTMS. Closing only hides the
    /// form, so ucSystem can show it again.
    /// </summary>
    public partial class fmDynamicDisplay : Form
    {
        private DynamicDisplayCfg m_DynCfg;
        private bool m_bSON1Started = false;

        public fmDynamicDisplay()
        {
            InitializeComponent();
            m_DynCfg = DynamicDisplayCfg.GetCfg();
            DynamicDisplayCfg.SubscribeToListChanged(new GenericPage.PropertyChangedHandler(refreshDisplay));
        }

        private ILodestar Port { get { return PageInterfaces.GenericPage.s_Port; } }

        private void refreshDisplay()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GenericPage.PropertyChangedHandler(refreshDisplay));
                return;
            }
            if (!Visible)
                return;

            tbSurge.Text = m_DynCfg.dSurge.ToString("F3");
            tbSway.Text = m_DynCfg.dSway.ToString("F3");
            tbHeave.Text = m_DynCfg.dHeave.ToString("F3");
            tbRoll.Text = m_DynCfg.dRoll.ToString("F3");
            tbPitch.Text = m_DynCfg.dPitch.ToString("F3");
            tbHeading.Text = m_DynCfg.dHeading.ToString("F3");
        }

        private void fmDynamicDisplay_VisibleChanged(object sender, EventArgs e)
        {
            if (Port == null)
                return;

            string sOurPort = SystemCfg.GetCfg().ConvertOurPort();
            if (Visible)
            {
                m_bSON1Started = !m_DynCfg.IsLoggingSON1();
                if (m_bSON1Started)
                {
                    m_DynCfg.bIsLaunch = true;
                    Port.SendCmdNow(string.Format("op {0} msg + SON1", sOurPort));
                }
                Port.SetEscape(true);
                refreshDisplay();
            }
            else
            {
                if (m_bSON1Started)
                {
                    Port.SendCmd(string.Format("op {0} msg - SON1", sOurPort));
                    m_DynCfg.bIsLaunch = false;
                    m_bSON1Started = false;
                }
                Port.SetCommandMode(true);
            }
        }

        private void fmDynamicDisplay_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
