/*
 * Decodes a GGA position sentence and derives signed decimal latitude and longitude, a formatted
 * fix time and a positive depth from its raw fields. The base class stores the captured strings,
 * and the two overrides turn the extra names Depth, INGGATime, Latitude and Longitude into
 * computed values while passing every other name straight through.
 */
using System.Collections.Generic;
using PageInterfaces;


namespace MessageParser
{
  public class INGGA_Parser : TelegramParser
  {
    public INGGA_Parser()
    {
      //$INGGA  Simrad lat and lon, time of fix & quality data ,  ,  , ,*73<CR><LF>
      //$INGGA,093149.402,5024.0551,N,00111.3198,W,6,,,,,,,,*32
      
      m_ParamList = new List<CmdParams>();

      m_ParamList.Add(new CmdParams("Hour"));
      m_ParamList.Add(new CmdParams("Minute"));
      m_ParamList.Add(new CmdParams("Second"));
      m_ParamList.Add(new CmdParams("Milliseconds"));
      m_ParamList.Add(new CmdParams("LatitudeDeg"));
      m_ParamList.Add(new CmdParams("LatitudeMin"));
      m_ParamList.Add(new CmdParams("NS"));
      m_ParamList.Add(new CmdParams("LongitudeDeg"));
      m_ParamList.Add(new CmdParams("LongitudeMin"));
      m_ParamList.Add(new CmdParams("EW"));
      m_ParamList.Add(new CmdParams("Altitude"));


      // Any text before $INGGA is allowed, and Altitude must hold at least one digit for the
      // sentence to match; groups such as HDOP are matched but, not being in the list, are never
      // stored.
      ConfigureDecoder(@"(.*\$INGGA,(?<Hour>\d{2})(?<Minute>\d{2})(?<Second>\d{2})\.?(?<Milliseconds>\d*)?,(?<LatitudeDeg>[0-9]{2})(?<LatitudeMin>[0-9]{2}\.?[0-9]*),(?<NS>[NS]),(?<LongitudeDeg>[0-9]{3})(?<LongitudeMin>[0-9]{2}\.?[0-9]*),(?<EW>[EW]),(?<GPSQuality>\d*),(?<SattelitesInUse>\d*),(?<HDOP>[-+]?[0-9]*\.?[0-9]+)?,(?<Altitude>[-+]?[0-9]*\.?[0-9]+),(?<AltitudeUnits>M?),(?<GeodalSeparation>[-+]?[0-9]*\.?[0-9]+)?,(?<GeodalSeparationUnits>M?),(?<AgeOfDifferentialData>[-+]?[0-9]*\.?[0-9]+)?,(?<DifferentialRefStation>\d*)\*(?<Checksum>[a-fA-F0-9]*))");

    }
    
    // depth is reported as the negated altitude
    public override double dGetParam( string sName ) {
      double dResult = 0.0;

      if(sName == "Depth"){
        // An Altitude of -12.5 yields a Depth of 12.5.
        dResult = -base.dGetParam("Altitude");
      }else{
        dResult = base.dGetParam(sName);
      }
      return dResult;
    }
    
    public override string GetParam(string sName)
    {
      string sValue = string.Empty;

      if (sName == "INGGATime")
      {
        double hour = base.dGetParam("Hour");
        double minute = base.dGetParam("Minute");
        double second = base.dGetParam("Second");
        // Hour 9, minute 31, second 49 and Milliseconds 402 give 09:31:49.402; an empty fraction
        // is unset, reads as 0 and prints as 00.
        sValue = string.Format("{0:00}:{1:00}:{2:00}.{3:00}", hour, minute, second, base.dGetParam("Milliseconds"));
      }
      else if (sName == "Latitude")
      {
        string strFormat = "{0}{1}";
        string sFirst = "+";
        if (base.GetParam("NS") != "N")
          sFirst = "-";

        // Degrees 50 and minutes 24.0551 give 50 + 24.0551/60, about 50.40092, prefixed with + for
        // N and - for anything else.
        sValue = string.Format(strFormat, sFirst, base.dGetParam("LatitudeDeg") + base.dGetParam("LatitudeMin")/60.0);

      }
      else if (sName == "Longitude")
      {
        string strFormat = "{0}{1}";

        string sFirst = "+";
        if (base.GetParam("EW") != "E")
          sFirst = "-";

        // Degrees 001 and minutes 11.3198 with W give about -1.18866.
        sValue = string.Format(strFormat, sFirst, base.dGetParam("LongitudeDeg") + base.dGetParam("LongitudeMin") / 60.0);
      }
      else if ( sName == "Depth" ){ // we need depth to  be positive
        sValue = string.Format("{0}", (-base.dGetParam("Altitude")) );
      }
      else
      {
        sValue = base.GetParam(sName);
      }

      return sValue;

    }


  }
}
