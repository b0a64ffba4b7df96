/*
 * Wraps a List<T> as a growable array. Its add methods report failure by returning false instead
 * of throwing, and Clear empties and trims the list and then forces a garbage collection.
 */
using System;
using System.Collections.Generic;

namespace ElreVan
{
    public class HySimpleArray<T>
    {
        /// <summary>
        /// 1 &lt;&lt; 17 is 131072, and BLOCK_SIZE_LOG2 is its base-two exponent, so the two must
        /// change together.
        /// </summary>
        internal const int BLOCK_SIZE = 1 << 17;
        internal const int BLOCK_SIZE_LOG2 = 17;

        // Array automatically expands to accomodate capacity.
        // Start at 128 to avoid re-allocations in early expansion.
        public HySimpleArray(int capacity = 128)
        {
            m_Buffer = new List<T>(capacity);
        }

        ~HySimpleArray()
        {
            Clear();
        }

        public int Count { get { return m_Buffer.Count; } }

        public T this[int index] { get { return m_Buffer[index]; } }

        /// <summary>
        /// The uint index is cast to int. A value above int.MaxValue wraps to a negative index,
        /// which the List rejects with ArgumentOutOfRangeException.
        /// </summary>
        public T this[uint index] { get { return m_Buffer[(int)index]; } }

        public bool AddLast(T item)
        {
            try
            {
                m_Buffer.Add(item);
            }
            catch
            {
                return false;
            }

            return true;
        }

        public bool AddRange(T[] items)
        {
            try
            {
                m_Buffer.AddRange(items);
            }
            catch
            {
                return false;
            }

            return true;
        }

        public void Clear()
        {
            // m_Buffer is null when the constructor threw, for example on a negative capacity, and
            // the finalizer still calls Clear.
            if (m_Buffer == null)
                return;

            // After Clear the buffer is empty and trimmed, so later Count, index or add still work.
            m_Buffer.Clear();
            m_Buffer.TrimExcess();

            GC.Collect();
        }

        public T[] ToArray()
        {
            return m_Buffer.ToArray();
        }

        public int Length
        {
            get { return m_Buffer.Count; }
        }

        private List<T> m_Buffer;
    }
}
