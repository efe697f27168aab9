using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Ixmebex.UI;

namespace Ixmebex.UIControls
{
    /// <summary>
    /// Implementation of a virtual buffered display element which incorperates an
    /// Address Grid
    /// </summary>
    public class FastAddressGridElement : FrameworkElement
    {
        public delegate void BeaconLimitWarningDelegate(bool bLimitReached);

        public static event BeaconLimitWarningDelegate BeaconLimitWarningEvent;
        public event AddressCell.SelectionChangedDelegate SelectionChangedEvent;

        // Constants
        private static readonly int AODC_ROWS = 1;
        private static readonly int AODC_COLS = 2;

        private static readonly int QSWB1_ROWS = 5;
        private static readonly int QSWB1_COLS = 3;
        private static readonly int QSWB2_ROWS = 3;
        private static readonly int QSWB2_COLS = 4;

        private static readonly int HPR_ROWS = 9;
        private static readonly int HPR_COLS = 9;

        private static readonly int WB1_ROWS = 15;
        private static readonly int WB1_COLS = 14;

        private static readonly int WB2_ROWS = 14;
        private static readonly int WB2_COLS = 15;

        private static readonly int WB2_PLUS_ROWS = 14;
        private static readonly int WB2_PLUS_COLS = 15;

        private static readonly int SST_ROWS = 20;
        private static readonly int SST_COLS = 21;

        private static readonly int NODAL_MEMBER_ROWS = 10;
        private static readonly int NODAL_MEMBER_COLS = 10;

        private static readonly int VLCT_ROWS = 20;
        private static readonly int VLCT_COLS = 21;

        // Indicates if the mouse button is currently down (in the grid) or not. This is 
        // used when dragging the mouse to select multiple address cells at once
        private bool m_bLeftMouseDown;

        // Band type that should be displayed
        private BandType m_BandType = BandType.WB1;

        // Called when the user clicks on an address cell when using a Shift+LeftMouseButton,
        // or SelectFirstCellRow() method. It keeps track of the first cell visual
        // so we know where the click+drag started in the grid.
        CellDrawingVisual m_FirstCellVisualInSelection = null;

        // Called when the user clicks and holds down a left mouse button and drags
        // the mouse over cells. This is the last address cell that was dragged
        // over by the mouse in the grid. We need a way to toggle the selection state
        // address cell and we wont want to touch the cell that has already been
        // toggled.
        CellDrawingVisual m_LastDraggedOverCellVisual = null;

        // Contains all of the selected address cells
        readonly List<AddressCell> m_SelectedCells = new List<AddressCell>();

        // The number of columns displayed in the Address Grid
        int m_ColumnCount = WB2_COLS;

        // The number of rows displayed in the Address Grid
        int m_RowCount = WB2_ROWS;

        // The number of pixels per row
        int m_RowHeight = 25;

        // The number of pixels per column
        int m_ColumnWidth = 50;

        // The font size of the Address Cell Text.
        double m_FontSize = 16;

        // Indicates whether some addresses are protected for an HPR300 configuration
        bool m_bAllowHPR300 = false;
        // Indicates whether the user wants to restrict beacon editing on custom ranges.
        // If this is set to true, it will also update the grid, darkening
        public bool RestrictAddressRanges
        {
            get { return m_bRestrictAddressRanges; }
            set
            {
                m_bRestrictAddressRanges = value;

                if (BandType == BandType.WB2 || BandType == BandType.WB2_Plus)
                    ApplyRestrictAddressRange();
            }
        }

        bool m_bRestrictAddressRanges = false;

        // Indicates whether the user wants to be warned about addresses outside the custom ranges.
        // If this is set, the existing visuals are updated
        public bool WarnRestrictAddressRanges
        {
            get { return m_bWarnRestrictAddressRanges; }
            set
            {
                m_bWarnRestrictAddressRanges = value;
                UpdateExistingVisuals();
            }
        }
        bool m_bWarnRestrictAddressRanges = false;

        // Indicates whether the user wants to use Logger Format Modules address ranges.
        // If this is set to true, it will also update the grid, darkening
        public bool LMFAddressRanges
        {
            get { return m_bLmfAddressRanges; }
            set
            {
                m_bLmfAddressRanges = value;
                ApplyRestrictAddressRange();
            }
        }
        bool m_bLmfAddressRanges = false;

        // This string defines the beacon type mixed into the string format as well
        // as how many characters to use. For instance a value of WBv1 or WBv2 will
        // add a WB as a prefix to all displayed address cells. A value of AODC
        // will add AD as a prefix to all address cells.
        string m_sBeaconTypeName = string.Empty;

        // Provide a way to limit the number of beacons selected on the grid (mainly for
        // quick set.
        int m_MaximumAllowedBeacons = 4000;

