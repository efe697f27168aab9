/*
 * Builds the CFPP pipe configuration line from any cfgParamsBase, such as a PipeCfg holding ID,
 * IN, OT and FL, and keeps the hub's XML reply as the response.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using HubComms;

namespace ZalviZo
{
  public class ConfigPipe_Command : TeldetraHub_Command
  {
    public ConfigPipe_Command(Connection c, cfgParamsBase cpb)
      : base(c)
    {
      m_ParamList = new List<CmdParams>(cpb.GetParams());
      m_CmdId = CommandMnemonics.ConfigPipe;
    }

    // CFPP:ID 2,IN 21000,OT 23000,PD 021 [065 066],

    public override string CreateCommand()
    {
      string sCmdPacket = "CFPP:";
      foreach (CmdParams cp in m_ParamList)
        sCmdPacket += string.Format("{0} {1},", cp.m_sName, cp.sValue);
      sCmdPacket += "\r\n";
      return sCmdPacket;
    }

    public override bool DecodeReply(string sReply)
    {
      // Starts true, but the catch resets it, so only a successful XML load returns true.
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
