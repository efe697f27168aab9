using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ixmebex.Helpers
{
    /// <summary>
    /// Drawing shapes the forms share.
    /// </summary>
    public static class GraphicsSupport
    {
        /// <summary>
        /// A closed path round the edge of rc whose four corners are quarter circles of fRadius.
        /// The caller disposes it.
        /// </summary>
        public static GraphicsPath CreateRoundedRectanglePath(RectangleF rc, float fRadius)
        {
            float fDiameter = fRadius * 2.0F;
            GraphicsPath path = new GraphicsPath();

            path.AddArc(rc.Left, rc.Top, fDiameter, fDiameter, 180.0F, 90.0F);
            path.AddArc(rc.Right - fDiameter, rc.Top, fDiameter, fDiameter, 270.0F, 90.0F);
            path.AddArc(rc.Right - fDiameter, rc.Bottom - fDiameter, fDiameter, fDiameter, 0.0F, 90.0F);
            path.AddArc(rc.Left, rc.Bottom - fDiameter, fDiameter, fDiameter, 90.0F, 90.0F);
            path.CloseFigure();

            return path;
        }
    }
}
