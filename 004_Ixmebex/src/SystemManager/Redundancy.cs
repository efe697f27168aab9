/*
 * Holds the process-wide dual-redundancy state in static fields and remembers the previous state
 * on each change. After storing a new state it raises ChangedEvent.
 */
using System;
using Ixmebex.SystemManager ;
/*
    This class allows the current redundancy state to be held in one place.
*/
namespace Ixmebex.SystemManager
{
	public class Redundancy
	{


		public static event EventHandler ChangedEvent = null;
		public static string NotMasterWarningMessage = "Request Denied: You are not the Master.\r\n\r\nTo become the Master use: \"System/Become Master\"";
		public static string NoLongerMasterWarningMessage = "You cannot continue editing this form\r\nbecause the system has switched to slave mode.";
		static DualRedundantState m_RedundancyState = DualRedundantState.Unknown;
		static DualRedundantState m_OldRedundancyState = DualRedundantState.Unknown;

		/// <summary>
		/// The constructor is private, so the class is never instantiated; every member is static.
		/// </summary>
		Redundancy()
		{

		}

		public static DualRedundantState State
		{
			get
			{
				return m_RedundancyState;
			}
			set
			{
				// Assigning the current value again does nothing, so OldState holds the state from
				// before the last real change. Listeners hear only real changes, and the sender is
				// always null.
				if (m_RedundancyState != value)
				{
					m_OldRedundancyState = m_RedundancyState;
					m_RedundancyState = value;
					if (ChangedEvent != null)
						ChangedEvent(null, EventArgs.Empty);
				}
			}
		}

		public static DualRedundantState OldState
		{
			get
			{
				return m_OldRedundancyState;
			}
		}

		public static bool IsMaster
		{
			get
			{
				// Unknown and every other state count as not master, so before the first
				// assignment IsMaster is false.
				return m_RedundancyState == DualRedundantState.NotDualRedundant || m_RedundancyState == DualRedundantState.Master || m_RedundancyState == DualRedundantState.DualIndependent;
			}
		}
	}
}
