using System.Collections.Generic;

namespace MessageParser
{
  /// <summary>
  /// Heading is five digits and is divided by 100 like the other fields, so 04930 reads as 49.3.
  /// </summary>
  public class HHRP2_Parser : TelegramParser
  {
    public HHRP2_Parser()
    {
      //sample telegram
      //:049301C 0104F  -0047   -0034
      // 0490 = heading x 10
      // 01C = heave in mm
      // 0104 = roll x 100
      // F    = ?? appears with data that is not registering as good??
      // -0047 = pitch x 100
      // -0034 = heave in mm again
      //sample  = ":049301C 0104F  -0047   -0034fF\r\n"

      m_ParamList = new List<CmdParams>();

      m_ParamList.Add(new CmdParams("Heading"));
      m_ParamList.Add(new CmdParams("Roll"));
      m_ParamList.Add(new CmdParams("Pitch"));
      m_ParamList.Add(new CmdParams("Heave"));

      // Roll takes a space or minus as its sign character; the trailing heave field in the sample
      // is not captured.
      ConfigureDecoder(@":(?<Heading>[0-9][0-9][0-9][0-9][0-9])[ ]+(?<Heave>[-]?[0-9][0-9][0-9][0-9])(?<a3>[HhFf])(?<Roll>[ -][0-9][0-9][0-9][0-9])[ ]+(?<Pitch>[-]?[0-9][0-9][0-9][0-9])[a-zA-Z]\r\n");

    }
    public override double dGetParam(string sName)
    {
      // Every value, including Heading, is scaled by 1/100; an unset field gives 0.
      return base.dGetParam(sName) / 100.0;
    }
  }
}
