/*
 * A grid of the output messages configured for one port: it shows them, lets the user add, remove
 * and edit rows, and sends port commands that bring the device in line with the grid.
 * UpdateMessages fills the combo column item lists and then adds one row per CommMsg in m_cfg
 * through AddRow. Apply first asks CompareMessages whether anything differs, then ApplyMessages
 * sends remove commands for configured messages that no row matches and add commands for rows that
 * differ from the configuration. m_bUpdatingDisplay stops list-changed refreshes from clearing the
 * grid while ApplyMessages reads it. Comms monitor windows are kept in a static list shared by
 * every instance and keyed by the control's Name.
 */
using Ixmebex.PageInterfaces;
using Ixmebex.FeedPages;
using Ixmebex.CommsMonitor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;

namespace Ixmebex.LsCommsPage
{
	public partial class UcLsPortOutput : UserControl
	{
		/// <summary>
		/// Read from GenericPage.s_Port on each access, so commands go to whatever port is set
		/// there at the moment of sending.
		/// </summary>
		private static ILodestar Port => GenericPage.s_Port;
		private readonly HubConfigMain m_hcMain = HubConfigMain.GetConfig();

		private CommCfg m_cfg;
		private Parser m_parser;
		/// <summary>
		/// While true, RefreshDisplay and UpdateMessages return without clearing the grid, so the
		/// rows ApplyMessages is still reading stay in place.
		/// </summary>
		private bool m_bUpdatingDisplay;
		private const int m_maxDropDownItems = 8;
		/// <summary>
		/// Rates come back as text parsed to double, so they are compared within this margin rather
		/// than exactly; for example 10.00005 against 10 counts as equal.
		/// </summary>
		private const double m_tolerance = 0.0001;
		/// <summary>
		/// Cast to ushort as the port number for the LS_Port dialog and the FmMonitor window.
		/// </summary>
		public int m_nSelectedPort;

		public UcLsPortOutput(int nPort)
		{
			InitializeComponent();
			Initialise(nPort);
		}

		/// <summary>
		/// Removes RefreshDisplay from the CommCfg and NetParser list-changed notifications; call
		/// it before discarding the control so no further refreshes are invoked on it.
		/// </summary>
		public void Unsubscribe()
		{
			CommCfg.UnsubscribeToListChanged(RefreshDisplay);
			NetParser.UnsubscribeToListChanged(RefreshDisplay);
		}

		private void UpdateMessages()
		{
			if (InvokeRequired)
			{
				// Re-runs this method on the UI thread, because grid columns and rows may only be
				// touched there.
				Invoke(new GenericPage.PropertyChangedHandler(UpdateMessages));
				return;
			}
			if ((m_parser == null) || m_bUpdatingDisplay) return;

			// Starts from m_cfg alone, so any edit not yet applied is lost on every rebuild.
			dgvMsgs.Rows.Clear();

			DataGridViewComboBoxColumn colMsg = dgvMsgs.Columns[0] as DataGridViewComboBoxColumn;
			var msgs = CommMsg.LSMsgListDetail.ToArray();

			// Initialise Item Collection and Column Values
			// This is to avoid errors with null values
			if ((colMsg != null) && (msgs.Length > colMsg.Items.Count))
			{
				// The items are refilled only when the source list holds more entries than the
				// column does, so repeated refreshes of an unchanged list keep the items as they
				// are. msgs has at least one entry here because its length exceeds a count that is
				// never negative, so msgs[0] exists.
				colMsg.Items.Clear();
				colMsg.DefaultCellStyle.NullValue = msgs[0];
				colMsg.Items.AddRange(msgs.ToArray());
				colMsg.MaxDropDownItems = m_maxDropDownItems;
			}

			NumericUpDownColumn colRate = dgvMsgs.Columns[1] as NumericUpDownColumn;
			if (colRate != null)
			{
				// Replaces the designer's zero limits: the rate is edited with two decimals
				// between 0.01 and 50.
				colRate.DecimalPlaces = 2;
				colRate.Maximum = 50;
				colRate.Minimum = 0.01M;
			}

			DataGridViewComboBoxColumn colOffset = dgvMsgs.Columns[2] as DataGridViewComboBoxColumn;
			if ((colOffset != null) && (LeverArmCfg.LeverArmCount > colOffset.Items.Count))
			{
				colOffset.Items.Clear();
				// The null text is the lever arm with id 0, the same string AddRow and
				// btnAdd_Click write, so an empty cell reads like a default row.
				colOffset.DefaultCellStyle.NullValue = LeverArmCfg.FindLeverArmFromId(0).ToString();
				colOffset.Items.AddRange(LeverArmCfg.GetPublicRemotePoints());
				colOffset.MaxDropDownItems = colOffset.Items.Count;
			}

			DataGridViewComboBoxColumn colSource = dgvMsgs.Columns[3] as DataGridViewComboBoxColumn;
			var source = CommMsg.m_cMsgSource;
			if (colSource != null)
			{
				// Unlike the other combo columns, the source items are rebuilt on every call.
				colSource.Items.Clear();
				colSource.DefaultCellStyle.NullValue = source[0];
				colSource.Items.AddRange(source.ToArray());
				colSource.MaxDropDownItems = colSource.Items.Count;
			}

			m_cfg.CommsMsg.ForEach(AddRow);
		}

