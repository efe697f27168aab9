/*
 * Handles the CFPL command, which sets the log suffix, flags and period of one port and replies
 * with that port's description. The constructor decodes the parameter text into the parameter
 * list. Execute resolves the port id and hands the set parameters to ProcessParameters. Only when
 * no setter returned text does it update the port configuration and fetch the port text, which
 * CreateReply returns; a failed decode gets a usage error instead.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace HubCmdParser
{
    internal class CFPL_Command : HubParser_Command
    {
        public ushort m_nId = 0;
        public string m_sRet = "";
        public string m_sName = "";

        public CFPL_Command(IManager m, string sParams)
            : base(m)
        {
            m_ParamList = new List<CmdParams>();
            m_ParamList.Add(new CmdParams("Id"));
            m_ParamList.Add(new CmdParams("Name"));
            m_ParamList.Add(new CmdParams("Suffix"));
            m_ParamList.Add(new CmdParams("Flags"));
            m_ParamList.Add(new CmdParams("Period"));

            // The pattern is not anchored, so the match may start anywhere. ID and its digits must
            // be followed directly by a comma, then optional FG, PD and SF in that order, then
            // CRLF. Example: ID 3, FG 5, PD 60 followed by CRLF gives Id 3, Flags 5 and Period 60.
            ConfigureDecoder(@"[ ]*ID[ ]*(?<Id>[0-9]*),([ ,]*FG[ ](?<Flags>[0-9]+))?" +
                              @"([ ,]*PD[ ](?<Period>[0-9]+))?" +
                              @"([ ,]*SF[ ](?<Suffix>[a-zA-Z0-9]+))?[ ,]*\r\n");
            
            m_IsValid = DecodeCmd(sParams);
        }

        /// <summary>
        /// Execute the command
        /// </summary>
        /// <returns>Return true for success</returns>
        public override bool Execute()
        {
            bool bRetVal = false;
            if (IsValid()) {
                //Look up the id by name when no id was given.
                string sId = GetParamValue("Id");
                if (string.IsNullOrEmpty(sId)) {
                    sId = GetParamValue("Name");
                    m_nId = m_Manager.PortNameToId(sId);
                }
                else {
                    // Id holds only digits here, but a value above 65535 makes Convert.ToUInt16
                    // throw OverflowException, which Execute does not catch.
                    m_nId = Convert.ToUInt16(sId);
                }

                //Configure the port if we have a non-zero id
                if (m_nId > 0) {
                    m_sRet = ProcessParameters();

                    if (m_sRet == "") {
                        // Passes false, whereas CFPT passes true after a change that sets its
                        // update flag.
                        m_Manager.UpdatePortConfig(m_nId, false);
                        m_sRet = m_Manager.GetPort(m_nId);

                        bRetVal = true;
                    }
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// Returns the reply to the command
        /// </summary>
        /// <returns></returns>
        public override string CreateReply()
        {
            string sRetVal = string.Empty;
            if (IsValid()) {
                sRetVal = m_sRet;
            }
            else {
                string sText =
                @">Failed - CFPL:[ID<id>,NM<Port Name>],SF<Suffix>,PD<Period>,FG<Flags>,";
                sRetVal = string.Format(@"<ErrorString Error=""{0}"" />", sText);
            }
            return sRetVal;
        }

        /// <summary>
        /// Decodes the incoming command
        /// </summary>
        /// <param name="sParams">Command params</param>
        /// <returns>True if decoding is successful</returns>
        public override bool DecodeCmd(string sParams)
        {
            bool bRetVal = false;
            if (CommandParser.IsMatch(sParams)) {
                Match m = CommandParser.Match(sParams);
                Group gp = null;

                if (m != null) {
                    foreach (CmdParams prm in m_ParamList) {
                        gp = m.Groups[prm.m_sName];
                        if ((gp != null) && (!string.IsNullOrEmpty(gp.Value))) {
                            prm.m_sValue = gp.Value;
                            prm.m_bSet = true;
                        }
                    }
                    // The pattern defines no Name group, so Groups returns an unsuccessful, empty
                    // group and Name is never set. Validity therefore comes down to a non-empty
                    // Id: ID followed directly by a comma matches the pattern but fails here.
                    if (IsParamSet("Id") || IsParamSet("Name"))
                        bRetVal = true;
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// Process the parameteres read for this command
        /// </summary>
        /// <returns>Error text, empty on success</returns>
        protected string ProcessParameters()
        {
            // Walks the list in registration order, so the setters run as Suffix, Flags, Period
            // whatever order the command text used. Id and Name match no case and are passed over.
            foreach (CmdParams prm in m_ParamList) {
                if (prm.m_bSet) {
                    // An exception from the manager becomes the reply text, and the remaining
                    // parameters are skipped.
                    try {
                        switch (prm.m_sName) {
                            case "Suffix":
                                m_sRet = m_Manager.ConfigPortLogSuffix(m_nId, prm.m_sValue);
                                break;
                            case "Period":
                                m_sRet = m_Manager.ConfigPortLogPeriod(m_nId, prm.m_sValue);
                                break;
                            case "Flags":
                                m_sRet = m_Manager.ConfigPortFlags(m_nId, prm.m_sValue);
                                break;
                        }
                    }
                    catch (Exception ex) {
                        m_sRet = string.Format("CFPL: Unable to set {0} to {1}, {2}", prm.m_sName, prm.m_sValue, ex.ToString());
                    }
                    // On a newly built command m_sRet starts empty, so the first non-empty text
                    // ends the loop and becomes the result.
                    if (!string.IsNullOrEmpty(m_sRet))
                        break;
                }
            }
            return m_sRet;
        }
    }
}
