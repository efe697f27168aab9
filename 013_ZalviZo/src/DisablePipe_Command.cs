/*
 * Sends 'DSPP:ID n' to disable a pipe and treats an XML-parsable reply as completion, keeping the
 * document in m_Doc and m_oResp.
 */
using System;
using System.Xml;
using HubComms;

namespace ZalviZo
{
  public class DisablePipe_Command : TeldetraHub_Command
  {
    public DisablePipe_Command(Connection c, ushort nId)
      : base(c)
    {
      m_nId = nId;
      m_CmdId = CommandMnemonics.DisablePipe;
    }
    public override string CreateCommand()
    {
      return String.Format("DSPP:ID {0}\r\n", m_nId);
    }

    /// <summary>
    /// Parse errors are swallowed and return false, so the command stays subscribed for another
    /// reply.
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
