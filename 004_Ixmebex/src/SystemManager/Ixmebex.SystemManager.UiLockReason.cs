using System;


namespace Ixmebex.SystemManager
{
    /// <summary>
    ///     Values used to determine the reason the UI has been locked.
    /// </summary>
    [Flags]
    public enum UiLockReason : uint
    {
        /// <summary>
        /// Flags: reasons are bits and can be set together; None means unlocked.
        /// </summary>
        None = 0x0000,
        /// <summary>
        /// Each reason is a separate bit, so clearing one leaves the other in place.
        /// </summary>
        Tracking = 0x0001,
        RemoteControl = 0x0002
    }
}
