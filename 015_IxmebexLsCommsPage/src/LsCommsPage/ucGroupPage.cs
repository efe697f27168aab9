/*
 * Base page that shows one command group's settings in an editable grid and sends the edited
 * values back. Derived pages choose the group by setting m_sGroup in their constructors; this runs
 * before Load, which fetches the shared GroupCfg for that group. Each parsed reply fires the
 * GroupCfg's list-changed event, which rebuilds the grid.
 */
using System;
using System.Windows.Forms;
using PageInterfaces;

namespace LsCommsPage
{
    /// <summary>
    /// A page for one command group's settings, as the Lodestar lists them: Reset sends
    /// "&lt;group&gt; list", the reply lines fill the grid through GroupCfg, and Apply sends
    /// "&lt;group&gt; &lt;setting&gt; &lt;value&gt;" for each value changed in the grid.
    /// </summary>
    public partial class ucGroupPage : UserControl, IWrappedPage
    {
        /// <summary>
        /// The group's command word, set by the page's constructor.
        /// </summary>
        protected string m_sGroup = "";
        protected GroupCfg m_Cfg;

        /// <summary>
        /// Read from GenericPage on every use, so the page always talks to whichever port is
        /// current at call time.
        /// </summary>
        protected static ILodestar Port { get { return GenericPage.s_Port; } }

        public ucGroupPage()
        {
            InitializeComponent();
        }

        private void ucGroupPage_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                // Pages with the same group name share one GroupCfg.
                m_Cfg = GroupCfg.GetCfg(m_sGroup);
                m_Cfg.SubscribeToListChanged(RefreshDisplay);
                RefreshDisplay();
            }
        }

        void RefreshDisplay()
        {
            if (InvokeRequired)
            {
                Invoke(new GenericPage.PropertyChangedHandler(RefreshDisplay));
                return;
            }

            dgvSettings.Rows.Clear();
            // Walks a copy of the list, so a reply adding a setting during the loop cannot break
            // the enumeration. Clearing the rows first discards any unapplied edits.
            foreach (ParseCfgParam p in m_Cfg.m_lsSettings.ToArray())
            {
                int i = dgvSettings.Rows.Add(p.m_sName, p.sValue);
                // Apply and IsChanged read the setting back from here.
                dgvSettings.Rows[i].Tag = p;
            }
        }

        public virtual void Apply()
        {
            foreach (DataGridViewRow row in dgvSettings.Rows)
            {
                ParseCfgParam p = (ParseCfgParam)row.Tag;
                if (IsChanged(row))
                {
                    // Names are lower-cased, e.g. group "gps", row "LOG RATE", value 5 sends "gps
                    // log rate 5".
                    Port.SendCmd(string.Format("{0} {1} {2}", m_sGroup, p.m_sName.ToLower(), row.Cells[1].Value));
                }
            }
        }

        public virtual void Reset()
        {
            GroupCfg.GetCfg(m_sGroup).SendCommands(Port.SendCmd);
        }

        public virtual void CancelChanges()
        {
            RefreshDisplay();
        }

        public virtual bool IsApplyValid()
        {
            foreach (DataGridViewRow row in dgvSettings.Rows)
            {
                if (IsChanged(row))
                    return true;
            }
            return false;
        }

        public bool IsResetValid()
        {
            return !IsApplyValid();
        }

        public bool ShowSidePage()
        {
            return false;
        }

        static bool IsChanged(DataGridViewRow row)
        {
            // sValue is not updated here, so a sent row counts as changed until the Lodestar's
            // reply refreshes the grid.
            return Convert.ToString(row.Cells[1].Value) != ((ParseCfgParam)row.Tag).sValue;
        }
    }
}
