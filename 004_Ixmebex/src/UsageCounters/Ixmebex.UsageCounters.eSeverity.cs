/*
 * Severity levels from Critical at 0 through Specified at 3.
 */
namespace Ixmebex.UsageCounters
{
    public enum eSeverity
    {
        Critical = 0,
        High = 1,
        Low = 2,
        Specified = 3
    }
}
