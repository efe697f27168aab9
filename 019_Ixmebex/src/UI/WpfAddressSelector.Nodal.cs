using Ixmebex.UIControls;
using System.Windows;

namespace Ixmebex.UI
{
    //Nodal implementation
    public partial class WpfAddressSelector : System.Windows.Controls.UserControl
    {

        /// <summary>
        /// Iterate over all tabs... Set tabs that have a selected child cell, highlighted blue
        /// </summary>
        private void UpdateAllNodalTabBackgroundColors()
        {
            // Re-derives every nodal group highlight from scratch: a tab is highlighted exactly
            // when its grid has at least one selected cell. Errors are ignored.
            try
            {
                foreach (HighlightTabItem w in this.m_TabControlNodal.Items)
                {
                    w.Highlighted = false;
                    FastAddressGridElement fe = w.Content as FastAddressGridElement;
                    if (fe != null)
                    {
                        if (fe.SelectedCells.Count > 0)
                        {
                            w.Highlighted = true;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// When the tabs are resized in width, resize the tab header width for all child items as well
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void M_TabControlNodal_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The width is divided by 16, one share for each nodal group tab, so that all the
            // group headers fit together.
            var nw = m_TabControlNodal.ActualWidth / 16;

            foreach (HighlightTabItem h in this.m_TabControlNodal.Items)
            {
                h.MinWidth = nw;
            }
        }
    }
}
