/*
 * Sends raw text like LodestarCmd, but feeds incoming bytes through the shared parser's
 * byte-stuffed path and accepts the first non-empty reply.
 */
using System.Text.RegularExpressions;
using Ixmebex.HubHelper;
using HubComms;

namespace ZalviZo
{
  public class LsCmdDirect : TeldetraHub_Command
  {
    private string m_sCmd = "";
    
    public LsCmdDirect(Connection c, string sCmd)
      : base(c)
    {
      m_sCmd = sCmd;
      m_TelegramUid = new TelegramUid(0, 0);
      // An empty decoder pattern matches any text, so any non-empty reply completes the command.
      ConfigureDecoder("");
      m_CmdId = CommandMnemonics.LsCmdDirect;
    }

    public override string CreateCommand()
    {
      return string.Format("{0}\r\n", m_sCmd);
    }

    /// <summary>
    /// Calls ProcessByteStuffed instead of the base's ProcessByte for each received byte, and
    /// returns false just as the base does.
    /// </summary>
    protected override bool ReceiveReply(ref byte[] Data)
    {
      foreach (byte b in Data)
        s_Parser.ProcessByteStuffed(b);
      return false;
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
