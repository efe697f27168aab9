/*
 * Extracts an unscaled heading from a THS sentence that may carry any two-letter talker.
 */
using System.Collections.Generic;

namespace MessageParser
{
  public class THS_Parser : TelegramParser
  {
    public THS_Parser()
    {
      //$INTHS,246.2,A*0F

      m_ParamList = new List<CmdParams>();

      m_ParamList.Add(new CmdParams("Heading"));

      // The status letter and checksum are matched but not stored.
      ConfigureDecoder(@"\$[a-zA-Z][a-zA-Z]THS,(?<Heading>[0-9]+[\.][0-9]+),[a-zA-Z]\*[a-zA-Z0-9][a-zA-Z0-9]\r\n");
    }

  }
}
