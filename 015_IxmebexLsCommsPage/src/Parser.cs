/*
 * Turns port, message-list and logging reply lines into updates of the comms objects.
 * InitCommandResponses registers one CommandSet per reply form, each pairing a pattern with the
 * named groups to extract, plus a list of command-only texts. ParseMsg hands each line to the base
 * class's matching and batches the change notification. It remembers that something changed and
 * raises CommCfg's list-changed event only when a line containing "ok" arrives. ProcessCmd routes
 * a matched set by its first recognised parameter, either to the port's CommCfg and LogMsg or to
 * one of the message-name lists, which LIST replies empty and MSG: replies refill.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using PageInterfaces;

namespace LsCommsPage
{
    // Class to handle parameterising the configuration strings and updating objects held by the comms page
    public class Parser : GenericCfg
    {
        // Private Methods/Variables
        private static Parser s_parser;

        // Base Class Overrides
        // singleton enforcement
        private Parser()
        {

        }

        public static Parser GetParser()
        {
            // Built lazily on the first call; later calls return the same instance.
            return s_parser ?? (s_parser = new Parser());
        }

        protected override void InitCommandResponses()
        {
            // The calls below fix the order of m_lsRegEx. Several patterns overlap: every line
            // InitAidingMsgClearResp2 accepts is also accepted by InitAidingDetails. Keep this in
            // mind when adding or moving a registration.
            InitOPMsgDetails();
            InitOPMsgNamesResp();
            InitSerialResp();
            InitProtocolResp();
            InitEchoResp();
            InitEnableResp();
            InitBinaryResp();
            InitOPPowerResp();


            // If the fields passed are all empty then ignore as it's a quick clearance command.
            InitOPMsgClearList();
            // This is the same as a list command case
            InitOPMsgClearList2();

            InitOPMsgClearList3();
            InitAidingMsgNamesResp();
            InitAidingMsgClearResp();
            InitAidingDetails();
            InitAidingMsgClearResp2();
 
            InitLogMsgClearResp();
            InitLogMsgList();
            InitLogMsgNamesResp();
            InitBaudResp();
            InitDataResp();
            InitParityResp();
            InitStopResp();
            InitPortPowerPassThroughCommand();

            // Command only responses
            m_CmdResponseList.Add("op msg list");
            m_CmdResponseList.Add("op list");
            m_CmdResponseList.Add("in msg list");
            m_CmdResponseList.Add("in list");
            m_CmdResponseList.Add("log msg list");
            m_CmdResponseList.Add("log list");
            m_CmdResponseList.Add("port pwrpass");
        }

        /// <summary>
        /// Power must be a single 0 or 1. "OP 2 POWER 1" gives PortNo 2 and Power 1, and the PortNo
        /// case in ProcessCmd applies the set to port 2.
        /// </summary>
        private void InitOPPowerResp()
        {
            // Create Regular expression for port power
            var cmdSet = new CommandSet(@"OP[ ]*(?<PortNo>[0-9]+)[ ]*POWER[ ]*(?<Power>(1|0))", "Port Power setting");
            cmdSet.m_lsParams.Add(new ParseCfgParam("PortNo"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Power"));
            m_lsRegEx.Add(cmdSet);
        }

        // Command Responses
        private void InitAidingMsgClearResp()
        {
            // Create Regular expression
            var cmdSet = new CommandSet(@"IN[ ]MSG[ ](?<AidingList>LIST)", "Input message list");
            // The LIST group only marks the header line; ProcessCmd empties the aiding message
            // list when it sees AidingList.
            cmdSet.m_lsParams.Add(new ParseCfgParam("AidingList"));
            m_lsRegEx.Add(cmdSet);
        }

        // Later firmware returns this clearance command
        private void InitAidingMsgClearResp2()
        {
            // Create Regular expression
            var cmdSet = new CommandSet(@"IN[ ]+(?<PortNo>[0-9]+)[ ]+MSG (?<AidingId>[A-Z0-9_]+)", "Input message list");
            // Any line this pattern accepts is also accepted by the InitAidingDetails pattern,
            // which is registered earlier.
            cmdSet.m_lsParams.Add(new ParseCfgParam("PortNo"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("AidingId"));
            m_lsRegEx.Add(cmdSet);
        }

        private void InitAidingMsgNamesResp()
        {
            // Create Regular expression
            var cmdSet = new CommandSet(@"IN[ ]MSG:[ ](?<AidingName>[a-zA-Z0-9_]+)", "Available messages");
            // Each "IN MSG: NAME" line adds NAME to the aiding list through the AidingName case.
            cmdSet.m_lsParams.Add(new ParseCfgParam("AidingName"));
            m_lsRegEx.Add(cmdSet);
        }

        private void InitAidingDetails()
        {
            // Create Regular expression
            var cmdSet = new CommandSet(@"IN[ ]+(?<PortNo>[0-9]+)[ ]+MSG[ ]((?<Plus>\+?)[ ]*)?(?<AidingId>[A-Z0-9_]+)", "Input message details");
            // Plus is optional and may capture an empty string: "IN 1 MSG +ABC1" gives PortNo 1,
            // Plus "+", AidingId ABC1.
            cmdSet.m_lsParams.Add(new ParseCfgParam("PortNo"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Plus"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("AidingId"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Lever"));
            m_lsRegEx.Add(cmdSet);
        }

        private void InitOPMsgDetails()
        {
            // Create Regular expression
            var cmdSet = new CommandSet(@"OP (?<PortNo>[0-9]+)[ ]*MSG[ ]((?<Plus>\+?)[ ]*)?(?<MsgId>[A-Z0-9_]+)[ ]+(?<Rate>[0-9.]+)[ ]*(RP[ ]+(?<Lever>[0-9]+)[ ]*)?(SRC[ ]+(?<Src>[0-1]))?", "Output message settings");
            // Rate accepts digits and dots, and the RP lever and SRC parts are optional. "OP 1 MSG
            // ABC 10 RP 2 SRC 1" gives PortNo 1, MsgId ABC, Rate 10, Lever 2, Src 1. MsgId takes
            // upper case only.
            cmdSet.m_lsParams.Add(new ParseCfgParam("PortNo"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("MsgId"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Plus"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Rate"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Lever"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Src"));
            m_lsRegEx.Add(cmdSet);
        }

        // Power Pass Through
        private void InitPortPowerPassThroughCommand()
        {
            // Create Regular expression
            var cmdSet = new CommandSet(@"PORT[ ]+(?<PortNo>[0-9]+)[ ]+PWRPASS([ ]+(?<PowerEnable>[0|1]))?", "Output message settings");
            // PowerEnable is optional, so "PORT 3 PWRPASS" on its own still matches, with only
            // PortNo set.
            cmdSet.m_lsParams.Add(new ParseCfgParam("PortNo"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("PowerEnable"));
            m_lsRegEx.Add(cmdSet);
        }

        private void InitOPMsgClearList()
        {
            // Create Regular expression
            var cmdSet = new CommandSet(@"OP MSG (?<MsgList>LIST)", "Output messages available");
            // Empties the output message list through the MsgList case.
            cmdSet.m_lsParams.Add(new ParseCfgParam("MsgList"));
            m_lsRegEx.Add(cmdSet);
        }

        private void InitOPMsgNamesResp()
        {
            // Create Regular expression
            var cmdSet = new CommandSet(@"OP[ ]MSG:[ ](?<MsgName>[a-zA-Z0-9_]+)", "Output messages available");
            // Each "OP MSG: NAME" line appends NAME to the output message list; lower case is
            // allowed here, unlike MsgId in InitOPMsgDetails.
            cmdSet.m_lsParams.Add(new ParseCfgParam("MsgName"));
            m_lsRegEx.Add(cmdSet);
        }


        private void InitOPMsgClearList2()
        {
            // Create Regular expression clearing a message
            var cmdSet = new CommandSet(@"OP (?<PortNo>[0-9]+)[ ]*MSG (?<MsgZero>0)", "Output messages reset");
            // Matches "OP 1 MSG 0". MsgZero has no case in ProcessCmd, so only the PortNo path
            // runs, and the set reaches the port's CommCfg if that port exists.
            cmdSet.m_lsParams.Add(new ParseCfgParam("PortNo"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("MsgZero")); // Should be 0
            m_lsRegEx.Add(cmdSet);
        }

        private void InitOPMsgClearList3()
        {
            // Create Regular expression clearing a message
            var cmdSet = new CommandSet(@"OP (?<PortNo>[0-9]+)[ ]*(?<MsgZero>LIST)", "Output message list");
            // Matches "OP 1 LIST"; as with the MSG 0 form, only PortNo is acted on.
            cmdSet.m_lsParams.Add(new ParseCfgParam("PortNo"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("MsgZero")); // Should be LIST
            m_lsRegEx.Add(cmdSet);
        }


        private void InitLogMsgClearResp()
        {
            // Create Regular expression
            var cmdSet = new CommandSet(@"LOG[ ]+MSG[ ]+(?<LogList>LIST)", "Logging Message List");
            // Through the LogList case, this clears both CommMsg's log list and LogMsg's list.
            cmdSet.m_lsParams.Add(new ParseCfgParam("LogList"));
            m_lsRegEx.Add(cmdSet);
        }

        private void InitLogMsgList()
        {
            // Create Regular expression
            var cmdSet = new CommandSet(@"LOG[ ]+MSG:[ ]+(?<LogMsgName>[a-zA-Z0-9_]+)", "Available Log messages");
            // Needs a colon after MSG, which keeps it apart from InitLogMsgNamesResp, where a port
            // number sits between LOG and MSG.
            cmdSet.m_lsParams.Add(new ParseCfgParam("LogMsgName"));
            m_lsRegEx.Add(cmdSet);
        }

        // Log mode & File Format
        // LOG 2 MSG EN NX1
        private void InitLogMsgNamesResp()
        {
            // Create Regular expression
            var cmdSet = new CommandSet(@"LOG[ ]+(?<PortNo>[0-9]+)[ ]+MSG[ ]+((?<Plus>\+?)[ ]*)?(?<LogID>[a-zA-Z0-9_ ]+)", "Logging settings");
            // LogID allows spaces. "LOG 2 MSG EN NX1" gives PortNo 2, an empty Plus and LogID "EN
            // NX1" as one value.
            cmdSet.m_lsParams.Add(new ParseCfgParam("PortNo"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Plus"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("LogID"));
            m_lsRegEx.Add(cmdSet);
        }

        private void InitSerialResp()
        {
            // Create Regular expression for serial settings
            var cmdSet = new CommandSet(@"OP[ ]*(?<PortNo>[0-9]+)[ ]*SER[ ]*(?<Baud>[0-9]+)[ ]*(?<Data>[78])[ ]*(?<Parity>[NOE])[ ]*(?<Stop>[12])", "Output message serial settings");

            // Data is 7 or 8, Parity N, O or E, and Stop 1 or 2. "OP 1 SER 9600 8N1" gives PortNo
            // 1, Baud 9600, Data 8, Parity N, Stop 1.
            cmdSet.m_lsParams.Add(new ParseCfgParam("PortNo"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Baud"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Data"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Parity"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Stop"));
            m_lsRegEx.Add(cmdSet);
        }

        private void InitStopResp()
        {
            // Create Regular expression for stop bits
            var cmdSet = new CommandSet(@"OP[ ]*(?<PortNo>[0-9]+)[ ]*STOP[ ]*(?<Stop>[12])", "Output message serial settings");

            // The single-setting forms below carry PortNo first, like InitSerialResp, so
            // ProcessCmd routes each to the port.
            cmdSet.m_lsParams.Add(new ParseCfgParam("PortNo"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Stop"));
            m_lsRegEx.Add(cmdSet);
        }

        private void InitParityResp()
        {
            // Create Regular expression for parity
            var cmdSet = new CommandSet(@"OP[ ]*(?<PortNo>[0-9]+)[ ]*PAR[ ]*(?<Parity>[NOE])", "Output message serial settings");

            cmdSet.m_lsParams.Add(new ParseCfgParam("PortNo"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Parity"));
            m_lsRegEx.Add(cmdSet);
        }

        private void InitBaudResp()
        {
            // Create Regular expression for Baud rate
            var cmdSet = new CommandSet(@"OP[ ]*(?<PortNo>[0-9]+)[ ]*BAUD[ ]*(?<Baud>[0-9]+)", "Output message serial settings");
            cmdSet.m_lsParams.Add(new ParseCfgParam("PortNo"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Baud"));
            m_lsRegEx.Add(cmdSet);
        }

        private void InitDataResp()
        {
            // Create Regular expression for data bits
            var cmdSet = new CommandSet(@"OP[ ]*(?<PortNo>[0-9]+)[ ]*DATA[ ]*(?<Data>[78])", "Output message serial settings");
            cmdSet.m_lsParams.Add(new ParseCfgParam("PortNo"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Data"));
            m_lsRegEx.Add(cmdSet);
        }

        private void InitEchoResp()
        {
            // Create Regular expression for echo
            var cmdSet = new CommandSet(@"OP[ ]*(?<PortNo>[0-9]+)[ ]*ECHO[ ]*(?<Echo>(1|0))", "Output message serial settings");
            // Echo, Enable and Binary each accept only 0 or 1.
            cmdSet.m_lsParams.Add(new ParseCfgParam("PortNo"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Echo"));
            m_lsRegEx.Add(cmdSet);
        }

        private void InitProtocolResp()
        {
            // Create Regular expression for protocol
            var cmdSet = new CommandSet(@"OP[ ]*(?<PortNo>[0-9]+)[ ]*PROT[ ]*(?<Prot>(232|485F|485H))", "Output message serial settings");
            // Prot takes only 232, 485F or 485H; any other value leaves the line unmatched by this
            // set.
            cmdSet.m_lsParams.Add(new ParseCfgParam("PortNo"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Prot"));
            m_lsRegEx.Add(cmdSet);
        }

        private void InitEnableResp()
        {
            // Create Regular expression for enable
            var cmdSet = new CommandSet(@"OP[ ]*(?<PortNo>[0-9]+)[ ]*EN[ ]*(?<Enable>(1|0))", "Output message settings");
            cmdSet.m_lsParams.Add(new ParseCfgParam("PortNo"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Enable"));
            m_lsRegEx.Add(cmdSet);
        }

        private void InitBinaryResp()
        {
            // Create Regular expression for multiplex
            var cmdSet = new CommandSet(@"OP[ ]*(?<PortNo>[0-9]+)[ ]*MULTIPLEX[ ]*(?<Binary>(1|0))", "Output message settings");
            // The MULTIPLEX value is carried in the set under the parameter name Binary.
            cmdSet.m_lsParams.Add(new ParseCfgParam("PortNo"));
            cmdSet.m_lsParams.Add(new ParseCfgParam("Binary"));
            m_lsRegEx.Add(cmdSet);
        }

        public override bool ParseMsg(string sMsg)
        {
            // Base matching runs first. A match sets m_bChanged, which persists across calls until
            // an "ok" line clears it.
            bool bFound = base.ParseMsg(sMsg);


            if (bFound)
            {
                m_bChanged = true;
            }

            // The refresh waits until a reply containing "OK" (in any case) arrives, which ends
            // the batch.
            if (sMsg.IndexOf("ok", StringComparison.OrdinalIgnoreCase) >= 0 && m_bChanged)
            {
                // Example: "OP 1 BAUD 9600" and then "OP 1 EN 1" set the flag without firing, and
                // a following "OK" fires once and resets it. A matched line that itself contains
                // "ok", such as a name like BOOKMARK, fires at once because the flag is set first.
                CommCfg.FireListChanged();
                m_bChanged = false;
            }

            return bFound;
        }

        /// <summary>
        /// Kept on the single instance; it records that a matched line has arrived since the last
        /// notification.
        /// </summary>
        private bool m_bChanged;

        /// <summary>
        /// Parameters are visited in the order they were added, and the first that marks an entry
        /// found ends the loop. In every set here PortNo comes first when present, and the other
        /// names fall to the default case, so at most one case does work.
        /// </summary>
        protected override void ProcessCmd(CommandSet cmd)
        {
            //  Parameterise the values into a comms object
            //  Regular expression parsing
            bool bEntryFound = false;

            // Loop through the various settings and extract the data
            foreach (ParseCfgParam ps in cmd.m_lsParams)
            {
                switch (ps.m_sName)
                {
                    case "PortNo":
                        // Convert.ToByte throws for a port number above 255.
                        byte cPortNo = Convert.ToByte(cmd.FindParam("PortNo"));

                        // Retrieve the string that relates to an output port in case it's an OP
                        LogMsg.SetLogs(cPortNo, cmd);

                        CommCfg cCfg = CommCfg.FindCommFromId(cPortNo);
                        if (null != cCfg)
                        {
                            cCfg.SetParams(cmd);
                            bEntryFound = true;
                        }

                        break;
                    case "AidingList":
                        // An IN MSG LIST header empties the aiding list, so names added by later
                        // IN MSG: lines start from an empty list.
                        AidingMsg.ClearList();

                        // Can be a stand alone message
                        bEntryFound = true;
                        break;
                    case "AidingName":
                        AidingMsg.AddMsg(ps.sValue);

                        // Can be a stand alone message
                        bEntryFound = true;
                        break;

                    case "LogList":
                        // Both log lists are cleared together, matching the LogMsgName case, which
                        // adds each name to both.
                        CommMsg.ClearLogMsgList();
                        LogMsg.ClearList();

                        // Can be a stand alone message
                        bEntryFound = true;
                        break;

                    case "MsgList":
                        // Only the output message list is cleared; the log and aiding lists are
                        // untouched.
                        CommMsg.ClearOPMsgList();

                        // Can be a stand alone message
                        bEntryFound = true;
                        break;

                    case "MsgName":
                        // The name comes from the parameter's own value rather than FindParam, as
                        // in the other name cases.
                        CommMsg.AddOPMsg(ps.sValue);

                        // Can be a stand alone message
                        bEntryFound = true;
                        break;


                    case "LogMsgName":
                        CommMsg.AddLogMsg(ps.sValue);
                        LogMsg.AddMsg(ps.sValue);
                        // Can be a stand alone message
                        bEntryFound = true;
                        break;

                    default: // Nothing to do
                        break;
                }

                if (bEntryFound)
                {
                    break;
                }
            }
        }
    }
}
