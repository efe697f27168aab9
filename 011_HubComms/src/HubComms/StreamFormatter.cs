/*
 * Base for formatters that sit between a Connection and telegram handling. The constructor
 * registers DataReceived with the connection. Each incoming chunk is timed for a receive quiet
 * alarm and, for NSH streams, decoded from 4-byte words into payload bytes before subclasses parse
 * it. Write times the transmit side, NSH-encodes when enabled, and passes the bytes to the
 * connection. Seconds decoded on receive are kept in fields that the encoder stamps on outgoing
 * data.
 */
namespace HubComms
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Concurrent;
	using System.Text;
	using System.Diagnostics;
	using Ixmebex.Communication;
	using Ixmebex.HubHelper;

	public abstract class StreamFormatter
	{
		/// <summary>
		/// Quiet-alarm thresholds in milliseconds; a value of zero or less disables that alarm.
		/// </summary>
		public int m_nAlarmTriggerRecv;
		public int m_nAlarmTriggerTx;

		protected Connection m_Connection;
		protected List<byte> Data = new List<byte>();
		protected byte[] m_EmptyTimestamp = new byte[6];
		protected Stopwatch m_swRecv = new Stopwatch();
		protected Stopwatch m_swTx = new Stopwatch();

		public bool m_bNshStream = false;
		/// <summary>
		/// Position within the current 4-byte NSH word. It is kept across calls, so a word can span
		/// two chunks.
		/// </summary>
		protected byte m_nTimestampIndex = 0;
		protected long m_nSeconds = 0;
		protected long m_nNanoSecs = 0;
		/// <summary>
		/// Set after an all-ones word, so that the next word is read as seconds.
		/// </summary>
		protected bool m_bSecondsRollover = false;
		public bool NshStream
		{
			get { return m_bNshStream;}
			set { m_bNshStream = value; }
		}
		/// <summary>
		/// When false, decoding leaves m_nSeconds and m_nNanoSecs unchanged.
		/// </summary>
		protected bool m_bSetTime = true;

		protected byte[] m_NshData = new byte[4];
		protected long m_nSecondsToSend = 0;
		protected long m_nNanoSecsToSend = 0;

		public abstract bool SupportsTelegrams();
		public abstract void SendTelegram(Telegram tData);

		public StreamFormatter(Connection c)
		{
			m_Connection = c;
			m_Connection.AddListener(DataReceived);
		}

		~StreamFormatter()
		{
			Disconnect();
		}

		public virtual void Disconnect()
		{
			if (m_Connection != null)
			{
				m_Connection.RemoveListener(DataReceived);
				m_Connection = null;
			}
		}

		protected event TelegramReceivedHandler m_SendTelegram;

		public void SubscribeToTelegrams(TelegramReceivedHandler t)
		{
			m_SendTelegram += t;
		}

		public void UnsubscribeToTelegrams(TelegramReceivedHandler t)
		{
			m_SendTelegram -= t;
		}

		protected void TelegramReceived(Telegram t)
		{
			if (m_SendTelegram != null)
			{
				m_SendTelegram(t);
			}
		}

		private void CheckQuietAlarmRead(int nLen)
		{
			// The stopwatch measures the gap between successive chunks, so the alarm fires when
			// data resumes after a gap. For example, with a 5000 ms trigger, a chunk arriving 7000
			// ms after the previous one reports 7000.
			if (m_swRecv.IsRunning)
			{
				if (m_nAlarmTriggerRecv > 0)
				{
					if (m_swRecv.ElapsedMilliseconds > m_nAlarmTriggerRecv)
					{
						FileWriter.LogMessage(string.Format("{1} No bytes received for {0} Millisecs. buffer = {2}", m_swRecv.ElapsedMilliseconds, System.DateTime.UtcNow.ToString("o"), nLen));
						Telegram tg = new Telegram()
						{
							m_MsgTag = new TelegramUid(0, 90),
							Timestamp = m_EmptyTimestamp
						};
						ASCIIEncoding encoding = new ASCIIEncoding();
						tg.Packet = encoding.GetBytes(string.Format("$HBALR,00,00,00,{1} Quiet for {0} ms*FF\r\n", m_swRecv.ElapsedMilliseconds, m_Connection.ToString()));

						FileWriter.SendAlarm(tg);
					}
				}

				// Restarted on every chunk, even if the trigger has since been set to zero.
				m_swRecv.Reset();
				m_swRecv.Start();
			}
			else
			{
				if (m_nAlarmTriggerRecv > 0)
				{
					m_swRecv.Start();
				}
			}
		}

		private void CheckQuietAlarmWrite(int nLen)
		{
			try
			{
				if (m_swTx.IsRunning)
				{
					if (m_nAlarmTriggerTx > 0)
					{
						if (m_swTx.ElapsedMilliseconds > m_nAlarmTriggerTx)
						{
							FileWriter.LogMessage(string.Format("{1} No bytes sent for {0} Millisecs. buffer = {2}", m_swTx.ElapsedMilliseconds, System.DateTime.UtcNow.ToString("o"), nLen));
							Telegram tg = new Telegram()
							{
								m_MsgTag = new TelegramUid(0, 90),
								Timestamp = m_EmptyTimestamp
							};
							ASCIIEncoding encoding = new ASCIIEncoding();

							tg.Packet = encoding.GetBytes(string.Format("$HBALR,00,00,00,{1} Tx Quiet for {0} ms*FF\r\n", m_swTx.ElapsedMilliseconds, m_Connection.ToString()));


							FileWriter.SendAlarm(tg);
						}
					}

					m_swTx.Reset();
					m_swTx.Start();
				}
				else
				{
					if (m_nAlarmTriggerTx > 0)
					{
						m_swTx.Start();
					}
				}
			}
			catch (Exception e)
			{
				FileWriter.LogMessage(e.ToString());
			}
		}

		protected virtual byte[] NshDecode(ref byte[] data)
		{
			List<byte> lb = new List<byte>();

			byte i;
			uint count = 0;
			long secs = m_nSeconds;
			long nsecs = m_nNanoSecs;

			foreach (byte b in data)
			{
				if (m_nTimestampIndex > 4 - 1)
				{
					m_nTimestampIndex = 0;
				}
				m_NshData[m_nTimestampIndex++] = b;

				if (m_nTimestampIndex == 4)
				{
					m_nTimestampIndex = 0;
					for (i = 0, count = 0; i < 4; i++)
					{
						// Subtraction binds tighter than shift, so byte i moves left by 24, 16, 8
						// and 0, giving a big-endian value.
						count += (uint)m_NshData[i] << 24 - i * 8;
					}
					if (count == uint.MaxValue)
					{
						m_bSecondsRollover = true;
					}
					else
					{
						if (m_bSecondsRollover)
						{
							secs = count;
							m_bSecondsRollover = false;
						}
						else
						{
							// A data word holds a 24-bit time field above one payload byte, e.g.
							// 00 00 01 41 gives nsecs 1 and payload 0x41.
							nsecs = count >> 8;
							lb.Add(m_NshData[3]);
						}
					}

					// The stored time is overwritten by each word. A word that leaves secs or
					// nsecs unset keeps the stored value.
					if (m_bSetTime)
					{
						m_nSeconds = secs;
						m_nNanoSecs = nsecs;
					}
				}
			}

			return lb.ToArray();
		}

		protected virtual bool DataReceived(ref byte[] data)
		{
			bool bConvert = false;
			try
			{
				CheckQuietAlarmRead(data.Length);
				if (m_bNshStream)
				{
					// The decoded payload replaces the caller's buffer through ref, and the true
					// return tells the caller it was replaced.
					data = NshDecode(ref data);
					bConvert = true;
				}
			}
			catch (Exception e)
			{
				// A null buffer or a decoding error is logged, and the chunk passes on unchanged
				// with a false return.
				FileWriter.LogMessage(e.ToString());
			}
			return bConvert;
		}

		public void Write(byte[] Data)
		{
			CheckQuietAlarmWrite(Data.Length);
			if (m_bNshStream)
			{
				byte[] e = NshEncode(Data);
				m_Connection.Write(e);
			}
			else
			{
				m_Connection.Write(Data);
			}
		}

		protected byte[] NshEncode(byte[] Data)
		{
			// One word per payload byte plus a marker word and a seconds word. For a single byte
			// 0x41 with seconds 5 and no pending nanoseconds, the 12 bytes are FF FF FF FF, 00 00
			// 00 05, 00 00 00 41.
			byte[] data = new byte[(Data.Length + 2) * 4];
			int index = 0;

			SetBytes(ref data, ref index, uint.MaxValue);
			// A pending m_nSecondsToSend is sent once and then cleared; otherwise the last decoded
			// seconds are used.
			if (m_nSecondsToSend > 0)
			{
				SetBytes(ref data, ref index, m_nSecondsToSend);
				m_nSecondsToSend = 0;
			}
			else
			{
				SetBytes(ref data, ref index, m_nSeconds);
			}
			// Only the first payload word gets the low byte of m_nNanoSecsToSend added to it.
			long nsecs = m_nNanoSecsToSend & 0xff;

			foreach (byte b in Data)
			{
				nsecs += b;
				SetBytes(ref data, ref index, nsecs);
				nsecs = 0;
			}
			return data;
		}

		protected void SetBytes(ref byte[] a, ref int Index, long lVal)
		{
			// Writes the low 32 bits big-endian and advances Index by 4; any higher bits are
			// dropped.
			a[Index++] = (byte)((lVal >> 24) & 0xff);
			a[Index++] = (byte)((lVal >> 16) & 0xff);
			a[Index++] = (byte)((lVal >> 8) & 0xff);
			a[Index++] = (byte)((lVal >> 0) & 0xff);
		}
	}
}
