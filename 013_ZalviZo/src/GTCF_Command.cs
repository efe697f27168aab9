/*
 * Fetches the hub configuration with 'gtcf:' and, once the reply loads as XML, keeps it in m_Doc
 * and as the response object.
 */
using System;
using System.Xml;
using Ixmebex.HubHelper;
using HubComms;

namespace ZalviZo
{
  public class GTCF_Command : TeldetraHub_Command
  {
    public GTCF_Command(Connection c)
      : base(c)
    {
      m_CmdId = CommandMnemonics.GetCfg;
    }
    public override string CreateCommand() { return "gtcf:\r\n"; }

    /// <summary>
    /// No decoder pattern is used; success depends only on the reply being well-formed XML.
    /// </summary>
    public override bool DecodeReply(string sReply)
    {
      var bSuccess = false;
      try
      {
        sReply.Replace("\r\n", "");
        m_Doc = new XmlDocument();
        m_Doc.LoadXml(sReply);
        m_oResp = m_Doc;
        bSuccess = true;
      }
      catch (Exception)
      {
      }
      return bSuccess;
    }
    public XmlDocument m_Doc;
  }
}
