using System.Collections.Generic;

namespace MessageParser
{
  public class TSS3_Parser : TelegramParser
  {
    public TSS3_Parser()
    {
      // TSS3
      //:R -7956  134F  0126  -8068
      //:R +6821  055F -0128  +4822
      //:R +0010  037F -0205  +2255

      m_ParamList = new List<CmdParams>();

      m_ParamList.Add(new CmdParams("Roll"));
      m_ParamList.Add(new CmdParams("Pitch"));
      m_ParamList.Add(new CmdParams("Heave"));

      // Heave, roll and pitch each take a space, plus or minus sign; values are scaled by 1/1000.
      ConfigureDecoder(@":R(?<a1>[\s+-][0-9][0-9][0-9][0-9])\s(?<Heave>[\s+-][0-9][0-9][0-9][0-9])(?<a3>[HhFf])(?<Roll>[\s+-][0-9][0-9][0-9][0-9])\s(?<Pitch>[\s+-][0-9][0-9][0-9][0-9])\r\n");
    }

    public override double dGetParam(string sName)
    {
      return base.dGetParam(sName) / 1000.0;
    }
  }
}
