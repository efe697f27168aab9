namespace XModem
{
    /// <summary>
    /// State of a transfer as reported to the caller's handler.
    /// </summary>
    public enum XModemStatus
    {
        FAIL,
        COMPLETE,
        RUNNING
    }
}
