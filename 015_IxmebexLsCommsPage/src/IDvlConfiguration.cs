namespace LsCommsPage
{
    /// <summary>
    /// Defines DVL mode options.
    /// </summary>
    public enum DvlMode
    {
        /// <summary>
        /// DVL Mode - None
        /// </summary>
        None,

        /// <summary>
        /// DVL Mode - Body.
        /// </summary>
        Body,

        /// <summary>
        /// DVL Mode - Beam.
        /// </summary>
        Beam,
    }

    /// <summary>
    /// Defines the common properties of Waterlinked and Nortek Doppler Velocity Log messages.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The intent of this interface is to allow a parser to parse generic messages. The logic
    /// required to enable or disable messages does not require knowledge of the details of the
    /// received data or the communication technologies used. This separation allows the same
    /// behaviour to be exposed by different types of DVL.
    /// </para>
    /// </remarks>
    public interface IDvlConfiguration
    {
        /// <summary>
        /// Gets the DVL transducer operating mode.
        /// </summary>
        DvlMode Mode { get; }
    }
}
