/*
 * Draws the hub's ports and pipes from the shared HubConfigMain and turns clicks into selections.
 * Load subscribes to config, selected-port and selected-pipe changes, each of which queues a
 * repaint. Every paint first recomputes the layout in PlacePorts, which stores port boxes in
 * m_PortBoxes and writes line and arrow points into each PipeDrawer, then draws the pipes with the
 * boxes over them. Click hit-testing reads the boxes and points left by the last paint, so it
 * always matches what was last drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FeedPages;
using HubConfig;
using HubConfigMain = FeedPages.HubConfigMain;

namespace TeldetraConsole
{
    /// <summary>
    /// Diagram of the hub: a box per port round an ellipse, and an arrow per pipe from its in port
    /// to its out port. Pipes between the same two ports are set apart by their offset. Hub ports
    /// (names starting with '_') are drawn only when HubConfigMain.m_bShowHubPorts is set.
    /// Clicking a port or a pipe selects it in HubConfigMain.
    /// </summary>
    public partial class ucWrapper : UserControl
    {
        private const int c_nBoxWidth = 90;
        private const int c_nBoxHeight = 24;
        private const int c_nPipeGap = 8;
        private const int c_nArrow = 8;

        private HubConfigMain m_Config;
        /// <summary>
        /// One box per shown port, keyed by port Uid; rebuilt on each paint and read by the click
        /// handler.
        /// </summary>
        private Dictionary<ushort, Rectangle> m_PortBoxes = new Dictionary<ushort, Rectangle>();

        public ucWrapper()
        {
            InitializeComponent();
            DoubleBuffered = true;
        }

        private void ucWrapper_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                // Skipped in the designer, where m_Config stays null and painting and clicks do
                // nothing.
                m_Config = HubConfigMain.GetConfig();
                m_Config.SubscribeConfigDelegate(ConfigUpdated);
                m_Config.SubscribeToSelectedPortChanged(Redraw);
                m_Config.SubscribeToSelectedPipeChanged(Redraw);
            }
        }

        private void ConfigUpdated(PortConfig pc, PipeDrawer pp)
        {
            Redraw();
        }

        private void Redraw()
        {
            // BeginInvoke because change notices may come from another thread; it needs a window
            // handle, so nothing is queued before one exists.
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(Invalidate));
        }

        private bool IsShown(PortConfig pc)
        {
            return m_Config.m_bShowHubPorts || !pc.IsHidden();
        }

        /// <summary>
        /// Places the shown ports round an ellipse and works out each pipe's line and arrow head.
        /// </summary>
        private void PlacePorts()
        {
            m_PortBoxes.Clear();
            List<PortConfig> ports = new List<PortConfig>();
            foreach (PortConfig pc in m_Config.m_PortList)
            {
                if (IsShown(pc))
                    ports.Add(pc);
            }
            // The radii are half the free space, so boxes stay inside the control; a 400x300
            // control gives rx 155 and ry 138, and a control smaller than one box clamps both to
            // 0, stacking every box at the origin.
            int rx = Math.Max(0, (ClientSize.Width - c_nBoxWidth) / 2);
            int ry = Math.Max(0, (ClientSize.Height - c_nBoxHeight) / 2);
            for (int i = 0; i < ports.Count; i++)
            {
                // Angles start at -π/2, so port 0 is at the top; with 400x300 and 4 ports the box
                // corners land at (155,0), (310,138), (155,276) and (0,138).
                double a = 2 * Math.PI * i / ports.Count - Math.PI / 2;
                int x = rx + (int)(rx * Math.Cos(a));
                int y = ry + (int)(ry * Math.Sin(a));
                m_PortBoxes[ports[i].Uid] = new Rectangle(x, y, c_nBoxWidth, c_nBoxHeight);
            }

            foreach (PipeDrawer pd in m_Config.m_PipeList)
            {
                Rectangle rIn, rOut;
                // A pipe keeps a null label when either end port is not shown, which makes
                // painting and hit-testing skip it.
                pd.m_Label = null;
                if (!m_PortBoxes.TryGetValue(pd.InPort, out rIn) || !m_PortBoxes.TryGetValue(pd.OutPort, out rOut))
                    continue;
                Point pIn = Centre(rIn), pOut = Centre(rOut);
                pd.dbLineAngle = Math.Atan2(pOut.Y - pIn.Y, pOut.X - pIn.X);
                // Pipes between the same two ports are moved sideways by their offset.
                int nShift = pd.m_Offset * c_nPipeGap;
                // The shift is perpendicular to the line: offset 0 stays on the centre line,
                // offset 2 moves it 16 px sideways.
                int dx = (int)(-Math.Sin(pd.dbLineAngle) * nShift), dy = (int)(Math.Cos(pd.dbLineAngle) * nShift);
                pd.ptStart = new Point(pIn.X + dx, pIn.Y + dy);
                // The start stays at the in box's centre, hidden under that box once it is drawn,
                // while the end is pulled back to the out box's edge so the arrow head is visible.
                pd.ptEnd = Edge(rOut, new Point(pOut.X + dx, pOut.Y + dy), pd.dbLineAngle);
                // The arrow wings sit 8 px back from the tip, 0.4 rad either side of the line.
                pd.pt1 = new Point(pd.ptEnd.X - (int)(c_nArrow * Math.Cos(pd.dbLineAngle - 0.4)), pd.ptEnd.Y - (int)(c_nArrow * Math.Sin(pd.dbLineAngle - 0.4)));
                pd.pt2 = new Point(pd.ptEnd.X - (int)(c_nArrow * Math.Cos(pd.dbLineAngle + 0.4)), pd.ptEnd.Y - (int)(c_nArrow * Math.Sin(pd.dbLineAngle + 0.4)));
                pd.m_Label = pd.Name;
                pd.bRedraw = false;
            }
        }

        private static Point Centre(Rectangle r)
        {
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        /// <summary>
        /// Steps back along the line from the box centre until the point leaves the box.
        /// </summary>
        private static Point Edge(Rectangle r, Point p, double dAngle)
        {
            int n = 0;
            // Steps 2 px per pass and stops after 200 passes; a shifted point that already lies
            // outside the box is returned unchanged.
            while (r.Contains(p) && n++ < 200)
            {
                p = new Point(p.X - (int)Math.Round(Math.Cos(dAngle) * 2), p.Y - (int)Math.Round(Math.Sin(dAngle) * 2));
            }
            return p;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Config == null)
                return;
            PlacePorts();
            Graphics g = e.Graphics;
            foreach (PipeDrawer pd in m_Config.m_PipeList)
            {
                if (pd.m_Label == null)
                    continue;
                // Red for the selected pipe, else black when enabled and gray when disabled.
                Color c = (pd.m_Uid == m_Config.SelectedPipe) ? Color.Red : (pd.bEnabled ? Color.Black : Color.Gray);
                using (Pen pen = new Pen(c, 2))
                using (Brush br = new SolidBrush(c))
                {
                    g.DrawLine(pen, pd.ptStart, pd.ptEnd);
                    g.FillPolygon(br, new Point[] { pd.ptEnd, pd.pt1, pd.pt2 });
                }
            }
            foreach (PortConfig pc in m_Config.m_PortList)
            {
                Rectangle r;
                // Hidden ports have no box from PlacePorts and are not drawn.
                if (!m_PortBoxes.TryGetValue(pc.Uid, out r))
                    continue;
                g.FillRectangle((pc.Uid == m_Config.SelectedPort) ? Brushes.LightSalmon : Brushes.LightSteelBlue, r);
                g.DrawRectangle(Pens.Black, r);
                TextRenderer.DrawText(g, pc.Name, Font, r, Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        private void ucWrapper_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_Config == null)
                return;
            // Ports are tested before pipes, so a click on a box selects the port even where a
            // pipe runs beneath it.
            foreach (KeyValuePair<ushort, Rectangle> kv in m_PortBoxes)
            {
                if (kv.Value.Contains(e.Location))
                {
                    m_Config.SelectedPort = kv.Key;
                    return;
                }
            }
            foreach (PipeDrawer pd in m_Config.m_PipeList)
            {
                // A click counts as a hit on a pipe when it falls within 5 px of the pipe's drawn
                // segment.
                if (pd.m_Label != null && Distance(e.Location, pd.ptStart, pd.ptEnd) < 5)
                {
                    m_Config.SelectedPipe = pd.m_Uid;
                    return;
                }
            }
        }

        private static double Distance(Point p, Point a, Point b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y;
            double len = dx * dx + dy * dy;
            // The projection is clamped to 0..1, so the distance is to the segment rather than the
            // whole line: a=(0,0), b=(10,0), p=(15,3) gives t 1.5 clamped to 1 and a distance of
            // about 5.83; a zero-length segment measures to a.
            double t = (len == 0) ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
            double ex = a.X + t * dx - p.X, ey = a.Y + t * dy - p.Y;
            return Math.Sqrt(ex * ex + ey * ey);
        }
    }
}
