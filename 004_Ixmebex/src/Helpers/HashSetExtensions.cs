/*
 * Extension methods that test a HashSet against several candidate values, stopping at the first
 * match or the first miss.
 */
using System;
using System.Collections.Generic;

// Usage:
// bool r1 = s_FieldSets_for_Lupdate_registration.ContainsAny("mpc", "rpc", "bmp", "trp");

// from https://stackoverflow.com/a/10493805

namespace Ixmebex.Helpers
{
    public static class HashSetExtensions
    {
        /// <summary>
        /// Returns true at the first candidate found in the set; with no candidates it returns
        /// false.
        /// </summary>
        public static bool ContainsAny<T>(this HashSet<T> hashSet, params T[] listOfThingsToContain)
        {
            foreach (var item in listOfThingsToContain)
            {
                if (hashSet.Contains(item)) return true;
            }
            return false;
        }

        /// <summary>
        /// Same check for any sequence, which is enumerated only until a match is found.
        /// </summary>
        public static bool ContainsAny<T>(this HashSet<T> hashSet, IEnumerable<T> listOfThingsToContain)
        {
            foreach (var item in listOfThingsToContain)
            {
                if (hashSet.Contains(item)) return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false at the first missing candidate, so an empty argument list yields true.
        /// </summary>
        public static bool ContainsAll<T>(this HashSet<T> hashSet, params T[] listOfAllThingsToContain)
        {
            foreach (var item in listOfAllThingsToContain)
            {
                if (!hashSet.Contains(item)) return false;
            }
            return true;
        }


    }
}
