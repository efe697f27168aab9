/*
 * Queries hub status with 'gtst:' and keeps the reply parsed as XML as the response.
 */
using System;
using System.Xml;
using Ixmebex.HubHelper;
using HubComms;

namespace ZalviZo
{
  public class GTST_Command : TeldetraHub_Command
  {
    public GTST_Command(Connection c)
      : base(c)
    {
      m_CmdId = CommandMnemonics.GetStatus;
    }
    public override string CreateCommand() { return "gtst:\r\n"; }

    public override bool DecodeReply(string sReply)
    {
      var bSuccess = false;
      try
      {
        // Line breaks are stripped first, so a reply made only of CRLF counts as empty and returns
        // false without a parse attempt.
        sReply = sReply.Replace("\r\n", "");
        if (!string.IsNullOrEmpty(sReply))
        {
          m_Doc = new XmlDocument();
          m_Doc.LoadXml(sReply);
          m_oResp = m_Doc;
          bSuccess = true;
        }
      }
      catch (Exception)
      {
      }
      return bSuccess;
    }

    public XmlDocument m_Doc;
  }
}
