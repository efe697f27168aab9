/*
 * Decodes a PSONTMS time sentence into LodestarTime, UTC time, time source and validity, returning
 * the numbers unscaled.
 */
using System.Collections.Generic;

namespace MessageParser
{
  public class PSONTMS_Parser : TelegramParser
  {
    public PSONTMS_Parser()
    {
      //$PSONTMS message used to time-synchronise all the systems after receiving ZDA telegram
      //$PSONTMS,-0.314,1586362147.733,1,A*77

      m_ParamList = new List<CmdParams>();

      m_ParamList.Add(new CmdParams("LodestarTime"));
      m_ParamList.Add(new CmdParams("UTCTime"));
      m_ParamList.Add(new CmdParams("TimeSource"));
      m_ParamList.Add(new CmdParams("Validity"));

      // Any leading text is allowed and nothing after Validity is checked; the sample gives
      // UTCTime 1586362147.733 and Validity A.
      ConfigureDecoder(@".*(\$PSONTMS,(?<LodestarTime>[-+]?[0-9]*\.?[0-9]+),(?<UTCTime>[-+]?[0-9]*\.?[0-9]+),(?<TimeSource>\d*),(?<Validity>[VA]))");
    }
    public override double dGetParam(string sName)
    {
      return base.dGetParam(sName);
    }
  }
}
