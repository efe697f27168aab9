/*
 * Reads roll and pitch from a PHTRO sentence, unscaled; the first value goes to Pitch and the
 * second to Roll.
 */
using System.Collections.Generic;

namespace MessageParser
{
  public class PHTRO_Parser : TelegramParser
  {
    public PHTRO_Parser()
    {
      //$PHTRO,-0.49,M,-2.36,T*5E

      m_ParamList = new List<CmdParams>();

      m_ParamList.Add(new CmdParams("Roll"));
      m_ParamList.Add(new CmdParams("Pitch"));

      ConfigureDecoder(@"\$PHTRO,(?<Pitch>[-0-9]+[\.][0-9]+),(?<a2>[MP]),(?<Roll>[-0-9]+[\.][0-9]+),(?<a4>[BT])\*[a-zA-Z0-9][a-zA-Z0-9]\r\n");

    }

  }
}
