using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace HubCmdParser
{
    /// <summary>
    /// Handles DSPT, which disconnects one port chosen by name or by numeric id.
    /// </summary>
    internal class DSPT_Command : HubParser_Command
    {
        public ushort m_nId = 0;
        public string m_sName = "";
        public string m_sRet = "";

        public DSPT_Command(IManager m, string sParams)
            : base(m)
        {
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
                //Id is 0 when name was used to determine port ID number.
                if (m_nId == 0) {
                    // A zero id means a name was given, so an explicit ID 0 makes the port be
                    // looked up by an empty name.
                    m_nId = m_Manager.PortNameToId(m_sName);
                }

                //Disconnect Port if we have a non-zero id
                if (m_nId > 0) {
                    m_sRet = m_Manager.DisconnectPort(m_nId);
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
                // This failure reply is plain text ending in CR LF, not the ErrorString element
                // that the other commands send.
                sRetVal = string.Format(
                ">Failed - DSPT:NM<Port Name>|ID<Port Id>\r\n");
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
                if (m != null) {
                    if (m.Groups["Id"].Success) {
                        // Digits beyond 65535 throw an OverflowException from the constructor.
                        m_nId = Convert.ToUInt16(m.Groups["Id"].Value);
                        bRetVal = true;
                    }
                    else if (m.Groups["Name"].Success) {
                        m_sName = m.Groups["Name"].Value;
                        bRetVal = true;
                    }
                }
            }
            return bRetVal;
        }
    }
}
