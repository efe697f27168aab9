/*
 * Turns one text command into a command object and runs it. ProcessCmd splits the text at colons
 * and maps the part before the first colon to a mnemonic through ConvertToCmd. It then builds the
 * matching command class with the shared manager and the parameter text, and calls Execute when
 * that object decoded its parameters. The caller gets the object back, or null for an unknown
 * mnemonic.
 */
using System;


namespace HubCmdParser
{
    public class CommandParser
    {
        public enum CommandMnemonics
        {
            /// <summary>
            /// The default result of ConvertToCmd. It has no case in ProcessCmd, so ProcessCmd
            /// returns null for it.
            /// </summary>
            InvalidCmd,
            LDCF,
            SVCF,
            SVCN,
            GTCF,
            EXIT,
            GTST,
            MNHB,
            CFLG,
            CFPL,
            LGFL,
            NWPT,
            DLPT,
            CFPT,
            CNPT,
            DSPT,
            GTPT,
            MNPT,
            LSSR,
            LSFL,
            NWPP,
            DLPP,
            CFPP,
            GTPP,
            ENPP,
            DSPP
        };

        //Implemented commands
        public static object[] CommandList = 
        {
            CommandMnemonics.CFPL,
            CommandMnemonics.CFPP,
            CommandMnemonics.CFPT,
            CommandMnemonics.CNPT,
            CommandMnemonics.DLPP,
            CommandMnemonics.DLPT,
            CommandMnemonics.DSPP,
            CommandMnemonics.DSPT,
            CommandMnemonics.ENPP,
            CommandMnemonics.EXIT,
            CommandMnemonics.GTCF,
            CommandMnemonics.GTPP,
            CommandMnemonics.GTPT,
            CommandMnemonics.GTST,
            CommandMnemonics.LDCF,
            CommandMnemonics.LGFL,
            CommandMnemonics.LSFL,
            CommandMnemonics.LSSR,
            CommandMnemonics.MNHB,
            CommandMnemonics.MNPT,
            CommandMnemonics.NWPP,
            CommandMnemonics.NWPT,
            CommandMnemonics.SVCN,
            CommandMnemonics.SVCF,
            CommandMnemonics.CFLG,
        };

        /// <summary>
        /// Passed unchanged to every command this class creates, so all commands act on the same
        /// manager.
        /// </summary>
        protected IManager m_Manager;

        public CommandParser(IManager m)
        {
            m_Manager = m;
        }

        /// <summary>
        /// Converts the command to enumerated mnemonic code
        /// </summary>
        /// <param name="sCmd">Text based command</param>
        /// <returns>Command mnemonic</returns>
        protected CommandMnemonics ConvertToCmd(string sCmd)
        {
            CommandMnemonics cmd = CommandMnemonics.InvalidCmd;
            // Matching ignores case, so cfpt and CFPT both give CFPT. Nothing is trimmed, so a
            // leading space gives InvalidCmd.
            sCmd = sCmd.ToUpper();
            // Only mnemonics in CommandList are recognised, and every enum member except
            // InvalidCmd is listed. Each entry is a boxed enum that foreach unboxes, and the loop
            // stops at the first name that matches.
            foreach (CommandMnemonics localmnemonic in CommandList)
            {
                if (sCmd == localmnemonic.ToString())
                {
                    cmd = localmnemonic;
                    break;
                }
            }
            return cmd;
        }

        /// <summary>
        /// Processes the incoming command
        /// </summary>
        /// <param name="sCmd">Incoming command</param>
        /// <returns>Returns the command, or null if the command is unknown</returns>
        public HubParser_Command ProcessCmd(string sCmd)
        {
            HubParser_Command RetVal = null;
            // Split always returns at least one element, so the Length check holds for any
            // non-null input; a null command throws here.
            string[] sCmdParts = sCmd.Split(':');
            if (sCmdParts.Length > 0)
            {
                CommandMnemonics cmd = ConvertToCmd(sCmdParts[0]);
                // Rejoins everything after the first colon, restoring any inner colons. Example:
                // CFLG:DR "C:\Logs" splits into CFLG, DR "C and \Logs", and this gives back DR
                // "C:\Logs", which the CFLG pattern needs. With no colon the count is 0 and the
                // result is empty.
                string strParams = string.Join(":", sCmdParts, 1, sCmdParts.Length - 1);
                // Pads the array so that sCmdParts[1] exists for the cases below. This must come
                // after the Join, which uses the real element count.
                if (sCmdParts.Length == 1) { sCmdParts = new string[] { sCmdParts[0], string.Empty }; }
                switch (cmd)
                {
                    case CommandMnemonics.CFLG:
                        RetVal = new CFLG_Command(m_Manager, strParams);
                        break;
                    case CommandMnemonics.CFPL:
                        RetVal = new CFPL_Command(m_Manager, strParams);
                        break;
                    case CommandMnemonics.CFPP:
                        // Every command except CFLG and CFPL gets only the text between the first
                        // and second colons. Without a colon, they get an empty string.
                        RetVal = new CFPP_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.CFPT:
                        RetVal = new CFPT_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.CNPT:
                        RetVal = new CNPT_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.DLPP:
                        RetVal = new DLPP_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.DLPT:
                        RetVal = new DLPT_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.DSPP:
                        RetVal = new DSPP_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.DSPT:
                        RetVal = new DSPT_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.ENPP:
                        RetVal = new ENPP_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.EXIT:
                        RetVal = new EXIT_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.GTCF:
                        RetVal = new GTCF_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.GTPP:
                        RetVal = new GTPP_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.GTPT:
                        RetVal = new GTPT_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.GTST:
                        RetVal = new GTST_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.LDCF:
                        RetVal = new LDCF_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.LGFL:
                        RetVal = new LGFL_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.LSFL:
                        RetVal = new LSFL_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.LSSR:
                        RetVal = new LSSR_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.MNHB:
                        RetVal = new MNHB_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.MNPT:
                        RetVal = new MNPT_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.NWPP:
                        RetVal = new NWPP_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.NWPT:
                        RetVal = new NWPT_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.SVCN:
                        RetVal = new SVCN_Command(m_Manager, sCmdParts[1]);
                        break;
                    case CommandMnemonics.SVCF:
                        RetVal = new SVCF_Command(m_Manager, sCmdParts[1]);
                        break;
                }
            }
            // An invalid command is returned without running, so its CreateReply gives the usage
            // error. The result of Execute is dropped here, and the caller sees the outcome only
            // through the returned object.
            if ((RetVal != null) && (RetVal.IsValid())) { RetVal.Execute(); }
            return RetVal;
        }

    }
}
