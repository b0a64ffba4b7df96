/*
 * Loads a 3MF mesh through a native library and collects its vertices as flat float lists. Init
 * picks the 64- or 32-bit import by process width and passes Process3MFData as the callback, which
 * the native side calls for each item. If the native library is not found, the managed loader gets
 * the same callback. Any other exception ends Init silently, leaving whatever was collected so
 * far. GetVertices and GetColors return the live lists rather than copies.
 */
using System;
using System.Runtime.InteropServices;
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.ThirdParty.Platform
{
    partial class Hy3MFUtil
    {
		private HySimpleArray<float> vertices = new HySimpleArray<float >(128);
		private HySimpleArray<float > colors = new HySimpleArray<float >(128);
        private float[] matrix;

		[DllImport("Load3MF_64.dll"
			, EntryPoint = "?Lib3MFInit@@YAXPEADP6AXHUMeshData@@@Z@Z" 
			, CallingConvention = CallingConvention.Cdecl
			)]
		public static extern void Lib3MFInit64(char[] filename, SetValueCallback cb); 
		
		[DllImport("Load3MF_86.dll"
			, EntryPoint = "?Lib3MFInit@@YAXPADP6AXHUMeshData@@@Z@Z" 
			, CallingConvention = CallingConvention.Cdecl
			)]
		public static extern void Lib3MFInit32(char[] filename, SetValueCallback cb);

        public void Process3MFData( int type, MeshData data)
        {
            // Only type 0 is stored and every other type is ignored, so after n vertices the lists
            // hold 3n position floats and 4n color floats.
            switch (type)
            {
                case 0: // vertices
                    vertices.AddLast(data.pos.x);
                    vertices.AddLast(data.pos.y);
                    vertices.AddLast(data.pos.z);
                    colors.AddLast(data.color.r);
                    colors.AddLast(data.color.g);
                    colors.AddLast(data.color.b);
                    colors.AddLast(data.color.a);
                    break;
            }

        }

        public void Init(string filename)
        {
            SetValueCallback cb = Process3MFData;
            try
            {
                if (WinApi.Is64Bit())
                {
                    Lib3MFInit64((filename + "\0").ToCharArray(), cb);
                }
                else
                {
                    Lib3MFInit32((filename + "\0").ToCharArray(), cb);
                }

            }
            catch (DllNotFoundException)
            {
                Lib3MFInitManaged(filename, cb);
            }
            catch (Exception)
            {
                return;
            }
        }

        public HySimpleArray<float> GetVertices()
        {
            return vertices;
        }

        public HySimpleArray<float> GetColors()
        {
            return colors;
        }
    }
}
