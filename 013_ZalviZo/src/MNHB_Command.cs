/*
 * Switches hub monitoring on or off with 'MNHB:ON' or 'MNHB:OFF' and accepts a reply that echoes
 * the state after a '>' prompt.
 */
using System.Text.RegularExpressions;
using Ixmebex.HubHelper;
using HubComms;

namespace ZalviZo
{
  public class MNHB_Command : TeldetraHub_Command
  {
    private bool m_bOn = true;
    public MNHB_Command(Connection c, bool bOn)
      : base(c)
    {
      m_bOn = bOn;
      // 'O[NF]+' accepts ON or OFF, and IgnoreCase lets '>on' match too; the whole reply is kept
      // as the response.
      ConfigureDecoder(@">(?<On>O[NF]+)\r?\n?");
      m_CmdId = CommandMnemonics.MonitorHub;
    }
    public override string CreateCommand()
    {
      return (string.Format("MNHB:{0}\r\n", m_bOn ? "ON" : "OFF"));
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
