using System;

namespace Ixmebex.Helpers
{
    /// <summary>
    /// Enum parsing used by XMLHelper's enum loaders.
    /// </summary>
    public static class EnumSupport
    {
        /// <summary>
        /// Parses an enum member name or number (what Enum.ToString writes). Returns false, with
        /// value set to default(T), when the text is neither.
        /// </summary>
        public static bool TryParse<T>(string s, out T value) where T : struct
        {
            return Enum.TryParse<T>(s, out value);
        }
    }
}
