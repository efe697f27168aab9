/*
 * Wraps a List<T> and uses that list as its own lock object, so each member call is atomic but a
 * sequence of calls is not: another thread's Clear can run between a Count and the indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ixmebex.HubHelper
{
    /// <summary>
    /// A list that may be used from several threads: each call takes the lock, and enumeration
    /// walks a copy.
    /// </summary>
    public class LockingList<T> : IEnumerable<T>
    {
        private readonly List<T> m_List = new List<T>();

        public T this[int index]
        {
            get { lock (m_List) { return m_List[index]; } }
            set { lock (m_List) { m_List[index] = value; } }
        }

        public int Count
        {
            get { lock (m_List) { return m_List.Count; } }
        }

        public void Add(T item) { lock (m_List) { m_List.Add(item); } }

        public void AddRange(IEnumerable<T> items)
        {
            // Copies the items before locking, so a lazy or slow source is enumerated outside the
            // lock.
            T[] copy = new List<T>(items).ToArray();
            lock (m_List) { m_List.AddRange(copy); }
        }

        public void Clear() { lock (m_List) { m_List.Clear(); } }
        /// <summary>
        /// match runs under the lock, so if it waits on another thread that uses this list, both
        /// threads block.
        /// </summary>
        public bool Exists(Predicate<T> match) { lock (m_List) { return m_List.Exists(match); } }
        public T Find(Predicate<T> match) { lock (m_List) { return m_List.Find(match); } }
        public bool Remove(T item) { lock (m_List) { return m_List.Remove(item); } }
        public T[] ToArray() { lock (m_List) { return m_List.ToArray(); } }

        public void ForEach(Action<T> action)
        {
            // Runs action on a snapshot without the lock, so action may change the list, and items
            // added meanwhile are not visited.
            foreach (T item in ToArray())
            {
                action(item);
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return ((IEnumerable<T>)ToArray()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
