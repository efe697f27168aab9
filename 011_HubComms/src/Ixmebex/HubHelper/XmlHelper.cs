using System.Xml;

namespace Ixmebex.HubHelper
{
    /// <summary>
    /// Base of the classes that save themselves as XML: each value is a child element holding
    /// text.
    /// </summary>
    public abstract class XmlHelper
    {
        public virtual void SetConfig(XmlDocument doc, XmlElement el)
        {
        }

        public string GetXmlString(XmlElement el, string sName, string sDefault)
        {
            return Ixmebex.Helpers.XMLHelper.LoadElement(el, sName, sDefault, false);
        }

        public void SetXmlString(XmlDocument doc, XmlElement el, string sName, string sValue)
        {
            Ixmebex.Helpers.XMLHelper.SaveElement(ref doc, ref el, sName, sValue);
        }
    }
}
