/*
 * Stream formats as bit values. Each Nsh variant is Nsh ORed with a base format, e.g. NshASCII
 * 0x21 = 0x20 | 0x01.
 */
namespace HubComms
{
    public enum StreamFormat
    {
        ASCII           = 0x01,
        ByteStuffed     = 0x02,
        A5              = 0x04,
        LsStuff         = 0x08,
        sfBinary        = 0x10,
        Nsh             = 0x20,
        NshASCII        = 0x21,
        NshLsStuffed    = 0x28,
        NshBinary       = 0x30,
    }
}
