/*
 * OneShot is zero, so a default TimerMode value is OneShot.
 */
namespace Multimedia
{
    public enum TimerMode
    {
        OneShot = 0,
        Periodic = 1,
    }
}
