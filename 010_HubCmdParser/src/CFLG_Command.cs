/*
 * Handles the CFLG command, which sets the log path, size and period through the manager and
 * replies with the log settings. The constructor registers the three parameter names, builds the
 * pattern and decodes the parameter text at once, so IsValid is fixed before Execute runs. Execute
 * calls the manager setters in the fixed order path, size, period. CreateReply returns the manager
 * text Execute stored, or a usage error when decoding failed.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;

namespace HubCmdParser
{
    internal class CFLG_Command : HubParser_Command
    {
        /// <summary>
        /// Holds the manager's reply: either a setter's failure text, or the log settings once
        /// every requested setter has returned empty.
        /// </summary>
        public string m_sRet = "";

        public CFLG_Command(IManager m, string sParams)
            : base(m)
        {
            m_ParamList = new List<CmdParams>();
            m_ParamList.Add(new CmdParams("Path"));
            m_ParamList.Add(new CmdParams("Size"));
            m_ParamList.Add(new CmdParams("Period"));

            // Anchored at the start, with every part optional, in the order DR, SZ, PD, and the
            // text must reach a CRLF. Example: DR "C:\Logs", SZ 10 followed by CRLF sets Path to
            // C:\Logs and Size to 10, and a bare CRLF also matches. The path allows only a drive
            // letter, a colon, letters and backslashes.
            ConfigureDecoder(@"^([ ]*DR[ ]""(?<Path>[a-zA-Z]:[a-zA-Z\\]+)"")?([ ,]*SZ[ ](?<Size>[0-9]+))?([ ,]*PD[ ](?<Period>[0-9]+))?[ ,]*\r\n");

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

                string sValue = GetParamValue("Path");
                if (!string.IsNullOrEmpty(sValue)) {
                    // A later setter runs only while m_sRet is empty, so a failure text from an
                    // earlier setter is kept.
                    m_sRet = m_Manager.SetLogPath(sValue);
                }

                sValue = GetParamValue("Size");
                // If a setter returns null rather than text, this comparison with "" also fails,
                // so later setters and the settings report are skipped.
                if (!string.IsNullOrEmpty(sValue) && m_sRet == "") {
                    m_sRet = m_Manager.SetLogSize(sValue);
                }

                sValue = GetParamValue("Period");
                if (!string.IsNullOrEmpty(sValue) && m_sRet == "") {
                    m_sRet = m_Manager.SetLogPeriod(sValue);
                }
                // Report all parameter values after updating.
                if (m_sRet == "") {
                    m_sRet = m_Manager.GetLogSettings();
                    // Success is reported only when no setter returned text; otherwise the reply
                    // is that text and the result is false.
                    bRetVal = true;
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
            // Only a failed decode gets the usage text below; a valid command that failed in
            // Execute replies with the manager's text instead.
            if (IsValid()) {
                sRetVal = m_sRet;
            }
            else {
                string sText = ">Failed - CFLG: [DR<Log Path>|SZ<Log Size (MB)>|PD<Log Period (Minutes)>]";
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
                    // Every group is optional, so any matching text counts as valid even with no
                    // value set, and Execute then only reports the current settings.
                    bRetVal = true;
                }
            }
            return bRetVal;
        }
    }
}
