/*
 * Compares strings in a natural order: each run of digits counts as one number, so "2" sorts
 * before "10", and letters compare without regard to case. Compare walks both strings with one
 * index each and hands digit runs to CompareNum. CompareNum uses ScanNumEnd to find where each run
 * and its leading zeros end, then moves the indexes to the run's last digit. Null and empty
 * strings sort first.
 */
using System;

namespace ns
{
    public class StringLogicalComparer
    {
        public static int Compare(string s1, string s2)
        {
            if ((s1 == null) && (s2 == null))
            {
                return 0;
            }
            else if (s1 == null)
            {
                return -1;
            }
            else if (s2 == null)
            {
                return 1;
            }
            //now both strings are not null.

            if ((s1.Equals(string.Empty)) && (s2.Equals(string.Empty)))
            {
                return 0;
            }
            else if (s1.Equals(string.Empty))
            {
                return -1;
            }
            else if (s2.Equals(string.Empty))
            {
                return 1;
            }

            // Despite the names, these test for a letter or a digit. A string that opens with
            // either sorts after one that opens with punctuation or a space, so "a" comes after
            // "-z".
            bool sIsDigit = Char.IsLetterOrDigit(s1, 0);
            bool tIsDigit = Char.IsLetterOrDigit(s2, 0);

            if (sIsDigit && !tIsDigit)
            {
                return 1;
            }
            else if (!sIsDigit && tIsDigit)
            {
                return -1;
            }

            int ix1 = 0, ix2 = 0, result;

            do
            {
                bool thisCharIsDigit = Char.IsDigit(s1, ix1);
                bool thatCharIsDigit = Char.IsDigit(s2, ix2);

                if (!thisCharIsDigit && !thatCharIsDigit)
                {
                    bool thisCharIsLetter = Char.IsLetter(s1, ix1);
                    bool thatCharIsLetter = Char.IsLetter(s2, ix2);

                    // Two letters compare without regard to case, so "a" equals "A". Two other
                    // non-digits compare by character code, and a non-letter sorts before a
                    // letter.
                    if ((thisCharIsLetter && thatCharIsLetter) || !(thisCharIsLetter || thatCharIsLetter))
                    {
                        if (thisCharIsLetter && thatCharIsLetter)
                        {
                            result = Char.ToLower(s1[ix1]).CompareTo(Char.ToLower(s2[ix2]));
                        }
                        else
                        {
                            result = s1[ix1].CompareTo(s2[ix2]);
                        }

                        if (result != 0)
                        {
                            return result;
                        }
                    }
                    else if (!thisCharIsLetter && thatCharIsLetter)
                    {
                        return -1;
                    }
                    else if (thisCharIsLetter && !thatCharIsLetter)
                    {
                        return 1;
                    }
                }
                else if (thisCharIsDigit && thatCharIsDigit)
                {
                    result = StringLogicalComparer.CompareNum(s1, ref ix1, s2, ref ix2);

                    if (result != 0)
                    {
                        return result;
                    }
                }
                else if (thisCharIsDigit)
                {
                    return -1;
                }
                else if (thatCharIsDigit)
                {
                    return 1;
                }

                // After CompareNum both indexes rest on the last digit of their runs, so this step
                // moves past numbers that may differ in length.
                ix1++;
                ix2++;

                // When one string runs out first, it sorts first, so "ab" comes before "abc".
                if ((ix1 >= s1.Length) && (ix2 >= s2.Length))
                {
                    return 0;
                }
                else if (ix1 >= s1.Length)
                {
                    return -1;
                }
                else if (ix2 >= s2.Length)
                {
                    return 1;
                }
            } while (true);
        }

        /// <summary>
        /// Numbers compare first by their count of digits after leading zeros, then digit by digit,
        /// then by total length. For "2" against "10", 1 significant digit is fewer than 2, so the
        /// result is -1. For "007" against "7", the digit 7 ties and the longer run with leading
        /// zeros sorts first, giving -1.
        /// </summary>
        private static int CompareNum(string s1, ref int i1, string s2, ref int i2)
        {
            int nzStart1 = i1,
                nzStart2 = i2;			// nzStart - Non zero Start
            int end1 = i1,
                end2 = i2;

            StringLogicalComparer.ScanNumEnd(s1, i1, ref end1, ref nzStart1);
            StringLogicalComparer.ScanNumEnd(s2, i2, ref end2, ref nzStart2);

            int start1 = i1;
            i1 = (end1 - 1);
            int start2 = i2;
            i2 = (end2 - 1);

            int nzLength1 = end1 - nzStart1;
            int nzLength2 = end2 - nzStart2;

            if (nzLength1 < nzLength2)
            {
                return -1;
            }
            else if (nzLength1 > nzLength2)
            {
                return 1;
            }

            // j2 steps with j1 because both significant lengths are equal here. An all-zero run
            // has length 0 and skips the loop.
            for (int j1 = nzStart1, j2 = nzStart2; j1 <= i1; j1++, j2++)
            {
                int result = s1[j1].CompareTo(s2[j2]);

                if (result != 0)
                {
                    return result;
                }
            }

            int length1 = end1 - start1;
            int length2 = end2 - start2;

            if (length1 == length2)
            {
                return 0;
            }
            else if (length1 > length2)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Sets end to one past the last digit of the run that begins at start, and nzStart to its
        /// first non-zero digit. For "0040x" from index 0, nzStart is 2 and end is 4. A run of only
        /// zeros leaves nzStart equal to end.
        /// </summary>
        private static void ScanNumEnd(string s, int start, ref int end, ref int nzStart)
        {
            nzStart = start;
            end = start;
            bool countZeros = true;

            while (Char.IsDigit(s, end))
            {
                if (countZeros && s[end].Equals('0'))
                {
                    nzStart++;
                }
                else
                {
                    countZeros = false;
                }

                end++;

                // Stops at the end of the string, since Char.IsDigit throws for an index past it.
                if (end >= s.Length)
                {
                    break;
                }
            }
        }
    }
}
