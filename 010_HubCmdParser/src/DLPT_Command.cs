/*
 * Handles the DLPT command, which deletes one port chosen by id or by name and replies with the
 * manager's delete text. The constructor decodes the text into the Id and Name parameters. Execute
 * resolves the id and deletes the port when the id is non-zero. CreateReply returns the stored
 * text, or a usage error when decoding failed.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace HubCmdParser
{
    internal class DLPT_Command : HubParser_Command
    {
        public string m_sName = "";
        public ushort m_nId = 0;
        public string m_sRet = "";

        public DLPT_Command(IManager m, string sParams)
            : base(m)
        {
            m_ParamList = new List<CmdParams>();
            m_ParamList.Add(new CmdParams("Id"));
            m_ParamList.Add(new CmdParams("Name"));

            // Not anchored, and only one alternative is captured: NM with a name, or ID with
            // digits, taken from the first place where either appears. Example: ID 7 gives Id 7
            // and leaves Name unset.
            ConfigureDecoder(@"[ ]*((NM[ ]*?(?<Name>[A-Za-z0-9_]+))" +    //Matches NM
                                   @"|(ID[ ]*?(?<Id>[0-9]+)))" +     // Matches ID 
                                   @"[ ]*" + @"\r?\n?");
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
                string sId = GetParamValue("Id");
                // Id is empty only when the NM form was used. A name that the lookup maps to 0
                // deletes nothing.
                if (string.IsNullOrEmpty(sId)) {
                    sId = GetParamValue("Name");
                    m_nId = m_Manager.PortNameToId(sId);
                }
                else {
                    // Digits above 65535 make Convert.ToUInt16 throw OverflowException, which is
                    // not caught here.
                    m_nId = Convert.ToUInt16(sId);
                }

                //Delete Port if we have a non-zero id
                if (m_nId > 0) {
                    m_sRet = m_Manager.DeletePort(m_nId);
                    // The result is true whatever text DeletePort returns. ID 0, or a lookup that
                    // gives 0, leaves it false and the reply empty.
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
            if (IsValid()) {
                sRetVal = m_sRet;
            }
            else {
                string sText =
                @">Failed - DLPT:NM<Port Name> | ID<Port Id>";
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
                    if (IsParamSet("Id") || IsParamSet("Name"))
                        bRetVal = true;
                }
            }
            return bRetVal;
        }
    }
}
