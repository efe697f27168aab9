using System.Collections.Generic;

namespace LsCommsPage
{
    /// <summary>
    /// The Lodestar ports as the user picks them, in the order LSConfig adds its port tabs
    /// (Console, C1, [C2], Ethernet or E1, T1, T2, None). The serial ports keep their device
    /// numbers (Console 0, C1 1, C2 2, T1 3, T2 4) whichever of them are listed.
    /// </summary>
    public static class uiLsPortList
    {
        static string[] s_saSerialPorts = { "Console", "C1", "C2", "T1", "T2" };
        static List<string> s_lsPorts = new List<string>();
        static List<bool> s_lsWritable = new List<bool>();

        public static void AddLsPort(string sName, bool bWritable)
        {
            s_lsPorts.Add(sName);
            s_lsWritable.Add(bWritable);
        }

        /// <summary>
        /// The writable ports' names, for a port combo box.
        /// </summary>
        public static object[] GetLsPortCmbList()
        {
            List<object> ls = new List<object>();
            for (int i = 0; i < s_lsPorts.Count; i++)
            {
                if (s_lsWritable[i])
                    ls.Add(s_lsPorts[i]);
            }
            return ls.ToArray();
        }

        /// <summary>
        /// Device port number of a listed name: 0-4 for a serial port, -1 for the network port
        /// (its socket is chosen separately), -2 for None and -3 for a name that is not listed.
        /// </summary>
        public static int GetLsPortno(string sName)
        {
            if (!s_lsPorts.Contains(sName))
                return -3;
            if (sName == "Ethernet" || sName == "E1")
                return -1;
            int n = System.Array.IndexOf(s_saSerialPorts, sName);
            return n >= 0 ? n : -2;
        }

        /// <summary>
        /// Position of port nLodestarPort in GetLsPortCmbList: a serial port by its number, a
        /// socket number at the network entry, a negative number at None; 0 when not listed.
        /// </summary>
        public static int GetListIndex(int nLodestarPort)
        {
            object[] oa = GetLsPortCmbList();
            for (int i = 0; i < oa.Length; i++)
            {
                int n = GetLsPortno((string)oa[i]);
                if (n == nLodestarPort && n >= 0
                    || n == -1 && nLodestarPort >= s_saSerialPorts.Length
                    || n == -2 && nLodestarPort < 0)
                    return i;
            }
            return 0;
        }

        /// <summary>
        /// The CommCfg of serial port nLodestarPort, else the NetPortCfg of that socket, else null.
        /// </summary>
        public static object GetLsPortConfig(int nLodestarPort)
        {
            CommCfg.CheckInitialisation();
            CommCfg cc = CommCfg.FindCommFromId(nLodestarPort);
            if (cc != null)
                return cc;
            return NetParser.GetCfg().FindPort(nLodestarPort);
        }
    }
}
