/*
 * Decodes sample sentences with each telegram parser and with ParseBytes, then checks the values
 * read out. The theory creates each parser by reflection, decodes one sentence and compares every
 * listed name against the parser's values. The ParseBytes tests pass raw bytes with a
 * TelegramCfg.TelegramMsgs id, or -1 for an unknown format, and read its typed fields. One of them
 * decodes a binary EM3000 frame rather than text.
 */
using System;
using System.Globalization;
using System.Text;
using MessageParser;
using PageInterfaces;
using Xunit;

namespace TeldetraConsole.Tests.Comms
{
  public class MessageParserTests
  {
    // Expected values as "Name=value;...": numbers are read with dGetParam, other text with GetParam.
    [Theory]
    [InlineData(typeof(THS_Parser), "$INTHS,246.2,A*0F\r\n", "Heading=246.2")]
    [InlineData(typeof(HEHDT_Parser), "$HEHDT,246.0,T*32\r\n", "Heading=246")]
    [InlineData(typeof(PRDID_Parser), "$PRDID,-0.21,-0.09,320.38*6B\r\n", "Pitch=-0.21;Roll=-0.09;Heading=320.38")]
    [InlineData(typeof(PHTRO_Parser), "$PHTRO,-0.49,M,-2.36,T*5E\r\n", "Pitch=-0.49;Roll=-2.36")]
    [InlineData(typeof(TSS1_Parser), ":00A000 -0047F 0104  0012\r\n", "Heave=-0.47;Roll=1.04;Pitch=0.12")]
    [InlineData(typeof(TSS3_Parser), ":R+0010  0037F-0205 +2255\r\n", "Heave=0.037;Roll=-0.205;Pitch=2.255")]
    [InlineData(typeof(HHRP2_Parser), ":04930 0012F 0104 -0047F\r\n", "Heading=49.3;Heave=0.12;Roll=1.04;Pitch=-0.47")]
    [InlineData(typeof(PSON1_Parser), ": 001000-002000 000500 001500-000250 045000R\r\n", "Surge=1;Sway=-2;Heave=0.5;Roll=1.5;Pitch=-0.25;Heading=45")]
    [InlineData(typeof(ZDA_Parser), "$GPZDA,084523.20,24,04,2015,00,00*50", "Hour=8;Minute=45;Second=23;Milliseconds=0.2;Day=24;Month=4;Year=2015")]
    [InlineData(typeof(PSONTMS_Parser), "$PSONTMS,-0.314,1586362147.733,1,A*77", "LodestarTime=-0.314;UTCTime=1586362147.733;TimeSource=1;Validity=A")]
    [InlineData(typeof(INGGA_Parser), "$INGGA,093149.402,5024.0551,N,00111.3198,W,6,08,1.2,-12.5,M,47.0,M,,*4B", "LatitudeDeg=50;LatitudeMin=24.0551;NS=N;LongitudeDeg=1;LongitudeMin=11.3198;EW=W;Depth=12.5;INGGATime=09:31:49.402")]
    [InlineData(typeof(ALR_Parser), "$AGALR,140359.91,020,A,V,RBR Temp Low*61\r\n", "Hours=14;AlarmNo=20;Condition=A;AckState=V;Text=RBR Temp Low")]
    [InlineData(typeof(TXT_Parser), "$GPTXT,01,01,02,ANTENNA OK*35\r\n", "Total=1;TxtId=2;Text=ANTENNA OK")]
    public void Parser_decodes_its_sentence(Type parserType, string sentence, string expected)
    {
      // Each parser type needs a public parameterless constructor and must derive from
      // TelegramParser.
      TelegramParser p = (TelegramParser)Activator.CreateInstance(parserType);
      Assert.True(p.Decode(sentence));
      foreach (string pair in expected.Split(';'))
      {
        // Only the first '=' splits, so a value that itself holds '=' stays whole.
        string[] nv = pair.Split(new[] { '=' }, 2);
        double d;
        // Values are parsed with the invariant culture, so "Heading=246.2" becomes 246.2 and is
        // compared with dGetParam to 6 decimals. Text such as "09:31:49.402" or "A" fails to parse
        // and is compared as a string.
        if (double.TryParse(nv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out d))
          Assert.Equal(d, p.dGetParam(nv[0]), 6);
        else
          Assert.Equal(nv[1], p.GetParam(nv[0]));
      }
    }

