/*
 * Checks that CommandParser turns one text command line into calls on an IManager and builds its
 * reply from what those calls return. The IManager here is a RealProxy recorder: it logs each call
 * as "Name(args)". For string-returning methods it answers with that same text, or with "" when
 * the name is in Ok. Each test makes a fresh recorder and passes its transparent proxy to the
 * parser. It then feeds a line ending in "\r\n" to ProcessCmd and compares the logged calls and
 * CreateReply's text.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using HubCmdParser;
using Xunit;

namespace TeldetraConsole.Tests.Comms
{
  public class HubCmdParserTests
  {
    /// <summary>
    /// The last two rows show conversions done by the parser: "hub1" is passed on as "hub1.xml" and
    /// "on" as true.
    /// </summary>
    [Theory]
    [InlineData("NWPT:NMgyro,FMA5,TPServer", "NewPort(gyro,Server,A5)", "NewPort(gyro,Server,A5)")]
    [InlineData("NWPP:NMp1,IN2,OT3,FL0001", "NewPipe(p1,2,3,0001)", "NewPipe(p1,2,3,0001)")]
    [InlineData("CFPT:ID4,NMgyro,BD9600", "ConfigPortName(4,gyro);ConfigPortBaud(4,9600)", "ConfigPortBaud(4,9600)")]
    [InlineData("DLPT:ID4", "DeletePort(4)", "DeletePort(4)")]
    [InlineData("GTCF:", "GetCfg()", "GetCfg()")]
    [InlineData("GTST:", "GetStatus()", "GetStatus()")]
    [InlineData("LDCF:FLhub1", "LoadCfg(hub1.xml)", "LoadCfg(hub1.xml)")]
    [InlineData("MNHB:on", "MonitorHub(True)", "MonitorHub(True)")]
    public void Command_calls_the_manager_and_replies(string line, string calls, string reply)
    {
      Manager m = new Manager();
      HubParser_Command cmd = new CommandParser(m.Proxy).ProcessCmd(line + "\r\n");
      Assert.Equal(calls, string.Join(";", m.Calls));
      // In the CFPT row both setters answer with non-empty text, yet the expected reply holds only
      // the second one, ConfigPortBaud(4,9600).
      Assert.Equal(reply, cmd.CreateReply());
    }

    [Fact]
    public void Unknown_or_malformed_command()
    {
      Manager m = new Manager();
      CommandParser p = new CommandParser(m.Proxy);
      // An unknown command prefix yields null rather than a command object.
      Assert.Null(p.ProcessCmd("XXXX:NMp1\r\n"));
      Assert.Equal("<ErrorString Error=\">Failed - NWPP:NM<Pipe Name>,IN<Port Id>,OT<Port Id>,FL<Tag>\" />",
        p.ProcessCmd("NWPP:NMp1\r\n").CreateReply());
      // A name the pattern cannot take whole is refused, not cut short.
      Assert.Equal("<ErrorString Error=\">Failed - CFPP:ID<Pipe Id>, [ NM<Pipe Name>|IN<In port>|OT<Out port>|FL<Filter> ]\" />",
        p.ProcessCmd("CFPP:ID 6,NM to Ls,IN 3\r\n").CreateReply());
      // Neither the unknown line nor the two refused lines may reach the manager.
      Assert.Empty(m.Calls);
    }

    // A setter's failure text stays the reply though a later setter succeeds (answers "").
    [Theory]
    [InlineData("CFLG:SZ 100000,PD 10", "SetLogPeriod", "SetLogSize(100000)")]
    [InlineData("CFPP:ID 6,NM p,IN 3", "ConfigPipeIn", "ConfigPipeName(6,p)")]
    [InlineData("CFPT:ID 2,BD 9600,PR None", "ConfigPortParity", "ConfigPortBaud(2,9600)")]
    [InlineData("CFPL:ID 6,FG 1,PD 10", "ConfigPortLogPeriod", "ConfigPortFlags(6,1)")]
    public void A_failed_setter_stays_the_reply(string line, string ok, string reply)
    {
      Manager m = new Manager();
      // Only the named later setter answers "", so the earlier setter's own text is the one
      // non-empty answer left.
      m.Ok.Add(ok);
      HubParser_Command cmd = new CommandParser(m.Proxy).ProcessCmd(line + "\r\n");
      Assert.Equal(reply, cmd.CreateReply());
      Assert.False(cmd.Execute());   // and the command reports the failure
    }

    /// <summary>An IManager that records each call as "Name(args)" and answers with that text, or
    /// with "" (success) for the methods in Ok.</summary>
    private class Manager : RealProxy
    {
      public readonly List<string> Calls = new List<string>();
      public readonly HashSet<string> Ok = new HashSet<string>();
      public Manager() : base(typeof(IManager)) { }
      public IManager Proxy { get { return (IManager)GetTransparentProxy(); } }

      public override IMessage Invoke(IMessage msg)
      {
        IMethodCallMessage call = (IMethodCallMessage)msg;
        // InArgs are joined with commas, so NewPipe with p1, 2, 3 and "0001" is logged as
        // NewPipe(p1,2,3,0001), and a bool argument prints as True.
        string s = call.MethodName + "(" + string.Join(",", call.InArgs) + ")";
        Calls.Add(s);
        Type t = ((MethodInfo)call.MethodBase).ReturnType;
        // The answer depends on the declared return type: string methods get "" or the logged
        // text, ushort methods get a fixed 4, and anything else gets null.
        object ret = t == typeof(string) ? (Ok.Contains(call.MethodName) ? "" : s) : t == typeof(ushort) ? (object)(ushort)4 : null;
        return new ReturnMessage(ret, null, 0, call.LogicalCallContext, call);
      }
    }
  }
}
