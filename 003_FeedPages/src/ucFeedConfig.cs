using System;
using System.Net;
using System.Windows.Forms;
using HubComms;
using HubConfig;
using PageInterfaces;
using ZalviZo;
using HubHelper = Ixmebex.HubHelper;

namespace FeedPages
{
    /// <summary>
    /// Edits the port whose id is the hub config's SelectedPort: its name, the serial or network
    /// fields of its type and its logging. Field edits go to the hub through ApplyConfig (CFPT, then
    /// CFPL), only the keys that differ from the stored port; connect and disconnect are sent at
    /// once.
    /// </summary>
    public partial class ucFeedConfig : UserControl
    {
        private HubConfigMain m_Config;
        private ManagementPort m_Port;

        private PortConfig m_PortCfg;
        public ushort m_nId;

        public ucFeedConfig()
        {
            InitializeComponent();
        }

        #region Load

        private void ucFeedConfig_Load(object sender, EventArgs e)
        {
            // Skipped in the designer so design time does not reach the management port or hub
            // config.
            if (!DesignMode)
            {
                Initialise();
                PortUpdated();
            }
        }
        #endregion

        #region Init

        public void Initialise()
        {
            if (m_Port == null) m_Port = ManagementPort.GetPort();

            m_Config = HubConfigMain.GetConfig();
            m_Config.SubscribeConfigDelegate(ConfigUpdate);
            m_Config.SubscribeToSelectedPortChanged(PortUpdated);
            m_Config.SubscribeToSerialList(PortUpdated);
            m_Config.SubscribeToApplyPortConfig(ApplyConfig);

            cmbBaud.Items.AddRange(HubHelper.PortSettings.Baudrates(0));
            cmbData.Items.AddRange(HubHelper.PortSettings.Databits);
            cmbStop.Items.AddRange(HubHelper.PortSettings.Stopbits);
            cmbParity.Items.AddRange(HubHelper.PortSettings.Paritybits);
            foreach (LogFlags f in Enum.GetValues(typeof(LogFlags)))
            {
                clbLogFlags.Items.Add(f);
            }
        }

        /// <summary>
        /// A full configuration (both null) replaces the port objects; a port update names its
        /// port.
        /// </summary>
        private void ConfigUpdate(PortConfig pc, PipeDrawer pp)
        {
            if ((pc == null && pp == null) || (pc != null && pc.Uid == m_nId))
            {
                PortUpdated();
            }
        }

        private void PortUpdated()
        {
            // SelectedPort is read again on each call. Off the UI thread an id of 0 posts nothing.
            m_nId = m_Config.SelectedPort;
            if (InvokeRequired == true)
            {
                if (m_nId > 0)
                {
                    BeginInvoke(new GenericPage.PropertyChangedHandler(PortUpdated));
                }
            }
            else
            {
                refreshDisplay();
            }
        }

        private void refreshDisplay()
        {
            // An id of 0 means no port is selected, and the controls keep their current contents.
            if (m_nId > 0)
            {
                m_PortCfg = m_Config.FindPortFromId(m_nId);

                if (m_PortCfg != null)
                {
                    lblPortName.Text = m_PortCfg.Name;
                    tbName.Text = m_PortCfg.Name;
                    lblType.Text = m_PortCfg.ToString();
                    lblFormat.Text = m_PortCfg.GetFormat().ToString();

                    SerialPortConfig spc = m_PortCfg as SerialPortConfig;
                    gbSerial.Visible = (spc != null);
                    gbNetwork.Visible = (spc == null);
                    if (spc != null)
                    {
                        cmbPortId.Items.Clear();
                        if (m_Config.m_SerialList != null)
                        {
                            cmbPortId.Items.AddRange(m_Config.m_SerialList.ToArray());
                        }
                        // The port may not be in the hub's list, so it is shown as text.
                        cmbPortId.Text = spc.PortId;
                        cmbBaud.SelectedIndex = HubConfigMain.FindIndexOfBaudRate(spc.BaudRate, 0);
                        cmbData.SelectedIndex = HubConfigMain.FindIndexOfDataBits(spc.DataBits);
                        cmbStop.SelectedIndex = HubConfigMain.FindIndexOfStopBits(spc.StopBits);
                        cmbParity.SelectedIndex = HubConfigMain.FindIndexOfParity(spc.Parity);
                    }
                    else
                    {
                        NetConfigBase nc = (NetConfigBase)m_PortCfg;
                        tbIpAddress.Text = nc.IpAddress.ToString();
                        nudSocket.Value = nc.SocketId;
                        cbUdp.Checked = nc.Udp;
                        NetServer ns = m_PortCfg as NetServer;
                        nudMaxConn.Visible = lblMaxConn.Visible = (ns != null);
                        cbRetry.Visible = (ns == null);
                        if (ns != null)
                        {
                            nudMaxConn.Value = ns.MaxConnections;
                        }
                        else
                        {
                            cbRetry.Checked = ((NetClient)m_PortCfg).bRetry;
                        }
                    }

                    tbLogSuffix.Text = m_PortCfg.LogSuffix;
                    nudLogPeriod.Value = m_PortCfg.m_nLogPeriod;
                    for (int i = 0; i < clbLogFlags.Items.Count; i++)
                    {
                        int nFlag = (int)clbLogFlags.Items[i];
                        clbLogFlags.SetItemChecked(i, (m_PortCfg.m_nLogFlags & nFlag) == nFlag);
                    }
                }
            }
        }
        #endregion

