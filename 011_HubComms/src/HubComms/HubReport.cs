/*
 * Keeps the hub's statistics per port and per pipe and converts them to and from a compact byte
 * report. On the sending side, a port accumulates received bytes and the tags it has seen, and
 * GetStats serialises them and resets the counters. On the receiving side, ProcessReport hands a
 * whole report to the single shared HubReport. It checks that the report is complete, rebuilds the
 * port and pipe lists, and raises its change event. The port status byte is 0 for disconnected or
 * any other status, 1 for unavailable and 2 for connected, and it drives the LED image index for
 * the port.
 */
using System;
using System.Collections.Generic;
using Ixmebex.HubHelper;

namespace HubComms
{
    /// <summary>
    /// Port Connection status
    /// </summary>
    public class HubPortReport
    {
        /// <summary>
        /// Port id as read from or written to the report.
        /// </summary>
        public ushort m_Id;
        /// <summary>
        /// Status byte in the 0, 1, 2 coding used by ConvertConnection.
        /// </summary>
        public byte m_nConnectionStatus;
        /// <summary>
        /// Byte counts since the last GetStats call, or the counts read from a report.
        /// </summary>
        public int m_rx;
        public int m_tx;
        /// <summary>
        /// Callback type
        /// </summary>

        public delegate void PropertyChangedHandler();
        /// <summary>
        /// When true and a port has several pipes, GetStats divides the counters by the number of
        /// pipes.
        /// </summary>
        public bool m_bForceTags = true;
        /// <summary>
        /// Used on the sending side: the first tag seen for each telegram type, added by RxTelegram
        /// and written out by GetStats.
        /// </summary>
        public Dictionary<ushort, TelegramUid> m_dicTags = new Dictionary<ushort,TelegramUid>();
        /// <summary>
        /// Used on the receiving side: tags read from a report by Init, in report order.
        /// </summary>
        public List<TelegramUid> m_lsTags = new List<TelegramUid>();

