/*
 * Central registry and dispatcher. Each GenericCfg registers itself here, and ParseLine first
 * echoes a received line to terminal subscribers, then offers it to the registered configurations
 * in registration order. Several configurations may handle one line, each overwriting
 * s_sDescription. The loop stops early only when a configuration whose description is one of two
 * marker strings handles the line.
 */
using System;
using System.Collections.Generic;
using HubComms;

namespace PageInterfaces
{
    /// <summary>
    /// Each new firmware command set needs to create an object and add it to the s_CfgList
    /// </summary>
    public class LodestarCfg
    {
        static List<GenericCfg> s_CfgList = null;

        public static bool s_AHRSType = false;	// TeldeTra default but AHRS supported
        public static string s_Version = "v2.00";
        public static string s_sDescription = "";

        public static void SubscribeToReceiveLine(GenericPage.ReceiveLine ev)
        {
            s_Terminal += ev;
        }

        public static void UnsubscribeToReceiveLine(GenericPage.ReceiveLine ev)
        {
            s_Terminal -= ev;
        }

        static GenericPage.ReceiveLine s_Terminal = null;

        /// <summary>
        /// Returns true when any configuration handled the line. An exception is logged through
        /// GenericPage.s_Report, which must be set beforehand, and the remaining configurations are
        /// then skipped.
        /// </summary>
        public static bool ParseLine(string sCmd)
        {
            bool bParsed = false;

            if (s_Terminal != null)
            {
                s_Terminal(sCmd);
            }

            if(s_CfgList != null)
            {
                try
                {
                    foreach (GenericCfg gc in s_CfgList)
                    {
                        if (gc.ParseMsg(sCmd))
                        {
                            s_sDescription = gc.ToString();
                            bParsed = true;
                            // never change these descriptions they are used to search for specific commands
                            if ((s_sDescription == "collect System type") ||
                                (s_sDescription == "Firmware version"))
                            {
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    GenericPage.s_Report.LogMsg(ex.ToString());
                }
            }
            return bParsed;
        }


        /// <summary>
        /// Does not check for duplicates; GenericCfg.Initialise is what keeps one object from
        /// registering twice.
        /// </summary>
        public static void Add(GenericCfg gc)
        {
            if(s_CfgList == null)
            {
                s_CfgList = new List<GenericCfg>();
            }
            s_CfgList.Add(gc);
        }
            
    }
}
