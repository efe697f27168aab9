/*
 * Builds the CFPL port-logging line from a PortLoggingCfg's parameters and treats a reply as
 * accepted only when it loads as XML, keeping the document as the response.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using HubComms;

namespace ZalviZo
{
  public class CfgPortLogging_Command : TeldetraHub_Command
  {
    public CfgPortLogging_Command(Connection c, PortLoggingCfg cpb)
      : base(c)
    {
      m_ParamList = new List<CmdParams>(cpb.GetParams());
      m_CmdId = CommandMnemonics.CfgPortLogging;
    }
    public override string CreateCommand()
    {
      // CFPL:ID 1,SF .txt,PD 0,FG Date Time Bytes Chksum,NM NmeaRaw,

      string sCmdPacket = "CFPL:";
      // Each parameter becomes 'name value,' in the order the setters were called, starting with
      // ID, so the line ends with a comma before CRLF.
      foreach (CmdParams cp in m_ParamList)
        sCmdPacket += string.Format("{0} {1},", cp.m_sName, cp.sValue);
      sCmdPacket += "\r\n";
      return sCmdPacket;
    }

    /// <summary>
    /// A parse failure is swallowed and returns false, leaving m_oResp as it was.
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
