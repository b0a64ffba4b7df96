/*
 * Converts strings, booleans, 32-bit integers, floats and float or uint arrays into protobuf
 * ByteString values. The public convert(string, Object) picks one of the private overloads from a
 * type tag, and the two public array methods copy element bytes directly. Null or empty strings,
 * null or empty arrays and unknown tags yield ByteString.Empty.
 */
using Google.Protobuf;
using System;
using System.Text;

namespace Ralrabex.ThirdParty.Util
{
    class HyByteStringUtil
    {
        static ByteString convert(string str)
        {
            if (String.IsNullOrEmpty(str))
            {
                return ByteString.Empty;
            }

            return ByteString.CopyFromUtf8(str);
        }

        static ByteString convert(string str, Encoding encoding)
        {
            if (String.IsNullOrEmpty(str))
            {
                return ByteString.Empty;
            }

            return ByteString.CopyFrom(str, encoding);
        }

        static ByteString convert(bool value)
        {
            // Convert.ToByte maps true to 1 and false to 0, giving a one-byte payload.
            return ByteString.CopyFrom(new byte[] { Convert.ToByte(value) });
        }

        static ByteString convert(int value)
        {
            // BitConverter writes the four bytes in host byte order, so on a little-endian machine
            // 1 becomes 01 00 00 00.
            return ByteString.CopyFrom(BitConverter.GetBytes(value));
        }

        static ByteString convert(float value)
        {
            return ByteString.CopyFrom(BitConverter.GetBytes(value));
        }

        public static ByteString makeByteString(float[] floatArray)
        {
            if (floatArray == null || floatArray.Length == 0)
            {
                return ByteString.Empty;
            }

            // Each element takes four bytes, and BlockCopy copies raw memory in host byte order,
            // so two floats give an eight-byte result.
            byte[] byteArray = new byte[floatArray.Length * 4];
            Buffer.BlockCopy(floatArray, 0, byteArray, 0, byteArray.Length);

            return ByteString.CopyFrom(byteArray);
        }

        public static ByteString makeByteString(uint[] intArray)
        {
            if (intArray == null || intArray.Length == 0)
            {
                return ByteString.Empty;
            }

            byte[] byteArray = new byte[intArray.Length * 4];
            Buffer.BlockCopy(intArray, 0, byteArray, 0, byteArray.Length);

            return ByteString.CopyFrom(byteArray);
        }

        public static ByteString convert(string type, Object obj)
        {
            // The "str" and "enum" tags share the UTF-8 string path, where obj as string gives
            // null for a non-string and so ends as ByteString.Empty. The other tags unbox through
            // dynamic, and a value not convertible to the named type makes the runtime binder
            // throw.
            switch (type)
            {
                case "str":
                case "enum":
                    return convert(obj as string);
                case "bool":
                    return convert((bool)(dynamic)obj);
                case "int":
                    return convert((int)(dynamic)obj);
                case "float":
                    return convert((float)(dynamic)obj);
                default:
                    return ByteString.Empty;
            }
        }
    }
}
