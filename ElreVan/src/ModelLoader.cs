/*
 * Loads OBJ and STL meshes into a SimpleMesh as flat float lists: three floats per vertex and
 * three vertices per triangle, with a bounding box grown by every vertex emitted. OBJ text is
 * parsed line by line, and faces are indexed into a vertex table. STL input is first checked for
 * the binary layout by its size and falls back to an ASCII parser when the size does not match.
 * Each public import returns false on failure, including when no vertex was produced, and writes
 * any caught exception to the console instead of throwing.
 */
using System;
using System.IO;
using Ralrabex.Engine3D.Model3D;

namespace ElreVan
{
    /// <summary>
    /// Vertex floats come in X, Y, Z triples, nine per triangle. The STL loaders add one normal
    /// triple per triangle. Every import replaces mBoundary with a new box at its start.
    /// </summary>
    public class SimpleMesh
    {
        public HySimpleArray<float> vertices = new HySimpleArray<float>();
        public HySimpleArray<float> normals = new HySimpleArray<float>();
        public RHBoundingBox mBoundary = null;
    };

    public class ModelLoader
    {
        public ModelLoader()
        {
        }

        /// <summary>
        /// Reads three space-separated numbers using the invariant culture, so '1.5 -2 3e1' gives
        /// (1.5, -2, 30). A token that fails to parse leaves that coordinate at 0, and fewer than
        /// three numbers throws 'Format error'. Text after the third number is ignored.
        /// </summary>
        private static RHVector3 ExtractVector(string s)
        {
            s = s.Trim().Replace("  ", " ");
            double x, y, z;

            int index = s.IndexOf(' ');
            if (index < 0) throw new Exception("Format error");
            double.TryParse(s.Substring(0, index), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out x);
            s = s.Substring(index).Trim();

            index = s.IndexOf(' ');
            if (index < 0) throw new Exception("Format error");
            double.TryParse(s.Substring(0, index), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out y);
            s = s.Substring(index).Trim();

            double.TryParse(s.Split(' ')[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out z);

            return new RHVector3(x, y, z);
        }

        /// <summary>
        /// Loops because Stream.Read may return fewer bytes than requested. It ends only when data
        /// is full; a read of 0 before that throws EndOfStreamException naming the bytes still
        /// missing.
        /// </summary>
        private static void ReadArray(Stream stream, byte[] data)
        {
            int offset = 0;
            int remaining = data.Length;
            while (remaining > 0)
            {
                int read = stream.Read(data, offset, remaining);
                if (read <= 0)
                    throw new EndOfStreamException(String.Format("End of stream reached with {0} bytes left to read", remaining));
                remaining -= read;
                offset += read;
            }
        }

        /// <summary>
        /// Appends one vertex as three floats, narrowing each double. A failed add throws
        /// ArgumentException, which the public import methods catch and turn into a false result.
        /// </summary>
        private static void AddLast(HySimpleArray<float> list, RHVector3 v)
        {
            if (!list.AddLast((float)v.X) ||
                !list.AddLast((float)v.Y) ||
                !list.AddLast((float)v.Z))
                throw new ArgumentException("Model size is too large.");
        }

        /// <summary>
        /// Reads three 4-byte floats at offsets index, index+4 and index+8 in the machine's byte
        /// order. index+12 must not pass the end of the array, or BitConverter throws.
        /// </summary>
        public static RHVector3 ExtractVector(ref byte[] _data, int _index)
        {
            RHVector3 nVector = new RHVector3();
            float vex, vey, vez;

            vex = BitConverter.ToSingle(_data, _index + 0);
            vey = BitConverter.ToSingle(_data, _index + 4);
            vez = BitConverter.ToSingle(_data, _index + 8);
            nVector.Set(vex, vey, vez);


            return nVector;
        }


        /// <summary>
        /// Parses the whole file in memory. Lines are trimmed and lower-cased, and blank lines, '#'
        /// comments and lines without a space are skipped. Vertices must appear before any face
        /// that refers to them, because each face index is checked against the count read so far.
        /// </summary>
        public static bool ImportObj_Sync(string filename, SimpleMesh mesh)
        {
            bool error = false;

            try
            {
                string[] lines = File.ReadAllText(filename).Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
                int vertexCount = 0;
                int normalCount = 0;
                int lineCount = 0;
                int lineTotalCount = lines.Length;

                System.Collections.Generic.List<RHVector3> vertices = new System.Collections.Generic.List<RHVector3>();
                System.Collections.Generic.List<RHVector3> vertexNormals = new System.Collections.Generic.List<RHVector3>();
                HySimpleArray<float> verticesList = mesh.vertices;
                HySimpleArray<float> normalsList = mesh.normals;
                mesh.mBoundary = new RHBoundingBox();

                foreach (string _line in lines)
                {
                    lineCount++;
                    string line = _line.Trim().ToLower();
                    if (line.Length == 0 || line.StartsWith("#")) continue;

                    int i = line.IndexOf(" ");
                    if (i < 0) continue;

                    string command = line.Substring(0, i);
                    if (command == "v")
                    {
                        RHVector3 v = ExtractVector(line.Substring(i + 1));
                        vertices.Add(v);
                        vertexCount++;
                    }
                    else if (command == "vn")
                    {
                        RHVector3 vn = ExtractVector(line.Substring(i + 1));
                        vertexNormals.Add(vn);
                        normalCount++;
                    }
                    // http://en.wikipedia.org/wiki/Wavefront_.obj_file
                    else if (command == "f")
                    {
                        line = line.Substring(i + 1).Replace("  ", " ");
                        string[] sparams = line.Split(' ');
                        int[] v1 = new int[sparams.Length]; //vertex(/texture vertex/normal
                        int[] vn1 = new int[sparams.Length]; //vertex
                        RHVector3 normal = null;

                        // Vertices
                        i = 0;
                        foreach (string sparam in sparams)
                        {
                            string[] ssparam = sparam.Split('/');
                            if (ssparam.Length > 0)
                            {
                                // OBJ indices are 1-based, and negative ones count back from the
                                // last vertex read: with 10 vertices, 3 becomes 2 and -1 becomes
                                // 9. An unparsable index reads as 0 and so becomes -1. Any index
                                // outside 0..count-1 marks the load as failed and stops reading
                                // the face's remaining tokens.
                                int.TryParse(ssparam[0], out v1[i]);
                                if (v1[i] < 0)
                                {
                                    v1[i] += vertexCount;
                                }
                                else
                                {
                                    v1[i]--; // vertex list index starts with 1
                                }
                                if (v1[i] < 0 || v1[i] >= vertexCount)
                                {
                                    error = true;
                                    break;
                                }
                            }


                            if (ssparam.Length > 2 && normal == null)
                            {
                                int.TryParse(ssparam[0], out vn1[i]);
                                if (vn1[i] < 0)
                                {
                                    vn1[i] += normalCount;
                                }
                                else
                                {
                                    vn1[i]--; // normal list index starts with 1
                                }
                                if (vn1[i] >= 0 && vn1[i] < normalCount)
                                {
                                    normal = vertexNormals[vn1[i]];
                                }
                            }
                            i++;
                        }

                        // Triangles are kept as given. A quad is split along its 0-2 diagonal into
                        // (0,1,2) and (0,2,3), and faces with any other token count add nothing.
                        if (sparams.Length == 3)
                        {
                            AddLast(verticesList, vertices[v1[0]]);
                            AddLast(verticesList, vertices[v1[1]]);
                            AddLast(verticesList, vertices[v1[2]]);
                            mesh.mBoundary.Add(vertices[v1[0]]);
                            mesh.mBoundary.Add(vertices[v1[1]]);
                            mesh.mBoundary.Add(vertices[v1[2]]);
                        }
                        else if (sparams.Length == 4)
                        {
                            AddLast(verticesList, vertices[v1[0]]);
                            AddLast(verticesList, vertices[v1[1]]);
                            AddLast(verticesList, vertices[v1[2]]);
                            AddLast(verticesList, vertices[v1[0]]);
                            AddLast(verticesList, vertices[v1[2]]);
                            AddLast(verticesList, vertices[v1[3]]);

                            mesh.mBoundary.Add(vertices[v1[0]]);
                            mesh.mBoundary.Add(vertices[v1[1]]);
                            mesh.mBoundary.Add(vertices[v1[2]]);
                            mesh.mBoundary.Add(vertices[v1[0]]);
                            mesh.mBoundary.Add(vertices[v1[2]]);
                            mesh.mBoundary.Add(vertices[v1[3]]);
                        }
                    }

                    // An index error stops the line loop, and the method then returns false.
                    if (error) break;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                error = true;
            }

            // A file with no faces yields no vertices and returns false even when parsing raised
            // no error.
            if (mesh.vertices.Count == 0)
            {
                Console.WriteLine("Failed to load OBJ", "File is empty. Check the file.");
                return false;
            }

            return !error;
        }

        /// <summary>
        /// Parses ASCII STL by searching the whole text for keywords rather than reading it line by
        /// line. For each 'facet', the text between 'normal' and 'outer loop' becomes the normal,
        /// and the text after each of three 'vertex' keywords becomes a corner. The normal is
        /// passed through NormalizeSafe and stored once per facet; the corners go to the vertex
        /// list and the bounding box.
        /// </summary>
        private static bool ImportSTLAscii_Async(Stream stream, SimpleMesh mesh)
        {
            HySimpleArray<float> verticesList = mesh.vertices;
            HySimpleArray<float> normalsList = mesh.normals;
            mesh.mBoundary = new RHBoundingBox();
            // Closing the reader also closes the stream, so nothing can be read from it after this
            // point.
            StreamReader sr = new StreamReader(stream);
            string allData = sr.ReadToEnd();
            sr.Close();

            int start = 0, stop = 0, startloop = 0, endloop = 0, temp = 0;
            int Count = 0;
            while ((start = allData.IndexOf("facet", start, StringComparison.Ordinal)) > 0)
            {
                Count++;
                stop = allData.IndexOf("endfacet", start + 5, StringComparison.Ordinal);

                //normal
                startloop = allData.IndexOf("normal", start, StringComparison.Ordinal) + 6;
                endloop = allData.IndexOf("outer loop", startloop, StringComparison.Ordinal);
                RHVector3 normal = ExtractVector(allData.Substring(startloop, endloop - startloop));
                normal.NormalizeSafe();

                endloop += 10;
                startloop = allData.IndexOf("vertex", endloop, StringComparison.Ordinal) + 6;
                temp = allData.IndexOf("vertex", startloop, StringComparison.Ordinal);
                RHVector3 va = ExtractVector(allData.Substring(startloop, temp - startloop));

                temp += 7;
                startloop = allData.IndexOf("vertex", temp, StringComparison.Ordinal);
                RHVector3 vb = ExtractVector(allData.Substring(temp, startloop - temp));

                startloop += 7;
                endloop = allData.IndexOf("endloop", startloop, StringComparison.Ordinal);
                RHVector3 vc = ExtractVector(allData.Substring(startloop, endloop - startloop));

                // Jumping past 'endfacet' matters because that word contains 'facet', which would
                // otherwise be matched as the next facet.
                start = stop + 8;

                // Add the vertices and normal
                AddLast(verticesList, va);
                AddLast(verticesList, vb);
                AddLast(verticesList, vc);

                mesh.mBoundary.Add(va);
                mesh.mBoundary.Add(vb);
                mesh.mBoundary.Add(vc);

                AddLast(normalsList, normal);
            }

            if (mesh.vertices.Count == 0)
            {
                Console.WriteLine("Failed to load STL", "File is empty. Check the file.");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Decides between binary and ASCII STL by size. A binary file is an 80-byte header, a
        /// 4-byte triangle count and then 50 bytes per triangle, so a count of 2 needs exactly 184
        /// bytes. The base stream must support Seek and Length, and reading starts from position 0
        /// wherever the reader was.
        /// </summary>
        public static bool ImportSTL_Sync(StreamReader streamReader, SimpleMesh mesh)
        {
            HySimpleArray<float> verticesList = mesh.vertices;
            HySimpleArray<float> normalsList = mesh.normals;
            mesh.mBoundary = new RHBoundingBox();

            Stream stream;
            BinaryReader br;
            try
            {
                stream = streamReader.BaseStream;

                //HEADER
                stream.Seek(0, SeekOrigin.Begin);
                byte[] binaryHeader = new byte[80];
                ReadArray(stream, binaryHeader);

                br = new BinaryReader(stream);
                int triangles = br.ReadInt32();
                // Any size mismatch, such as an ASCII file whose header bytes happen to read as a
                // count, rewinds the stream and hands it to the ASCII parser.
                if (stream.Length != 84 + triangles * 50)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    bool result = ImportSTLAscii_Async(stream, mesh);
                    br.Close();
                    stream.Close();

                    return result;
                }

                long fileSize = br.BaseStream.Length;
                int sizeOfFloat = sizeof(float);
                // Each record is 50 bytes: the normal, then three corners of 12 bytes each,
                // followed by a 2-byte attribute field that ExtractVector never reaches.
                int readSizeData = sizeOfFloat * 3 * 4 + 2; //4 vectors, 3 floats each, 2 bytes spacer
                RHVector3[] nVectors = new RHVector3[4];
                byte[] dataArray = new byte[readSizeData];



                for (int i = 0; i < triangles; i++)
                {
                    // ReadBytes can return fewer than 50 bytes at the end of the stream;
                    // ExtractVector then throws, and the method returns false.
                    dataArray = br.ReadBytes(readSizeData);
                    int index = 0;

                    for (int v = 0; v < 4; v++)
                    {
                        nVectors[v] = ExtractVector(ref dataArray, index);
                        index = index + 12;
                    }

                    // Slot 0 is the facet normal, and slots 1 to 3 are the corners in file order,
                    // which keeps their winding.
                    AddLast(verticesList, nVectors[1]); 
                    AddLast(verticesList, nVectors[2]);
                    AddLast(verticesList, nVectors[3]);

                    AddLast(normalsList, nVectors[0]);

                    mesh.mBoundary.Add(nVectors[1]);
                    mesh.mBoundary.Add(nVectors[2]);
                    mesh.mBoundary.Add(nVectors[3]);
                    
                }
                // Closing the reader also closes the underlying stream, as on the ASCII path.
                br.Close();
                stream.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }

            if (mesh.vertices.Count == 0)
            {
                Console.WriteLine("Failed to load STL", "File is empty. Check the file.");
                return false;
            }

            return true;
        }
    }
}
