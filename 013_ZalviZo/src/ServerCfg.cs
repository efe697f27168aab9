/*
 * Network configuration for a listening server endpoint that adds an MC maximum-connections limit.
 */
namespace ZalviZo
{
  public class ServerCfg : NetCfg
  {
    public ServerCfg(ushort nId)
      : base(nId)
    {
    }

    public ushort MaxConnections
    {
      set
      {
        m_ParamList.Add(new CmdParams("MC", value.ToString()));
      }
    }
    public override string ToString()
    {
      return "Server";
    }
  }
}
