/*
 * Saves objects to, and loads them from, a binary file that begins with an 8-byte signature. On
 * save, the signature is written first, then a SerializeItem tree is built from the object and
 * writes its nodes. On load, the signature is checked, a length-prefixed header is read into a
 * fresh tree, and its values are copied into the target through reflection; the tree is then added
 * to HyRuntimeCollectUtil.m_Models. The m_Item field carries the tree between these steps and is
 * replaced on every save or load. A small generic key/value pair class sits alongside.
 */
namespace Ralrabex.ThirdParty.Util
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	
	public class CustomSerializer
	{
		/// <summary>
		/// Tree from the most recent save or load; SerializeObject and LoadSerializeData replace
		/// it, and later steps read it.
		/// </summary>
		private SerializeItem m_Item;
		//serializer's signature
		public byte[] m_Signature = { (byte)'C', (byte)'U', (byte)'B', (byte)'I', (byte)'D', (byte)'U', (byte)'M', (byte)'P' };
		
		public CustomSerializer()
		{
			m_Item = new SerializeItem();
		}
		
		/// <summary>
		/// A header length of zero is reported the same way as a failure, so such a file is
		/// rejected here.
		/// </summary>
		public bool LoadObjectFromFile<T>(T data, string strFilePath)
		{
		    //check signature
			if (!CheckSignature(m_Signature, strFilePath)) {
				return false;
			}
			//load xml portion
			if (LoadSerializeData<T>(strFilePath, ref data) == 0) {
				return false;
			}
			AssignValues<T>(ref data, ref m_Item);
			// Each successful load appends its tree, so loading the same file twice adds two
			// entries.
			HyRuntimeCollectUtil.m_Models.Add(m_Item);
		    return true;
        }

		private bool AssignValues<T>(ref T data, ref SerializeItem item) {
			AssignItem<T>(ref data, item);
			return true;
		}
		
		/// <summary>
		/// Resolves a colon-separated name against the object's fields. For "Root:x" on an object
		/// with an int field x, the first segment is stripped, x matches the second segment,
		/// fieldObj receives its value and the FieldInfo is returned. Class fields are searched
		/// recursively with the remaining name. A name with no colon sets fieldObj to obj and
		/// returns null, as do errors after printing them.
		/// </summary>
		private FieldInfo GetFieldInfoFromFullHierarchyFieldName<T>(T obj, ref Object fieldObj, string strFullHierarchyFieldName) {
			
			try {
				Type serializeObjectType = obj.GetType();
				string[] nameNodes = strFullHierarchyFieldName.Split(':');
				if (nameNodes.Length>1) {
					strFullHierarchyFieldName = strFullHierarchyFieldName.Replace(nameNodes[0] + ":", "");
					foreach(FieldInfo field in serializeObjectType.GetFields(BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic)) {
						if (field.FieldType.IsClass && m_Item.IsSystemTypeArray(field.FieldType) == false) {
							object fieldValue = field.GetValue(obj);
							if (fieldValue == null) {
								if (field.FieldType != typeof(System.String)) {
									// Builds an instance without running constructors so the
									// recursion has fields to walk; it is not stored back into
									// obj.
									fieldValue = FormatterServices.GetUninitializedObject(field.FieldType);
								} else {
									fieldValue = "";
								}
							}
							FieldInfo nestedField = GetFieldInfoFromFullHierarchyFieldName<object>(fieldValue, ref fieldObj,  strFullHierarchyFieldName);
							if (nestedField != null) {
								return nestedField;
							}
						}
						else if (field.FieldType.IsValueType) {
							if (nameNodes[1] == field.Name)
							{
								fieldObj = field.GetValue(obj);
								return field;
							}
						}
					}
				} else {
					fieldObj = obj;
					return null;
				}
			} catch(Exception ex) {
				Console.WriteLine(ex.Message);
			}
			return null;
		}

		/// <summary>
		/// Value-type children are set directly on data, while class-type children recurse into
		/// fieldObj, which is shared across loop iterations.
		/// </summary>
		private void AssignItem<T>(ref T data, SerializeItem item) {
			if (item == null) {
				return;
			}
			Type type = data.GetType();
			object fieldObj = null;

			if (item.m_Childs != null) {
				foreach(SerializeItem childItem in item.m_Childs) {
					if (childItem.m_Type.IsValueType) {
						//find variable
						FieldInfo field = GetFieldInfoFromFullHierarchyFieldName<T>(data, ref fieldObj,  childItem.m_strName);
						Console.WriteLine("node (value) : " + childItem.m_strName);
						if (field != null) {
							Console.WriteLine(childItem.m_strName);
							field.SetValue(data, childItem.m_Value);
						}
					} else if (childItem.m_Type.IsClass) {
						//find variable
						FieldInfo field = GetFieldInfoFromFullHierarchyFieldName<T>(data, ref fieldObj, childItem.m_strName);
						Console.WriteLine("node(class):" + childItem.m_strName);
						if (field != null) {
							if (fieldObj == null) {
								fieldObj = Activator.CreateInstance(childItem.m_Type);
							}
							AssignItem<Object>(ref fieldObj, childItem);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Seeks to the given offset and lets m_Item read the rest of the stream.
		/// </summary>
		private bool LoadRawData(string strFilePath, uint nRawPosition) {
			FileStream fstream = null;
			try {
				fstream = new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
				fstream.Seek((long)nRawPosition, SeekOrigin.Begin);			
				if (m_Item != null) {
					m_Item.LoadAllRawDataFromFileStream(ref fstream);
				}
				fstream.Close();
			}
			catch (Exception e) 
			{
				if (fstream != null)
				{
					fstream.Close();
				}
				Console.WriteLine(e.Message);
				return false;
			}

			return false;
		}
		
		/// <summary>
		/// The order matters: FileMode.Create truncates any existing file while writing the
		/// signature, and then the tree is built and CreateDataElement runs before WriteAllNode.
		/// </summary>
		public bool SaveObjectToFile<T>(T target, string strFilePath) 
		{
			//store item into bytes
			if (!WriteCustomFormatSignature(m_Signature, strFilePath)) {
			    return false;
			}
			if (!SerializeObject<T>(target, strFilePath)) {
				return false;
			}
			m_Item.CreateDataElement();
			if (!m_Item.WriteAllNode(strFilePath)) {
				return false;
			}
			return true;
		}
		
		public bool SerializeObject<T>(T target, string strFilepath) {
			try {
				m_Item = new SerializeItem();
				m_Item.SetObject<T>(target);
			} catch (Exception e) {
				Console.WriteLine(e.Message);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// If the file is shorter than 8 bytes, the unread buffer bytes stay zero and cannot match
		/// the signature.
		/// </summary>
		private bool CheckSignature(byte[] arbtSignature, string strFilePath) 
		{
			FileStream fstream = null;
			byte[] arbtRead = new byte[8];

			try {
				fstream = new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.None);
				fstream.Read(arbtRead, 0, 8);
				fstream.Close();
				if (arbtRead.SequenceEqual(arbtSignature)) {
					return true;
				}
				return false;
			} catch (Exception e) {
				if (fstream != null) {
					fstream.Close();
				}
				Console.WriteLine(e.Message);
				return false;
			}
		}

		/// <summary>
		/// Expected layout is the signature at bytes 0–7, then a uint32 header length in machine
		/// byte order at bytes 8–11, then the header. Returns that length, or 0 on failure.
		/// </summary>
		private uint LoadSerializeData<T>(string strFilePath, ref T data) 
		{
			FileStream fstream = null;
			try {
				fstream = new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
				fstream.Seek(8, SeekOrigin.Begin);
				
				byte[] arbtBuffer = new byte[4];
				fstream.Read(arbtBuffer, 0, 4);
				uint nXmlSize = BitConverter.ToUInt32(arbtBuffer, 0);
				
				// Rejects lengths larger than the bytes after the 12-byte prefix; a 100-byte file
				// allows at most 88.
				if ((long)nXmlSize > fstream.Length - 12) {
					fstream.Close();
					Console.WriteLine("Header size exceeds file length.");
					return 0;
				}
				
				fstream.Seek(12, SeekOrigin.Begin);
		        
				byte[] arbtHeader = new byte[nXmlSize];
				fstream.Read(arbtHeader, 0, (int)nXmlSize);
				
				int pos = 0;
				// The tree is shaped from the target first so RestoreAllNode can fill it, reading
				// from position 0 of the header buffer.
				m_Item = new SerializeItem();
				m_Item.SetObject<T>(data);
				m_Item.RestoreAllNode(ref arbtHeader, ref pos);
				fstream.Close();
				return nXmlSize;
			} catch (Exception e) {
				
				if (fstream != null) {
					fstream.Close();
				}
				
				Console.WriteLine(e.Message);
				return 0;
			}
		}

		private bool WriteCustomFormatSignature(byte[] arbtSignature, string strFilepath) {
			FileStream fstream = null;
			try
			{
				fstream = new FileStream(strFilepath, FileMode.Create, FileAccess.Write, FileShare.None);
				fstream.Write(arbtSignature, 0, arbtSignature.Length);
				fstream.Close();
			} catch (Exception e) {
				if (fstream != null) {
					fstream.Close();
				}

				Console.WriteLine(e.Message);
				return false;
			}
			return true;
		}		
	};

	/// <summary>
	/// Generic key-value pair template
	/// </summary>
	/// <typeparam name="T">key</typeparam>
	/// <typeparam name="U">value</typeparam>
	public class HyPair<T, U>
	{
		public HyPair() {}
		/// <summary>
		/// The parameterless constructor leaves both Key and Value at their defaults.
		/// </summary>
		public HyPair(T key, U value)
		{
			Key = key;
			Value = value;
		}
		
		public T Key { get; set; }
		public U Value { get; set; }
	};
}
