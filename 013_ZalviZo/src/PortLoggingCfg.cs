/*
 * Builds per-port logging parameters for CFPL: after the ID entry it appends the SF suffix, PD
 * period and FG flags in the order the setters are used.
 */
namespace ZalviZo
{
  public class PortLoggingCfg : cfgParamsBase
  {
    public PortLoggingCfg(ushort nId)
      : base(nId)
    {
    }

    public string sLogSuffix
    {
      set
      {
        m_ParamList.Add(new CmdParams("SF", value));
      }
    }
    public string sLogPeriod
    {
      set
      {
        m_ParamList.Add(new CmdParams("PD", value));
      }
    }
    public string sLogFlags
    {
      set
      {
        m_ParamList.Add(new CmdParams("FG", value));
      }
    }
  }
}
