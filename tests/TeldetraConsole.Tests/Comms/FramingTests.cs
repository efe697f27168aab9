/*
 * Checks that telegram framings survive a round trip. An A5 frame made by A55AStreamFormatter is
 * fed byte by byte into ParseByteStream, which must give back the data, tag, timestamp and
 * checksum. Each stuffed formatter writes to one LoopConnection, and a second instance of the same
 * formatter reads that frame from another connection. A spoiled checksum must make LoadStuffed
 * drop the telegram, and the ASCII formatter must add no line end after a line that already ends
 * in a line feed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using A5Wrapper;
using HubComms;
using Ixmebex.HubHelper;
using Xunit;

namespace TeldetraConsole.Tests.Comms
{
  public class FramingTests
  {
    private static readonly byte[] s_Ts = { 1, 2, 3, 4, 5, 6 };

    private static Telegram NewTelegram()
    {
      // The payload holds a DLE (0x10) so the stuffed framings must double and undouble it.
      return new Telegram { m_MsgTag = new TelegramUid(0x12, 0x34), Timestamp = s_Ts, Packet = new byte[] { 0x41, 0x10, 0x42 } };
    }

    [Fact]
    public void A5_frame_from_formatter_is_read_by_ParseByteStream()
    {
      LoopConnection c = new LoopConnection(StreamFormat.A5);
      new A55AStreamFormatter(c).SendTelegram(NewTelegram());
      byte[] frame = c.Written.Single();

      TelegramWrapper got = null;
      ParseByteStream p = new ParseByteStream();
      p.SubscribeToTelegramReceived(tw => got = tw);
      foreach (byte b in frame) p.ProcessByte(b);

      Assert.NotNull(got);
      Assert.Equal(new byte[] { 0x41, 0x10, 0x42 }, got.m_Data);
      Assert.Equal(new TelegramUid(0x12, 0x34), got.m_Tuid);
      Assert.Equal(s_Ts, got.m_TimeStamp);
      // The expected checksum is the XOR of every frame byte except the last two, written as two
      // uppercase hex digits.
      byte xor = frame.Take(frame.Length - 2).Aggregate((byte)0, (a, b) => (byte)(a ^ b));
      Assert.Equal(xor.ToString("X2"), got.m_Checksum);
    }

    [Theory]
    [InlineData(typeof(LsStuffedStreamFormatter))]
    [InlineData(typeof(LoadStuffedStreamFormatter))]
    public void Stuffed_framing_round_trips(Type formatter)
    {
      Telegram t = SendThenReceive(formatter, null).Single();
      Assert.Equal(new TelegramUid(0x12, 0x34), t.m_MsgTag);
      Assert.Equal(s_Ts, t.Timestamp);
      Assert.Equal(new byte[] { 0x41, 0x10, 0x42 }, t.Packet);
    }

    [Fact]
    public void LoadStuffed_drops_a_telegram_with_a_bad_checksum()
    {
      // The last checksum digit sits just before DLE ETX.
      Assert.Empty(SendThenReceive(typeof(LoadStuffedStreamFormatter),
        fr => fr[fr.Length - 3] = (byte)(fr[fr.Length - 3] == (byte)'0' ? '1' : '0')));
    }

    [Fact]
    public void Ascii_line_ending_in_a_line_feed_gets_no_second_line_end()
    {
      LoopConnection c = new LoopConnection(StreamFormat.ASCII);
      new AsciiStreamFormatter(c).SendTelegram(new Telegram { Packet = Encoding.ASCII.GetBytes("$HEHDT,246.0,T*32\r\n") });
      Assert.Equal("$HEHDT,246.0,T*32\r\n", Encoding.ASCII.GetString(c.Written.SelectMany(b => b).ToArray()));
    }

    /// <summary>
    /// Returns whatever the receiver decoded, so an empty list means the frame was dropped.
    /// </summary>
    private static List<Telegram> SendThenReceive(Type formatter, Action<byte[]> spoil)
    {
      LoopConnection tx = new LoopConnection(StreamFormat.LsStuff), rx = new LoopConnection(StreamFormat.LsStuff);
      ((StreamFormatter)Activator.CreateInstance(formatter, tx)).SendTelegram(NewTelegram());
      StreamFormatter receiver = (StreamFormatter)Activator.CreateInstance(formatter, rx);
      List<Telegram> list = new List<Telegram>();
      receiver.SubscribeToTelegrams(list.Add);
      byte[] frame = tx.Written.Single();
      // The spoil action edits the written frame in place before the receiving connection is fed.
      if (spoil != null) spoil(frame);
      rx.Feed(frame);
      return list;
    }
  }
}