		private void AddRow(CommMsg cm)
		{
			var lacfg = LeverArmCfg.FindLeverArmFromId(cm.m_nRp);
			// Only lever arms 0, 3 and 4 get a row. CompareMessage(CommMsg) treats other ids as
			// unchanged, so they are never removed.
			if ((lacfg.Id != 0) && (lacfg.Id != 3) && (lacfg.Id != 4)) return;
			var row = new DataGridViewRow();
			var index = dgvMsgs.Rows.Add(row);
			var telcfg = TelegramCfg.FindTelegramFromMsgName(cm.m_sMsg, false);

			if ((telcfg == null) || !(dgvMsgs.Rows[index].Cells[3] is DataGridViewComboBoxCell cell)) return;

			dgvMsgs.Rows[index].Cells[0].Value = telcfg.m_sDescription;
			// Written as invariant text (for example 12.5 becomes "12.5"), the form that
			// dgvMsgs_EditingControlShowing converts back with InvariantCulture.
			dgvMsgs.Rows[index].Cells[1].Value = cm.m_dRate.ToString(CultureInfo.InvariantCulture);
			dgvMsgs.Rows[index].Cells[2].Value = lacfg.ToString();

			// m_src indexes the source names; the compare methods map the first name to 0 and any
			// other name to 1.
			cell.Value = CommMsg.m_cMsgSource[cm.m_src];
			// The source can be chosen only when the telegram supports both AHRS and TELDETRA output.
			// Otherwise it stays fixed.
			cell.ReadOnly = !telcfg.m_bAHRSout || !telcfg.m_bINSout;
			// Display style Nothing hides the drop-down arrow, so a fixed source reads as plain
			// text.
			cell.DisplayStyle = cell.ReadOnly ? DataGridViewComboBoxDisplayStyle.Nothing : DataGridViewComboBoxDisplayStyle.ComboBox;

			ChangeCellStyle(cm.m_bLogMsg, index);
		}

		/// <summary>
		/// For log messages, locks the rate and lever arm cells and paints the rate text in its own
		/// background colour, which hides the value; other rows get editable cells and
		/// white-on-black text.
		/// </summary>
		private void ChangeCellStyle(bool bLogMsg, int nRow)
		{
			var rateCell = dgvMsgs.Rows[nRow].Cells[1];
			var refCell = dgvMsgs.Rows[nRow].Cells[2] as DataGridViewComboBoxCell;

			if (refCell == null) return;

			rateCell.ReadOnly = bLogMsg;
			refCell.ReadOnly = bLogMsg;
			refCell.DisplayStyle = refCell.ReadOnly ? DataGridViewComboBoxDisplayStyle.Nothing : DataGridViewComboBoxDisplayStyle.ComboBox;

			if (bLogMsg)
			{
				rateCell.Style.BackColor = Color.LightGray;
				rateCell.Style.ForeColor = Color.LightGray;
				rateCell.Style.SelectionForeColor = Color.LightGray;
				rateCell.Style.SelectionBackColor = Color.LightGray;
			}
			else
			{
				rateCell.Style.BackColor = Color.White;
				rateCell.Style.ForeColor = Color.Black;
				// FromArgb(0) is ARGB 0, transparent black, replacing the grey that a log row may
				// have set earlier.
				rateCell.Style.SelectionForeColor = Color.FromArgb(0);
				rateCell.Style.SelectionBackColor = Color.FromArgb(0);
			}
		}

