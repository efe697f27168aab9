/*
 * Decodes heave, roll and pitch from a colon-led motion line, scaling each value by 1/100.
 */
using System.Collections.Generic;

namespace MessageParser
{
  public class TSS1_Parser : TelegramParser
  {
    public TSS1_Parser()
    {
      
      m_ParamList = new List<CmdParams>();

      m_ParamList.Add(new CmdParams("Roll"));
      m_ParamList.Add(new CmdParams("Pitch"));
      m_ParamList.Add(new CmdParams("Heave"));

      // The two hex groups are matched and then dropped; a Heave of -0123 reads as -1.23.
      ConfigureDecoder(@":(?<a1>[a-fA-F0-9][a-fA-F0-9])(?<a2>[a-fA-F0-9][a-fA-F0-9][a-fA-F0-9][a-fA-F0-9])\s(?<Heave>[\s-][0-9][0-9][0-9][0-9])(?<a4>[a-zA-Z])(?<Roll>[\s-][0-9][0-9][0-9][0-9])(?<Pitch>\s[\s-][0-9][0-9][0-9][0-9])\r\n");
    }

    public override double dGetParam(string sName)
    {
      return base.dGetParam(sName) / 100.0;
    }
  }
}
