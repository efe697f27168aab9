/*
 * Keeps a reference-counted set of subscriber delegates and a capped buffer of pending event
 * arguments, each guarded by its own lock. Subscribe and Unsubscribe adjust a count per delegate.
 * TotalSubscribers sums those counts, and FireList copies out the distinct delegates. Buffer
 * appends arguments; GetBuffer hands back everything collected so far and swaps in an empty list.
 */
using System.Diagnostics;
using System.Collections.Generic;

namespace Ixmebex.Generic.DataTypes.Primitives
{
	[System.Serializable]
	internal class EventInfo
	{
		/// <summary>
		/// Maps each delegate to its subscription count; the dictionary itself is the lock object
		/// for every read and write of it.
		/// </summary>
		private Dictionary<BaseSuperDelegate, DelegateInfo>  m_eventFire = new Dictionary<BaseSuperDelegate, DelegateInfo>();
		internal long                                        m_minFireIntervalMilliseconds;
		private readonly Stopwatch                           m_stopWatch;
		private List<System.EventArgs>                       m_eventsBuffer      = new List<System.EventArgs>();
		private object                                       m_eventBufferLock   = new object();

		/// <summary>
		/// Leaves the stopwatch null; CloneWithoutStopwatch builds its copy through this
		/// constructor, so a clone's StopWatch returns null.
		/// </summary>
		internal EventInfo()
		{
		}

		internal EventInfo(BaseSuperDelegate eh, long nMinFireIntervalMilliseconds)
		{
			m_minFireIntervalMilliseconds	= nMinFireIntervalMilliseconds;
			m_stopWatch						= new Stopwatch();

			lock( m_eventFire )
			{
				m_eventFire.Add(eh, new DelegateInfo(1));
			}
		}

		internal Stopwatch StopWatch
		{
			get 
			{ 
				return m_stopWatch; 
			}
		}

		private class DelegateInfo
		{
			public int RefCount{ get; set; }
			public DelegateInfo(int refCount)
			{
				RefCount = refCount;
			}
		}
		
		/// <summary>
		/// The DelegateInfo counter objects are shared with the clone rather than copied, so a
		/// count change made through either instance is seen by the other while both hold that key.
		/// </summary>
		internal EventInfo CloneWithoutStopwatch()
		{
			var clone = new EventInfo();

			clone.m_minFireIntervalMilliseconds = this.m_minFireIntervalMilliseconds;

			lock (this.m_eventFire)
			{
				foreach (var pair in this.m_eventFire)
				{
					clone.m_eventFire.Add(pair.Key, pair.Value);
				}
			}

			lock (this.m_eventBufferLock)
			{
				// GetBuffer moves the pending arguments into the clone and leaves this instance
				// with an empty buffer. Re-entering m_eventBufferLock inside GetBuffer is allowed
				// because C# locks are re-entrant, and the cast succeeds because GetBuffer returns
				// the List instance itself.
				clone.m_eventsBuffer = this.GetBuffer() as List<System.EventArgs>;
			}
			return clone;
		}

		/// <summary>
		/// Removal waits for a second loop because a Dictionary can't be changed while it is being
		/// enumerated; a delegate that isn't present is ignored.
		/// </summary>
		internal void Unsubscribe(BaseSuperDelegate eh)
		{
			List<BaseSuperDelegate> keysToRemove = new List<BaseSuperDelegate>();
			lock ( m_eventFire )
			{
				foreach (KeyValuePair<BaseSuperDelegate, DelegateInfo> pair in m_eventFire)
				{
					BaseSuperDelegate del = pair.Key;
					if( del == eh )
					{
						pair.Value.RefCount--;
						if( pair.Value.RefCount <= 0 )
						{
							keysToRemove.Add(del);
						}
					}
				}

				foreach( BaseSuperDelegate del in keysToRemove )
				{
					m_eventFire.Remove(del);
				}
			}
		}

		/// <summary>
		/// Subscribing the same delegate again raises its count instead of adding an entry; e.g.
		/// subscribe twice and unsubscribe once leaves a count of 1, and the delegate stays in
		/// FireList.
		/// </summary>
		internal void Subscribe( BaseSuperDelegate eh )
		{
			bool bFound = false; 
			lock( m_eventFire )
			{ 
				foreach (KeyValuePair<BaseSuperDelegate, DelegateInfo> delRefCount in m_eventFire)
				{
					if( delRefCount.Key == eh )
					{
						delRefCount.Value.RefCount++;
						bFound = true;
					}
				}

				if( !bFound ) 
				{
					m_eventFire.Add( eh, new DelegateInfo (1) );
				}
			}
		}

		internal int TotalSubscribers()
		{
			int nTotal = 0;
			lock( m_eventFire )
			{
				foreach (KeyValuePair<BaseSuperDelegate, DelegateInfo> pair in m_eventFire)
				{
					nTotal += pair.Value.RefCount;
				}
			}
			return nTotal;
		}

		/// <summary>
		/// Each delegate appears once however often it subscribed, and the returned copy can be
		/// iterated after the lock is released.
		/// </summary>
		internal List<BaseSuperDelegate> FireList()
		{
			List<BaseSuperDelegate> del = new List<BaseSuperDelegate>();
			lock( m_eventFire )
			{
			    foreach ( KeyValuePair<BaseSuperDelegate, DelegateInfo> pair in m_eventFire )
				{
					BaseSuperDelegate d = pair.Key;
					del.Add(d);
				}
			}
			return del;
		}

		/// <summary>
		/// Returns the list of events in a thread safe copy and 
		/// provides a new list to hold future events.
		/// Call Buffer to store events.
		/// </summary>
		/// <returns>The list of EventArg</returns>
		public IList<System.EventArgs> GetBuffer()
		{
			IList<System.EventArgs> result;
			lock (m_eventBufferLock)
			{
				result = this.m_eventsBuffer;
				this.m_eventsBuffer = new List<System.EventArgs>();
			}
			return result;
		}

		/// <summary>
		/// Buffers (ie stores) a set of event args.
		/// Call GetBuffer to retrieve the buffered set.
		/// </summary>
		/// <param name="eventArgsList"></param>
		public void Buffer(IList<System.EventArgs> eventArgsList)
		{
			lock(this.m_eventBufferLock)
			{
				this.m_eventsBuffer.AddRange(eventArgsList);

				// Keeps the newest 10000 entries by dropping the oldest first; e.g. 9995 held plus
				// 10 added gives 10005, so the first 5 are removed.
				while (this.m_eventsBuffer.Count > 10000)
				{
					this.m_eventsBuffer.RemoveAt(0);
				}
			}
		}

	}
}
