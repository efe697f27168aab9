using System;
using System.Windows.Forms;

namespace QueueProgressBarForm
{
    /// <summary>
    /// Shows how many queued commands are still to be sent to the Lodestar. The largest count seen
    /// since the form opened is the full bar.
    /// </summary>
    public partial class fmProgress : Form
    {
        private int m_nQueueCount = 0;

        public fmProgress()
        {
            InitializeComponent();
        }

        public int nQueueCount
        {
            get { return m_nQueueCount; }
            set
            {
                m_nQueueCount = value;
                if (value > m_pbQueue.Maximum)
                {
                    m_pbQueue.Maximum = value;
                }
                m_pbQueue.Value = m_pbQueue.Maximum - value;
                m_lblCount.Text = string.Format("Commands left to send: {0}", value);
            }
        }
    }
}
