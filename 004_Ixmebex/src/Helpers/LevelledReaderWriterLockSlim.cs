namespace Ixmebex.Helpers
{
  using System;
  using System.Collections.Generic;
  using System.Threading;

  /// <summary>
  /// A reader/writer lock with a level and a name. It is re-entrant on one thread (write inside
  /// write, read inside write, read inside read). A thread should take locks in falling level
  /// order: taking a lock whose level is not below the lock it took last, or releasing a lock
  /// that is not the one it took last, is recorded in ProblemCounter, and the lock is still taken.
  /// </summary>
  public class LevelledReaderWriterLockSlim
  {
    public LevelledReaderWriterLockSlim(double level, string name)
    {
      m_Info = new LevelledLockInfo(level, name);
    }

    /// <summary>
    /// Out-of-order lock problems from every levelled lock in the process.
    /// </summary>
    public static LevelledLockProblemCounter ProblemCounter = new LevelledLockProblemCounter();

    /// <summary>
    /// Takes the read lock; dispose the result to release it.
    /// </summary>
    public IDisposable EnterRead()
    {
      return Enter(RW.Read, LockTimeOut.Default);
    }

    /// <summary>
    /// Takes the write lock, waiting at most timeoutMs; dispose the result to release it.
    /// </summary>
    public IDisposable EnterWrite(int timeoutMs = LockTimeOut.Default)
    {
      return Enter(RW.Write, timeoutMs);
    }

    private IDisposable Enter(RW rw, int timeoutMs)
    {
      PushLevel(rw);
      bool bEntered = false;
      try
      {
        bEntered = (rw == RW.Read) ? m_Lock.TryEnterReadLock(timeoutMs) : m_Lock.TryEnterWriteLock(timeoutMs);
      }
      finally
      {
        if (!bEntered)
          PopLevel(rw);
      }
      if (!bEntered)
      {
        throw new TimeoutException(string.Format("LevelledReaderWriterLockSlim.Enter{0} timed out on lock {1}", rw, m_Info));
      }
      return new Releaser(this, rw);
    }

    private void PushLevel(RW rw)
    {
      if (s_HeldLocks == null)
        s_HeldLocks = new List<LevelledLockInfo>();

      if (s_HeldLocks.Count > 0)
      {
        LevelledLockInfo last = s_HeldLocks[s_HeldLocks.Count - 1];
        if (last != m_Info && m_Info.Level >= last.Level)
          ProblemCounter.Add(new LevelledLockProblemInfo(true, rw, m_Info, last));
      }
      s_HeldLocks.Add(m_Info);
    }

    private void PopLevel(RW rw)
    {
      LevelledLockInfo last = s_HeldLocks[s_HeldLocks.Count - 1];
      if (last != m_Info)
        ProblemCounter.Add(new LevelledLockProblemInfo(false, rw, m_Info, last));
      s_HeldLocks.RemoveAt(s_HeldLocks.LastIndexOf(m_Info));
    }

    private class Releaser : IDisposable
    {
      public Releaser(LevelledReaderWriterLockSlim owner, RW rw)
      {
        m_Owner = owner;
        m_RW = rw;
      }

      public void Dispose()
      {
        m_Owner.PopLevel(m_RW);
        if (m_RW == RW.Read)
          m_Owner.m_Lock.ExitReadLock();
        else
          m_Owner.m_Lock.ExitWriteLock();
      }

      private LevelledReaderWriterLockSlim m_Owner;
      private RW m_RW;
    }

    /// <summary>
    /// The levelled locks this thread holds, oldest first.
    /// </summary>
    [ThreadStatic]
    private static List<LevelledLockInfo> s_HeldLocks;

    private LevelledLockInfo m_Info;
    private ReaderWriterLockSlim m_Lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
  }
}
