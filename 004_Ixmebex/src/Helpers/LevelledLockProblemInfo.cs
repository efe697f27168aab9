namespace Ixmebex.Helpers
{
  using System;

  /// <summary>
  /// Data class describing a problematic locking sequence.  
  ///
  /// Note:
  /// The AcquiringLock, AlreadyOwnedLock, ReadWriteFlag and Push are considered to be the 'key'
  /// to a set of items.  When a new LevelledLockProblemInfo is created it either will
  /// be a new member of a set, or it will be a duplicate of an existing key.
  /// </summary>
  /// <remarks>
  /// The reason for wanting equality built into this class is that you often get the same locking
  /// problem occuring repeatedly.  We want to collect them and add a duplicate count.
  /// </remarks>
  public class LevelledLockProblemInfo
  {
    public LevelledLockProblemInfo(bool bPush, RW rwFlag, LevelledLockInfo acquiringLock, LevelledLockInfo alreadyOwnedLock)
    {
      // Push, ReadWriteFlag and the two locks form the key; TimeStamp and NumberOfOccurrences are
      // left out of equality so that repeats merge.
      Push = bPush;
      ReadWriteFlag = rwFlag;
      AcquiringLock = acquiringLock;
      AlreadyOwnedLock = alreadyOwnedLock;
      // The time is taken in UTC so sorting is not upset by local clock or daylight-saving
      // changes.
      TimeStamp = DateTime.UtcNow;
      NumberOfOccurrences = 1;
    }

    public LevelledLockProblemInfo(LevelledLockProblemInfo src)
    {
      Push = src.Push;
      ReadWriteFlag = src.ReadWriteFlag;
      // The locks are deep-copied so that a snapshot cannot be changed through the live list; a
      // null lock in src throws here.
      AcquiringLock = new LevelledLockInfo(src.AcquiringLock);
      AlreadyOwnedLock = new LevelledLockInfo(src.AlreadyOwnedLock);
      TimeStamp = src.TimeStamp;
      NumberOfOccurrences = src.NumberOfOccurrences;
    }
    public bool Push { get; set; }
    public RW ReadWriteFlag { get; set; }
    public LevelledLockInfo AcquiringLock { get; set; }
    public LevelledLockInfo AlreadyOwnedLock { get; set; }
    public DateTime TimeStamp { get; set; }

    /// <summary>
    /// This flag is only valid in the context of  a LevelledLockProblemInfo that is contained
    /// in a collection of all problems.  It represents the number of times this particular
    /// problem has occurred.
    /// </summary>
    public Int32 NumberOfOccurrences { get; set; }

    /// <summary>
    /// Hash code built from the key attributes.
    /// </summary>
    public override int GetHashCode()
    {
      // The hash uses only the key fields, matching Equals; a null lock throws.
      return AcquiringLock.GetHashCode() ^ AlreadyOwnedLock.GetHashCode() ^ (int)ReadWriteFlag ^ ((Push == true) ? 1 : 0);
    }

    public override bool Equals(object obj)
    {
      LevelledLockProblemInfo o = obj as LevelledLockProblemInfo;
      if (o == null)
        return false;

      // The LevelledLockInfo == operator compares by value, so separate but equal lock objects
      // match.
      if (AcquiringLock == o.AcquiringLock &&
          AlreadyOwnedLock == o.AlreadyOwnedLock &&
          ReadWriteFlag == o.ReadWriteFlag &&
          Push == o.Push)
      {
        return true;
      }

      return false;
    }

    public override string ToString()
    {
      string rwText;
      if (ReadWriteFlag == RW.Read)
        rwText = ".EnterRead";
      else
        rwText = ".EnterWrite";

      // Any flag other than Read is shown as EnterWrite.
      return "LevelledReaderWriterLockSlim." + ((Push == true) ? "PushLevel" : "PopLevel") + rwText +
              " Levelled Lock Exception\r\n\r\n" +
                        " Out of order lock acquisition: Attempt to acquire lock " + AcquiringLock.ToString() +
                        " while the thread already owns lock " + AlreadyOwnedLock.ToString() + "\r\n\r\n" +
               " >>> Number of Occurrences = " + NumberOfOccurrences.ToString();
    }

    public static bool operator ==(LevelledLockProblemInfo lhs, LevelledLockProblemInfo rhs)
    {
      bool Ret = false;

      if (Object.Equals(lhs, null) == true)
      {
        if (Object.Equals(rhs, null) == true)
        {
          Ret = true;
        }
        else
        {
          Ret = false;
        }
      }
      else if (Object.Equals(rhs, null) == true)
      {
        Ret = false;
      }
      else
      {
        // This must match Equals, because Add in the counter finds duplicates with ==.
        Ret = (lhs.AcquiringLock == rhs.AcquiringLock && lhs.AlreadyOwnedLock == rhs.AlreadyOwnedLock && lhs.ReadWriteFlag == rhs.ReadWriteFlag && lhs.Push == rhs.Push);
      }
      return Ret;
    }

    public static bool operator !=(LevelledLockProblemInfo lhs, LevelledLockProblemInfo rhs)
    {
      bool Ret = false;

      if (Object.Equals(lhs, null) == true)
      {
        if (Object.Equals(rhs, null) == true)
        {
          Ret = false;
        }
        else
        {
          Ret = true;
        }
      }
      else if (Object.Equals(rhs, null) == true)
      {
        Ret = true;
      }
      else
      {
        Ret = (lhs.AcquiringLock != rhs.AcquiringLock || lhs.AlreadyOwnedLock != rhs.AlreadyOwnedLock || lhs.ReadWriteFlag != rhs.ReadWriteFlag || lhs.Push != rhs.Push);
      }
      return Ret;
    }
  }
}
