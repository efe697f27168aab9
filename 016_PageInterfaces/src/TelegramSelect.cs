/*
 * A user control for picking a source lever arm and a message, exposed together as a TelegramUid.
 * Setting Uid stores both ids, selects the matching combo entries and clears the modified flag,
 * while a user's selection updates the ids and sets that flag. Both combos are filled from the
 * static lists on Load, and the lever-arm combo is refilled whenever the lever-arm list-changed
 * event fires.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PageInterfaces;
using Ixmebex.HubHelper;

namespace PageInterfaces
{
    public partial class TelegramSelect : UserControl
    {
        protected byte m_LeverArm = 0;
 
        protected ushort m_Message = 0;

        protected bool m_bModified = false;

        public TelegramUid Uid
        {
            get
            {
                
                return new TelegramUid(m_LeverArm, m_Message);
            }
            // refreshDisplay may add placeholder entries to either static list and fires the combo
            // change handlers when a selection changes. m_bModified is cleared only afterwards, so
            // those changes do not count as edits.
            set
            {
                m_LeverArm = value.LeverArm;
                m_Message = value.Msg;
                refreshDisplay();
                m_bModified = false;
            }
        }

        public bool bModified
        {
            get
            {
                return m_bModified;
            }
        }

        public void SetTitle(string sName)
        {
            groupBox1.Text = sName;
        }

        /// <summary>
        /// Keeps only telegrams sharing at least one bit with tf. For example, INSout (8) matches
        /// an entry flagged AllFromHub (10) but never one flagged None. Selecting index 0 fires
        /// cmbMsg_SelectedIndexChanged, which replaces m_Message with the first entry's id, so
        /// refreshDisplay then keeps that entry.
        /// </summary>
        public void ApplyFilter(TelegramCfg.TelegramFilters tf)
        {
            List<TelegramCfg> lsT = new List<TelegramCfg>();

            foreach (TelegramCfg t in TelegramCfg.s_TelegramList)
            {
                if ((tf & t.m_Flags) != 0)
                {
                    lsT.Add(t);
                }                
            }
            cmbMsg.Items.Clear();
            cmbMsg.Items.AddRange(lsT.ToArray());

            if (cmbMsg.Items.Count > 0)
            {
                cmbMsg.SelectedIndex = 0;
            }
            refreshDisplay();
        }

        
        public TelegramSelect()
        {
            InitializeComponent();
        }

        ~TelegramSelect()
        {
            LeverArmCfg.UnsubscribeToListChanged(UpdateList);
        }

        /// <summary>
        /// Combo contents are copied from the lists as they stand at load time; only the lever-arm
        /// combo is refreshed later.
        /// </summary>
        private void TelegramSelect_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                if (TelegramCfg.s_TelegramList != null)
                {
                    cmbMsg.Items.AddRange(TelegramCfg.s_TelegramList.ToArray());
                }
                // covers libe where task is run before backgound is loaded.
                if (LeverArmCfg.s_LeverArmList != null)
                {
                    cmbLA.Items.AddRange(LeverArmCfg.s_LeverArmList.ToArray());
                }
                LeverArmCfg.SubscribeToListChanged(UpdateList);
            }
        }

        /// <summary>
        /// Re-invokes itself on the control's thread when the event comes from another thread.
        /// Clearing the items leaves the lever-arm combo with no selection until one is set again.
        /// </summary>
        void UpdateList()
        {
            if (InvokeRequired)
            {
                Invoke(new GenericPage.PropertyChangedHandler(UpdateList));
                return;
            }
            // ok to do this as we cannot delete the lead arm id
            cmbLA.Items.Clear();
            cmbLA.Items.AddRange(LeverArmCfg.s_LeverArmList.ToArray());
        }

        /// <summary>
        /// A lever-arm id of 64 or more gets no placeholder, so m_LeverArm falls back to 0 and both
        /// combos select their first entry. That fires their change handlers when the index
        /// actually changes.
        /// </summary>
        private void refreshDisplay()
        {
            LeverArmCfg lc = LeverArmCfg.FindLeverArmFromId(m_LeverArm);
            if (lc == null)
            {
                m_LeverArm = 0;
                cmbLA.SelectedIndex = 0;
                cmbMsg.SelectedIndex = 0;
            }
            else
            {
                cmbLA.SelectedItem = lc;
                TelegramCfg tc = TelegramCfg.FindTelegramFromId(m_Message);

                if (tc != null)
                {
                    // When the selection changes, cmbMsg_SelectedIndexChanged writes the selected
                    // id back into m_Message and sets the modified flag. When it is already
                    // selected, m_Message already holds its id.
                    cmbMsg.SelectedItem = tc;

                }
                else
                {
                    tc = cmbMsg.SelectedItem as TelegramCfg;
                    m_Message = tc.m_nId;
                }
            }
        }

        /// <summary>
        /// The flag is set even when nothing is selected, in which case the id keeps its previous
        /// value.
        /// </summary>
        private void cmbLA_SelectedIndexChanged(object sender, EventArgs e)
        {
            LeverArmCfg lc = cmbLA.SelectedItem as LeverArmCfg;

            if (lc != null)
            {
                m_LeverArm = lc.m_nId;
            }
            m_bModified = true;
        }

        private void cmbMsg_SelectedIndexChanged(object sender, EventArgs e)
        {
            TelegramCfg tc = cmbMsg.SelectedItem as TelegramCfg;

            if (tc != null)
            {
                m_Message=tc.m_nId;
            }
            m_bModified = true;
        }
    }
}
