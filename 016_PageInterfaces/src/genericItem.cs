/*
 * A plain pair of a ushort id and a name, with no behaviour of its own.
 */
using System.Windows.Forms;

namespace PageInterfaces
{
    public class genericItem
    {
        public ushort m_nId;
        public string m_sName;

        public genericItem(ushort nId, string sVal)
        {
            m_nId = nId;
            m_sName = sVal;
        }
    }
}
