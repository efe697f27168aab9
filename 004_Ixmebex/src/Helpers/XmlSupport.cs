using System;
using System.Collections.Generic; 
using System.Linq;
using System.Xml;

namespace Ixmebex.Helpers
{
    /// <summary>
    /// Use this interface to get/set attributes and elements from your xml file for serialisation purposes.
    /// This class helps the set up and breakdown of your xml files for serialisation purpose. Instead of
    /// declaring it in some xml file that is harder and time consuming to work with, this class is built in
    /// to your assembly and it acts as your xml file, you hardcode in your object model to help you
    /// with serialisation.
    /// </summary>
    public class XmlSupport : IXmlLoad, IXmlSave
    {
        /// <summary>
        /// An xml element in XmlDav XmlDocument
        /// </summary>
        private XmlElement m_El = null;

        /// <summary>
        /// An xml document in DAV
        /// </summary>
        private XmlDocument m_Doc = null;

        /// <summary>
        /// Constructs a XmlSupport
        /// </summary>
        /// <param name="doc">The whole xml doc</param>
        /// <param name="xEl">The xml element that interest you</param>
        private XmlSupport(XmlDocument doc, XmlElement xEl)
        {
            // Only instances built through XmlSave or XmlSaveRoot keep the document. The explicit
            // IXmlSave.ToString, GetChild, SetComments and the Save overloads all rely on m_Doc
            // being set.
            this.m_Doc = doc;
            this.m_El = xEl;
        }


        /// <summary>
        /// Constructs a XmlSupport
        /// </summary>
        /// <param name="xEl">The xml element that interest you</param>
        private XmlSupport(XmlElement xEl)
        {
            // Load-only instance, so m_Doc stays null. Only the IXmlLoad members are meant to be
            // used on it.
            this.m_El = xEl;
        }

        /// <summary>
        /// Construct a XmlSupport for loading of attributes and elements from the xml element
        /// </summary>
        /// <param name="xEl">The xml element that interest you</param>
        /// <returns>Returns a XmlSupport for loading of attributes and elements from the xml 
        /// element</returns>
        public static IXmlLoad XmlLoad(XmlElement xEl)
        {
            return new XmlSupport(xEl);
        }



        /// <summary>
        /// Construct a XmlSupport for saving of attributes and elements into the xml element
        /// </summary>
        /// <param name="xDoc">The xml document</param>
        /// <param name="xParent">The parent xml element that the new xml element has to be added 
        /// into</param>
        /// <param name="sName">The name of the xml element that we wanted newly constructed</param>
        /// <returns>Returns a XmlSupport for saving of attributes and elements into the xml element</returns>
        public static IXmlSave XmlSave(XmlDocument xDoc, XmlElement xParent, string sName)
        {
            // The element is created by the owning document and then appended. Calling this twice
            // with the same name adds a second sibling; it does not replace the first.
            XmlElement xEl = xDoc.CreateElement(sName);
            xParent.AppendChild(xEl);
            return new XmlSupport(xDoc, xEl);
        }

        /// <summary>
        /// Construct a root xml element for a xml document
        /// </summary>
        /// <param name="xDoc">Pass in the xml document</param>
        /// <param name="sName">The element name</param>
        /// <returns>The root xml element for a xml document</returns>
        public static IXmlSave XmlSaveRoot(XmlDocument xDoc, string sName)
        {
            XmlElement xEl = xDoc.CreateElement(sName);
            // An XmlDocument accepts only one root element, so a second call on the same document
            // throws.
            xDoc.AppendChild(xEl);
            return new XmlSupport(xDoc, xEl);
        }


        #region IXmlSave Members

        string IXmlSave.ToString()
        {
            // Returns the markup of the whole document, not just this element.
            return this.m_Doc.OuterXml;
        }

        public IXmlSave GetChild(string sChildName)
        {
            // Each call appends a new child element. Asking twice for the same name gives two
            // elements rather than the existing one.
            return XmlSupport.XmlSave(this.m_Doc, this.m_El, sChildName);
        }

        /// <summary>
        /// Add comments to a xml element
        /// </summary>
        /// <param name="saVal">The string array that contains the comments to be added to the xml 
        /// element</param>
        void IXmlSave.SetComments(string[] saVal)
        {
            XmlComment com = null;
            // A null array throws and an empty array adds nothing. Comments go after any existing
            // children, so their position follows the order of the calls.
            foreach (var va in saVal)
            {
                com = m_Doc.CreateComment(va);
                this.m_El.AppendChild(com);
            }
        }

