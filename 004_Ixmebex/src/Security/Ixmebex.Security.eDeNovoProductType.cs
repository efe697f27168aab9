using System;


namespace Ixmebex.Security
{
    /// <summary>
    /// Products that are associated with DeNovo
    /// </summary>
    public enum eDeNovoProductType
    {
        /// <summary>
        /// Unknown Denovo product
        /// </summary>
        [System.ComponentModel.Description("Unknown")]
        UnknownDeNovoProduct = 0,

        /// <summary>
        /// DeNovo Marksman LUSBL
        /// </summary>
        [System.ComponentModel.Description("Marksman LUSBL")]
        MarksmanLUSBL = 1,

        /// <summary>
        /// DeNovo Marksman MRAMS
        /// </summary>
        [System.ComponentModel.Description("Marksman MRAMS")]
        MarksmanMRAMS = 2,

        /// <summary>
        /// DeNovo Marksman Dual-Redundant
        /// </summary>
        [System.ComponentModel.Description("Marksman Dual-Redundant")]
        MarksmanDR = 3,

        /// <summary>
        /// Ranger2 USBL
        /// </summary>
        [System.ComponentModel.Description("Ranger2 USBL")]
        Ranger2USBL = 4,

        /// <summary>
        /// Ranger2 Pro USBL
        /// </summary>
        [System.ComponentModel.Description("Ranger2 Pro USBL")]
        Ranger2ProUSBL = 5,

        /// <summary>
        /// Ranger2 Dual-Redundant
        /// </summary>
        [System.ComponentModel.Description("Ranger2 Dual-Redundant")]
        Ranger2DR = 6,

        /// <summary>
        /// Ranger2
        /// </summary>
        [System.ComponentModel.Description("Ranger2")]
        Ranger2 = 7,

        /// <summary>
        /// Marksman
        /// </summary>
        [System.ComponentModel.Description("Marksman")]
        Marksman = 8,

        /// <summary>
        /// PGT Release
        /// </summary>
        [System.ComponentModel.Description("PGT Release")]
        PGTRelease = 9,

        /// <summary>
        /// Beacon Range and Release Tool
        /// </summary>
        [System.ComponentModel.Description("Beacon Range and Release Tool")]
        RangeAndReleaseTool = 10,

        /// <summary>
        /// Ranger2 Lite
        /// </summary>
        [System.ComponentModel.Description("Ranger2 Lite USBL")]
        Ranger2Lite = 11,

        /// <summary>
        /// Ranger2 Pro Dual-Redundant
        /// </summary>
        [System.ComponentModel.Description("Ranger2 Pro Dual-Redundant")]
        Ranger2ProDR = 12,

        /// <summary>
        /// Ranger2 OBC HF
        /// </summary>
        [System.ComponentModel.Description("Ranger2 OBC HF")]
        Ranger2OBCHF = 13,

        /// <summary>
        /// Ranger2 OBC MF
        /// </summary>
        [System.ComponentModel.Description("Ranger2 OBC MF")]
        Ranger2OBCMF = 14,

        /// <summary>
        /// Mini-Ranger 2
        /// </summary>
        [System.ComponentModel.Description("Mini-Ranger 2")]
        Ranger2Mini = 15,

        /// <summary>
        /// Ranger 2 for DP Applications
        /// </summary>
        [System.ComponentModel.Description("Ranger2 DP")]
        Ranger2DP = 16,

        /// <summary>
        /// Ranger 2 Survey
        /// </summary>
        [System.ComponentModel.Description("Ranger2 Survey")]
        Ranger2Survey = 17,

        /// <summary>
        /// Mini-Ranger 2 Ext Range
        /// </summary>
        [System.ComponentModel.Description("Mini-Ranger 2 Ext Range")]
        Ranger2MiniExtRange = 18,

        /// <summary>
        /// Mini-Ranger 2 HF
        /// </summary>
        [System.ComponentModel.Description("Mini-Ranger 2 HF")]
        Ranger2MiniHF = 19,

        /// <summary>
        /// MiniRanger 2 Robotics
        /// </summary>
        [System.ComponentModel.Description("Mini-Ranger 2 Robotics")]
        Ranger2MiniRobotics = 20,

        /// <summary>
        /// MiniRanger 2 Robotics Ext Range
        /// </summary>
        [System.ComponentModel.Description("Mini-Ranger 2 Robotics Ext Range")]
        Ranger2MiniRoboticsExtRange= 21,

        /// <summary>
        /// Micro-Ranger 2
        /// </summary>
        [System.ComponentModel.Description("Micro-Ranger 2")]
        Ranger2Micro = 22,

        /// <summary>
        /// Micro-Ranger 2 Robotics
        /// </summary>
        [System.ComponentModel.Description("Micro-Ranger 2 Robotics")]
        Ranger2MicroRobotics = 23,

        /// <summary>
        /// Ranger2 Survey Gyanii - crazy big number due to Airtime...
        /// </summary>
        [System.ComponentModel.Description("Ranger2 Survey GyroiUSBL")]
        Ranger2SurveyGyroiUSBL = 253,

        /// <summary>
        /// Ranger2 Pro Gyanii - crazy big number due to Airtime...
        /// </summary>
        [System.ComponentModel.Description("Ranger2 Pro GyroiUSBL")]
        Ranger2ProGyroiUSBL = 254
    }
}
