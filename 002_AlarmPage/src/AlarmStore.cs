using System;
using System.Collections.Generic;

namespace AlarmPage
{
	/// <summary>
	/// Class that holds parsed alarm objects that are produced by the A5 alarm parser.
	/// A static list keeps track of all the AlarmStore objects created and only keeps one alarm type per source telegram.
	/// </summary>
	public class AlarmStore
	{
		/// <summary>
		/// Shared by every page instance and not synchronized, so adds and removals must stay on
		/// one thread.
		/// </summary>
		public static List<AlarmStore> s_AlarmList = new List<AlarmStore>();

		/// <summary>
		/// Create an AlarmStore object and add it do our singular list of AlarmStore objects. Replacing an alarm of the same type from a particular source at the same time.
		/// </summary>
		public static AlarmStore AddAlarm(ref ParseAlarms pParams)
		{
			// Built before the delete so the source and type used for matching come from the new
			// telegram.
			AlarmStore result = new AlarmStore(ref pParams);

			// Remove the existing alarm of this type from source
			DeleteAlarm(result.m_Src, result.m_Type);

			// The newest alarm always ends up last, after any earlier one of the same source and
			// type is gone.
			s_AlarmList.Add(result);

			return result;
		}

		public DateTime m_TimeReceived;
		//Time stamp for alarm
		public string m_TimeStamp;
		//Alarm Type
		public string m_Type;
		//Source of the alarm
		public string m_Src;
		//Alarm Message Text
		public string m_Text;
		// is Alarm still in condition
		public bool m_bCondition;
		// is this Alarm Acknowledged
		public bool m_bAcknowledged;
		// alams Checksum
		public string m_Checksum;

		/// <summary>
		/// Creates an AlarmStore given a parsed ParseAlarms object. This class should always be used to create an AlarmStore object.
		/// </summary>
		private AlarmStore(ref ParseAlarms pParams)
		{
			m_TimeReceived = DateTime.UtcNow;

			// Fields missing from the telegram come back empty, giving a stamp like ":::." rather
			// than failing.
			m_TimeStamp = string.Format("{0}:{1}:{2}.{3}", pParams.GetParam("Hours"), pParams.GetParam("Minutes"),
				pParams.GetParam("Seconds"), pParams.GetParam("CentiSecs"));
			m_Src = pParams.GetParam("Header");
			// Any AckState other than "A", including an absent one, counts as unacknowledged;
			// Condition follows the same rule.
			m_bAcknowledged = (pParams.GetParam("AckState") == "A");
			m_bCondition = (pParams.GetParam("Condition") == "A");
			m_Type = pParams.GetParam("AlarmNo");
			m_Text = pParams.GetParam("Text");
			m_Checksum = pParams.GetParam("CheckSum");
		}

		/// <summary>
		/// Removes the existing alarm of the given type from a source. Never allow duplicate alarms from a source.
		/// </summary>
		private static void DeleteAlarm(string Src, string sType)
		{
			AlarmStore pFound = null;
			// Stops at the first match, which is enough because AddAlarm never leaves two entries
			// with the same source and type.
			foreach (AlarmStore a in s_AlarmList)
			{
				if (a.m_Src == Src && a.m_Type == sType)
				{
					pFound = a;
					break;
				}
			}

			if (pFound != null)
			{
				s_AlarmList.Remove(pFound);
			}
		}
	}
}
