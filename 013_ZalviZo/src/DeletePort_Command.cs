/*
 * Requests deletion of a port by ID with a DLPT line and stores the reply parsed as XML.
 */
using System;
using System.Xml;
using HubComms;

namespace ZalviZo
{
  public class DeletePort_Command : TeldetraHub_Command
  {
    private ushort m_nId;
    public DeletePort_Command(Connection c, ushort nId)
      : base(c)
    {
      m_nId = nId;
      m_CmdId = CommandMnemonics.DeletePort;
    }

    public override string CreateCommand()
    {
      string sCmd = string.Empty;
      // ID 0 produces an empty command; any other ID follows 'ID' directly with no space.
      if (m_nId > 0)
        sCmd = String.Format("DLPT:ID{0}\r\n", m_nId);
      return sCmd;

    }
    /// <summary>
    /// There is no try block here, so a reply that is not XML throws from LoadXml to the caller
    /// instead of returning false.
    /// </summary>
    public override bool DecodeReply(string sReply)
    {
      var bSuccess = true;
      var doc = new XmlDocument();
      doc.LoadXml(sReply);
      m_oResp = doc;
      return bSuccess;
    }
  }
}
