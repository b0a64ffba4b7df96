/*
 * Bridges managed code to a native slicing library that ships as separate 64-bit and 32-bit
 * builds, picking the entry point from WinApi.Is64Bit on each call. DoSlicing turns one command
 * string into an argument array and passes it, with a notification callback, to the native entry.
 * DoSliceAndOutlineData passes a SimpleModel by reference together with a slice height and three
 * flags, and returns the native result. The sequential structs mirror native memory so the library
 * can fill a tree of outlines, layers, parts and polygons reached through OutLines.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;

namespace Ralrabex.ThirdParty.Platform
{
    public static class HyCubiEngineApi
    {
        /// <summary>
        /// Passed to the native entry so it can report text messages back while it runs.
        /// </summary>
        public delegate void DelegateNotify(String strMessage);

        [DllImport("CubiEngine2_64.dll", EntryPoint = "?CubiEngine64@@YAHHPEAPEADP6AHPEAD@Z@Z", CallingConvention = CallingConvention.Cdecl)]
        private extern static int CubiEngine64(int nCount, String[] arrArgument, DelegateNotify cb);
        
        [DllImport("CubiEngine2-x86.dll", EntryPoint = "?CubiEngine32@@YAHHPAPADP6GHPAD@Z@Z", CallingConvention = CallingConvention.Cdecl)]
        private extern static int CubiEngine32(int nCount, String[] arrArgument, DelegateNotify cb);
        
        /// <summary>
        /// Splits the string on spaces outside double quotes and drops the quote characters, so a
        /// "b c" gives two arguments: a, and b c. Repeated or trailing spaces give empty arguments,
        /// and an empty string gives one empty argument. The native return value is ignored and 0
        /// is returned.
        /// </summary>
        public static int DoSlicing(String argv, DelegateNotify cb)
        {
            var strCommand = argv;
            var listAgument = new List<string>();
            string curArgument = "";
            bool inQuote = false;
            foreach (var c in strCommand)
            {
                if (!inQuote && c == ' ')
                {
                    listAgument.Add(curArgument);
                    curArgument = "";
                }
                else if (!inQuote && c == '\"')
                {
                    inQuote = true;
                }
                else if (inQuote && c == '\"')
                {
                    inQuote = false;
                }
                else
                    curArgument += "" + c;
            }
            // Adds the last token, which has no space after it to trigger the add in the loop.
            listAgument.Add(curArgument);

            var arrArgument = listAgument.ToArray();

            //Call the slicing code:
            if (WinApi.Is64Bit())
            {
                CubiEngine64(arrArgument.Length, arrArgument, cb);
            }
            else
            {
                CubiEngine32(arrArgument.Length, arrArgument, cb);
            }

            return 0;
        }

        #region AfterFix

        [StructLayout(LayoutKind.Sequential)]
        public struct SimpleModel//SimpleModel
        {
            public int size;
            public unsafe float* buffer;
            public float posX;
            public float posY;
            public float posZ;
            public float initialLayerThickness;
            public float layerThickness;
            public int fixHorrible;
            public int reserved;
            public unsafe _HyOutlines* OutLines;
        };

        [DllImport("CubiEngine_64.dll", EntryPoint = "?SliceModel64@@YAHPEAUSModel@@M_N11@Z", CallingConvention = CallingConvention.Cdecl)]
        private extern static int SliceModel64(ref SimpleModel simpleModel, float sliceZ,
            bool dirty, bool keepNoneClosed, bool extensiveStitching);

        [DllImport("CubiEngine_32.dll", EntryPoint = "?SliceModel32@@YAHPAUSModel@@M_N11@Z", CallingConvention = CallingConvention.Cdecl)]
        private extern static int SliceModel32(ref SimpleModel simpleModel, float sliceZ,
            bool dirty, bool keepNoneClosed, bool extensiveStitching);

        /// <summary>
        /// Root of the outline tree: LayerSize counts the entries behind Layers, and each entry
        /// points to one layer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public unsafe struct _HyOutlines
        {
            public int LayerSize;
            public _HyLayer** Layers;
        };

        [StructLayout(LayoutKind.Sequential)]
        public unsafe struct _HyLayer
        {
            public int PartSize;
            public _HyPart** Parts;
        };

        [StructLayout(LayoutKind.Sequential)]
        public unsafe struct _HyPart
        {
            public int PolygonSize;
            public _Polygon** Polygons;
        };

        /// <summary>
        /// Leaf of the outline tree, holding a float pointer and a size as filled in by the native
        /// slicer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public unsafe struct _Polygon
        {
            public float* Data;
            public int Size;
        };

        /// <summary>
        /// Runs the native slicer on simpleModel at height sliceZ. Because the model is passed by
        /// ref, changes the native side makes to the struct, such as setting OutLines, are visible
        /// to the caller afterwards. Returns the native result unchanged.
        /// </summary>
        public static int DoSliceAndOutlineData(ref SimpleModel simpleModel, float sliceZ,
            bool dirty, bool keepNoneClosed, bool extensiveStitching)
        {
            int slic = -1;

            if (WinApi.Is64Bit())
            {
                slic = SliceModel64(ref simpleModel, sliceZ, dirty, keepNoneClosed, extensiveStitching);
            }
            else
            {
                slic = SliceModel32(ref simpleModel, sliceZ, dirty, keepNoneClosed, extensiveStitching);
            }
            
            return slic;
        }

        #endregion
    }

}
