namespace HubComms
{
    /// <summary>
    /// Kinds of file data that the hub tells apart.
    /// </summary>
    public enum EFileType
    {
        BinaryData,
        TextData,
        HexData
    }
}
