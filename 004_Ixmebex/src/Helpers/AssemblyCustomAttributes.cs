using System;
using System.Reflection;

namespace Ixmebex.Helpers
{
    public static class AssemblyCustomAttributes
    {
        /// <summary>
        /// The assembly's first attribute of type T, or null when it has none.
        /// </summary>
        public static T GetAssemblyAttribute<T>(Assembly assembly) where T : Attribute
        {
            object[] attributes = assembly.GetCustomAttributes(typeof(T), false);
            return (attributes.Length == 0) ? null : (T)attributes[0];
        }
    }
}
