/*
 * Tells the hub to load a named configuration file with LDCF and confirms it by matching the
 * echoed command and .xml file name in the reply.
 */
using System;
using System.Text.RegularExpressions;
using HubComms;

namespace ZalviZo
{
  public class LoadCfg_Command : TeldetraHub_Command
  {
    public string m_sFile = "";
    public LoadCfg_Command(Connection c, string sFileName)
      : base(c)
    {
      m_sFile = sFileName;
      // Requires '>LDCF:', then F with an optional L, then letters, digits or underscores ending
      // in .xml; '>LDCF:FLCfg_1.xml' captures 'Cfg_1.xml'.
      ConfigureDecoder(@">(?<Command>LDCF:)FL?(?<File>[A-Za-z0-9_]*\.xml)\r?\n?");
      m_CmdId = CommandMnemonics.LoadCfg;
    }

    // E.g., "ldcf:fl ParaphiCfg.xml";
    public override string CreateCommand()
    {
      return (String.Format("LDCF:FL{0}\r\n", m_sFile));
    }

    public override bool DecodeReply(string sReply)
    {
      var bMatch = false;
      if (CommandParser.IsMatch(sReply))
      {
        Match matchRes = CommandParser.Match(sReply);
        if (matchRes != null)
        {
          // Only m_sFile is updated; m_oResp is left unchanged, so the reply event carries that
          // earlier value, which is null for a fresh command.
          m_sFile = matchRes.Groups["File"].Value;
          bMatch = true;
        }
      }
      return bMatch;
    }
  }
}
