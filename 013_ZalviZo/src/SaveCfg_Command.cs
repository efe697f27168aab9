/*
 * Sends a bare SVCF: request and reads the saved file name out of the reply, using the regex
 * configured in the constructor.
 */
using System.Text.RegularExpressions;

namespace ZalviZo
{
    public class SaveCfg_Command : TeldetraHub_Command
    {
        public string m_sFile = "";
        public SaveCfg_Command(HubComms.Connection c) : base(c)
        {
            m_sFile = "";
            // FL? matches F followed by an optional L, and the name must end in .xml; for example,
            // a reply of >SVCF:FLcfg_1.xml with CRLF sets File to cfg_1.xml.
            ConfigureDecoder(@">(?<Command>SVCF:)FL?(?<File>[A-Za-z0-9_]*\.xml)\r?\n?");
            m_CmdId = CommandMnemonics.SaveCfg;
        }
        public override string CreateCommand()
        {
            string sCmd = string.Empty;
            sCmd = string.Format("SVCF:\r\n");
            return sCmd;
        }
        public override bool DecodeReply(string sReply)
        {
            bool bResult = false;
            if (CommandParser.IsMatch(sReply))
            {
                Match m = CommandParser.Match(sReply);
                if (m != null)
                {
                    // If the reply does not match, m_sFile is left unchanged and false is
                    // returned.
                    m_sFile = m.Groups["File"].Value;
                    bResult = true;
                }
            }
            return bResult;
        }
    }
}
