using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;

namespace Ralrabex.ThirdParty.Util
{
    /// <summary>
    /// The items that CustomSerializer loaded in this run, for the run-time data viewer.
    /// </summary>
    public static class HyRuntimeCollectUtil
    {
        public static List<SerializeItem> m_Models = new List<SerializeItem>();
    }

    /// <summary>
    /// One node of the tree that CustomSerializer keeps of an object: its name as the path of
    /// field names from the root ("Root:field:subfield"), its type, and either its value (fields
    /// of value type that a type converter writes as text) or the nodes of its own fields (fields
    /// of class type). Strings, delegates and collections are left out, and an object met twice is
    /// kept once.
    /// The file that CustomSerializer writes is its 8-byte signature, the size of the node table,
    /// the node table (CreateDataElement) and any raw data after it.
    /// </summary>
    public class SerializeItem
    {
        private const int MAX_DEPTH = 4;

        public string m_strName;
        public Type m_Type;
        public object m_Value;
        public List<SerializeItem> m_Childs;
        public byte[] m_RawData;
        private byte[] m_DataElement;

        public void SetObject<T>(T data)
        {
            m_Type = data == null ? typeof(T) : data.GetType();
            m_strName = m_Type.Name;
            m_Value = null;
            m_Childs = new List<SerializeItem>();
            if (data != null)
                AddChilds(this, data, 1, new HashSet<object>(new ReferenceComparer()));
        }

        private void AddChilds(SerializeItem parent, object obj, int depth, HashSet<object> visited)
        {
            if (!visited.Add(obj))
                return;

            foreach (FieldInfo field in obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                Type type = field.FieldType;
                string strName = parent.m_strName + ":" + field.Name;
                if (type.IsValueType)
                {
                    TypeConverter conv = TypeDescriptor.GetConverter(type);
                    if (conv.CanConvertTo(typeof(string)) && conv.CanConvertFrom(typeof(string)))
                        parent.m_Childs.Add(new SerializeItem { m_strName = strName, m_Type = type, m_Value = field.GetValue(obj) });
                }
                else if (type.IsClass && type != typeof(string) && !typeof(Delegate).IsAssignableFrom(type) && !IsSystemTypeArray(type) && depth < MAX_DEPTH)
                {
                    object value = field.GetValue(obj);
                    if (value == null || (value.GetType().Namespace ?? "").StartsWith("System"))
                        continue;
                    SerializeItem child = new SerializeItem { m_strName = strName, m_Type = value.GetType(), m_Childs = new List<SerializeItem>() };
                    AddChilds(child, value, depth + 1, visited);
                    parent.m_Childs.Add(child);
                }
            }
        }

        /// <summary>
        /// Arrays and collections: their elements are not fields, so the tree does not go into
        /// them.
        /// </summary>
        public bool IsSystemTypeArray(Type type)
        {
            return type.IsArray || (type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type));
        }

        /// <summary>
        /// Encodes the tree into the node table that WriteAllNode writes.
        /// </summary>
        public void CreateDataElement()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms, Encoding.UTF8))
                    WriteNode(bw, this);
                m_DataElement = ms.ToArray();
            }
        }

        private static void WriteNode(BinaryWriter bw, SerializeItem item)
        {
            bw.Write(item.m_strName ?? "");
            bw.Write(item.m_Type != null ? item.m_Type.AssemblyQualifiedName : "");
            bool bHasValue = item.m_Childs == null;
            bw.Write(bHasValue);
            if (bHasValue)
            {
                bw.Write(item.m_Value == null ? "" : TypeDescriptor.GetConverter(item.m_Type).ConvertToInvariantString(item.m_Value));
                return;
            }
            bw.Write(item.m_Childs.Count);
            foreach (SerializeItem child in item.m_Childs)
                WriteNode(bw, child);
        }

        /// <summary>
        /// Appends the size of the node table and the table to the file.
        /// </summary>
        public bool WriteAllNode(string strFilePath)
        {
            if (m_DataElement == null)
                return false;
            try
            {
                using (FileStream fs = new FileStream(strFilePath, FileMode.Append, FileAccess.Write))
                {
                    fs.Write(BitConverter.GetBytes((uint)m_DataElement.Length), 0, 4);
                    fs.Write(m_DataElement, 0, m_DataElement.Length);
                }
                return true;
            }
            catch (IOException e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the tree from the node table in arbtHeader at pos; pos is left after it.
        /// </summary>
        public void RestoreAllNode(ref byte[] arbtHeader, ref int pos)
        {
            using (MemoryStream ms = new MemoryStream(arbtHeader))
            using (BinaryReader br = new BinaryReader(ms, Encoding.UTF8))
            {
                ms.Position = pos;
                SerializeItem root = ReadNode(br);
                m_strName = root.m_strName;
                m_Type = root.m_Type ?? m_Type;
                m_Value = root.m_Value;
                m_Childs = root.m_Childs;
                pos = (int)ms.Position;
            }
        }

        private static SerializeItem ReadNode(BinaryReader br)
        {
            SerializeItem item = new SerializeItem();
            item.m_strName = br.ReadString();
            string strType = br.ReadString();
            item.m_Type = strType.Length > 0 ? Type.GetType(strType, false) : null;
            if (br.ReadBoolean())
            {
                string strValue = br.ReadString();
                if (item.m_Type != null)
                    item.m_Value = TypeDescriptor.GetConverter(item.m_Type).ConvertFromInvariantString(strValue);
                return item;
            }
            int nCount = br.ReadInt32();
            item.m_Childs = new List<SerializeItem>(nCount);
            for (int i = 0; i < nCount; i++)
            {
                SerializeItem child = ReadNode(br);
                // A node whose type this program no longer has cannot be assigned.
                if (child.m_Type != null)
                    item.m_Childs.Add(child);
            }
            return item;
        }

        /// <summary>
        /// Keeps whatever follows the node table, from the stream's position to its end.
        /// </summary>
        public void LoadAllRawDataFromFileStream(ref FileStream fstream)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                fstream.CopyTo(ms);
                m_RawData = ms.ToArray();
            }
        }

        private class ReferenceComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object obj) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj); }
        }
    }
}
