namespace LsCommsPage
{
    using System;
    using System.Windows.Forms;

    using PageInterfaces;
    using static PageInterfaces.GenericPage;

    /// <summary>
    /// This is a wrapper page for the summary and port specific Trigger Out controls
    /// </summary>
    public partial class UcTrigWrap : UserControl, IWrappedPage
    {
        /// <summary>
        /// This is the child page that Apply, Reset and the validity checks go to. Until Load sets
        /// it, both checks report false.
        /// </summary>
        private IWrappedPage m_currentPage;

        /// <summary>
        /// Initializes a new instance of the <see cref="UcTrigWrap"/> class.
        /// </summary>
        public UcTrigWrap()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Applies changes on the port screen
        /// </summary>
        public void Apply()
        {
            this.m_currentPage?.Apply();
        }

        public void Reset()
        {
            this.m_currentPage?.Reset();
        }

        /// <summary>
        /// This is where we cancel any changes that may have been made
        /// </summary>
        public void CancelChanges()
        {
            this.PortChanged(); // revert back to what it was
        }

        /// <summary>
        /// This checks if apply should be enables or not
        /// </summary>
        /// <returns>Apply should be disable or not</returns>
        public bool IsApplyValid()
        {
            bool valid = false;

            if (this.m_currentPage != null)
            {
                valid = this.m_currentPage.IsApplyValid();
            }

            return valid;
        }

        /// <summary>
        /// This always returns True, except where there are settings that are not stored on the
        /// Lodestar, for example Calibration.
        /// </summary>
        /// <returns>Returns true for all Reset</returns>
        public bool IsResetValid()
        {
            bool valid = false;

            if (this.m_currentPage != null)
            {
                valid = this.m_currentPage.IsResetValid();
            }

            return valid;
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

        private void ucTrigWrap_Load(object sender, EventArgs e)
        {
            // In design mode the children are disabled, so their own Load and enable handlers skip
            // the device and the trigger list.
            if (!this.DesignMode)
            {
                // assign a change notification event to what will happen when the index changes,
                // this is assigned to the function PortChanged
                CommCfg.SubscribeToSelectedTriggerChanged(this.PortChanged);
                // The summary is the first page shown.
                this.m_currentPage = this.ucTriggerSummary1;
                // add the trigs
                TreeNode n = this.tvTrig.Nodes[0];
                // Cleared first so a repeated Load does not duplicate the trigger nodes.
                n.Nodes.Clear();

                foreach (TrigCfg type in CommCfg.m_trigList)
                {
                    // Tag carries the TrigCfg so AfterSelect can map a node back to its trigger.
                    // The summary node has no Tag.
                    TreeNode t = new TreeNode(type.ToString())
                    {
                        Tag = type
                    };

                    _ = n.Nodes.Add(t);
                }

                this.ucTriggerPort1.Visible = false;
                this.ucTriggerSummary1.Visible = true;
                this.ucTriggerSummary1.Dock = DockStyle.Fill;
            }
            else
            {
                this.ucTriggerSummary1.Enabled = false;
                this.ucTriggerPort1.Enabled = false;
            }
        }

        /// <summary>
        /// SelectedTriggerPort 0 shows the summary, and n shows the port page for trigger n
        /// (m_trigList[n-1]).
        /// </summary>
        private void PortChanged()
        {
            // check that it's the correct index as we're listening to changes in any index
            if (CommCfg.SelectedTriggerPort > 0)
            {
                this.ucTriggerSummary1.Visible = false;
                this.ucTriggerPort1.Dock = DockStyle.Fill;
                this.ucTriggerPort1.Visible = false;
                this.ucTriggerPort1.Visible = true;
                this.AccessibleName = CommCfg.m_trigList[CommCfg.SelectedTriggerPort - 1].ToString();
                this.m_currentPage = this.ucTriggerPort1;
            }
            else
            {
                this.ucTriggerPort1.Visible = false;
                this.ucTriggerSummary1.Visible = true;
                this.ucTriggerSummary1.Dock = DockStyle.Fill;
                this.AccessibleName = "SPRINT Trigger Ports";
                this.ucTriggerPort1.Visible = false;
                this.m_currentPage = this.ucTriggerSummary1;
                // Moves the tree back to the summary node when the selection is cleared elsewhere.
                // Its AfterSelect then sets SelectedTriggerPort to 0 again.
                this.tvTrig.SelectedNode = this.tvTrig.Nodes[0];
            }
        }

        /// <summary>
        /// If you click on the Trigger port node then it will show you the port configuration
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void tvTrig_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is TrigCfg port)
            {
                // Trigger ids already run 1-4, so 0 stays free for the summary.
                CommCfg.SelectedTriggerPort = port.m_nId;
            }
            else
            {
                CommCfg.SelectedTriggerPort = 0;
            }
        }

        private void ucTrigWrap_EnabledChanged(object sender, EventArgs e)
        {
            // Children follow the wrapper's enable state. A change to enabled runs their
            // Initialise through their own EnabledChanged handlers.
            this.ucTriggerPort1.Enabled = this.Enabled;
            this.ucTriggerSummary1.Enabled = this.Enabled;
        }
    }
}
