namespace LsCommsPage
{
    /// <summary>
    /// Defines the common properties of a comm message.
    /// </summary>
    /// <remarks>
    /// The intent of this interface is to allow a parser to parse a generic message. The logic
    /// required to enable or disable a message does not require knowledge of the details of the
    /// received data. This separation allows non-ASCII messages to expose the same behaviour.
    /// </remarks>
    public interface ICommMsg
    {
        /// <summary>
        /// Gets the message string without new line.
        /// </summary>
        string Msg { get; }

        /// <summary>
        /// Gets the update rate in hertz.
        /// </summary>
        double Rate { get; }

        /// <summary>
        /// Gets the associated remote point ID.
        /// </summary>
        byte RemotePoint { get; }

        /// <summary>
        /// Gets the source identifier.
        /// </summary>
        byte Source { get; }

        /// <summary>
        /// Gets a value indicating whether to send the message to the logfile or not.
        /// </summary>
        bool LogMessage { get; }
    }
}
