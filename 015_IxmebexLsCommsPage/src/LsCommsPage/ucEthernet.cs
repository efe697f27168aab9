/*
 * Shows and edits the Lodestar's network address, mask and open network ports, all read from the
 * shared NetParser instance. Load subscribes RefreshDisplay to NetParser's list-changed event, so
 * each parsed reply redraws the page. Apply, Add Port and Close Port build text commands for the
 * current port; the last two then call Reset, which re-sends NetParser's query commands so the
 * replies refresh the page.
 */
using System;
using System.Windows.Forms;
using PageInterfaces;

namespace LsCommsPage
{
    /// <summary>
    /// The Lodestar's network settings (SYS NET) and its network ports (OP/IN/LOG n NET), as
    /// NetParser holds them. Apply sends a changed address; Add Port and Close Port go at once.
    /// </summary>
    public partial class ucEthernet : UserControl, IWrappedPage
    {
        private NetParser m_NetCfg;

        /// <summary>
        /// Read from GenericPage on every use, so the page always talks to whichever port is
        /// current at call time.
        /// </summary>
        private static ILodestar Port { get { return GenericPage.s_Port; } }

        public ucEthernet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the note that on a Subsea system this port is E1.
        /// </summary>
        public void EnableNote()
        {
            lblNote.Visible = true;
        }

        public void DisableNote()
        {
            lblNote.Visible = false;
        }

        private void ucEthernet_Load(object sender, EventArgs e)
        {
            // Skipped in the designer, where there is no parser or port.
            if (!DesignMode)
            {
                m_NetCfg = NetParser.GetCfg();
                NetParser.SubscribeToListChanged(RefreshDisplay);
                RefreshDisplay();
            }
        }

        void RefreshDisplay()
        {
            // The list-changed event can fire off the UI thread, so the redraw is marshalled onto
            // it.
            if (InvokeRequired)
            {
                Invoke(new GenericPage.PropertyChangedHandler(RefreshDisplay));
                return;
            }

            // Overwrites any unapplied edits in the two boxes with the last reported values.
            tbIpAddress.Text = m_NetCfg.m_sIpAddress;
            tbIpMask.Text = m_NetCfg.m_sIpMask;

            lvPorts.Items.Clear();
            foreach (NetPortCfg np in m_NetCfg.m_ports)
            {
                ListViewItem lvi = new ListViewItem(np.m_nSocket.ToString());
                lvi.SubItems.Add(np.ToString());
                lvi.SubItems.Add(np.m_sHoldoff);
                lvi.SubItems.Add(np.m_bMultiplex ? "ON" : "OFF");
                lvi.SubItems.Add(np.m_bAllowCommands ? "ON" : "OFF");
                // Gives "0" for a port with no messages; otherwise each message is followed by a
                // space, e.g. messages A and B give "A B ".
                string sMsgs = np.m_netMsg.Count == 0 ? "0" : "";
                np.m_netMsg.ForEach(nm => sMsgs += nm.Msg + " ");
                lvi.SubItems.Add(sMsgs);
                // Close Port reads the port back from here.
                lvi.Tag = np;
                lvPorts.Items.Add(lvi);
            }
        }

        public void Apply()
        {
            if (IsApplyValid())
            {
                // Both fields are sent together, even if only one changed.
                Port.SendCmd(string.Format("sys net {0} {1}", tbIpAddress.Text, tbIpMask.Text));
            }
        }

        public void Reset()
        {
            NetParser.GetCfg().SendCommands(Port.SendCmd);
        }

        public void CancelChanges()
        {
            RefreshDisplay();
        }

        public bool IsApplyValid()
        {
            // Stays false until Load has fetched the parser.
            return m_NetCfg != null &&
                (tbIpAddress.Text != m_NetCfg.m_sIpAddress || tbIpMask.Text != m_NetCfg.m_sIpMask);
        }

        public bool IsResetValid()
        {
            // Reset is offered only when there are no unapplied edits.
            return !IsApplyValid();
        }

        public bool ShowSidePage()
        {
            return false;
        }

        /// <summary>
        /// Opens the port on the Lodestar with the dialog's settings; a cancelled port gives its
        /// socket number back.
        /// </summary>
        private void btnAddPort_Click(object sender, EventArgs e)
        {
            NetPortCfg np = new NetPortCfg();
            FmAddNetPort fm = new FmAddNetPort();
            fm.m_np = np;
            // The dialog fills np in place through m_np.
            if (fm.ShowDialog() == DialogResult.OK)
            {
                Port.SendCmd(string.Format("op {0} net {1} holdoff {2}", np.m_nSocket, np, np.m_sHoldoff));
                Port.SendCmd(string.Format("op {0} net {1} multiplex {2}", np.m_nSocket, np, np.m_bMultiplex ? "1" : "0"));
                if (np.m_bAllowCommands)
                {
                    // The commands input is added only when the dialog allowed commands.
                    Port.SendCmd(string.Format("in {0} net {1} msg + COMMAND", np.m_nSocket, np));
                }
                Reset();
            }
            else
            {
                np.Uncreate();
            }
        }

        private void btnClosePort_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so the first selected item is the only one.
            if (lvPorts.SelectedItems.Count > 0)
            {
                NetPortCfg np = (NetPortCfg)lvPorts.SelectedItems[0].Tag;
                Port.SendCmd(string.Format("op {0} net {1} close", np.m_nSocket, np));
                Reset();
            }
        }
    }
}
