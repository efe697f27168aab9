/*
 * Asks the hub to connect the port with the given ID by sending 'CNPT:ID n' and accepts the reply
 * once it loads as an XML document.
 */
using System;
using System.Xml;
using HubComms;

namespace ZalviZo
{
  public class ConnectPort_Command : TeldetraHub_Command
  {
    private ushort m_nId;
    public ConnectPort_Command(Connection c, ushort nId)
      : base(c)
    {
      m_nId = nId;
      m_CmdId = CommandMnemonics.ConnectPort;
    }

    public override string CreateCommand()
    {
      return String.Format("CNPT:ID {0}\r\n", m_nId);
    }
    /// <summary>
    /// A reply that is not XML returns false, so ReceiveTg keeps the listener registered and waits
    /// for a later reply.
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
