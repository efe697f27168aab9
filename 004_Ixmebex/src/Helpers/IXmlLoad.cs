/*
 * Read side of the XML helper, implemented by XmlSupport over one XmlElement: Load overloads read
 * named attributes, TryGetChild and GetArray wrap matching child elements as further loaders, and
 * GetValue and GetComments read the element's own text and comment nodes.
 */
using System;

namespace Ixmebex.Helpers
{
    /// <summary>
    /// Loading of attributes and elements from an xml element
    /// </summary>
    public interface IXmlLoad
    {
        string Name { get; }

        string[] GetComments();

        bool TryGetChild(string sName, out IXmlLoad xl);

        IXmlLoad[] GetArray(string sName);

        bool ContainsAttribute(string sName);

        /// <summary>
        /// Matches any child node by name, not only elements, unlike TryGetChild and GetArray.
        /// </summary>
        bool Contains(string sName);

        string Load(string sName, string defaultVal);

        ushort Load(string sName, ushort defaultVal);

        uint Load(string sName, uint defaultVal);

        ulong Load(string sName, ulong defaultVal);

        short Load(string sName, short defaultVal);

        int Load(string sName, int defaultVal);

        bool Load(string sName, bool defaultVal);

        byte Load(string sName, byte defaultVal);

        double Load(string sName, double defaultVal);

        long Load(string sName, long defaultVal);

        DateTime Load(string sName, DateTime defaultVal);

        string GetValue();
    }
}
