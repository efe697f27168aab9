/*
 * Hosts one address grid per frequency band on the outer tab control, plus a nested tab control
 * whose tabs each hold a further grid, and reports the cells the user picks. Callers choose which
 * band tabs appear, either by band or through a beacon type name mapped to bands, and can pre-set
 * cell states or push settings such as the beacon limit and multiselect to every grid. Every grid
 * reports changes through SelectionChangedEventHandler. That handler clears the selection in the
 * other band grids, records the new list, toggles the OK button and raises either
 * SelectionMadeEvent or SelectionClickEvent, depending on whether OK is shown. OK, Cancel and
 * Clear close an enclosing popup or reset cells, then raise SelectionMadeEvent. The fixed band
 * order held in m_BandTypeTabAssociation governs where tabs are inserted, so ShowTab and
 * ShowIndividualTab depend on the visible tabs already being in that order.
 */
using Ixmebex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Ixmebex.UIControls;
using Ixmebex.WpfControls;
namespace Ixmebex.UI
{
    public partial class WpfAddressSelector : System.Windows.Controls.UserControl
    {
        #region Delegates
        /// <summary>
        /// The selection list is null when the user cancels, so handlers must treat a null list as
        /// "no choice made" rather than as an empty selection.
        /// </summary>
        public delegate void SelectionMadeDelegate(object sender, List<AddressCell> selection);
        /// <summary>
        /// In the code shown this is only ever raised with true, and only when the selection change
        /// came from one of the nested tab grids.
        /// </summary>
        public delegate void InterrogateModeDelegate(bool bIsGroupMode);
        #endregion

        #region Events
        /// <summary>
        /// Raised from SelectionChangedEventHandler only when the sender is a grid hosted in
        /// m_TabControlNodal; band grid changes never raise it.
        /// </summary>
        public event InterrogateModeDelegate InterrogateModeEvent;
        /// <summary>
        /// Raised by the OK button (current selection), the Cancel button (null), the Clear button,
        /// and by every selection change while the OK button is Hidden.
        /// </summary>
        public event SelectionMadeDelegate SelectionMadeEvent;
        /// <summary>
        /// Raised on every selection change while the OK button is not Hidden, so the parent can
        /// react to clicks before the user confirms with OK.
        /// </summary>
        public event SelectionMadeDelegate SelectionClickEvent;
        #endregion

        #region Members

        /// <summary>
        /// Holds the list reference handed over by the latest selection change; assigning a List
        /// reference does not copy it, so later changes to that list by the grid show up here too.
        /// </summary>
        List<AddressCell> m_SelectedCells = new List<AddressCell>();
        /// <summary>
        /// Fixed display order of the outer tabs. ShowTab walks this list to work out insert
        /// positions, and ShowIndividualTab hard-codes the same order, so both must be changed
        /// together if a band is added or moved.
        /// </summary>
        readonly List<Tuple<BandType, TabItem>> m_BandTypeTabAssociation;        
        #endregion

        #region Constructor
        public WpfAddressSelector()
        {
            // Must run first: it creates the named elements such as m_TabControlNodal and the
            // grids, and every following line dereferences them.
            InitializeComponent();
          
            // Hidden rather than Collapsed keeps the label's layout space, so showing the warning
            // later does not shift the rest of the control.
            m_MaxBeaconsReachedLabel.Visibility = Visibility.Hidden;


            // These commands are static, so each construction of a selector adds its gestures to
            // the same shared gesture collections.
            EscapeCommand.InputGestures.Add(new KeyGesture(Key.Escape, ModifierKeys.None));
            OKCommand.InputGestures.Add(new KeyGesture(Key.Return, ModifierKeys.None));
            OKCommand.InputGestures.Add(new KeyGesture(Key.Enter, ModifierKeys.None));

            //NOTE: Wb1 and Wb2 nodes can't be selected together sonar tng4760
            //I'll leave the events attached in case we need to change back to groups co-existing as per the original bug report
            m_WpfAddressSelectorWB1.SelectionChangedEvent += SelectionChangedEventHandler;
            // A static event, so a limit warning from any FastAddressGridElement, including one in
            // another selector instance, toggles this label. The subscription is removed on unload
            // and restored on load.
            FastAddressGridElement.BeaconLimitWarningEvent += FastAddressGridElement_BeaconLimitWarningEvent;
            // Removing before adding keeps exactly one subscription: the constructor has already
            // subscribed, so a plain add on the first Loaded would register the handler twice and
            // a later Unloaded would remove only one of them.
            Loaded += (s, e) =>
            {
                FastAddressGridElement.BeaconLimitWarningEvent -= FastAddressGridElement_BeaconLimitWarningEvent;
                FastAddressGridElement.BeaconLimitWarningEvent += FastAddressGridElement_BeaconLimitWarningEvent;
            };
            Unloaded += (s, e) => FastAddressGridElement.BeaconLimitWarningEvent -= FastAddressGridElement_BeaconLimitWarningEvent;
            // All nine band grids share the one handler, which tells them apart by comparing the
            // sender against each grid field.
            m_WpfAddressSelectorWB2.SelectionChangedEvent += SelectionChangedEventHandler;
            m_WpfAddressSelectorWB2_Plus.SelectionChangedEvent += SelectionChangedEventHandler;
            m_WpfAddressSelectorHPR400.SelectionChangedEvent += SelectionChangedEventHandler;

            m_WpfAddressSelectorQuicksetWB1.SelectionChangedEvent += SelectionChangedEventHandler;
            m_WpfAddressSelectorQuicksetWB2.SelectionChangedEvent += SelectionChangedEventHandler;

            m_WpfAddressSelectorAODC.SelectionChangedEvent += SelectionChangedEventHandler;
            m_WpfAddressSelectorSST.SelectionChangedEvent += SelectionChangedEventHandler;
            m_WpfAddressSelectorVLCT.SelectionChangedEvent += SelectionChangedEventHandler;


            // The foreach casts every nested tab item to HighlightTabItem, so an item of any other
            // type would throw here. Tabs whose content is not a FastAddressGridElement are
            // skipped and stay unsubscribed.
            foreach (HighlightTabItem w in m_TabControlNodal.Items)
            {
                FastAddressGridElement fe = w.Content as FastAddressGridElement;
                if (fe != null)
                {
                    fe.SelectionChangedEvent += SelectionChangedEventHandler;
                }
            }


            // Nothing is selected yet, so OK starts disabled. SelectionChangedEventHandler enables
            // it once a selection has at least one cell.
            m_OKButton.Greyed = true;

            //sonar6830 set button style colors using psuedo styles
            m_OKButton.PresetStyle = MyButton.Style.OK;
            m_CancelButton.PresetStyle = MyButton.Style.Cancel;
            

            // One entry per band tab, added in display order. ShowTab inserts each shown tab after
            // every visible entry above it in this list.
            m_BandTypeTabAssociation = new List<Tuple<BandType, TabItem>>();           
            m_BandTypeTabAssociation.Add(new Tuple<BandType, TabItem>(BandType.WB1, m_WB1TAB));
            m_BandTypeTabAssociation.Add(new Tuple<BandType, TabItem>(BandType.WB2, m_WB2TAB));
            m_BandTypeTabAssociation.Add(new Tuple<BandType, TabItem>(BandType.WB2_Plus, m_WB2_PlusTAB));
            m_BandTypeTabAssociation.Add(new Tuple<BandType, TabItem>(BandType.HPR300_400, m_HPR400TAB));
            m_BandTypeTabAssociation.Add(new Tuple<BandType, TabItem>(BandType.QuickSetWB1, m_Quickset1TAB));
            m_BandTypeTabAssociation.Add(new Tuple<BandType, TabItem>(BandType.QuickSetWB2, m_Quickset2TAB));
            m_BandTypeTabAssociation.Add(new Tuple<BandType, TabItem>(BandType.AODC, m_AODCTAB));
            m_BandTypeTabAssociation.Add(new Tuple<BandType, TabItem>(BandType.SST, m_SSTTAB));
           // NodalMember comes before VLCT here, so ShowTab places the nested-group tab ahead of
           // the VLCT tab. ShowIndividualTab instead appends both in call order.
           m_BandTypeTabAssociation.Add(new Tuple<BandType, TabItem>(BandType.NodalMember, m_NodalTAB));

           m_BandTypeTabAssociation.Add(new Tuple<BandType, TabItem>(BandType.VLCT, m_VLCTTAB));

        }

