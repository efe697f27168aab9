using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AlarmPage;
using FeedPages;
using PageInterfaces;
using Ixmebex.HubHelper;
using TeldetraConsole.Tests.Hub;
using Xunit;

namespace TeldetraConsole.Tests.Alarms
{
  /// <summary>The program's UI thread: the alarm page is made there (by AlarmPort.SetPort) and runs there.</summary>
  static class Ui
  {
    static Control s_Ctl;
    static readonly ManualResetEventSlim s_Free = new ManualResetEventSlim(true);

    public static T Run<T>(Func<T> f)
    {
      if (s_Ctl == null)
      {
        var ready = new ManualResetEventSlim();
        var t = new Thread(() => { s_Ctl = new Control(); IntPtr h = s_Ctl.Handle; ready.Set(); Application.Run(); }) { IsBackground = true };
        t.SetApartmentState(ApartmentState.STA);
        t.Start();
        ready.Wait();
      }
      s_Free.Set();
      return (T)s_Ctl.Invoke(f);
    }

    /// <summary>
    /// Holds the thread until the next Run. Left pumping, it takes X events other threads' windows
    /// wait for (Mono), and a tree scrolled on a test thread can then wait for ever.
    /// </summary>
    public static void Park()
    {
      s_Free.Reset();
      if (s_Ctl != null) s_Ctl.BeginInvoke(new Action(() => s_Free.Wait()));
    }

    public static void Wait(Func<bool> f)
    {
      var sw = Stopwatch.StartNew();
      while (!Run(f)) { Assert.True(sw.ElapsedMilliseconds < 5000, "timed out"); Thread.Sleep(20); }
    }
  }

  [Collection("Hub")]
  public class AlarmTests
  {
    readonly Recorder m_Log = Recorder.Install();

    // The hub's alarm port at a test hub, joined to the alarm page as the console does it.
    static void WithAlarmPort(Action<TestHub, AlarmHandler> body)
    {
      using (var hub = new TestHub())
      {
        var port = new AlarmPort(new AlarmPortCfg("127.0.0.1", (uint)hub.Port));
        AlarmHandler h = Ui.Run(() => { AlarmStore.s_AlarmList.Clear(); port.SetPort(); return AlarmHandler.GetHandler(); });
        port.Connect();
        try { hub.Accept(); body(hub, h); }
        finally { port.Disconnect(); Ui.Run(() => { h.m_fmButton.Hide(); h.m_fmViewer.Hide(); return 0; }); Ui.Park(); }
      }
    }

    static AlarmStore[] Alarms() { return Ui.Run(() => AlarmStore.s_AlarmList.ToArray()); }

    [Fact]
    public void AlrOnTheAlarmPortIsStoredAndTheButtonFlashes()
    {
      WithAlarmPort((hub, h) =>
      {
        hub.Send("$AGALR,152914.06,010,A,V,Ext Depth received*7A\r\n", (byte)TelegramCfg.TelegramMsgs.ALR);
        Ui.Wait(() => AlarmStore.s_AlarmList.Count == 1);
        AlarmStore a = Alarms()[0];
        Assert.Equal(new[] { "15:29:14.06", "AG", "010", "Ext Depth received" }, new[] { a.m_TimeStamp, a.m_Src, a.m_Type, a.m_Text });
        Assert.True(a.m_bCondition);
        Assert.False(a.m_bAcknowledged);
        Assert.True(Ui.Run(() => h.m_fmButton.Visible && h.m_fmButton.Flashing));
      });
    }

    // Pressing the lamp shows the viewer; Acknowledge sends $<Src>ACK,<Type>*hh on the alarm port, and the
    // row turns green when the source reports the alarm acknowledged. With every alarm acknowledged the
    // button stops; a new unacknowledged alarm brings it back.
    [Fact]
    public void PressShowsTheViewerAndAcknowledgeSendsTheAck()
    {
      WithAlarmPort((hub, h) =>
      {
        hub.Send("$AGALR,152914.06,010,A,V,Ext Depth received*7A\r\n", 90);
        Ui.Wait(() => AlarmStore.s_AlarmList.Count == 1);
        ListView lv = Ui.Run(() =>
        {
          var e = new MouseEventArgs(MouseButtons.Left, 1, 75, 75, 0);
          foreach (string m in new[] { "OnMouseDown", "OnMouseUp" })
            typeof(Control).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(h.m_fmButton, new object[] { e });
          ((Button)h.m_fmViewer.Controls.Find("btnAck", true)[0]).PerformClick();
          return (ListView)h.m_fmViewer.Controls.Find("lvActive", true)[0];
        });
        Assert.True(Ui.Run(() => h.m_fmViewer.Visible && lv.Items.Count == 1 && lv.Items[0].BackColor == Color.IndianRed));

        byte[] f = hub.ReadFrame(5000);
        Assert.Equal(new byte[] { 0xA5, 0x00, 0x5B }, f.Take(3));
        Assert.Equal("$AGACK,010*52\r\n", Encoding.ASCII.GetString(f, 11, f.Length - 13));
        Assert.True(m_Log.Has("Sending: '$AGACK,010*52"));

        hub.Send("$AGALR,152914.06,010,A,A,Ext Depth received*6D\r\n", 90);
        Ui.Wait(() => lv.Items.Count == 1 && lv.Items[0].BackColor == Color.GreenYellow);
        Assert.False(Ui.Run(() => h.m_fmButton.Visible || h.m_fmButton.Flashing));

        hub.Send("$AGALR,152915.06,011,A,V,Ext Depth received*7A\r\n", 90);
        Ui.Wait(() => h.m_fmButton.Visible && h.m_fmButton.Flashing);
      });
    }

    [Fact]
    public void TxtSentenceIsStored()
    {
      WithAlarmPort((hub, h) =>
      {
        hub.Send("$HBTXT,01,01,02,Hub restarted*59\r\n", (byte)TelegramCfg.TelegramMsgs.TXT);
        Ui.Wait(() => AlarmStore.s_AlarmList.Count == 1);
        AlarmStore a = Alarms()[0];
        Assert.Equal(new[] { "HB", "", "Hub restarted" }, new[] { a.m_Src, a.m_Type, a.m_Text });
      });
    }

    // Only a sentence that decodes under its telegram id is stored: not the hub's own quiet-alarm text handed to
    // IErrorReport.SendAlarm, nor an ALR sentence tagged with another id.
    [Fact]
    public void SentenceThatDoesNotParseIsNotStored()
    {
      WithAlarmPort((hub, h) =>
      {
        var tg = new Telegram { m_MsgTag = new TelegramUid(0, 90), Packet = Encoding.ASCII.GetBytes("$HBALR,00,00,00,_LsAlarms Quiet for 5000 ms*FF\r\n") };
        ThreadPool.QueueUserWorkItem(_ => AlarmHandler.SendAlarm(tg));
        hub.Send("$AGALR,152914.06,010,A,V,Ext Depth received*7A\r\n", 0x5B);
        hub.Send("$AGALR,152914.06,011,A,V,Ext Depth received*7B\r\n", 90);
        Ui.Wait(() => AlarmStore.s_AlarmList.Count > 0);
        Thread.Sleep(200);
        Assert.Equal(new[] { "011" }, Alarms().Select(a => a.m_Type));
      });
    }
  }
}
