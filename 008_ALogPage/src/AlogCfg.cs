/*
 * Keeps the single shared copy of the analogue output configuration, a power flag plus four Alog
 * pins, in step with the device by parsing its text replies. InitCommandResponses registers the
 * regex patterns. ParseMsg runs a line through them, routes captured values either to the power
 * setting or to the numbered pin, and then raises a static list-changed event so subscribed pages
 * redraw. String helpers translate between wire names and AlogOutput values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PageInterfaces;

namespace ALogPage
{
    public class AlogCfg : GenericCfg
    {
        /// <summary>
        /// Used only for name lookup in StringToOutput, so its order differing from the enum has no
        /// effect.
        /// </summary>
        public static object[] AlogOutputTypes = new object[]{   AlogOutput.NONE,
                                                          AlogOutput.HDG_SIN,
                                                          AlogOutput.HDG_COS,
                                                          AlogOutput.PITCH,
                                                          AlogOutput.ROLL,
                                                          AlogOutput.YAW,
                                                          AlogOutput.HEAVE,
                                                          AlogOutput.VZ };


        public string m_sPower = "0";
        public Alog[] m_Alogs;

        private static AlogCfg s_Config = null;

        // event for list changed..
        private static event GenericPage.PropertyChangedHandler s_ListChangedEvent = null;

        /// <summary>
        /// Only GetCfg creates an instance; slot n holds pin n+1 (Pin0..Pin3).
        /// </summary>
        private AlogCfg()
        {
            m_Alogs = new Alog[4] { new Alog(AlogPins.Pin0),
                                        new Alog(AlogPins.Pin1),
                                        new Alog(AlogPins.Pin2),
                                        new Alog(AlogPins.Pin3)};


            Initialise();
        }

        /// <summary>
        /// Created on the first call and then shared by every caller, so all pages see the same
        /// pins.
        /// </summary>
        public static AlogCfg GetCfg()
        {
            if(s_Config == null)
            {
                s_Config = new AlogCfg();
                s_Config.Initialise();
            }
            return s_Config;
        }

        /// <summary>
        /// Matching is case-sensitive. 'HDG' becomes HDG_SIN until a Hdg COS capture flips it, and
        /// any unknown name, such as 'pitch', gives NONE.
        /// </summary>
        public static AlogOutput StringToOutput(string s)
        {
            AlogOutput nOut = AlogOutput.NONE;
            if( s == "HDG")
            {
                nOut = AlogOutput.HDG_SIN;
            }
            else
            {
                foreach(AlogOutput a in AlogOutputTypes)
                {
                    if(s == a.ToString())
                        { nOut = a; break; }
                }
            }

            return nOut;
        }

        /// <summary>
        /// Both heading variants share the wire name 'HDG'; the SIN/COS half comes from SinOrCos.
        /// An Id outside the enum comes back as its number, so 9 gives '9'.
        /// </summary>
        public static string OutputIdToString(int Id)
        {
            AlogOutput nOut = (AlogOutput)Id;
            string s = nOut.ToString();
            if (nOut == AlogOutput.HDG_COS || nOut == AlogOutput.HDG_SIN)
                s = "HDG";
            return s;
        }

        public static string SinOrCos(int Id)
        {
            AlogOutput nOut = (AlogOutput)Id;
            string s = "";
            switch (nOut)
            {
                case AlogOutput.HDG_SIN:
                    s = "SIN";
                    break;

                case AlogOutput.HDG_COS:
                    s = "COS";
                    break;
            }
            return s;
        }

        // static functions to subscribe to List Changed..
        public static void SubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            s_ListChangedEvent += ev;
        }

        public static void UnsubscribeToListChanged(GenericPage.PropertyChangedHandler ev)
        {
            s_ListChangedEvent -= ev;
        }

        /// <summary>
        /// Handlers run on the calling thread; the page's refreshDisplay deals with that through
        /// Invoke.
        /// </summary>
        public static void FireListChanged()
        {
            if (s_ListChangedEvent != null)
                s_ListChangedEvent();
        }


        //--- init functions for parsing the apply commands that are sent from the program
        protected override void InitCommandResponses()
        {
            InitPower();
            InitAlogListResp();
            InitPin();
        }

        private void InitPower()
        {
            // A 0 or 1 digit is captured as Power, the only parameter of this set, so ParseMsg
            // hands it to the config's own SetParams.
            CommandSet cmd = new CommandSet("ALOG POWER (?<Power>[0-1])", "Analogue Pin Settings");
            cmd.m_lsParams.Add(new ParseCfgParam("Power"));
            m_lsRegEx.Add(cmd);

            m_CmdResponseList.Add("alog list");
        }

        private void InitPin()
        {
            CommandSet cmd = new CommandSet(@"ALOG (?<AlogNo>[1-4])[ ]*(?<Output>[A-Z]+)[ ]*(?<Scale>[0-9\.]+)?[ ]*(?<Hdg>(SIN)|(COS))?[ ]*",
                                            "Analogue Pin Settings");
            cmd.m_lsParams.Add(new ParseCfgParam("AlogNo"));
            cmd.m_lsParams.Add(new ParseCfgParam("Output"));
            cmd.m_lsParams.Add(new ParseCfgParam("Scale"));
            cmd.m_lsParams.Add(new ParseCfgParam("Hdg"));
            m_lsRegEx.Add(cmd);
        }

        // init the response for a com port message that updates the page.
        private void InitAlogListResp()
        {
            // Example: 'ALOG 2 PITCH 10.0 RP 1' gives AlogNo 2, Output PITCH, Scale 10.0 and Lid
            // 1. A line without 'RP' leaves Lid unset and the pin's lever arm unchanged.
            CommandSet cmd = new CommandSet(@"ALOG (?<AlogNo>[1-4])[ ]*(?<Output>[A-Z]+)[ ]*(?<Scale>[0-9\.]+)[ ]*(?<Hdg>(SIN)|(COS))?[ ]*(RP[ ]+(?<Lid>[0-4]+))?",
                                            "Analogue Pin Settings");

            cmd.m_lsParams.Add(new ParseCfgParam("AlogNo"));
            cmd.m_lsParams.Add(new ParseCfgParam("Output"));
            cmd.m_lsParams.Add(new ParseCfgParam("Scale"));
            cmd.m_lsParams.Add(new ParseCfgParam("Hdg"));
            cmd.m_lsParams.Add(new ParseCfgParam("Lid"));
            m_lsRegEx.Add(cmd);
        }

        /// <summary>
        /// Only the first pattern that matches is used. Within it, matches without AlogNo go to the
        /// power setting, and the first match with AlogNo goes to that pin and ends the loop. Any
        /// matching line, even one that changes nothing, sets the description and fires the
        /// list-changed event.
        /// </summary>
        public override bool ParseMsg(string sMsg)
        {
            // do not want, for example, alog 1 hdg SIN
            // in the alogpower responses and the alog TYPE responses
            byte nAlogNo = 0;
            bool bRet = false;

            foreach(CommandSet cmd in m_lsRegEx)
            {
                if(cmd.m_RegEx.IsMatch(sMsg))
                {
                    foreach(System.Text.RegularExpressions.Match m in cmd.m_RegEx.Matches(sMsg))
                    {
                        if( cmd.ParseCmds(m) )
                        {
                            if(String.IsNullOrEmpty(cmd.FindParam("AlogNo")))
                            {
                                SetParams( cmd );
                            }
                            else
                            {
                                    nAlogNo = Convert.ToByte(cmd.FindParam("AlogNo"));
                                if (nAlogNo > 0 && nAlogNo < 5)
                                    m_Alogs[nAlogNo-1].SetParams(cmd);
                                break;
                            }
                        }
                    }

                    m_sDescription = cmd.ToString();
                    bRet = true;
                    break;
                }
            }
            if(bRet)
                FireListChanged();
            return bRet;
        }

        public void SetParams(CommandSet cmd)
        {
            foreach(ParseCfgParam p in cmd.m_lsParams)
            {
                if(p.m_bSet)
                {
                    switch(p.m_sName)
                    {
                        case "Power":    m_sPower = p.sValue; break;
                    }
                }
            }
        }

        /// <summary>
        /// Any value other than '0' counts as on, for example '1'.
        /// </summary>
        public bool getPower()
        {
            bool sReturn = false;
            if (m_sPower != "0")
                sReturn = true;
            return sReturn;
        }
    }
}