        #endregion
        #region Ev Handlers
        /// <summary>
        /// Also called directly from the MaximumAllowedBeacons setter with (value == 0), so a zero
        /// limit shows the warning without any grid raising the event.
        /// </summary>
        private void FastAddressGridElement_BeaconLimitWarningEvent(bool bLimitReached)
        {
            
            // Hidden rather than Collapsed, matching the constructor, so the layout stays stable
            // while the label toggles.
            m_MaxBeaconsReachedLabel.Visibility = bLimitReached ? Visibility.Visible : Visibility.Hidden;
        }
        #endregion
        #region Public functions

        /// <summary>
        /// Call to pre-select beacons that are already configured
        /// </summary>
        /// <param name="alreadyUsedCells"></param>
        public void PreSelectCells(List<BeaconAddressInfo> alreadyUsedCells)
        {
            // A null list is ignored; an empty list also changes nothing.
            if (alreadyUsedCells != null)
            {
                foreach (BeaconAddressInfo info in alreadyUsedCells)
                {                    
                    // Each entry goes through SetCellState, which switches the outer tab to any
                    // band that accepts the address. After the loop the selected tab is therefore
                    // the band of the last address that some grid accepted.
                    this.SetCellState(info.Address, info.State);                    
                }
            }
        }


        /// <summary>
        /// Call to pre-selected node cells
        /// </summary>
        /// <param name="addresses"></param>
        /// <param name="state"></param>
        public void PreSelectCellsIdentical(List<string> addresses, Status state)
        {
            // Unlike PreSelectCells there is no null check, so a null list throws
            // NullReferenceException. Every address receives the same state.
            foreach (string info in addresses)
            {
                this.SetCellState(info, state);
            }
        }

