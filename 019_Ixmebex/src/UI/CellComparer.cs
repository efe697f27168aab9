/*
 * Sorts AddressCell items in ascending order of the integer each returns from AddressAsNumber.
 */
using System;
using System.Collections.Generic;
namespace Ixmebex.UI
{
    public class CellComparer : IComparer<AddressCell>
    {
        public int Compare(AddressCell a, AddressCell b)
        {
            // A null on either side throws rather than being ordered first or last.
            if(a == null || b == null)
                throw new ArgumentException();

            int _a = a.AddressAsNumber();
            int _b = b.AddressAsNumber();

            if(_a < _b)
                return -1;
            else if(_a > _b)
                return 1;
            else
                return 0;
        }
    }
}
