/*
 * Network configuration for a client endpoint that can also add an RT retry flag written as True
 * or False.
 */
namespace ZalviZo
{
  public class ClientCfg : NetCfg
  {
    public ClientCfg(ushort nId)
      : base(nId)
    {
    }
    public bool bRetry
    {
      set
      {
        m_ParamList.Add(new CmdParams("RT", value.ToString()));
      }
    }
    public override string ToString()
    {
      return "Client";
    }
  }
}