		private void RefreshDisplay()
		{
			if (InvokeRequired) Invoke(new GenericPage.PropertyChangedHandler(RefreshDisplay));
			else
			{
				if (m_bUpdatingDisplay) return;
				// Exceptions from the rebuild are swallowed, so a list-changed notification never
				// throws back into its sender.
				try
				{
					UpdateMessages();
				}
				catch (Exception)
				{
				}
			}
		}

		public void Apply()
		{
			// Nothing is sent when the grid matches the configuration.
			if (!CompareMessages()) return;
			ApplyMessages();
		}

		public bool CompareMessages()
		{
			// A count mismatch alone marks a change. For example, three configured messages where
			// one uses lever arm 2 give only two rows, so Apply always proceeds.
			var bChanged = dgvMsgs.Rows.Count != m_cfg.CommsMsg.Count;

			if (!bChanged)
			{
				// CompareMessage is evaluated before the ||, so it runs for every message even
				// after a change is found.
				m_cfg.CommsMsg.ForEach(cm => { bChanged = CompareMessage(cm) || bChanged; });
			}
			return bChanged;
		}

		/// <summary>
		/// Returns true when no row matches this message exactly on description, rate, lever arm
		/// and source; ApplyMessages sends a remove for those messages.
		/// </summary>
		private bool CompareMessage(CommMsg cm)
		{
			var bSame = false;

			if ((cm.m_nRp == 0) || (cm.m_nRp == 3) || (cm.m_nRp == 4))
			{
				for (var i = 0; !bSame && i < dgvMsgs.RowCount; i++)
				{
					var dgvRow = dgvMsgs.Rows[i];
					var msgDescription = dgvRow.Cells[0].FormattedValue;
					if (msgDescription == null || msgDescription.ToString() != TelegramCfg.FindTelegramFromMsgName(cm.m_sMsg, false).m_sDescription) continue;
					var rate = dgvRow.Cells[1].FormattedValue;

					if (rate != null)
					{
						// An unparsable rate leaves dRate at 0, so that row matches only a stored
						// rate below the tolerance.
						double.TryParse(rate.ToString(), out var dRate);
						var leverArm = dgvRow.Cells[2].FormattedValue;
						var src = dgvRow.Cells[3].FormattedValue;

						if ((leverArm != null) && (src != null))
						{
							var lacfg = LeverArmCfg.FindLeverArmFromString(leverArm.ToString());
							var iSrc = (src.ToString() == CommMsg.m_cMsgSource[0]) ? 0 : 1;
							bSame = (Math.Abs(dRate - cm.m_dRate) < m_tolerance) && (lacfg.Id == cm.m_nRp)
															 && (iSrc == cm.m_src);
						}
					}
				}
			}
			else
			{
				bSame = true;
			}

			return !bSame;
		}

