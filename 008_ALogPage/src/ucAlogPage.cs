/*
 * A Windows Forms page that shows and edits the four analogue output pins and the power switch
 * held by the shared AlogCfg. On load it subscribes refreshDisplay to the config's list-changed
 * event and fills the controls. Edits stay in the controls until Apply compares each pin with the
 * stored config, sends 'alog' commands only for what differs, and then sends 'alog list'. The page
 * never writes to the config itself; parsed replies update it, and the change event then redraws
 * the page. Index i of the three control arrays is pin i+1.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PageInterfaces;
using HubComms;

namespace ALogPage
{
    public partial class ucAlogPage : UserControl, IWrappedPage
    {
        private ILodestar Port
        {
            get{return GenericPage.s_Port;}
        }

        private ComboBox[] cmbPins;
        private TextBox[]  tbScales;
        private ComboBox[] cmbRps;

        public static IErrorReport s_Report;
        protected AlogCfg m_AlogCfg;

        public ucAlogPage()
        {
            InitializeComponent();

            cmbPins  = new ComboBox[4];
            tbScales = new TextBox[4];
            cmbRps   = new ComboBox[4];

            setPinUI(0, ref cmbPin1, ref tbScale1, ref cmbRpPin1);
            setPinUI(1, ref cmbPin2, ref tbScale2, ref cmbRpPin2);
            setPinUI(2, ref cmbPin3, ref tbScale3, ref cmbRpPin3);
            setPinUI(3, ref cmbPin4, ref tbScale4, ref cmbRpPin4);
        }

        private void setPinUI(int Index, 
                              ref ComboBox p, 
                              ref TextBox s,
                              ref ComboBox rp)
        {
            cmbPins[Index]  = p;
            tbScales[Index] = s;
            cmbRps[Index]   = rp;
        }

        /// <summary>
        /// Does nothing until Load has fetched the config. For example, pin 2 set to index 4 with
        /// scale '5.0' and remote point id 1 sends 'alog 2 hdg 5.0 SIN rp 1', while a VZ pin sends
        /// no rp part. One 'alog list' follows any sent command so the replies can update the
        /// config.
        /// </summary>
        public void Apply()
        {
            if (m_AlogCfg != null)
            {
                bool bSendListCmd = false;
                // check for power changes..
                if (cbPower.Checked != m_AlogCfg.getPower())
                {
                    Port.SendCmd(String.Format("alog power {0}", cbPower.Checked ? "1" : "0"));
                    bSendListCmd = true;
                }

                LeverArmCfg leverArm = null;
                for (int i = 0; i < m_AlogCfg.m_Alogs.Length; i++)
                {
                    Alog a = m_AlogCfg.m_Alogs[i];
                    // Every row needs a selected remote point; refreshDisplay selects one, and a
                    // null SelectedItem would throw here.
                    leverArm = LeverArmCfg.FindLeverArmFromString(cmbRps[i].SelectedItem.ToString());
                    if (a.isModified(cmbPins[i].SelectedIndex,
                                        Convert.ToDouble( tbScales[i].Text ), leverArm.m_nId ))
                    {
                        if (Alog.SetCmd(cmbPins[i].SelectedIndex,
                                       tbScales[i].Text).Contains("VZ"))
                        {
                            // VZ output config not supporting remote point
                            Port.SendCmd(String.Format("alog {0} {1}",
                                                       i + 1,
                                                       Alog.SetCmd(cmbPins[i].SelectedIndex,
                                                                  tbScales[i].Text)));
                        }
                        else
                        {
                            Port.SendCmd(String.Format("alog {0} {1} rp {2}",
                                                      i + 1,
                                                      Alog.SetCmd(cmbPins[i].SelectedIndex,
                                                                  tbScales[i].Text), leverArm.m_nId));
                        }
                       
                        bSendListCmd = true;
                    }           
                }
                if (bSendListCmd)
                    Port.SendCmd("alog list");
            }
        }

        /// <summary>
        /// Sends "alog list"; the replies refresh the page through AlogCfg.
        /// </summary>
        public void Reset()
        {
            if (Port != null)
            {
                AlogCfg.GetCfg().SendCommands(Port.SendCmd);
            }
        }

        /// <summary>
        /// Discards edits by redrawing every control from the stored config.
        /// </summary>
        public void CancelChanges()
        {
            refreshDisplay();

        }

        /// <summary>
        /// Apply is offered only when some control differs from the config, and Reset only when
        /// none does.
        /// </summary>
        public bool IsApplyValid()
        {
            return CheckForChanges();
        }

        public bool IsResetValid()
        {
            return ! CheckForChanges();
        }

        public bool ShowSidePage()
        {
            return false;
        }

        /// <summary>
        /// The list-changed event can call this from any thread, so off the UI thread it re-runs
        /// itself through Invoke before touching controls.
        /// </summary>
        private void refreshDisplay()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new GenericPage.PropertyChangedHandler(refreshDisplay));
            }
            else
            {
                cbPower.Checked = m_AlogCfg.getPower();

                Alog a = null;
                LeverArmCfg LArm = null;
                for (int i = 0; i < m_AlogCfg.m_Alogs.Length; i++)
                {
                    a = m_AlogCfg.m_Alogs[i];
                    LArm = LeverArmCfg.FindLeverArmFromId(a.m_LeverArm);
                    // The enum value is the combo index. Setting it raises
                    // cmbPin1_SelectedIndexChanged, which enables or disables that row's remote
                    // point box for VZ.
                    cmbPins[i].SelectedIndex = Convert.ToInt32(a.m_Output);
                    tbScales[i].Text = a.m_Scale.ToString();
                    // Selects by text, so the lever arm's ToString must match one of the items
                    // loaded in ucAlogPage_Load.
                    cmbRps[i].SelectedItem = LArm.ToString();
                }
            }

        }

        private bool CheckForChanges()
        {
            bool bRet = false;

            if (cbPower.Checked != m_AlogCfg.getPower())
                bRet = true;

            LeverArmCfg LeverArm = null;
            // Stops at the first pin that differs, because the loop condition checks bRet.
            for (int i = 0; ! bRet && i < m_AlogCfg.m_Alogs.Length; i++)
            {
                LeverArm = LeverArmCfg.FindLeverArmFromString(cmbRps[i].SelectedItem.ToString());
                bRet = m_AlogCfg.m_Alogs[i].isModified(cmbPins[i].SelectedIndex, 
                                                       Convert.ToDouble( tbScales[i].Text ),
                                                       LeverArm.m_nId);
            }

            return bRet;

        }
        // ----------- event handlers..
        private void ucAlogPage_Load(object sender, EventArgs e)
        {
            // Skipped at design time so the designer neither fetches the config nor subscribes to
            // it.
            if (!this.DesignMode)
            {
                m_AlogCfg = AlogCfg.GetCfg();
                AlogCfg.SubscribeToListChanged(new GenericPage.PropertyChangedHandler(refreshDisplay));
                // The remote point lists are filled before refreshDisplay, since it selects items
                // from them by text.
                foreach (ComboBox cmb in cmbRps)
                {
                    cmb.Items.Clear();
                    cmb.Items.AddRange(LeverArmCfg.GetPublicRemotePoints());
                }
                refreshDisplay();
            }
        }

        /// <summary>
        /// Shared by all four scale boxes. Text that does not parse, or that parses to zero, is
        /// replaced with '1.000', and Cancel keeps focus in the box; only the zero case also shows
        /// a message.
        /// </summary>
        private void tbScale1_Validating(object sender, CancelEventArgs e)
        {
            double dScale = 0.0;
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                if (double.TryParse(tb.Text, out dScale))
                {
                    if (dScale == 0.0)
                    {
                        e.Cancel = true;
                        tb.Text = "1.000";
                        MessageBox.Show("Scale/V value can be in between +/-10 but not ZERO.\nSetting Default value to 1.000",
                                        "Scale/V Validating..",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    }
                    else
                    {
                        e.Cancel = false;
                    }
                }
                else
                {
                    e.Cancel = true;
                    tb.Text = "1.000";
                }
            }
        }

        /// <summary>
        /// Shared by all four output combos, with the sender picking the row. Choosing VZ disables
        /// that row's remote point box, matching Apply, which sends VZ without an rp part.
        /// </summary>
        private void cmbPin1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int nIndex = 0;
            if (sender == cmbPin1)
                nIndex = 0;
            else if (sender == cmbPin2)
                nIndex = 1;
            else if (sender == cmbPin3)
                nIndex = 2;
            else if (sender == cmbPin4)
                nIndex = 3;

            if (Alog.SetCmd(cmbPins[nIndex].SelectedIndex,
                            tbScales[nIndex].Text).Contains("VZ"))
            {
                cmbRps[nIndex].Enabled = false;
            }
            else
            {
                cmbRps[nIndex].Enabled = true;
            }
        }
    }

}
