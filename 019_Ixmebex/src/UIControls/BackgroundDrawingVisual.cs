using System.Windows.Controls;
using System.Windows.Media;
namespace Ixmebex.UIControls
{
    // Define IVisual since the .NET DrawingVisual does not implement any interface
    public class BackgroundDrawingVisual : DrawingVisual, IVisual
    {
        /// <summary>
        /// A single shared brush paints the entire client area, so only colour changes are made
        /// here and never per-instance state.
        /// </summary>
        private static readonly Brush m_BackgroundBrush = Brushes.Black;          
        
        private readonly FastAddressGridElement m_VisualHost;
        public BackgroundDrawingVisual(FastAddressGridElement visualHost)
        {
            m_VisualHost = visualHost;            
        }
        /// <summary>
        /// Each call replaces the whole drawing, because RenderOpen discards previously recorded
        /// content.
        /// </summary>
        public void Update()
        {
            // We use DPI-INDEPENDENT UNIT(DIU)
            var dc = RenderOpen();
            dc.DrawRectangle(m_BackgroundBrush, null, m_VisualHost.ClientRect);             
            dc.Close();
        }
    }
}
