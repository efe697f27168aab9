/*
 * Sends the hub's exit request and recognises completion by a regex that looks for 'Exitting...'
 * after a '>' prompt.
 */
using System.Text.RegularExpressions;
using Ixmebex.HubHelper;
using HubComms;

namespace ZalviZo
{
  public class EXIT_Command : TeldetraHub_Command
  {
    public EXIT_Command(Connection c) : base(c)
    {
      ConfigureDecoder(@">(?<Command>Exitting...)\r?\n?");
      m_CmdId = CommandMnemonics.ExitHub;
    }
    public override string CreateCommand() { return "Exit:\r\n"; }
    /// <summary>
    /// On a match, the raw reply string, not a parsed document, becomes the response passed to
    /// subscribers.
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
