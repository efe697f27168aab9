/*
 * Write side of the XML helper, implemented by XmlSupport over one element of a shared
 * XmlDocument: Save overloads set attributes, and GetChild appends a new child element on each
 * call, so repeated names give duplicate elements.
 */
using System;
using System.Xml;

namespace Ixmebex.Helpers
{
    /// <summary>
    /// Saving of attributes and elements into an xml element
    /// </summary>
    public interface IXmlSave
    {
        IXmlSave GetChild(string sChildName);

        /// <summary>
        /// In XmlSupport this returns the whole document's XML, not just this element.
        /// </summary>
        string ToString();

        void SetValue(string sVal);

        void SetComments(string[] saVal);

        void Save(string sName, string Val);

        void Save(string sName, ushort Val);

        void Save(string sName, uint Val);

        void Save(string sName, ulong val);

        void Save(string sName, short Val);

        void Save(string sName, int Val);

        void Save(string sName, bool Val);

        void Save(string sName, byte Val);

        void Save(string sName, double Val);

        void Save(string sName, long Val);

        void Save(string sName, DateTime Val);

        void SaveIfNotNull(string sName, string val);

        void SaveXmlElement(Action<XmlDocument, XmlElement> control);
    }
}
