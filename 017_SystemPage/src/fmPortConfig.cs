/*
 * Lets the user edit the Lodestar link through the hosted m_ucPortConfig control and turns the
 * edit into a new port configuration. The caller fills m_PortCfg and m_CurrentPort before the form
 * loads. Load gives the control the serial port names and that configuration, and subscribes
 * StatusInfo so the control's messages drive the status label and the OK button. On OK,
 * CreateNewConfig builds the result from the control's collected settings. FormClosing drops the
 * subscription and closes the control.
 */
using System;
using System.IO.Ports;
using System.Net;
using System.Windows.Forms;
using HubComms;
using FeedPages;
using PageInterfaces;

namespace SystemPage
{
    /// <summary>
    /// The Lodestar link settings dialog, hosting HubConfig.ucPortConfig. OK with changed settings
    /// returns DialogResult.OK and the new configuration in m_NewPortCfg; OK with unchanged settings
    /// only sets m_bOkClicked, so the caller reconnects the current link. The new configuration keeps
    /// the stream format of the current one, with the NSH flag as chosen for a network link.
    /// </summary>
    public partial class fmPortConfig : Form
    {
        public IPortConfig m_PortCfg = null;
        public ILodestar m_CurrentPort = null;
        public IPortConfig m_NewPortCfg = null;
        public bool m_bOkClicked = false;

        public fmPortConfig()
        {
            InitializeComponent();
        }

        private void fmPortConfig_Load(object sender, EventArgs e)
        {
            m_ucPortConfig.sPortList = SerialPort.GetPortNames();
            m_ucPortConfig.ShowFullSerial = true;
            m_ucPortConfig.ShowNSHConnection = true;
            m_ucPortConfig.PortCfg = m_PortCfg;
            m_ucPortConfig.SubscribeToStatusInfo(StatusInfo);
            if (m_CurrentPort != null)
            {
                Text = string.Format("Lodestar Connection ({0})", m_CurrentPort);
            }
        }

        private void StatusInfo(string sMsg, bool bPleaseWait)
        {
            m_lblStatus.Text = sMsg;
            m_btnOk.Enabled = !bPleaseWait;
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            // A null result means the settings are invalid, true means changed and valid, and
            // false means unchanged. An invalid entry keeps the dialog open.
            bool? bChanged = m_ucPortConfig.IsChangedAndValid();
            if (bChanged == null)
            {
                MessageBox.Show("Serial Port parameter invalid", "Error");
                return;
            }

            if (bChanged == true)
            {
                m_NewPortCfg = CreateNewConfig();
                if (m_NewPortCfg == null)
                {
                    MessageBox.Show("IP Address or Socket Id invalid", "Error");
                    return;
                }
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
            // This line is reached for both changed and unchanged settings, but never after an
            // error message. It therefore tells an OK close apart from closing the window any
            // other way.
            m_bOkClicked = true;
            Close();
        }

        private IPortConfig CreateNewConfig()
        {
            m_ucPortConfig.CollectSettings();

            StreamFormat sfBase = StreamFormat.ASCII;
            // Clearing the Nsh bit keeps only the stream format. For example, a current format of
            // one format bit plus Nsh gives that bit alone. A format holding nothing but Nsh, or
            // no current configuration at all, leaves ASCII.
            if (m_PortCfg != null && (m_PortCfg.GetFormat() & ~StreamFormat.Nsh) != 0)
            {
                sfBase = m_PortCfg.GetFormat() & ~StreamFormat.Nsh;
            }

            IPortConfig pc = null;
            if (m_ucPortConfig.CommType == 0)
            {
                LsPortSerialCfg sc = new LsPortSerialCfg(m_ucPortConfig.sPortList[m_ucPortConfig.SerialId],
                    m_ucPortConfig.sBaudList[m_ucPortConfig.BaudId]);
                sc.SetDataBits(m_ucPortConfig.sSerialDataBits);
                sc.SetParity(m_ucPortConfig.sSerialParity);
                sc.SetStopBits(m_ucPortConfig.sSerialStopBits);
                sc.SetFormat(sfBase);
                pc = sc;
            }
            else
            {
                IPAddress ip;
                uint nSocket;
                // If either parse fails, pc stays null. m_btnOk_Click then reports an invalid IP
                // address or socket id and keeps the dialog open.
                if (IPAddress.TryParse(m_ucPortConfig.sIpAddress, out ip) && uint.TryParse(m_ucPortConfig.sSocket, out nSocket))
                {
                    pc = new LodestarPortCfg(ip, nSocket);
                    pc.SetFormat(m_ucPortConfig.bNsh ? (sfBase | StreamFormat.Nsh) : sfBase);
                }
            }
            return pc;
        }

        private void fmPortConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_ucPortConfig.UnsubscribeFromStatusInfo(StatusInfo);
            m_ucPortConfig.Close();
        }
    }
}
