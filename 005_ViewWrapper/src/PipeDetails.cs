using System;
using FeedPages;
using HubConfig;
using Ixmebex.HubHelper;
using PageInterfaces;
namespace ViewWrapper
{
    /// <summary>
    /// This class contains details about a pipe that used used for outputting values
    /// </summary>
    class PipeDetails
    {
        public UInt16 m_nId;
        public string m_sSrc;
        public TelegramUid m_tcTag;

        /// <summary>
        /// Convert some of the params to a string for tool tip purposes
        /// </summary>
        public override string ToString()
        {
            string s = "Unset";
            // The tooltip reads "Unset" unless both the filter and the source name are set.
            if (m_tcTag != null && !string.IsNullOrEmpty(m_sSrc))
            {
                // The source is argument 0 but is printed last, after the lever arm and the
                // telegram.
                s = string.Format("{1},{2} from {0}", m_sSrc,
                    LeverArmCfg.FindLeverArmFromId(m_tcTag.LeverArm),
                    TelegramCfg.FindTelegramFromId(m_tcTag.Msg));
            }
            return s;
        }

        /// <summary>
        /// Init constructor
        /// </summary>
        public PipeDetails(PipeConfig pc)
        {
            m_nId = pc.m_Uid;
            // The input port must exist in the config, because its name is read without a check.
            PortConfig cfgPort = FeedPages.HubConfigMain.GetConfig().FindPortFromId(pc.InPort);
            m_sSrc = cfgPort.Name;
            m_tcTag = pc.Filter;
        }
    }
}
