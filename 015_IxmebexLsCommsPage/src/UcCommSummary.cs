/*
 * Lists every configured comm port in a checkable grid, one row per port, showing its settings,
 * echo, messages and multiplex state. Initialise gets the parser and subscribes RefreshDisplay to
 * changes of the port list. It runs on Load and again whenever the control becomes enabled, and
 * does nothing while disabled or in the designer. RefreshDisplay also runs when the control
 * becomes visible and on cancel or reset. Clicking a row publishes that port as the selected one.
 */
using System;
using System.Windows.Forms;
using PageInterfaces;

namespace LsCommsPage
{
    public partial class UcCommSummary : UserControl, IWrappedPage
    {
        // Private variables
        private static ILodestar Port => GenericPage.s_Port;
        protected string m_sBuffer = "";
        private Parser m_parser;

        public UcCommSummary()
        {
            InitializeComponent();
        }

        public void Initialise()
        {
            // The control may start disabled, so skipping here leaves the subscription to be made
            // later by the EnabledChanged handler.
            if (DesignMode || !Enabled) return;

            m_parser = Parser.GetParser();
            m_parser.Initialise();
            CommCfg.SubscribeToListChanged(RefreshDisplay);
        }

        private void RefreshDisplay()
        {
            // access the UI thread if we need to.
            if (InvokeRequired)
            {
                // A list-change callback may arrive on another thread. Re-entering through Invoke
                // runs the refresh on the UI thread, where the ListView may be touched.
                Invoke(new GenericPage.PropertyChangedHandler(RefreshDisplay));
                return;
            }

            if (CommCfg.m_commList == null) return;

            foreach (CommCfg port in CommCfg.m_commList)
            {
                // add new items
                ListViewItem item;
                // Row position is taken to equal m_nId, so ports must arrive in id order from
                // zero. With three rows, port 3 gives Count 3 <= 3 and appends row 3, while port 1
                // updates row 1.
                if (lvComms.Items.Count <= port.m_nId)
                {

                    item = new ListViewItem(port.ToString());
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, port.GetPortSettings()));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, port.IsEchoEnabled ? "ON" : "OFF"));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, port.GetMessages()));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, port.IsPortMultiplexed ? "ON" : "OFF"));
                    item.Checked = port.IsOutputEnabled;
                    // Tag keeps the port so the selection handler can read its id.
                    item.Tag = port;
                    lvComms.Items.Add(item);
                }
                // or update the existing
                else
                {
                    item = lvComms.Items[port.m_nId];
                    item.SubItems[0].Text = port.m_sName;
                    item.SubItems[1].Text = port.GetPortSettings();
                    item.SubItems[2].Text = port.IsEchoEnabled ? "ON" : "OFF";
                    item.SubItems[3].Text = port.GetMessages();
                    item.SubItems[4].Text = port.IsPortMultiplexed ? "ON" : "OFF";
                    item.Checked = port.IsOutputEnabled;
                    item.Tag = port;
                }
            }
        }

        private void ucCommSummary_Load(object sender, System.EventArgs e)
        {
            Initialise();
        }

        private void ucCommSummary_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                RefreshDisplay();
            }
        }

        #region IWrappedPage
        /// <summary>
        /// Apply is empty and IsApplyValid returns false because this page only shows data; cancel
        /// and reset simply re-read the list.
        /// </summary>
        public void Apply()
        {
        }

        public void CancelChanges()
        {
            RefreshDisplay();
        }

        public void Reset()
        {
            RefreshDisplay();
        }

        public bool IsApplyValid()
        {
            return false;
        }

        public bool IsResetValid()
        {
            return true;
        }

        public bool ShowSidePage()
        {
            return false;
        }
        #endregion

        private void lvComms_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedPort is one-based with zero meaning the summary, so port id 2 is published
            // as 3.
            if (lvComms.SelectedItems.Count > 0)
                CommCfg.SelectedPort = (ushort)(((CommCfg)lvComms.SelectedItems[0].Tag).m_nId + 1);
        }

        private void ucCommSummary_EnabledChanged(object sender, EventArgs e)
        {
            if (Enabled) Initialise();
        }
    }
}
