using Ixmebex.UI;
using System.Collections.Generic;

namespace Ixmebex.UI
{
    /// <summary>
    /// Event arg used to notify when a user updates the current selection of address view groups and address cells
    /// </summary>
    public class SelectedGroupAndAddressCells
    {
        public SelectedGroupAndAddressCells(int group, List<AddressCell> cells)
        {
            Group = group;
            // The list reference is kept as passed, so later changes by the caller show through
            // this object.
            Cells = cells;
        }
        public int Group { get; }
        public List<AddressCell> Cells { get; }
    }
}
