namespace Ixmebex.Helpers
{
  using System;
  using System.Collections.Generic;

  public class LevelledLockProblemCounter
  {
    public LevelledLockProblemCounter()
    {
      try
      {
        // Create a timer with 10 minute interval.
        m_LevelledLockProblemFlushTimer.Interval = 10 * 60 * 1000;
        // The constructor catches timer set-up errors, so a failure leaves the object usable
        // without periodic flushing.
        m_LevelledLockProblemFlushTimer.Elapsed += m_LevelledLockProblemFlushTimer_Elapsed;
        m_LevelledLockProblemFlushTimer.Start();
      }
      catch (Exception e)
      {
        WindowsEvent.Log(e);
      }
    }

    /// <summary>
    /// A timer that periodically logs the problems found
    /// </summary>
    void m_LevelledLockProblemFlushTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
      try
      {
        // Taking the copy clears the list under the lock, so each problem is logged once; new
        // problems go into the next window.
        List<LevelledLockProblemInfo> prblms = GetCopyOfProblemList(true);
        foreach (LevelledLockProblemInfo prblm in prblms)
        {
          WindowsEvent.Log(prblm.TimeStamp, prblm.ToString());
        }
      }
      catch (Exception ex)
      {
        // Errors are only logged, so one bad entry never stops the timer.
        WindowsEvent.Log(ex, "m_LevelledLockProblemFlushTimer_Elapsed failed");
      }
    }

    public void Add(LevelledLockProblemInfo newProblemInfo)
    {
      try
      {
        // First lock the lock
        lock (m_ListLock)
        {

          // Check if this is a duplicate
          bool bDuplicateFound = false;
          // This is a linear scan with ==, so cost grows with the number of distinct problems but
          // not with repeats.
          for (int c = 0; c < m_LevelledLockProblemCounter.Count; c++)
          {
            if (m_LevelledLockProblemCounter[c] == newProblemInfo)
            {
              // Found a duplicate, lets deal iwth it.
              m_LevelledLockProblemCounter[c].NumberOfOccurrences++;
              // The stored time moves to the latest occurrence, so the sorted log shows when the
              // problem last happened.
              m_LevelledLockProblemCounter[c].TimeStamp = newProblemInfo.TimeStamp;
              bDuplicateFound = true;
              break;
            }
          }

          // Only add if its not a duplicate
          if (!bDuplicateFound)
            m_LevelledLockProblemCounter.Add(newProblemInfo);
        }
      }
      catch (Exception e)
      {
        WindowsEvent.Log(e, "LevelledLockProblemCounter.Add() failed");
      }
    }

    public List<LevelledLockProblemInfo> GetCopyOfProblemList(bool bClearListAfterwards = false)
    {
      List<LevelledLockProblemInfo> problemsCopy = new List<LevelledLockProblemInfo>();

      try
      {
        lock (m_ListLock)
        {
          foreach (LevelledLockProblemInfo itor in m_LevelledLockProblemCounter)
          {
            // Copies are returned so callers can read the counts without holding m_ListLock.
            LevelledLockProblemInfo problemInfoCopy = new LevelledLockProblemInfo(itor);
            problemsCopy.Add(problemInfoCopy);
          }

          if ((bClearListAfterwards == true) && (problemsCopy.Count > 0))
          {
            // Clearing happens inside the same lock as the copy, so nothing added in between is
            // lost.
            m_LevelledLockProblemCounter.Clear();
          }
        }

        if (problemsCopy.Count > 0)
        {
          // Sort the list by time.
          problemsCopy.Sort(m_TimeStampSorter);
        }
      }
      catch (Exception e)
      {
        WindowsEvent.Log(e, "LevelledLockProblemCounter.GetCopyOfProblemListThenClear() failed");
      }

      return problemsCopy;
    }

    public void Clear()
    {
      try
      {
        lock (m_ListLock)
        {
          m_LevelledLockProblemCounter.Clear();
        }
      }
      catch (Exception e)
      {
        WindowsEvent.Log(e, "LevelledLockProblemCounter.Clear() failed");
      }
    }

    public void Flush()
    {
      // Flush runs on the caller's thread and can overlap a timer tick; both clear the list, so
      // each entry is logged only once.
      m_LevelledLockProblemFlushTimer_Elapsed(null, null);
    }

    private LevelledLockProblemInfoSorter m_TimeStampSorter = new LevelledLockProblemInfoSorter();

    /// <summary>
    /// This object is the lock that protects the list below
    /// </summary>
    private object m_ListLock = new object();

    /// <summary>
    /// A list of the problems that have occurred.  This object is locked using the m_ListLock object above.
    /// </summary>
    private List<LevelledLockProblemInfo> m_LevelledLockProblemCounter = new List<LevelledLockProblemInfo>();

    /// <summary>
    /// A timer that occurs every few minutes to flush the LevelledLock problem counter.
    /// </summary>
    private NonReEntrantTimer m_LevelledLockProblemFlushTimer = new NonReEntrantTimer();
  }
}
