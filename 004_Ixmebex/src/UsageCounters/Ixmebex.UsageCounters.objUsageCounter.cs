/*
 * Counter states numbered Set 0, Acknowledged 1 and Clear 2.
 */
namespace Ixmebex.UsageCounters
{
    public enum eState
    {
        Set = 0,
        Acknowledged = 1,
        Clear = 2

    }
}
