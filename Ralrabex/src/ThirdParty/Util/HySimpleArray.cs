/*
 * Wraps a List<T> as an append-only array read by index. Items go in through AddLast or AddRange
 * and come out through the two indexers or ToArray, while Count and Length both report the list's
 * count. Clear empties and trims the list and forces a garbage collection, and the finalizer calls
 * Clear as well.
 */
using System;
using System.Collections.Generic;
using Ralrabex.UICore;

namespace Ralrabex.ThirdParty.Util
{
    public class HySimpleArray<T>
    {
        /// <summary>
        /// 131072 equals 2 to the power 17, so BLOCK_SIZE and BLOCK_SIZE_LOG2 must stay paired.
        /// </summary>
        internal const int BLOCK_SIZE = 131072;
        internal const int BLOCK_SIZE_LOG2 = 17;

        private List<T> m_Buffer;

        public HySimpleArray(int capacity = 128)
        {
            m_Buffer = new List<T>(capacity);
        }

        ~HySimpleArray()
        {
            Clear();
        }

        public int Count
        {
            get
            {
                return m_Buffer.Count;
            }
        }

        public T this[int index]
        {
            get
            {
                return m_Buffer[index];
            }
        }

        /// <summary>
        /// The cast turns values above int.MaxValue negative, and the list then throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public T this[uint index]
        {
            get
            {
                return m_Buffer[(int)index];
            }
        }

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

        /// <summary>
        /// A null array makes List.AddRange throw, which is caught and returned as false.
        /// </summary>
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
            if (m_Buffer != null)
            {
                m_Buffer.Clear();
                // The emptied list is kept and trimmed, so Count, Length, the indexers, ToArray
                // and the Add methods still work after Clear.
                m_Buffer.TrimExcess();
            }
            GC.Collect();
        }

        public T[] ToArray()
        {
            return m_Buffer.ToArray();
        }

        public int Length
        {
            get
            {
                return m_Buffer.Count;
            }
        }
    }
}
