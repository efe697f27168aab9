using System;
using System.Windows.Forms;
using HubComms;
using HubConfig;
using PageInterfaces;

namespace FeedPages
{
    /// <summary>
    /// The "Hub Information" page: the hub's configuration file and log settings, and one row per
    /// port with its state and counts from the hub's monitor reports.
    /// </summary>
    public partial class ucFeedMonitor : UserControl
    {
        private HubConfigMain m_Config;

        public ucFeedMonitor()
        {
            InitializeComponent();
        }

        private void ucFeedMonitor_Load(object sender, EventArgs e)
        {
            // Skipped in the designer, where the hub config is not available.
            if (!DesignMode)
            {
                Initialise();
                refreshDisplay();
            }
        }

        public void Initialise()
        {
            m_Config = HubConfigMain.GetConfig();
            m_Config.SubscribeConfigDelegate(ConfigUpdate);
            m_Config.SubscribePortStatus(PortStatusUpdate);
        }

        /// <summary>
        /// A logging reply (CFLG) changes the settings without an event, so the page is read again
        /// each time it is shown.
        /// </summary>
        private void ucFeedMonitor_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible && m_Config != null)
            {
                refreshDisplay();
            }
        }

        private void ConfigUpdate(PortConfig pc, PipeDrawer pp)
        {
            // Pipe updates change nothing shown here.
            if (pp == null)
            {
                PortsUpdated();
            }
        }

        private void PortsUpdated()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new GenericPage.PropertyChangedHandler(PortsUpdated));
            }
            else
            {
                refreshDisplay();
            }
        }

        private void refreshDisplay()
        {
            lblCfgFile.Text = m_Config.m_sCfgFile;
            lblLogPath.Text = m_Config.GetLogPath();
            lblLogSize.Text = m_Config.GetLogSize();
            lblLogPeriod.Text = m_Config.GetLogPeriod();

            lvPorts.Items.Clear();
            foreach (PortConfig pc in m_Config.m_PortList)
            {
                // Ports whose names start with '_' are listed only when m_bShowHubPorts is set.
                if (m_Config.m_bShowHubPorts || !pc.IsHidden())
                {
                    ListViewItem lvi = new ListViewItem(new string[] { pc.Name, pc.ToString(), pc.GetFormat().ToString(), "", "", "" });
                    lvi.Tag = pc.Uid;
                    lvPorts.Items.Add(lvi);

                    // The last report, if any, until the next one arrives.
                    HubPortReport ps = m_Config.m_Report.FindPort(pc.Uid);
                    if (ps != null)
                    {
                        ShowStatus(lvi, ps);
                    }
                }
            }
        }

        /// <summary>
        /// Reports arrive on the monitor port's thread, one call per port.
        /// </summary>
        private void PortStatusUpdate(HubPortReport ps)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new HubConfigMain.UpdatePortStatus(PortStatusUpdate), new object[] { ps });
            }
            else
            {
                foreach (ListViewItem lvi in lvPorts.Items)
                {
                    if ((ushort)lvi.Tag == ps.m_Id)
                    {
                        ShowStatus(lvi, ps);
                    }
                }
            }
        }

        /// <summary>
        /// The counts are those of the report's interval.
        /// </summary>
        private static void ShowStatus(ListViewItem lvi, HubPortReport ps)
        {
            lvi.SubItems[3].Text = ps.GetConnection().ToString();
            lvi.SubItems[4].Text = ps.m_rx.ToString();
            lvi.SubItems[5].Text = ps.m_tx.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_Config != null)
                {
                    m_Config.UnsubscribeConfigDelegate(ConfigUpdate);
                    m_Config.UnsubscribePortStatus(PortStatusUpdate);
                }
                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
