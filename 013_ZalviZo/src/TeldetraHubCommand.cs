/*
 * Provides the shared machinery for hub commands: name-value parameter records, a base that builds
 * ordered parameter lists, and an abstract command that frames text into a binary packet, sends it
 * and decodes replies. Execute calls the subclass's CreateCommand, registers ReceiveReply with the
 * connection and writes the framed packet. Received bytes go to one static parser shared by all
 * commands; ReceiveTg, when subscribed to that parser, passes the telegram text to the subclass's
 * DecodeReply and, on success, detaches and raises the reply event with m_oResp. A command needs a
 * connection, and ConfigureDecoder must run before any DecodeReply that uses CommandParser.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using A5Wrapper;
using HubComms;
using Ixmebex.Communication;
using Ixmebex.HubHelper;

namespace ZalviZo
{
  /// <summary>
  /// Holds one 'name value' pair; isSet records whether a value was ever assigned, so a parameter
  /// built with only a name stays unset with an empty value.
  /// </summary>
  public class CmdParams
  {
    public CmdParams(string sName)
    {
      m_sName = sName;
    }
    public CmdParams(string sName, string newValue)
    {
      m_sName = sName;
      sValue = newValue;
    }

    public string sValue
    {
      get
      {
        return m_sValue;
      }
      // Any assignment, even an empty string, marks the parameter as set.
      set
      {
        m_sValue = value;
        m_bSet = true;
      }
    }
    public bool isSet
    {
      get
      {
        return m_bSet;
      }
    }

    private string m_sValue = "";
    public string m_sName = "";
    private bool m_bSet;
  };

  /// <summary>
  /// Accumulates parameters in insertion order; the nId constructor puts ID first and every setter
  /// appends, so repeated setters produce duplicate names.
  /// </summary>
  public class cfgParamsBase
  {
    public string sName
    {
      set
      {
        m_ParamList.Add(new CmdParams("NM", value));
      }
    }
    public string sTag
    {
      set
      {
        m_ParamList.Add(new CmdParams("TG", value));
      }
    }

    public cfgParamsBase(ushort nId)
    {
      m_ParamList = new List<CmdParams>();
      m_ParamList.Add(new CmdParams("ID", nId.ToString()));
    }

    public cfgParamsBase()
    {
      m_ParamList = new List<CmdParams>();
    }

    /// <summary>
    /// Returns a new array, but the CmdParams objects inside are shared, so SetParam on a command
    /// also changes the configurator's entries.
    /// </summary>
    public CmdParams[] GetParams()
    {
      return m_ParamList.ToArray();
    }

    protected List<CmdParams> m_ParamList;
  };

  public abstract class TeldetraHub_Command : Command
  {
    #region Public fields

    /// <summary>
    /// Identifies each command kind; ConvertToCmd compares reply text against these names exactly.
    /// </summary>
    public enum CommandMnemonics
    {
      InvalidCmd = 0,
      LoadCfg,
      SaveCfg,
      SaveAs,
      GetCfg,
      ConfigLogging,
      CfgPortLogging,
      ExitHub,
      GetStatus,
      ListFiles,
      ListSerial,
      LodestarCmd,
      LsCmdDirect,
      MonitorHub,
      NewPort,
      DeletePort,
      ConfigPort,
      ConnectPort,
      DisconnectPort,
      GetPort,
      MonitorPort,
      NewPipe,
      DeletePipe,
      ConfigPipe,
      GetPipe,
      EnablePipe,
      DisablePipe,
      FlushLogs
    }
    /// <summary>
    /// Lookup set for ConvertToCmd; InvalidCmd is not listed, so it is returned only as the
    /// fallback.
    /// </summary>
    public static object[] CommandList =
    {
      CommandMnemonics.ConfigLogging, CommandMnemonics.CfgPortLogging, CommandMnemonics.ConfigPipe,
      CommandMnemonics.ConfigPort, CommandMnemonics.ConnectPort, CommandMnemonics.DeletePipe, CommandMnemonics.DeletePort,
      CommandMnemonics.DisablePipe, CommandMnemonics.DisconnectPort, CommandMnemonics.EnablePipe, CommandMnemonics.ExitHub,
      CommandMnemonics.GetCfg, CommandMnemonics.GetPipe, CommandMnemonics.GetPort, CommandMnemonics.GetStatus,
      CommandMnemonics.ListFiles, CommandMnemonics.ListSerial, CommandMnemonics.LoadCfg, CommandMnemonics.LodestarCmd,
      CommandMnemonics.LsCmdDirect, CommandMnemonics.MonitorHub, CommandMnemonics.MonitorPort, CommandMnemonics.NewPipe,
      CommandMnemonics.NewPort, CommandMnemonics.SaveAs, CommandMnemonics.SaveCfg
    };

    public delegate void ReplyHandler(TeldetraHub_Command pSender, object pObj);

    #endregion

    #region Private fields

    protected CommandMnemonics m_CmdId = CommandMnemonics.InvalidCmd;
    /// <summary>
    /// Raw-text subclasses replace this default with TelegramUid(0, 0).
    /// </summary>
    protected TelegramUid m_TelegramUid = TelegramUid.Filter_Manager(); // Default TelegramUid : FM;
    protected Connection m_Connection;

    protected object m_oResp;

    /// <summary>
    /// Frame layout: 0xA5 start byte, message tag, length field, six zero timestamp bytes, payload,
    /// XOR checksum, then 0x5A end byte.
    /// </summary>
    private const byte StartA5 = 0xA5;
    /// <summary>
    /// Added to the payload length to form the length field written by SendTelegram.
    /// </summary>
    private const int MinPktLen = 13;
    private readonly byte[] m_EmptyTimestamp = new byte[6];
    private byte End5A = 0x5A;

    /// <summary>
    /// Static, so every command instance feeds bytes into the same parser and shares its telegram
    /// subscribers.
    /// </summary>
    protected static ParseByteStream s_Parser = new ParseByteStream();
    private Regex m_RegularExpression;
    protected List<CmdParams> m_ParamList;

    #endregion

    #region Construction/destruction

    public TeldetraHub_Command()
    {
    }

    public TeldetraHub_Command(Connection c)
    {
      m_Connection = c;
    }

    #endregion

    #region Public methods

    public CommandMnemonics CmdId
    {
      get { return m_CmdId; }
    }

    /// <summary>
    /// Null until ConfigureDecoder runs, so subclasses that call IsMatch set it in their
    /// constructor.
    /// </summary>
    protected Regex CommandParser
    {
      get { return m_RegularExpression; }
    }

    public abstract string CreateCommand();
    public virtual byte[] CreateBinary() { return null; }

    public virtual bool isBinary()
    {
      return false;
    }

    /// <summary>
    /// Returns the wire text including CRLF; BinarySend overrides it with a fixed name.
    /// </summary>
    public override string ToString()
    {
      return CreateCommand();
    }

    // Encapsulate routines to subscribe/unsubscribe/fire the notification event.
    protected event ReplyHandler m_Reply;
    public void SubscribeToReply(ReplyHandler ev)
    {
      m_Reply += ev;
    }
    public void UnsubscribeToReply(ReplyHandler ev)
    {
      m_Reply -= ev;
    }
    /// <summary>
    /// Invokes all subscribers synchronously on the calling thread; nothing happens when there are
    /// none.
    /// </summary>
    public void FireReply(TeldetraHub_Command pSender, object pObj)
    {
      if (m_Reply != null)
        m_Reply(pSender, pObj);
    }
    /// <summary>
    /// Returns true once the packet is handed to SendTelegram; with a null connection nothing is
    /// sent and false is returned. Registering the listener before writing means bytes that arrive
    /// right after the write still reach the parser.
    /// </summary>
    public override bool Execute()
    {
      var bSent = false;
      if (m_Connection != null)
      {
        string sCmd = CreateCommand();
        // ASCII encoding turns any character outside 0 to 127 into '?'.
        var enc = new System.Text.ASCIIEncoding();

        var tg = new Telegram();
        tg.Packet = enc.GetBytes(sCmd);
        tg.m_MsgTag = m_TelegramUid;
       
        m_Connection.AddListener(ReceiveReply);
        SendTelegram(tg);
        bSent = true;
      }
      return bSent;
    }
    #endregion

    #region protected methods

    public abstract bool DecodeReply(string sReply);
    /// <summary>
    /// Convert command mnemonics string to its CommandMnemonics conterpart
    /// </summary>
    /// <param name="sCmd">Command string embedded in Hub query response message</param>
    /// <returns></returns>
    protected CommandMnemonics ConvertToCmd(string sCmd)
    {
      CommandMnemonics theCmd = CommandMnemonics.InvalidCmd;
      foreach (CommandMnemonics cmd in CommandList)
      {
        // Find matching command from list of known commands
        if (sCmd == cmd.ToString())
        {
          theCmd = cmd;
          break;
        }
      }
      return theCmd;
    }

    #endregion

    #region Private methods

    // Transmit command
    public void SendTelegram(Telegram telegram)
    {
      if (telegram.HasData()) // Send via Hub command interface
      {
        var pkt = new List<byte>();
        pkt.Add(StartA5);
        pkt.AddRange(telegram.m_MsgTag.GetBytes());
        pkt.AddRange(HelperFunctions.ConvertToBytes((short)(telegram.Packet.Length + MinPktLen)));
        pkt.AddRange(m_EmptyTimestamp);
        pkt.AddRange(telegram.Packet);
        pkt.Add(CalculateChecksum(pkt));
        pkt.Add(End5A);
        m_Connection.Write(pkt.ToArray());
      }
    }

    /// <summary>
    /// XOR of all bytes: an empty list gives 0, and byte order does not affect the result.
    /// </summary>
    public static byte CalculateChecksum(List<byte> bList)
    {
      byte BasicTotal = 0;
      foreach (byte bVal in bList)
      {
        BasicTotal ^= bVal;
      }
      return BasicTotal;
    }

    /// <summary>
    /// Feeds each received byte, in order, to the shared parser, which assembles telegrams; it
    /// returns false on every call.
    /// </summary>
    protected virtual bool ReceiveReply(ref byte[] Data)
    {
      foreach (byte b in Data)
        s_Parser.ProcessByte(b);
      return false;
    }
    
    /// <summary>
    /// If DecodeReply fails, the listener and subscription stay in place, so a later reply can
    /// still complete the command; on success both are removed before FireReply runs.
    /// </summary>
    public void ReceiveTg(TelegramWrapper tg)
    {
      var enc = new System.Text.ASCIIEncoding();
      // Removing CRLF first means a telegram made only of line breaks is ignored without calling
      // DecodeReply.
      string s = enc.GetString(tg.m_Data).Replace("\r\n", "");
      if (!string.IsNullOrEmpty(s) && DecodeReply(s))
      {
        m_Connection.RemoveListener(ReceiveReply);
        s_Parser.UnsubscribeFromTelegramReceived(ReceiveTg);
        FireReply(this, m_oResp);
      }
    }
    

    #endregion

    #region Properties

    /// <summary>
    /// Configure Parse member to process query responses
    /// </summary>
    /// <param name="sRegularExpressionDecode">Regular expression to break down command query response</param>
    public void ConfigureDecoder(string sRegularExpressionDecode)
    {
      // IgnorePatternWhitespace makes literal spaces in a pattern ignored, so they must be
      // escaped; Singleline lets '.' match newlines, Multiline lets ^ and $ match at line breaks,
      // and an empty pattern matches every input.
      m_RegularExpression = new Regex(sRegularExpressionDecode,
                                      RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled |
                                      RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace |
                                      RegexOptions.CultureInvariant);

    }


    /// <summary>
    /// Returns the value of the first parameter with this exact name, or an empty string when the
    /// name is absent; m_ParamList is null in commands that never assign it, so these helpers need
    /// a command built from a configurator.
    /// </summary>
    public string GetParamValue(string sName)
    {
      string sRetVal = "";

      foreach (CmdParams cp in m_ParamList)
      {
        if (cp.m_sName == sName)
        {
          sRetVal = cp.sValue;
          break;
        }
      }
      return sRetVal;
    }
    /// <summary>
    /// As in GetParamValue, only the first entry with the name counts.
    /// </summary>
    protected bool IsParamSet(string sName)
    {
      bool bRetVal = false;
      foreach (CmdParams cp in m_ParamList)
      {
        if (cp.m_sName == sName)
        {
          bRetVal = cp.isSet;
          break;
        }
      }
      return bRetVal;
    }


    /// <summary>
    /// Unlike the lookups, updates every entry with the name, so duplicates all get the value;
    /// returns false and adds nothing when no entry exists.
    /// </summary>
    protected bool SetParam(string sName, string sValue)
    {
      bool bRetVal = false;
      foreach (CmdParams cp in m_ParamList)
      {
        if (cp.m_sName == sName)
        {
          cp.sValue = sValue;
          bRetVal = true;
        }
      }
      return bRetVal;
    }

    #endregion properties
  }
}