        /// <summary>
        /// Callback handler for data changes
        /// </summary>
        private event PropertyChangedHandler m_UpdatePortStatEvent;
        /// <summary>
        /// Colour of LED
        /// </summary>
        public const ushort sc_RedLight=0;
        /// <summary>
        /// Image indexes returned by GetConnImageIndex.
        /// </summary>
        public const ushort sc_AmberLight=1;
        public const ushort sc_GreenLight=2;
        public const ushort sc_Green_nx=3;
        public const ushort sc_Green_tx=4;
        public const ushort sc_Green_rx=5;
        /// <summary>
        /// Public call to register callbacks
        /// </summary>
        /// <param name="ev">callback to add</param>
        public void SubscribeToPortStat(PropertyChangedHandler ev)
        {
            m_UpdatePortStatEvent += ev;
        }
        public void UnsubscribeToPortStat(PropertyChangedHandler ev)
        {
            m_UpdatePortStatEvent -= ev;
        }
        /// <summary>
        /// Fire a data message
        /// </summary>
        private void FirePortStat()
        {
            if (m_UpdatePortStatEvent != null)
            {
                m_UpdatePortStatEvent();
            }
        }
        /// <summary>
        /// Connection status
        /// </summary>
        /// <param name="Conn">status of the connection</param>
        public void SetConnection( Ixmebex.Communication.ConnectionStatus Conn)
        {
            // Any status other than Unavailable or Connected is stored as 0, which GetConnection
            // reads back as Disconnected.
            m_nConnectionStatus = HubReport.ConvertConnection(Conn);
        }
        public Ixmebex.Communication.ConnectionStatus GetConnection()
        {
            Ixmebex.Communication.ConnectionStatus sc = Ixmebex.Communication.ConnectionStatus.Disconnected;
            switch (m_nConnectionStatus)
            {
                case 1:
                    sc = Ixmebex.Communication.ConnectionStatus.Unavailable;
                    break;
                case 2:
                    sc = Ixmebex.Communication.ConnectionStatus.Connected;
                    break;
            }
            return sc;
        }
        public ushort GetConnImageIndex()
        {
            // Status 1 gives amber and any value other than 1 or 2 gives red. Status 2 gives a
            // green variant that shows traffic: sc_GreenLight when both counters are non-zero,
            // sc_Green_rx for receive only, sc_Green_tx for send only, and sc_Green_nx for none.
            // For example, connected with m_rx 12 and m_tx 0 returns 5.
            ushort nIndex = sc_RedLight;
            switch (m_nConnectionStatus)
            {
                case 1:
                    nIndex = sc_AmberLight;
                    break;
                case 2:
                    if (m_tx > 0 && m_rx > 0)
                    {
                        nIndex = sc_GreenLight;
                    }
                    else if (m_rx > 0)
                    {
                        nIndex = sc_Green_rx;
                    }
                    else if (m_tx > 0)
                    {
                        nIndex = sc_Green_tx;
                    }
                    else
                    {
                        nIndex = sc_Green_nx;
                    }
                    break;
            }
            return nIndex;
        }
        public void RxTelegram(int nSize, TelegramUid Tag)
        {
            m_rx += nSize;
            // Only the first tag of each type is kept; later telegrams of the same type only add
            // to the byte count.
            if (!m_dicTags.ContainsKey(Tag.m_TgType))
			{
                m_dicTags.Add(Tag.m_TgType, Tag);
            }
        }
        /// <summary>
        /// Retrieve a report byte array of the statistics
        /// </summary>
        /// <param name="nPipes">How many pipes does this port have</param>
        /// <returns>report bytes</returns>
        public byte[] GetStats(int nPipes)
        {
            List<byte> lsData = new List<byte>();
            // For example, m_rx 300 on a port with 3 pipes and forced tags reports 100; with one
            // pipe, or with forced tags off, the full count is sent.
            int nPipeCount = (m_bForceTags && nPipes > 1) ? nPipes : 1;
            // Each value is cast to short, so only its low 16 bits reach the report.
            lsData.AddRange(HelperFunctions.ConvertToBytes((short)m_Id));
            lsData.Add(m_nConnectionStatus);
            lsData.AddRange(HelperFunctions.ConvertToBytes((short)(m_rx/nPipeCount)));
            lsData.AddRange(HelperFunctions.ConvertToBytes((short)(m_tx/nPipeCount)));
            lsData.AddRange(HelperFunctions.ConvertToBytes((short)m_dicTags.Count));
            foreach (ushort tag in m_dicTags.Keys)
            {
                lsData.AddRange(HelperFunctions.ConvertToBytes((short)tag));
            }
            // The counters restart after each call, so every report covers the bytes since the
            // previous one.
            m_rx = 0;
            m_tx = 0;
            return lsData.ToArray();
        }
        /// <summary>
        /// Build the port class from report data
        /// </summary>
        /// <param name="bData">report data</param>
        /// <param name="nIndex">start index</param>
        /// <returns>The index into the array, the next item to process</returns>
        public int Init(ref byte[] bData, int nIndex)
        {
            // Reads the port part of a report and returns the index of the pipe count that follows
            // the tags. It does no bounds checks of its own, which is why HubReport.Init validates
            // the length first.
            m_Id = HelperFunctions.GetUInt16(bData[nIndex++], bData[nIndex++]);
            m_nConnectionStatus = bData[nIndex++];
            m_rx = HelperFunctions.GetUInt16(bData[nIndex++], bData[nIndex++]);
            m_tx = HelperFunctions.GetUInt16(bData[nIndex++], bData[nIndex++]);
            ushort nTags = HelperFunctions.GetUInt16(bData[nIndex++], bData[nIndex++]);
            for (int i =0; i < nTags; i++)
            {
                // The two tag bytes are passed to TelegramUid second byte first; tags are appended
                // to whatever the list already holds.
                m_lsTags.Add(new TelegramUid(bData[nIndex+1], bData[nIndex]));
                nIndex += 2;
            }
            // Fires only after the whole port, tags included, has been read.
            FirePortStat();
            return nIndex;
        }
        public HubPortReport()
        {
        }
    }
    /// <summary>
    /// Port Statistics
    /// </summary>
    public class HubPipeReport
    {
        public ushort m_Id;
        /// <summary>
        /// Pipe byte count as read from the report.
        /// </summary>
        public ushort m_tx;
        public HubPipeReport()
        { 
        }
    }
    /// <summary>
    /// Used to display new tags within the list of reports configured
    /// </summary>
    public class HubReportTagItem
    {
        public ushort m_PortId;
        public TelegramUid m_Tag;
        public string m_sName;
        public HubReportTagItem(ushort id, TelegramUid tg)
        {
            m_PortId = id;
            m_Tag = tg;
            // The display name is built once here from the port id and the tag text.
            m_sName = String.Format("{0} {1}", m_PortId, m_Tag.ToString());
        }
        public override string ToString()
        {
            return m_sName;
        }
        public override bool Equals(object obj)
        {
            HubReportTagItem rt = obj as HubReportTagItem;
            // Items are equal when both the port id and the tag match, which is what lets them be
            // found again in lists.
            return (rt != null && rt.m_PortId == m_PortId && rt.m_Tag.Equals(m_Tag));
        }
        public override int GetHashCode()
        {
            // Puts the port id in the high 16 bits and adds the tag type: port 3 with type 7 gives
            // 196615.
            return (int)((m_PortId << 16) + m_Tag.m_TgType);
        }
    }
    /// <summary>
    /// Hub status report of ports and pipes
    /// </summary>
    public class HubReport
    {
        public List<HubPortReport> m_lsPorts;
        public List<HubPipeReport> m_lsPipes;

