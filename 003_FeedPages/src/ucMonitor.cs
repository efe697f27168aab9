/*
 * Shows a scrolling list of telegrams parsed out of the bytes that arrive on a monitor port.
 * Connect drops any earlier port, builds a fresh parser and MonitorPort from the given config,
 * attaches the handlers through Initialise, and only then connects. Incoming byte blocks are moved
 * onto the UI thread when needed and fed to the parser one byte at a time. Each telegram the
 * parser reports becomes a list row tagged with that telegram and is passed on to selected-line
 * subscribers. Dispose disconnects and detaches the port.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using A5Wrapper;
using Ixmebex.Communication;

namespace FeedPages
{
    public class ucMonitor : UserControl
    {
        /// <summary>
        /// Null until Connect runs, so every use checks it first.
        /// </summary>
        protected MonitorPort m_Port;
        public MonitorPortCfg m_Config;
        private System.ComponentModel.IContainer components;
        private ListView lvTerminal;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        /// <summary>
        /// The size check runs before the add and uses '&gt;', so with 100 the list settles at 101
        /// rows: at 100 rows nothing is removed and one is added, and at 101 one is removed and one
        /// is added.
        /// </summary>
        protected ushort m_MaxNumLines = 100;
        private ParseByteStream m_Parser = new ParseByteStream();

        public ucMonitor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each call adds AddLine to the parser's subscribers again, which is why Connect builds a
        /// new parser before calling it.
        /// </summary>
        public void Initialise()
        {
            if (m_Port != null) m_Port.SubscribeToData(DataHandler);
            m_Parser.SubscribeToTelegramReceived(AddLine);
        }

        public delegate void SelectedLineEvent (TelegramWrapper tw);
        private event SelectedLineEvent m_SelectedLineEvent;

        public void SubscribeToSelectedLine (SelectedLineEvent ev)
        {
            m_SelectedLineEvent += ev;
        }

        public void UnsubscribeFromSelectedLine(SelectedLineEvent ev)
        {
            m_SelectedLineEvent -= ev;
        }

        private void FireSelectedLine (TelegramWrapper tw)
        {
            if (m_SelectedLineEvent != null) m_SelectedLineEvent(tw);
        }

        /// <summary>
        /// Forwards to the port present at the time of the call, and does nothing when there is
        /// none.
        /// </summary>
        public void SubscribeToConnection(ConnectionStatusEvent ev)
        {
            if (m_Port != null) m_Port.SubscribeToConnection(ev);
        }

        public void UnsubscribeToConnection(ConnectionStatusEvent ev)
        {
            if (m_Port != null) m_Port.UnsubscribeToConnection(ev);
        }

        /// <summary>
        /// Handlers are attached before Connect, so no bytes arrive before the parser is listening.
        /// </summary>
        public void Connect(MonitorPortCfg pConfig)
        {
            if (m_Port != null)
            {
                m_Port.Disconnect();
                m_Port.UnsubscribeToData(DataHandler);
                m_Port = null;
            }

            m_Config = pConfig;
            m_Parser = new ParseByteStream();
            m_Port = new MonitorPort(m_Config, false);
            Initialise();
            m_Port.Connect();
        }

        /// <summary>
        /// The port may call this off the UI thread, so the bytes are queued to the UI thread with
        /// BeginInvoke and the call returns without waiting.
        /// </summary>
        private bool DataHandler(ref byte[] bData)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MarshalledDataReceivedEvent(MDataHandler), (object) bData);
            }
            else
            {
                this.MDataHandler(bData);
            }
            return false;
        }

        /// <summary>
        /// Runs on the UI thread, so the list view can be changed from the telegram callbacks.
        /// </summary>
        private void MDataHandler (byte[] bData)
        {
            foreach (byte b in bData)
            {
                m_Parser.ProcessByte(b);
            }
        }

        /// <summary>
        /// Tag keeps the telegram with its row, and EnsureVisible scrolls to the newest entry.
        /// </summary>
        private void AddLine (TelegramWrapper tg)
        {
            ListViewItem lvi = new ListViewItem(tg.ToDisplay());
            lvi.Tag = tg;
            if (lvTerminal.Items.Count > m_MaxNumLines)
            {
                lvTerminal.Items.RemoveAt(0);
            }
            lvTerminal.Items.Add(lvi);
            lvTerminal.EnsureVisible(lvTerminal.Items.Count - 1);
            FireSelectedLine(tg);
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                // A closed view lets go of its link, so no more data reaches this control.
                if (m_Port != null)
                {
                    m_Port.Disconnect();
                    m_Port.UnsubscribeToData(DataHandler);
                    m_Port = null;
                }
            }

            base.Dispose (disposing);
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.lvTerminal = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.SuspendLayout();
            // 
            // lvTerminal
            // 
            this.lvTerminal.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader3,
                this.columnHeader4,
                this.columnHeader5});
            this.lvTerminal.Dock = DockStyle.Fill;
            this.lvTerminal.GridLines = true;
            this.lvTerminal.Location = new Point(0, 0);
            this.lvTerminal.Name = "lvTerminal";
            this.lvTerminal.Size = new Size(428, 361);
            this.lvTerminal.TabIndex = 1;
            this.lvTerminal.UseCompatibleStateImageBehavior = false;
            this.lvTerminal.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Timestamp";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Type";
            this.columnHeader2.Width = 50;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Length";
            this.columnHeader3.Width = 50;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Message";
            this.columnHeader4.Width = 300;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Checksum";
            // 
            // ucMonitor
            // 
            this.AccessibleName = "Monitor";
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lvTerminal);
            this.Name = "ucMonitor";
            this.Size = new Size(428, 361);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
