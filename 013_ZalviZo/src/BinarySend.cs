/*
 * Wraps a caller-supplied byte array as a hub command that flags itself binary and returns those
 * bytes from CreateBinary, with an empty text form and the LodestarCmd mnemonic.
 */
using Ixmebex.HubHelper;
using HubComms;

namespace ZalviZo
{
  public class BinarySend : TeldetraHub_Command
  {
    public override bool isBinary()
    {
      return true;
    }
    public BinarySend(Connection c, byte[] Msg, string sName)
      : base(c)
    {
      m_Msg = Msg;
      m_sName = sName;
      m_TelegramUid = new TelegramUid(0, 0);
      ConfigureDecoder("");
      m_CmdId = CommandMnemonics.LodestarCmd;
    }
    public override string CreateCommand() { return string.Empty; }
    public override byte[] CreateBinary() { return m_Msg; }
    public override string ToString() { return m_sName; }
    /// <summary>
    /// Unlike the base, received bytes are not passed to the shared parser, so no reply can ever
    /// complete this command.
    /// </summary>
    protected override bool ReceiveReply(ref byte[] Data)
    {
      return false;
    }

    public override bool DecodeReply(string sReply)
    {
      return false;
    }
    private byte[] m_Msg;
    private string m_sName = "Binary";
  }
}
