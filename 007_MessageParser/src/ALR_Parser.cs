using System.Collections.Generic;

namespace MessageParser
{
  /// <summary>
  /// Alarm sentence; each named group in the pattern must match a CmdParams name to be read back.
  /// </summary>
  public class ALR_Parser : TelegramParser
  {
    public ALR_Parser()
    {
    /*
    0:$AGALR,140359.91,020,A,V,RBR Temp Low*61
    1:$AGALR,152914.06,010,A,V,Ext Depth received*64
    2:$AGALR,152939.53,010,A,V,Ext Depth received*64
    3:$AGALR,152950.75,011,A,V,Ext Position received*64

    format: $<source><Command>,hhmmss.xx, Nz, p, , x, RZ,IIID*hh<CR><LF>
    hhmmss.xx : UTC time (hours, minutes, seconds.centiseconds) 
    Nz - Unacknowledged alarm number (1 to 60)
    p - Alarm state: A = alarm condition exists, O = condition no longer exists
    x - Acknowledge state: A = acknowledged, V = not acknowledged.
    action - RZ = repeat alarm, RO = reset alarm, SR = silence alarm, AA = acknowledge alarm (not used in PC operation)
    string - System provided error string, max 46 characters. 
    118 - Quality indicator   
    ddd - alarm content
    hh - checksum
    */

      m_ParamList = new List<CmdParams>();

      // Order here only sets lookup order; values are filled by group name, not by position.
      m_ParamList.Add(new CmdParams("Header"));
      m_ParamList.Add(new CmdParams("Hours"));
      m_ParamList.Add(new CmdParams("Minutes"));
      m_ParamList.Add(new CmdParams("Seconds"));
      m_ParamList.Add(new CmdParams("CentiSecs"));
      m_ParamList.Add(new CmdParams("AlarmNo"));
      m_ParamList.Add(new CmdParams("Condition"));
      m_ParamList.Add(new CmdParams("AckState"));
      m_ParamList.Add(new CmdParams("Text"));
      m_ParamList.Add(new CmdParams("CheckSum"));

      // Condition and AckState accept only A or V, and Text allows letters, digits, space and
      // :=.() only, so any other character makes the whole sentence fail. The sentence must end in
      // CRLF.
      ConfigureDecoder(@"\$(?<Header>[a-zA-Z][a-zA-Z])ALR,(?<Hours>[0-9][0-9])(?<Minutes>[0-9][0-9])(?<Seconds>[0-9][0-9])[\.](?<CentiSecs>[0-9][0-9]),(?<AlarmNo>[0-9]+),(?<Condition>[AV]),(?<AckState>[AV]),(?<Text>[A-Za-z0-9 :=.()]+)\*(?<CheckSum>[a-zA-Z0-9][a-zA-Z0-9])\r\n");

    }

  }

}
