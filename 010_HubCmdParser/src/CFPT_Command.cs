/*
 * Handles the CFPT command, which changes any of a dozen settings of one port and replies with the
 * port's description. The constructor decodes the text into the parameter list. Execute resolves
 * the port id by number or by name and calls ProcessParameters. That method calls one manager
 * setter for each set parameter and records in m_bUpdateRequired whether any of them needs the
 * port configuration updated. Only when the result text stays empty does Execute apply that update
 * and fetch the port text, which CreateReply returns.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace HubCmdParser
{
    internal class CFPT_Command : HubParser_Command
    {
        public ushort m_nId = 0;
        public string m_sName = "";
        public string m_sRet = "";
        /// <summary>
        /// Set by every setter except Name and MaxConnections; when it is set, Execute passes true
        /// to UpdatePortConfig.
        /// </summary>
        public bool m_bUpdateRequired = false;

        public CFPT_Command(IManager m, string sParams)
            : base(m)
        {
            m_ParamList = new List<CmdParams>();
            m_ParamList.Add(new CmdParams("Id"));
            m_ParamList.Add(new CmdParams("Name"));
            m_ParamList.Add(new CmdParams("Baud"));
            m_ParamList.Add(new CmdParams("Data"));
            m_ParamList.Add(new CmdParams("Stop"));
            m_ParamList.Add(new CmdParams("PortId"));
            m_ParamList.Add(new CmdParams("Parity"));
            m_ParamList.Add(new CmdParams("IpAddress"));
            m_ParamList.Add(new CmdParams("SocketId"));
            m_ParamList.Add(new CmdParams("MaxConnections"));
            m_ParamList.Add(new CmdParams("Udp"));
            m_ParamList.Add(new CmdParams("Retry"));

            ConfigureDecoder(@"[ ]*ID[ ]*(?<Id>[0-9]*)," +  // Matches ID
                             @"(" +
                             @"(" +
                             @"([ ]*NM[ ]*?(?<Name>[A-Za-z0-9_]+))" +    // Matches NM
                             @"|([ ]*BD[ ]*(?<Baud>[0-9]*))" +    // Matches BD
                             @"|([ ]*DT[ ]*(?<Data>[7-9]*))" + // Matches DT
                             @"|([ ]*ST[ ]*(?<Stop>[A-Za-z0-9]*))" + // Matches ST
                             @"|([ ]*PR[ ]*(?<Parity>[A-Za-z0-9]*))" + // Matches PR
                             @"|([ ]*PT[ ]*(?<PortId>[A-Za-z0-9]*))" + // Matches PT
                             @"|([ ]*IP[ ]*(?<IpAddress>[0-9]*\.[0-9]*\.[0-9]*\.[0-9]*))" + // Matches IP Address
                             @"|([ ]*SK[ ]*(?<SocketId>[0-9]*))" + // Matches SK
                             @"|([ ]*MC[ ]*(?<MaxConnections>[0-9]*))" + // Matches MC
                             @"|([ ]*" + @"UD" + @"[ ]*(?<Udp>[A-Za-z]*))" + // Matches UD
                             @"|([ ]*" + @"RT" + @"[ ]*(?<Retry>[A-Za-z]*))" + // Matches RT
                             @")[,]?" +
                             @")+" +  // All of these sets of parameters may appear multiple times.  Patterns matching is greedy.  There is no fallback.
                             @"[ ]*" + @"\r?\n?"
                            );// Matches Name Number pair multiple times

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
                //Look up the port id by name when no id was given.
                string sId = GetParamValue("Id");
                if (string.IsNullOrEmpty(sId)) {
                    sId = GetParamValue("Name");
                    // If the lookup gives 0, nothing is configured, the result stays false and the
                    // reply is empty.
                    m_nId = m_Manager.PortNameToId(sId);
                }
                else {
                    m_nId = Convert.ToUInt16(sId);
                }

                //Configure the port if we have a non-zero id
                if (m_nId > 0) {
                    m_sRet = ProcessParameters();

                    // Any text left by ProcessParameters, even when other setters succeeded, skips
                    // both the update and the port report.
                    if (m_sRet == "") {
                        //Check to see if a restart is needed
                        if (m_bUpdateRequired)
                            m_Manager.UpdatePortConfig(m_nId, true);

                        m_sRet = m_Manager.GetPort(m_nId);

                        bRetVal = true;
                    }
                }
                // The result stays false when the port was not found or a setter failed.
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
                @">Failed - CFPT:ID<id>,NM<Port Name>,BD,DT,ST,PR,PT" +
                @",IP,SK,MC,UD,RT";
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
                        // A repeated key keeps only its last capture. ID 1,BD 9600,BD leaves Baud
                        // unset, because the last capture is empty.
                        if ((gp != null) && (!string.IsNullOrEmpty(gp.Value))) {
                            prm.m_sValue = gp.Value;
                            prm.m_bSet = true;
                        }
                    }
                    // Either a non-empty Id or a non-empty Name makes the command valid.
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
            // Every set parameter is tried in registration order, even after an earlier one has
            // failed.
            foreach (CmdParams prm in m_ParamList) {
                if (prm.m_bSet) {
                    // Keeps the text gathered so far, so a setter that returns empty or null
                    // cannot erase an earlier failure. The last non-empty text wins.
                    string sPrev = m_sRet;
                    try {
                        switch (prm.m_sName) {
                            case "Name":
                                // When the port was chosen by name, that same name is also passed
                                // here.
                                m_sRet = m_Manager.ConfigPortName(m_nId, prm.m_sValue);
                                break;
                            case "Baud":
                                m_sRet = m_Manager.ConfigPortBaud(m_nId, prm.m_sValue);
                                m_bUpdateRequired = true;
                                break;
                            case "Data":
                                m_sRet = m_Manager.ConfigPortData(m_nId, prm.m_sValue);
                                m_bUpdateRequired = true;
                                break;
                            case "PortId":
                                m_sRet = m_Manager.ConfigPortPortId(m_nId, prm.m_sValue);
                                m_bUpdateRequired = true;
                                break;
                            case "Stop":
                                m_sRet = m_Manager.ConfigPortStop(m_nId, prm.m_sValue);
                                m_bUpdateRequired = true;
                                break;
                            case "Parity":
                                m_sRet = m_Manager.ConfigPortParity(m_nId, prm.m_sValue);
                                m_bUpdateRequired = true;
                                break;
                            case "IpAddress":
                                m_sRet = m_Manager.ConfigPortIpAddress(m_nId, prm.m_sValue);
                                m_bUpdateRequired = true;
                                break;
                            case "SocketId":
                                m_sRet = m_Manager.ConfigPortSocket(m_nId, prm.m_sValue);
                                m_bUpdateRequired = true;
                                break;
                            case "Udp":
                                // Convert.ToBoolean accepts true or false in any letter case. Any
                                // other letters throw FormatException, which the catch turns into
                                // the reply text.
                                m_sRet = m_Manager.ConfigPortUdp(m_nId, Convert.ToBoolean(prm.m_sValue));
                                m_bUpdateRequired = true;
                                break;
                            case "Retry":
                                m_sRet = m_Manager.ConfigPortRetry(m_nId, Convert.ToBoolean(prm.m_sValue));
                                m_bUpdateRequired = true;
                                break;
                            case "MaxConnections":
                                // Unlike the setters above it, this one leaves m_bUpdateRequired
                                // unchanged.
                                m_sRet = m_Manager.ConfigPortMaxConnections(m_nId, Convert.ToUInt16(prm.m_sValue));
                                break;
                        }
                    }
                    catch (Exception e) {
                        // A call that throws skips the flag assignment after it, so that parameter
                        // does not request an update.
                        m_sRet = string.Format("CFPT: Unable to set {0} to {1}, {2}", prm.m_sName, prm.m_sValue, e.ToString());
                    }
                    if (string.IsNullOrEmpty(m_sRet))
                        m_sRet = sPrev;
                }
            }
            return m_sRet;
        }

    }
}
