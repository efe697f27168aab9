/*
 * Frames telegrams on a byte stream with DLE STX and DLE ETX markers and DLE doubling. Each
 * received chunk first goes through the base class's quiet-alarm check and optional NSH decoding.
 * It is then added to the shared Data buffer and unstuffed into m_TelegramData. On DLE ETX,
 * ConvertToTelegram verifies the trailing checksum, splits out tag, timestamp and packet, and
 * raises TelegramReceived. SendTelegram builds the same frame in reverse and sends it through the
 * base Write.
 */
namespace HubComms
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using Ixmebex.HubHelper;

	public class LsStuffedStreamFormatter : StreamFormatter
	{
		protected const int TF_DLE = 0x10;
		protected const int TF_STX = 0x02;
		protected const int TF_ETX = 0x03;
		protected TelegramUid m_TelegramType;
		/// <summary>
		/// Unstuffed bytes of the telegram being built; this list is also the receive lock object.
		/// </summary>
		protected List<byte> m_TelegramData;

		public LsStuffedStreamFormatter(Connection p)
			: base(p)
		{
			m_TelegramData = new List<byte>();
		}

		public override bool SupportsTelegrams()
		{
			return true;
		}

		protected override bool DataReceived(ref byte[] bytes)
		{
			bool bReturn = base.DataReceived(ref bytes);
			object oDataLock = m_TelegramData;
			// Tested after the base call, because the base may have swapped in NSH-decoded bytes,
			// which can be empty.
			if ((bytes == null) || (bytes.Length == 0))
			{
				return bReturn;
			}

			lock (oDataLock)
			{
				try
				{
					Data.AddRange(bytes);

					// A DLE pair needs two bytes, so a lone last byte, e.g. a DLE whose partner is
					// in the next chunk, stays in Data until more arrives.
					while (Data.Count > 1)
					{
						if (Data[0] == LsStuffedStreamFormatter.TF_DLE)
						{
							switch (Data[1])
							{
								case LsStuffedStreamFormatter.TF_STX:
									m_TelegramData.Clear();
									break;
								// continue skips the shared RemoveRange below, so the pair is not
								// removed twice.
								case LsStuffedStreamFormatter.TF_ETX:
									Data.RemoveRange(0, 2);
									ConvertToTelegram();
									m_TelegramData.Clear();
									continue;
								case LsStuffedStreamFormatter.TF_DLE:
									m_TelegramData.Add((byte)LsStuffedStreamFormatter.TF_DLE);
									break;
								default:
									m_TelegramData.Add(Data[1]);
									break;
							}
							Data.RemoveRange(0, 2);
						}
						else
						{
							m_TelegramData.Add(Data[0]);
							Data.RemoveAt(0);
						}
					}
				}
				catch (Exception e)
				{
					// The partial telegram is dropped; bytes still in Data are kept for the next
					// call.
					m_TelegramData.Clear();
				}
			}

			return bReturn;
		}

		protected virtual void ConvertToTelegram()
		{
			// Tag (2 bytes), timestamp (6 bytes) and checksum (1 byte) are always present
			if (m_TelegramData.Count < 9)
			{
				return;
			}

			byte checksum = m_TelegramData[m_TelegramData.Count - 1];
			if (HelperFunctions.CalculateChecksum(m_TelegramData.GetRange(0, m_TelegramData.Count - 1)) != checksum)
			{
				return;
			}

			Telegram t = new Telegram();
			t.m_MsgTag = new TelegramUid(m_TelegramData[0], m_TelegramData[1]);
			t.Timestamp = m_TelegramData.GetRange(2, 6).ToArray<byte>();
			m_TelegramData.RemoveRange(0, 8);
			// The final byte is the checksum, checked above, and it is dropped here.
			m_TelegramData.RemoveAt(m_TelegramData.Count - 1);
			t.Packet = m_TelegramData.ToArray<byte>();
			LogMsg(ref t);
			TelegramReceived(t);
		}

		protected void LogMsg(ref Telegram tg)
		{
		}

		public override void SendTelegram(Telegram tg)
		{
			List<byte> send = new List<byte>(tg.Packet.Count() + 12);
			List<byte> send2 = new List<byte>(tg.Packet.Count() + 12);

			LogMsg(ref tg);

			send.Add((byte)LsStuffedStreamFormatter.TF_DLE);
			send.Add((byte)LsStuffedStreamFormatter.TF_STX);

			send2.AddRange(tg.m_MsgTag.GetBytes());

			if (tg.Timestamp == null)
			{
				send2.AddRange(m_EmptyTimestamp);
			}
			else
			{
				send2.AddRange(tg.Timestamp);
			}

			send2.AddRange(tg.Packet);
			send2.Add(HelperFunctions.CalculateChecksum(send2));

			// Each 0x10 in the body is doubled, e.g. 41 10 42 goes out as 41 10 10 42. The
			// checksum was computed before the doubling.
			foreach (byte b in send2)
			{
				if (b == LsStuffedStreamFormatter.TF_DLE)
				{
					send.Add((byte)LsStuffedStreamFormatter.TF_DLE);
				}
				send.Add(b);
			}

			send.Add((byte)LsStuffedStreamFormatter.TF_DLE);
			send.Add((byte)LsStuffedStreamFormatter.TF_ETX);
			Write(send.ToArray());
		}
	}
}
