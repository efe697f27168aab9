/*
 * Holds a single shared DVL mode setting that is read from incoming text messages. GetCfg creates
 * and initialises the one instance on first use, and registers a pattern that captures an
 * uppercase mode word. Messages that do not start with "DVL" are refused before the base parser
 * sees them. Each successful parse raises a static change event for subscribers.
 */
using System;
using PageInterfaces;

namespace LsCommsPage
{
    public class DvlParser : GenericCfg, IDvlConfiguration
    {
        private static DvlParser s_config;

        public static IDvlConfiguration GetCfg()
        {
            if (s_config != null)
            {
                return s_config;
            }
            
            s_config = new DvlParser();
            s_config.Initialise();
            return s_config;
        }

        private DvlParser()
        {
        }

        public DvlMode Mode { get; private set; }

        static event Action<IDvlConfiguration> OnChanged;

        protected override void InitCommandResponses()
        {
            InitDvlMode();
            m_CmdResponseList.Add("dvl list");
        }

        private void InitDvlMode()
        {
            // The named group Mode matches uppercase letters only, so "DVL MODE BODY" captures
            // BODY for the parameter of the same name.
            CommandSet cmd = new CommandSet("DVL MODE (?<Mode>[A-Z]+)", "DVL mode information");
            cmd.m_lsParams.Add(new ParseCfgParam("Mode"));
            m_lsRegEx.Add(cmd);
        }

        public override bool ParseMsg(string sMsg)
        {
            // This prefix check is case-sensitive, so "dvl mode body" is refused here.
            if (!sMsg.StartsWith("DVL"))
            {
                return false;
            }
            
            bool bRet = base.ParseMsg(sMsg);
            if (bRet)
            {
                // Subscribers are notified after every successful parse, even if the mode value is
                // unchanged.
                FireChanged(this);
            }
            return bRet;
        }

        protected override void ProcessCmd(CommandSet cmd)
        {
            foreach (ParseCfgParam param in cmd.m_lsParams)
            {
                if (param.m_sName != "Mode")
                {
                    continue;
                }
                
                switch (param.sValue)
                {
                    case "BODY":
                        s_config.Mode = DvlMode.Body;
                        return;
                    case "BEAM":
                        s_config.Mode = DvlMode.Beam;
                        return;
                    // Any other captured word, such as "DVL MODE XYZ", sets the mode to None.
                    default:
                        s_config.Mode = DvlMode.None;
                        return;
                }
            }
        }

        public static void SubscribeToChanged(Action<IDvlConfiguration> act)
        {
            // Creates the instance first if needed, so it exists before any event can fire.
            GetCfg();
            OnChanged += act;
        }

        public static void UnsubscribeToChanged(Action<IDvlConfiguration> act)
        {
            if (OnChanged != null)
            {
                OnChanged -= act;
            }
        }

        private static void FireChanged(IDvlConfiguration me)
        {
            OnChanged?.Invoke(me);
        }
    }
}
