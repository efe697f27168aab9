namespace Ixmebex.Helpers
{
    /// <summary>
    /// A delegate that takes an input and returns a result
    /// </summary>
    public delegate R GenericDelegate<T, R>(T Input);
}
