/*
 * Hands out unique uint ids from one process-wide table, keyed by the id's decimal string and
 * guarded by a single lock. GenId scans upward from 100 for the first free id, and Remove frees
 * one, so freed ids are reused. Example: with 100 and 101 taken and 100 removed, the next GenId
 * returns 100.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Ralrabex.Engine3D.Model3D
{
    public static class HyIdAllocator
    {
        private static Dictionary<string, uint> dic = new Dictionary<string, uint>();
        private static object mMonitor = new object();

        private static string MakeKey(uint id)
        {
            return "" + id;
        }
        /// <summary>
        /// Does not lock; callers hold mMonitor.
        /// </summary>
        private static bool IsAllocated(string key)
        {
            if (dic.ContainsKey(key))
            {
                return true;
            }
            return false;
        }


        public static bool IsAllocated(uint id)
        {
            lock (mMonitor)
            {
                return IsAllocated(MakeKey(id));
            }
        }

        public static uint GenId()
        {
            // reserve
            uint id = 100;
            String key = MakeKey(id);
            Monitor.Enter(mMonitor);

            while (IsAllocated(key))
            {
                id++;
                key = MakeKey(id);
            }
            dic.Add(key, id);
            Monitor.Exit(mMonitor);
            return id;
        }

        public static void Remove(uint id)
        {
            String key = MakeKey(id);
            Monitor.Enter(mMonitor);
            if (IsAllocated(key))
            {
                dic.Remove(key);
            }
            Monitor.Exit(mMonitor);
        }
    }
}