        /// <summary>
        /// Controls the confirm mode. When OK is Hidden, SelectionChangedEventHandler raises
        /// SelectionMadeEvent immediately; otherwise it raises SelectionClickEvent and waits for
        /// OK.
        /// </summary>
        public bool IsOKCancelVisible
        {
            set
            {
                SetOKCancelButtonVisibility(value);
            }
            get
            {
                // Only the OK button is checked; the setter keeps Cancel in step with it, but
                // setting either button directly elsewhere would make this getter misleading.
                return (this.m_OKButton.Visibility == Visibility.Visible);
            }
        }
        private void SetOKCancelButtonVisibility(bool bVisible)
        {
            // Hidden is used rather than Collapsed, and SelectionChangedEventHandler tests
            // specifically for Hidden, so switching these to Collapsed would change which event
            // fires.
            this.m_OKButton.Visibility = bVisible ? Visibility.Visible : Visibility.Hidden;
            this.m_CancelButton.Visibility = bVisible ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// This will hide all available tabs.
        /// Call this function before Show<Band>Tab() if you want below tabs to be removed from display
        /// </summary>
        public void HideAllTabs()
        {
            // Only removes the tabs from the control. The tab objects, their grids and any cell
            // states stay in the fields, so ShowTab or ShowIndividualTab can insert them again
            // later.
            m_TabControl.Items.Clear();
        }


        /// <summary>
        /// Hides the specific tab.
        /// </summary>
        /// <param name="tabToRemove">Specify the tab to Hide by BandType</param>
        public void HideTab(BandType tabToRemove)
        {
            // Does nothing for a band that is not shown, and also for BandType.None or any value
            // without a case below.
            if (IsTabVisible(tabToRemove))
            {
                switch (tabToRemove)
                {
                    case BandType.WB1:
                        m_TabControl.Items.Remove(m_WB1TAB);
                        break;
                    case BandType.WB2:
                        m_TabControl.Items.Remove(m_WB2TAB);
                        break;
                    case BandType.WB2_Plus:
                        m_TabControl.Items.Remove(m_WB2_PlusTAB);
                        break;
                    case BandType.HPR300_400:
                        m_TabControl.Items.Remove(m_HPR400TAB);
                        break;
                    case BandType.QuickSetWB1:
                        m_TabControl.Items.Remove(m_Quickset1TAB);
                        break;
                    case BandType.QuickSetWB2:
                        m_TabControl.Items.Remove(m_Quickset2TAB);
                        break;
                    case BandType.AODC:
                        m_TabControl.Items.Remove(m_AODCTAB);
                        break;
                    case BandType.SST:
                        m_TabControl.Items.Remove(m_SSTTAB);
                        break;
                    case BandType.NodalMember:
                        m_TabControl.Items.Remove(m_NodalTAB);
                        break;
                    case BandType.VLCT:
                        m_TabControl.Items.Remove(m_VLCTTAB);
                        break;

                }


                
            }
        }

        /// <summary>
        /// Shows the tab you specify
        /// </summary>
        /// <param name="tabs"></param>
        public void ShowTab(BandType tabs)
        {
            // index counts the visible tabs already passed in m_BandTypeTabAssociation order and
            // is the insert position for the next missing tab. Example: WB1 and QuickSetWB1 are
            // visible and ShowTab(WB2) is called. WB1 is visible, so index becomes 1. WB2 is
            // inserted at 1 and index becomes 2. WB2_Plus and HPR are skipped. QuickSetWB1 is
            // visible, so index becomes 3. The result is WB1, WB2, QuickSetWB1.
            int index = 0;
            foreach (var t in m_BandTypeTabAssociation)
            {
                // A visible tab is never inserted again. It still advances index because it
                // occupies a slot before any later band.
                if (IsTabVisible(t.Item1))
                {
                    ++index;
                    continue;
                }

                // The argument is tested with HasFlag, so one call can show several bands if the
                // value combines flags. Bands not set are skipped without moving index.
                if (tabs.HasFlag(t.Item1))
                {
                    // The post-increment keeps later insertions behind the one just made,
                    // preserving the list order when several tabs are added in one call.
                    m_TabControl.Items.Insert(index++, t.Item2);
                }
            }

            
        }


        /// <summary>
        /// Inserts one tab at its fixed-order position. Unlike ShowTab it also selects the first
        /// tab afterwards, and it appends the last four band types rather than ordering them.
        /// </summary>
        public void ShowIndividualTab(BandType tabToShow)
        {
            // Returning early keeps a tab from being inserted a second time when it is already in
            // the control.
            if (IsTabVisible(tabToShow))
                return;

            //NOTE: User gets complicated order of tab for predefinied tab types eg.
            // "word band","wb 2.0","quickset new","quickset 5", "wb 2.0 plus", "AODC", "SST", "nodal Members"
            // to avoid having to test each band type with respect to each other
            // band types, we will test each possible tab order permutation.
            //It's good for due dilligence that we have each of these cases covered
            //but become "meh" with regards to re-usable code in future
            switch (tabToShow)
            {   //top element in the list is WordBand1
                // The first band in the fixed order always goes to position 0, ahead of anything
                // already shown.
                case BandType.WB1:
                    m_TabControl.Items.Insert(0, m_WB1TAB);
                    break;
                //Second element in the list is WordBand2
                case BandType.WB2:
                    // The insert index equals the number of visible bands earlier in the fixed
                    // order: 1 if the first band is shown, otherwise 0.
                    if (IsTabVisible(BandType.WB1))
                    {
                        m_TabControl.Items.Insert(1, m_WB2TAB);
                    }
                    else
                        m_TabControl.Items.Insert(0, m_WB2TAB);
                    break;
                //Third element in the list is WordBand2 & Plus
                case BandType.WB2_Plus:
                    // Checks both earlier bands. With WB1 and WB2 visible the index is 2, with one
                    // of them visible it is 1, and with neither it is 0.
                    if (IsTabVisible(BandType.WB1))
                    {
                        if (IsTabVisible(BandType.WB2))
                        {
                            m_TabControl.Items.Insert(2, m_WB2_PlusTAB);
                        }
                        else
                            m_TabControl.Items.Insert(1, m_WB2_PlusTAB);
                    }
                    else if (IsTabVisible(BandType.WB2))
                        m_TabControl.Items.Insert(1, m_WB2_PlusTAB);
                    else
                        m_TabControl.Items.Insert(0, m_WB2_PlusTAB);
                    break;
                //additional bands
                case BandType.HPR300_400:
                    // Counts the visible tabs among WB1, WB2 and WB2_Plus. For example, WB2 and
                    // WB2_Plus visible but not WB1 takes the WB2 branch and inserts at 2.
                    if (IsTabVisible(BandType.WB1))
                    {
                        if (IsTabVisible(BandType.WB2))
                        {
                            if (IsTabVisible(BandType.WB2_Plus))
                            {
                                m_TabControl.Items.Insert(3, m_HPR400TAB);
                            }
                            else
                                m_TabControl.Items.Insert(2, m_HPR400TAB);
                        }
                        else if (IsTabVisible(BandType.WB2_Plus))
                        {
                            m_TabControl.Items.Insert(2, m_HPR400TAB);
                        }
                        else
                            m_TabControl.Items.Insert(1, m_HPR400TAB);
                    }
                    else if (IsTabVisible(BandType.WB2))
                    {
                        if (IsTabVisible(BandType.WB2_Plus))
                        {
                            m_TabControl.Items.Insert(2, m_HPR400TAB);
                        }
                        else
                            m_TabControl.Items.Insert(1, m_HPR400TAB);
                    }
                    else if (IsTabVisible(BandType.WB2_Plus))
                        m_TabControl.Items.Insert(1, m_HPR400TAB);

                    else
                        m_TabControl.Items.Insert(0, m_HPR400TAB);
                    break;
                case BandType.QuickSetWB1:
                    // Same counting over four earlier bands. Example: WB1 and HPR300_400 visible,
                    // WB2 and WB2_Plus not. The WB1 branch fails the WB2 and WB2_Plus tests and
                    // reaches the final else, where HPR is visible, so the tab is inserted at 2.
                    if (IsTabVisible(BandType.WB1))
                    {
                        if (IsTabVisible(BandType.WB2))
                        {
                            if (IsTabVisible(BandType.WB2_Plus))
                            {
                                if (IsTabVisible(BandType.HPR300_400))
                                {
                                    m_TabControl.Items.Insert(4, m_Quickset1TAB);
                                }
                                else
                                {
                                    m_TabControl.Items.Insert(3, m_Quickset1TAB);
                                }
                            }
                            else
                            {
                                if (IsTabVisible(BandType.HPR300_400))
                                {
                                    m_TabControl.Items.Insert(3, m_Quickset1TAB);
                                }
                                else
                                {
                                    m_TabControl.Items.Insert(2, m_Quickset1TAB);
                                }
                            }
                        }
                        else if (IsTabVisible(BandType.WB2_Plus))
                        {
                            if (IsTabVisible(BandType.HPR300_400))
                            {
                                m_TabControl.Items.Insert(3, m_Quickset1TAB);
                            }
                            else
                            {
                                m_TabControl.Items.Insert(2, m_Quickset1TAB);
                            }
                        }
                        else
                        {
                            if (IsTabVisible(BandType.HPR300_400))
                            {
                                m_TabControl.Items.Insert(2, m_Quickset1TAB);
                            }
                            else
                            {
                                m_TabControl.Items.Insert(1, m_Quickset1TAB);
                            }
                        }
                    }
                    else if (IsTabVisible(BandType.WB2))
                    {
                        if (IsTabVisible(BandType.WB2_Plus))
                        {
                            if (IsTabVisible(BandType.HPR300_400))
                            {
                                m_TabControl.Items.Insert(3, m_Quickset1TAB);
                            }
                            else
                            {
                                m_TabControl.Items.Insert(2, m_Quickset1TAB);
                            }
                        }
                        else
                        {
                            if (IsTabVisible(BandType.HPR300_400))
                            {
                                m_TabControl.Items.Insert(2, m_Quickset1TAB);
                            }
                            else
                            {
                                m_TabControl.Items.Insert(1, m_Quickset1TAB);
                            }
                        }
                    }
                    else if (IsTabVisible(BandType.WB2_Plus))
                    {
                        if (IsTabVisible(BandType.HPR300_400))
                        {
                            m_TabControl.Items.Insert(2, m_Quickset1TAB);
                        }
                        else
                        {
                            m_TabControl.Items.Insert(1, m_Quickset1TAB);
                        }
                    }
                    else if (IsTabVisible(BandType.HPR300_400))
                        m_TabControl.Items.Insert(1, m_Quickset1TAB);
                    else
                        m_TabControl.Items.Insert(0, m_Quickset1TAB);
                    break;

                
                case BandType.QuickSetWB2:
                    // Counts five earlier bands. Example: WB2, HPR300_400 and QuickSetWB1 visible.
                    // WB1 fails, the WB2 branch fails the WB2_Plus test, HPR and QuickSetWB1 pass,
                    // and the tab is inserted at 3.
                    if (IsTabVisible(BandType.WB1))
                    {
                        if (IsTabVisible(BandType.WB2))
                        {
                            if (IsTabVisible(BandType.WB2_Plus))
                            {
                                if (IsTabVisible(BandType.HPR300_400))
                                {
                                    if (IsTabVisible(BandType.QuickSetWB1))
                                    {
                                        m_TabControl.Items.Insert(5, m_Quickset2TAB);
                                    }
                                    else
                                    {
                                        m_TabControl.Items.Insert(4, m_Quickset2TAB);
                                    }
                                }
                                else
                                {
                                    if (IsTabVisible(BandType.QuickSetWB1))
                                    {
                                        m_TabControl.Items.Insert(4, m_Quickset2TAB);
                                    }
                                    else
                                    {
                                        m_TabControl.Items.Insert(3, m_Quickset2TAB);
                                    }
                                }
                            }
                            else
                            {
                                if (IsTabVisible(BandType.HPR300_400))
                                {
                                    if (IsTabVisible(BandType.QuickSetWB1))
                                    {
                                        m_TabControl.Items.Insert(4, m_Quickset2TAB);
                                    }
                                    else
                                    {
                                        m_TabControl.Items.Insert(3, m_Quickset2TAB);
                                    }
                                }
                                else
                                {
                                    if (IsTabVisible(BandType.QuickSetWB1))
                                    {
                                        m_TabControl.Items.Insert(3, m_Quickset2TAB);
                                    }
                                    else
                                    {
                                        m_TabControl.Items.Insert(2, m_Quickset2TAB);
                                    }
                                }
                            }
                        }
                        else if (IsTabVisible(BandType.WB2_Plus))
                        {
                            if (IsTabVisible(BandType.HPR300_400))
                            {
                                if (IsTabVisible(BandType.QuickSetWB1))
                                {
                                    m_TabControl.Items.Insert(4, m_Quickset2TAB);
                                }
                                else
                                {
                                    m_TabControl.Items.Insert(3, m_Quickset2TAB);
                                }
                            }
                            else
                            {
                                if (IsTabVisible(BandType.QuickSetWB1))
                                {
                                    m_TabControl.Items.Insert(3, m_Quickset2TAB);
                                }
                                else
                                {
                                    m_TabControl.Items.Insert(2, m_Quickset2TAB);
                                }
                            }
                        }
                        else
                        {
                            if (IsTabVisible(BandType.HPR300_400))
                            {
                                if (IsTabVisible(BandType.QuickSetWB1))
                                {
                                    m_TabControl.Items.Insert(3, m_Quickset2TAB);
                                }
                                else
                                {
                                    m_TabControl.Items.Insert(2, m_Quickset2TAB);
                                }
                            }
                            else
                            {
                                if (IsTabVisible(BandType.QuickSetWB1))
                                {
                                    m_TabControl.Items.Insert(2, m_Quickset2TAB);
                                }
                                else
                                {
                                    m_TabControl.Items.Insert(1, m_Quickset2TAB);
                                }
                            }
                        }
                    }
                    else if (IsTabVisible(BandType.WB2))
                    {
                        if (IsTabVisible(BandType.WB2_Plus))
                        {
                            if (IsTabVisible(BandType.HPR300_400))
                            {
                                if (IsTabVisible(BandType.QuickSetWB1))
                                {
                                    m_TabControl.Items.Insert(4, m_Quickset2TAB);
                                }
                                else
                                {
                                    m_TabControl.Items.Insert(3, m_Quickset2TAB);
                                }
                            }
                            else
                            {
                                if (IsTabVisible(BandType.QuickSetWB1))
                                {
                                    m_TabControl.Items.Insert(3, m_Quickset2TAB);
                                }
                                else
                                {
                                    m_TabControl.Items.Insert(2, m_Quickset2TAB);
                                }
                            }
                        }
                        else
                        {
                            if (IsTabVisible(BandType.HPR300_400))
                            {
                                if (IsTabVisible(BandType.QuickSetWB1))
                                {
                                    m_TabControl.Items.Insert(3, m_Quickset2TAB);
                                }
                                else
                                {
                                    m_TabControl.Items.Insert(2, m_Quickset2TAB);
                                }
                            }
                            else
                            {
                                if (IsTabVisible(BandType.QuickSetWB1))
                                {
                                    m_TabControl.Items.Insert(2, m_Quickset2TAB);
                                }
                                else
                                {
                                    m_TabControl.Items.Insert(1, m_Quickset2TAB);
                                }
                            }
                        }
                    }
                    else if (IsTabVisible(BandType.WB2_Plus))
                    {
                        if (IsTabVisible(BandType.HPR300_400))
                        {
                            if (IsTabVisible(BandType.QuickSetWB1))
                            {
                                m_TabControl.Items.Insert(3, m_Quickset2TAB);
                            }
                            else
                            {
                                m_TabControl.Items.Insert(2, m_Quickset2TAB);
                            }
                        }
                        else
                        {
                            if (IsTabVisible(BandType.QuickSetWB1))
                            {
                                m_TabControl.Items.Insert(2, m_Quickset2TAB);
                            }
                            else
                            {
                                m_TabControl.Items.Insert(1, m_Quickset2TAB);
                            }
                        }
                    }
                    else if (IsTabVisible(BandType.HPR300_400))
                    {
                        if (IsTabVisible(BandType.QuickSetWB1))
                        {
                            m_TabControl.Items.Insert(2, m_Quickset2TAB);
                        }
                        else
                            m_TabControl.Items.Insert(1, m_Quickset2TAB);
                    }
                    else if (IsTabVisible(BandType.QuickSetWB1))
                        m_TabControl.Items.Insert(1, m_Quickset2TAB);
                    else
                        m_TabControl.Items.Insert(0, m_Quickset2TAB);
                    break;
                case BandType.AODC:
                    // These last four bands are appended, so their relative order follows the
                    // order of the calls. ShowTab would place them in list order instead.
                    m_TabControl.Items.Add(m_AODCTAB);
                    break;
                case BandType.SST:
                    m_TabControl.Items.Add(m_SSTTAB);
                    break;
                case BandType.NodalMember:
                    m_TabControl.Items.Add(m_NodalTAB);
                    break;

                case BandType.VLCT:
                    m_TabControl.Items.Add(m_VLCTTAB);
                    break;



            }

            // Resets the selection to the first tab after any insertion, even when the tab just
            // shown sits elsewhere. The check avoids setting an index on an empty control.
            if (m_TabControl.Items.Count > 0)
                m_TabControl.SelectedIndex = 0;

        }

        /// <summary>
        /// Determine if a tab is visible
        /// </summary>
        /// <param name="tabType"></param>
        /// <returns></returns>
        public bool IsTabVisible(BandType tabType)
        {
            // Stays false for BandType.None and any value without a case, so such values always
            // count as not visible.
            bool bVisible = false;

            switch (tabType)
            {
                case BandType.WB1:
                    bVisible = m_TabControl.Items.Contains(m_WB1TAB);
                    break;
                case BandType.WB2:
                    bVisible = m_TabControl.Items.Contains(m_WB2TAB);
                    break;
                case BandType.WB2_Plus:
                    bVisible = m_TabControl.Items.Contains(m_WB2_PlusTAB);
                    break;
                case BandType.HPR300_400:
                    bVisible = m_TabControl.Items.Contains(m_HPR400TAB);
                    break;
                case BandType.QuickSetWB1:
                    bVisible = m_TabControl.Items.Contains(m_Quickset1TAB);
                    break;
                case BandType.QuickSetWB2:
                    bVisible = m_TabControl.Items.Contains(m_Quickset2TAB);
                    break;
                case BandType.AODC:
                    bVisible = m_TabControl.Items.Contains(m_AODCTAB);
                    break;
                case BandType.SST:
                    bVisible = m_TabControl.Items.Contains(m_SSTTAB);
                    break;
                case BandType.NodalMember:
                    bVisible = m_TabControl.Items.Contains(m_NodalTAB);
                    break;
                case BandType.VLCT:
                    bVisible = m_TabControl.Items.Contains(m_VLCTTAB);
                    break;
            }

            return bVisible;

        }


        /// <summary>
        /// GetActiveTabBandType
        /// </summary>
        /// <returns>BandType of the visible tab</returns>
        public BandType GetActiveTabBandType()
        {
            BandType active = BandType.None;
            // SelectedItem is compared by reference against each tab field. When nothing is
            // selected, the cast yields null, no branch matches and BandType.None is returned.
            TabItem item = m_TabControl.SelectedItem as TabItem;

            if (item == m_WB1TAB)
            {
                active = BandType.WB1;
            }
            else if (item == m_WB2TAB)
            {
                active = BandType.WB2;
            }
            else if (item == m_WB2_PlusTAB)
            {
                active = BandType.WB2_Plus;
            }
            else if (item == m_HPR400TAB)
            {
                active = BandType.HPR300_400;
            }
            else if (item == m_Quickset1TAB)
            {
                active = BandType.QuickSetWB1;
            }
            else if (item == m_Quickset2TAB)
            {
                active = BandType.QuickSetWB2;
            }
            else if (item == m_AODCTAB)
            {
                active = BandType.AODC;
            }
            else if (item == m_SSTTAB)
            {
                active = BandType.SST;
            }
            else if (item == m_NodalTAB)
            {
                active = BandType.NodalMember;
            }
            else if (item == m_VLCTTAB)
            {
                active = BandType.VLCT;
            }

            return active;
        }

        /// <summary>
        /// Clears all cells
        /// </summary>
        public void ClearAllCellsToUnused()
        {
            // Resets every grid, including each grid in the nested tabs, and disables OK.
            // m_SelectedCells itself is not changed here, and the nested tab highlights are not
            // refreshed.
            m_OKButton.Greyed = true;
            m_WpfAddressSelectorAODC.ClearAllCellsToUnused();
            m_WpfAddressSelectorSST.ClearAllCellsToUnused();

            foreach (HighlightTabItem w in m_TabControlNodal.Items)
            {
                FastAddressGridElement fe = w.Content as FastAddressGridElement;
                if (fe != null)
                {
                    fe.ClearAllCellsToUnused();
                }
            }
            
            m_WpfAddressSelectorQuicksetWB1.ClearAllCellsToUnused();
            m_WpfAddressSelectorQuicksetWB2.ClearAllCellsToUnused();
            m_WpfAddressSelectorWB2_Plus.ClearAllCellsToUnused();
            m_WpfAddressSelectorWB2.ClearAllCellsToUnused();
            m_WpfAddressSelectorWB1.ClearAllCellsToUnused();
            m_WpfAddressSelectorHPR400.ClearAllCellsToUnused();
            m_WpfAddressSelectorVLCT.ClearAllCellsToUnused();
        }




        /// <summary>
        /// Clears the selected cells flag
        /// </summary>
        public void ClearSelectedCells()
        {

            // Clears selections in the same set of grids as ClearAllCellsToUnused but leaves cell
            // states alone. OK is disabled up front. m_SelectedCells is not reset directly.
            m_OKButton.Greyed = true;
            m_WpfAddressSelectorAODC.ClearSelectedCells();
            m_WpfAddressSelectorSST.ClearSelectedCells();

            foreach (HighlightTabItem w in m_TabControlNodal.Items)
            {
                FastAddressGridElement fe = w.Content as FastAddressGridElement;
                if (fe != null)
                {
                    fe.ClearSelectedCells();
                }
            }


            m_WpfAddressSelectorQuicksetWB1.ClearSelectedCells();
            m_WpfAddressSelectorQuicksetWB2.ClearSelectedCells();
            m_WpfAddressSelectorWB2_Plus.ClearSelectedCells();
            m_WpfAddressSelectorWB2.ClearSelectedCells();
            m_WpfAddressSelectorWB1.ClearSelectedCells();
            m_WpfAddressSelectorHPR400.ClearSelectedCells();
            m_WpfAddressSelectorVLCT.ClearSelectedCells();
        }

        /// <summary>
        /// Gets the tag + selected cells of all tabs 
        /// If the tab is nodal
        /// </summary>
        /// <returns></returns>
        public List<SelectedGroupAndAddressCells> GetSelectedGroupsAndCells()
        {
           // 16 is only the starting capacity; the list grows if more groups qualify.
           List<SelectedGroupAndAddressCells> result = new   List<SelectedGroupAndAddressCells>(16);

            try
            {
                // The index loop with an "as" cast skips items that are not HighlightTabItem,
                // where the foreach loops elsewhere would throw on them.
                for (int i = 0; i < m_TabControlNodal.Items.Count; i++)
                {
                    HighlightTabItem t = m_TabControlNodal.Items[i] as HighlightTabItem;
                    if (t != null)
                    {

                        // Relies on Highlighted being current. UpdateAllNodalTabBackgroundColors
                        // sets it on each nested selection change, but ClearSelectedCells does not
                        // refresh it, so the Count test below filters out tabs that were
                        // highlighted but emptied.
                        if (t.Highlighted)
                        {
                            FastAddressGridElement f = t.Content as FastAddressGridElement;

                            if (f != null)
                            {
                                if (f.SelectedCells.Count > 0)
                                {
                                        // The group number comes from the tab's Tag.
                                        // Convert.ToInt32 turns a null Tag into 0 and throws on a
                                        // non-numeric one, which is caught below.
                                        SelectedGroupAndAddressCells ag = new SelectedGroupAndAddressCells(Convert.ToInt32(t.Tag), f.SelectedCells);
                                        result.Add(ag);
                                }

                            }
                        }


                    }
                }



            }
            catch (Exception e)
            {

                // The exception is logged and the groups collected before the failure are still
                // returned, so the result may be partial but is never null.
                Ixmebex.Helpers.WindowsEvent.Log(e);
            }

            return result;


        }


        /// <summary>
        /// Sets the state of the nodal cell matching the group number
        /// OnLine / OffLine
        /// </summary>
        public void SetNodalCellState(int groupNumber, string address, Status state)
        {
            // Finds the nested tab whose Tag converts to groupNumber and sets the cell state in
            // its grid.
            for (int i = 0; i < m_TabControlNodal.Items.Count; i++)
            {
                HighlightTabItem t = m_TabControlNodal.Items[i] as HighlightTabItem;

                if (t != null)
                {
                    // A tab with a null Tag converts to 0 and so matches group 0. A non-numeric
                    // Tag throws FormatException, which this method does not catch.
                    if (Convert.ToInt32(t.Tag) == groupNumber)
                    {
                        //dynamically discover the correct group to show, the caller need only specify the group number
                        FastAddressGridElement f = t.Content as FastAddressGridElement;
                        if (f != null)
                        {
                            // Passes false as the third argument, where SetCellState for the band
                            // grids passes true. The meaning of that flag is defined by
                            // FastAddressGridElement.
                            if (f.SetCellState(address, state, false))
                            {
                                // Only the outer tab is switched to the nested-group tab; the
                                // selected tab inside m_TabControlNodal is not changed here.
                                m_TabControl.SelectedItem = m_NodalTAB;
                            }
                        }
                        // Stops at the first tab with a matching group, whether or not its grid
                        // accepted the address, so later tabs with the same Tag are never tried.
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Sets the state of the cell matching the address
        /// OnLine / OffLine
        /// </summary>
        /// <param name="address"></param>
        public void SetCellState(string address, Status state)
        {
            // Every band grid is tried in turn and each one that accepts the address switches the
            // outer tab. If more than one accepts, the last in this order wins, ending with VLCT.
            // The nested grids are not tried here; SetNodalCellState handles those.
            if (m_WpfAddressSelectorAODC.SetCellState(address, state, true))
            {
                m_TabControl.SelectedItem = m_AODCTAB;
            }

            if (m_WpfAddressSelectorSST.SetCellState(address, state, true))
            {
                m_TabControl.SelectedItem = m_SSTTAB;
            }

            if (m_WpfAddressSelectorQuicksetWB1.SetCellState(address, state, true))
            {
                m_TabControl.SelectedItem = m_Quickset1TAB;
            }

            if (m_WpfAddressSelectorQuicksetWB2.SetCellState(address, state, true))
            {
                m_TabControl.SelectedItem = m_Quickset2TAB;
            }

            if (m_WpfAddressSelectorHPR400.SetCellState(address, state, true))
            {
                m_TabControl.SelectedItem = m_HPR400TAB;
            }

            if (m_WpfAddressSelectorWB2_Plus.SetCellState(address, state, true))
            {
                m_TabControl.SelectedItem = m_WB2_PlusTAB;
            }

            if (m_WpfAddressSelectorWB2.SetCellState(address, state, true))
            {
                m_TabControl.SelectedItem = m_WB2TAB;
            }

            if (m_WpfAddressSelectorWB1.SetCellState(address, state, true))
            {
                m_TabControl.SelectedItem = m_WB1TAB;
            }

            if (m_WpfAddressSelectorVLCT.SetCellState(address, state, true))
            {
                m_TabControl.SelectedItem = m_VLCTTAB;
            }

            // Requests a redraw of the tab control after the grids may have changed cell states
            // and the selected tab.
            m_TabControl.InvalidateVisual();
        }


        

        /// <summary>
        /// Shared handler for every grid. In order it updates nested tab highlights when the sender
        /// is a nested grid, clears selections in every other band grid, stores the new list and
        /// toggles OK, then raises the event that matches the confirm mode.
        /// </summary>
        void SelectionChangedEventHandler(object sender, List<AddressCell> selection)
        {
            //if any other tab except wb1+wb2 is active, then deselect all cells in other tabs.
            //TNG4760
            try
            {
                // Finds whether the sender is a nested grid. Only then are InterrogateModeEvent
                // raised and the tab highlights refreshed; band grid senders fall through the loop
                // unchanged.
                foreach (HighlightTabItem w in m_TabControlNodal.Items)
                {
                    FastAddressGridElement fe = w.Content as FastAddressGridElement;
                    if (fe == sender)
                    {
                        // Guards the case where both the tab content and the sender are null: the
                        // reference comparison would match, but there is no grid to report.
                        if (fe == null)
                            break;
                        InterrogateModeEvent?.Invoke(true);
                    UpdateAllNodalTabBackgroundColors();
                        break;
                    }


                }

                // Selecting in one band grid clears the other eight, so only one band holds a
                // selection at a time. The nested grids are not cleared here, so a nested
                // selection can coexist with a band selection.
                if (m_WpfAddressSelectorWB1 != sender)
                {
                    m_WpfAddressSelectorWB1.ClearSelectedCells();
                }

                if (m_WpfAddressSelectorWB2 != sender)
                {
                    m_WpfAddressSelectorWB2.ClearSelectedCells();
                }

                if (m_WpfAddressSelectorWB2_Plus != sender)
                {
                    m_WpfAddressSelectorWB2_Plus.ClearSelectedCells();
                }

                if (m_WpfAddressSelectorHPR400 != sender)
                {
                    m_WpfAddressSelectorHPR400.ClearSelectedCells();
                }

                if (m_WpfAddressSelectorQuicksetWB1 != sender)
                {
                    m_WpfAddressSelectorQuicksetWB1.ClearSelectedCells();
                }

                if (m_WpfAddressSelectorQuicksetWB2 != sender)
                {
                    m_WpfAddressSelectorQuicksetWB2.ClearSelectedCells();
                }

                if (m_WpfAddressSelectorAODC != sender)
                {
                    m_WpfAddressSelectorAODC.ClearSelectedCells();
                }

                if (m_WpfAddressSelectorSST != sender)
                {
                    m_WpfAddressSelectorSST.ClearSelectedCells();
                }

                if (m_WpfAddressSelectorVLCT != sender)
                {
                    m_WpfAddressSelectorVLCT.ClearSelectedCells();
                }
                

                // Stores the sender's list reference, not a copy, and SelectedCells hands out this
                // same list.
                m_SelectedCells = selection;

                // A null selection throws here. The empty catch swallows it, leaving
                // m_SelectedCells null and the OK state unchanged, and the events below are still
                // raised.
                if (m_SelectedCells.Count > 0)
                {
                    m_OKButton.Greyed = false;
                }
                else
                {
                    m_OKButton.Greyed = true;
                }
            }
            catch
            {
            }


            //User had to select OK, someone else needs the selected cells to process
            if (m_OKButton.Visibility == Visibility.Hidden)
            {
                SelectionMadeEvent?.Invoke(this, this.SelectedCells);
            }
            else //the user clicked the ok button
            {
                // With OK visible, SelectionClickEvent only reports the interim choice; the final
                // SelectionMadeEvent comes from m_OKButton_Click.
                SelectionClickEvent?.Invoke(this, this.SelectedCells);
            }
        }


        /// <summary>
        /// Bound to the Escape gesture. It acts only while Cancel is shown, so Escape does nothing
        /// when the OK/Cancel pair is Hidden.
        /// </summary>
        void EscapeCommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            if (m_CancelButton.Visibility == Visibility.Visible)
            {
                // The click handler ignores its arguments, so passing nulls is enough.
                m_CancelButton_Click(null, null);
            }
        }

        /// <summary>
        /// Bound to Return and Enter. It acts only while OK is shown, matching what the user can
        /// click.
        /// </summary>
        void OKCommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            if (m_OKButton.Visibility == Visibility.Visible)
            {
                m_OKButton_Click(null, null);
            }
        }

        void m_OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes the host popup only when the nesting is exactly Grid, then Border, then
            // Popup. In any other placement nothing is closed, but the selection event below is
            // still raised.
            if (this.Parent != null)
            {
                Grid topLevel = this.Parent as Grid;
                if (topLevel != null)
                {
                    Border b = topLevel.Parent as Border;
                    if (b != null)
                    {
                        Popup p = b.Parent as Popup;

                        if (p != null)
                        {
                            p.IsOpen = false;
                        }
                    }
                }
            }
            // Reports the current selection, which may be an empty or null list depending on the
            // last selection change.
            SelectionMadeEvent?.Invoke(this, this.SelectedCells);
        }

        void m_CancelButton_Click(object sender, RoutedEventArgs e)
        {

            if (this.Parent != null)
            {
                Grid topLevel = this.Parent as Grid;
                if (topLevel != null)
                {
                    Border b = topLevel.Parent as Border;
                    if (b != null)
                    {
                        Popup p = b.Parent as Popup;


                        if (p != null)
                        {
                            p.IsOpen = false;
                        }

                    }
                }
            }
            // Null, unlike the empty list from Clear, tells subscribers the dialog was cancelled.
            SelectionMadeEvent?.Invoke(this, null);
        }

        void m_ClearButton_Click(object sender, RoutedEventArgs e)
        {
            // Deselects every grid and disables OK. The list passed next is whatever
            // m_SelectedCells holds after the grids have been cleared.
            ClearSelectedCells();
            SelectionMadeEvent?.Invoke(this, this.SelectedCells);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            // Focuses the first band grid, then gives keyboard focus to the control itself. The
            // second call decides where keyboard input lands.
            m_WpfAddressSelectorWB1.Focus();
            Keyboard.Focus(this);
        }

        #region Advice Tabs

        /// <summary>
        /// Show tabs that are relative to the program type eg: RT40 shows WB1, WB2 and WB2_Plus, all other tabs disappear
        /// </summary>
        /// <param name="beaconTypeName"></param>
        public void ShowTabsForBeaconType(string beaconTypeName )
        {
            // Maps the type name to bands. An unknown name yields an empty list, so no tabs are
            // shown and the Clear button stays visible.
            List<BandType> fbRanges = GetFrequencyBandsFromBeaconType(beaconTypeName);

            // Clearing first makes the result depend only on this beacon type, not on tabs left
            // from an earlier call.
            this.HideAllTabs();

            //peform Bitwise inclusion against type param, showing tabs as we go
            foreach (BandType type in fbRanges)
            {
                // Each band is shown through ShowTab, so the tabs end up in the fixed association
                // order whatever order the list holds.
                ShowTab(type);
            }
            
            // The WB2 tab is preferred as the starting tab whenever the type supports it;
            // otherwise the first visible tab is selected.
            if (fbRanges.Contains(BandType.WB2))
            {
                m_TabControl.SelectedItem = m_WB2TAB;
            }
            else
            {
                m_TabControl.SelectedIndex = 0;
            }

            //hide the clear button where single mode
            if (fbRanges.Contains(BandType.NodalMember) || fbRanges.Contains(BandType.AODC))
            {
                m_ClearButton.Visibility = Visibility.Collapsed;
            }
            else
            {
                m_ClearButton.Visibility = Visibility.Visible;
            }
        }

        public void SelectTab(BandType bandType)
        {
            // Starts at the WB1 tab, so BandType.None or any value without a case selects WB1.
            TabItem tabItem = m_WB1TAB;
            switch (bandType)
            {
                case BandType.WB1:
                    tabItem = m_WB1TAB;
                    break;
                case BandType.WB2:
                    tabItem = m_WB2TAB;
                    break;
                case BandType.WB2_Plus:
                    tabItem = m_WB2_PlusTAB;
                    break;
                case BandType.HPR300_400:
                    tabItem = m_HPR400TAB;
                    break;
                case BandType.QuickSetWB1:
                    tabItem = m_Quickset1TAB;
                    break;
                case BandType.QuickSetWB2:
                    tabItem = m_Quickset2TAB;
                    break;
                case BandType.AODC:
                    tabItem = m_AODCTAB;
                    break;
                case BandType.SST:
                    tabItem = m_SSTTAB;
                    break;
                case BandType.NodalMember:
                    tabItem = m_NodalTAB;
                    break;
                case BandType.VLCT:
                    tabItem = m_VLCTTAB;
                    break;
            }

            m_TabControl.SelectedItem = tabItem;
        }

        /// <summary>
        /// Static and independent of any instance, so callers can query the bands for a type
        /// without a selector. A fresh list is returned on each call and is never null.
        /// </summary>
        public static List<BandType> GetFrequencyBandsFromBeaconType(string typeName)
        {
            List<BandType> fbRange = new List<BandType>();

            // The switch compares the whole string with exact, case-sensitive matching, so a name
            // that differs only in case or spacing yields no bands.
            switch (typeName)
            {
                case "Compatt 6":
                case "DPT 6G":
                case "DPTi 6G":
                case "WMT":
                case "WSM 6+":
                case "GyroCompatt 6":
                case "RovNav 6":
                case "AvTrak 6":
                case "PVT":
                case "WRT":
                case "PGT6":
                case "Compatt6 Mega":
                case "RT 6":
                    fbRange.AddRange(new BandType[] { BandType.WB1, BandType.WB2, BandType.WB2_Plus }); break;
                case "RT 6-6000 (LMF)":
                    fbRange.AddRange(new BandType[] { BandType.WB2 }); break;
                case "Compatt 5":
                    fbRange.AddRange(new BandType[] { BandType.WB1 }); break;
                case "DPT":
                    fbRange.AddRange(new BandType[] { BandType.WB1, BandType.QuickSetWB1 }); break;
                case "DPTi":
                    fbRange.AddRange(new BandType[] { BandType.WB1, BandType.QuickSetWB1 }); break;
                case "WSM 6":
                    fbRange.AddRange(new BandType[] { BandType.WB1, BandType.WB2, BandType.QuickSetWB1, BandType.QuickSetWB2 }); break;
                case "WSM":
                    fbRange.AddRange(new BandType[] { BandType.WB1, BandType.QuickSetWB1 }); break;
                case "GyroCompatt 5":
                    fbRange.AddRange(new BandType[] { BandType.WB1 }); break;
                case "NanoResponder":
                    fbRange.AddRange(new BandType[] { BandType.QuickSetWB1 }); break;
                case "AvTrak 2":
                    fbRange.AddRange(new BandType[] { BandType.WB1 }); break;
                case "HPR":
                    fbRange.AddRange(new BandType[] { BandType.HPR300_400 }); break;
                case "PGT":
                    fbRange.AddRange(new BandType[] { BandType.HPR300_400 }); break;
                case "AODC":
                    fbRange.AddRange(new BandType[] { BandType.AODC }); break;
                case "SST":
                    fbRange.AddRange(new BandType[] { BandType.SST }); break;
                case "SST 6":
                    // This is the only type name that produces the nested-group band.
                    fbRange.AddRange(new BandType[] { BandType.NodalMember }); break;
                case "OBC":
                case "LRT":
                    fbRange.AddRange(new BandType[] { BandType.VLCT }); break;
                case "Nano 6":
                case "AvTrak 6 Nano":
                case "6G OEM Modem":
                    fbRange.AddRange(new BandType[] { BandType.WB2, BandType.WB2_Plus }); break;
                case "Marker 6":
                    fbRange.AddRange(new BandType[] { BandType.WB2 }); break;
            }

            // Empty when no case matched.
            return fbRange;
        }


        public FastAddressGridElement GetAddressSelectorForBand(BandType bandType)
        {
            // Stays null for NodalMember and None, because the nested-group band has one grid per
            // tab rather than a single grid; those grids are reached through m_TabControlNodal.
            FastAddressGridElement f = null;
            switch (bandType)
            {
                case BandType.WB1:
                    f = m_WpfAddressSelectorWB1;
                    break;
                case BandType.WB2:
                    f = m_WpfAddressSelectorWB2;
                    break;
                case BandType.WB2_Plus:
                    f = m_WpfAddressSelectorWB2_Plus;
                    break;
                case BandType.HPR300_400:
                    f = m_WpfAddressSelectorHPR400;
                    break;
                case BandType.QuickSetWB1:
                    f = m_WpfAddressSelectorQuicksetWB1;
                    break;
                case BandType.QuickSetWB2:
                    f = m_WpfAddressSelectorQuicksetWB2;
                    break;
                case BandType.AODC:
                    f = m_WpfAddressSelectorAODC;
                    break;
                case BandType.SST:
                    f = m_WpfAddressSelectorSST;
                    break;
                case BandType.VLCT:
                    f = m_WpfAddressSelectorVLCT;
                    break;
            }

            return f;
        }

        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Exposes the outer tab control itself, so callers can change tabs or selection directly,
        /// bypassing ShowTab's ordering.
        /// </summary>
        public TabControl TabControl
        {
            get
            {
                return this.m_TabControl;
            }
        }

        /// <summary>
        /// The setter replaces the stored list only. It neither updates the OK button nor changes
        /// what the grids show.
        /// </summary>
        public List<AddressCell> SelectedCells
        {
            get
            {
                return this.m_SelectedCells;
            }
            set
            {
                this.m_SelectedCells = value;
            }
        }

        /// <summary>
        /// The getter reads the WB1 grid and assumes the setter has kept all grids equal.
        /// </summary>
        public int MaximumAllowedBeacons
        {
            get
            {
                return m_WpfAddressSelectorWB1.MaximumAllowedBeacons;
            }
            set
            {
                m_WpfAddressSelectorWB1.MaximumAllowedBeacons = value;
                m_WpfAddressSelectorWB2.MaximumAllowedBeacons = value;
                m_WpfAddressSelectorWB2_Plus.MaximumAllowedBeacons = value;
                m_WpfAddressSelectorHPR400.MaximumAllowedBeacons = value;
                m_WpfAddressSelectorQuicksetWB1.MaximumAllowedBeacons = value;
                m_WpfAddressSelectorQuicksetWB2.MaximumAllowedBeacons = value;
                m_WpfAddressSelectorAODC.MaximumAllowedBeacons = value;
                m_WpfAddressSelectorSST.MaximumAllowedBeacons = value;
                m_WpfAddressSelectorVLCT.MaximumAllowedBeacons = value;

                // The nested grids receive the same limit, so each one enforces it separately.
                foreach (HighlightTabItem w in m_TabControlNodal.Items)
                {
                    FastAddressGridElement fe = w.Content as FastAddressGridElement;
                    if (fe != null)
                    {
                        fe.MaximumAllowedBeacons = value;
                    }
                }

                // Shows the warning label at once for a zero limit and hides it for any other
                // value, even before any grid reports reaching its limit.
                FastAddressGridElement_BeaconLimitWarningEvent(value == 0);
            }
        }

        /// <summary>
        /// Pushed to every grid, nested ones included. The getter reads WB1 only and relies on the
        /// setter keeping them equal.
        /// </summary>
        public string BeaconTypeName
        {
            get
            {
                return m_WpfAddressSelectorWB1.BeaconTypeName;
            }
            set
            {
                m_WpfAddressSelectorWB1.BeaconTypeName = value;
                m_WpfAddressSelectorWB2.BeaconTypeName = value;
                m_WpfAddressSelectorWB2_Plus.BeaconTypeName = value;
                m_WpfAddressSelectorHPR400.BeaconTypeName = value;
                m_WpfAddressSelectorQuicksetWB1.BeaconTypeName = value;
                m_WpfAddressSelectorQuicksetWB2.BeaconTypeName = value;
                m_WpfAddressSelectorAODC.BeaconTypeName = value;
                m_WpfAddressSelectorSST.BeaconTypeName = value;
                m_WpfAddressSelectorVLCT.BeaconTypeName = value;

                foreach (HighlightTabItem w in m_TabControlNodal.Items)
                {
                    FastAddressGridElement fe = w.Content as FastAddressGridElement;
                    if (fe != null)
                    {
                        fe.BeaconTypeName = value;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same selection mode to every grid so the control behaves consistently on any
        /// tab. The getter reads WB1.
        /// </summary>
        public bool Multiselect
        {
            get
            {
                return m_WpfAddressSelectorWB1.Multiselect;
            }
            set
            {
                m_WpfAddressSelectorWB1.Multiselect = value;
                m_WpfAddressSelectorWB2.Multiselect = value;
                m_WpfAddressSelectorWB2_Plus.Multiselect = value;
                m_WpfAddressSelectorHPR400.Multiselect = value;
                m_WpfAddressSelectorQuicksetWB1.Multiselect = value;
                m_WpfAddressSelectorQuicksetWB2.Multiselect = value;
                m_WpfAddressSelectorAODC.Multiselect = value;
                m_WpfAddressSelectorSST.Multiselect = value;
                m_WpfAddressSelectorVLCT.Multiselect = value;

                foreach (HighlightTabItem w in m_TabControlNodal.Items)
                {
                    FastAddressGridElement fe = w.Content as FastAddressGridElement;
                    if (fe != null)
                    {
                        fe.Multiselect = value;
                    }
                }
            }
        }

        /// <summary>
        /// Only the HPR grid takes this setting; no other grid is affected.
        /// </summary>
        public bool AllowHPR300
        {
            get
            {
                return m_WpfAddressSelectorHPR400.AllowHPR300;
            }
            set
            {
                m_WpfAddressSelectorHPR400.AllowHPR300 = value;
            }
        }

        /// <summary>
        /// Applies to the WB2 and WB2_Plus grids only; the getter reads WB2.
        /// </summary>
        public bool RestrictAddressRanges
        {
            get
            {
                return m_WpfAddressSelectorWB2.RestrictAddressRanges;
            }
            set
            {
                m_WpfAddressSelectorWB2.RestrictAddressRanges = value;
                m_WpfAddressSelectorWB2_Plus.RestrictAddressRanges = value;
            }
        }

        /// <summary>
        /// Also pushed to the two frequency advice elements for the same bands, so their warnings
        /// match the grids.
        /// </summary>
        public bool WarnRestrictAddressRanges
        {
            get
            {
                return m_WpfAddressSelectorWB2.WarnRestrictAddressRanges;
            }
            set
            {
                m_WpfAddressSelectorWB2.WarnRestrictAddressRanges = value;
                m_WpfAddressSelectorWB2_Plus.WarnRestrictAddressRanges = value;
                m_FrequencyAdviceWB2.WarnRestrictAddressRanges = value;
                m_FrequencyAdviceWB2_Plus.WarnRestrictAddressRanges = value;
            }
        }

        /// <summary>
        /// The setter covers WB1, WB2 and WB2_Plus grids and their advice elements, but the getter
        /// reads the WB2 grid.
        /// </summary>
        public bool LMFAddressRanges
        {
            get
            {
                return m_WpfAddressSelectorWB2.LMFAddressRanges;
            }
            set
            {
                m_WpfAddressSelectorWB1.LMFAddressRanges = value;
                m_WpfAddressSelectorWB2.LMFAddressRanges = value;
                m_WpfAddressSelectorWB2_Plus.LMFAddressRanges = value;
                m_FrequencyAdviceWB1.LMFAddressRanges = value;
                m_FrequencyAdviceWB2.LMFAddressRanges = value;
                m_FrequencyAdviceWB2_Plus.LMFAddressRanges = value;
            }
        }

        #endregion

    }

    #region COmmands
    public partial class WpfAddressSelector : UserControl
    {
        /// <summary>
        /// Static, so all selector instances share these commands and their gesture collections.
        /// </summary>
        public static RoutedCommand EscapeCommand = new RoutedCommand();
        public static RoutedCommand OKCommand = new RoutedCommand();
        #endregion
    }
}
