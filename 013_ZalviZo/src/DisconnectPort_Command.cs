/*
 * Sends 'DSPT:ID n' to disconnect a port and treats the first reply that parses as XML as
 * completion, storing it in m_Doc and m_oResp.
 */
using System;
using System.Xml;
using HubComms;

namespace ZalviZo
{
  public class DisconnectPort_Command : TeldetraHub_Command
  {
    public DisconnectPort_Command(Connection c, ushort nId)
      : base(c)
    {
      m_nId = nId;
      m_CmdId = CommandMnemonics.DisconnectPort;
    }
    public override string CreateCommand()
    {
      return String.Format("DSPT:ID {0}\r\n", m_nId);
    }

    /// <summary>
    /// Parse errors are swallowed and return false, so ReceiveTg leaves the listener in place for
    /// another reply.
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
    private ushort m_nId;
  }
}
