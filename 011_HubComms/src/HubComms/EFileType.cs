namespace HubComms
{
    /// <summary>
    /// Kinds of file data that the hub tells apart.
    /// </summary>
    public enum EFileType
    {
        BinaryData,
        TextData,
        HexData,
        /// <summary>Text log of the console's own messages.</summary>
        Debug,
        /// <summary>Text log of a stand-alone window.</summary>
        DailyFiles
    }
}
