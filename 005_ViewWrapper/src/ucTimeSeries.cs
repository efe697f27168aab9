/*
 * Keeps a rolling window of samples and redraws the whole window on each paint. A subclass sets
 * m_Channels in its constructor and overrides Sample. SetValues calls Sample, appends the result,
 * drops the oldest sample once the window is over m_nMaxSamples, and invalidates. OnPaint then
 * reads m_Samples to draw the axes, the legend and the lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ViewWrapper
{
    /// <summary>
    /// Time series chart shared by the display views: each SetValues adds one sample of the
    /// channels a view picks, and the last m_nMaxSamples samples are drawn as lines, scaled to
    /// the largest magnitude shown, with each channel's latest value in the legend.
    /// </summary>
    public partial class ucTimeSeries : UserControl, IViewParams
    {
        /// <summary>
        /// Channel c uses colour c mod 4, so a fifth channel would reuse blue.
        /// </summary>
        private static readonly Color[] sc_Colours = { Color.Blue, Color.Red, Color.Green, Color.DarkOrange };
        /// <summary>
        /// This is also the x spacing divisor in OnPaint, so only a full window spans the plot
        /// width.
        /// </summary>
        protected int m_nMaxSamples = 200;
        protected string[] m_Channels = new string[0];
        /// <summary>
        /// OnPaint indexes every entry by channel, so each array needs at least m_Channels.Length
        /// values.
        /// </summary>
        public List<double[]> m_Samples = new List<double[]>();

        public ucTimeSeries()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The values of this view's channels, in m_Channels order; null adds no sample.
        /// </summary>
        protected virtual double[] Sample(double dHeading, double dHeave, double dRoll, double dPitch, double dSurge, double dSway)
        {
            return null;
        }

        public void SetValues(double dHeading, double dHeave, double dRoll, double dPitch, double dSurge, double dSway)
        {
            double[] vals = Sample(dHeading, dHeave, dRoll, dPitch, dSurge, dSway);
            if (vals != null)
            {
                m_Samples.Add(vals);
                if (m_Samples.Count > m_nMaxSamples)
                {
                    m_Samples.RemoveAt(0);
                }
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // Leaves 40 px on the left for the scale labels, 20 px at the top for the legend and
            // 10 px on the right and bottom; Max(1, ...) keeps the area non-empty on a tiny
            // control.
            Rectangle rc = new Rectangle(40, 20, Math.Max(1, Width - 50), Math.Max(1, Height - 30));
            // Starts at 1, so an empty window, or one whose values are all under 1 in magnitude,
            // is drawn on ±1 and never divides by zero.
            double dScale = 1.0;
            foreach (double[] s in m_Samples)
            {
                foreach (double d in s)
                {
                    dScale = Math.Max(dScale, Math.Abs(d));
                }
            }
            float yMid = rc.Top + rc.Height / 2f;
            g.DrawRectangle(Pens.Gray, rc);
            g.DrawLine(Pens.LightGray, rc.Left, yMid, rc.Right, yMid);
            g.DrawString(dScale.ToString("0.##"), Font, Brushes.Black, 0, rc.Top);
            g.DrawString((-dScale).ToString("0.##"), Font, Brushes.Black, 0, rc.Bottom - Font.Height);

            float x = 2;
            for (int c = 0; c < m_Channels.Length; c++)
            {
                using (Pen pen = new Pen(sc_Colours[c % sc_Colours.Length]))
                {
                    string sLegend = m_Channels[c];
                    if (m_Samples.Count > 0)
                    {
                        sLegend += string.Format(" {0:0.###}", m_Samples[m_Samples.Count - 1][c]);
                    }
                    g.DrawString(sLegend, Font, pen.Brush, x, 2);
                    x += g.MeasureString(sLegend, Font).Width + 10;

                    // DrawLines needs at least two points.
                    if (m_Samples.Count > 1)
                    {
                        PointF[] pts = new PointF[m_Samples.Count];
                        for (int i = 0; i < pts.Length; i++)
                        {
                            // With 100 of 200 samples, the last point is at 99/199 of the width,
                            // so the line covers about half the plot; +dScale maps to the top of
                            // rc and -dScale to the bottom.
                            pts[i] = new PointF(rc.Left + (float)rc.Width * i / (m_nMaxSamples - 1),
                                yMid - (float)(m_Samples[i][c] / dScale * rc.Height / 2));
                        }
                        g.DrawLines(pen, pts);
                    }
                }
            }
        }
    }
}
