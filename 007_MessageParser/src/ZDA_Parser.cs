/*
 * Decodes a ZDA time sentence into hour, minute, second, fraction, day, month and year, returned
 * unscaled.
 */
using System.Collections.Generic;

namespace MessageParser
{
  public class ZDA_Parser : TelegramParser
  {
    public ZDA_Parser()
    {
      //$GPZDA,084523.20,24,04,2015,00,00*50

      m_ParamList = new List<CmdParams>();

      m_ParamList.Add(new CmdParams("Hour"));
      m_ParamList.Add(new CmdParams("Minute"));
      m_ParamList.Add(new CmdParams("Second"));
      m_ParamList.Add(new CmdParams("Milliseconds"));
      m_ParamList.Add(new CmdParams("Day"));
      m_ParamList.Add(new CmdParams("Month"));
      m_ParamList.Add(new CmdParams("Year"));

      // The fraction group keeps its leading point, so .20 reads as 0.2, and a time without a
      // point does not match.
      ConfigureDecoder(@".*(\$.+ZDA,(?<Hour>\d{2})(?<Minute>\d{2})(?<Second>\d{2})(?<Milliseconds>\.\d*),(?<Day>\d{2}),(?<Month>\d{2}),(?<Year>\d{4}))");

    }

    public override double dGetParam(string sName)
    {
      return base.dGetParam(sName);
    }

  }
}
