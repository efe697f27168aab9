/*
 * Status values. The nonzero members are distinct bits, so they can be combined with bitwise OR.
 */
namespace Ixmebex.Security
{
    public enum eStatusType
    {
        eStatusNone = 0,
        eStatusExpired = 1,
        eStatusNotActivated = 2,
        eStatusActivated = 4,
        eStatusTampered = 8,
        eStatusNeverExpires = 16
    }
}
