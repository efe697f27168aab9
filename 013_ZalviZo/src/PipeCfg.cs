/*
 * Builds pipe parameters after the ID entry: IN and OT port numbers and an FL filter, each
 * appended once per assignment in the order set.
 */
namespace ZalviZo
{
  public class PipeCfg : cfgParamsBase
  {
    public PipeCfg(ushort nId)
      : base(nId)
    {
    }
    public ushort InPort
    {
      set
      {
        m_ParamList.Add(new CmdParams("IN", value.ToString()));
      }
    }
    public ushort OutPort
    {
      set
      {
        m_ParamList.Add(new CmdParams("OT", value.ToString()));
      }
    }
    public string sFilter
    {
      set
      {
        m_ParamList.Add(new CmdParams("FL", value));
      }
    }
  }
}
