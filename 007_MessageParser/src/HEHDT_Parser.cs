/*
 * Extracts an unscaled heading from a heading sentence that may carry any two-letter talker.
 */
using System.Collections.Generic;

namespace MessageParser
{
  public class HEHDT_Parser : TelegramParser
  {
    public HEHDT_Parser()
    {
      //$HEHDT,246.0,T*32
      m_ParamList = new List<CmdParams>();

      m_ParamList.Add(new CmdParams("Heading"));

      // The heading needs digits on both sides of the point; the status letter and checksum are
      // matched but not stored.
      ConfigureDecoder(@"\$[a-zA-Z][a-zA-Z]HDT,(?<Heading>[0-9]+[\.][0-9]+),[a-zA-Z]\*[a-zA-Z0-9][a-zA-Z0-9]\r\n");

    }

  }
}
