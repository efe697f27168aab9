/*
 * Adds network endpoint settings to a port configuration: the IP address as text, the socket
 * number SK and a UDP flag written as True or False.
 */
using System.Net;

namespace ZalviZo
{
  public class NetCfg : cfgParamsBase
  {
    public NetCfg(ushort nId)
      : base(nId)
    {
    }
    public IPAddress IpAddress
    {
      set
      {
        m_ParamList.Add(new CmdParams("IP", value.ToString()));
      }
    }
    public uint SocketId
    {
      set
      {
        m_ParamList.Add(new CmdParams("SK", value.ToString()));
      }
    }
    public bool bUdp
    {
      set
      {
        m_ParamList.Add(new CmdParams("UD", value.ToString()));
      }
    }
  }
}
