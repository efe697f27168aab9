/*
 * Holds the time-system settings and latest clock readings in one shared object, filled by
 * matching incoming text against regular-expression command sets. InitCommandResponses registers
 * each pattern with the group names to keep. ParseMsg finds the first set whose pattern matches,
 * lets it parse every match and passes its parameters to SetParams, which copies them into fields
 * in registration order. Device clock replies and ZDA sentences share the day-to-second string
 * fields and rebuild a DateTime when the seconds value arrives. PSONTMS sentences give a UTC
 * seconds count that becomes a DateTime when the validity flag arrives. Changes are announced
 * through a static list-changed event and per-instance events for device time, ZDA time, PSONTMS
 * time and PPS port.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using PageInterfaces;
using SystemPage;
using LsCommsPage;

namespace TimePage
{
	/// <summary>
	/// Configuration for Time Page
	/// </summary>
	public class TimeCfg : GenericCfg
	{
		/// <summary>
		/// When true, isLoggingPSONTMS skips the port lookup and returns its cached answer.
		/// </summary>
		public bool bIsLaunch = false;
		/// <summary>
		/// Device clock from the TSYS DATETIME reply; it holds the construction time until a reply
		/// is parsed. m_dtZdaTime and m_dtUTCTime play the same role for ZDA and PSONTMS sentences.
		/// </summary>
		public DateTime m_dtLsTime = DateTime.UtcNow;
		public DateTime m_dtZdaTime = DateTime.UtcNow;
        public DateTime m_dtUTCTime = DateTime.UtcNow;

		public bool m_bLogGpsRunning = false;
		public bool m_bAidingSet = false;

		/// <summary>
		/// Stored as the device reports it; GetSourceIndex maps it to a list position, so "NONE" is
		/// position 0.
		/// </summary>
		public string m_sSource = "NONE";
		public string m_sZdaPort = "1";
		public string m_sZdaEthernetPort = "4000";
		public string m_sPpsPort = "1"; 
		public string m_sPpsMode = "BEFORE";

        public bool m_bValidTMS = false;

		/// <summary>
		/// Set when a LOG reply's PortId equals this connection's port, so that only that reply's
		/// LogList is kept.
		/// </summary>
		private bool m_bRecordLogList = false;

		private string m_sDay = "";
		private string m_sMonth = "";
		private string m_sYear = "";
		private string m_sHour = "";
		private string m_sMinute = "";
		private string m_sSecond = "";
		private string m_sLogList = "";
        /// <summary>
        /// Seconds since 1970 from the last PSONTMS sentence, held until the Validity parameter
        /// turns it into m_dtUTCTime.
        /// </summary>
        private double m_dUTCTime = 0.0;
        /// <summary>
        /// Cached result of isLoggingPSONTMS, returned unchanged while bIsLaunch is true.
        /// </summary>
        private bool bPSONTMSLog = false;

		private TimeCfg()
        {}

        private static TimeCfg s_Config;
		/// <summary>
		/// Creates the single instance on the first call and initialises it once; later calls
		/// return the same object.
		/// </summary>
		public static TimeCfg GetCfg()
        {
            if (s_Config == null)
            {
                s_Config = new TimeCfg();
                s_Config.Initialise();
            }
			return s_Config;
        }

		/// <summary>
		/// Static, so list-changed subscribers are kept for the whole program; the time and PPS
		/// events below belong to the instance.
		/// </summary>
		private static event GenericPage.PropertyChangedHandler s_ListChangedEvent;
		public static void SubscribeToListChanged(GenericPage.PropertyChangedHandler ev) {
			s_ListChangedEvent += ev;
		}
		public static void UnsubscribeToListChanged(GenericPage.PropertyChangedHandler ev) {
			s_ListChangedEvent -= ev;
		}
		public static void FireListChanged() {
			if(s_ListChangedEvent != null) {
				s_ListChangedEvent();
			}
		}

		private event GenericPage.PropertyChangedHandler m_TimeChangedEvent;
		public void SubscribeToTimeChanged(GenericPage.PropertyChangedHandler ev) {
			m_TimeChangedEvent += ev;
		}
		public void UnsubscribeToTimeChanged(GenericPage.PropertyChangedHandler ev) {
			m_TimeChangedEvent -= ev;
		}
		public void FireTimeChanged() {
			if(m_TimeChangedEvent != null) {
				m_TimeChangedEvent();
			}
		}

		private event GenericPage.PropertyChangedHandler m_ZdaTimeChangedEvent;
		public void SubscribeToZdaTimeChanged(GenericPage.PropertyChangedHandler ev) {
			m_ZdaTimeChangedEvent += ev;
		}
		public void UnsubscribeToZdaTimeChanged(GenericPage.PropertyChangedHandler ev) {
			m_ZdaTimeChangedEvent -= ev;
		}
		public void FireZdaTimeChanged() {
			if(m_ZdaTimeChangedEvent != null) {
				m_ZdaTimeChangedEvent();
			}
		}

        private event GenericPage.PropertyChangedHandler m_PSONTMSChangedEvent;
        public void SubscribeToPSONTMSChanged(GenericPage.PropertyChangedHandler ev)
        {
            m_PSONTMSChangedEvent += ev;
        }
        public void UnsubscribeToPSONTMSChanged(GenericPage.PropertyChangedHandler ev)
        {
            m_PSONTMSChangedEvent -= ev;
        }
        public void FirePSONTMSChanged()
        {
            if (m_PSONTMSChangedEvent != null)
            {
                m_PSONTMSChangedEvent();
            }
        }

		private event GenericPage.PropertyChangedHandler m_PpsChangedEvent;
		public void SubscribeToPpsChanged(GenericPage.PropertyChangedHandler ev) {
			m_PpsChangedEvent += ev;
		}
		public void UnsubscribeToPpsChanged(GenericPage.PropertyChangedHandler ev) {
			m_PpsChangedEvent -= ev;
		}
		public void FirePpsChanged() {
			if(m_PpsChangedEvent != null) {
				m_PpsChangedEvent();
			}
		}

		/// <summary>
		/// Registration order matters, because ParseMsg stops at the first pattern that matches a
		/// message.
		/// </summary>
		protected override void InitCommandResponses() {
            InitLog();
            InitRTC();
			InitSource();
			InitZdaPort();
			InitPpsPort();
			InitPpsMode();
            InitGpsZda();
            InitPSONTMS();
            
            m_CmdResponseList.Add("trig list");
		}
        
		private void InitLog() {
            // Serial form: the port is a single digit 0 to 4, and the message list is uppercase
            // letters, digits, spaces and plus signs.
            CommandSet cmdLog = new CommandSet("LOG (?<PortId>[0-4]) MSG (?<LogList>[A-Z0-9 +]+)", "Logging settings");
			cmdLog.m_lsParams.Add(new ParseCfgParam("PortId"));
			cmdLog.m_lsParams.Add(new ParseCfgParam("LogList"));
			m_lsRegEx.Add(cmdLog);	
            
            // Network form: any number of port digits, followed by NET TCP before the message
            // list.
            CommandSet cmdLogTCP = new CommandSet("LOG (?<PortId>[0-9]+) NET TCP MSG[ ]+(?<LogList>[A-Z0-9 +]+)", "Logging settings");
            cmdLogTCP.m_lsParams.Add(new ParseCfgParam("PortId"));
            cmdLogTCP.m_lsParams.Add(new ParseCfgParam("LogList"));
            m_lsRegEx.Add(cmdLogTCP);
            m_CmdResponseList.Add("log list");
		}	

		private void InitRTC() {
            // Expects DD/MM/YYYY HH:MM:SS with every field zero-padded; Second is registered last
            // so that SetParams rebuilds the time only after all six fields are set.
            CommandSet cmdRTC = new CommandSet(@"TSYS DATETIME (?<Day>[0-9]{2})/(?<Month>[0-9]{2})/(?<Year>[0-9]{4})[ ]+(?<Hour>[0-9]{2}):(?<Minute>[0-9]{2}):(?<Second>[0-9]{2})", "Real Time Clock Settings");
			cmdRTC.m_lsParams.Add(new ParseCfgParam("Day"));
			cmdRTC.m_lsParams.Add(new ParseCfgParam("Month"));
			cmdRTC.m_lsParams.Add(new ParseCfgParam("Year"));
			cmdRTC.m_lsParams.Add(new ParseCfgParam("Hour"));
			cmdRTC.m_lsParams.Add(new ParseCfgParam("Minute"));
			cmdRTC.m_lsParams.Add(new ParseCfgParam("Second"));
			m_lsRegEx.Add(cmdRTC);	
            m_CmdResponseList.Add("tsys datetime");
		}	

		private void InitSource() {
            CommandSet cmdSource = new CommandSet(@"TSYS SOURCE (?<Source>\w+)", "Time System source");
			cmdSource.m_lsParams.Add(new ParseCfgParam("Source"));
			m_lsRegEx.Add(cmdSource);
            m_CmdResponseList.Add("tsys source");
		}

		private void InitZdaPort() {
            CommandSet cmdZdaPort = new CommandSet("TSYS ZDA (?<ZdaPort>[0-9]+)", "Time System setting");
			cmdZdaPort.m_lsParams.Add(new ParseCfgParam("ZdaPort"));
			m_lsRegEx.Add(cmdZdaPort);	
			m_CmdResponseList.Add("tsys zda");
		}	

		private void InitPpsPort() {
            // Accepts a single port digit or the word NONE.
            CommandSet cmdPpsPort = new CommandSet("TSYS PPS (?<PpsPort>[0-9]|NONE)", "Time System setting");
			cmdPpsPort.m_lsParams.Add(new ParseCfgParam("PpsPort"));
			m_lsRegEx.Add(cmdPpsPort);	
			m_CmdResponseList.Add("tsys pps");
		}	


		private void InitPpsMode() {
            CommandSet cmdPpsMode = new CommandSet(@"TSYS PPSMODE (?<PpsMode>\w+)", "Time System setting");
			cmdPpsMode.m_lsParams.Add(new ParseCfgParam("PpsMode"));
			m_lsRegEx.Add(cmdPpsMode);	
			m_CmdResponseList.Add("tsys ppsmode");
		}

		private void InitGpsZda() {
            // The leading .* lets the sentence appear anywhere in the text, and any talker prefix
            // may come before ZDA. Millisecond digits are captured but not registered, so they are
            // ignored. The parameters are added date first, which puts ZdaSec last whatever order
            // the sentence uses.
            CommandSet cmdGpsZda = new CommandSet(@".*(\$.+ZDA,(?<ZdaHour>\d{2})(?<ZdaMin>\d{2})(?<ZdaSec>\d{2})\.?(?<ZdaMSecs>\d*)?,(?<ZdaDay>\d{2}),(?<ZdaMon>\d{2}),(?<ZdaYear>\d{4}))", "GPZDA feed");
			cmdGpsZda.m_lsParams.Add(new ParseCfgParam("ZdaDay"));
			cmdGpsZda.m_lsParams.Add(new ParseCfgParam("ZdaMon"));
			cmdGpsZda.m_lsParams.Add(new ParseCfgParam("ZdaYear"));
			cmdGpsZda.m_lsParams.Add(new ParseCfgParam("ZdaHour"));
			cmdGpsZda.m_lsParams.Add(new ParseCfgParam("ZdaMin"));
			cmdGpsZda.m_lsParams.Add(new ParseCfgParam("ZdaSec"));
            // ZDA matches make ParseMsg return false and raise no list-changed event; only
            // FireZdaTimeChanged reports them.
            cmdGpsZda.m_bFire = false;
            m_lsRegEx.Add(cmdGpsZda);
		}

        private void InitPSONTMS()
        {
            // The LodestarTime and TimeSource groups are matched but not registered, so only
            // UTCTime and Validity reach SetParams. UTCTime comes before Validity because Validity
            // triggers the conversion.
            CommandSet cmdPsonTms = new CommandSet(@"(.*\$PSONTMS,(?<LodestarTime>[-+]?[0-9]*\.?[0-9]+),(?<UTCTime>[-+]?[0-9]*\.?[0-9]+),(?<TimeSource>\d*),(?<Validity>[VA]))", "PSONTMS feed");
            cmdPsonTms.m_lsParams.Add(new ParseCfgParam("UTCTime"));
            cmdPsonTms.m_lsParams.Add(new ParseCfgParam("Validity"));
            cmdPsonTms.m_bFire = false;
            m_lsRegEx.Add(cmdPsonTms);
        }

		/// <summary>
		/// Returns true only when a set with m_bFire matched, and then raises the list-changed
		/// event; text matching no pattern returns false.
		/// </summary>
		public override bool ParseMsg(string sMsg)
        {
            bool bRet = false;
        	foreach(CommandSet cs in m_lsRegEx) {
				if (cs.m_RegEx.IsMatch(sMsg)) {
                    foreach (Match m in cs.m_RegEx.Matches(sMsg))
                    {
                        if (cs.ParseCmds(m))
                        {
                            SetParams(cs);
                        }
                    }
                    // Only the first matching set is used, even if a later pattern would also
                    // match.
                    bRet = cs.m_bFire;
                    m_sDescription = cs.ToString();

					break;
				}
			}
		
            if (bRet)
            {
				FireListChanged();
			}
            return bRet;
		}

		private void SetParams(CommandSet cs) {
			// Parameters are handled in the order they were registered, and several cases depend
			// on the value set by an earlier one.
			foreach(ParseCfgParam pm in cs.m_lsParams) {
				switch(pm.m_sName) {
				case "Day":
					m_sDay = pm.sValue;
					break;
				case "Month":
					m_sMonth = pm.sValue;
					break;
				case "Year":
					m_sYear = pm.sValue;
					break;
				case "Hour":
					m_sHour = pm.sValue;
					break;
				case "Minute":
					m_sMinute = pm.sValue;
					break;
				case "Second":
					m_sSecond = pm.sValue;
					// All six date and time fields are set by this point, so the device clock is
					// rebuilt here.
					UpdateTime(ref m_dtLsTime, FireTimeChanged);
					break;
				case "ZdaDay":
					m_sDay = pm.sValue;
					break;
				case "ZdaMon":
					m_sMonth = pm.sValue;
					break;
				case "ZdaYear":
					m_sYear = pm.sValue;
                    break;
                case "ZdaHour":
                    m_sHour = pm.sValue;
                    break;
                case "ZdaMin":
                    m_sMinute = pm.sValue;
					break;
				case "ZdaSec":
					m_sSecond = pm.sValue;
					// The ZDA date and time share the same m_sDay..m_sSecond fields used by the
					// device clock reply. ZdaSec is the last ZDA parameter, so the time is rebuilt
					// from this sentence's fields.
					UpdateTime(ref m_dtZdaTime, FireZdaTimeChanged);
					break;
				case "Source":
					if(pm.sValue != null) {
						m_sSource = pm.sValue;
					}
					break;
				case "ZdaPort":
					m_sZdaPort = pm.sValue;
					break;
				case "PpsPort":
					// The PPS event fires only when the port actually changes; repeating the same
					// value is silent.
					if(m_sPpsPort != pm.sValue) {
						m_sPpsPort = pm.sValue;
						FirePpsChanged();
					}
					break;
				case "PpsMode":
					if(pm.sValue != null){
						m_sPpsMode = pm.sValue;
					}
					break;
				case "PortId":
					// Compares the reply's port with this connection's port, so log lists for
					// other ports are discarded.
					SystemCfg theCfg = SystemCfg.GetCfg();
					
					if(pm.sValue == theCfg.m_sThisPort)
					{
						m_bRecordLogList = true;
					}
					break;
				case "LogList":
					// The flag is cleared after use, so each LogList needs a matching PortId
					// before it in the same reply.
					if(m_bRecordLogList)
					{
						m_sLogList = pm.sValue;
						m_bRecordLogList = false;
					}
					break;
                case "UTCTime":
                    if (pm.sValue != null)
                    {
                        // Invariant culture, so a decimal point parses the same whatever the
                        // machine's locale.
                        m_dUTCTime = Convert.ToDouble(pm.sValue, CultureInfo.InvariantCulture);
                    }
                    break;
                case "Validity":
                    if (pm.sValue != null)
                    {
                        if (pm.sValue == "A")
                        {
                            m_bValidTMS = true;
                        }
                        else
                        {
                            m_bValidTMS = false;
                        }
                        // Runs for both A and V, so the PSONTMS time is updated even when the
                        // sentence is marked invalid; m_bValidTMS tells listeners which case
                        // applies.
                        UpdatePSONTMS(ref m_dtUTCTime, FirePSONTMSChanged);
                    }
                    break;
				}
			}

		}

		/// <summary>
		/// Builds dt from the shared string fields and calls ev only when all six are present and
		/// numeric and the minute is above zero. A reading such as 14:00:37 leaves dt unchanged and
		/// fires nothing. An impossible combination such as month 13 throws in the DateTime
		/// constructor; the exception is logged if a reporter exists, and the event is not raised.
		/// </summary>
		private void UpdateTime(ref DateTime dt, GenericPage.PropertyChangedHandler ev) {
			try {
				int nDay, nMonth, nYear, nHour, nMinute, nSecond;
				if(!String.IsNullOrEmpty(m_sDay) &&
				   !String.IsNullOrEmpty(m_sMonth) &&
				   !String.IsNullOrEmpty(m_sYear) &&
				   !String.IsNullOrEmpty(m_sHour) &&
				   !String.IsNullOrEmpty(m_sMinute) &&
				   !String.IsNullOrEmpty(m_sSecond) &&
				   Int32.TryParse(m_sDay, out nDay) &&
				   Int32.TryParse(m_sMonth, out nMonth) &&
				   Int32.TryParse(m_sYear, out nYear) &&
				   Int32.TryParse(m_sHour, out nHour) &&
				   Int32.TryParse(m_sMinute, out nMinute) &&
				   Int32.TryParse(m_sSecond, out nSecond) &&
				   nMinute > 0) {
					dt = new DateTime(nYear, nMonth, nDay,
									  nHour, nMinute, nSecond);
					ev();
				}
			} catch (Exception E) {
				if(GenericPage.s_Report != null) {
					GenericPage.s_Report.LogMsg(E.ToString());
				}
			}
		}

        /// <summary>
        /// Converts the seconds count to ticks of 100 ns and adds them to midnight at the start of
        /// 1970. For example, 86400.5 becomes 864005000000 ticks, which is one day and half a
        /// second after that start. The event is raised every time.
        /// </summary>
        private void UpdatePSONTMS(ref DateTime dt, GenericPage.PropertyChangedHandler ev)
        {
            DateTime dt70 = new DateTime(1970, 1, 1, 0, 0, 0);
            dt = new DateTime(Convert.ToInt64((m_dUTCTime * 10000000)) + dt70.Ticks);
            ev();
        }
		
		/// <summary>
		/// Maps the source name to a list position; the ZDA and GPZDA names share a position, and
		/// any unknown name gives 0, the same as NONE.
		/// </summary>
		public int GetSourceIndex() {
			int nIndex = 0;
			switch(m_sSource){
			case "NONE":
				nIndex = 0;
				break;
			case "GPZDA":
			case "ZDA":
				nIndex = 1;
				break;
			case "ZDA_1PPS":
			case "GPZDA_1PPS":
				nIndex = 2;
				break;
			}
			return nIndex;
		}
	
		/// <summary>
		/// An unknown mode gives 0, the same as BEFORE.
		/// </summary>
		public int GetPpsSequenceIndex() {
			int nIndex = 0;
			switch(m_sPpsMode) {
			case "BEFORE":
				nIndex = 0;
				break;
			case "TOA":
				nIndex = 1;
				break;
			case "AFTER":
				nIndex = 2;
				break;
			}
			return nIndex;
		}

		/// <summary>
		/// Inverse of GetPpsSequenceIndex, giving lowercase mode names; any other id gives an empty
		/// string.
		/// </summary>
		public string ConvertPpsSeq(int nId) {
			string s = "";
			switch(nId) {
			case 0:
				s = ("before");
				break;
			case 1:
				s = ("toa");
				break;
			case 2:
				s = ("after");
				break;
			}
			return s;
		}

		public bool isLoggingZDA() {
			// A substring test, so any logged message whose name contains ZDA counts; before any
			// log list is received the list is empty and the result is false.
			return m_sLogList.Contains("ZDA");
		}

        public bool isLoggingPSONTMS()
        {
            // Looks up this connection's port configuration, which can be a serial or a network
            // port. The cached flag is updated according to whether a PSONTMS message is
            // configured on it. If the object is neither type, the previous value is kept.
            if(!bIsLaunch)
            { 
            object theCfgObj = uiLsPortList.GetLsPortConfig(Convert.ToInt32(SystemCfg.GetCfg().m_sThisPort));
            CommCfg theCfg = theCfgObj as CommCfg;
            NetPortCfg theNetCfg = theCfgObj as NetPortCfg;
            if (theCfg != null)
            {
                CommMsg theMsg = theCfg.FindCommMsg("PSONTMS", 0, 0);
                if (theMsg == null)
                {
                    bPSONTMSLog = false;
                }
                else
                    bPSONTMSLog = true;
            }
            else if (theNetCfg != null)
            {
                NetMsg theNetMsg = theNetCfg.FindNetMsg("PSONTMS", 0, 0);
                if (theNetMsg == null)
                {
                    bPSONTMSLog = false;
                }
                else
                    bPSONTMSLog = true;
            }
            }
            return bPSONTMSLog;
        }
	}
}