        /// <summary>
        /// Set the value of the current xml element without the name
        /// </summary>
        /// <param name="sVal"></param>
        void IXmlSave.SetValue(string sVal)
        {
            // Setting InnerText replaces every child node of the element, including comments and
            // child elements added earlier.
            this.m_El.InnerText = sVal;
        }

        /// <summary>
        /// Save particular attribute inside the element
        /// </summary>
        /// <param name="sName">The name of the attribute inside the element</param>
        /// <param name="val">The value of the attribute inside the element</param>
        void IXmlSave.Save(string sName, string val)
        {
            XMLHelper.SaveAttribute(ref this.m_Doc, ref this.m_El, sName, val);
        }

     

        void IXmlSave.Save(string sName, ushort val)
        {
            XMLHelper.SaveAttribute(ref this.m_Doc, ref this.m_El, sName, val);
        }

        void IXmlSave.Save(string sName, uint val)
        {
            XMLHelper.SaveAttribute(ref this.m_Doc, ref this.m_El, sName, val);
        }

        void IXmlSave.Save(string sName, ulong val)
        {
            XMLHelper.SaveAttribute(ref this.m_Doc, ref this.m_El, sName, val);
        }

        void IXmlSave.Save(string sName, short val)
        {
            // Widened to int so the int overload is used. Load(string, short) reads the value back
            // through the same int path.
            XMLHelper.SaveAttribute(ref this.m_Doc, ref this.m_El, sName, (int)val);
        }

        void IXmlSave.Save(string sName, int val)
        {
            XMLHelper.SaveAttribute(ref this.m_Doc, ref this.m_El, sName, val);
        }

        void IXmlSave.Save(string sName, bool val)
        {
            XMLHelper.SaveAttribute(ref this.m_Doc, ref this.m_El, sName, val);
        }

        void IXmlSave.Save(string sName, byte val)
        {
            // A byte is stored through the ushort overload. Load(string, byte) mirrors this.
            XMLHelper.SaveAttribute(ref this.m_Doc, ref this.m_El, sName, (ushort)val);
        }

        void IXmlSave.Save(string sName, double val)
        {
            XMLHelper.SaveAttribute(ref this.m_Doc, ref this.m_El, sName, val);
        }

        void IXmlSave.Save(string sName, long val)
        {
            XMLHelper.SaveAttribute(ref this.m_Doc, ref this.m_El, sName, val);
        }

        void IXmlSave.Save(string sName, DateTime val)
        {
            XMLHelper.SaveAttribute(ref this.m_Doc, ref this.m_El, sName, val);
        }

        void IXmlSave.SaveIfNotNull(string sName, string Val)
        {
            // Null and empty both skip the attribute, so a later Load returns its default in
            // either case.
            if (string.IsNullOrEmpty(Val))
            {
                return;
            }
            XMLHelper.SaveAttribute(ref this.m_Doc, ref this.m_El, sName, Val);
        }

        void IXmlSave.SaveXmlElement(Action<XmlDocument, XmlElement> control)
        {
            // Gives the caller raw access to the document and element for content the typed Save
            // methods cannot write.
            control(m_Doc, m_El);
        }

        #endregion IXmlSave Members

        #region IXmlLoad Members

        public string Name
        {
            get { return this.m_El.Name; }
        }


        /// <summary>
        /// Used to retrieve comments made in the xml element
        /// </summary>
        /// <returns>Returns a string array for the number of comments available within the xml 
        /// element</returns>
        public string[] GetComments()
        {
            List<string> commentList = new List<string>();
            foreach (XmlNode node in this.m_El.ChildNodes)
            {
                if (node is XmlComment)
                {
                    // Only direct children are scanned. Comments inside nested elements are not
                    // returned.
                    commentList.Add(node.Value);
                }
            }
            return commentList.ToArray();
        }

        public bool ContainsAttribute(string name)
        {
            // The comparison is exact and case-sensitive, and it includes any namespace prefix.
            return this.m_El.HasAttributes && this.m_El.Attributes.Cast<XmlAttribute>().Any(a => a.Name == name);
        }