    [Fact]
    public void Parser_reads_the_dot_under_a_comma_culture()
    {
      CultureInfo was = CultureInfo.CurrentCulture;
      // de-DE uses a comma as decimal separator, so this checks that the parser still reads
      // "246.2" as 246.2; finally restores the previous culture.
      CultureInfo.CurrentCulture = new CultureInfo("de-DE");
      try
      {
        THS_Parser p = new THS_Parser();
        Assert.True(p.Decode("$INTHS,246.2,A*0F\r\n"));
        Assert.Equal(246.2, p.dGetParam("Heading"), 6);
      }
      finally { CultureInfo.CurrentCulture = was; }
    }

    [Fact]
    public void ProcessData_routes_by_telegram_id()
    {
      ParseBytes pb = new ParseBytes();
      // One ParseBytes is used for every step, so later checks can see values left by earlier
      // sentences.
      Assert.True(Process(pb, ": 001000-002000 000500 001500-000250 045000R\r\n", TelegramCfg.TelegramMsgs.SON1));
      Assert.Equal(45.0, pb.m_dHeading.Value, 6);
      Assert.Equal(-0.25, pb.m_dPitch.Value, 6);

      Assert.True(Process(pb, "$GPZDA,084523.20,24,04,2015,00,00*50", TelegramCfg.TelegramMsgs.ZDA));
      Assert.Equal(2015.0, pb.m_dYear.Value);

      Assert.True(Process(pb, "$PSONTMS,-0.314,1586362147.733,1,A*77", TelegramCfg.TelegramMsgs.PSONTMS));
      Assert.True(pb.m_dTSysValid);
      Assert.Equal(1586362147.733, pb.m_dTSysUTCTime.Value, 6);

      Assert.True(Process(pb, "$INGGA,093149.402,5024.0551,N,00111.3198,W,6,08,1.2,-12.5,M,47.0,M,,*4B", TelegramCfg.TelegramMsgs.INGGA));
      // The sentence carries -12.5, and the field is expected to hold 12.5.
      Assert.Equal(12.5, pb.m_dINGGA_Depth, 6);

      // Unknown format (-1): a time sentence fills the time and leaves the motion values alone.
      byte[] zda = Encoding.ASCII.GetBytes("$GPZDA,101112.00,25,04,2015,00,00*50");
      Assert.True(pb.ProcessData(ref zda, -1));
      Assert.Equal(10.0, pb.m_dHour.Value);
      // Heading still holds 45 from the SON1 sentence above.
      Assert.Equal(45.0, pb.m_dHeading.Value, 6);
    }

    [Fact]
    public void ProcessData_rejects_a_malformed_sentence()
    {
      // HDT needs a decimal point in the heading.
      Assert.False(Process(new ParseBytes(), "$HEHDT,246,T*32\r\n", TelegramCfg.TelegramMsgs.HDT));
    }

    [Fact]
    public void EM3000_frame_reads_negative_roll_pitch_heave()
    {
      // roll 0xFF9C = -1.00, pitch 0xFF38 = -2.00, heave 0xFFF6 = -0.10, heading 0x2710 = 100.00
      byte[] b = { 0x00, 0x90, 0x9C, 0xFF, 0x38, 0xFF, 0xF6, 0xFF, 0x10, 0x27 };
      ParseBytes pb = new ParseBytes();
      // ProcessData takes the telegram id as an int and the bytes by ref.
      Assert.True(pb.ProcessData(ref b, (int)TelegramCfg.TelegramMsgs.EM3000));
      Assert.Equal(-1.0, pb.m_dRoll.Value, 6);
      Assert.Equal(-2.0, pb.m_dPitch.Value, 6);
      Assert.Equal(-0.1, pb.m_dHeave.Value, 6);
      Assert.Equal(100.0, pb.m_dHeading.Value, 6);
    }

    private static bool Process(ParseBytes pb, string s, TelegramCfg.TelegramMsgs id)
    {
      // The bytes go into a local because ProcessData needs a ref variable.
      byte[] b = Encoding.ASCII.GetBytes(s);
      return pb.ProcessData(ref b, (int)id);
    }
  }
}
