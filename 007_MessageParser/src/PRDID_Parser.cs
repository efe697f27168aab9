/*
 * Reads pitch, roll and heading, in that order, from a PRDID sentence, unscaled.
 */
using System.Collections.Generic;

namespace MessageParser
{
  public class PRDID_Parser : TelegramParser
  {
    public PRDID_Parser()
    {
//$PRDID,-0.21,-0.09,320.38*6B

      m_ParamList = new List<CmdParams>();

      m_ParamList.Add(new CmdParams("Heading"));
      m_ParamList.Add(new CmdParams("Roll"));
      m_ParamList.Add(new CmdParams("Pitch"));

      // Each value needs exactly two decimals, and only pitch and roll may be negative.
      ConfigureDecoder(@"\$PRDID,(?<Pitch>\-?[0-9]+[\.][0-9][0-9]),(?<Roll>\-?[0-9]+[\.][0-9][0-9]),(?<Heading>[0-9]+[\.][0-9][0-9])\*[0-9a-zA-Z][0-9a-zA-Z]\r\n");

    }

  }
}