        /// <summary>
        /// Determines if the current xml element contains the specified xml element name, "Strong"
        /// </summary>
        /// <param name="sName">The child xml element name, "Strong" </param>
        /// <returns>Returns a boolean for whether specified xml element name, "Strong" exist within 
        /// the current xml element</returns>
        public bool Contains(string sName)
        {
            bool exists = false;
            // Unlike TryGetChild and GetArray, this matches any child node by Name, not only
            // elements.
            foreach (XmlNode node in this.m_El.ChildNodes)
            {
                if (node.Name == sName)
                {
                    exists = true;
                    break;
                }
            }
            return exists;
        }

        /// <summary>
        /// Try and get child xml element by name
        /// </summary>
        /// <param name="sName">The child xml element name</param>
        /// <param name="xl"> The child xml element that you want</param>
        /// <returns>Returns a boolean for whether specified xml element name, "Strong" exist within 
        /// the current xml element</returns>
        public bool TryGetChild(string sName, out IXmlLoad xl)
        {
            xl = null;
            foreach (XmlNode node in this.m_El.ChildNodes)
            {
                // The first matching element wins and later elements with the same name are
                // ignored.
                if ((node is XmlElement) && node.Name == sName)
                {
                    xl = XmlSupport.XmlLoad(node as XmlElement);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Get all the child xml elements that have a name matched to the specified name
        /// </summary>
        /// <param name="sName">Child xml element name</param>
        /// <returns>Returns a interface array that serves as extraction of the child elements 
        /// wanted</returns>
        public IXmlLoad[] GetArray(string sName)
        {

            // Returns an empty array, never null, when nothing matches.
            List<IXmlLoad> X = new List<IXmlLoad>();
            foreach (XmlNode node in this.m_El.ChildNodes)
            {
                if ((node is XmlElement) && node.Name == sName)
                {
                    X.Add(XmlSupport.XmlLoad(node as XmlElement));
                }
            }
            return X.ToArray();
        }

        /// <summary>
        /// Retrieved the value for the current xml element
        /// </summary>
        /// <returns>Returns a string for the value stored within the current xml element</returns>
        public string GetValue()
        {
            // InnerText joins the text of all descendant nodes, not only the direct text.
            return this.m_El.InnerText;
        }

 
        public string Load(string sName, string vDefault)
        {
            return XMLHelper.LoadAttribute(this.m_El, sName, vDefault);
        }

        public ushort Load(string sName, ushort vDefault)
        {
            return XMLHelper.LoadAttribute(this.m_El, sName, vDefault);
        }

        public uint Load(string sName, uint vDefault)
        {
            return XMLHelper.LoadAttribute(this.m_El, sName, vDefault);
        }

        public ulong Load(string sName, ulong vDefault)
        {
            return XMLHelper.LoadAttribute(this.m_El, sName, vDefault);
        }

        public short Load(string sName, short vDefault)
        {
            // The cast is unchecked, so a stored value outside the short range wraps. For example,
            // 40000 comes back as -25536.
            return (short)XMLHelper.LoadAttribute(this.m_El, sName, (int)vDefault);
        }

        public int Load(string sName, int vDefault)
        {
            return XMLHelper.LoadAttribute(this.m_El, sName, vDefault);
        }

        public bool Load(string sName, bool vDefault)
        {
            return XMLHelper.LoadAttribute(this.m_El, sName, vDefault);
        }

        public byte Load(string sName, byte vDefault)
        {
            // The cast is unchecked, so a stored value above 255 wraps. For example, 300 comes
            // back as 44.
            return (byte)XMLHelper.LoadAttribute(this.m_El, sName, (ushort)vDefault);
        }

        public double Load(string sName, double vDefault)
        {
            return XMLHelper.LoadAttribute(this.m_El, sName, vDefault);
        }

        public long Load(string sName, long vDefault)
        {
            return XMLHelper.LoadAttribute(this.m_El, sName, vDefault);
        }

        public DateTime Load(string sName, DateTime vDefault)
        {
            return XMLHelper.LoadAttribute(this.m_El, sName, vDefault);
        }

      

        #endregion IXmlLoad Members

        /// <summary>
        /// This overrides object.ToString and gives the element name. The explicit
        /// IXmlSave.ToString gives the whole document's XML instead, so the result depends on the
        /// static type used.
        /// </summary>
        public override string ToString()
        {
            return this.m_El.Name;
        }
    }
}
