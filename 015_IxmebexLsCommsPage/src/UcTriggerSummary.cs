namespace LsCommsPage
{
    using System;
    using System.Globalization;
    using System.Windows.Forms;

    using PageInterfaces;
    using static PageInterfaces.GenericPage;

    /// <summary>
    /// This is a wrapper page for the summary and port specific Trigger Out controls
    /// </summary>
    public partial class UcTriggerSummary : UserControl, IWrappedPage
    {
        private static ILodestar Port => s_Port;

        protected string m_sBuffer = "";

        /// <summary>
        /// This is a wrapper page for the summary and port specific Trigger Out controls
        /// </summary>
        public UcTriggerSummary()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Applies changes on the port screen
        /// </summary>
        public void Apply()
        {
        }

        /// <summary>
        /// This is where we cancel any changes that may have been made
        /// </summary>
        public void CancelChanges()
        {
            this.RefreshDisplay(); // revert back to what it was
        }

        /// <summary>
        /// Sends "trig list"; the replies redraw the list through CommCfg's list-changed event.
        /// </summary>
        public void Reset()
        {
            TrigParser.GetCfg().SendCommands(Port.SendCmd);
        }

        /// <summary>
        /// This checks if apply should be enables or not
        /// </summary>
        /// <returns>Apply should be disable or not</returns>
        public bool IsApplyValid()
        {
            // Ticking a row sends its Go command at once, so there is never anything left for
            // Apply to send.
            return false;
        }

        /// <summary>
        /// This always returns True, except where there are settings that are not stored on the
        /// Lodestar, for example Calibration.
        /// </summary>
        /// <returns>Returns true for all Reset</returns>
        public bool IsResetValid()
        {
            return true;
        }

        /// <summary>
        /// This method decides whether or not the page displays a side page - ie - items that are
        /// shown when the page is up, but not shown on all pages
        /// </summary>
        /// <returns>Show the side page or not</returns>
        public bool ShowSidePage()
        {
            return false;
        }

        private TrigParser m_parser;

        public void Initialise()
        {
            // Runs from Load and on every enable. In design mode or while disabled it neither
            // subscribes nor queries the device.
            if (this.DesignMode || !this.Enabled)
            {
                return;
            }

            this.m_parser = TrigParser.GetCfg();

            // assign a change notification event to what will happen when the index
            // changes, this is assigned to the function RefreshDisplay
            CommCfg.SubscribeToListChanged(this.RefreshDisplay);

            // This will end up downloading all commands and re-drawing the screen once the
            // response comes back.
            if (!this.m_parser.m_bCommandsSent)
            {
                this.Reset();
            }
        }

        private void RefreshDisplay()
        {
            // Notifications may arrive off the UI thread, so the call is re-run on the control's
            // own thread.
            if (this.InvokeRequired)
            {
                _ = this.Invoke(new PropertyChangedHandler(this.RefreshDisplay));
                return;
            }

            if (CommCfg.m_trigList == null)
            {
                return;
            }

            // Trigger ids run 1-4, so row m_nId - 1 holds trigger m_nId.
            foreach (TrigCfg port in CommCfg.m_trigList)
            {
                ListViewItem lvItem;

                // A row is created only when none exists yet at this id. Later passes rewrite the
                // existing row in place.
                if (this.lvTrig.Items.Count < port.m_nId)
                {
                    lvItem = new ListViewItem(port.ToString());
                    _ = lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, port.m_active == 1 ? "HIGH" : "LOW"));
                    // New rows show width, period and start in invariant default format, while
                    // updates use three decimals. So 0.5 first reads "0.5" and then "0.500" after
                    // a refresh.
                    _ = lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, port.m_width.ToString(CultureInfo.InvariantCulture)));
                    _ = lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, port.m_period.ToString(CultureInfo.InvariantCulture)));
                    // m_input is a 0-based index into the trigger list, unlike m_slave.
                    _ = lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, CommCfg.m_trigList[port.m_input].ToString()));
                    _ = lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, port.m_start.ToString(CultureInfo.InvariantCulture)));

                    // m_slave 0 means no slave. When m_slaveTrig is set it is a 1-based trigger
                    // index; otherwise it is shown as a port number.
                    if (port.m_slave == 0)
                    {
                        _ = lvItem.SubItems.Add(
                            new ListViewItem.ListViewSubItem(lvItem, "None"));
                    }
                    else
                    {
                        _ = port.m_slaveTrig
                              ? lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, CommCfg.m_trigList[port.m_slave - 1].ToString()))
                              : lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, string.Format("Port {0}", port.m_slave)));
                    }

                    lvItem.Checked = port.m_go;
                    lvItem.Tag = port;
                    _ = this.lvTrig.Items.Add(lvItem);
                }
                else
                {
                    // Sub-item 0 holds the name and is not rewritten. The order here must match
                    // the columns Active, Width, Period, Input, Start, Slave.
                    int i = 1;
                    lvItem = this.lvTrig.Items[port.m_nId - 1];
                    lvItem.SubItems[i++].Text = port.m_active == 1 ? "HIGH" : "LOW";
                    lvItem.SubItems[i++].Text = port.m_width.ToString("F3");
                    lvItem.SubItems[i++].Text = port.m_period.ToString("F3");
                    lvItem.SubItems[i++].Text = CommCfg.m_trigList[port.m_input].ToString();
                    lvItem.SubItems[i++].Text = port.m_start.ToString("F3");
                    lvItem.SubItems[i].Text = port.m_slave == 0
                        ? "None"
                        : port.m_slaveTrig
                            ? CommCfg.m_trigList[port.m_slave - 1].ToString()
                            : string.Format("Port {0}", port.m_slave);
                    // Setting Checked to a different value raises ItemChecked, so the handler
                    // sends a Go command carrying the value just read.
                    lvItem.Checked = port.m_go;
                    lvItem.Tag = port;
                }
            }
        }

        private void ucTriggerSummary_Load(object sender, EventArgs e)
        {
            this.Initialise();
        }

        /// <summary>
        /// If you check or uncheck a port go button then it will send a command to change the
        /// status of th associated Trigger port
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void lvTrig_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Only rows tagged with a TrigCfg send a command.
            if (e.Item.Tag is TrigCfg port)
            {
                Port.SendCmd(string.Format("Trig {0} Go {1}", port.m_nId, e.Item.Checked ? "1" : "0"), false);
            }
        }

        private void ucTriggerSummary_EnabledChanged(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                this.Initialise();
            }
        }
    }
}