        /// <summary>
        /// Created lazily by GetReport; ProcessReport uses it directly.
        /// </summary>
        public static HubReport s_Report = null;

        /// <summary>
        /// Callback handler for  changes
        /// </summary>
        private event HubPortReport.PropertyChangedHandler m_UpdateStatEvent;
        /// <summary>
        /// Public call to register callbacks
        /// </summary>
        /// <param name="ev">callback to add</param>
        public void SubscribeToStat(HubPortReport.PropertyChangedHandler ev)
        {
            m_UpdateStatEvent += ev;
        }
        public void UnsubscribeToStat(HubPortReport.PropertyChangedHandler ev)
        {
            m_UpdateStatEvent -= ev;
        }
        /// <summary>
        /// Fire a data message
        /// </summary>
        private void FireStat()
        {
            if (m_UpdateStatEvent != null)
            {
                m_UpdateStatEvent();
            }
        }
        public static byte ConvertConnection(Ixmebex.Communication.ConnectionStatus Conn)
        {
            // Maps Unavailable to 1 and Connected to 2; every other status becomes 0.
            byte nConn = 0;
            switch (Conn)
            {
                case Ixmebex.Communication.ConnectionStatus.Unavailable:
                    nConn = 1;
                    break;
                case Ixmebex.Communication.ConnectionStatus.Connected:
                    nConn = 2;
                    break;
            }
            return nConn;
        }
        public static void ProcessReport(byte[] bData)
        {
            // Only reports whose first byte is 0 are parsed, and null or empty data is ignored.
            // s_Report is used directly, so GetReport must have been called before the first
            // report arrives.
            if (bData != null && bData.Length > 0 && bData[0] == 0)
            {
                s_Report.Init(bData);
            }
        }
        /// <summary>
        /// Singleton pattern
        /// </summary>
        /// <returns>the single report</returns>
        public static HubReport GetReport()
        {
            if (s_Report == null)
            {
                s_Report = new HubReport();
            }
            return s_Report;
        }
        private HubReport()
        {
        }
        /// <summary>
        /// Check that the report holds every port, tag and pipe it announces
        /// </summary>
        /// <param name="bData">report data</param>
        /// <returns>TRUE if the data is long enough</returns>
        private static bool IsComplete(byte[] bData)
        {
            // Checks the report against this layout: a leading byte and a 2-byte port count, then
            // for each port a 2-byte id, a status byte, 2-byte rx, 2-byte tx, a 2-byte tag count,
            // 2 bytes per tag, a 2-byte pipe count and 4 bytes per pipe. It walks the counts
            // without reading past the array, and the index is a long so large counts cannot
            // overflow. For example, one port with 2 tags and 1 pipe needs 3 + 9 + 4 + 2 + 4 = 22
            // bytes.
            if (bData == null || bData.Length < 3)
            {
                return false;
            }
            int nPorts = HelperFunctions.GetUInt16(bData[1], bData[2]);
            long nIndex = 3;
            for (int i = 0; i < nPorts; i++)
            {
                if (bData.Length < nIndex + 9)
                {
                    return false;
                }
                int nTags = HelperFunctions.GetUInt16(bData[nIndex + 7], bData[nIndex + 8]);
                nIndex += 9 + 2L * nTags;
                if (bData.Length < nIndex + 2)
                {
                    return false;
                }
                int nPipes = HelperFunctions.GetUInt16(bData[nIndex], bData[nIndex + 1]);
                nIndex += 2 + 4L * nPipes;
            }
            return nIndex <= bData.Length;
        }
        public void Init(byte[] bData)
        {
            // An incomplete report is dropped: the previous port and pipe lists stay, and no event
            // fires.
            if (!IsComplete(bData))
            {
                return;
            }
            ushort nPorts = HelperFunctions.GetUInt16(bData[1], bData[2]);
            // A report with no ports leaves the earlier lists in place but still fires the event.
            if (nPorts > 0)
            {
                // New lists replace the old ones, so subscribers see only the latest report.
                m_lsPorts = new List<HubPortReport>(nPorts);
                m_lsPipes = new List<HubPipeReport>();
                int nIndex = 3;
                for (int i = 0; i<nPorts; i++)
                {
                    nIndex = AddPort(ref bData, nIndex);
                }
            }
            FireStat();
        }
        protected int AddPort(ref byte[] bData, int nIndex)
        {
            HubPortReport pr = new HubPortReport();
            // pr.Init leaves the index on this port's pipe count, which is read next.
            nIndex = pr.Init(ref bData, nIndex);
            // Pipes
            ushort nPipes = HelperFunctions.GetUInt16(bData[nIndex++], bData[nIndex++]);
            m_lsPorts.Add(pr);
            // Make major assumption - pipes are fixed per port
            for (int i = 0; i < nPipes; i++)
            {
                // Pipes from all ports go into one flat list in report order; nothing records
                // which port a pipe came from.
                nIndex = AddPipe(ref bData, nIndex);
            }
            return nIndex;
        }
        protected int AddPipe(ref byte[] bData, int nIndex)
        {
            HubPipeReport pr = new HubPipeReport();
            pr.m_Id = HelperFunctions.GetUInt16(bData[nIndex++], bData[nIndex++]);
            pr.m_tx = HelperFunctions.GetUInt16(bData[nIndex++], bData[nIndex++]);
            m_lsPipes.Add(pr);
            return nIndex;
        }
        public HubPortReport FindPort(ushort nId)
        {
            // Returns the first port with a matching id, or null when there is none or no report
            // has been parsed yet.
            HubPortReport pr = null;
            if (m_lsPorts != null)
            {
                foreach (HubPortReport e in m_lsPorts)
                {
                    if (e.m_Id == nId)
                    {
                        pr = e;
                        break;
                    }
                }
            }
            return pr;
        }
        public HubReportTagItem[] GetTagList()
        {
            // Returns one item per port and tag read from the latest report.
            List<HubReportTagItem> ls = new List<HubReportTagItem>();
            // Before the first report the port list is still null and the list is empty.
            foreach (HubPortReport pr in m_lsPorts ?? new List<HubPortReport>())
            {
                foreach (TelegramUid tg in pr.m_lsTags)
                {
                    ls.Add(new HubReportTagItem(pr.m_Id, tg));
                }
            }
            return ls.ToArray();
        }
    }
}