        #region Apply

        private void btnApply_Click(object sender, EventArgs e)
        {
            m_Config.FireApplyPortConfig();
        }

        /// <summary>
        /// Only fields that differ from the stored port are set on the CFPT and CFPL parameters;
        /// a command with nothing but the ID is not sent. The hub config is then requested again.
        /// </summary>
        private void ApplyConfig()
        {
            if (m_PortCfg == null) return;

            cfgParamsBase cfg;
            SerialPortConfig spc = m_PortCfg as SerialPortConfig;
            if (spc != null)
            {
                SerialCfg sc = new SerialCfg(m_nId);
                if (cmbPortId.Text != spc.PortId) sc.PortId = cmbPortId.Text;
                // The lists fall back to index 0 for an unknown value, so an untouched list sends
                // nothing.
                if (cmbBaud.SelectedIndex != HubConfigMain.FindIndexOfBaudRate(spc.BaudRate, 0)) sc.Baud = cmbBaud.Text;
                if (cmbData.SelectedIndex != HubConfigMain.FindIndexOfDataBits(spc.DataBits)) sc.Data = cmbData.Text;
                if (cmbStop.SelectedIndex != HubConfigMain.FindIndexOfStopBits(spc.StopBits)) sc.Stop = cmbStop.Text;
                if (cmbParity.SelectedIndex != HubConfigMain.FindIndexOfParity(spc.Parity)) sc.Parity = cmbParity.Text;
                cfg = sc;
            }
            else
            {
                NetConfigBase nc = (NetConfigBase)m_PortCfg;
                NetCfg net;
                NetServer ns = m_PortCfg as NetServer;
                if (ns != null)
                {
                    ServerCfg svc = new ServerCfg(m_nId);
                    if ((ushort)nudMaxConn.Value != ns.MaxConnections) svc.MaxConnections = (ushort)nudMaxConn.Value;
                    net = svc;
                }
                else
                {
                    ClientCfg cc = new ClientCfg(m_nId);
                    if (cbRetry.Checked != ((NetClient)m_PortCfg).bRetry) cc.bRetry = cbRetry.Checked;
                    net = cc;
                }
                IPAddress ip;
                if (IPAddress.TryParse(tbIpAddress.Text, out ip) && !ip.Equals(nc.IpAddress)) net.IpAddress = ip;
                if ((uint)nudSocket.Value != nc.SocketId) net.SocketId = (uint)nudSocket.Value;
                if (cbUdp.Checked != nc.Udp) net.bUdp = cbUdp.Checked;
                cfg = net;
            }
            if (tbName.Text != m_PortCfg.Name) cfg.sName = tbName.Text;

            // The hub reads FG, PD and SF in that order (CFPL_Command), so they are set in it.
            PortLoggingCfg lc = new PortLoggingCfg(m_nId);
            int nFlags = 0;
            foreach (LogFlags f in clbLogFlags.CheckedItems) nFlags |= (int)f;
            if (nFlags != m_PortCfg.m_nLogFlags) lc.sLogFlags = nFlags.ToString();
            if ((ushort)nudLogPeriod.Value != m_PortCfg.m_nLogPeriod) lc.sLogPeriod = nudLogPeriod.Value.ToString();
            if (tbLogSuffix.Text != m_PortCfg.LogSuffix) lc.sLogSuffix = tbLogSuffix.Text;

            bool bCfg = ConfigPort_Command.IsValidParams(cfg);
            bool bLog = ConfigPort_Command.IsValidParams(lc);
            if (bCfg) m_Port.ConfigPort(cfg, null);
            if (bLog) m_Port.CfgPortLogging(lc, null);
            if (bCfg || bLog) m_Port.GetConfig(null);
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            m_Port.ConnectPort(m_nId, null);
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            m_Port.DisconnectPort(m_nId, null);
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_Config != null)
                {
                    m_Config.UnsubscribeConfigDelegate(ConfigUpdate);
                    m_Config.UnsubscribeToSelectedPortChanged(PortUpdated);
                    m_Config.UnsubscribeToSerialList(PortUpdated);
                    m_Config.UnsubscribeToApplyPortConfig(ApplyConfig);
                }
                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
