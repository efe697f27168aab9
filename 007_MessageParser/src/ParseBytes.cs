using System;
using System.Linq;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Contexts;
using System.Text;
using PageInterfaces;
using Ixmebex.UID;
using Ixmebex.HubHelper;

namespace MessageParser
{
  /// <summary>
  /// Holds the latest motion, time and GGA values. Each parser instance is shared across calls, so
  /// it is not reentrant.
  /// </summary>
  public class ParseBytes
  {
    private System.Text.ASCIIEncoding _ascii_encoding = new System.Text.ASCIIEncoding();

    private byte[] m_Buffer;
    private Dictionary<TelegramCfg.TelegramMsgs, TelegramParser> m_lsTelegramTypes = new Dictionary<TelegramCfg.TelegramMsgs, TelegramParser>();

    /// <summary>
    /// Set only when a PSONTMS sentence decodes; keeps its last value otherwise.
    /// </summary>
    public bool m_dTSysValid;            // tsys valid flag
    public RubberVal m_dHeading = new RubberVal();
    public RubberVal m_dRoll = new RubberVal();
    public RubberVal m_dPitch = new RubberVal();
    public RubberVal m_dHeave = new RubberVal();
    public RubberVal m_dSurge = new RubberVal();      // surge from motion sensor
    public RubberVal m_dSway = new RubberVal();       // sway from motion sensor

    public RubberVal m_dHour = new RubberVal();       // utc hours
    public RubberVal m_dMins = new RubberVal();       // utc mins
    public RubberVal m_dSecs = new RubberVal();       // utc secs
    public RubberVal m_dMilliSecs = new RubberVal();  // utc millisecs
    public RubberVal m_dYear = new RubberVal();       // utc year
    public RubberVal m_dMonth = new RubberVal();      // utc month
    public RubberVal m_dDay = new RubberVal();        // utc day
    public RubberVal m_dTSysUTCTime = new RubberVal();     // NAV time in UTC time (microsecs)

    public double m_dINGGA_LatitudeDeg;              // gga latitude degrees
    public double m_dINGGA_LatitudeMin;    
    public string m_sINGGA_NS = "";                    // gga latitude cardinal direction string
    public double m_dINGGA_LongitudeDeg;             // gga longitude degrees
    public double m_dINGGA_LongitudeMin;              
    public string m_sINGGA_EW = "";                    // gga longitude cardinal direction string
    public double m_dINGGA_Depth;                     // gga depth of transducer in metres
    public string m_sINGGA_Time = string.Empty;

    public ParseBytes() {
      // Dictionary.Add throws on a duplicate key, so each enum value may appear once. The inbound
      // keys reuse the same parser classes.
      m_lsTelegramTypes.Add(TelegramCfg.TelegramMsgs.THS, new THS_Parser());
      m_lsTelegramTypes.Add(TelegramCfg.TelegramMsgs.SON1, new PSON1_Parser());
      m_lsTelegramTypes.Add(TelegramCfg.TelegramMsgs.INSON1, new PSON1_Parser());
      m_lsTelegramTypes.Add(TelegramCfg.TelegramMsgs.PRDID, new PRDID_Parser());
      m_lsTelegramTypes.Add(TelegramCfg.TelegramMsgs.INPRDID, new PRDID_Parser());
      m_lsTelegramTypes.Add(TelegramCfg.TelegramMsgs.HDT, new HEHDT_Parser());
      m_lsTelegramTypes.Add(TelegramCfg.TelegramMsgs.INHDT, new HEHDT_Parser());
      m_lsTelegramTypes.Add(TelegramCfg.TelegramMsgs.TSS1, new TSS1_Parser());
      m_lsTelegramTypes.Add(TelegramCfg.TelegramMsgs.TSS2, new HHRP2_Parser());
      m_lsTelegramTypes.Add(TelegramCfg.TelegramMsgs.INTSS2, new HHRP2_Parser());
      m_lsTelegramTypes.Add(TelegramCfg.TelegramMsgs.TSS3, new TSS3_Parser());
      m_lsTelegramTypes.Add(TelegramCfg.TelegramMsgs.PHTRO, new PHTRO_Parser());
      m_lsTelegramTypes.Add(TelegramCfg.TelegramMsgs.INPHTRO, new PHTRO_Parser());
      m_lsTelegramTypes.Add(TelegramCfg.TelegramMsgs.ZDA, new ZDA_Parser());
      m_lsTelegramTypes.Add(TelegramCfg.TelegramMsgs.PSONTMS, new PSONTMS_Parser());
      m_lsTelegramTypes.Add(TelegramCfg.TelegramMsgs.INGGA, new INGGA_Parser());

      // latch these to starting values because if the iNAV
      // has an unset or invalid external clock the date part will be cleared
      // as an indication that is is invalid. This maintains the date as last
      // received.
      m_dYear.Value = 1970;
      m_dMonth.Value = 1;
      m_dDay.Value = 1;
    }

