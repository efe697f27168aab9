/*
 * Splits a TXT sentence into its talker, three two-digit fields, the message text and the
 * checksum, all read back as strings through GetParam.
 */
using System.Collections.Generic;


namespace MessageParser
{
  public class TXT_Parser : TelegramParser
  {
    public TXT_Parser()
    {

      m_ParamList = new List<CmdParams>();

      m_ParamList.Add(new CmdParams("Header"));
      m_ParamList.Add(new CmdParams("Total"));
      m_ParamList.Add(new CmdParams("Sentence"));
      m_ParamList.Add(new CmdParams("TxtId"));
      m_ParamList.Add(new CmdParams("Text"));
      m_ParamList.Add(new CmdParams("CheckSum"));

      // The text allows only letters, digits, spaces and colons, so any other punctuation stops a
      // match.
      ConfigureDecoder(@"\$(?<Header>[a-zA-Z][a-zA-Z])TXT,(?<Total>[0-9][0-9]),(?<Sentence>[0-9][0-9]),(?<TxtId>[0-9][0-9]),(?<Text>[A-Za-z0-9 :]+)\*(?<CheckSum>[a-zA-Z0-9][a-zA-Z0-9])\r\n");


    }

  }
}
