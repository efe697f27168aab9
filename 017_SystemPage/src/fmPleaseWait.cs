using System;
using System.Windows.Forms;

namespace SystemPage
{
    /// <summary>
    /// A modeless message shown while the caller blocks its own thread; the caller refreshes it
    /// and closes it when done.
    /// </summary>
    public partial class fmPleaseWait : Form
    {
        public fmPleaseWait(string sMessage)
        {
            InitializeComponent();
            m_lblMessage.Text = sMessage;
        }

        /// <summary>
        /// Shows the form and paints it at once, as no message loop runs while the caller waits.
        /// </summary>
        public void Display()
        {
            Show();
            Refresh();
        }
    }
}
