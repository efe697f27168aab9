/*
 * Lists the alarms held in AlarmStore.s_AlarmList, rebuilding the list each time the form becomes
 * visible, with acknowledged rows in green-yellow and others in red. Acknowledge takes the
 * selected row, or the first row if none is selected, and sends an ACK command with a checksum
 * through AlarmPort. Closing by the user only hides the form, so it can be shown again.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Ixmebex.Helpers;
using Ixmebex.HubHelper;

using FeedPages;
using PageInterfaces;

#endregion

namespace AlarmPage
{
    public partial class fmAlarmViewer : Form
    {
        public fmAlarmViewer()
        {
            InitializeComponent();
            
        }

        public void refreshAlarms()
        {
			ListViewItem item = null;
			// Cleared first so each refresh does not add a second copy of every row.
			lvActive.Items.Clear();
			foreach (AlarmStore alarm in AlarmStore.s_AlarmList)
			{
				item = new ListViewItem(alarm.m_TimeStamp);
				item.BackColor = alarm.m_bAcknowledged ? Color.GreenYellow : Color.IndianRed;

				item.SubItems.Add(new ListViewItem.ListViewSubItem(item, alarm.m_Src));
				item.SubItems.Add(new ListViewItem.ListViewSubItem(item, alarm.m_Type));
				item.SubItems.Add(new ListViewItem.ListViewSubItem(item, alarm.m_Text));
				// Lets btnAck_Click get the alarm back from the selected row.
				item.Tag = alarm;
				lvActive.Items.Add(item);
			}
        }

        private void fmAlarmViewer_VisibleChanged(object sender, EventArgs e)
        {
			if (this.Visible)
			{
				refreshAlarms();
			}
        }

		private void fmAlarmViewer_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only user closes are cancelled. Other close reasons still close the form.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Hide();
			}
		}

        private void btnAck_Click(object sender, EventArgs e)
        {
			AlarmStore alarm = null;
			if (lvActive.SelectedItems.Count > 0)
			{
				alarm = lvActive.SelectedItems[0].Tag as AlarmStore;
			}
			else if (lvActive.Items.Count > 0)
			{
				alarm = lvActive.Items[0].Tag as AlarmStore;
			}

			if (alarm != null)
			{
				string cmd = string.Format("{0}ACK,{1}", alarm.m_Src, alarm.m_Type);
				ASCIIEncoding enc = new ASCIIEncoding();
				// The checksum covers only the text between '$' and '*'.
				List<byte> praw = new List<byte>(enc.GetBytes(cmd)); // needed for checksum
				AlarmPort port = AlarmPort.GetPort();
				byte checkSum = port.CalculateChecksum(praw);
				// The checksum is written as two uppercase hex digits, so 10 becomes "0A".
				cmd = string.Format("${0}*{1}\r\n", cmd, checkSum.ToString("X2"));
				Telegram telegram = new Telegram();
				telegram.m_MsgTag = new TelegramUid(TelegramUid.eSrcId.PAGE, TelegramUid.eTypeID.ALARM);
				telegram.Packet = enc.GetBytes(cmd);
				PageInterfaces.GenericPage.s_Report.LogMsg(string.Format("Sending: '{0}'", cmd));
				port.SendTelegram(telegram);
			}
        }

		private void lvActive_SelectedIndexChanged(object sender, EventArgs e)
		{
			// See if the ack button should be enabled
			if (lvActive.SelectedItems.Count > 0)
			{
				btnAck.Enabled = true;
			}
			else
			{
				btnAck.Enabled = false;
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			this.Hide();
		}
    }

    
}
