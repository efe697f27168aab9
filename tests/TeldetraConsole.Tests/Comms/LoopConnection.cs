/*
 * A test double for Connection that records each written buffer in Written, in order, instead of
 * sending it, and hands bytes given to Feed to the base DataReceived as if they had arrived. Open
 * and GetCounters do nothing, and the nested config reports the name "loop", no logging, and the
 * format given to the constructor.
 */
using System.Collections.Generic;
using HubComms;

namespace TeldetraConsole.Tests.Comms
{
  /// <summary>A link that keeps what formatters write and feeds bytes in as if received.</summary>
  internal class LoopConnection : Connection
  {
    public readonly List<byte[]> Written = new List<byte[]>();

    public LoopConnection(StreamFormat f) : base(new Cfg { Format = f }) { }

    public override void Open() { }
    public override void GetCounters(ref int nReceivedBytes, ref int nSentBytes) { }
    public override void Write(byte[] data) { Written.Add(data); }
    /// <summary>
    /// The parameter variable is what goes by ref, so if DataReceived reassigns it, the caller's
    /// own array variable is left as it was.
    /// </summary>
    public void Feed(byte[] data) { DataReceived(ref data); }

    private class Cfg : IPortConfig
    {
      public StreamFormat Format;
      public string GetName() { return "loop"; }
      public void SetName(string s) { }
      public StreamFormat GetFormat() { return Format; }
      public void SetFormat(StreamFormat sf) { Format = sf; }
      public bool GetLogging() { return false; }
      public void SetLogging(bool b) { }
      public string GetLogSuffix() { return "loop"; }
      public void SetLogSuffix(string s) { }
      public int GetLogFlags() { return 0; }
      public void SetLogFlags(int f) { }
      public ushort GetLogPeriod() { return 10; }
      public void SetLogPeriod(ushort nPeriod) { }
      /// <summary>
      /// True only for the format passed to the constructor or last given to SetFormat.
      /// </summary>
      public bool IsType(StreamFormat sf) { return sf == Format; }
      public bool UpdateDetails(IPortConfig pc) { return false; }
    }
  }
}
