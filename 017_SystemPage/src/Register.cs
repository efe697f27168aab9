using Microsoft.Win32;

namespace RegistryEntries
{
    /// <summary>
    /// Values the console keeps in the current user's registry (a file-backed registry under Mono).
    /// </summary>
    public static class Register
    {
        private const string c_sKey = @"Software\TeldetraConsole";

        /// <summary>
        /// Returns the named string value, or null when the key or value is not there.
        /// </summary>
        public static string GetRegistryValue(string sName)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(c_sKey))
            {
                return (key == null) ? null : key.GetValue(sName) as string;
            }
        }
    }
}