		/// <summary>
		/// Returns true when the row has no configured message with the same telegram, lever arm
		/// and source, when a display value is null, or when the rate is missing, unparsable or
		/// outside the tolerance. ApplyMessages sends an add command for those rows.
		/// </summary>
		private bool CompareMessage(DataGridViewRow pRow)
		{
			var bSame = false;
			var msgDescription = pRow.Cells[0].FormattedValue;
			var leverArm = pRow.Cells[2].FormattedValue;
			var src = pRow.Cells[3].FormattedValue;

			if ((msgDescription == null) || (leverArm == null) || (src == null)) return true;

			var lacfg = LeverArmCfg.FindLeverArmFromString(leverArm.ToString());
			var telcfg = TelegramCfg.FindTelegramFromDescription(msgDescription.ToString());
			var iSrc = (src.ToString() == CommMsg.m_cMsgSource[0]) ? (byte)0 : (byte)1;
			// For example, a row with lever arm 3 and the second source, whose telegram is
			// configured only with source 0, finds no message and counts as changed.
			var cm = m_cfg.FindCommMsg(telcfg.m_sName, lacfg.Id, iSrc);

			if (cm == null) return true;

			var rate = pRow.Cells[1].FormattedValue;

			if ((rate != null) && double.TryParse(rate.ToString(), out var dRate))
			{
				bSame = Math.Abs(dRate - cm.m_dRate) < m_tolerance;
			}

			return !bSame;
		}
		
		/// <summary>
		/// Works in two passes over the same configuration snapshot: removals first, then
		/// additions, with refreshes blocked throughout.
		/// </summary>
		private void ApplyMessages()
		{
			var iRows = dgvMsgs.Rows.Count;
			m_bUpdatingDisplay = true;
			// Remove all sources and find the required ones

			// Remove first the required sources; the telegrams can be changed because of the source
			m_cfg.CommsMsg.ForEach(cm =>
			{
				// Removing before adding means a message whose source or lever arm changed is
				// taken off under its old settings before the row re-adds it.
				if (CompareMessage(cm)) Port.SendCmd(cm.Remove(), false);
			});

			// Iterate over all of the rows
			for (var i = 0; i < iRows; i++)
			{
				var dgvRow = dgvMsgs.Rows[i];

				// Rows that already match are not sent again.
				if (!CompareMessage(dgvRow)) continue;

				var msgDescription = dgvRow.Cells[0].FormattedValue;
				var leverArm = dgvRow.Cells[2].FormattedValue;
				var src = dgvRow.Cells[3].FormattedValue;

				if ((msgDescription == null) || (leverArm == null) || (src == null)) continue;

				var lacfg = LeverArmCfg.FindLeverArmFromString(leverArm.ToString());
				var iSrc = (src.ToString() == CommMsg.m_cMsgSource[0]) ? (byte)0 : (byte)1;
				// For example, source index 1 gives " src 1".
				var sSrc = $" src {iSrc}";
				var telcfg = TelegramCfg.FindTelegramFromDescription(msgDescription.ToString());

				if (!telcfg.m_bLOGMsg)
				{
					var rate = dgvRow.Cells[1].FormattedValue;

					if (rate != null)
					{
						// The rate is inserted as the cell's formatted text. For example, port id
						// 2, telegram NAME, rate 10.00, lever arm 0 and source 1 give "OP 2 msg +
						// NAME 10.00 rp 0 src 1".
						Port.SendCmd($"OP {m_cfg.m_nId} msg + {telcfg.m_sName} {rate} rp {lacfg.Id}{sSrc}", false);
					}
				}
				else
				{
					var sMsg = telcfg.m_sName;

					// Remove Log from string
					if (sMsg.EndsWith(@"Log"))
					{
						// For example, "NAMELog" is sent as "NAME"; the log command carries no
						// rate, lever arm or source.
						sMsg = sMsg.Substring(0, sMsg.Length - 3);
					}
					Port.SendCmd($"log {m_cfg.m_nId} msg + {sMsg}", false);
				}
			}
			m_bUpdatingDisplay = false;
		}

		#region Event handlers

		/// <summary>
		/// Adds a row for the first message in the list, with default rate, lever arm 0 and a
		/// source taken from what the telegram supports. The device changes only when Apply is
		/// called.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			var msgDescription = CommMsg.GetFirstElementOfMsgList();

			if (string.IsNullOrEmpty(msgDescription)) return;

			var row = new DataGridViewRow();
			var index = dgvMsgs.Rows.Add(row);
			var telcfg = TelegramCfg.FindTelegramFromDescription(msgDescription);
			row = dgvMsgs.Rows[index];

