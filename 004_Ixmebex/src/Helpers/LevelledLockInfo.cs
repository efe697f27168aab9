/*
 * Describes a lock by a numeric level and a name, with value equality: Equals, == and != all match
 * only when both Name and Level are equal, and the hash mixes the same two fields so equal
 * instances hash alike.
 */
using System;

namespace Ixmebex.Helpers
{
  /// <summary>
  /// Identifies a levelled lock by its level and name.
  /// </summary>
  public class LevelledLockInfo
  {
    public LevelledLockInfo(double level, string name)
    {
      Level = level;
      Name = name;
    }

    /// <summary>
    /// Copies both fields into a new instance; src must not be null.
    /// </summary>
    public LevelledLockInfo(LevelledLockInfo src)
    {
      Level = src.Level;
      Name = src.Name;
    }

    public double Level { get; set; }
    public string Name { get; set; }

    /// <summary>
    /// XORs the two field hashes; Name must be non-null or this call throws.
    /// </summary>
    public override int GetHashCode()
    {
      return (Name.GetHashCode() ^ Level.GetHashCode());
    }

    public override bool Equals(object obj)
    {
      LevelledLockInfo o = obj as LevelledLockInfo;
      if (o == null)
       return false;

      if (Name == o.Name && Level == o.Level)
        return true;

      return false;
    }

    public override string ToString()
    {
      return string.Format("[level={0}, name={1}]", Level, Name);
    }

    public static bool operator ==(LevelledLockInfo lhs, LevelledLockInfo rhs)
    {
      bool Ret = false;

      // Object.Equals is used for the null checks because writing lhs == null here would call this
      // operator again and recurse without end; two nulls are equal, one null against an instance
      // is not.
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
        Ret = (lhs.Name == rhs.Name && lhs.Level == rhs.Level);
      }
      return Ret;
    }

    public static bool operator !=(LevelledLockInfo lhs, LevelledLockInfo rhs)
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
        Ret = (lhs.Name != rhs.Name || (lhs.Level != rhs.Level));
      }
      return Ret;
    }

  }
}
