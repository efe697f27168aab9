/*
 * Pairs a display name with a BaseUID, treating two pairs as equal only when both parts match, and
 * supplies a comparer that orders pairs by name. Equals, GetHashCode and the == and != operators
 * all use both fields, and the operators handle null explicitly.
 */
using System.Collections.Generic;
using System;

namespace Ixmebex.UID
{
    /// <summary>
    /// Uses culture-sensitive string.Compare on Name only, so pairs with equal names compare as 0
    /// whatever their UIDs, and a null Name sorts first.
    /// </summary>
    public class NameUIDPairSorter : IComparer<NameUIDPair>
    {
        public int Compare(NameUIDPair a, NameUIDPair b)
        {
            return string.Compare(a.Name, b.Name);
        }
    }

    [Serializable]
	public class NameUIDPair
	{
        private BaseUID m_UID;
        /// <summary>
        /// Starts as an empty string, though either constructor can store null.
        /// </summary>
        private string m_Name = "";

        // Allow changes to Name after construction.
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public BaseUID UID
        {
            get { return m_UID; }
            set { m_UID = value; }
        }

        public NameUIDPair(string name, BaseUID id)
        {
            m_Name = name;
            m_UID = id;
        }

        /// <summary>
        /// Same as the other constructor, with the arguments in the opposite order.
        /// </summary>
        public NameUIDPair( BaseUID id, string name)
        {
            m_Name = name;
            m_UID = id;
        }

        public override string ToString()
        {
            return Name;
        }

        // override object.GetHashCode
        public override int GetHashCode()
        {
            // XOR of the two hashes, with a null part counting as 0. Name and UID are settable, so
            // a pair's hash changes if they are edited while it sits in a hash-based collection.
            return ((Name == null ? 0 : Name.GetHashCode()) ^ ((object)this.UID == null ? 0 : this.UID.GetHashCode()));
        }

        // override object.Equals
        public override bool Equals(object obj)
        {
            NameUIDPair item = obj as NameUIDPair;
            // The cast makes this a plain null test instead of a call to this class's own ==
            // operator.
            if ((object)item == null)
            {
                return false;
            }
            if (this.Name == item.Name && this.UID == item.UID)
            {
                return true;
            }

            return false;
        }
        
        // overrides

        public static bool operator ==(NameUIDPair lhs, NameUIDPair rhs)
        {
            bool areEqual = false;

            // Static object.Equals(x, null) is true only when x is null, so the branches cover
            // both null, one null, and neither null.
            if (object.Equals(lhs, null))
            {
                if (object.Equals(rhs, null))
                {
                    areEqual = true;
                }
                else
                {
                    areEqual = false;
                }
            }
            else if (object.Equals(rhs, null))
            {
                areEqual = false;
            }
            else
            {
                areEqual = (lhs.Name == rhs.Name) && (lhs.UID == rhs.UID);
            }
                return areEqual;
        }

        public static bool operator !=(NameUIDPair lhs, NameUIDPair rhs)
        {
            bool areEqual = false;

            if (object.Equals(lhs, null))
            {
                if (object.Equals(rhs, null))
                {
                    areEqual = false;
                }
                else
                {
                    areEqual = true;
                }
            }
            else if (object.Equals(rhs, null))
            {
                areEqual = true;
            }
            else
            {
                // The exact negation of ==, so for any two pairs exactly one of the operators
                // returns true.
                areEqual = (lhs.Name != rhs.Name) || (lhs.UID != rhs.UID);
            }

            return areEqual;
        }
	}


}
