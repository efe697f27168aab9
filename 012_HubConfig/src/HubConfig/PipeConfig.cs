/*
 * Describes one pipe: a numeric ID, a name, input and output port numbers, a telegram filter and
 * an enabled flag. It is loaded from an XML element and written back as a "Pipe" element.
 * CvtCfgToStream wraps that element in a "PipeConfiguration" root and saves it to a stream. A
 * static counter assigns IDs and is moved past any ID read from XML, so later new pipes do not
 * reuse it.
 */
using System;
using System.Xml;
using Ixmebex.HubHelper;
using HubComms;

namespace HubConfig
{
    // Server Pipe Configuration for jcPipeServer - not in XSD !!!
    public class PipeConfig : XmlHelper
    {
        public PipeConfig()
        {
            // Post-increment: the first default-built pipe gets 1 and the counter moves to 2. This
            // constructor leaves Name null.
            m_Uid = s_Uid++;
            InPort = 0;
            OutPort = 0;
            Filter = TelegramUid.Filter_None();
            bEnabled = false;
        }

        public PipeConfig(System.Xml.XmlElement el)
        {
            m_Uid = System.Convert.ToUInt16(GetXmlString(el, "UID", s_Uid.ToString()));
            // Loading UID 7 while the counter is 3 moves the counter to 8, so the next new pipe
            // gets 8. Loading UID 2 leaves the counter at 3.
            if (m_Uid >= s_Uid)
                s_Uid = (System.UInt16)(m_Uid + 1);
            Name = GetXmlString(el, "Name", String.Format("Pipe {0}", m_Uid));
            // The fallback here is the empty string, which Convert.ToUInt16 rejects with a
            // FormatException. A pipe element without InPort therefore fails to load if
            // GetXmlString returns that fallback. The same holds for OutPort.
            InPort = System.Convert.ToUInt16(GetXmlString(el, "InPort", ""));
            OutPort = System.Convert.ToUInt16(GetXmlString(el, "OutPort", ""));
            Filter = new TelegramUid(el);
            bEnabled = System.Convert.ToBoolean(GetXmlString(el, "Enabled", "True"));
        }

        public string Name;
        /// <summary>
        /// Shared by every PipeConfig instance. Both constructors read it and advance it.
        /// </summary>
        static System.UInt16 s_Uid = 1;
        public ushort m_Uid;
        public ushort InPort;
        public ushort OutPort;
        public Ixmebex.HubHelper.TelegramUid Filter;
        public bool bEnabled;

        public override void SetConfig(System.Xml.XmlDocument doc, System.Xml.XmlElement el)
        {
            System.Xml.XmlElement eb = doc.CreateElement("Pipe");
            el.AppendChild(eb);
            SetXmlString(doc, eb, "UID", m_Uid.ToString());
            SetXmlString(doc, eb, "Name", Name);
            SetXmlString(doc, eb, "InPort", InPort.ToString());
            SetXmlString(doc, eb, "OutPort", OutPort.ToString());
            // The filter writes its own nodes into the same "Pipe" element, between OutPort and
            // Enabled.
            Filter.SetConfig(doc, eb);
            SetXmlString(doc, eb, "Enabled", bEnabled.ToString());
        }

        public void CvtCfgToStream(ref System.IO.Stream s)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("PipeConfiguration");
            doc.AppendChild(root);
            SetConfig(doc, root);
            // Writes the document into the caller's stream, which stays with the caller to
            // position and close.
            doc.Save(s);
        }
    }
}