        /// <summary>
        /// Indicates if multiple cells can me selected in the address grid or not.
        /// </summary>
        public bool Multiselect { get; set; }

        /// <summary>
        /// Gets the font size of the text that should be drawn.
        /// </summary>
        public double FontSize
        {
            get { return m_FontSize; }
        }

        /// Constructor
        public FastAddressGridElement()
        {
            this.SnapsToDevicePixels = true;

            // Allows multiple selection by default
            Multiselect = true;
            AllowHPR300 = false;

            // Mouse events
            this.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.FastAddressGridElement_PreviewMouseLeftButtonDown);
            this.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.FastAddressGridElement_PreviewMouseLeftButtonUp);
            this.PreviewMouseMove += new System.Windows.Input.MouseEventHandler(this.FastAddressGridElement_PreviewMouseMove);
            this.MouseLeave += new System.Windows.Input.MouseEventHandler(this.FastAddressGridElement_MouseLeave);
            // Loaded and resize events to recalculate the font size
            this.Loaded += new RoutedEventHandler(this.FastAddressGridElement_Loaded);
            this.SizeChanged += new SizeChangedEventHandler(this.FastAddressGridElement_SizeChanged);

            m_VisualCollection = new VisualCollection(this);
        }
        #region Beacon limiting methods

        private void CheckAndFireBeaconLimitWarning()
        {
            // The flag is true only at exactly the limit, so a count above the limit (after the
            // limit is lowered) reports false.
            BeaconLimitWarningEvent?.Invoke(m_SelectedCells.Count == MaximumAllowedBeacons);
        }
        #endregion


        #region Address grid freeform resize handler

        private void FastAddressGridElement_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            CalculateTableParameters(e.NewSize);
            UpdateExistingVisuals();
        }

        /// <summary>
        /// Called when the FastAddressGridElement is loaded.
        /// So we can calculate the font size from the control size.
        /// </summary>
        private void FastAddressGridElement_Loaded(object sender, RoutedEventArgs e)
        {
            CalculateTableParameters(new Size(this.ActualWidth, this.ActualHeight));
            UpdateExistingVisuals();
        }
        #endregion

        #region Mouse event handlers and helper methods

        /// <summary>
        /// Toggles one cell between Unused and Selected, using PreviousStatus to restore a state
        /// saved earlier; then brings m_SelectedCells into line with the cell. A cell is never
        /// added once the list holds m_MaximumAllowedBeacons entries, so at the limit a click on an
        /// unused cell leaves it unused.
        /// </summary>
        private void ToggleAddressCellState(CellDrawingVisual cdv)
        {
            switch (cdv.AddressCellState)
            {
                case Status.Unused:
                    switch (cdv.PreviousStatus)
                    {
                        case Status.Invalid:
                            // At the limit the cell stays Unused and nothing is added to the list.
                            if (m_SelectedCells.Count < m_MaximumAllowedBeacons)
                            {
                                cdv.AddressCellState = Status.Selected;
                            }
                            break;

                        case Status.Selected:
                            if (m_SelectedCells.Count < m_MaximumAllowedBeacons)
                            {
                                cdv.AddressCellState = cdv.PreviousStatus;
                                cdv.PreviousStatus = Status.Invalid;
                            }
                            break;

                        default:
                            cdv.AddressCellState = cdv.PreviousStatus;
                            cdv.PreviousStatus = Status.Invalid;
                            break;
                    }
                    break;

                case Status.Selected:
                    switch (cdv.PreviousStatus)
                    {
                        case Status.Invalid:
                            cdv.AddressCellState = Status.Unused;
                            break;

                        case Status.Selected:
                            if (m_SelectedCells.Count < m_MaximumAllowedBeacons)
                            {
                                cdv.AddressCellState = cdv.PreviousStatus;
                                cdv.PreviousStatus = Status.Invalid;
                            }
                            break;

                        default:
                            cdv.AddressCellState = cdv.PreviousStatus;
                            cdv.PreviousStatus = Status.Invalid;
                            break;
                    }
                    break;
            }

            if (cdv.AddressCellState == Status.Selected)
            {
                // The Contains check keeps duplicates out, since a drag can toggle the same cell
                // more than once.
                if (!m_SelectedCells.Contains(cdv.AddressCell) && m_SelectedCells.Count < m_MaximumAllowedBeacons)
                    m_SelectedCells.Add(cdv.AddressCell);
            }
            else
                m_SelectedCells.Remove(cdv.AddressCell);

            CheckAndFireBeaconLimitWarning();
        }

        void FastAddressGridElement_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // In read-only mode the button-down flag is never set, so moves do nothing either.
            if (IsReadOnly == true) return;

            // Indicate the the left mouse button is currently down
            m_bLeftMouseDown = true;

            Point ptClicked = e.GetPosition(sender as IInputElement);

            Rect cellRect;
            DrawingVisual hitVisual = HitTest(ptClicked, out cellRect);
            if (hitVisual != null)
            {
                CellDrawingVisual cdv = hitVisual as CellDrawingVisual;
                if (cdv != null)
                {
                    if (IsShiftKeyDown() == true)
                    {
                        // start and end cells defined, set all cells in between selected
                        if (m_FirstCellVisualInSelection != null && cdv != m_FirstCellVisualInSelection)
                        {
                            SetSelectedRange(m_FirstCellVisualInSelection, cdv);
                            FireSelectionChanged();
                        }
                    }
                    else
                    {
                        // Invalid cells cannot be toggled, and clicking one drops the range anchor
                        // so a later shift-click does nothing.
                        if (cdv.AddressCellState == Status.Unused || cdv.AddressCellState == Status.Selected)
                        {
                            // Single-select mode clears the old choice first, so at most one cell
                            // stays selected.
                            if (Multiselect != true)
                                ClearSelectedCells();

                            ToggleAddressCellState(cdv);
                            // Recording the clicked cell stops the first mouse move inside it from
                            // toggling it again.
                            m_LastDraggedOverCellVisual = cdv;

                            // Put it here so that our first address cell selected location
                            // stays the same no matter which address cell is clicked on
                            m_FirstCellVisualInSelection = cdv;
                            FireSelectionChanged();
                        }
                        else
                            m_FirstCellVisualInSelection = null;
                    }
                }
            }
        }

        void FastAddressGridElement_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (IsReadOnly == true) return;
            // A button released outside the grid never reaches it, so the flag follows the button.
            if (e.LeftButton != System.Windows.Input.MouseButtonState.Pressed)
                m_bLeftMouseDown = false;

            Point ptClicked = e.GetPosition(sender as IInputElement);

            Rect cellRect;
            DrawingVisual hitVisual = HitTest(ptClicked, out cellRect);
            if (hitVisual != null)
            {
                CellDrawingVisual cdv = hitVisual as CellDrawingVisual;
                if (cdv != null && m_bLeftMouseDown == true)
                {
                    if (IsShiftKeyDown() == true)
                    {
                        // start and end cells defined, set all cells in between selected
                        if (m_FirstCellVisualInSelection != null && cdv != m_FirstCellVisualInSelection)
                        {
                            SetSelectedRange(m_FirstCellVisualInSelection, cdv);
                            FireSelectionChanged();
                        }
                    }
                    else if (cdv != m_LastDraggedOverCellVisual)
                    {
                        if (cdv.AddressCellState == Status.Unused || cdv.AddressCellState == Status.Selected)
                        {
                            // Untoggle the last cell
                            if (m_LastDraggedOverCellVisual != null)
                                ToggleAddressCellState(m_LastDraggedOverCellVisual);

                            ToggleAddressCellState(cdv);
                            m_LastDraggedOverCellVisual = cdv;
                            FireSelectionChanged();
                        }
                        else
                        {
                            // Clear the address cell visual since we are not dragging
                            // over a valid address cell
                            if (m_LastDraggedOverCellVisual != null)
                            {
                                ToggleAddressCellState(m_LastDraggedOverCellVisual);
                                // The invalid cell becomes the last one, so further moves over it
                                // do not toggle the previous cell a second time.
                                m_LastDraggedOverCellVisual = cdv;
                                FireSelectionChanged();
                            }
                        }
                    }
                }
            }
        }

        void FastAddressGridElement_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (IsReadOnly == true) return;

            try
            {
                m_bLeftMouseDown = false;
                m_LastDraggedOverCellVisual = null;
            }
            catch (Exception)
            {
                // ignore, this event was not triggered by a click on ourself.
            }
        }
        void FastAddressGridElement_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (IsReadOnly == true) return;

            // Clear the state of the last address cell we dragged over if the user
            // actually dragged off of the grid.
            if (m_LastDraggedOverCellVisual != null)
                ToggleAddressCellState(m_LastDraggedOverCellVisual);

            // Clearing this stops a later move from toggling the same cell back a second time.
            m_LastDraggedOverCellVisual = null;
        }
        #endregion

        #region FastAddressGridElement public interface methods

        /// <summary>
        /// Clears all of the selected cells in the grid.
        /// </summary>
        public void ClearAllCellsToUnused()
        {
            foreach (Visual visItem in m_VisualCollection)
            {
                DrawingVisual visOrg = visItem as DrawingVisual;
                if (visOrg != null)
                {
                    CellDrawingVisual cdv = visOrg as CellDrawingVisual;
                    // Invalid cells keep their state; only usable cells are reset.
                    if ((cdv != null) && (cdv.AddressCellState != Status.Invalid))
                    {
                        cdv.AddressCellState = Status.Unused;
                        cdv.PreviousStatus = Status.Invalid;
                    }
                }
            }
            m_SelectedCells.Clear();
        }

        /// <summary>
        /// Clears all of only the selected cells.
        /// </summary>
        public void ClearSelectedCells()
        {
            // Loop thru the visuals to get the currently selected cells only
            foreach (Visual visItem in m_VisualCollection)
            {
                DrawingVisual visOrg = visItem as DrawingVisual;
                if (visOrg != null)
                {
                    CellDrawingVisual cdv = visOrg as CellDrawingVisual;
                    // we don't want to touch unused or invalid cells
                    if ((cdv != null) && (cdv.AddressCellState == Status.Selected))
                    {
                        cdv.AddressCellState = Status.Unused;
                        cdv.PreviousStatus = Status.Invalid;
                    }
                }
            }
            m_SelectedCells.Clear();
        }

        /// <summary>
        /// Sets the cells
        /// </summary>
        public bool SetCellState(string sAddress, Status state, Boolean bConvertTo4digitAddress = true)
        {
            // Single-select mode clears existing selections before a new one is applied.
            if ( (state == Status.Selected) && (Multiselect != true))
            {
                ClearSelectedCells();
            }
            
            bool bSelectionDone = false;
            foreach (Visual visItem in m_VisualCollection)
            {
                DrawingVisual visOrg = visItem as DrawingVisual;
                if (visOrg != null)
                {
                    CellDrawingVisual cdv = visOrg as CellDrawingVisual;
                    if (cdv != null)
                    {
                        int iAddress;
                        // A numeric address is normalised before comparing, e.g. "7" becomes
                        // "0007" by default or "07" when bConvertTo4digitAddress is false;
                        // non-numeric text is compared as given.
                        if (Int32.TryParse(sAddress, out iAddress))
                        {
                            string sTemp = sAddress;
                            if (bConvertTo4digitAddress == true)
                            {
                                sTemp = iAddress.ToString("0000");
                            }
                            else
                            {
                                sTemp = iAddress.ToString("00");
                            }
                            if (cdv.AddressCell.Address == sTemp)
                            {
                                if (state == Status.Selected)
                                {
                                    // At the limit a request to select is ignored silently; other
                                    // states are always applied.
                                    if (m_SelectedCells.Count < m_MaximumAllowedBeacons)
                                    {
                                        cdv.AddressCell.State = state;
                                        cdv.Update();
                                    }
                                }
                                else
                                {
                                    cdv.AddressCell.State = state;
                                    cdv.Update();
                                }

                            }
                            // Every cell is re-checked, not just the matched one, so
                            // m_SelectedCells is rebuilt against the visuals on each call. The
                            // return value is true if any cell ends up selected, not only the one
                            // asked for.
                            if (cdv.AddressCell.State == Status.Selected)
                            {
                                if (!m_SelectedCells.Contains(cdv.AddressCell) && m_SelectedCells.Count < m_MaximumAllowedBeacons)
                                    m_SelectedCells.Add(cdv.AddressCell);
                                bSelectionDone = true;
                            }
                            else if (m_SelectedCells.Contains(cdv.AddressCell))
                            {
                                m_SelectedCells.Remove(cdv.AddressCell);
                            }
                        }
                        else
                        {
                            if (cdv.AddressCell.Address == sAddress)
                            {
                                if (state == Status.Selected)
                                {
                                    if (m_SelectedCells.Count < m_MaximumAllowedBeacons)
                                    {
                                        cdv.AddressCell.State = state;
                                        cdv.Update();
                                    }
                                }
                                else
                                {
                                    cdv.AddressCell.State = state;
                                    cdv.Update();
                                }
                            }
                            if (cdv.AddressCell.State == Status.Selected)
                            {
                                if (!m_SelectedCells.Contains(cdv.AddressCell) && m_SelectedCells.Count < m_MaximumAllowedBeacons)
                                    m_SelectedCells.Add(cdv.AddressCell);
                                bSelectionDone = true;
                            }
                            else if (m_SelectedCells.Contains(cdv.AddressCell))
                            {
                                m_SelectedCells.Remove(cdv.AddressCell);
                            }
                        }
                    }
                }
            }
            CheckAndFireBeaconLimitWarning();
            return bSelectionDone;
        }
        #endregion

        #region FastAddressGridElement methods
        private void CreateAllVisuals()
        {
            try
            {
                // Unlisted band types return before the collection is cleared, leaving the
                // previous visuals in place.
                switch (m_BandType)
                {
                    case BandType.QuickSetWB1:
                        m_RowCount = QSWB1_ROWS;
                        m_ColumnCount = QSWB1_COLS;
                        break;
                    case BandType.QuickSetWB2:
                        m_RowCount = QSWB2_ROWS;
                        m_ColumnCount = QSWB2_COLS;
                        break;
                    case BandType.WB1:
                        m_RowCount = WB1_ROWS;
                        m_ColumnCount = WB1_COLS;
                        break;
                    case BandType.WB2:
                        m_RowCount = WB2_ROWS;
                        m_ColumnCount = WB2_COLS;
                        break;
                    case BandType.WB2_Plus:
                        m_RowCount = WB2_PLUS_ROWS;
                        m_ColumnCount = WB2_PLUS_COLS;
                        break;
                    case BandType.HPR300_400:
                        m_RowCount = HPR_ROWS;
                        m_ColumnCount = HPR_COLS;
                        break;
                    case BandType.AODC:
                        m_RowCount = AODC_ROWS;
                        m_ColumnCount = AODC_COLS;
                        break;
                    case BandType.SST:
                        m_RowCount = SST_ROWS;
                        m_ColumnCount = SST_COLS;
                        break;
                    case BandType.NodalMember:
                        m_RowCount = NODAL_MEMBER_ROWS;
                        m_ColumnCount = NODAL_MEMBER_COLS;
                        break;
                    case BandType.VLCT:
                        m_RowCount = VLCT_ROWS;
                        m_ColumnCount = VLCT_COLS;
                        break;
                    default:
                        return;
                }

                // Order matters: the background is added first and the grid second so the cells
                // draw over both.
                m_VisualCollection.Clear();
                m_SelectedCells.Clear();

                // Create the background color visual
                BackgroundDrawingVisual bdv = new BackgroundDrawingVisual(this);
                m_VisualCollection.Add(bdv);

                // Create the grid visual
                GridDrawingVisual gdv = new GridDrawingVisual(this);
                m_VisualCollection.Add(gdv);

                // Add the address cells of our address grid
                for (int i = 0; i < m_RowCount; i++)
                {
                    for (int j = 0; j < m_ColumnCount; j++)
                    {
                        AddressCell cell = new AddressCell(i, j, m_sBeaconTypeName, m_BandType, m_RowCount, m_ColumnCount, AllowHPR300);
                        CellDrawingVisual cdv = new CellDrawingVisual(cell, this);
                        m_VisualCollection.Add(cdv);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Updates all of the visuals. It is called when the user resizes the control or
        /// some property value changes like the band, address range etc
        /// </summary>
        private void UpdateExistingVisuals()
        {
            foreach (Visual visItem in m_VisualCollection)
            {
                IVisual iVisual = visItem as IVisual;

                //Calls our update function
                if (iVisual != null)
                {
                    // A failing visual is skipped so the others still refresh.
                    try { iVisual.Update(); }
                    catch { continue; }
                }
            }
        }

        #endregion

        #region VisualCollection and VisualChild requirements

        readonly VisualCollection m_VisualCollection;

        /// <summary>
        /// VisualCollection interface
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return m_VisualCollection.Count; }
        }

        #endregion

        internal bool IsReadOnly { get; set; }

        /// <summary>
        /// Gets the cells that are currently selected
        /// </summary>
        public List<AddressCell> SelectedCells
        {
            get { return m_SelectedCells; }
        }

        #region VisualCollection and VisualChild implementation part 2
        /// <summary>
        /// VisualCollection interface
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            // Required by the WPF visual tree contract; an out-of-range index throws.
            if (index < 0 || index >= m_VisualCollection.Count)
                throw new ArgumentOutOfRangeException();

            return m_VisualCollection[index];
        }
        #endregion

        #region Hit test methods

        /// <summary>
        /// Returns the drawing visual object when the point is located within the visual
        /// cell rectangle. It also returns the cell rectangle for this drawing visual object.
        /// </summary>
        private DrawingVisual HitTest(Point pt, out Rect cellRect)
        {
            DrawingVisual drawingVisual = null;
            cellRect = Rect.Empty;

            // Returns the first cell whose rectangle holds the point; the background and grid
            // visuals are not hit-tested.
            foreach (Visual visItem in m_VisualCollection)
            {
                CellDrawingVisual cdv = visItem as CellDrawingVisual;
                if (cdv != null)
                {
                    Rect rc = cdv.GetCellRect();
                    if (rc.Contains(pt))
                    {
                        drawingVisual = cdv;
                        cellRect = rc;
                        break;
                    }
                }
            }

            return drawingVisual;
        }

        #endregion

        #region FrameworkElement and VisualChild methods

        /// <summary>
        /// Method of FrameworkElement
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            // The control fills whatever space it is offered instead of measuring its content.
            return availableSize;
        }

        /// <summary>
        /// Method of FrameworkElement
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            return finalSize;
        }

        #endregion

        #region [CellDrawingVisual/FastAddressGridElement] - Selection Changed Event Helper/Util methods

        private void FireSelectionChanged()
        {
            // Sorting before raising the event gives listeners the selection in CellComparer order
            // rather than click order.
            m_SelectedCells.Sort(new CellComparer());

            SelectionChangedEvent?.Invoke(this, m_SelectedCells);
        }

        private bool IsShiftKeyDown()
        {
            // Shift-range only counts in multiselect mode, so in single-select mode a shift-click
            // acts as a plain click.
            return (Multiselect == true && (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift)
                        || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift)));
        }
        #endregion

        #region AODC, QSWB1, QSWB2, HPR, WB1, WB2, WB2+ Helper methods

        /// <summary>
        /// Sets cell size and a font size that fits both cell dimensions; the smaller value wins
        /// and 7 is the floor. Example for WB2 at 750x352: columns 750/15=50, rows (352-2)/14=25,
        /// vertical 352/14/2.4≈10.5, horizontal 750/15/3.2≈15.6, so the font is about 10.5.
        /// </summary>
        private void CalculateTableParameters(Size newSize)
        {
            double pixelsPerVertSpace = 0;
            double pixelsPerHozSpace = 0;

            // Special case for the AODC
            if (m_BandType == BandType.AODC)
            {
                // AODC cells use only a fifth of the available space in each direction.
                m_ColumnWidth = (int)(newSize.Width / m_ColumnCount / 5);
                m_RowHeight = (int)((newSize.Height) / m_RowCount / 5);
                pixelsPerVertSpace = (newSize.Height) / m_RowCount / 24;
                pixelsPerHozSpace = (newSize.Width) / m_ColumnCount / 32;

            }
            else if(m_BandType == BandType.QuickSetWB1 || m_BandType == BandType.QuickSetWB2)
            {
                m_ColumnWidth = (int)(newSize.Width / m_ColumnCount);
                m_RowHeight = (int)(newSize.Height / m_RowCount);
                pixelsPerVertSpace = (newSize.Height) / m_RowCount / 1.5;
                pixelsPerHozSpace = (newSize.Width) / m_ColumnCount / 3.4;
            }
            else
            {
                m_ColumnWidth = (int)(newSize.Width / m_ColumnCount);
                // Two pixels are kept back from the height before the rows are divided.
                m_RowHeight = (int)((newSize.Height - 2) / m_RowCount);
                pixelsPerVertSpace = (newSize.Height) / m_RowCount / 2.4;
                pixelsPerHozSpace = (newSize.Width) / m_ColumnCount / 3.2;
            }

            // Select the smallest element
            double fontSize = 0;
            if (pixelsPerVertSpace < pixelsPerHozSpace)
                fontSize = pixelsPerVertSpace;
            else
                fontSize = pixelsPerHozSpace;

            // We'll use a font size of 7 as the smallest
            if (fontSize < 7)
                fontSize = 7;

            m_FontSize = fontSize;
        }

        /// <summary>
        /// A linear scan over every visual, so a range selection costs cells times range length.
        /// </summary>
        private CellDrawingVisual GetCellDrawingVisualFromAddress(int address)
        {
            foreach (Visual visItem in m_VisualCollection)
            {
                DrawingVisual visOrg = visItem as DrawingVisual;
                if (visOrg != null)
                {
                    CellDrawingVisual cdv = visOrg as CellDrawingVisual;
                    if (cdv != null && cdv.AddressCell.AddressAsNumber() == address)
                    {
                        return cdv;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Sets all unused or selected cells between the two drawing visual objects
        /// to selected, as long as the maximum number of allowed beacons is not reached.
        /// </summary>
        private void SetSelectedRange(CellDrawingVisual from, CellDrawingVisual to)
        {
            try
            {
                int iStartAddress = from.AddressCell.AddressAsNumber();
                int iEndAddress = to.AddressCell.AddressAsNumber();
                // No allowance for a descending sequence, and not sure that it is wanted anyway
                // hence swap round the actual values in this instance
                if (iStartAddress > iEndAddress)
                {
                    int iTemp = iEndAddress;
                    iEndAddress = iStartAddress;
                    iStartAddress = iTemp;
                }
                for (int i = iStartAddress; i <= iEndAddress; ++i)
                {
                    // Addresses with no cell in the range are skipped.
                    CellDrawingVisual cdvToAffect = GetCellDrawingVisualFromAddress(i);
                    if (cdvToAffect != null)
                    {
                        if (cdvToAffect.AddressCellState == Status.Unused || cdvToAffect.AddressCellState == Status.Selected)
                        {
                            // Selection stops adding once the limit is reached, so a long range is
                            // cut at the limit in ascending address order.
                            if (m_SelectedCells.Count < m_MaximumAllowedBeacons)
                            {
                                cdvToAffect.AddressCellState = Status.Selected;
                                cdvToAffect.PreviousStatus = Status.Invalid;

                                if (!m_SelectedCells.Contains(cdvToAffect.AddressCell))
                                {
                                    m_SelectedCells.Add(cdvToAffect.AddressCell);
                                }
                            }
                        }
                    }
                }

                CheckAndFireBeaconLimitWarning();
            }
            catch { }
        }

        #endregion

        #region Restrict Range Method

        /// <summary>
        /// Determines whether an address is within a restricted address ranged or not.  This method is used
        /// by other methods to determine the address cells when the address ranges become restricted
        /// </summary>
        public bool IsAddressRestricted(string sAddress)
        {
            bool isAddrRestricted = false;
            int intAddress;

            switch (BandType)
            {
                case BandType.WB1:
                    if (m_bLmfAddressRanges)
                    {
                        if (int.TryParse(sAddress.Substring(2, 2), out intAddress))
                        {
                            isAddrRestricted = intAddress > 3;
                        }
                    }
                    break;

                case BandType.WB2:
                    if (int.TryParse(sAddress.Substring(0, 2), out intAddress))
                    {
                        if (m_bLmfAddressRanges)
                        {
                            isAddrRestricted = (intAddress < 17 || intAddress > 27);
                        }

                        // Without LMF ranges, WB2 addresses below 18 are always blocked.
                        if (!isAddrRestricted && !m_bLmfAddressRanges)
                        {
                            isAddrRestricted = (intAddress < 18);
                        }

                        if (!isAddrRestricted && m_bRestrictAddressRanges)
                        {
                            isAddrRestricted = (intAddress < 20 || intAddress > 30);
                        }
                    }
                    break;

                case BandType.WB2_Plus:
                    if (int.TryParse(sAddress.Substring(0, 2), out intAddress))
                    {
                        if (m_bLmfAddressRanges)
                        {
                            isAddrRestricted = (intAddress < 49 || intAddress > 59);
                        }

                        if (!isAddrRestricted && !m_bLmfAddressRanges)
                        {
                            // Without LMF ranges, WB2_Plus addresses below 50 are always blocked.
                            isAddrRestricted = (intAddress < 50);
                        }

                        if (!isAddrRestricted && m_bRestrictAddressRanges)
                        {
                            isAddrRestricted = (intAddress < 52 || intAddress > 62);
                        }
                    }
                    break;
            }

            return isAddrRestricted;
        }

        /// <summary>
        /// Determines whether an address is within a restricted address ranged or not.  This method is used
        /// by other methods to determine the address cells when the address ranges become restricted
        /// </summary>
        public bool IsAddressWarnedRestricted(string sAddress)
        {
            bool isAddrRestricted = false;
            int intAddress;

            switch (BandType)
            {
                case BandType.WB1:
                    if (m_bLmfAddressRanges)
                    {
                        if (int.TryParse(sAddress.Substring(2, 2), out intAddress))
                        {
                            isAddrRestricted = intAddress > 3;
                        }
                    }
                    break;

                case BandType.WB2:
                    if (int.TryParse(sAddress.Substring(0, 2), out intAddress))
                    {
                        if (m_bLmfAddressRanges)
                        {
                            isAddrRestricted = (intAddress < 17 || intAddress > 27);
                        }

                        if (!isAddrRestricted && m_bWarnRestrictAddressRanges)
                        {
                            isAddrRestricted = (intAddress < 20 || intAddress > 30);
                        }
                    }
                    break;

                case BandType.WB2_Plus:
                    if (int.TryParse(sAddress.Substring(0, 2), out intAddress))
                    {
                        if (m_bLmfAddressRanges)
                        {
                            isAddrRestricted = (intAddress < 49 || intAddress > 59);
                        }

                        if (!isAddrRestricted && m_bWarnRestrictAddressRanges)
                        {
                            isAddrRestricted = (intAddress < 52 || intAddress > 62);
                        }
                    }
                    break;
            }

            return isAddrRestricted;
        }

        /// <summary>
        /// Method that loops through the Visual Collection so that invalid states can be applied based
        /// on the restrict method range.
        /// </summary>
        private void ApplyRestrictAddressRange()
        {
            bool restricted = false;

            foreach (Visual visItem in m_VisualCollection)
            {
                DrawingVisual visOrg = visItem as DrawingVisual;
                if (visOrg != null)
                {
                    CellDrawingVisual cdv = visOrg as CellDrawingVisual;
                    if (cdv != null)
                    {
                        restricted = IsAddressRestricted(cdv.AddressCell.Address);

                        // Only Unused cells are darkened and only Invalid ones freed; Selected
                        // cells keep their state even if they fall in a restricted range.
                        if (restricted && cdv.AddressCellState == Status.Unused)
                            cdv.AddressCellState = Status.Invalid;
                        else if ((cdv.AddressCellState == Status.Invalid) && !restricted)
                            cdv.AddressCellState = Status.Unused;

                        cdv.Update();
                    }
                }
            }
        }


        #endregion

        #region HPR Address Control

        /// <summary>
        /// Gets/Sets whether the user wants to allow addresses that are specific to the HPR300
        /// to be allowed.
        /// </summary>
        public bool AllowHPR300
        {
            get { return m_bAllowHPR300; }
            set
            {
                // Only update the HPR300 addresses if the option changed.
                if (m_bAllowHPR300 != value)
                {
                    m_bAllowHPR300 = value;
                    if (BandType == BandType.HPR300_400)
                    {
                        // loop over all visuals and update the ones which are HPR300 specific
                        foreach (Visual visItem in m_VisualCollection)
                        {
                            DrawingVisual visOrg = visItem as DrawingVisual;
                            if (visOrg != null)
                            {
                                CellDrawingVisual cell = visOrg as CellDrawingVisual;
                                if (cell != null)
                                {
                                    // Cells are found by their offset from AddressCell.HPR_BASE.
                                    var specificAddress = cell.AddressCell.AddressAsNumber() - AddressCell.HPR_BASE;
                                    if (AddressCell.HPRSpecificAddressList.Contains(specificAddress))
                                    {
                                        // Toggle the visual between unused and invalid based upon
                                        // whether HPR300 addresses are allowed or not.
                                        if (cell.AddressCellState == Status.Invalid && m_bAllowHPR300)
                                            cell.AddressCellState = Status.Unused;
                                        else if (!m_bAllowHPR300)
                                            cell.AddressCellState = Status.Invalid;

                                        cell.Update();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the band type of the address grid that is currently displayed.
        /// If the value is not set explicitly the address grid defaults to WB1.
        /// </summary>
        public BandType BandType
        {
            get { return m_BandType; }
            set
            {
                m_BandType = value;
                RebuildVisuals();
            }
        }

        /// <summary>
        /// Before the control is loaded the 200x200 size is only a provisional layout until Loaded
        /// or SizeChanged supplies the real size. Rebuilding the visuals drops all cell states and
        /// the selection.
        /// </summary>
        private void RebuildVisuals()
        {
            CreateAllVisuals();
            CalculateTableParameters(IsLoaded ? new System.Windows.Size(this.ActualWidth, this.ActualHeight) : new System.Windows.Size(200.0, 200.0));
            UpdateExistingVisuals();
        }

        public string BeaconTypeName
        {
            get { return m_sBeaconTypeName; }
            // Changing the name rebuilds every cell because the prefix is fixed into each
            // AddressCell when it is created.
            set { m_sBeaconTypeName = value; RebuildVisuals(); }
        }

        public int MaximumAllowedBeacons
        {
            get { return m_MaximumAllowedBeacons; }
            // Changing the limit always clears the current selection, so no list ever starts above
            // the new limit.
            set { m_MaximumAllowedBeacons = value; ClearSelectedCells(); }
        }

        #region Public Methods

        public System.Windows.Rect ClientRect
        {
            // Uses Width and Height, which are NaN unless set explicitly, not the actual rendered
            // size.
            get { return new Rect(0, 0, this.Width, this.Height); }
        }

        public System.Windows.Rect GridRect
        {
            // Because cell sizes are truncated to whole pixels, this can be a little smaller than
            // the control.
            get { return new Rect(0, 0, (double)(m_ColumnCount * m_ColumnWidth), (double)(m_RowHeight * m_RowCount)); }
        }

        public int ColumnCount
        {
            get { return m_ColumnCount; }
        }

        public int RowCount
        {
            get { return m_RowCount; }
        }

        public int RowHeight
        {
            get { return m_RowHeight; }
        }

        public int ColumnWidth
        {
            get { return m_ColumnWidth; }
        }

        public VisualCollection VisualCollection
        {
            get { return m_VisualCollection; }
        }
        #endregion

        /// <summary>
        /// Ignores m_MaximumAllowedBeacons and selects even Invalid cells, skipping only ones with
        /// an empty address; no selection or limit event is raised.
        /// </summary>
        public void SelectAllCells()
        {
            m_SelectedCells.Clear();
            // The foreach casts every visual to DrawingVisual, so any other visual type in the
            // collection would throw.
            foreach (System.Windows.Media.DrawingVisual drawingVisual in m_VisualCollection)
            {
                if (drawingVisual != null)
                {
                    var cell = drawingVisual as CellDrawingVisual;
                    if (cell != null)
                    {
                        if (cell.AddressCell.Address != "")
                        {
                            cell.AddressCellState = Status.Selected;
                            cell.PreviousStatus = Status.Invalid;
                            m_SelectedCells.Add(cell.AddressCell);
                        }
                    }
                }
            }
        }
    }
}
