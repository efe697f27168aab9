// Stand-in for ShellLib.ApplicationDesktopToolbar, outside code that registers a window with the
// Windows shell as a desktop app bar (the shell then keeps other windows off that screen edge).
// There is no such shell here: this form just places itself along the chosen edge of the
// primary screen's working area, keeping its thickness.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ShellLib
{
    public class ApplicationDesktopToolbar : Form
    {
        public enum AppBarEdges
        {
            Left,
            Top,
            Right,
            Bottom
        }

        private AppBarEdges m_Edge = AppBarEdges.Bottom;
        private int m_nThickness = 0;

        public ApplicationDesktopToolbar()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            // An app bar never has a taskbar button.
            ShowInTaskbar = false;
        }

        public AppBarEdges Edge
        {
            get { return m_Edge; }
            set
            {
                if (m_nThickness == 0)
                {
                    m_nThickness = (m_Edge == AppBarEdges.Left || m_Edge == AppBarEdges.Right) ? Width : Height;
                }
                m_Edge = value;
                Rectangle wa = Screen.PrimaryScreen.WorkingArea;
                switch (m_Edge)
                {
                    case AppBarEdges.Left:
                        Bounds = new Rectangle(wa.Left, wa.Top, m_nThickness, wa.Height);
                        break;
                    case AppBarEdges.Right:
                        Bounds = new Rectangle(wa.Right - m_nThickness, wa.Top, m_nThickness, wa.Height);
                        break;
                    case AppBarEdges.Top:
                        Bounds = new Rectangle(wa.Left, wa.Top, wa.Width, m_nThickness);
                        break;
                    case AppBarEdges.Bottom:
                        Bounds = new Rectangle(wa.Left, wa.Bottom - m_nThickness, wa.Width, m_nThickness);
                        break;
                }
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }
    }
}
