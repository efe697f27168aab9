using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using LsCommsPage;
using PageInterfaces;
using TeldetraConsole.Tests.Pages;
using Xunit;

namespace TeldetraConsole.Tests.LsPages
{
  // LSConfig's tabs: each page on its own tab, tagged, disabled until its tab is chosen; the port
  // lists filled as DeclareTabs fills them.
  public class LsPagesHost : PagesHost
  {
    public TabControl Tabs = new TabControl { Top = 400, Width = 700, Height = 400 };
    public ucPortSettings C1 = new ucPortSettings { nSelectedPort = 1, ShowFullDuplex = true };
    public ucEthernet Ethernet = new ucEthernet();
    public ucOffsets Offsets = new ucOffsets();
    public TimePage.ucTime Time = new TimePage.ucTime();
    public ucGPS Gps = new ucGPS();
    public UcTrigWrap Triggers = new UcTrigWrap();

    public LsPagesHost()
    {
      XmlDocument doc = new XmlDocument();
      doc.LoadXml("<TelegramMap><TelegramType><Name>HDT</Name><Id>2</Id><Flags>AHRSout, Logger</Flags></TelegramType><TelegramType><Name>SUSBL</Name><Id>80</Id><Flags>Logger</Flags></TelegramType></TelegramMap>");
      TelegramCfg.LoadConfig(doc.DocumentElement);
      foreach (string s in new[] { "Console", "C1", "C2", "Ethernet", "T1", "T2", "None" })
      {
        uiLsPortList.AddLsPort(s, true);
        if (s != "Ethernet" && s != "None") CommCfg.s_lsPortList.Add(s);
      }
      Ethernet.DisableNote();
      CommCfg.CheckInitialisation(); // the trigger pages' host starts the ports and triggers
      foreach (Control page in new Control[] { C1, Ethernet, Offsets, Time, Gps, Triggers })
      {
        TabPage tab = new TabPage(page.GetType().Name) { Tag = page };
        page.Enabled = false;
        tab.Controls.Add(page);
        Tabs.TabPages.Add(tab);
      }
      Form.Controls.Add(Tabs);
      Form.Height = 900;
    }

    // The tab change: the page is shown, enabled and reset.
    public IWrappedPage Open(Control page)
    {
      Tabs.SelectedTab = (TabPage)page.Parent;
      page.Enabled = true;
      Application.DoEvents();
      IWrappedPage p = (IWrappedPage)page;
      p.Reset();
      return p;
    }
  }

  [Collection("LodestarPages")]
  public class LsPagesTests : IClassFixture<LsPagesHost>
  {
    LsPagesHost m_Host;
    TestPort Port { get { return m_Host.Port; } }

    public LsPagesTests(LsPagesHost host)
    {
      m_Host = host;
      Port.Take();
    }

    static T Find<T>(Control c, string name) where T : Control { return (T)c.Controls.Find(name, true)[0]; }

    // Closes the next message box with that title, as if No were chosen.
    static void CloseBox(string title)
    {
      Timer closer = new Timer { Interval = 50 };
      closer.Tick += (s, e) =>
      {
        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title);
        if (box != null) { closer.Stop(); box.Close(); }
      };
      closer.Start();
    }

    [Fact]
    public void PortSettingsResetListsThePortAndApplySendsChangedSettings()
    {
      IWrappedPage page = m_Host.Open(m_Host.C1);
      Assert.Equal(new[] { "op 1 list" }, Port.Take());
      Port.Reply("OP 1 SER 9600 8 N 1\r\nOP 1 PROT 232\r\nOP 1 ECHO 0\r\nOP 1 EN 1\r\nOP 1 MULTIPLEX 0\r\nOP 1 POWER 0\r\nOK\r\n");
      Assert.False(page.IsApplyValid());

      Find<ComboBox>(m_Host.C1, "cmbBaud").SelectedItem = "19200";
      Find<CheckBox>(m_Host.C1, "cbEcho").Checked = true;
      Assert.True(page.IsApplyValid());
      page.Apply();
      Assert.Equal(new[] { "OP 1 baud 19200", "OP 1 echo 1" }, Port.Take());
    }

