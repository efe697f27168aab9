/*
 * Builds the new-port request from NewPortCmdParams and parses the hub's XML reply into m_Xml,
 * which is also exposed through m_oResp.
 */
using System.Xml;

namespace ZalviZo
{
    public class NewPort_Command : TeldetraHub_Command
    {
        public XmlDocument m_Xml;
        private NewPortCmdParams m_Params;
        public NewPort_Command(HubComms.Connection c, NewPortCmdParams sc) :
            base(c)
        {
            m_Params = sc;
            m_CmdId = CommandMnemonics.NewPort;
        }


        public override string CreateCommand()
        {
            string sCmd = string.Empty;
            // With null parameters the command is an empty string; name P1, format CSV and type IN
            // give NWPT:NMP1,FMCSV,TPIN followed by CRLF.
            if (m_Params != null)
                sCmd = string.Format("NWPT:NM{0},FM{1},TP{2}\r\n",
                    m_Params.m_sName, m_Params.m_sFormat, m_Params.m_sType);
            return sCmd;
        }
        public override bool DecodeReply(string sReply)
        {
            bool bResult = true;
            m_Xml = new XmlDocument();
            // A malformed reply makes LoadXml throw, so true is returned only when parsing
            // succeeds.
            m_Xml.LoadXml(sReply);
            m_oResp = m_Xml;
            return bResult;
        }
    }
}
