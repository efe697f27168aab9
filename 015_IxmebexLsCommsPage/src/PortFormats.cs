namespace LsCommsPage
{
    /// <summary>
    /// Defines port format options
    /// </summary>
    public enum PortFormats
    {
        /// <summary>
        /// Port Communication Format - ASCII.
        /// </summary>
        ASCII,

        /// <summary>
        /// Port Communication Format - Binary.
        /// </summary>
        Binary,

        /// <summary>
        /// Port Communication Format - Bytestuffed.
        /// </summary>
        Bytestuffed,

        /// <summary>
        /// Port Communication Format - Multiplexed.
        /// </summary>
        Multiplexed,
    }
}
