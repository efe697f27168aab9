namespace Ixmebex.Generic.DataTypes.Primitives
{
    /// <summary>
    /// This enum defines the way to fire event when your object has been associated with this
    /// enum
    /// </summary>
    public enum FireEventPolicy
    {
        /// <summary>
        /// Fire the event only when there's a need for firing it otherwise the user will have
        /// to 'fire it now' each time if the user wants it initially and in the case where no
        /// FireEventOnTheFly has been called, the event will just fire once it is needed.
        /// </summary>
        OnEvent = 0,

        /// <summary>
        /// Fire the event now when there's a need for firing it otherwise the user will have
        /// to 'avoid firing it now' each time if the user wants it to fire ONLY when there's a need for
        /// such, then the user have to call 'avoid firing it now' method each time.
        /// </summary>
        NowAndOnEvent = 1,
    }
}