    /// <summary>
    /// For these keys the bytes are passed through as ASCII text with no decoding; any other key
    /// returns false and an empty message.
    /// </summary>
    public bool ProcessOtherData(ref byte[] bData, int iKey, out string sMsg)
    {
      bool bReady = false;
      m_Buffer = bData;
      sMsg = "";

      switch (iKey)
      {
        case 61:
        case 75:
        case 64:
        case 65:
        case 74:
        case 68:
        case 69:
        case 66:
        case 72:
          
        sMsg = _ascii_encoding.GetString(bData);
        bReady = true;
        break;
      }
      
      return bReady;
    }
    public bool ProcessData(ref byte[] bData, int iKey)
    {
      bool bReady = false;
      m_Buffer = bData;

      TelegramParser tParse = null;
      string text = "";

      // Key -1 means the format is unknown: first try the 10-byte binary frame, then every text
      // parser in dictionary order, stopping at the first match.
      if (iKey == -1)
      {
        bReady = MsgEM3000();

        // if the data is not in EM3000 format, then test it for our usual software typares
        if (!bReady)
        {
          text = _ascii_encoding.GetString(bData);

          // Order matters when patterns overlap: the first parser whose pattern matches wins.
          // Motion values the matching parser lacks are set to 0 rather than kept; a time or
          // position sentence fills its own fields, as under its own key.
          foreach (var kvp in m_lsTelegramTypes.ToList())
          {
            tParse = kvp.Value;
            if (tParse.Decode(text) == true)
            {
              if (kvp.Key == TelegramCfg.TelegramMsgs.ZDA || kvp.Key == TelegramCfg.TelegramMsgs.PSONTMS || kvp.Key == TelegramCfg.TelegramMsgs.INGGA)
                return ProcessData(ref bData, (int)kvp.Key);
              bReady = true;

              // Assigning through Value resets each RubberVal's clear counter, even for fields
              // that read as 0.
              m_dHeading.Value = tParse.dGetParam("Heading");
              m_dHeave.Value = tParse.dGetParam("Heave");
              m_dPitch.Value = tParse.dGetParam("Pitch");
              m_dRoll.Value = tParse.dGetParam("Roll");
              m_dSurge.Value = tParse.dGetParam("Surge");
              m_dSway.Value = tParse.dGetParam("Sway");
              break;
            } // end if
          } // end foreach
        } // end if
      }
      else if ((iKey == 7) || 
               (iKey == 8) || 
               (iKey == 9) ||
               (iKey == 10) ||
               (iKey == 103) ||
               (iKey == 104))
      {
        bReady = MsgEM3000();
      }
      else if ((iKey == (int)TelegramCfg.TelegramMsgs.ZDA) ||
               (iKey == 62))
      {
        m_lsTelegramTypes.TryGetValue((TelegramCfg.TelegramMsgs)iKey, out tParse);
        text = _ascii_encoding.GetString(bData);

        if ((tParse != null) && tParse.Decode(text) == true)
        {
          bReady = true;

          m_dHour.Value = tParse.dGetParam("Hour");
          m_dMins.Value = tParse.dGetParam("Minute");
          m_dSecs.Value = tParse.dGetParam("Second");
          m_dMilliSecs.Value = tParse.dGetParam("Milliseconds");
          // A ZDA that decodes always carries a four-digit year; the 1970-01-01 latch only holds
          // until the first such sentence.
          m_dYear.Value = tParse.dGetParam("Year");
          m_dMonth.Value = tParse.dGetParam("Month");
          m_dDay.Value = tParse.dGetParam("Day");
        }
      }
      else if (iKey == (int)TelegramCfg.TelegramMsgs.PSONTMS)
      {
        // The indexer throws if this key was never registered, unlike TryGetValue above.
        tParse = m_lsTelegramTypes[(TelegramCfg.TelegramMsgs)iKey];
        text = _ascii_encoding.GetString(bData);

        if ((tParse != null) && tParse.Decode(text) == true)
        {
          bReady = true;

          m_dTSysUTCTime.Value = tParse.dGetParam("UTCTime");
          // Only the letter A counts as valid; V or an unset field gives false.
          m_dTSysValid = (tParse.GetParam("Validity") == "A");
        }
      }
      else if (iKey == (int)TelegramCfg.TelegramMsgs.INGGA)
      {
        tParse = m_lsTelegramTypes[(TelegramCfg.TelegramMsgs)iKey];
        text = _ascii_encoding.GetString(bData);

        if ((tParse != null) && tParse.Decode(text) == true)
        {
          bReady = true;
          m_dINGGA_LatitudeDeg = tParse.dGetParam("LatitudeDeg");
          m_dINGGA_LatitudeMin = tParse.dGetParam("LatitudeMin");
          m_sINGGA_NS = tParse.GetParam("NS");
          m_dINGGA_LongitudeDeg = tParse.dGetParam("LongitudeDeg");
          m_dINGGA_LongitudeMin = tParse.dGetParam("LongitudeMin");
          m_sINGGA_EW = tParse.GetParam("EW");
          // Depth is already the negated GGA altitude.
          m_dINGGA_Depth = tParse.dGetParam("Depth");
          m_sINGGA_Time = tParse.GetParam("INGGATime");
        }
      }
      else if ( ( iKey >= 0 ) && ( iKey < 256) && m_lsTelegramTypes.ContainsKey((TelegramCfg.TelegramMsgs)iKey) )
      {
        // a software format - a single sentence - test it
        // switch on the data key
        tParse = m_lsTelegramTypes[(TelegramCfg.TelegramMsgs)iKey];
        text = _ascii_encoding.GetString(bData);

        if ((tParse != null) && tParse.Decode(text) == true)
        {
          bReady = true;

          m_dHeading.Value = tParse.dGetParam("Heading");
          m_dHeave.Value = tParse.dGetParam("Heave");
          m_dPitch.Value = tParse.dGetParam("Pitch");
          m_dRoll.Value = tParse.dGetParam("Roll");
          m_dSurge.Value = tParse.dGetParam("Surge");
          m_dSway.Value = tParse.dGetParam("Sway");
        }
      }

      return bReady;
    }

