using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace HubCmdParser
{
    /// <summary>
    /// Handles DLPP, which deletes one pipe chosen by name or by numeric id.
    /// </summary>
    internal class DLPP_Command : HubParser_Command
    {
        public string m_sName = "";
        public ushort m_nId = 0;
        public string m_sRet = "";

        public DLPP_Command(IManager m, string sParams)
            : base(m)
        {
            // Exactly one NM or ID token is expected. Multi-letter tokens keep single letters in a
            // name from being read as a keyword.
            ConfigureDecoder(@"[ ]*((NM[ ]*?(?<Name>[A-Za-z0-9_]+))" +    //Matches NM
                                   @"|(ID[ ]*?(?<Id>[0-9]+)))" +     // Matches ID 
                                   @"[ ]*" + @"\r?\n?");   // "N" can appear in text so "NM" is a better choice than as "N" and likewise "I" can appear so "IN" is better than "I" as a token.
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
                    // An id of zero means the pipe was given by name, so an explicit ID 0 is
                    // looked up by an empty name.
                    m_nId = m_Manager.PipeNameToId(m_sName);
                }

                //Delete Pipe if we have a non-zero id
                if (m_nId > 0 ) {
                    m_sRet = m_Manager.DeletePipe(m_nId);
                    // The result is true whenever a pipe id was resolved. m_sRet carries whatever
                    // the manager returned, error text included.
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
                @">Failed - DLPP:NM<Pipe Name>|ID<Pipe Id>";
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
