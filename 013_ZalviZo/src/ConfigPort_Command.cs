/*
 * Checks and sends the CFPT port configuration, formed from a cfgParamsBase such as SerialCfg,
 * ServerCfg or ClientCfg, and keeps the reply once it parses as XML.
 */
using HubComms;
using System;
using System.Collections.Generic;
using System.Xml;

namespace ZalviZo
{
  public class ConfigPort_Command : TeldetraHub_Command
  {
    /// <summary>
    /// Counts parameters whose value was assigned and returns true as soon as two are found; an ID
    /// plus an NM name passes, while an ID alone or an empty list returns false.
    /// </summary>
    public static bool IsValidParams(cfgParamsBase cpb)
    {
      int iCount = 0;
      bool bIsValid = false;
      foreach (CmdParams cp in cpb.GetParams())
      {
        if (cp.isSet)
          iCount++;
        // There must be at least a Name + (Id, Tag)
        if (iCount > 1)
        {
          bIsValid = true;
          break;
        }
      }
      return bIsValid;
    }

    public ConfigPort_Command(Connection c, cfgParamsBase cpb)
      : base(c)
    {
      m_ParamList = new List<CmdParams>(cpb.GetParams());
      m_CmdId = CommandMnemonics.ConfigPort;
    }
    public override string CreateCommand()
    {
      // CFPT:ID 1,BD 9600,DT 8,PR NONE,RT 0,UD FALSE,NM 485_Encoder,IP 127.0.0.1,SK 8103,

      string sCmdPacket = "CFPT:";
      // Emits each parameter as 'name value,' in insertion order; duplicate names from repeated
      // setters are all written.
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