			if ((telcfg == null) || !(dgvMsgs.Rows[index].Cells[3] is DataGridViewComboBoxCell cell)) return;

			row.Cells[0].Value = msgDescription;
			row.Cells[1].Value = telcfg.m_bLOGMsg ? @"0.0" : @"10.00";
			row.Cells[2].Value = LeverArmCfg.FindLeverArmFromId(0).ToString();

			// The first source is used when the telegram supports AHRS output; otherwise the
			// second one is used.
			cell.Value = CommMsg.m_cMsgSource[telcfg.m_bAHRSout ? 0 : 1];
			cell.ReadOnly = !telcfg.m_bAHRSout || !telcfg.m_bINSout;
			cell.DisplayStyle = cell.ReadOnly ? DataGridViewComboBoxDisplayStyle.Nothing : DataGridViewComboBoxDisplayStyle.ComboBox;

			ChangeCellStyle(telcfg.m_bLOGMsg, index);
		}

		/// <summary>
		/// Changes only the grid; the matching remove command is sent by ApplyMessages.
		/// </summary>
		private void btnRemove_Click(object sender, EventArgs e)
		{
			var row = dgvMsgs.CurrentRow;

			if (row != null) dgvMsgs.Rows.Remove(row);
		}

		private void btnConfigure_Click(object sender, EventArgs e)
		{
			var port = new LS_Port((ushort)m_nSelectedPort);

			port.ShowDialog();
		}

		private void dgvMsgs_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if (e.Control is ComboBox comboBox)
			{
				// DataGridView reuses its editing controls, so each handler is detached before it
				// is attached to avoid firing twice.
				comboBox.SelectionChangeCommitted -= cmb_SelectionChangeCommitted;
				comboBox.SelectionChangeCommitted += cmb_SelectionChangeCommitted;
				comboBox.DropDown -= cmb_DropDown;
				comboBox.DropDown += cmb_DropDown;
				return;
			}

			if (!(e.Control is NumericUpDownEditingControl numUpDown)) return;

			// NumericUpDown.Value throws outside Minimum..Maximum, so the limits are set first and
			// the value is clamped to them. For example, a log row's "0.0" becomes 0.01.
			var fRate = Convert.ToDecimal(dgvMsgs.CurrentCell.Value, CultureInfo.InvariantCulture);

