namespace LsCommsPage
{
    using System;
    using System.Linq;
    using System.Windows.Forms;

    using PageInterfaces;
    using static PageInterfaces.GenericPage;

    /// <summary>
    /// This is a wrapper page for the summary and port specific Trigger Out controls
    /// </summary>
    public partial class UcTriggerPort : UserControl, IWrappedPage
    {
        private static ILodestar Port => s_Port;

        protected string m_sBuffer = "";

        /// <summary>
        /// This is a wrapper page for the summary and port specific Trigger Out controls
        /// </summary>
        public UcTriggerPort()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Applies changes on the port screen
        /// </summary>
        public void Apply()
        {
            // Trigger Active
            if ((this.m_pTrig.m_active == 1) != this.rbHigh.Checked)
            {
                // Each setting is compared with its stored value and sent only when it differs,
                // one command per setting.
                Port.SendCmd(string.Format("Trig {0} Active {1}", this.m_pTrig.m_nId,
                    this.rbHigh.Checked ? "1" : "0"), false);
            }

            // Trigger Period
            if (this.tbTrigP.Text != this.m_pTrig.m_period.ToString("F3"))
            {
                // The text is compared with the stored value formatted to three decimals and is
                // sent as typed. For example, "2.5" against a stored 2.5 ("2.500") counts as a
                // change and is sent.
                Port.SendCmd(
                    string.Format("Trig {0} period {1}", this.m_pTrig.m_nId, this.tbTrigP.Text), false);
            }

            // Trigger Width
            if (this.tbTrigW.Text != this.m_pTrig.m_width.ToString("F3"))
            {
                Port.SendCmd(
                    string.Format("Trig {0} Width {1}", this.m_pTrig.m_nId, this.tbTrigW.Text), false);
            }

            // Trigger Start
            if (this.tbTrigS.Text != this.m_pTrig.m_start.ToString("F3"))
            {
                Port.SendCmd(
                    string.Format("Trig {0} Start {1}", this.m_pTrig.m_nId, this.tbTrigS.Text), false);
            }

            // Trigger Input Port
            if (this.cmbTrigInput.SelectedIndex != this.m_pTrig.m_input)
            {
                // The input list has no "None" entry, so the selected index is used as the trigger
                // index as it stands.
                Port.SendCmd(string.Format("Trig {0} Input {1}", this.m_pTrig.m_nId,
                    this.cmbTrigInput.SelectedIndex), false);
            }

            // Trigger Slave Port
            if (this.cmbTrigSlave.SelectedIndex != this.m_pTrig.m_slave)
            {
                // Slave index 0 is the "None" entry added in Load, and index n names trigger n-1.
                // Choosing the third item sends "Trig 1".
                Port.SendCmd(string.Format("Trig {0} Slave {1}", this.m_pTrig.m_nId,
                    this.cmbTrigSlave.SelectedIndex == 0
                    ? "0"
                    : string.Format("Trig {0}", this.cmbTrigSlave.SelectedIndex - 1)), false);
            }

            // Trigger Enable
            if (this.cbTrigGo.Checked != this.m_pTrig.m_go)
            {
                Port.SendCmd(string.Format("Trig {0} Go {1}", this.m_pTrig.m_nId,
                    this.cbTrigGo.Checked ? "1" : "0"), false);
            }
        }

        /// <summary>
        /// This is where we cancel any changes that may have been made
        /// </summary>
        public void CancelChanges()
        {
            // Reloads the controls from the selected trigger's stored values, which drops unsent
            // edits. Nothing changes while SelectedTriggerPort is 0.
            this.RefreshDisplay(); // revert back to what it was
        }

        /// <summary>
        /// Sends "trig list"; the replies update the trigger list.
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
            // This must test the same conditions as Apply, so Apply is offered exactly when it
            // would send at least one command.
            return this.m_pTrig.m_active == 1 != this.rbHigh.Checked
                || this.tbTrigP.Text != this.m_pTrig.m_period.ToString("F3")
                || this.tbTrigW.Text != this.m_pTrig.m_width.ToString("F3")
                || this.tbTrigS.Text != this.m_pTrig.m_start.ToString("F3")
                || this.cmbTrigInput.SelectedIndex != this.m_pTrig.m_input
                || this.cmbTrigSlave.SelectedIndex != this.m_pTrig.m_slave
                || this.cbTrigGo.Checked != this.m_pTrig.m_go;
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
        private TrigCfg m_pTrig;

        private void ucTriggerPort_Load(object sender, EventArgs e)
        {
            if (this.DesignMode || !this.Enabled)
            {
                return;
            }

            // Without a trigger list the combo boxes stay empty and Initialise is not reached from
            // here.
            if (CommCfg.m_trigList == null)
            {
                return;
            }

            this.m_parser = TrigParser.GetCfg();
            object[] objs = CommCfg.m_trigList.ToArray().Cast<object>().ToArray();
            this.cmbTrigInput.Items.AddRange(objs);
            // "None" must be added before the triggers so slave index 0 means no slave. Apply and
            // RefreshDisplay both rely on this offset of one.
            _ = this.cmbTrigSlave.Items.Add("None");
            this.cmbTrigSlave.Items.AddRange(objs);

            this.Initialise();
            this.RefreshDisplay();
        }

        /// <summary>
        /// Called from Load and again each time the page is enabled.
        /// </summary>
        public void Initialise()
        {
            CommCfg.SubscribeToSelectedTriggerChanged(this.RefreshDisplay);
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

            // SelectedTriggerPort is 1-based, with 0 meaning the summary. At 0 nothing is loaded
            // and m_pTrig keeps the last trigger shown.
            if (CommCfg.SelectedTriggerPort > 0)
            {
                this.m_pTrig = CommCfg.m_trigList[CommCfg.SelectedTriggerPort - 1];
                this.lblPortId.Text = this.m_pTrig.ToString();

                // Any value other than 1 shows as Low.
                if (this.m_pTrig.m_active == 1)
                {
                    this.rbHigh.Checked = true;
                }
                else
                {
                    this.rbLow.Checked = true;
                }

                this.tbTrigP.Text = this.m_pTrig.m_period.ToString("F3");
                this.tbTrigW.Text = this.m_pTrig.m_width.ToString("F3");
                this.tbTrigS.Text = this.m_pTrig.m_start.ToString("F3");
                this.cmbTrigSlave.SelectedIndex = this.m_pTrig.m_slave;
                this.cmbTrigInput.SelectedIndex = this.m_pTrig.m_input;
                this.cbTrigGo.Checked = this.m_pTrig.m_go;
            }
        }

        /// <summary>
        /// This resets the page if the enabled status changes
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void ucTriggerPort_EnabledChanged(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                this.Initialise();
            }
        }
    }
}
