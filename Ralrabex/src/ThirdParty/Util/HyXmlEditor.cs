using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Ralrabex.ThirdParty.Util
{
    /// <summary>
    /// Reads and writes one property class as an XML block with XmlSerializer (its public
    /// read/write members). The class of a block is named by its XmlBasePropertyType.
    /// </summary>
    public class HyXmlEditor
    {
        private readonly string m_strName;

        public HyXmlEditor(string strName)
        {
            m_strName = strName;
        }

        public string Name
        {
            get { return m_strName; }
        }

        /// <summary>
        /// The class that holds a block of the given kind.
        /// </summary>
        public static Type GetPropertyClass(XmlBasePropertyType eType)
        {
            switch (eType)
            {
                case XmlBasePropertyType.HyVersionInfo:
                    return typeof(Ralrabex.UICore.HyReleaseHistoryItem);
                default:
                    return typeof(HyXmlEditor).Assembly.GetType("Ralrabex.UICore.PrintOption." + eType.ToString(), false);
            }
        }

        /// <summary>
        /// A block keeps each simple read/write property as an attribute (one key, one value) and
        /// a property named Content as its text, so that a block holds one closing tag only.
        /// </summary>
        private static XmlAttributeOverrides Overrides(Type type)
        {
            XmlAttributeOverrides overrides = new XmlAttributeOverrides();
            foreach (System.Reflection.PropertyInfo pi in type.GetProperties())
            {
                Type t = pi.PropertyType;
                if (!pi.CanRead || !pi.CanWrite || !(t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(DateTime)))
                    continue;
                XmlAttributes attrs = new XmlAttributes();
                if (pi.Name == "Content")
                    attrs.XmlText = new XmlTextAttribute();
                else
                    attrs.XmlAttribute = new XmlAttributeAttribute();
                overrides.Add(type, pi.Name, attrs);
            }
            return overrides;
        }

        /// <summary>
        /// The object that the XML text holds, or null when it does not hold one of that kind.
        /// </summary>
        public object LoadClassFromXmlString(string strXml, XmlBasePropertyType eType)
        {
            Type type = GetPropertyClass(eType);
            if (type == null || string.IsNullOrEmpty(strXml))
                return null;
            try
            {
                using (StringReader sr = new StringReader(strXml.Trim()))
                    return new XmlSerializer(type, Overrides(type)).Deserialize(sr);
            }
            catch (InvalidOperationException e)
            {
                Ralrabex.UICore.HyTrace.WriteLineError(e.Message);
                return null;
            }
        }

        /// <summary>
        /// The XML block of oObject as UTF-8 bytes, without a declaration, so that blocks can be
        /// written one after another.
        /// </summary>
        public bool SaveClassToXmlMemoryStream(object oObject, ref byte[] outByte)
        {
            outByte = null;
            if (oObject == null)
                return false;

            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true, Encoding = new UTF8Encoding(false) };
            using (MemoryStream ms = new MemoryStream())
            {
                using (XmlWriter xw = XmlWriter.Create(ms, settings))
                {
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    ns.Add("", "");
                    new XmlSerializer(oObject.GetType(), Overrides(oObject.GetType())).Serialize(xw, oObject, ns);
                }
                ms.WriteByte((byte)'\n');
                outByte = ms.ToArray();
            }
            return true;
        }
    }
}
