using System.Collections.Generic;
using PageInterfaces;

namespace LsCommsPage
{
    /// <summary>
    /// The settings of one command group (gc, gps, sd, ft, teldetra): "&lt;group&gt; list" asks for
    /// them, and each reply line "GROUP NAME... VALUE" is kept as one setting, NAME the words
    /// between the group word and the last word, VALUE the last word. One instance per group.
    /// </summary>
    public class GroupCfg : GenericCfg
    {
        static Dictionary<string, GroupCfg> s_Cfgs = new Dictionary<string, GroupCfg>();

        public string m_sGroup;
        /// <summary>
        /// In the order first reported: m_sName is the setting, sValue its value.
        /// </summary>
        public List<ParseCfgParam> m_lsSettings = new List<ParseCfgParam>();

        public static GroupCfg GetCfg(string sGroup)
        {
            GroupCfg cfg;
            if (!s_Cfgs.TryGetValue(sGroup, out cfg))
            {
                cfg = new GroupCfg(sGroup);
                s_Cfgs.Add(sGroup, cfg);
                cfg.Initialise();
            }
            return cfg;
        }

        private GroupCfg(string sGroup)
        {
            m_sGroup = sGroup;
        }

        private event GenericPage.PropertyChangedHandler m_ListChangedEvent;
        public void SubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            m_ListChangedEvent += ev;
        }
        public void UnsubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            m_ListChangedEvent -= ev;
        }

        protected override void InitCommandResponses()
        {
            CommandSet cs = new CommandSet(string.Format(@"^{0}[ ]+(?<Setting>[^\r\n]*?\S)[ ]+(?<Value>\S+)[ \r]*$", m_sGroup.ToUpper()),
                                           m_sGroup + " settings");
            cs.m_lsParams.Add(new ParseCfgParam("Setting"));
            cs.m_lsParams.Add(new ParseCfgParam("Value"));
            m_lsRegEx.Add(cs);
            m_CmdResponseList.Add(m_sGroup + " list");
        }

        public override bool ParseMsg(string sMsg)
        {
            bool bRet = base.ParseMsg(sMsg);
            if (bRet && m_ListChangedEvent != null)
            {
                m_ListChangedEvent();
            }
            return bRet;
        }

        protected override void ProcessCmd(CommandSet cs)
        {
            string sName = cs.FindParam("Setting");
            ParseCfgParam p = m_lsSettings.Find(s => s.m_sName == sName);
            if (p == null)
            {
                p = new ParseCfgParam(sName);
                m_lsSettings.Add(p);
            }
            p.sValue = cs.FindParam("Value");
        }
    }
}
