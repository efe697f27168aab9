/*
 * Long names alias short ones, so DESC equals DESCENDING.
 */
namespace Ixmebex.Helpers
{
    public enum eOrder
    {
        NONE = -1,
        DESC = 0,
        DESCENDING = 0,
        ASC = 1,
        ASCENDING = 1,
    }
}
