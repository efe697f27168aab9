/*
 * A named parameter value. The setter latches m_bSet on any real change, assigning an equal value
 * leaves it alone, and nothing here clears it.
 */
using System.Windows.Forms;

namespace PageInterfaces
{
    public class ParseCfgParam
    {
        public string m_sName = "";

        string m_sValue;
        public string sValue { get { return this.m_sValue; } set { if (m_sValue != value) { m_bSet = true; m_sValue = value; } } }
        public bool m_bSet = false;

        public ParseCfgParam(string sName)
        {
            m_sName = sName;
        }

        public ParseCfgParam(string sName, string sVal)
        {
            m_sName = sName;
            sValue = sVal;
        }
    }
}