    /// <summary>
    /// Subtypes outside the six motion values return 0.
    /// </summary>
    public double GetVal(EObservationSubType t)
    {
      double dGetVal = 0.0;

      switch (t)
      {
        case EObservationSubType.Heading:
          dGetVal = m_dHeading.Value;
          break;
        case EObservationSubType.Heave:
          dGetVal = m_dHeave.Value;
          break;
        case EObservationSubType.Pitch:
          dGetVal = m_dPitch.Value;
          break;
        case EObservationSubType.Roll:
          dGetVal = m_dRoll.Value;
          break;
        case EObservationSubType.Surge:
          dGetVal = m_dSurge.Value;
          break;
        case EObservationSubType.Sway:
          dGetVal = m_dSway.Value;
          break;
      }

      return dGetVal;
    }

    #region value conversion routines
    // clears rubber value if sVal is empty or null, otherwise assigns the
    // value to the rubber val
    protected void SetValue(ref RubberVal rv, string sVal)
    {
      if (string.IsNullOrEmpty(sVal))
      {
        rv.Clear();
        return;
      }
      double v = Convert.ToDouble(sVal);
      rv.Value = v;
    }
    // converts the two os bytes into a double value (*100)
    protected double ConvertValue(byte b1, byte b2)
    {
      double dGetVal = 0.0;

      UInt16 iVal = HelperFunctions.GetUInt16(b1, b2);

      if ((iVal & 0x8000) == 0x8000)
      {
        // Two's complement: 0xFF9C is -100, so -1.00.
        dGetVal = -(Convert.ToDouble((UInt16)(~iVal + 1)) / 100.0);
      }
      else
      {
        dGetVal = (Convert.ToDouble(iVal) / 100.0);
      }

      return dGetVal;
    }
    // converts the two os bytes into a heading double value
    protected double ConvertHeading(byte b1, byte b2)
    {
      return Convert.ToDouble(HelperFunctions.GetUInt16(b1, b2)) / 100.0;
    }
    #endregion

    #region message decoders (take telegram message and convert data)
    /// <summary>
    /// Binary frame: exactly 10 bytes, second byte 0x90, first byte 0x00 or 0x90. Roll, pitch,
    /// heave and heading follow as four 16-bit values.
    /// </summary>
    protected bool MsgEM3000()
    {
      bool bSuccess = false;

      if (m_Buffer.Length == 10)
      {
        if ((m_Buffer[0] == 0x0 || m_Buffer[0] == 0x90) && // not sure why but the Konsgberg code I have seen has this
            m_Buffer[1] == 0x90)                           // check for 0x0, not just 0x90.
        {
          m_dRoll.Value = ConvertValue(m_Buffer[2], m_Buffer[3]);
          m_dPitch.Value = ConvertValue(m_Buffer[4], m_Buffer[5]);
          m_dHeave.Value = ConvertValue(m_Buffer[6], m_Buffer[7]);
          m_dHeading.Value = ConvertHeading(m_Buffer[8], m_Buffer[9]);
          // The frame has no surge or sway; Clear only zeroes them after two frames with no fresh
          // write.
          m_dSurge.Clear();
          m_dSway.Clear();

          bSuccess = true;
        }
      }

      return bSuccess;
    }

    #endregion
  }
}