			if (fRate < colRate.Minimum) fRate = colRate.Minimum;
			else if (fRate > colRate.Maximum) fRate = colRate.Maximum;
			numUpDown.Maximum = colRate.Maximum;
			numUpDown.Minimum = colRate.Minimum;
			numUpDown.DecimalPlaces = colRate.DecimalPlaces;
			numUpDown.Value = fRate;
		}

		private void OnControlLoad(object sender, EventArgs e)
		{
			// With EditOnEnter the editing control already exists when a cell is clicked, so
			// OnDgvCellClick can open its list at once.
			dgvMsgs.CellClick += OnDgvCellClick;
		}

		// Adjust width of the combo box list according to the messages
		// This is to improve the readibility of the messages
		private void cmb_DropDown(object sender, EventArgs e)
		{
			// Makes the list wide enough for the longest item, and adds the scrollbar width when
			// the list must scroll. It caps the list height at MaxDropDownItems rows; for example,
			// 12 items of height 15 with a limit of 8 give 120 if that is below the current
			// height.
			if (!(sender is ComboBox comboBox)) return;

			var width = comboBox.DropDownWidth;
			var height = comboBox.DropDownHeight;
			var g = comboBox.CreateGraphics();
			var font = comboBox.Font;
			var vertScrollBarWidth = 0;

			// Adjust height of combo box dropdown according to list of messages
			if (comboBox.Items.Count > comboBox.MaxDropDownItems)
			{
				vertScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
				var itemHeight = (int)g.MeasureString(comboBox.Items[0].ToString(), font).Height; // Find height of one item in the combo list
				if (itemHeight * comboBox.MaxDropDownItems < height) comboBox.DropDownHeight = itemHeight * comboBox.MaxDropDownItems;
			}
			// Adjust width of combo box items according to the list of messages
			width = comboBox.Items.Cast<string>().Select(s => (int)g.MeasureString(s, font).Width + vertScrollBarWidth).Concat(new[] { width }).Max();

			// Column 0 contains the list of messages
			if (dgvMsgs.Columns[0] is DataGridViewComboBoxColumn col) col.DropDownWidth = width;
		}

		private void OnDgvCellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Open the CBO.

			if (dgvMsgs.EditingControl is ComboBox comboBox && !comboBox.DroppedDown) comboBox.DroppedDown = true;
		}

		// Check if combo box selection has changed
		private void cmb_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// Only handle the edit for the Description Column (First combo box in the list)
			if (dgvMsgs.CurrentCell.ColumnIndex != 0) return;

			// EditedFormattedValue holds the selection that has not yet been committed to the
			// cell.
			var selectedText = dgvMsgs.CurrentRow?.Cells[0].EditedFormattedValue;

			if (selectedText == null) return;

			var telegramCfg = TelegramCfg.FindTelegramFromDescription(selectedText.ToString());

			if ((telegramCfg == null) || !(dgvMsgs.CurrentRow.Cells[3] is DataGridViewComboBoxCell cell)) return;

			// A new telegram resets source, rate and lever arm to the defaults btnAdd_Click uses,
			// except that a non-log rate is written as "10.0".
			cell.Value = CommMsg.m_cMsgSource[telegramCfg.m_bAHRSout ? 0 : 1];
			cell.ReadOnly = !telegramCfg.m_bAHRSout || !telegramCfg.m_bINSout;
			cell.DisplayStyle = cell.ReadOnly ? DataGridViewComboBoxDisplayStyle.Nothing : DataGridViewComboBoxDisplayStyle.ComboBox;
			dgvMsgs.CurrentRow.Cells[1].Value = telegramCfg.m_bLOGMsg ? @"0.0" : @"10.0";
			dgvMsgs.CurrentRow.Cells[2].Value = LeverArmCfg.FindLeverArmFromId(0).ToString();
			ChangeCellStyle(telegramCfg.m_bLOGMsg, dgvMsgs.CurrentRow.Index);
		}

		/// <summary>
		/// Shared by all instances; because entries are keyed by window name, controls with the
		/// same Name share one monitor window.
		/// </summary>
		private static readonly List<Tuple<string, FmMonitor>> s_lodestarUartMonitorList = new List<Tuple<string, FmMonitor>>();

		private void btnShowComms_Click(object sender, EventArgs e)
		{
			// Get lodestarUartMonitor Object name
			var sWinName = Name;
			var item = FindOutputItem(sWinName);
			
			if (item == null)
			{
				ShowMonitorWindow(sWinName);
				return;
			}
			// A hidden window is disposed and replaced instead of being shown again.
			if (!item.Item2.Visible)
			{
				// Destroy the object if invisible
				item.Item2.Dispose();
				s_lodestarUartMonitorList.Remove(item);
				ShowMonitorWindow(sWinName);
				return;
			}
			item.Item2.BringToFront();
		}
		private void ShowMonitorWindow(string sName)
		{
			// Create the object
			var port = m_hcMain.FindPortFromName("SPRINT");
			// The constructor reports success through its out value; a failed window is closed and
			// disposed without being listed.
			var fm = new FmMonitor(port, sName, out var success, true, (ushort)m_nSelectedPort, true);

			if (success)
			{
				s_lodestarUartMonitorList.Add(new Tuple<string, FmMonitor>(sName, fm));
				fm.Show();
			}
			else
			{
				fm.Close();
				fm.Dispose();
			}
		}

		// Find output item with same window title, called before creating the list of output
		private static Tuple<string, FmMonitor> FindOutputItem(string sName)
		{
			// Returns the first entry whose name matches exactly, or null when there is none.
			return s_lodestarUartMonitorList.Find(tp => tp.Item1 == sName);
		}
		#endregion
	}
}
