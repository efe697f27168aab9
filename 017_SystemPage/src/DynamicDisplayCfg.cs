/*
 * Holds motion values parsed from SON1 telegrams and tracks whether this port's output list
 * includes SON1, as one shared instance. ParseMsg tries each registered pattern in order and
 * passes every match of the first matching pattern to SetParams. It then notifies static
 * subscribers that the values changed. SetParams divides telegram fields by one thousand and, for
 * output-message settings, reads the PortId, Plus and OPList fields in that order to update
 * bSON1Log.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using PageInterfaces;
namespace SystemPage
{
    public class DynamicDisplayCfg : GenericCfg
    {
        /// <summary>
        /// Telegram values divided by 1000; a field that fails to parse keeps its previous value.
        /// </summary>
        public double dHeading;
        public double dHeave;
        public double dRoll;
        public double dPitch;
        public double dSurge;
        public double dSway;
        /// <summary>
        /// When true, a list containing SON1 never sets bSON1Log, but a plain list for this port
        /// still clears it.
        /// </summary>
        public bool bIsLaunch = false;

        public bool bSON1Log = false;
        static DynamicDisplayCfg s_Config;

        /// <summary>
        /// Static, so every subscriber is shared across all users of the single instance;
        /// FireListChanged calls them with no arguments.
        /// </summary>
        static private event GenericPage.PropertyChangedHandler s_ListChangedEvent;
        static public void SubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            s_ListChangedEvent += ev;
        }
        static public void UnsubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            s_ListChangedEvent -= ev;
        }
        static public void FireListChanged()
        {
            if (s_ListChangedEvent != null)
                s_ListChangedEvent();
        }
        private DynamicDisplayCfg()
        {
        }

        /// <summary>
        /// Creates and initialises the instance on the first call only; later calls return the same
        /// object.
        /// </summary>
        public static DynamicDisplayCfg GetCfg()
        {
            if (s_Config == null)
            {
                s_Config = new DynamicDisplayCfg();
                s_Config.Initialise();
            }
            return s_Config;
        }

        /// <summary>
        /// Set when a PortId equals this port and cleared by the next OPList, so only this port's
        /// list can change bSON1Log.
        /// </summary>
        private bool m_bRecordOPList = false;
        protected override void InitCommandResponses()
        {
            InitSon1();
            InitDynamicOPMsg();
        }

        private void InitSon1()
        {
            // Expects a colon, then six fields, each a space or minus followed by six digits, in
            // the order surge, sway, heave, roll, pitch, heading.
            CommandSet cs = new CommandSet(@":(?<Surge>[\s-][0-9][0-9][0-9][0-9][0-9][0-9])(?<Sway>[\s-][0-9][0-9][0-9][0-9][0-9][0-9])(?<Heave>[\s-][0-9][0-9][0-9][0-9][0-9][0-9])(?<Roll>[\s-][0-9][0-9][0-9][0-9][0-9][0-9])(?<Pitch>[\s-][0-9][0-9][0-9][0-9][0-9][0-9])(?<Heading>[\s-][0-9][0-9][0-9][0-9][0-9][0-9])",
                "SON1 Telegram");
            cs.m_lsParams.Add(new ParseCfgParam("Heading"));
            cs.m_lsParams.Add(new ParseCfgParam("Surge"));
            cs.m_lsParams.Add(new ParseCfgParam("Sway"));
            cs.m_lsParams.Add(new ParseCfgParam("Roll"));
            cs.m_lsParams.Add(new ParseCfgParam("Pitch"));            
            cs.m_lsParams.Add(new ParseCfgParam("Heave"));            
            m_lsRegEx.Add(cs);
        }

        private void InitDynamicOPMsg()
        {
            // Serial form: a port from 0 to 4, an optional plus after MSG, then upper-case message
            // names separated by spaces.
            CommandSet cs = new CommandSet("OP (?<PortId>[0-4]) MSG[ ]((?<Plus>\\+?)[ ]*)?(?<OPList>[A-Z0-9 ]+)",
                "Output Message Settings");
            cs.m_lsParams.Add(new ParseCfgParam("PortId"));
            cs.m_lsParams.Add(new ParseCfgParam("Plus"));
            cs.m_lsParams.Add(new ParseCfgParam("OPList"));
            m_lsRegEx.Add(cs);

            // Network form of the same setting, accepting any numeric port id, with the same
            // parameter order.
            cs = new CommandSet("OP (?<PortId>[0-9]+) NET TCP MSG[ ]((?<Plus>\\+?)[ ]*)?(?<OPList>[A-Z0-9 ]+)",
               "Output Message Settings");
            cs.m_lsParams.Add(new ParseCfgParam("PortId"));
            cs.m_lsParams.Add(new ParseCfgParam("Plus"));
            cs.m_lsParams.Add(new ParseCfgParam("OPList"));
            m_lsRegEx.Add(cs);
        }
        public override bool ParseMsg(string sMsg)
        {
            bool bMatch = false; ;
            // Only the first matching pattern is used, so the order of m_lsRegEx sets precedence
            // and SON1 is tried first.
            foreach (CommandSet cs in m_lsRegEx)
            {
                
                if (cs.m_RegEx.IsMatch(sMsg))
                {
                    // A message holding several telegrams is parsed match by match, so the last
                    // successfully parsed match leaves its values in the fields.
                    foreach (Match m in cs.m_RegEx.Matches(sMsg))
                    {                        
                        if (cs.ParseCmds(m))
                            SetParams(cs);
                    }

                    // The description and the change notification follow any pattern match, even
                    // if ParseCmds accepted none of the matches.
                    m_sDescription = cs.ToString(); 
                    bMatch = true;
                    break;
                }
            }

            if (bMatch)  FireListChanged();
            return bMatch;
        }

     
        private void SetParams(CommandSet cs)
        {
            double dTemp = 0;
            foreach (ParseCfgParam parse in cs.m_lsParams)
            {                                
                switch (parse.m_sName)
                {
                    case "Heading":
                        // TryParse accepts the leading space, so ' 012345' gives 12.345 and
                        // '-001500' gives -1.5.
                        if (double.TryParse(parse.sValue, out dTemp))   dHeading = dTemp/1000.0;
                        break;
                    case "Surge":                        
                       if (double.TryParse(parse.sValue, out dTemp)) dSurge = dTemp / 1000.0;
                        break;
                    case "Sway":
                        if (double.TryParse(parse.sValue, out dTemp)) dSway = dTemp / 1000.0;
                        break;
                    case "Roll":
                        if (double.TryParse(parse.sValue, out dTemp)) dRoll = dTemp / 1000.0;
                        break;
                    case "Pitch":
                        if (double.TryParse(parse.sValue, out dTemp)) dPitch = dTemp / 1000.0;
                        break;
                    case "Heave":
                        if (double.TryParse(parse.sValue, out dTemp)) dHeave = dTemp / 1000.0;
                        break;
                    // Relies on PortId being handled before OPList, as InitDynamicOPMsg adds them,
                    // so the record flag is set before the list is read.
                    case "PortId":
                        {
                            SystemCfg cfg = SystemCfg.GetCfg();
                            if (parse.sValue == cfg.m_sThisPort)
                            {
                                m_bRecordOPList = true;
                                string sCmd = cs.FindParam("Plus");
                                // Without a plus the flag is cleared first and set again only if
                                // the list names SON1; with a plus it is left alone and can only
                                // be turned on.
                                if (string.IsNullOrEmpty(sCmd)) bSON1Log = false;
                            }
                        }
                        break;
                    case "OPList":
                        { if (m_bRecordOPList)
                            {
                                // With this port '2': 'OP 2 MSG SON1 GGA' clears and then sets the
                                // flag, 'OP 2 MSG + GGA' leaves it unchanged, and 'OP 3 MSG GGA'
                                // changes nothing.
                                if (!bIsLaunch && parse.sValue.Contains("SON1")) bSON1Log = true;
                                m_bRecordOPList = false;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        public bool IsLoggingSON1()
        {            
            return bSON1Log;
        }
    }
}
