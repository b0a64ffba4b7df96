/*
 * Hands out unique uint ids starting at 100, recording each in a static dictionary keyed by the
 * id's decimal string and guarded by one shared lock object. GenId scans upward from 100 for the
 * first id not yet recorded, so ids freed through Remove are handed out again.
 */
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Ralrabex.Engine3D.Interfaces;
using Ralrabex.Engine3D.Structs;
using System.Collections.Generic;


namespace Ralrabex.Engine3D.Model3D {
    public static class HyIdAllocator {
        #region Private
        public static readonly object m_objSync = new object();
        private static Dictionary<string, uint> dic = new Dictionary<string, uint>();

        private static string MakeKey(uint id) {
            return id.ToString();
        }

        private static bool IsAllocated(string key) {
            lock (m_objSync) {
                if (dic.ContainsKey(key)) return true;
                return false;
            }
        }

        #endregion

        public static bool IsAllocated(uint id) {
            return IsAllocated(MakeKey(id));
        }

        public static uint GenId() {
            uint id = 100;
            string key = MakeKey(id);
            lock (m_objSync) {
                // Calling IsAllocated here takes m_objSync a second time on the same thread, which
                // a C# lock allows.
                while (IsAllocated(key)) {
                    key = MakeKey(++id);
                }
                dic.Add(key, id);
            }
            return id;
        }

        public static void Remove(uint id) {
            string key = MakeKey(id);
            if (IsAllocated(key)) {
                lock (m_objSync) {
                    dic.Remove(key);
                }
            }
        }
    }
}
