/*
 * Sends the CFLG logging configuration built from a LogCfgParams list and counts any reply that
 * loads as XML as success.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using HubComms;

namespace ZalviZo
{
  public class ConfigLogging_Command : TeldetraHub_Command
  {
    public ConfigLogging_Command(Connection c, LogCfgParams cpb)
      : base(c)
    {
      m_ParamList = new List<CmdParams>(cpb.GetParams());
      m_CmdId = CommandMnemonics.ConfigLogging;
    }
    public override string CreateCommand()
    {
      // CFLG:DR C:/LOGS,PD 0,SZ 50,

      string sCmdPacket = "CFLG:";
      // LogCfgParams adds no ID entry, so the line starts directly with the first setter used,
      // e.g. 'CFLG:DR C:/LOGS,PD 0,SZ 50,' for DR, PD, SZ.
      foreach (CmdParams cp in m_ParamList)
        sCmdPacket += string.Format("{0} {1},", cp.m_sName, cp.sValue);
      sCmdPacket += "\r\n";
      return sCmdPacket;
    }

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
