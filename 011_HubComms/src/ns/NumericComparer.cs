/*
 * Adapts StringLogicalComparer to the non-generic IComparer so Array.Sort can order port numbers.
 * Any pair with a non-string compares as -1.
 */
using System.Collections.Generic;
using System.Collections;
using ns;

namespace ns
{
    public class NumericComparer: IComparer
    {
        public NumericComparer()
        {

        }
        public int Compare(object x, object y)
        {
            if (x is string && y is string)
            {
                return StringLogicalComparer.Compare((string)x, (string)y);
            }
            else
            {
                return -1;
            }
        }

    }
}
