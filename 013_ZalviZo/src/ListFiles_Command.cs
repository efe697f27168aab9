/*
 * Asks the hub for its file list with LSFL and keeps the XML reply as the response document.
 */
using System;
using System.Xml;
using Ixmebex.HubHelper;
using HubComms;

namespace ZalviZo
{
  public class ListFiles_Command : TeldetraHub_Command
  {
    public ListFiles_Command(Connection c)
      : base(c)
    {
      m_CmdId = CommandMnemonics.ListFiles;
    }
    public override string CreateCommand() { return "LSFL:\r\n"; }

    public override bool DecodeReply(string sReply)
    {
      var bMatch = false;
      try
      {
        // After CRLF pairs are removed, an empty reply is rejected before parsing; any other
        // non-XML text returns false through the swallowed exception.
        sReply = sReply.Replace("\r\n", "");
        if (!string.IsNullOrEmpty(sReply))
        {
          m_Doc = new XmlDocument();
          m_Doc.LoadXml(sReply);
          m_oResp = m_Doc;
          bMatch = true;
        }
      }
      catch (Exception)
      {
      }
      return bMatch;
    }

    public XmlDocument m_Doc;
  }
}
