/*
 * Requests the serial port list with LSSR and accepts only replies that contain 'SerialList' and
 * also parse as XML.
 */
using System;
using System.Xml;
using Ixmebex.HubHelper;
using HubComms;

namespace ZalviZo
{
  public class ListSerial_Command : TeldetraHub_Command
  {
    public ListSerial_Command(Connection c)
      : base(c)
    {
      m_CmdId = CommandMnemonics.ListSerial;
    }
    public override string CreateCommand() { return "LSSR:\r\n"; }

    public override bool DecodeReply(string sReply)
    {
      var bSuccess = false;
      try
      {
        // The case-sensitive 'SerialList' check rejects any other reply before parsing, so an XML
        // document without that text still returns false.
        if (!string.IsNullOrEmpty(sReply) && sReply.Contains("SerialList"))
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
