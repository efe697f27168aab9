/*
 * Draws one address cell of the FastAddressGridElement host as a colored rectangle with the cell's
 * address text centered in it. The wrapped AddressCell's State picks the foreground and background
 * brushes. Unused cells whose address the host reports as warned-restricted get a dark red
 * background, but only while the host's WarnRestrictAddressRanges flag is on. Setting
 * AddressCellState saves the old state in PreviousStatus, writes the new state to the cell and
 * redraws at once. Position and size come from the cell's column and row indices times the host's
 * ColumnWidth and RowHeight, so both must be positive before Update draws anything.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Ixmebex.UI;

namespace Ixmebex.UIControls
{
    // Define IVisual since the .NET DrawingVisual does not implement any interface
    public class CellDrawingVisual : DrawingVisual, IVisual
    {
        ////Invalid->DarkGray
        private static readonly Brush m_InvalidForegroundBrushForQuickSet = new SolidColorBrush(Color.FromRgb(40,40,40));
        private static readonly Brush m_InvalidForegroundBrush = new SolidColorBrush(Color.FromRgb(40,40,40));
        private static readonly Brush m_InvalidBackgroundBrush = Brushes.Black;

        //Unused->SteelBlue
        private static readonly Brush m_UnUsedForegroundBrush = Brushes.SteelBlue;
        private static readonly Brush m_UnUsedBackgroundBrush = Brushes.Black;

        //Used->Tomato
        private static readonly Brush m_UsedForegroundBrush = Brushes.Black;
        private static readonly Brush m_UsedBackgroundBrush = Brushes.Tomato;

        //UsedByPulsePositionMode->SandyBrown
        private static readonly Brush m_UsedByPulsePositionModeForegroundBrush = Brushes.Black;
        private static readonly Brush m_UsedByPulsePositionModeBackgroundBrush = Brushes.SandyBrown;

        //Used but not recommended -> dark red
        private static readonly Brush m_AddressNotRecommendedBackgroundBrush = new SolidColorBrush(Color.FromRgb(25, 0, 0));

        //Selected->Green
        private static readonly Brush m_SelectedForegroundBrush = Brushes.Black;
        private static readonly Brush m_SelectedBackgroundBrush = Brushes.Lime;

        private readonly FastAddressGridElement m_VisualHost;

        /// <summary>
        /// Holds the state the cell had before the most recent AddressCellState set; the property
        /// below also lets callers overwrite it directly.
        /// </summary>
        private Status m_PreviousStatus;
        readonly AddressCell m_AddressCell = null;
        public Status PreviousStatus
        {
            get
            {
                return m_PreviousStatus;
            }
            set
            {
                m_PreviousStatus = value;
            }
        }
        public AddressCell AddressCell
        {
            get
            {
                return m_AddressCell;
            }
        }

        /// <summary>
        /// With no wrapped cell the getter yields Unused, and the setter does nothing, so
        /// PreviousStatus and the drawing stay unchanged.
        /// </summary>
        public Status AddressCellState
        {
            get
            {
                if (m_AddressCell != null)
                {
                    return m_AddressCell.State;
                }
                return Status.Unused;
            }
            set
            {
                if(m_AddressCell != null)
                {
                    // The old state must be read here, before the next line overwrites it, or it
                    // would be lost.
                    PreviousStatus = m_AddressCell.State;
                    m_AddressCell.State = value;
                    // Redraws right away so the visual matches the new state without waiting for
                    // the host.
                    Update();
                }
            }
        }


        public CellDrawingVisual(AddressCell addrCell, FastAddressGridElement visualHost)
        {
           
            m_VisualHost = visualHost;
            m_AddressCell = addrCell;
        }

        /// <summary>
        /// Example: column 3 with ColumnWidth 40 gives X = 120, and row 2 with RowHeight 20 gives Y
        /// = 40, for a 40 by 20 rectangle.
        /// </summary>
        public Rect GetCellRect()
        {
            return new Rect((double)(AddressCell.ColumnIndex * m_VisualHost.ColumnWidth),
                               (double)(AddressCell.RowIndex * m_VisualHost.RowHeight),
                               (double)(m_VisualHost.ColumnWidth),
                               (double)(m_VisualHost.RowHeight));
        }

        public void Update()
        {

            System.Windows.Media.Brush ForeBrush = null;
            System.Windows.Media.Brush BackBrush = null;

            // Returns before RenderOpen, so when either size is zero or negative the visual keeps
            // its earlier content.
            if (m_VisualHost.ColumnWidth <= 0 || m_VisualHost.RowHeight <= 0) return; 
            
            // Any state not listed below falls into default and is drawn like Invalid.
            switch(AddressCell.State)
            {                    
                case Status.Invalid:
                default:
                    if(AddressCell.BandType == BandType.QuickSetWB1 || AddressCell.BandType == BandType.QuickSetWB2)
                    {
                        ForeBrush = m_InvalidForegroundBrushForQuickSet;
                    }
                    else
                    {
                        ForeBrush = m_InvalidForegroundBrush;
                    }
                    
                    BackBrush = m_InvalidBackgroundBrush;
                    break;
                case Status.Unused:
                    ForeBrush = m_UnUsedForegroundBrush;
                    

                    // Both the host's range check on the address and its warning flag must be true
                    // for the dark red background.
                    if (m_VisualHost.IsAddressWarnedRestricted(AddressCell.Address) && m_VisualHost.WarnRestrictAddressRanges)
                    {
                        BackBrush = m_AddressNotRecommendedBackgroundBrush;
                    }
                    else
                    {
                        BackBrush = m_UnUsedBackgroundBrush;
                    }
                    
                    break;
                case Status.Used:
                    ForeBrush = m_UsedForegroundBrush;
                    BackBrush = m_UsedBackgroundBrush;
                    break;
                case Status.UsedByPulsePositionMode:
                    ForeBrush = m_UsedByPulsePositionModeForegroundBrush;
                    BackBrush = m_UsedByPulsePositionModeBackgroundBrush;
                    break;
                case Status.Selected:
                    ForeBrush = m_SelectedForegroundBrush;
                    BackBrush = m_SelectedBackgroundBrush;
                    break;
            }



            // RenderOpen replaces everything previously drawn in this visual; nothing shows until
            // Close at the end.
            var dc = RenderOpen();
            // We use DPI-INDEPENDENT UNIT(DIU)
            Rect rect = new Rect((double)(AddressCell.ColumnIndex * m_VisualHost.ColumnWidth),
                                 (double)(AddressCell.RowIndex * m_VisualHost.RowHeight),
                                 (double)(m_VisualHost.ColumnWidth),
                                 (double)(m_VisualHost.RowHeight));
            // Insets the rectangle by one unit on every side, leaving the cell's edge strip
            // uncovered where GridDrawingVisual draws its lines. Example: a 40 by 20 cell at (120,
            // 40) becomes 38 by 18 at (121, 41).
            rect.X += 1;
            rect.Y += 1;
            rect.Width -= 2;
            rect.Height -= 2;

            dc.DrawRectangle(BackBrush, null, rect);

            // Font size comes from the host, and PixelsPerDip from this visual's DPI, so the
            // glyphs render at the correct scale on high-DPI screens.
            FormattedText text = new FormattedText(AddressCell.Address, 
                                                    System.Globalization.CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, 
                                                    new Typeface("Verdana"), m_VisualHost.FontSize, ForeBrush, 
                                                    VisualTreeHelper.GetDpi(this).PixelsPerDip);
            // Text width and height are already in DIU, matching the rectangle
            Size textSize = new Size(text.Width, text.Height);

            // Center text
            Point textPosition = new Point(rect.Left + (rect.Width - textSize.Width) / 2, 
                                           rect.Top + (rect.Height - textSize.Height) / 2);
            // Example: a rectangle 38 wide at left 121 with text 30 wide places the text at X =
            // 125. Text wider than the rectangle gets a negative offset and overflows both sides
            // equally.
            dc.DrawText(text, textPosition);
            dc.Close();
        }
    }
}
