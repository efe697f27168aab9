/*
 * Requests a log flush with LGFL and waits for a reply matching '>Flushing Log files...', compared
 * case-insensitively.
 */
using System.Text.RegularExpressions;
using Ixmebex.HubHelper;
using HubComms;

namespace ZalviZo
{
    public class FlushLogs_Command : TeldetraHub_Command
    {

      public FlushLogs_Command(Connection c)
        : base(c)
        {
            ConfigureDecoder(@">(?<Command>Flushing Log files...)\r?\n?");
            m_CmdId = CommandMnemonics.FlushLogs;
        }
        public override string CreateCommand() { return "LGFL:\r\n"; }
        /// <summary>
        /// Regex.Match never returns null, so the IsMatch result alone decides success; the whole
        /// reply string is stored as the response.
        /// </summary>
        public override bool DecodeReply(string sReply)
        {
            var bMatch = false;
            if (CommandParser.IsMatch(sReply))
            {
                Match matchRes = CommandParser.Match(sReply);
                if (matchRes != null)
                {
                    m_oResp = sReply;
                    bMatch = true;
                }
            }
            return bMatch;
        }
    }
}
