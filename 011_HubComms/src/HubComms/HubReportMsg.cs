/*
 * Report message kinds, Stats and Port, each stored as one byte.
 */
namespace HubComms
{
    public enum HubReportMsg : byte
    {
        Stats,
        Port
    }
}
