using System;

namespace Ixmebex.Helpers
{
    /// <summary>
    /// An optional text shown before the version on the splash window, e.g. "Beta".
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyVersionSuffixAttribute : Attribute
    {
        public AssemblyVersionSuffixAttribute(string versionSuffix)
        {
            VersionSuffix = versionSuffix;
        }

        public string VersionSuffix { get; private set; }
    }
}
