namespace TeldetraConsole
{
    /// <summary>
    /// Kind of Lodestar, from its SYS TYPE answer. Unknown (0) until the instrument has answered.
    /// </summary>
    public enum SystemType
    {
        Unknown = 0,
        Surface,
        Subsea
    }
}