    // LoadTabs enables the Console page before it is ever shown: a port reply still refreshes the
    // port page shown after it, which then has no edit pending.
    [Fact]
    public void PortReplyRefreshesTheShownPageBesideAnEnabledUnshownOne()
    {
      ucPortSettings console = new ucPortSettings { nSelectedPort = 0 }, c2 = new ucPortSettings { nSelectedPort = 2 };
      TabPage[] tabs = new[] { console, c2 }.Select(p => new TabPage { Tag = p }).ToArray();
      for (int i = 0; i < 2; i++) { tabs[i].Controls.Add((Control)tabs[i].Tag); ((Control)tabs[i].Tag).Enabled = false; m_Host.Tabs.TabPages.Add(tabs[i]); }
      try
      {
        console.Enabled = true;
        IWrappedPage page = m_Host.Open(c2);
        Port.Reply("OP 2 SER 38400 8 N 1\r\nOP 2 PROT 232\r\nOP 2 ECHO 1\r\nOP 2 EN 1\r\nOP 2 MULTIPLEX 0\r\nOP 2 POWER 0\r\nOK\r\n");
        Assert.Equal("38400", Find<ComboBox>(c2, "cmbBaud").SelectedItem);
        Assert.False(page.IsApplyValid());
      }
      finally
      {
        foreach (TabPage t in tabs)
        {
          CommCfg.UnsubscribeToListChanged((GenericPage.PropertyChangedHandler)Delegate.CreateDelegate(typeof(GenericPage.PropertyChangedHandler), t.Tag, "RefreshDisplay"));
          m_Host.Tabs.TabPages.Remove(t);
          t.Dispose();
        }
      }
    }

    [Fact]
    public void EthernetListsParsedNetworkPort()
    {
      m_Host.Open(m_Host.Ethernet);
      Assert.Equal(new[] { "sys net", "op net list", "in net list", "log net list" }, Port.Take());
      Port.Reply("SYS NET 127.0.0.1 255.255.255.0\r\nOP 4001 NET TCP HOLDOFF 50\r\nOP 4001 NET TCP MULTIPLEX 1\r\nOK\r\n");

      ListViewItem item = Find<ListView>(m_Host.Ethernet, "lvPorts").Items[0];
      Assert.Equal(new[] { "4001", "TCP", "50", "ON" }, item.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(4).Select(s => s.Text));
      Assert.Equal("127.0.0.1", Find<TextBox>(m_Host.Ethernet, "tbIpAddress").Text);
      Assert.False(((IWrappedPage)m_Host.Ethernet).IsApplyValid());

      Port.Reply("LOG 4001 NET TCP MSG SUSBL HDT\r\n");   // SUSBL alone is logged from source 4
      Assert.Equal(new[] { "SUSBL 4", "HDT 0" }, NetParser.GetCfg().FindPort(4001).m_logNetMsg.Select(m => m.Msg + " " + m.Source));

      Port.Reply("OP 4100 NET TCP HOLDOFF 50\r\n");   // Add Port then offers a number above it
      NetPortCfg added = new NetPortCfg();
      added.Uncreate();
      Assert.Equal(4101, added.m_nSocket);
    }

    [Fact]
    public void OffsetsApplySendsRemotePointOne()
    {
      IWrappedPage page = m_Host.Open(m_Host.Offsets);
      Assert.Equal(new[] { "sys rp" }, Port.Take().Distinct());
      Port.Reply("SYS RP 1 0.5 0 0 0 0 0\r\n");
      Assert.False(page.IsApplyValid());

      Find<NumericUpDown>(m_Host.Offsets, "nudA").Value = 1.5m;
      CloseBox("SPRINT Configuration");
      page.Apply();
      Assert.Equal("sys rp 1 0.5000 0.0000 0.0000 1.5000 0.0000 0.0000", Port.Take()[0]);
    }

    // The grid only asks whether an Offsets cell editor wants Up: the editor steps its value once,
    // when the key then reaches it.
    [Fact]
    public void OffsetsCellEditorKeepsUpWithoutSteppingOnTheQuery()
    {
      NumericUpDownEditingControl c = new NumericUpDownEditingControl();
      Assert.True(c.EditingControlWantsInputKey(Keys.Up, false));
      Assert.Equal(0m, c.Value);
    }

