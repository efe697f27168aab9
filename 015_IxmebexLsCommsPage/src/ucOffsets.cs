/*
 * Edits the SPRINT mounting angles and offsets (lever-arm id 1) in six numeric boxes, and remote
 * points 3 and 4 in a two-row grid. RefreshDisplay copies the values held in LeverArmCfg into the
 * controls whenever the OffsetsCfg list changes. CheckForChanges and ApplyChanges walk the same
 * ids the same way and compare the controls with those stored values. Apply then sends one "sys
 * rp" command per entry that differs through the shared port and offers a "gc rst". Up is shown as
 * the negated third lever-arm element, so every comparison and command negates it back.
 */
using System;
using System.Windows.Forms;
using PageInterfaces;

namespace LsCommsPage {


    public partial class ucOffsets : UserControl, IWrappedPage
    {
        /// <summary>
        /// Obtained in Initialise and used only by Reset to send its commands.
        /// </summary>
        private OffsetsCfg m_offsetCfg;

        /// <summary>
        /// Created on the first Guidance click and then reused, so only one help window exists.
        /// </summary>
        private FmBrowser m_fmHelp;

        private static ILodestar Port { get { return GenericPage.s_Port; } }

        public ucOffsets()
        {
            // Initialise runs here and again on Load; its unsubscribe-then-subscribe keeps a
            // single RefreshDisplay handler.
            InitializeComponent(); Initialise();
        }

        public void Apply()
        {
            if (CheckForChanges())
            {
                ApplyChanges();
            }
        }
        /// <summary>
        /// Discards edits by redrawing the controls from the stored LeverArmCfg values.
        /// </summary>
        public void CancelChanges() { RefreshDisplay(); }

        /// <summary>
        /// Gets OffsetsCfg (registering its reply patterns) and redraws on each offsets change.
        /// Called from the constructor and from Load, so it unsubscribes first.
        /// </summary>
        public void Initialise()
        {
            m_offsetCfg = OffsetsCfg.GetCfg();
            OffsetsCfg.UnsubscribeToListChanged(RefreshDisplay);
            OffsetsCfg.SubscribeToListChanged(RefreshDisplay);
        }

        /// <summary>
        /// Sends "sys rp"; the SYS RP replies refresh the page through OffsetsCfg.
        /// </summary>
        public void Reset()
        {
            m_offsetCfg.SendCommands(Port.SendCmd);
        }
        public bool IsApplyValid() { return CheckForChanges(); }
        /// <summary>
        /// The opposite of IsApplyValid, so exactly one of Apply or Reset is offered at a time.
        /// </summary>
        public bool IsResetValid() { return !(CheckForChanges()); }

        public bool ShowSidePage() { return false; }

