/*
 * Logging options as bit flags that combine with OR, e.g. LogIncoming | AddTimestamp = 0x05.
 */
namespace HubComms
{
    public enum LogFlags
    {
        LogIncoming = 0x01,
        LogOutgoing = 0x02,
        AddTimestamp = 0x04,
        Ascii = 0x08,
        AsA5 = 0x10
    }
}
