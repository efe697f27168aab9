namespace Ixmebex
{
	namespace Helpers
	{
		using System;
	  using System.Numerics;
	  using System.Runtime.InteropServices;

		/// <summary>
		/// Time class for SonarScope that is accurate to better than 100 nanoseconds - underlying units are always 100ns.
		/// </summary>
		/// <remarks>
		/// InstrumentTime values constructed from gizmos are precise, and so are always comparable.  
		/// PCInstrumentTime values constructed from the UTC time on a PC should be comparable to the agreed common time with the gizmo, if NTP and common time offset are configured.  
		/// PCInstrumentTime values constructed from the high resolution performance counter of the PC are guaranteed relative (to each other), but not comparable to any kind of other time.
		/// <para>PCInstrumentTime values constructed from Now are most likely relative to the time that the software started, and are not comparable to any other time.</para>
		/// <para>PCInstrumentTime values constructed with Now + offset should be comparable to the common time value, and the offset should reduce with time (because NTP is always on)</para>
		/// <para>PCInstrumentTime values constructed with Now + offset - some time should be comparable, but the offset should be increasing with time.  This is used for overcoming problems
		/// with the weird behaviour of datalogger timestamps, and isn't necessary with SonarScope v2.x.</para>
		/// </remarks>
		[Serializable()]
		public struct PCInstrumentTime : IComparable, IComparable<PCInstrumentTime>, IEquatable<PCInstrumentTime>
		{
		  // Time in 100ns units, originating from the PC or an unknown originator indicated by -1
		  private InstrumentTime m_InstrumentTime;

		  #region Static Members

		  /// <summary>
		  /// high performance counter frequency reference value
		  /// </summary>
		  static private Int64 m_nFrequencyReference = -1;
		  /// <summary>
		  /// Both stay -1 if QueryPerformanceFrequency fails; Now then divides by -1 and gives
		  /// meaningless times.
		  /// </summary>
		  static private Int64 m_nRefTicks = -1;
		  /// <summary>
		  /// Common time tick reference value - the common UTC time offset (if any was available) at the instantiation of the derived performance counter clock.
		  /// </summary>
		  /// <remarks>NULL value, m_CommonTimeOffsetTicks = 0;</remarks>
		  static private Int64 m_CommonTimeOffsetTicks = 0;

		  /// <summary>
		  /// Call into the windows functions for getting performance counter resolution and time.
		  /// Deliberate use of private naming convention, because this isn't part of the public interface for PCInstrumentTime.
		  /// </summary>
		  [DllImport("KERNEL32")]
		  private static extern bool QueryPerformanceCounter(out Int64 lpPerformanceCount);
		  [DllImport("Kernel32.dll")]
		  private static extern bool QueryPerformanceFrequency(out Int64 lpFrequency);

		  /// <summary>
		  /// The smallest possible value of PCInstrumentTime.
		  /// </summary>
		  static readonly public PCInstrumentTime MinValue = new PCInstrumentTime(InstrumentTime.MinValue);
		  /// <summary>
		  /// The largest possible value of PCInstrumentTime.
		  /// </summary>
		  static readonly public PCInstrumentTime MaxValue = new PCInstrumentTime(InstrumentTime.MaxValue);

		  /// <summary>
		  /// static constructor that records the performance counter reference ticks and the initial common UTC time offset.
		  /// </summary>
		  static PCInstrumentTime()
		  {
        // The counter and the UTC clock are read back to back, so the common offset is the
        // wall-clock time at PC tick zero.
        if (QueryPerformanceFrequency(out m_nFrequencyReference)) {
          Int64 nNow = 0;
          Boolean result = QueryPerformanceCounter(out nNow);
          Int64 commonTimeOffset = DateTime.UtcNow.Ticks; // most common use for clock time
          // The counter is converted to 100 ns ticks; at 10 MHz, 25,000,000 counts × 10,000,000 /
          // 10,000,000 gives 25,000,000 ticks, or 2.5 s.
          m_nRefTicks = MulDiv64(nNow, TimeSpan.TicksPerSecond, m_nFrequencyReference);
          m_CommonTimeOffsetTicks = commonTimeOffset;
        }
		  }

		  /// <summary>
		  /// This is the UTC tick count at class start, or 0 if the counter is not available.
		  /// </summary>
		  static public Int64 InitialCommonTimeOffsetTicks
		  {
			  get
			  {
				  return m_CommonTimeOffsetTicks;
			  }
		  }

		  /// <summary>
		  /// Return the performance counter start up time value in ticks (PCInstrumentTicks).
		  /// </summary>
		  static public Int64 RefTicks { get { return m_nRefTicks; } }
		  
		  /// <summary>
		  /// Return the performance counter tick count since this class was first instantiated.
		  /// </summary>
		  static public PCInstrumentTime Now
		  {
				get
				{
             Int64 nNow;
             bool result = QueryPerformanceCounter(out nNow);
             // Ticks are counted from class start, so Now is about zero at start-up and tells
             // nothing about wall-clock time unless InitialCommonTimeOffsetTicks is added.
             Int64 tick = (MulDiv64(nNow, TimeSpan.TicksPerSecond, m_nFrequencyReference) - m_nRefTicks);
             return new PCInstrumentTime(tick);
				}
		  }

		  private static Int64 MulDiv64(Int64 Operant, Int64 Multiplier, Int64 Divisor)
		  {
			 // BigInteger keeps Operant × Multiplier from overflowing: a counter near 9e14 times
			 // 1e7 is far beyond Int64 before the division.
			 BigInteger operantBig = Operant;
			 BigInteger multiplierBig = Multiplier;
			 BigInteger divisorBig = Divisor;
			 // The division rounds toward zero, and the cast throws OverflowException if the
			 // quotient does not fit in Int64.
			 Int64 result = (Int64)(operantBig * multiplierBig / divisorBig);
			 return result;
		  }

		  #endregion

		  public static explicit operator PCInstrumentTime(InstrumentTime i)
		  {
			  // Only PC and NOTSCANHEAD originators are allowed, so a PCInstrumentTime never holds
			  // a gizmo time through this cast.
			  if ( i.Originator != (int)TimeOriginatorUID.TIMEORIGINATOR_PC && i.Originator != (int)TimeOriginatorUID.TIMEORIGINATOR_NOTSCANHEAD )
				  throw new Exception("Can't cast InstrumentTime to PCInstrumentTime when time originator is not 1");
			  return new PCInstrumentTime(i);
		  }

		  public static explicit operator InstrumentTime(PCInstrumentTime pci)
		  {
                return pci.m_InstrumentTime;
		  }

		  /// <summary>
		  /// Create a new PCInstrumentTime
		  /// </summary>
		  /// <param name="ticks"></param>
		  public PCInstrumentTime(Int64 ticks)
		  {
                m_InstrumentTime = new InstrumentTime(ticks, (int)TimeOriginatorUID.TIMEORIGINATOR_PC);  // Observed time always originates from PC UID
		  }

			public PCInstrumentTime(InstrumentTime instrumentTime)
			{
				  // This constructor does no originator check, unlike the explicit cast.
				  m_InstrumentTime = instrumentTime;
			}

		  /// <summary>
		  /// Return a new PCInstrumentTime that adds the specified System.TimeSpan value to the value of this instance.
		  /// </summary>
		  /// <param name="value"></param>
		  public PCInstrumentTime Add(TimeSpan value)
		  {
			  return new PCInstrumentTime(m_InstrumentTime.Add(value));
		  }

		  /// <summary>
		  /// Return a new PCInstrumentTime that adds the specified number of milliseconds to the value of this instance.
		  /// </summary>
		  /// <param name="value"></param>
		  public PCInstrumentTime AddMilliseconds(double value)
		  {
			  return new PCInstrumentTime(m_InstrumentTime.AddMilliseconds(value));
		  }

		  /// <summary>
		  /// Return a new PCInstrumentTime that adds the specified number of 100 nanosecond units to the value of this instance
		  /// </summary>
		  /// <param name="value"></param>
		  public PCInstrumentTime AddTicks(Int64 value)
		  {
			  return new PCInstrumentTime(m_InstrumentTime.AddTicks(value));
		  }

		  /// <summary>
		  /// Compare two times.  Smaller values are earlier.
		  /// </summary>
		  public static int Compare(PCInstrumentTime t1, PCInstrumentTime t2)
		  {
			  // A NOTSCANHEAD time on either side never throws, but a time built from a gizmo
			  // InstrumentTime can.
			  return t1.m_InstrumentTime.CompareTo(t2.m_InstrumentTime);
		  }

		  /// <summary>
		  /// Compare an object to this time.  Smaller values are earlier.
		  /// </summary>
		  public int CompareTo(object value)
		  {
			  if ( value is PCInstrumentTime )
			  {
                PCInstrumentTime inst = (PCInstrumentTime)value;
                return m_InstrumentTime.CompareTo(inst.m_InstrumentTime);
			  }

			  // All non PCInstrumentTime instances are 'bigger' than this.
			  return int.MaxValue;
		  }

		  /// <summary>
		  /// Compare a time to this time.  Smaller values are earlier.
		  /// </summary>
		  public int CompareTo(PCInstrumentTime value)
		  {
			  return m_InstrumentTime.CompareTo(value.m_InstrumentTime);
		  }

		  /// <summary>
		  /// return true if the times are the same.
		  /// </summary>
		  public bool Equals(PCInstrumentTime value)
		  {
			  return (m_InstrumentTime == value.m_InstrumentTime);
		  }

		  /// <summary>
		  /// return true if this object is equal to the supplied object and is of the right type
		  /// </summary>
		  /// <param name="value"></param>
		  /// <returns></returns>
		  public override bool Equals(object value)
		  {
			  if ( value is PCInstrumentTime )
			  {
                PCInstrumentTime inst = (PCInstrumentTime)value;
                return (m_InstrumentTime == inst.m_InstrumentTime);
			  }
			  return false;
		  }

		  /// <summary>
		  /// return the hash code for this item
		  /// </summary>
		  /// <returns></returns>
		  public override int GetHashCode()
		  {
			  return m_InstrumentTime.GetHashCode();
		  }

		  /// <summary>
		  /// return true if both objects are the same
		  /// </summary>
		  public static bool Equals(PCInstrumentTime t1, PCInstrumentTime t2)
		  {
               return (t1.m_InstrumentTime == t2.m_InstrumentTime);
		  }

		  /// <summary>
		  /// Return the time span between this time and the time specified in the parameter value.
		  /// </summary>
		  public TimeSpan Subtract(PCInstrumentTime value)
		  {
                return m_InstrumentTime.Subtract(value.m_InstrumentTime);
		  }


		  /// <summary>
		  /// Return a new time that subtracts the time span specified in the parameter value.
		  /// </summary>
		  public PCInstrumentTime Subtract(TimeSpan value)
		  {
			  return new PCInstrumentTime(m_InstrumentTime.Subtract(value));
		  }

		  /// <summary>
		  /// Return d + t
		  /// </summary>
		  public static PCInstrumentTime operator +(PCInstrumentTime d, TimeSpan t)
		  {
			  return d.Add(t);
		  }

		  /// <summary>
		  /// Return t1 - t2
		  /// </summary>
		  public static TimeSpan operator -(PCInstrumentTime t1, PCInstrumentTime t2)
		  {
			  return t1.Subtract(t2);
		  }

		  /// <summary>
		  /// Return d - t
		  /// </summary>
		  public static PCInstrumentTime operator -(PCInstrumentTime d, TimeSpan t)
		  {
			  return d.Subtract(t);
		  }

		  /// <summary>
		  /// Return true if the operands are equal.
		  /// </summary>
		  public static bool operator ==(PCInstrumentTime t1, PCInstrumentTime t2)
		  {
			  return (t1.m_InstrumentTime == t2.m_InstrumentTime);
		  }

		  /// <summary>
		  /// Return true if time d1 is later.
		  /// </summary>
		  public static bool operator >(PCInstrumentTime d1, PCInstrumentTime d2)
		  {
			  return (d1.m_InstrumentTime > d2.m_InstrumentTime);
		  }

		  /// <summary>
		  /// Return true if time d1 is later or equal to d2.
		  /// </summary>
		  public static bool operator >=(PCInstrumentTime d1, PCInstrumentTime d2)
		  {
			  return (d1.m_InstrumentTime >= d2.m_InstrumentTime);
		  }

		  /// <summary>
		  /// Return true if either of the operands is different.
		  /// </summary>
		  public static bool operator !=(PCInstrumentTime d1, PCInstrumentTime d2)
		  {
			  return (d1.m_InstrumentTime != d2.m_InstrumentTime);
		  }

		  /// <summary>
		  /// Return true if time d1 is earlier.
		  /// </summary>
		  public static bool operator <(PCInstrumentTime d1, PCInstrumentTime d2)
		  {
			  return (d1.m_InstrumentTime < d2.m_InstrumentTime);
		  }

		  /// <summary>
		  /// Return true if time d1 is earlier or the same as d2.
		  /// </summary>
		  public static bool operator <=(PCInstrumentTime d1, PCInstrumentTime d2)
		  {
			  return (d1.m_InstrumentTime <= d2.m_InstrumentTime);
		  }

		  /// <summary>
		  /// True if this time is valid, false otherwise.
		  /// </summary>
		  public bool IsValid
		  {
			  set
			  {
				  m_InstrumentTime.IsValid = value;
			  }
			  get
			  {
				  return m_InstrumentTime.IsValid;
			  }
		  }

		  /// <summary>
		  /// Tick count in 100ns units
		  /// </summary>
		  public Int64 Ticks
		  {
			  get
			  {
				  return m_InstrumentTime.Ticks;
			  }
		  }

		  /// <summary>
		  /// Return the latest of two times.  The latest time having the highest value
		  /// </summary>
		  public static PCInstrumentTime Max(PCInstrumentTime t1, PCInstrumentTime t2)
		  {
			  // This has the same validity rule as InstrumentTime.Max: an invalid time never beats
			  // a valid one.
			  if ( t2.IsValid == false || ( t1 >= t2 && t1.IsValid == true ) )
			  {
				  return t1;
			  }
			  return t2;
		  }
		  /// <summary>
		  /// Return the earliest of two times.  The earliest time having the lowest value
		  /// </summary>
		  public static PCInstrumentTime Min(PCInstrumentTime t1, PCInstrumentTime t2)
		  {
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
                return m_InstrumentTime.ToString();
		  }
		}
	}
}
