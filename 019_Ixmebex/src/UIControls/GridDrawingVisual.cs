/*
 * Draws the host grid's lines: RowCount + 1 horizontal and ColumnCount + 1 vertical lines, spaced
 * by RowHeight and ColumnWidth. The outer border lines use the solid SteelBlue pen, and the inner
 * lines use a half-opaque copy. Nothing is drawn when either cell size is not positive. Exceptions
 * thrown while drawing are caught and ignored.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace Ixmebex.UIControls
{
    // Define IVisual since the .NET DrawingVisual does not implement any interface
    public class GridDrawingVisual : DrawingVisual, IVisual
    {
        private static readonly Brush m_ThickBrush = Brushes.SteelBlue;         
        
        private readonly FastAddressGridElement m_VisualHost;
        public GridDrawingVisual(FastAddressGridElement visualHost)
        {
            m_VisualHost = visualHost;            
        }
        public void Update()
        {
            try
            {
                if (m_VisualHost.ColumnWidth <= 0 || m_VisualHost.RowHeight <= 0) return;
                var dc = RenderOpen();

                double thickness = 1, thicknessL = 1;
                
                // Brushes.SteelBlue is frozen, so its Opacity cannot be set; the clone is a
                // modifiable copy.
                Brush semiTransparentBrush = m_ThickBrush.Clone();
                semiTransparentBrush.Opacity = 0.5;

                // Build pen
                Pen thickBoldPen = new Pen(m_ThickBrush, thickness);
                Pen thickHalfTransparentPen = new Pen(semiTransparentBrush, thicknessL);                
  
                // X coordinates are shifted by half a unit and Y coordinates are not, for both the
                // horizontal and the vertical lines.
                double offset = 0.5, offsetL = 0;
                Rect rcGrid = m_VisualHost.GridRect;

                // The bound is inclusive so both the top and bottom edges are drawn. Example:
                // RowCount 4 and RowHeight 20 give lines at y = 0, 20, 40, 60 and 80, with the
                // bold pen at 0 and 80.
                for (int row = 0; row <= m_VisualHost.RowCount; row++)
                {
                    // This is to draw grids in the middle
                    int y = row*m_VisualHost.RowHeight;
                    Point start = new Point(0 + offset, y + offsetL);
                    Point end = new Point(rcGrid.Right + offset, y + offsetL);
                    // Use bolder pen to draw a line
                    Pen pen = (row == 0 || row == m_VisualHost.RowCount) ? thickBoldPen : thickHalfTransparentPen;
                    dc.DrawLine(pen, start, end);
                }

                // Same as the rows: ColumnCount 3 and ColumnWidth 40 give lines at x = 0.5, 40.5,
                // 80.5 and 120.5, bold at the first and last.
                for (int col = 0; col <= m_VisualHost.ColumnCount; col++)
                {
                    // This is to draw grids in the middle
                    int x = col*m_VisualHost.ColumnWidth;
                    Point start = new Point(x + offset, 0 + offsetL);
                    Point end = new Point(x + offset, rcGrid.Bottom + offsetL);
                    // Use bolder pen to draw a line
                    Pen pen = (col == 0 || col == m_VisualHost.ColumnCount) ? thickBoldPen : thickHalfTransparentPen;
                    dc.DrawLine(pen, start, end);
                }
                // Close commits the lines as the visual's new content.
                dc.Close();
            }
            catch { }
        }
    }
}
