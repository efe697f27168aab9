/*
 * Immutable bundle of a delegate, its sender, a list of event arguments, a list of EventInfo
 * entries and a name, exposed only through read-only properties.
 */
using System.Collections.Generic;

namespace Ixmebex.Generic.DataTypes.Primitives
{
	internal class FireInfo
	{
		private readonly BaseSuperDelegate					m_del;
		private readonly object								m_sender;
		private readonly IList<System.EventArgs>			m_eventArgs;
		private readonly List<EventInfo>					m_ei;
		private readonly string								m_sName;

		/// <summary>
		/// The lists are kept by reference, not copied, so later changes through the caller's
		/// references show through Eventargs and Eventinfo.
		/// </summary>
		public FireInfo( BaseSuperDelegate del, object sender, IList<System.EventArgs> eventArgs,  List<EventInfo> ei, string sName )
		{
			m_del			= del;
			m_sender		= sender;
			m_eventArgs		= eventArgs;
			m_ei			= ei;
			m_sName			= sName;
		}

		internal BaseSuperDelegate Delegate
		{
			get
			{
				return m_del;
			}
		}

		internal object Sender
		{
			get { return m_sender; }
		}

		internal System.Collections.Generic.IList<System.EventArgs> Eventargs
		{
			get { return m_eventArgs; }
		}

		internal string DelegateName
		{
			get { return m_sName; }
		}

		internal System.Collections.Generic.List<EventInfo> Eventinfo
		{
			get { return m_ei; }
		}
	}

}
