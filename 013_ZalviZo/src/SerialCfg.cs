/*
 * Collects serial port settings PT, BD, DT, ST and PR as strings after the ID entry, for the CFPT
 * command.
 */
namespace ZalviZo
{
  public class SerialCfg : cfgParamsBase
  {
    public SerialCfg(ushort nId)
      : base(nId)
    {
    }

    public string PortId
    {
      set
      {
        // Values are passed on as given; assigning the same setter twice appends a second entry,
        // and CreateCommand writes both.
        m_ParamList.Add(new CmdParams("PT", value));
      }
    }
    public string Baud
    {
      set
      {
        m_ParamList.Add(new CmdParams("BD", value));
      }
    }
    public string Data
    {
      set
      {
        m_ParamList.Add(new CmdParams("DT", value));
      }
    }
    public string Stop
    {
      set
      {
        m_ParamList.Add(new CmdParams("ST", value));
      }
    }
    public string Parity
    {
      set
      {
        m_ParamList.Add(new CmdParams("PR", value));
      }
    }

    /// <summary>
    /// Returns the kind of configuration, not its contents.
    /// </summary>
    public override string ToString()
    {
      return "Serial";
    }
  }
}
