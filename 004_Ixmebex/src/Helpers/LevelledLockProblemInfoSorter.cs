/*
 * Orders LevelledLockProblemInfo items by TimeStamp, earliest first, so a sorted list reads in
 * time order; equal stamps compare as 0.
 */
namespace Ixmebex.Helpers
{
  public class LevelledLockProblemInfoSorter : System.Collections.Generic.IComparer<LevelledLockProblemInfo>
  {
    public int Compare(LevelledLockProblemInfo problemA, LevelledLockProblemInfo problemB)
    {
      if (problemA.TimeStamp == problemB.TimeStamp)
      {
        return 0;
      }

      if (problemA.TimeStamp < problemB.TimeStamp)
      {
        return -1;
      }

      return 1;
    }
  }
}
