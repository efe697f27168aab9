using System;
using A5Wrapper;
using Ixmebex.HubHelper;

namespace AlarmPage
{
	/// <summary>
	/// Brings the alarms to the operator. Each alarm telegram, from the hub's alarm port or handed to
	/// IErrorReport.SendAlarm, is decoded by ParseAlarms into AlarmStore; the alarm button is then
	/// shown flashing while an alarm is unacknowledged, and pressing it shows fmAlarmViewer.
	/// </summary>
	public class AlarmHandler
	{
		private static AlarmHandler s_Handler = null;

		public AlarmButtonForm m_fmButton = new AlarmButtonForm();
		public fmAlarmViewer m_fmViewer = new fmAlarmViewer();
		private ParseAlarms m_Parser = new ParseAlarms();

		private delegate void AlarmDelegate(ushort nMsg, byte[] bData);

		private AlarmHandler()
		{
			// The button's window belongs to this (the UI) thread from now on, so telegrams from the
			// socket threads are marshalled to it.
			IntPtr hWnd = m_fmButton.Handle;
			m_fmButton.Click += new AlarmButtonForm.AlarmButtonDelegate(AlarmButton_Click);
		}

		/// <summary>
		/// Made by the first call, which must come from the UI thread (AlarmPort.SetPort).
		/// </summary>
		public static AlarmHandler GetHandler()
		{
			if (s_Handler == null)
			{
				s_Handler = new AlarmHandler();
			}
			return s_Handler;
		}

		/// <summary>
		/// For IErrorReport.SendAlarm. Dropped until the alarm port has made the handler.
		/// </summary>
		public static void SendAlarm(Telegram tg)
		{
			if (s_Handler != null)
			{
				s_Handler.AddAlarm(tg.m_MsgTag.Msg, tg.Packet);
			}
		}

		// every telegram that arrives on the alarm port
		public void ReceiveTg(TelegramWrapper tg)
		{
			AddAlarm(tg.m_Tuid.Msg, tg.m_Data);
		}

		/// <summary>
		/// Runs on the UI thread, which owns AlarmStore's list and the forms. A telegram ParseAlarms
		/// does not decode is dropped.
		/// </summary>
		public void AddAlarm(ushort nMsg, byte[] bData)
		{
			if (m_fmButton.InvokeRequired)
			{
				m_fmButton.BeginInvoke(new AlarmDelegate(AddAlarm), new object[] { nMsg, bData });
				return;
			}

			if (m_Parser.ProcessData(ref bData, nMsg))
			{
				AlarmStore.AddAlarm(ref m_Parser);

				// The button shows and flashes while some stored alarm is unacknowledged; hidden, it
				// stops its sound.
				bool bUnacknowledged = AlarmStore.s_AlarmList.Exists(a => !a.m_bAcknowledged);
				m_fmButton.On = bUnacknowledged;
				m_fmButton.Flashing = bUnacknowledged;
				m_fmButton.Visible = bUnacknowledged;

				if (m_fmViewer.Visible)
				{
					m_fmViewer.refreshAlarms();
				}
			}
		}

		private void AlarmButton_Click(object sender, AlarmButtonPressedEventArgs e)
		{
			m_fmViewer.Show();
			m_fmViewer.BringToFront();
		}
	}
}
