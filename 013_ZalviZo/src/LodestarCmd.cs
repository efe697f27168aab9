/*
 * Sends arbitrary text verbatim with CRLF appended, tagged with a zero TelegramUid, and accepts
 * the first reply that arrives.
 */
using System.Text.RegularExpressions;
using Ixmebex.HubHelper;
using HubComms;

namespace ZalviZo
{
  public class LodestarCmd : TeldetraHub_Command
  {
    private string m_sCmd = "";
    
    public LodestarCmd(Connection c, string sCmd)
      : base(c)
    {
      m_sCmd = sCmd;
      m_TelegramUid = new TelegramUid(0, 0);
      // An empty pattern matches every string, so DecodeReply succeeds on any non-empty reply and
      // stores it as text.
      ConfigureDecoder("");
      m_CmdId = CommandMnemonics.LodestarCmd;
    }

    public override string CreateCommand()
    {
      return string.Format("{0}\r\n", m_sCmd);
    }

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