    [Fact]
    public void TimeSetSendsDateTimeAndApplySendsSourceChange()
    {
      IWrappedPage page = m_Host.Open(m_Host.Time);
      Assert.Contains("tsys source", Port.Take());
      Port.Reply("TSYS SOURCE NONE\r\nTSYS ZDA 1\r\nTSYS PPS NONE\r\n");
      Assert.False(page.IsApplyValid());

      Find<DateTimePicker>(m_Host.Time, "dtpDate").Value = new DateTime(2024, 2, 1, 12, 34, 56);
      Find<Button>(m_Host.Time, "btnSet").PerformClick();
      Assert.Equal(new[] { "tsys datetime 01/02/2024 12:34:56" }, Port.Take());
      System.Globalization.CultureInfo was = System.Globalization.CultureInfo.CurrentCulture;
      System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
      try { Find<Button>(m_Host.Time, "btnSet").PerformClick(); }
      finally { System.Globalization.CultureInfo.CurrentCulture = was; }
      Assert.Equal(new[] { "tsys datetime 01/02/2024 12:34:56" }, Port.Take());   // under any culture

      Port.Reply("$GPZDA,084523.20,24,04,2015,00,00*50\r\n");   // the ZDA feed shows its own time
      Assert.Equal(new DateTime(2015, 4, 24, 8, 45, 23).ToString(), Find<TextBox>(m_Host.Time, "tbZdaTime").Text);

      Find<ComboBox>(m_Host.Time, "cmbMode").SelectedIndex = 1;
      page.Apply();
      Assert.Equal(new[] { "tsys source ZDA", "tsys zda 1", "in 1 msg - zda", "in 1 msg + zda" }, Port.Take());
    }

    // The PPS list is built (None first) before the reported trigger is selected in it.
    [Fact]
    public void TimePpsPortShowsReportedTriggerUnchanged()
    {
      IWrappedPage page = m_Host.Open(m_Host.Time);
      Port.Reply("TSYS SOURCE ZDA_1PPS\r\nTSYS ZDA 1\r\nTSYS PPSMODE TOA\r\nTSYS PPS 2\r\n");
      Assert.Equal("E1", Find<ComboBox>(m_Host.Time, "cmbPpsPort").SelectedItem);
      Assert.False(page.IsApplyValid());
    }

    [Fact]
    public void GroupPageResetListsGroupAndApplySendsChangedValue()
    {
      IWrappedPage page = m_Host.Open(m_Host.Gps);
      Assert.Equal(new[] { "gps list" }, Port.Take());
      Port.Reply("GPS MODE 1\r\nGPS ANTENNA OFFSET 0.5\r\nOK\r\n");
      DataGridView grid = Find<DataGridView>(m_Host.Gps, "dgvSettings");
      Assert.Equal(2, grid.Rows.Count);
      Assert.False(page.IsApplyValid());

      grid.Rows[0].Cells[1].Value = "2";
      Assert.True(page.IsApplyValid());
      page.Apply();
      Assert.Equal(new[] { "gps mode 2" }, Port.Take());
    }

    // Trigger ids run 1-4: choosing Trigger Port 4 shows trigger 4, and the summary keeps each
    // trigger on its own row when it redraws.
    [Fact]
    public void TriggerPort4ShowsTrigger4()
    {
      m_Host.Triggers.Enabled = true; // its screens fill their lists only when loaded enabled
      m_Host.Open(m_Host.Triggers);
      TreeView tree = Find<TreeView>(m_Host.Triggers, "tvTrig");
      tree.SelectedNode = tree.Nodes[0].Nodes[3];
      Assert.Equal("Trigger Port 4", Find<Label>(m_Host.Triggers, "lblPortId").Text);

      Port.Reply("TRIG 4 ACTIVE 0\r\n");
      ListView summary = Find<ListView>(m_Host.Triggers, "lvTrig");
      Assert.Equal("LOW", summary.Items[3].SubItems[1].Text);
      Assert.Equal("HIGH", summary.Items[0].SubItems[1].Text);
    }

    [Fact]
    public void MalformedRepliesLeavePagesUnchanged()
    {
      IWrappedPage page = m_Host.Open(m_Host.Gps);
      Port.Reply("GPS MODE 1\r\nOK\r\n");
      int rows = Find<DataGridView>(m_Host.Gps, "dgvSettings").Rows.Count;

      Port.Reply("GPS MODE\r\nSYS RP 1 1..5 0 0 0 0 0\r\nOP 4002 NET XYZ HOLDOFF 50\r\n");
      Assert.Equal(rows, Find<DataGridView>(m_Host.Gps, "dgvSettings").Rows.Count);
      Assert.False(page.IsApplyValid());
      Assert.Null(NetParser.GetCfg().FindPort(4002));
    }
  }
}
