/*
 * Clock status kinds, numbered implicitly from NotSet as 0 up to 3.
 */
namespace Ixmebex.Time
{
    public enum EEshClockStatus
    {
        NotSet,
        Manual,
        SyncedWithGnss,
        FreeWheelingAfterGnss
    }
}
