/*
 * Collects the DR, PD and SZ logging parameters for CFLG; it starts with no ID entry, and each
 * setter appends a new pair in call order.
 */
namespace ZalviZo
{
  public class LogCfgParams : cfgParamsBase
  {
    public LogCfgParams()
    {
    }
    public string sLogPath
    {
      set
      {
        m_ParamList.Add(new CmdParams("DR", value));
      }
    }
    public string sLogPeriod
    {
      set
      {
        m_ParamList.Add(new CmdParams("PD", value));
      }
    }
    public string sLogSize
    {
      set
      {
        m_ParamList.Add(new CmdParams("SZ", value));
      }
    }
  }
}
