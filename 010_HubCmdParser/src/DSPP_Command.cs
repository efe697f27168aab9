using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace HubCmdParser
{
    /// <summary>
    /// Handles DSPP, which disables one pipe chosen by name or by numeric id.
    /// </summary>
    internal class DSPP_Command : HubParser_Command
    {
        public ushort m_nId = 0;
        public string m_sName = "";
        public string m_sRet = "";

        public DSPP_Command(IManager m, string sParams)
            : base(m)
        {
            // Exactly one NM or ID token is expected, and the trailing CR and LF are optional.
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

                //Id is 0 when name was used to determine pipe ID number.
                if (m_nId == 0) {
                    // A zero id means a name was given, so an explicit ID 0 makes the pipe be
                    // looked up by an empty name.
                    m_nId = m_Manager.PipeNameToId(m_sName);
                }

                //Disable the pipe if we have a non-zero id
                if (m_nId > 0) {
                    m_sRet = m_Manager.DisablePipe(m_nId);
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
                @">Failed - DSPP:NM<Pipe Name>|ID<Pipe Id>";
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
