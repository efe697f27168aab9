/*
 * Requests deletion of a pipe by ID with a DLPP line and records the reply parsed as XML.
 */
using System;
using System.Xml;
using HubComms;

namespace ZalviZo
{
  public class DeletePipe_Command : TeldetraHub_Command
  {
    private ushort m_nId;
    public DeletePipe_Command(Connection c, ushort nId)
      : base(c)
    {
      m_nId = nId;
      m_CmdId = CommandMnemonics.DeletePipe;
    }

    public override string CreateCommand()
    {
      string sCmd = string.Empty;
      // An ID of 0 yields an empty string instead of a command line; ID 4 gives 'DLPP:ID4' plus
      // CRLF, with no space after ID.
      if (m_nId > 0)
        sCmd = String.Format("DLPP:ID{0}\r\n", m_nId);
      return sCmd;

    }
    public override bool DecodeReply(string sReply)
    {
      var bSuccess = true;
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
        bSuccess = false;
      }
      return bSuccess;
    }
    public XmlDocument m_Doc;
  }
}
