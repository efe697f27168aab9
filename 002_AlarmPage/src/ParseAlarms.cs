/*
 * Decodes a received telegram by its message number and exposes the decoded fields by name.
 * ProcessData turns the bytes into ASCII text, picks a parser for number 90 or 92, and keeps that
 * parser's parameter list; GetParam then reads from it, so call ProcessData first.
 */
using MessageParser;
using System.Collections.Generic;
using System.Text;

namespace AlarmPage
{
	public class ParseAlarms
	{
		#region Constructor
		public ParseAlarms()
		{
			m_lsTelegramTypes.Add(90, new ALR_Parser());
			m_lsTelegramTypes.Add(92, new TXT_Parser());
		}
		#endregion

		#region Private Members
		private Dictionary<ushort, TelegramParser> m_lsTelegramTypes = new Dictionary<ushort, TelegramParser>();
		private byte[] m_Buffer;
		private ASCIIEncoding m_e = new ASCIIEncoding();
		#endregion

		#region Public Members
		public List<CmdParams> m_ParamList;
		#endregion

		#region Public Methods
		public bool ProcessData(ref byte[] bData, ushort Msg)
		{
			bool bSuccess = false;

			// Cleared first, so a failed or unknown message leaves GetParam returning empty
			// strings, not stale values.
			m_ParamList = null;
			m_Buffer = bData;

			TelegramParser tplg;
			// Parser all TXT and ALR telegrams associated with this page
			string sBuffer = "";

			sBuffer = m_e.GetString(bData);

			if (m_lsTelegramTypes.TryGetValue(Msg, out tplg))
			{
				if(tplg.Decode(sBuffer))
				{
					bSuccess = true;
					m_ParamList = tplg.m_ParamList;					
				}
			}

			return bSuccess;
		}

		public string GetParam(string sName)
		{
			string sValue = "";

			if (m_ParamList != null)
			{
				foreach (CmdParams param in m_ParamList)
				{
					// Unset entries are skipped and the first match wins.
					if (param.m_sName == sName && param.m_bSet)
					{
						sValue = param.m_sValue;
						break;
					}
				}
			}
			return sValue;
		}
		#endregion

	}
}
