/*
 * Reads and writes triangle meshes held as flat float arrays of x,y,z triples, nine floats per
 * triangle, with no vertex sharing. The importers for OBJ, ASCII STL, binary STL and 3MF fill a
 * SimpleMesh's vertex (and, for STL, normal) arrays and grow its bounding box, reporting progress
 * to HyStatusManager, whose false return cancels the STL loads and fails the OBJ load.
 * LoadModelPartly chooses the importer by file extension and can split the loaded mesh into
 * several meshes. The exporters write OBJ text or binary STL from the same flat layout. When a
 * load ends with no vertices, a message box is raised on the main window, marshalled to its UI
 * thread when needed.
 */
using Ralrabex;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Ralrabex.Engine3D.Model3D
{
    public class ModelLoader
    {
        /// <summary>
        /// Has an empty body, so the call from ImportSTL_Async has no effect.
        /// </summary>
        public static void StartAction(string name)
        {
        }

        /// <summary>
        /// Writes every vertex triple as a "v" line, then, when withNormals is set, every
        /// faceNormals triple as a "vn" line, then one "f" line per nine floats. Vertices are not
        /// shared, so face i refers to vertices 3i+1 to 3i+3 and to normal i+1. For example, the
        /// second triangle (i = 1) gives "f 4 5 6", or "f 4//2 5//2 6//2" with normals. With
        /// withNormals set, faceNormals must hold one triple per triangle.
        /// </summary>
        public static void ExportObj(String filename, bool withNormals, float[] vertices, float[] faceNormals)
        {
            // Export In OBJ Format....
            if (vertices == null)
            {
                // A null vertex array returns before the file is created or truncated.
                return;
            }
            FileStream stream = File.Open(filename, FileMode.Create);
            TextWriter writer = new EnglishStreamWriter(stream);

            for (int i = 0; i < vertices.Length / 3; i++)
            {
                int index = i * 3;
                writer.Write("v ");
                writer.Write(vertices[index]);
                writer.Write(" ");
                writer.Write(vertices[index + 1]);
                writer.Write(" ");
                writer.WriteLine(vertices[index + 2]);
            }
            if (withNormals)
            {
                for (int i = 0; i < faceNormals.Length / 3; i++)
                {
                    int index = i * 3;
                    writer.Write("vn ");
                    writer.Write(faceNormals[index]);
                    writer.Write(" ");
                    writer.Write(faceNormals[index + 1]);
                    writer.Write(" ");
                    writer.WriteLine(faceNormals[index + 2]);
                }
            }

            // OBJ indices are 1-based, so the first vertex written is number 1.
            int offset = 1;

            // Floats left over after the last whole triangle still get a "v" line but no face.
            for (int i = 0; i < vertices.Length / 9; i++)
            {
                int index = i * 3 + offset;
                int index1 = index + 1;
                int index2 = index + 2;

                writer.Write("f ");
                writer.Write(index);
                if (withNormals)
                {
                    writer.Write("//");
                    writer.Write(i + 1);
                }
                writer.Write(" ");
                writer.Write(index1);
                if (withNormals)
                {
                    writer.Write("//");
                    writer.Write(i + 1);
                }

                writer.Write(" ");
                writer.Write(index2);
                if (withNormals)
                {
                    writer.Write("//");
                    writer.Write(i + 1);
                }

                writer.WriteLine();
            }
            // The writer is closed before the stream it wraps.
            writer.Close();
            stream.Close();
        }
        
        /// <summary>
        /// Opens the file in Append mode and writes the vertex count (vertices.Length / 3) as an
        /// Int32, then cnt / 3 triangles of nine floats. No header, normals or attribute words are
        /// written. For example, 18 floats write the value 6 followed by two triangles.
        /// </summary>
        public static void AppendToStlFile(string filename, float[] vertices)
        {
            BinaryWriter writer = new BinaryWriter(File.Open(filename, FileMode.Append));
            int cnt = vertices.Length / 3;
            writer.Write(cnt);

            for (int i = 0; i < cnt / 3; i++)
            {
                int index = i * 9;
                for (int j = 0; j < 3; j++)
                {
                    writer.Write((float)vertices[index + j * 3]);
                    writer.Write((float)vertices[index + j * 3 + 1]);
                    writer.Write((float)vertices[index + j * 3 + 2]);
                }
            }

            writer.Close();
        }

        /// <summary>
        /// The leading Int32 is the vertex count (vertices.Length / 3). Each triangle follows as an
        /// optional normal triple and nine vertex floats, with no 80-byte header and no attribute
        /// word.
        /// </summary>
        public static void ExportSTL(String filename, bool withNormals, float[] vertices, float[] faceNormals)
        {
            FileStream stream = File.Open(filename, FileMode.Create);
            BinaryWriter writer = new BinaryWriter(stream);
            int cnt = vertices.Length / 3;
            writer.Write(cnt);

            for (int i = 0; i < cnt / 3; i++)
            {
                if (withNormals)
                {
                    // Normals are read with a stride of three floats, one triple per triangle.
                    int index1 = i * 3;
                    writer.Write(faceNormals[index1]);
                    writer.Write(faceNormals[index1 + 1]);
                    writer.Write(faceNormals[index1 + 2]);
                }
                int index = i * 9;
                for (int j = 0; j < 3; j++)
                {
                    writer.Write((float)vertices[index + j * 3]);
                    writer.Write((float)vertices[index + j * 3 + 1]);
                    writer.Write((float)vertices[index + j * 3 + 2]);
                }
            }

            writer.Close();
            stream.Close();
        }

        /// <summary>
        /// Writes the usual binary STL record layout: an 80-byte header, an Int32 triangle count,
        /// then 50 bytes per triangle. Each record holds a normal (12 bytes), three vertices (36
        /// bytes) and a 2-byte attribute, matching the triSize that ImportSTL_Async reads. Reads
        /// the mesh's vertices and normals with the same nine-float stride, so the normal written
        /// is the one stored at the triangle's first vertex slot. Returns true unless a write
        /// throws.
        /// </summary>
        public static bool ExportSTL(Hy3DPrintModel model, string _filename)
        {
            float[] mV = model.Mesh.GetVertices();
            float[] mN = model.Mesh.GetNormals();
            FileStream stream = File.Open(_filename, FileMode.Create);
            BinaryWriter writer = new BinaryWriter(stream);
            int faceOnTri = mV.Length / 9;
            // Twenty 4-byte zeros make up the 80-byte header.
            for (int i = 0; i < 20; i++) writer.Write((int)0);
            writer.Write(faceOnTri);
            for (int i = 0; i < faceOnTri; i++)
            {
                HyStatusManager.GetInstance().UpdateProgress(HyProgressType.PROGRESS_MODEL_SAVE, i, faceOnTri, _filename);
                int index1 = i * 9;
                writer.Write(mN[index1]);
                writer.Write(mN[index1 + 1]);
                writer.Write(mN[index1 + 2]);

                int index = i * 9;
                for (int j = 0; j < 3; j++)
                {
                    writer.Write((float)mV[index + j * 3]);
                    writer.Write((float)mV[index + j * 3 + 1]);
                    writer.Write((float)mV[index + j * 3 + 2]);
                }
                // The attribute byte count of the record, always zero here.
                writer.Write((short)0);
            }
            writer.Close();
            stream.Close();
            return true;
        }

        /** extract vertices from string **/
        static private RHVector3 ExtractVector(string s)
        {
            // Replace collapses each pair of spaces into one, so four spaces become two. The Trim
            // after each split below absorbs what is left.
            s = s.Trim().Replace("  ", " ");    // Clean white spaces a little

            // Values are split at the first two spaces, and the third value runs to the next
            // space. A value that does not parse stays 0, since TryParse sets its output to 0.
            // Fewer than three fields throws, and the callers' catch turns that into a failed
            // load.
            double x = 0, y = 0, z = 0;
            int i = s.IndexOf(' ');
            if (i < 0)
            {
                throw new Exception("Format error");
            }
            double.TryParse(s.Substring(0, i), System.Globalization.NumberStyles.Float, HyValue.format, out x);
            s = s.Substring(i).Trim();

            i = s.IndexOf(' ');
            if (i < 0)
            {
                throw new Exception("Format error");
            }
            double.TryParse(s.Substring(0, i), System.Globalization.NumberStyles.Float, HyValue.format, out y);
            s = s.Substring(i).Trim();

            // Only the first field after y is taken, so extra values such as an OBJ "v x y z w"
            // fourth component are ignored.
            double.TryParse(s.Split(' ')[0], System.Globalization.NumberStyles.Float, HyValue.format, out z);

            return new RHVector3(x, y, z);
        }


        /** read bytes from stream **/
        private static void ReadArray(System.IO.Stream stream, Byte[] data)
        {
            // Stream.Read may return fewer bytes than asked, so the loop keeps reading at the
            // advanced offset until the buffer is full. A return of 0 means end of stream and
            // raises the exception with the count still missing.
            int offset = 0;
            int remaining = data.Length;
            while (remaining > 0)
            {
                int read = stream.Read(data, offset, remaining);
                if (read <= 0)
                    throw new EndOfStreamException
                        (String.Format("End of stream reached with {0} bytes left to read", remaining));
                remaining -= read;
                offset += read;
            }
        }

        /// <summary>
        /// Appends X, Y and Z as floats. HySimpleArray.AddLast returning false becomes an
        /// ArgumentException that fails the load. Because || short-circuits, a failure on Y or Z
        /// leaves the components already added in the list.
        /// </summary>
        private static void AddLast(HySimpleArray<float> list, RHVector3 v)
        {
            if (!list.AddLast((float)v.X) ||
                !list.AddLast((float)v.Y) ||
                !list.AddLast((float)v.Z))
            {
                throw new ArgumentException("Model size is too large.");
            }
        }

        /** extract 3-float Vector from byte array **/
        public static RHVector3 ExtractVector(ref byte[] _data, int _index)
        {
            // Needs 12 bytes from _index. BitConverter reads the three floats in the machine's
            // byte order.
            RHVector3 vec = new RHVector3();
            float x = BitConverter.ToSingle(_data, _index);
            float y = BitConverter.ToSingle(_data, _index + 4);
            float z = BitConverter.ToSingle(_data, _index + 8);

            vec.Set(x, y, z);
            return vec;
        }

        /**
         * Import OBJ
         */
        public static bool ImportObj_Async(String filename, SimpleMesh mesh)
        {
            // Collects "v" and "vn" lines into lists and resolves each "f" line against them, so
            // the mesh receives copied coordinates per triangle rather than indices. Triangles are
            // added as they are and quads are split, while faces with any other field count are
            // skipped. Returns true only when no failure, cancel or exception occurred and at
            // least one vertex was produced.
            bool bFailed = false;

            try
            {
                // LastIndexOf returns -1 when there is no backslash, so the stored directory
                // becomes empty and the name is the whole string.
                HyValue.GetInstance().LoadedFilePath = filename.Substring(0, filename.LastIndexOf("\\") + 1);
                HyValue.GetInstance().LoadedSafedFile = filename.Substring(filename.LastIndexOf("\\") + 1);

                FileInfo fileInfo = new FileInfo(filename);
                mesh.FileSize = fileInfo.Length;

                String[] lines = File.ReadAllText(filename).Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
                int vertex_cnt = 0, normal_cnt = 0;
                int current = 0, total = lines.Length;

                List<RHVector3> vertices = new List<RHVector3>();
                List<RHVector3> normals = new List<RHVector3>();

                HySimpleArray<float> mV = mesh.vertices;
                HySimpleArray<float> mN = mesh.normals;


                RHVector3 vec;

                mesh.mBoundary = new RHBoundingBox();
                foreach (String _s in lines)
                {
                    current++;
                    // A cancel from the progress manager still lets this line be processed, and
                    // the check at the end of the loop then stops reading.
                    if (!HyStatusManager.GetInstance().UpdateProgress(HyProgressType.PROGRESS_MODEL_LOAD, current, total, HyValue.GetInstance().LoadedSafedFile))
                    {
                        bFailed = true;
                    }

                    // Lowercasing makes the tags "v", "vn" and "f" match in any case.
                    String s = _s.Trim().ToLower();
                    if (s.Length == 0) continue;
                    if (s.StartsWith("#")) continue;
                    int i = s.IndexOf(" ");
                    // A line holding only a tag, with no space after it, is skipped.
                    if (i < 0) continue;

                    String tag = s.Substring(0, i);
                    if (tag == "v")// vertex
                    {
                        vec = ExtractVector(s.Substring(i + 1));
                        vertices.Add(vec);
                        vertex_cnt++;
                    }
                    else if (tag == "vn") // normal
                    {
                        vec = ExtractVector(s.Substring(i + 1));
                        normals.Add(vec);
                        normal_cnt++;
                    }
                    else if (tag == "f") // face
                    {
                        s = s.Substring(i + 1).Replace("  ", " ");
                        // An empty field left by runs of three or more spaces parses as 0, becomes
                        // -1 below and fails the range check.
                        String[] face = s.Split(' ');
                        int[] vi = new int[face.Length];
                        int[] ni = new int[face.Length];
                        RHVector3 n = null;

                        i = 0;
                        foreach (String sface in face)
                        {
                            String[] ss = sface.Split('/');
                            if (ss.Length != 0)
                            {
                                // OBJ indices are 1-based, and negative ones count back from the
                                // vertices read so far. With 8 vertices, "3" becomes 2 and "-1"
                                // becomes 7, the last vertex.
                                int.TryParse(ss[0], out vi[i]);
                                if (vi[i] < 0)
                                {
                                    vi[i] += vertex_cnt;
                                }
                                else
                                {
                                    vi[i]--;
                                }
                                // An out-of-range index fails the whole import, and the line loop
                                // stops once this line has been handled.
                                if (vi[i] < 0 || vi[i] >= vertex_cnt)
                                {
                                    bFailed = true;
                                    break;
                                }
                            }
                            if (ss.Length > 2 && n == null)
                            {
                                int.TryParse(ss[0], out ni[i]);
                                if (ni[i] < 0)
                                {
                                    ni[i] += normal_cnt;
                                }
                                else
                                {
                                    ni[i]--;
                                }
                                if (ni[i] >= 0 && ni[i] < normal_cnt)
                                {
                                    n = normals[ni[i]];
                                }
                            }
                            i++;
                        }
                        // A three-field face adds one triangle, and its corners also grow the
                        // bounding box.
                        if (face.Length == 3)
                        {
                            AddLast(mV, vertices[vi[0]]);
                            AddLast(mV, vertices[vi[1]]);
                            AddLast(mV, vertices[vi[2]]);
                            mesh.mBoundary.Add(vertices[vi[0]]);
                            mesh.mBoundary.Add(vertices[vi[1]]);
                            mesh.mBoundary.Add(vertices[vi[2]]);
                        }
                        else if (face.Length == 4)
                        {
                            // A quad is split into the fan triangles (0,1,2) and (0,2,3).
                            AddLast(mV, vertices[vi[0]]);
                            AddLast(mV, vertices[vi[1]]);
                            AddLast(mV, vertices[vi[2]]);
                            AddLast(mV, vertices[vi[0]]);
                            AddLast(mV, vertices[vi[2]]);
                            AddLast(mV, vertices[vi[3]]);
                            mesh.mBoundary.Add(vertices[vi[0]]);
                            mesh.mBoundary.Add(vertices[vi[1]]);
                            mesh.mBoundary.Add(vertices[vi[2]]);
                            mesh.mBoundary.Add(vertices[vi[0]]);
                            mesh.mBoundary.Add(vertices[vi[2]]);
                            mesh.mBoundary.Add(vertices[vi[3]]);
                        }
                    }
                    if (bFailed) break;
                }
            }
            catch (Exception e)
            {
                // Also catches the "Format error" from ExtractVector and the size error from
                // AddLast.
                HyTrace.WriteLineError(e);
                bFailed = true;
            }
            // This message appears whenever nothing was loaded, including after an early failure.
            if (mesh.vertices.Count == 0)
            {
                ShowMessageBoxParent("Failed to load OBJ", "File is empty. Check the file.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return !bFailed;
        }

        /** Import STL ascii file **/
        private static bool ImportSTLAscii_Async(String filename, SimpleMesh mesh)
        {
            // Scans the whole text by keyword positions rather than by lines. For each "facet",
            // the text between "normal" and "outer loop" is the normal, and the three "vertex"
            // fields run up to the next "vertex" or to "endloop". Progress is measured in
            // characters of offset against the text length, and a cancel returns false with the
            // triangles read so far left in the mesh. Exceptions are not caught here and reach the
            // caller's handler.
            HySimpleArray<float> mV = mesh.vertices;
            HySimpleArray<float> mN = mesh.normals;
            mesh.mBoundary = new RHBoundingBox();
            FileInfo fileInfo = new FileInfo(filename);
            mesh.FileSize = fileInfo.Length;
            String s = File.ReadAllText(filename);
            int offset = 0;
            int i, j, k, l;
            int current = 0;
            int total = s.Length;
            // Each search starts at offset, and the loop ends when no later "facet" is found.
            while ((i = s.IndexOf("facet", offset, StringComparison.Ordinal)) > 0)
            {
                current++;


                if (!HyStatusManager.GetInstance().UpdateProgress(HyProgressType.PROGRESS_MODEL_LOAD, offset, total, HyValue.GetInstance().LoadedSafedFile))
                {
                    return false;
                }

                // "endfacet" itself contains "facet", so the next search must start past it (see
                // offset below).
                int end = s.IndexOf("endfacet", i + 5, StringComparison.Ordinal);

                // extract normal
                j = s.IndexOf("normal", i, StringComparison.Ordinal) + 6;
                k = s.IndexOf("outer loop", j, StringComparison.Ordinal);

                // The +6 above skips the word "normal", so the substring holds only the three
                // numbers.
                RHVector3 norm = ExtractVector(s.Substring(j, k - j));
                norm.NormalizeSafe();

                // extract vertex
                k = k + 10;
                // k + 10 skips "outer loop" (10 characters), and +6 skips "vertex".
                j = s.IndexOf("vertex", k, StringComparison.Ordinal) + 6;
                l = s.IndexOf("vertex", j, StringComparison.Ordinal);

                RHVector3 p1 = ExtractVector(s.Substring(j, l - j));

                // +7 skips "vertex" and the separator after it. The same step is used for the
                // third vertex.
                l = l + 7;
                j = s.IndexOf("vertex", l, StringComparison.Ordinal);

                RHVector3 p2 = ExtractVector(s.Substring(l, j - l));

                j = j + 7;
                l = s.IndexOf("endloop", j, StringComparison.Ordinal);

                RHVector3 p3 = ExtractVector(s.Substring(j, l - j));
                // Moves 8 characters, the length of "endfacet", past the facet's end so its
                // "facet" is not matched again.
                offset = end + 8;

                AddLast(mV, p1);
                AddLast(mV, p2);
                AddLast(mV, p3);
                mesh.mBoundary.Add(p1);
                mesh.mBoundary.Add(p2);
                mesh.mBoundary.Add(p3);

                // One normal is stored per facet, so the normal array grows by 3 floats for every
                // 9 vertex floats.
                AddLast(mN, norm);
            }
            if (mesh.vertices.Count == 0)
            {
                ShowMessageBoxParent("Failed to load STL", "File is empty. Check the file.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Parsing is left to Hy3MFUtil, whose vertex array replaces the mesh's own. The bounding
        /// box is then built by stepping through it three floats at a time. Normals are not filled,
        /// and the method returns true without checking for an empty result.
        /// </summary>
        private static bool Import3MF_Async(String filename, SimpleMesh mesh)
        {

            HyValue.GetInstance().LoadedFilePath = filename.Substring(0, filename.LastIndexOf("\\") + 1);
            HyValue.GetInstance().LoadedSafedFile = filename.Substring(filename.LastIndexOf("\\") + 1);


            Hy3MFUtil _3mutil = new Hy3MFUtil();
            _3mutil.Init(filename);
            mesh.vertices = _3mutil.GetVertices();
            mesh.mBoundary = new RHBoundingBox();
            RHVector3 ver = new RHVector3();
            for (int i = 0; i < mesh.vertices.Count; i += 3)
            {
                ver.X = mesh.vertices[i];
                ver.Y = mesh.vertices[i + 1];
                ver.Z = mesh.vertices[i + 2];
                mesh.mBoundary.Add(ver);
            }
            return true;
        }

        public static bool IsSTLAscii(byte[] header)
        {
            string _test_Data = System.Text.Encoding.UTF8.GetString(header);
            // The buffer is taken as ASCII STL when "facet" occurs anywhere after its first
            // character.
            return _test_Data.IndexOf("facet") > 0;
        }

        /** Import STL file */
        public static bool ImportSTL_Async(System.String filename, SimpleMesh mesh)
        {
            // The binary layout read here is an 80-byte header, an Int32 triangle count, and count
            // records of 50 bytes. An ASCII file is handed to ImportSTLAscii_Async instead, inside
            // the same try, so its exceptions are also reported below.
            HySimpleArray<float> mV = mesh.vertices;
            HySimpleArray<float> mN = mesh.normals;
            mesh.mBoundary = new RHBoundingBox();
            StartAction("L_LOADING");

            try
            {
                HyValue.GetInstance().LoadedFilePath = filename.Substring(0, filename.LastIndexOf("\\") + 1);
                HyValue.GetInstance().LoadedSafedFile = filename.Substring(filename.LastIndexOf("\\") + 1);

                FileInfo fileInfo = new FileInfo(filename);
                mesh.FileSize = fileInfo.Length;

                System.IO.FileStream stream = File.OpenRead(filename);
                byte[] buffer = new Byte[100];

                // The first 100 bytes decide the format. A shorter file throws
                // EndOfStreamException here, which the catch below reports (and fails the load).
                ReadArray(stream, buffer);
                if (IsSTLAscii(buffer))
                {
                    stream.Close();
                    return ImportSTLAscii_Async(filename, mesh);
                }

                // Skip the 80-byte header
                stream.Seek(80, SeekOrigin.Begin);
                BinaryReader br = new BinaryReader(stream);

                // The triangle count comes from the file, and the loop trusts it.
                int count = br.ReadInt32();
                long remaining = br.BaseStream.Length;

                int triSize = 12 + 12 + 12 + 12 + 2;   // normal, three vertices, attribute

                RHVector3[] triData = new RHVector3[4];
                byte[] triBuffer = new byte[triSize];

                for (int i = 0; i < count; i++)
                {
                    // A cancel closes the reader and stream and returns false, leaving the
                    // triangles already read in the mesh.
                    if (!HyStatusManager.GetInstance().UpdateProgress(HyProgressType.PROGRESS_MODEL_LOAD, i, count, HyValue.GetInstance().LoadedSafedFile))
                    {
                        br.Close();
                        stream.Close();
                        return false;
                    }
                    // At end of file ReadBytes returns a shorter array, so ExtractVector throws
                    // and the catch fails the load.
                    triBuffer = br.ReadBytes(triSize);
                    int pos = 0;
                    // Vector 0 (bytes 0 to 11) is the normal and vectors 1 to 3 (bytes 12 to 47)
                    // are the corners. The 2 attribute bytes at 48 are not used.
                    for (int t = 0; t < 4; t++)
                    {
                        triData[t] = ExtractVector(ref triBuffer, pos);
                        pos += 12;
                    }
                    AddLast(mV, triData[1]);
                    AddLast(mV, triData[2]);
                    AddLast(mV, triData[3]);
                    AddLast(mN, triData[0]);

                    mesh.mBoundary.Add(triData[1]);
                    mesh.mBoundary.Add(triData[2]);
                    mesh.mBoundary.Add(triData[3]);
                }
                br.Close();
                stream.Close();
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError(e);
                ShowMessageBoxParent("Failed to load STL", e.Message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // a read that failed is no model, whatever triangles were read before it
                return false;
            }

            // A file declaring zero triangles ends here.
            if (mesh.vertices.Count == 0)
            {
                ShowMessageBoxParent("Failed to load STL", "File is empty. Check the file.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }
            return true;
        }


        /// <summary>
        /// Looks up the main window by its editor name and casts it. Off the UI thread, BeginInvoke
        /// queues the box and returns at once without waiting for the user.
        /// </summary>
        public static void ShowMessageBoxParent(
String strMessage, String strCaption, MessageBoxButtons btn, MessageBoxIcon icon)
        {
            RalraBexMainWindow mainWindow = (RalraBexMainWindow)HyFormEditorManager.GetInstance().GetEditor("frmRalraBexMainWindow");
            if (mainWindow.InvokeRequired)
            {
                mainWindow.BeginInvoke(new MethodInvoker(delegate
                {
                    MessageBox.Show(mainWindow, strCaption, strMessage, btn, icon);
                }));
                return;
            }
            MessageBox.Show(mainWindow, strCaption, strMessage, btn, icon);
        }

        /// <summary>
        /// Returns 1 when the importer for the lowercased extension (.stl, .obj, .3mf) succeeds, -1
        /// when it fails or anything throws, and 0 for any other extension. rstMesh is assigned
        /// first, so it is never null on return. With separate set, the loaded mesh is passed to
        /// Hy3DUtil.SeparateModel and each resulting mesh is added; otherwise the single mesh is
        /// added.
        /// </summary>
        public static int LoadModelPartly(string file, out List<SimpleMesh> rstMesh, bool separate = false)
        {
            int result = 0;
            rstMesh = new List<SimpleMesh>();
            try
            {
                string strfile = file;
                string fname = file.Substring(file.LastIndexOf("\\") + 1);
                string item_type = strfile.ToLower();
                SimpleMesh m = new SimpleMesh();
                if (item_type.EndsWith(".stl"))
                {
                    if (ImportSTL_Async(strfile, m))
                        result = 1;
                    else result = -1;
                }
                else if (item_type.EndsWith(".obj"))
                {
                    if (ImportObj_Async(strfile, m))
                        result = 1;
                    else result = -1;
                }
                else if (item_type.EndsWith(".3mf"))
                {
                    if (Import3MF_Async(strfile, m))
                        result = 1;
                    else result = -1;
                }
                else
                {
                    result = 0;
                }

                if (result == 1)
                {
                    if (separate)
                    {
                        SimpleMesh[] sm = Hy3DUtil.SeparateModel(m);
                        for (int ii = 0; ii < sm.Length; ii++)
                            rstMesh.Add(sm[ii]);
                    }
                    else
                    {
                        rstMesh.Add(m);
                    }
                }
            }
            catch (Exception E)
            {
                result = -1;
                HyTrace.WriteLineError(E);
            }
            return result;
        }
    }
}
