/*
 * Holds two BaseUIDs in a fixed order and compares pairs by both, position by position, with the
 * == and != operators and Equals agreeing, null included.
 */
using System;

namespace Ixmebex.UID
{
    /// <summary>
    /// Mutable: either UID can be reassigned, which changes the hash of a pair already stored in a
    /// hashed collection.
    /// </summary>
    public class UIDPair
    {
        private BaseUID m_uid1;
        private BaseUID m_uid2;

        /// <summary>
        /// Leaves both UIDs null.
        /// </summary>
        public UIDPair()
        {
        }

        public UIDPair(BaseUID uid1, BaseUID uid2)
        {
            m_uid1 = uid1;
            m_uid2 = uid2;
        }

        public BaseUID UID1
        {
            get
            {
                return m_uid1;
            }
            set
            {
                m_uid1 = value;
            }
        }

        public BaseUID UID2
        {
            get
            {
                return m_uid2;
            }
            set
            {
                m_uid2 = value;
            }
        }

        /// <summary>
        /// Casting to object avoids calling this operator recursively; when A is null, the result
        /// is true only if B is null too.
        /// </summary>
        public static bool operator ==(UIDPair A, UIDPair B)
        {
            if ((object)A != null)
                return A.Equals(B);
            else
                return (object)B == null;
        }

        public static bool operator !=(UIDPair A, UIDPair B)
        {
            return !(A == B);
        }

        public override bool Equals(object o)
        {
            UIDPair other = o as UIDPair;
            // other is typed UIDPair, so this calls the == operator above with A null, which gives
            // a plain reference test on other without calling Equals.
            if (null == other)
                return false;
            // Order matters: (a, b) does not equal (b, a).
            return ((m_uid1 == other.UID1) && (m_uid2 == other.UID2));
        }
        /// <summary>
        /// A null UID counts as 1. XOR is symmetric, so (a, b) and (b, a) hash alike although they
        /// are unequal, and any pair whose two hashes match, such as both null (1 ^ 1), hashes to
        /// 0.
        /// </summary>
        public override int GetHashCode()
        {
            int hash1 = 1;
            if (m_uid1 != null)
            {
                hash1 = m_uid1.GetHashCode();
            }

            int hash2 = 1;
            if (m_uid2 != null)
            {
                hash2 = m_uid2.GetHashCode();
            }

            return (hash1 ^ hash2);
        }
    }
}
