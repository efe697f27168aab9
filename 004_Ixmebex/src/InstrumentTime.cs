namespace Ixmebex
{
	namespace Helpers
	{
		using System;

		/// <summary>
		/// Time class for SonarScope that is accurate to better than 100 nanoseconds - underlying units are always 100ns.
		/// </summary>
		/// <remarks>
		/// Time values constructed from gizmos are precise, and so are always comparable.  
		/// Time values constructed from the PC may or may not be comparable to gizmo times, depending on how they are constructed, and if the user has provided a common zero time for
		/// gizmos and the PC.  Fine tuning is available for adjusting the zero-time of the PC in order to make the PC times comparable with the gizmos.
		/// Limitations on PC side:
		///    -> The PC time should change or not all together when the user changes their clock.  The PC is supposed to be getting it's UTC time from the PC Time Server.
		/// </remarks>
		[Serializable()]
		public struct InstrumentTime : IComparable, IComparable<InstrumentTime>, IEquatable<InstrumentTime>
		{
			// True only if we have a valid observed time
			private bool m_bIsValid;
			// Time in 100ns units
			private long m_nInstrumentTicks;
			// Identifies where the object came from.  -1 = Default / unknown originator
			private long m_nOriginatorUID;

			/// <summary>
			/// Construct an instrument time from a time and an identifier
			/// </summary>
			/// <param name="ticks"></param>
			/// <param name="originatorUID"></param>
			public InstrumentTime(long ticks, long originatorUID)
			{
				// if the Originator gizmo uid is unknown (i.e. -1) then we flag the time as invalid
				if ( originatorUID == (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD || ticks == long.MinValue || ticks == long.MaxValue )
				{
					// Sentinels and unknown-originator times are stored with the NOTSCANHEAD
					// originator, so every such time compares and subtracts against a time from
					// any source without throwing.
					m_nInstrumentTicks = ticks;
					m_bIsValid = false;
					m_nOriginatorUID = (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD;
					return;
				}
				// A valid time keeps its originator, so only times from the same originator (or a
				// NOTSCANHEAD time) can be compared or subtracted.
				m_nInstrumentTicks = ticks;
				m_bIsValid = true;
				m_nOriginatorUID = originatorUID;
			}

			/// <summary>
			/// Returns a new InstrumentTime that adds the specified System.TimeSpan value to the value of this instance.
			/// </summary>
			/// <param name="value"></param>
			public InstrumentTime Add(TimeSpan value)
			{
				return AddTicks(value.Ticks);
			}

			/// <summary>
			/// Returns a new InstrumentTime that adds the specified number of milliseconds to the value of this instance.
			/// </summary>
			/// <param name="value"></param>
			public InstrumentTime AddMilliseconds(double value)
			{
				// The fraction below one tick is cut off toward zero by the cast, so 1.23456 ms
				// gives 12345 ticks.
				return AddTicks((long)(value * TimeSpan.TicksPerMillisecond));
			}

			/// <summary>
			/// Returns a new InstrumentTime that adds the specified number of 100 nanosecond units to the value of this instance
			/// </summary>
			/// <param name="value"></param>
			public InstrumentTime AddTicks(long value)
			{
				// The sum is clamped to long.MinValue or long.MaxValue instead of wrapping, and
				// the constructor then marks a clamped result invalid with the NOTSCANHEAD
				// originator.
				InstrumentTime ret = new InstrumentTime(SafeAddInt64(m_nInstrumentTicks, value), m_nOriginatorUID);
				return ret;
			}

			/// <summary>
			/// Compare two times.  Smaller values are earlier.
			/// </summary>
			public static int Compare(InstrumentTime t1, InstrumentTime t2)
			{
				// A NOTSCANHEAD time on either side lets the comparison go ahead, so MinValue and
				// MaxValue can bound times from any originator.
				if ( t1.m_nOriginatorUID != t2.m_nOriginatorUID && t1.m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD && t2.m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD )
				{
					throw new ArgumentException("Instruments times are from different originators, so not directly comparable: " + t1.ToString() + " " + t2.ToString());
				}
				return t1.m_nInstrumentTicks.CompareTo(t2.m_nInstrumentTicks);
			}

			/// <summary>
			/// Compare an object to this time.  Smaller values are earlier.
			/// </summary>
			public int CompareTo(object value)
			{
				if ( value is InstrumentTime )
				{
					InstrumentTime inst = (InstrumentTime)value;
					if ( m_nOriginatorUID != inst.m_nOriginatorUID && m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD && inst.m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD )
					{
						throw new ArgumentException("Instruments times are from different originators, so not directly comparable: " + this.ToString() + " " + inst.ToString());
					}
					return m_nInstrumentTicks.CompareTo(inst.m_nInstrumentTicks);
				}

				// All non InstrumentTime instances are 'bigger' than this.
				return int.MaxValue;
			}

			/// <summary>
			/// Compare a time to this time.  Smaller values are earlier.
			/// </summary>
			public int CompareTo(InstrumentTime value)
			{
				if ( m_nOriginatorUID != value.m_nOriginatorUID && m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD && value.m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD )
				{
					throw new ArgumentException("Instruments times are from different originators, so not directly comparable: " + this.ToString() + " " + value.ToString());
				}
				return m_nInstrumentTicks.CompareTo(value.m_nInstrumentTicks);
			}

			/// <summary>
			/// return true if the times are the same.
			/// </summary>
			public bool Equals(InstrumentTime value)
			{
				// Equality looks at originator and ticks only and ignores IsValid, so two times
				// that differ only in validity are equal.
				return m_nOriginatorUID == value.m_nOriginatorUID && m_nInstrumentTicks == value.m_nInstrumentTicks;
			}

			/// <summary>
			/// return true if this object is equal to the supplied object and is of the right type
			/// </summary>
			/// <param name="value"></param>
			/// <returns></returns>
			public override bool Equals(object value)
			{
				if ( value is InstrumentTime )
				{
					InstrumentTime inst = (InstrumentTime)value;
					return ( m_nOriginatorUID == inst.m_nOriginatorUID ) && ( m_nInstrumentTicks == inst.m_nInstrumentTicks );
				}
				return false;
			}

			/// <summary>
			/// return the hash code for this item
			/// </summary>
			/// <returns></returns>
			public override int GetHashCode()
			{
				// The hash uses the same two fields as Equals, so equal times always hash alike.
				return m_nOriginatorUID.GetHashCode() ^ m_nInstrumentTicks.GetHashCode();
			}

			/// <summary>
			/// return true if both objects are the same
			/// </summary>
			public static bool Equals(InstrumentTime t1, InstrumentTime t2)
			{
				return ( t1.m_nOriginatorUID == t2.m_nOriginatorUID ) && ( t1.m_nInstrumentTicks == t2.m_nInstrumentTicks );
			}

			/// <summary>
			/// Add two numbers together, and clamp the number instead of overflowing.
			/// </summary>
			private Int64 SafeAddInt64(Int64 a, Int64 b)
			{
				Int64 ret = long.MinValue;
				try
				{
					// The test is rearranged so it cannot overflow: with b negative, a + b <
					// long.MinValue is the same as a < long.MinValue - b.
					if ( b < 0 && a < long.MinValue - b )
					{
						ret = long.MinValue;
					}
					else if ( b > 0 && a > long.MaxValue - b )
					{
						ret = long.MaxValue;
					}
					else
					{
						// Both bounds are already checked here, so the checked addition cannot
						// throw; the catch only covers logging.
						ret = checked(a + b);
					}
				}
				catch ( Exception e )
				{
					Ixmebex.Helpers.WindowsEvent.Log(e);
				}

				// This stays long.MinValue only if the catch ran.
				return ret;
			}

			/// <summary>
			/// Subtract two numbers, and clamp the number instead of overflowing.
			/// </summary>
			private Int64 SafeSubtractInt64(Int64 a, Int64 b)
			{
				Int64 ret = long.MinValue;
				try
				{
					// With b positive, a - b < long.MinValue is the same as a < long.MinValue + b,
					// which avoids overflow in the test itself.
					if ( b > 0 && a < long.MinValue + b )
					{
						ret = long.MinValue;
					}
					else if ( b < 0 && a > long.MaxValue + b )
					{
						ret = long.MaxValue;
					}
					else
					{
						ret = checked(a - b);
					}
				}
				catch ( Exception e )
				{
					Ixmebex.Helpers.WindowsEvent.Log(e);
				}

				return ret;
			}

			/// <summary>
			/// Return the time span between this time and the time specified in the parameter value.
			/// </summary>
			public TimeSpan Subtract(InstrumentTime value)
			{
				if ( m_nOriginatorUID != value.m_nOriginatorUID && m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD && value.m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD )
				{
					throw new ArgumentException("Instruments times are from different originators, so not directly comparable: " + this.ToString() + " " + value.ToString());
				}

				// The difference is clamped, so MaxValue minus MinValue gives TimeSpan.MaxValue
				// rather than a wrapped negative span.
				return new TimeSpan(SafeSubtractInt64(m_nInstrumentTicks, value.m_nInstrumentTicks));
			}


			/// <summary>
			/// Return a new time that subtracts the time span specified in the parameter value.
			/// </summary>
			public InstrumentTime Subtract(TimeSpan value)
			{
				// The originator is passed through, but a result clamped to a limit comes back
				// invalid with the NOTSCANHEAD originator.
				return new InstrumentTime(SafeSubtractInt64(m_nInstrumentTicks, value.Ticks), m_nOriginatorUID);
			}

			/// <summary>
			/// Return d + t
			/// </summary>
			public static InstrumentTime operator +(InstrumentTime d, TimeSpan t)
			{
				return d.Add(t);
			}

			/// <summary>
			/// Return t1 - t2
			/// </summary>
			public static TimeSpan operator -(InstrumentTime t1, InstrumentTime t2)
			{
				return t1.Subtract(t2);
			}

			/// <summary>
			/// Return d - t
			/// </summary>
			public static InstrumentTime operator -(InstrumentTime d, TimeSpan t)
			{
				return d.Subtract(t);
			}

			/// <summary>
			/// Return true if the operands are equal.
			/// </summary>
			public static bool operator ==(InstrumentTime t1, InstrumentTime t2)
			{
				// Unlike the ordering operators, == and != never throw for different originators;
				// they just return unequal.
				return ( t1.m_nOriginatorUID == t2.m_nOriginatorUID ) && ( t1.m_nInstrumentTicks == t2.m_nInstrumentTicks );
			}

			/// <summary>
			/// Return true if time d1 is later.
			/// </summary>
			public static bool operator >(InstrumentTime d1, InstrumentTime d2)
			{
				if ( d1.m_nOriginatorUID != d2.m_nOriginatorUID && d1.m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD && d2.m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD )
				{
					throw new ArgumentException("Instruments times are from different originators, so not directly comparable: " + d1.ToString() + " " + d2.ToString());
				}

				return d1.m_nInstrumentTicks > d2.m_nInstrumentTicks;
			}

			/// <summary>
			/// Return true if time d1 is later or equal to d2.
			/// </summary>
			public static bool operator >=(InstrumentTime d1, InstrumentTime d2)
			{
				if ( d1.m_nOriginatorUID != d2.m_nOriginatorUID && d1.m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD && d2.m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD )
				{
					throw new ArgumentException("Instruments times are from different originators, so not directly comparable: " + d1.ToString() + " " + d2.ToString());
				}

				return d1.m_nInstrumentTicks >= d2.m_nInstrumentTicks;
			}

			/// <summary>
			/// Return true if either of the operands is different.
			/// </summary>
			public static bool operator !=(InstrumentTime d1, InstrumentTime d2)
			{
				return ( d1.m_nOriginatorUID != d2.m_nOriginatorUID ) || !( d1.m_nInstrumentTicks == d2.m_nInstrumentTicks );
			}

			/// <summary>
			/// Return true if time d1 is earlier.
			/// </summary>
			public static bool operator <(InstrumentTime d1, InstrumentTime d2)
			{
				if ( d1.m_nOriginatorUID != d2.m_nOriginatorUID && d1.m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD && d2.m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD )
				{
					throw new ArgumentException("Instruments times are from different originators, so not directly comparable: " + d1.ToString() + " " + d2.ToString());
				}

				return d1.m_nInstrumentTicks < d2.m_nInstrumentTicks;
			}

			/// <summary>
			/// Return true if time d1 is earlier or the same as d2.
			/// </summary>
			public static bool operator <=(InstrumentTime d1, InstrumentTime d2)
			{
				if ( d1.m_nOriginatorUID != d2.m_nOriginatorUID && d1.m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD && d2.m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD )
				{
					throw new ArgumentException("Instruments times are from different originators, so not directly comparable: " + d1.ToString() + " " + d2.ToString());
				}

				return d1.m_nInstrumentTicks <= d2.m_nInstrumentTicks;
			}

			/// <summary>
			/// True if this time is valid, false otherwise.
			/// </summary>
			public bool IsValid
			{
				set
				{
					// This setter changes only the flag, so a time can be valid while its
					// originator is NOTSCANHEAD.
					m_bIsValid = value;
				}
				get
				{
					return m_bIsValid;
				}
			}

			/// <summary>
			/// Tick count in 100ns units
			/// </summary>
			public Int64 Ticks
			{
				get
				{
					return m_nInstrumentTicks;
				}
			}


			/// <summary>
			/// Instrument UID
			/// </summary>
			public Int64 Originator
			{
				set
				{
					// Changing the originator changes equality and hashing, so a time used as a
					// dictionary key must not be changed here.
					m_nOriginatorUID = value;
				}
				get
				{
					return m_nOriginatorUID;
				}
			}

			/// <summary>
			/// Return the latest of two times.  The latest time having the highest value
			/// </summary>
			public static InstrumentTime Max(InstrumentTime t1, InstrumentTime t2)
			{
				if ( t1.m_nOriginatorUID != t2.m_nOriginatorUID && t1.m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD && t2.m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD )
				{
					throw new ArgumentException("Instruments times are from different originators, so not directly comparable: " + t1.ToString() + " " + t2.ToString());
				}

				// An invalid time is never picked over a valid one; if both are invalid, t2 is
				// returned.
				if ( t2.IsValid == false || ( t1 >= t2 && t1.IsValid == true ) )
				{
					return t1;
				}
				return t2;
			}

			/// <summary>
			/// Return the earliest of two times.  The earliest time having the lowest value
			/// </summary>
			public static InstrumentTime Min(InstrumentTime t1, InstrumentTime t2)
			{
				if ( t1.m_nOriginatorUID != t2.m_nOriginatorUID && t1.m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD && t2.m_nOriginatorUID != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD )
				{
					throw new ArgumentException("Instruments times are from different originators, so not directly comparable: " + t1.ToString() + " " + t2.ToString());
				}

				// The same validity rule as Max: a valid t1 wins ties, and an invalid t2 always
				// gives t1.
				if ( t2.IsValid == false || ( t1 <= t2 && t1.IsValid == true ) )
				{
					return t1;
				}
				return t2;
			}

			/// <summary>
			/// String conversion.  Not necessarily an unlimited precision version, but good enough.
			/// </summary>
			/// <returns></returns>
			public override string ToString()
			{
				// Output is seconds to six decimals then "/originator", such as 12345678 ticks
				// from originator 3 giving "1.234568/3"; the last tick of precision is lost.
				return ((double)m_nInstrumentTicks / (double)TimeSpan.TicksPerSecond).ToString("F6") + "/" + m_nOriginatorUID.ToString();
			}

			/// <summary>
			/// String Parsing.
			/// </summary>
			public static bool TryParse(string input, out InstrumentTime result)
			{
				// On failure the result is MinValue, not a default struct.
				result = InstrumentTime.MinValue;
				bool parsed = false;
				int sep = input.IndexOf('/');
				// A separator at position 0 (empty seconds part) or no separator fails; a null
				// input throws rather than returning false.
				if ( sep > 0 )
				{
					string first = input.Substring(0, sep);
					string second = input.Substring(sep + 1);
					double ticks;
					bool ok1 = Double.TryParse(first, out ticks);
					Int64 id;
					bool ok2 = Int64.TryParse(second, out id);
					if ( ok1 && ok2 )
					{
						// The seconds are parsed with the current culture, so a decimal comma
						// written by another culture may not round-trip.
						result = new InstrumentTime((Int64)(ticks * TimeSpan.TicksPerSecond), id);
						parsed = true;
					}
				}
				return parsed;
			}


			// The smallest possible value of InstrumentTime.
			static public readonly InstrumentTime MinValue = new InstrumentTime(long.MinValue, (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD);
			// The largest possible value of InstrumentTime.
			static public readonly InstrumentTime MaxValue = new InstrumentTime(long.MaxValue, (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD);
		}
	}
}
