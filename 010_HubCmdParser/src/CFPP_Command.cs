/*
 * Handles the CFPP command, which configures one pipe's name, input port, output port and filter
 * and replies with the manager's configuration text. The constructor decodes the parameter text
 * into the parameter list. Execute converts the id and passes the set parameters to
 * ProcessParameters. CreateReply returns the stored manager text, or a usage error when decoding
 * failed. A setter that returns text stops the remaining setters and leaves the result false.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace HubCmdParser
{
    internal class CFPP_Command : HubParser_Command
    {
        public ushort m_nId = 0;
        public string m_sName = "";
        public string m_sRet = "";

        public CFPP_Command(IManager m, string sParams)
            : base(m)
        {
            m_ParamList = new List<CmdParams>();
            m_ParamList.Add(new CmdParams("Id"));
            m_ParamList.Add(new CmdParams("Name"));
            m_ParamList.Add(new CmdParams("In"));
            m_ParamList.Add(new CmdParams("Out"));
            m_ParamList.Add(new CmdParams("Filter"));

            // Anchored at both ends. It needs ID with digits and a comma, then one or more NM, IN,
            // OT or FL items, each with an optional comma, then optional spaces and a line end. A
            // key may repeat, and its group's Value is the last capture, so ID 2,IN 1,IN 4 gives
            // In 4. FL takes hexadecimal digits.
            ConfigureDecoder(@"^[ ]*ID[ ]*(?<Id>[0-9]+)," +    // Matches ID
                             @"(" +
                             @"(" +
                             @"([ ]*NM[ ]*?(?<Name>[A-Za-z0-9_]+))" +    // Matches NM
                             @"|([ ]*IN[ ]*(?<In>[0-9]+))" +    // Matches IN
                             @"|([ ]*OT[ ]*(?<Out>[0-9]+))" +    // Matches OT
                             @"|([ ]*FL[ ]*(?<Filter>[0-9A-Fa-f]+))" +    // Matches FL
                             @")[,]?" +
                             @")+" +      // All of these sets of parameters may appear multiple times.  Patterns matching is greedy.  There is no fallback.
                             @"[ ]*" + @"\r?\n?$"
                            );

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
                //Look up the pipe id by name when no id was given.
                string sId = GetParamValue("Id");
                if (string.IsNullOrEmpty(sId)) {
                    sId = GetParamValue("Name");
                    m_nId = m_Manager.PipeNameToId(sId);
                }
                else {
                    m_nId = Convert.ToUInt16(sId);
                }

                //Configure the pipe if we have a non-zero id
                if (m_nId > 0) {
                    m_sRet = ProcessParameters();

                    // Report all parameter values after updating.
                    if (m_sRet == "") {
                        // On success the reply is the manager's GetCfg text, not a report on this
                        // pipe alone.
                        m_sRet = m_Manager.GetCfg();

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
                    @">Failed - CFPP:ID<Pipe Id>, "
                    + "[ NM<Pipe Name>"
                    + "|IN<In port>"
                    + "|OT<Out port>"
                    + "|FL<Filter> ]";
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
                    // The ID digits are mandatory in the pattern, so any match sets Id and is
                    // valid.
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
            // Runs in registration order (Id, Name, In, Out, Filter), not in the order the items
            // appeared. Once m_sRet holds text, every later parameter is skipped.
            foreach (CmdParams prm in m_ParamList) {
                if (prm.m_bSet && m_sRet == "") {
                    switch (prm.m_sName) {
                        case "Id":
                            // Sets m_nId again from the same Id value that Execute already
                            // converted.
                            m_nId = Convert.ToUInt16(prm.m_sValue);
                            break;
                        case "Name":
                            if (m_nId > 0) {
                                m_sRet = m_Manager.ConfigPipeName(m_nId, prm.m_sValue);
                            }
                            else {
                                m_sName = m_sRet;
                            }
                            break;
                        case "In":
                            // In and Out digits go through Convert.ToUInt16, which throws
                            // OverflowException above 65535; nothing in this method catches it.
                            m_sRet = m_Manager.ConfigPipeIn(m_nId, Convert.ToUInt16(prm.m_sValue));
                            break;
                        case "Out":
                            m_sRet = m_Manager.ConfigPipeOut(m_nId, Convert.ToUInt16(prm.m_sValue));
                            break;
                        case "Filter":
                            // The filter is passed on as the hexadecimal text, without conversion.
                            m_sRet = m_Manager.ConfigPipeFilter(m_nId, prm.m_sValue);
                            break;
                    }
                }
            }
            return m_sRet;
        }
    }
}
