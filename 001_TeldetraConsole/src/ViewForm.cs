/*
 * Opens a graph view on one hub server port. The constructor points the embedded view control at
 * the port's address and socket and keeps the window title as "port - view title", refreshed each
 * time the control reports an update. Closing the window passes this form to every subscriber of
 * the closed event.
 */
using System;
using System.Windows.Forms;
using FeedPages;
using HubConfig;

namespace TeldetraConsole
{
    /// <summary>
    /// Graph view: a window showing what the hub routes to one of its _MonNN server ports.
    /// </summary>
    public partial class ViewForm : BaseForm
    {
        public delegate void UpdateViewClosedHandler(ViewForm vf);
        private event UpdateViewClosedHandler m_ViewClosedEvent;

        public string m_ServerPort = "";

        public ViewForm(NetServer ns)
        {
            InitializeComponent();
            m_ServerPort = ns.Name;
            ucViewWrap1.m_ServerPort = ns.Name;
            ucViewWrap1.AddUpdatedHandler(UpdateTitle);
            ucViewWrap1.Connect(new MonitorPortCfg(ns.GetIpAddress().ToString(), ns.GetSocketId()), ns.Uid);
            UpdateTitle();
        }

        public void SubscribeToViewClosed(UpdateViewClosedHandler ev)
        {
            m_ViewClosedEvent += ev;
        }

        private void UpdateTitle()
        {
            if (InvokeRequired)
            {
                // Update callbacks can arrive off the UI thread, so the title change is queued to
                // the UI thread and this call returns.
                BeginInvoke(new ViewWrapper.ucViewWrap.DisplayUpdated(UpdateTitle));
                return;
            }
            Text = String.Format("{0} - {1}", m_ServerPort, ucViewWrap1.GetTitle());
        }

        private void ViewForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The event stays null until something subscribes, so closing with no subscriber does
            // nothing.
            if (m_ViewClosedEvent != null)
                m_ViewClosedEvent(this);
        }
    }
}
