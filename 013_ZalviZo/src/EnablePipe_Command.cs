/*
 * Sends 'ENPP:ID n' to enable a pipe and treats the first reply that loads as XML as completion,
 * keeping the document in m_Doc and m_oResp.
 */
using System;
using System.Xml;
using HubComms;

namespace ZalviZo
{
  public class EnablePipe_Command : TeldetraHub_Command
  {
    private ushort m_nId;
    public EnablePipe_Command(Connection c, ushort nId)
      : base(c)
    {
      m_nId = nId;
      m_CmdId = CommandMnemonics.EnablePipe;
    }
    public override string CreateCommand()
    {
      return String.Format("ENPP:ID {0}\r\n", m_nId);
    }

    /// <summary>
    /// Any parse error is swallowed and returns false, so the command keeps listening.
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
