/*
 * Plain holder of name, format and type strings, all empty by default.
 */
using HubComms;

namespace ZalviZo
{
  public class NewPortCmdParams
  {
    public NewPortCmdParams()
    {
    }
    public string m_sName = "";
    public string m_sFormat = "";
    public string m_sType = "";
  };

}
