namespace Ixmebex.Communication
{
    /// <summary>
    /// State of a link, as reported by the sockets, serial ports and streams.
    /// </summary>
    public enum ConnectionStatus
    {
        Disconnected,
        Connecting,
        Connected,
        ConnectFailed,
        /// <summary>The link failed while in use.</summary>
        Broken,
        /// <summary>The hub reports the port as not available.</summary>
        Unavailable
    }
}
