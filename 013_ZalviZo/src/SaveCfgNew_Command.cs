/*
 * Asks the hub to save under a caller-given file name with an svcn:FL line, then parses the reply
 * as XML into m_Doc, which is also exposed through m_oResp.
 */
using System;
using System.Xml;

namespace ZalviZo
{
    public class SaveCfgNew_Command : TeldetraHub_Command
    {
        public XmlDocument m_Doc;
        private string m_sFile = "";
        public SaveCfgNew_Command(HubComms.Connection c, string sFile)
            : base(c)
        {
            m_sFile = sFile;
            m_CmdId = CommandMnemonics.SaveAs;
        }

        public override string CreateCommand()
        {
            string sCmd = string.Empty;
            sCmd = string.Format("svcn:FL {0}\r\n", m_sFile);
            return sCmd;
        }
        public override bool DecodeReply(string sReply)
        {
            bool bResult = false;

            try
            {
                // CRLF pairs are removed before parsing, so a reply sent as several
                // CRLF-terminated lines is read as one document.
                sReply = sReply.Replace("\r\n", "");
                m_Doc = new XmlDocument();
                m_Doc.LoadXml(sReply);
                m_oResp = (object)m_Doc;

                bResult = true;
            }
            catch (Exception )
            {
            }
            return bResult;
        }
    }
}
