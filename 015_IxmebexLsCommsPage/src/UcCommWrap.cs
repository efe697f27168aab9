/*
 * Shows either a port summary or a per-port settings page beside a navigation tree. A root tree
 * node stands for the summary, and each child node carries its port's CommCfg in Tag. Choosing a
 * tree node or a summary row sets CommCfg.SelectedPort. PortChanged, called directly and through
 * the selected-comm subscription, then swaps the visible page and records it in m_currentPage.
 * IWrappedPage calls are forwarded to that page, and the Enabled state is copied to both child
 * pages.
 */
using System;
using System.Windows.Forms;
using PageInterfaces;

namespace LsCommsPage
{
    public partial class UcCommWrap : UserControl, IWrappedPage
    {
        // Private variables
        private IWrappedPage m_currentPage = null;

        public UcCommWrap()
        {
            InitializeComponent();
        }

        private void ucCommWrap_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                // callback to pick up port changes
                CommCfg.SubscribeToSelectedCommChanged(PortChanged);
                m_currentPage = ucCommSummary1;

                // add comm ports to navigation tree
                var node = tvComms.Nodes[0];
                // Clearing first keeps a repeated Load from duplicating child nodes.
                node.Nodes.Clear();
                foreach (CommCfg port in CommCfg.m_commList)
                {
                    TreeNode child = new TreeNode(port.m_sName)
                    {
                        Tag = port
                    };
                    node.Nodes.Add(child);
                }

            }
            else
            {
                ucCommSummary1.Enabled = false;
                ucLsComms1.Enabled = false;
            }
        }

        #region IWrappedPage
        public void Apply()
        {
            m_currentPage?.Apply();
        }

        public void CancelChanges()
        {
            m_currentPage?.CancelChanges();
        }

        public void Reset()
        {
            m_currentPage?.Reset();
        }

        public bool IsApplyValid()
        {
            bool applyValid = false;
            if (m_currentPage != null)
            {
                applyValid = m_currentPage.IsApplyValid();
            }

            return applyValid;
        }

        public bool IsResetValid()
        {
            bool resetValid = false;
            if (m_currentPage != null)
            {
                resetValid = m_currentPage.IsResetValid();
            }

            return resetValid;
        }

        public bool ShowSidePage()
        {
            return false;
        }
        #endregion

        private void PortChanged()
        {
            if (CommCfg.SelectedPort > 0)
            {
                ucCommSummary1.Visible = false;
                ucLsComms1.Dock = DockStyle.Fill;
                // The settings page takes a zero-based index while SelectedPort is one-based, so
                // SelectedPort 3 selects port index 2.
                ucLsComms1.nSelectedPort = (ushort)(CommCfg.SelectedPort - 1);
                // Hiding then showing forces a visibility change even if the page was already
                // shown, so it is raised again for the newly chosen port.
                ucLsComms1.Visible = false;
                ucLsComms1.Visible = true;
                // The list is indexed by position, so this relies on each port's position matching
                // its id.
                AccessibleName = CommCfg.m_commList[CommCfg.SelectedPort - 1].ToString();
                m_currentPage = ucLsComms1;

            }
            else
            {
                ucLsComms1.Visible = false;
                ucCommSummary1.Visible = true;
                ucCommSummary1.Dock = DockStyle.Fill;
                AccessibleName = "SPRINT Comms";
                ucLsComms1.Visible = false;
                m_currentPage = ucCommSummary1;
                // Selecting the root keeps the tree in step when the summary was chosen from
                // somewhere other than the tree.
                tvComms.SelectedNode = tvComms.Nodes[0];
            }
        }

        private void tvComms_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is CommCfg port)
            {
                // A port node maps to its id + 1 and the root node to 0; PortChanged is then
                // called directly as well.
                CommCfg.SelectedPort = (ushort)(port.m_nId + 1);
            }
            else
            {
                CommCfg.SelectedPort = 0;
            }
            PortChanged();
        }

        private void ucCommWrap_VisibleChanged(object sender, EventArgs e)
        {
            // display the correct port
            if (!DesignMode)
            {
                if (Visible)
                {
                    PortChanged();
                }
            }
        }

        private void ucCommWrap_EnabledChanged(object sender, EventArgs e)
        {
            // Both child pages start disabled in the designer, so enabling this wrapper is what
            // enables them and lets the summary initialise.
            ucCommSummary1.Enabled = Enabled;
            ucLsComms1.Enabled = Enabled;
        }
    }
}
