/*
 * Creates a pipe by sending NWPP with a name, input and output port numbers and a filter tag from
 * a NewPipeCmdParams holder, then keeps the hub's XML reply.
 */
using System;
using System.Xml;
using HubComms;

namespace ZalviZo
{
  public class NewPipeCmdParams
  {
    public NewPipeCmdParams()
    {
    }
    public string m_sName = "";
    public ushort m_nInPort = 0;
    public ushort m_nOutPort = 0;
    /// <summary>
    /// Tag sent as the FL value when the caller leaves it unchanged.
    /// </summary>
    public string m_Tag = "0000";
  };

  public class NewPipe_Command : TeldetraHub_Command
  {
    private NewPipeCmdParams m_Params;

    public NewPipe_Command(Connection c, NewPipeCmdParams sc)
      : base(c)
    {
      m_Params = sc;
      m_CmdId = CommandMnemonics.NewPipe;
    }




    public override string CreateCommand()
    {
      string sCmd = string.Empty;
      // A null parameter object yields an empty command; otherwise values follow their keys with
      // no space, e.g. 'NWPP:NMP1,IN21000,OT23000,FL0000'.
      if (m_Params != null)
      {
        //NWPP:NM Para_proc,IN 21000,OT 23000,FL D21

        sCmd = String.Format("NWPP:NM{0},IN{1},OT{2},FL{3}\r\n", m_Params.m_sName, m_Params.m_nInPort, m_Params.m_nOutPort,
                                 m_Params.m_Tag);
      }
      return sCmd;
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