        /// <summary>
        /// Returns true at the first difference. The id 1 boxes are checked first, then ids 3 and 4
        /// are paired with grid rows by position. A row pairs with an id only when its first cell
        /// has the text of that id's ToString(). An id with no matching row counts as changed only
        /// if isSet is true for it.
        /// </summary>
        private bool CheckForChanges()
        {
            bool ret = false;

            // Arguments go in as A, B, C, forward, starboard and then down, which is why nudUp is
            // negated.
            LeverArmCfg offset = LeverArmCfg.FindLeverArmFromId((Byte)1);

            ret = offset.isNotEqual(nudA.Value, nudB.Value, nudC.Value, nudForward.Value, nudStarboard.Value, -nudUp.Value);

            DataGridViewRow sprintRow = null;

            int index = 0;
            // The !ret condition ends the walk as soon as a difference is found.
            for (Byte id = 3; !ret && id < 5; id++)
            {
                offset = LeverArmCfg.FindLeverArmFromId(id);

                // A row is fetched only after the previous one has been matched and consumed, so
                // an unmatched row is carried on to the next id.
                if ((sprintRow == null) && ((index < dgvOffsets.Rows.Count)))
                {
                    sprintRow = dgvOffsets.Rows[index];
                }

                if (sprintRow != null)
                {
                    if (sprintRow.Cells[0].Value.ToString() == offset.ToString())
                    {
                        // Cells 4 to 6 hold the angles and cells 1 to 3 hold forward, starboard
                        // and up. The up cell is negated, just as nudUp is.
                        if (offset.isNotEqual(Convert.ToDecimal(sprintRow.Cells[4].Value), Convert.ToDecimal(sprintRow.Cells[5].Value), Convert.ToDecimal(sprintRow.Cells[6].Value),
                                              Convert.ToDecimal(sprintRow.Cells[1].Value), Convert.ToDecimal(sprintRow.Cells[2].Value), -Convert.ToDecimal(sprintRow.Cells[3].Value)))
                        {
                            ret = true;
                        }
                        else
                        {
                            // The row matched and is unchanged, so it is consumed and the next id
                            // is tried against the next row.
                            sprintRow = null;
                            index++;
                        }
                    }
                    else
                    {
                        // Example: if row 0 is labelled for id 4, id 3 does not match it. Id 3
                        // then counts as changed only if it is set; otherwise row 0 is kept and
                        // compared against id 4.
                        if (offset.isSet())
                        {
                            ret = true;
                        }
                    }
                }
                else
                {
                    // The rows have run out. An id that still holds values is a change, because
                    // applying would zero it.
                    if (offset.isSet())
                    {
                        ret = true;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Walks the same path as CheckForChanges but does not stop at a difference. It sends one
        /// command per changed entry, and zeroes on the unit any set id that has no matching row.
        /// </summary>
        private void ApplyChanges()
        {
            LeverArmCfg offset = LeverArmCfg.FindLeverArmFromId((Byte)1);
            if(offset.isNotEqual(nudA.Value, nudB.Value, nudC.Value, nudForward.Value, nudStarboard.Value, -nudUp.Value))
            {
                // Command fields run forward, starboard, down, then A, B, C, each with four
                // decimals. This is not the isNotEqual argument order.
                Port.SendCmd($"sys rp 1 {nudForward.Value:F04} {nudStarboard.Value:F04} {-(nudUp.Value):F04} {nudA.Value:F04} {nudB.Value:F04} {nudC.Value:F04}", false);
            }

            DataGridViewRow sprintRow = null;

            int index = 0;

            for (Byte id = 3; id < 5; ++id)
            {
                offset = LeverArmCfg.FindLeverArmFromId(id);

                if ((sprintRow == null) && ((index < dgvOffsets.Rows.Count)))
                {
                    sprintRow = dgvOffsets.Rows[index];
                }

                if (sprintRow != null)
                {
                    if (sprintRow.Cells[0].Value.ToString() == offset.ToString())
                    {
                        if (offset.isNotEqual(Convert.ToDecimal(sprintRow.Cells[4].Value), Convert.ToDecimal(sprintRow.Cells[5].Value), Convert.ToDecimal(sprintRow.Cells[6].Value),
                                              Convert.ToDecimal(sprintRow.Cells[1].Value), Convert.ToDecimal(sprintRow.Cells[2].Value), -Convert.ToDecimal(sprintRow.Cells[3].Value)))
                        {
                            // The up field is the negated cell value, printed as a plain decimal
                            // rather than as the cell's formatted text.
                            Port.SendCmd($"sys rp {offset.m_nId} {sprintRow.Cells[1].FormattedValue} {sprintRow.Cells[2].FormattedValue} {-Convert.ToDecimal(sprintRow.Cells[3].Value)} {sprintRow.Cells[4].FormattedValue} {sprintRow.Cells[5].FormattedValue} {sprintRow.Cells[6].FormattedValue}", false);
                        }

                        // A matched row is consumed whether or not a command was sent.
                        sprintRow = null;
                        index++;
                    }
                    else
                    {
                        if (offset.isSet())
                        {
                            Port.SendCmd($"sys rp {offset.m_nId} 0 0 0 0 0 0", false);
                        }
                    }
                }
                else
                {
                    if (offset.isSet())
                    {
                        Port.SendCmd($"sys rp {offset.m_nId} 0 0 0 0 0 0", false);
                    }
                }
            }

            // Asked once, after all the commands have been sent.
            if (MessageBox.Show("It is recommended that you reset the GyroCompass\r\nafter these changes.\r\nDo you wish to do this now?\r\nNOTE: This will not restart the SPRINT unit.", "SPRINT Configuration", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                ResetGyro();
            }
        }

        /// <summary>
        /// OffsetsCfg can raise this off the UI thread, so the call is re-run on the UI thread
        /// through Invoke.
        /// </summary>
        private void RefreshDisplay()
        {
            if (InvokeRequired)
            {
                Invoke(new GenericPage.PropertyChangedHandler(RefreshDisplay));
            }
            else
            {
                // Rows are rebuilt in id order so CheckForChanges and ApplyChanges can pair them
                // by position. An edit left open (text that did not parse) is dropped first: the
                // grid cannot clear rows under an open edit.
                dgvOffsets.CancelEdit();
                dgvOffsets.Rows.Clear();

                // Setting Value throws if it falls outside the box's range. The angles allow -180
                // to 180. The offsets allow -999.9999 to 999.9999 (9999999 at scale 4).
                LeverArmCfg offset = LeverArmCfg.FindLeverArmFromId((Byte)1);
                nudA.Value = Convert.ToDecimal(offset.m_MountingAngle[0]);
                nudB.Value = Convert.ToDecimal(offset.m_MountingAngle[1]);
                nudC.Value = Convert.ToDecimal(offset.m_MountingAngle[2]);
                nudForward.Value = Convert.ToDecimal(offset.m_LeverArm[0]);
                nudStarboard.Value = Convert.ToDecimal(offset.m_LeverArm[1]);
                nudUp.Value = -Convert.ToDecimal(offset.m_LeverArm[2]);

                // One row per id, added in id order. The rows hold F04 strings, which
                // CheckForChanges turns back into decimals.
                for (Byte id = 3; id < 5; id++)
                {
                    offset = LeverArmCfg.FindLeverArmFromId(id);
                    DataGridViewRow row = new DataGridViewRow();
                    int index = dgvOffsets.Rows.Add(row);
                    dgvOffsets.Rows[index].Cells[0].Value = offset.ToString();
                    dgvOffsets.Rows[index].Cells[1].Value = offset.m_LeverArm[0].ToString("F04");
                    dgvOffsets.Rows[index].Cells[2].Value = offset.m_LeverArm[1].ToString("F04");
                    dgvOffsets.Rows[index].Cells[3].Value = (-offset.m_LeverArm[2]).ToString("F04");
                    dgvOffsets.Rows[index].Cells[4].Value = offset.m_MountingAngle[0].ToString("F04");
                    dgvOffsets.Rows[index].Cells[5].Value = offset.m_MountingAngle[1].ToString("F04");
                    dgvOffsets.Rows[index].Cells[6].Value = offset.m_MountingAngle[2].ToString("F04");
                }
            }
        }
        /// <summary>
        /// Zeroes id 1 on the unit at once, bypassing Apply. The boxes themselves are not changed
        /// here.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (Port != null)
            {
                Port.SendCmd("sys rp 1 0 0 0 0 0 0", false);

                if (MessageBox.Show("It is recommended that you reset the GyroCompass\r\nafter these changes.\r\nDo you wish to do this now?\r\nNOTE: This will not restart the SPRINT unit.", "SPRINT Configuration", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    ResetGyro();
                }
            }
        }
        /// <summary>
        /// Runs Initialise a second time, after the constructor.
        /// </summary>
        private void ucOffsets_Load(object sender, EventArgs e)
        {
            Initialise();
        }

        /// <summary>
        /// Handling this event stops the grid showing its default error dialog for values it
        /// cannot parse or format; the edit goes back to the cell's number.
        /// </summary>
        private void dgvOffsets_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            dgvOffsets.CancelEdit();
        }

        /// <summary>
        /// Prepares the grid's numeric editor. It parses the cell's shown text, copies the column's
        /// range and decimal places, and clamps the value into that range. Example: with a range of
        /// -10 to 10, "12.5" becomes 10.
        /// </summary>
        private void dgvOffsets_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

            NumericUpDownEditingControl nudEdit = e.Control as NumericUpDownEditingControl;
            if (nudEdit == null)
            {
                return;
            }

            // Stays 0 when the cell has no formatted value or its text does not parse, because
            // TryParse yields 0 on failure.
            decimal value = new decimal();
            if (dgvOffsets.CurrentCell.FormattedValue != null)
            {
                Decimal.TryParse(dgvOffsets.CurrentCell.FormattedValue.ToString(), out value);
            }

            NumericUpDownColumn numCol = dgvOffsets.Columns[dgvOffsets.CurrentCell.ColumnIndex] as NumericUpDownColumn;
            if (numCol != null)
            {
                nudEdit.Maximum = numCol.Maximum;
                nudEdit.Minimum = numCol.Minimum;
                nudEdit.DecimalPlaces = numCol.DecimalPlaces;
                if (value > numCol.Maximum)
                {
                    value = numCol.Maximum;
                }
                if (value < numCol.Minimum)
                {
                    value = numCol.Minimum;
                }
            }

            nudEdit.Value = value;
            // Writes the clamped decimal back, so the cell now holds a number rather than the F04
            // string.
            dgvOffsets.CurrentCell.Value = nudEdit.Value;

        }

        private void btnGuidance_Click(object sender, EventArgs e)
        {
            try
            {
                // The guide file is looked up in the process's current directory, not beside the
                // executable.
                string path = Environment.CurrentDirectory + "\\SPRINT_MECH_GUIDE.HTML";

                if (m_fmHelp == null)
                {
                    m_fmHelp = new FmBrowser();
                    m_fmHelp.m_urlDisplay = path;
                }
                else
                {
                    m_fmHelp.Update(path);
                }

                m_fmHelp.Show();
                m_fmHelp.BringToFront();
            }
            catch (Exception ex)
            {
                // Any failure to open the help window is logged instead of being passed to the
                // caller.
                GenericPage.s_Report.LogMsg(ex.ToString());
            }
        }

        /// <summary>
        /// Shared by Apply and the Reset button, and sent only after the user answers Yes.
        /// </summary>
        private void ResetGyro()
        {
            Port.SendCmd("gc rst", false);
        }

        /// <summary>
        /// Zeroes the six value cells of the selected row in the grid only. The label cell is kept,
        /// so the row still pairs with its id, and Apply then sends the zeros if the stored values
        /// differ.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            DataGridViewRow sprintRow = dgvOffsets.CurrentRow;
            if (sprintRow == null)
            {
                return;
            }

            sprintRow.Cells[1].Value = 0.0000;
            sprintRow.Cells[2].Value = 0.0000;
            sprintRow.Cells[3].Value = 0.0000;
            sprintRow.Cells[4].Value = 0.0000;
            sprintRow.Cells[5].Value = 0.0000;
            sprintRow.Cells[6].Value = 0.0000;
        }

        /// <summary>
        /// When the page becomes enabled while its controls differ from the stored values, Reset
        /// asks the unit again. Its replies redraw the page and discard the edits.
        /// </summary>
        private void ucOffsets_EnabledChanged(object sender, System.EventArgs e)
        {
            if (Enabled)
            {
                if (CheckForChanges())
                {
                    Reset();
                }
            }
        }
    }
}
