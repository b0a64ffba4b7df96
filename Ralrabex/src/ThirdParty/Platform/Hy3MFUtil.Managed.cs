/*
 * Lib3MFInitManaged opens the package, lets FindModelEntry pick the model part, and indexes the
 * resources once: objects by id and each basematerials group as a list of colours. Each build item
 * then starts a recursive EmitObject walk that carries a transform down through the components,
 * composing each level's transform with its parent's through Multiply and reporting vertices to
 * the callback as it goes. No state is kept between calls; the zip and the XML live only for the
 * one call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Ralrabex.ThirdParty.Platform
{
    /// <summary>
    /// Reads a 3MF file where the native Load3MF library is not there: the file is a zip package
    /// whose model part (named by _rels/.rels, else 3D/3dmodel.model) holds the meshes. Every
    /// triangle of every build item is handed to the callback as three vertices (type 0), moved by
    /// the item's and its components' transforms, with the colour of its base material.
    /// </summary>
    partial class Hy3MFUtil
    {
        private const string NS_CORE = "http://schemas.microsoft.com/3dmanufacturing/core/2015/02";
        private const string REL_3DMODEL = "http://schemas.microsoft.com/3dmanufacturing/2013/01/3dmodel";

        internal static void Lib3MFInitManaged(string filename, SetValueCallback cb)
        {
            using (ZipArchive zip = ZipFile.OpenRead(filename))
            {
                XDocument doc;
                using (Stream s = FindModelEntry(zip).Open())
                    doc = XDocument.Load(s);

                XNamespace ns = doc.Root.Name.Namespace == XNamespace.None ? XNamespace.Get(NS_CORE) : doc.Root.Name.Namespace;
                XElement resources = doc.Root.Element(ns + "resources");
                XElement build = doc.Root.Element(ns + "build");
                // Without either section there is nothing to emit, so the callback is never
                // called.
                if (resources == null || build == null)
                    return;

                // ToDictionary throws when two objects share an id or an object has no id.
                var objects = resources.Elements(ns + "object").ToDictionary(o => (string)o.Attribute("id"));
                var materials = new Dictionary<string, List<MeshColor>>();
                // A later group with the same id replaces the earlier one; a base's position in
                // its list is the index that p1 or pindex refers to.
                foreach (XElement bm in resources.Elements(ns + "basematerials"))
                    materials[(string)bm.Attribute("id")] = bm.Elements(ns + "base").Select(b => ParseColor((string)b.Attribute("displaycolor"))).ToList();

                // Each item starts at depth 0 with its own transform; an item whose objectid is
                // missing or unknown emits nothing.
                foreach (XElement item in build.Elements(ns + "item"))
                    EmitObject(ns, objects, materials, (string)item.Attribute("objectid"), ParseTransform((string)item.Attribute("transform")), cb, 0);
            }
        }

        private static ZipArchiveEntry FindModelEntry(ZipArchive zip)
        {
            ZipArchiveEntry rels = zip.GetEntry("_rels/.rels");
            if (rels != null)
            {
                using (Stream s = rels.Open())
                {
                    XDocument doc = XDocument.Load(s);
                    foreach (XElement rel in doc.Root.Elements())
                    {
                        if ((string)rel.Attribute("Type") == REL_3DMODEL)
                        {
                            // Targets are package-absolute ("/3D/3dmodel.model") while zip entry
                            // names have no leading slash, so it is trimmed off.
                            ZipArchiveEntry entry = zip.GetEntry(((string)rel.Attribute("Target")).TrimStart('/'));
                            if (entry != null)
                                return entry;
                        }
                    }
                }
            }
            // Reached when there are no relationships, or none of the 3D model type points to an
            // entry that exists.
            ZipArchiveEntry model = zip.GetEntry("3D/3dmodel.model");
            if (model == null)
                throw new InvalidDataException("No 3D model part in " + zip.Entries.Count + " package entries.");
            return model;
        }

        private static void EmitObject(XNamespace ns, Dictionary<string, XElement> objects, Dictionary<string, List<MeshColor>> materials,
            string strId, float[] transform, SetValueCallback cb, int depth)
        {
            XElement obj;
            // The depth limit ends recursion when components refer back to an object above them;
            // levels past 16 emit nothing.
            if (strId == null || depth > 16 || !objects.TryGetValue(strId, out obj))
                return;

            XElement mesh = obj.Element(ns + "mesh");
            if (mesh != null)
            {
                // Vertices are transformed once per object visit and then shared by index among
                // the triangles.
                var vertices = mesh.Element(ns + "vertices").Elements(ns + "vertex")
                    .Select(v => Transform(transform, ParseFloat(v, "x"), ParseFloat(v, "y"), ParseFloat(v, "z"))).ToList();
                string strObjPid = (string)obj.Attribute("pid");
                string strObjIndex = (string)obj.Attribute("pindex");

                foreach (XElement tri in mesh.Element(ns + "triangles").Elements(ns + "triangle"))
                {
                    // A triangle's own pid and p1 override the object's pid and pindex; when
                    // neither gives a valid colour, GetColor returns grey.
                    MeshColor color = GetColor(materials, (string)tri.Attribute("pid") ?? strObjPid, (string)tri.Attribute("p1") ?? strObjIndex);
                    foreach (string v in new[] { "v1", "v2", "v3" })
                    {
                        MeshData data = new MeshData();
                        // A vertex index outside the list throws ArgumentOutOfRangeException.
                        data.pos = vertices[(int)tri.Attribute(v)];
                        data.color = color;
                        cb((int)TYPE.Vertex, data);
                    }
                }
            }

            XElement components = obj.Element(ns + "components");
            if (components != null)
            {
                foreach (XElement comp in components.Elements(ns + "component"))
                    EmitObject(ns, objects, materials, (string)comp.Attribute("objectid"), Multiply(ParseTransform((string)comp.Attribute("transform")), transform), cb, depth + 1);
            }
        }

        private static MeshColor GetColor(Dictionary<string, List<MeshColor>> materials, string strPid, string strIndex)
        {
            List<MeshColor> list;
            int nIndex;
            // A missing index counts as 0, the group's first base.
            if (strPid != null && materials.TryGetValue(strPid, out list) && int.TryParse(strIndex ?? "0", out nIndex) && nIndex >= 0 && nIndex < list.Count)
                return list[nIndex];
            return new MeshColor { r = 0.5f, g = 0.5f, b = 0.5f, a = 1.0f };
        }

        /// <summary>
        /// "#RRGGBB" or "#RRGGBBAA".
        /// </summary>
        private static MeshColor ParseColor(string str)
        {
            MeshColor c = new MeshColor { r = 0.5f, g = 0.5f, b = 0.5f, a = 1.0f };
            if (str == null || !str.StartsWith("#") || (str.Length != 7 && str.Length != 9))
                return c;
            // The offsets 1, 3, 5 and 7 skip the '#'; "#FF8000" gives r 1, g 128/255 ≈ 0.502, b 0
            // and a 1. A non-hex digit throws FormatException.
            Func<int, float> part = i => int.Parse(str.Substring(i, 2), NumberStyles.HexNumber) / 255.0f;
            c.r = part(1);
            c.g = part(3);
            c.b = part(5);
            c.a = str.Length == 9 ? part(7) : 1.0f;
            return c;
        }

        private static float ParseFloat(XElement e, string strName)
        {
            return float.Parse((string)e.Attribute(strName), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The 3MF affine matrix, 12 numbers in rows (m00 m01 m02 m10 ... m32); identity when absent.
        /// </summary>
        private static float[] ParseTransform(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
                return new float[] { 1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0 };
            // "1 0 0 0 1 0 0 0 1 10 0 0" is the identity with a move of 10 along x.
            float[] m = str.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture)).ToArray();
            if (m.Length != 12)
                throw new InvalidDataException("A 3MF transform has 12 numbers, not " + m.Length + ".");
            return m;
        }

        /// <summary>
        /// Row vector times matrix: p' = [x y z 1] * M.
        /// </summary>
        private static MeshPosition Transform(float[] m, float x, float y, float z)
        {
            // m[0..8] is the 3×3 linear part and m[9..11] the translation; with the matrix above,
            // (1,2,3) becomes (11,2,3).
            return new MeshPosition
            {
                x = x * m[0] + y * m[3] + z * m[6] + m[9],
                y = x * m[1] + y * m[4] + z * m[7] + m[10],
                z = x * m[2] + y * m[5] + z * m[8] + m[11],
            };
        }

        /// <summary>
        /// The transform that applies a, then b.
        /// </summary>
        private static float[] Multiply(float[] a, float[] b)
        {
            float[] r = new float[12];
            for (int row = 0; row < 4; row++)
            {
                for (int col = 0; col < 3; col++)
                {
                    // Each row of a's 3×3 part is multiplied by b's 3×3 part; for row 3, a's
                    // translation, b's translation is then added, so moving 5 along x followed by
                    // scaling by 2 gives a translation of 10.
                    float v = a[row * 3] * b[col] + a[row * 3 + 1] * b[3 + col] + a[row * 3 + 2] * b[6 + col];
                    r[row * 3 + col] = row == 3 ? v + b[9 + col] : v;
                }
            }
            return r;
        }
    }
}
