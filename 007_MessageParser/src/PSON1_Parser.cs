/*
 * Decodes six fixed-width motion fields from a colon-led line and scales every value, heading
 * included, by 1/1000.
 */
using System.Collections.Generic;

namespace MessageParser
{
  public class PSON1_Parser : TelegramParser
  {
    public PSON1_Parser()
    {
      //$PSON1 
      //:R 1422O7XOO0R  4385O2XOO0R -0110O5XOO0R  0258O0XOO0R -0166O6XOO0R  2135O2XOO0Ra
      
      m_ParamList = new List<CmdParams>();

      m_ParamList.Add(new CmdParams("Heading"));
      m_ParamList.Add(new CmdParams("Surge"));
      m_ParamList.Add(new CmdParams("Sway"));
      m_ParamList.Add(new CmdParams("Roll"));
      m_ParamList.Add(new CmdParams("Pitch"));
      m_ParamList.Add(new CmdParams("Heave"));
      
      // Each field is a space or minus followed by six digits, and one trailing letter plus CR LF
      // must follow.
      ConfigureDecoder(":(?<Surge>[\\s-][0-9][0-9][0-9][0-9][0-9][0-9])(?<Sway>[\\s-][0-9][0-9][0-9][0-9][0-9][0-9])(?<Heave>[\\s-][0-9][0-9][0-9][0-9][0-9][0-9])(?<Roll>[\\s-][0-9][0-9][0-9][0-9][0-9][0-9])(?<Pitch>[\\s-][0-9][0-9][0-9][0-9][0-9][0-9])(?<Heading>[\\s-][0-9][0-9][0-9][0-9][0-9][0-9])[A-Za-z]\r\n");


    }
    public override double dGetParam(string sName)
    {
      // For example, -001234 gives -1.234, and an unset name gives 0.
      return base.dGetParam(sName) / 1000.0;
    }
  }
}
