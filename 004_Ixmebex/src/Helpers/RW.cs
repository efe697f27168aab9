/*
 * Read is zero, so a default RW value means Read.
 */
namespace Ixmebex.Helpers
{
    public enum RW
    {
        Read = 0,
        Write = 1,
    }
}
