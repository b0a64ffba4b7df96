/*
 * Renders a Hy3DMesh through OpenGL via OpenTK using one method shared by the whole process:
 * buffer objects (VBO), client-side vertex arrays (LIST) or immediate-mode Begin/End (CLASSIC).
 * Draw and DrawComplex set the GL state for a pass and hand off to DrawVbo, DrawList or
 * DrawClassic. Draw also layers back-face, stencil-border and edge or point overlay passes, and in
 * picking mode it renders identity colours instead. For VBO, dirty flags set by the base mesh are
 * moved into a private byte by UpdateDrawLists, and UpdateVbo uploads only the flagged streams and
 * then drops some CPU-side arrays. Buffer names freed by ClearVbo are only queued in a static list
 * shared by all instances, and the next DrawVbo call of any instance deletes them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using OpenTK;
using Color4 = OpenTK.Graphics.Color4;
using OpenTK.Graphics.OpenGL;

using Boolean = System.Boolean;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// The draw methods change GL state such as blending, lighting, culling and depth test and
    /// restore only parts of it, so the GL state after a draw depends on which path ran.
    /// </summary>
    public class Hy3DOgl : Hy3DMesh
    {
        /// <summary>
        /// Slot numbers into mVboBuffer, one buffer name per stream. UpdateVbo indexes the array
        /// with the literal values 0 to 5, so these constants have to keep this order.
        /// </summary>
        public const Int32 VBO_VERTEX = 0;
        public const Int32 VBO_NORMAL = 1;
        public const Int32 VBO_COLOR = 2;
        public const Int32 VBO_IDCOLOR = 3;
        public const Int32 VBO_TEXCOORD = 4;
        public const Int32 VBO_INDEX = 5;
        /// <summary>
        /// Count of slots, used both as the array length and as the number of names GenBuffers
        /// creates.
        /// </summary>
        public const Int32 VBO_MAX = 6;

        /// <summary>
        /// Buffer names waiting for deletion, shared by every instance and guarded by mMonitor.
        /// ClearVbo adds to it, possibly from the finalizer thread, and ReleaseVbo empties it.
        /// </summary>
        private static List<Int32> mVboRemoveList = new List<int>();
        /// <summary>
        /// Bit set of streams whose data is newer than their GPU buffer, using the same bit values
        /// as the Hy3DMesh dirty flags. UpdateDrawLists fills it and UpdateVbo clears it stream by
        /// stream.
        /// </summary>
        private Byte mDirtyVboFlag = 0;
        /// <summary>
        /// Six buffer names indexed by the VBO_ constants. It is null until DrawVbo first needs
        /// them, and again after ClearVbo.
        /// </summary>
        private Int32[] mVboBuffer = null;
        /// <summary>
        /// Vertex count (floats divided by three) of the uploaded vertex buffer; zero makes DrawVbo
        /// draw nothing.
        /// </summary>
        private Int32 mVboVertexLength;
        /// <summary>
        /// Number of uploaded indices; zero makes DrawVbo use DrawArrays instead of DrawElements.
        /// </summary>
        private Int32 mVboIndexLength;
        /// <summary>
        /// This length and the three below are float counts and are only compared with zero, to
        /// decide whether a stream's client array gets enabled.
        /// </summary>
        private Int32 mVboNormalLength;
        private Int32 mVboColorsLength;
        private Int32 mVboColorIdLength;
        private Int32 mVboTexCoordsLength;

        /// <summary>
        /// Shared by all instances and stays UNKNOWN until the first constructor runs detection.
        /// While it is UNKNOWN, the draw dispatch draws nothing.
        /// </summary>
        private static Hy3DOglAux.DRAW_METHOD mDrawMethod = Hy3DOglAux.DRAW_METHOD.UNKNOWN;
        /// <summary>
        /// Lock object for mVboRemoveList.
        /// </summary>
        private static object mMonitor = new object();

        public Hy3DOgl()
            : base()
        {
            // Detection runs only while the method is still UNKNOWN, so the first instance built
            // decides for all later ones unless the setter changes it.
            if (DrawMethod == Hy3DOglAux.DRAW_METHOD.UNKNOWN)
            {
                DrawMethod = Hy3DOglAux.DetectDrawingMethod();
            }
        }

        /// <summary>
        /// Finalizers run on a separate thread, which is why the buffer names released through here
        /// are only queued and why that queue is locked.
        /// </summary>
        ~Hy3DOgl()
        {
            Release();
        }

        public override void Release()
        {
            base.Release();
            // Only the VBO path owns GPU buffers; LIST and CLASSIC read the CPU arrays directly.
            if (DrawMethod == Hy3DOglAux.DRAW_METHOD.VBO)
            {
                ClearVbo();
            }

            // With the vertex length at zero, DrawVbo returns before drawing until a flagged
            // vertex upload sets it again.
            mVboIndexLength = 0;
            mVboVertexLength = 0;
            mVboNormalLength = 0;
            mVboColorsLength = 0;
            mVboColorIdLength = 0;
            mVboTexCoordsLength = 0;
        }

        /// <summary>
        /// Static, so a change takes effect on the next draw of every instance.
        /// </summary>
        public static Hy3DOglAux.DRAW_METHOD DrawMethod
        {
            get
            {
                return mDrawMethod;
            }

            set
            {
                mDrawMethod = value;
            }
        }

        /// <summary>
        /// Adds the given bits to the pending-upload set. The argument is one of the Hy3DMesh dirty
        /// flag values.
        /// </summary>
        private void SetVboFlag(Byte flag)
        {
            mDirtyVboFlag |= flag;
        }

        private void ClearVboFlag(Byte flag)
        {
            // The complement is taken as an int and cast back to a byte, so only the given bits
            // are cleared. For example, flags 0b0110 with flag 0b0010 leave 0b0100.
            mDirtyVboFlag &= (Byte)~flag;
        }

        private Boolean IsSetVboFlag(Byte flag)
        {
            // True if any bit of flag is pending, not only when all of them are.
            if ((mDirtyVboFlag & flag) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Deletes the queued names with GL.DeleteBuffers, so it needs the GL context. DrawVbo
        /// calls it at the start of every VBO draw, which also frees buffers queued by other
        /// instances.
        /// </summary>
        private static void ReleaseVbo()
        {
            lock (mMonitor)
            {
                if (mVboRemoveList.Count > 0)
                {
                    for (Int32 i = 0; i < mVboRemoveList.Count; i++)
                    {
                        Int32 index = mVboRemoveList[i];
                        GL.DeleteBuffers(1, ref index);
                    }

                    mVboRemoveList.Clear();
                }
            }
        }

        /// <summary>
        /// Only hands the names to the shared queue and forgets them. No GL call is made here; the
        /// names reach GL.DeleteBuffers only in ReleaseVbo. The next DrawVbo of this mesh generates
        /// fresh names.
        /// </summary>
        public void ClearVbo()
        {
            if (mVboBuffer != null)
            {
                lock (mMonitor)
                {
                    for (Int32 i = 0; i < mVboBuffer.Length; i++)
                    {
                        mVboRemoveList.Add(mVboBuffer[i]);
                    }
                }

                mVboBuffer = null;
            }
        }

        /// <summary>
        /// Moves each pending dirty bit from the base mesh flags into mDirtyVboFlag and clears it
        /// in the base. The base flags stay clear once handled, while UpdateVbo keeps each stream
        /// pending until it has data to upload. For example, a dirty normal flag with no normals
        /// yet stays in mDirtyVboFlag and is uploaded on a later frame.
        /// </summary>
        public void UpdateDrawLists()
        {
            if (IsSetFlag(Hy3DMesh.FLAG_DIRTY_VERTEX))
            {
                ClearFlag(Hy3DMesh.FLAG_DIRTY_VERTEX);
                SetVboFlag(Hy3DMesh.FLAG_DIRTY_VERTEX);
            }

            if (IsSetFlag(Hy3DMesh.FLAG_DIRTY_NORMAL))
            {
                ClearFlag(Hy3DMesh.FLAG_DIRTY_NORMAL);
                SetVboFlag(Hy3DMesh.FLAG_DIRTY_NORMAL);
            }

            if (IsSetFlag(Hy3DMesh.FLAG_DIRTY_COLOR))
            {
                ClearFlag(Hy3DMesh.FLAG_DIRTY_COLOR);
                SetVboFlag(Hy3DMesh.FLAG_DIRTY_COLOR);
            }

            if (IsSetFlag(Hy3DMesh.FLAG_DIRTY_IDCOLOR))
            {
                ClearFlag(Hy3DMesh.FLAG_DIRTY_IDCOLOR);
                SetVboFlag(Hy3DMesh.FLAG_DIRTY_IDCOLOR);
            }

            if (IsSetFlag(Hy3DMesh.FLAG_DIRTY_TEXCOORD))
            {
                ClearFlag(Hy3DMesh.FLAG_DIRTY_TEXCOORD);
                SetVboFlag(Hy3DMesh.FLAG_DIRTY_TEXCOORD);
            }

            // The index flag is moved whether or not indices exist. With no indices, UpdateVbo
            // stops using the old index buffer.
            if (IsSetFlag(Hy3DMesh.FLAG_DIRTY_INDICE))
            {
                ClearFlag(Hy3DMesh.FLAG_DIRTY_INDICE);
                SetVboFlag(Hy3DMesh.FLAG_DIRTY_INDICE);
            }
        }

        /// <summary>
        /// Sets two-sided lighting and the material colours for both faces. Two-sided lighting is
        /// on when either two-sided drawing or a visible back face is requested, so back faces are
        /// lit with reversed normals.
        /// </summary>
        public override void SetupMaterial()
        {
            LightModelParameter paramSide = LightModelParameter.LightModelTwoSide;
            int paramSideIndex;
            if (UseDrawingTwoSides == false && VisibleBackFace == false)
            {
                paramSideIndex = 0;
            }
            else
            {
                paramSideIndex = 1;
            }

            // The integer 0 or 1 is passed as the parameter value; DrawComplex(bool) resets it to
            // 0 after drawing.
            GL.LightModel(paramSide, paramSideIndex);

            // Enabled before the material is set, so that ambient and diffuse track the current
            // colour on every driver (Mesa keeps a diffuse set while tracking was off).
            GL.Enable(EnableCap.ColorMaterial);
            // All five values come from base-class fields and are applied to front and back faces
            // alike.
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Ambient, mMatAmbient);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Diffuse, mMatDiffuse);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Specular, mMatSpecular);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Emission, mMatEmission);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Shininess, mMatShininess);
        }

        /// <summary>
        /// Builds normals for the current geometry. For flat (FACE) normals with VBO or LIST
        /// drawing, each vertex must carry its face's normal, so indexed geometry is expanded into
        /// one vertex per index and the indices are dropped. CLASSIC keeps one normal per face,
        /// which DrawClassic reads per triangle. Other normal types go to MakeVertexNormals.
        /// </summary>
        public override void MakeNormal()
        {
            Single[] vertices = GetVertices();
            UInt32[] indices = GetIndices();
            // No vertices means nothing to compute; existing normals are left untouched.
            if (vertices == null || vertices.Length == 0)
            {
                return;
            }

            if (NormalType == Hy3DMesh.NORMAL_TYPE.FACE)
            {
                if (DrawMethod == Hy3DOglAux.DRAW_METHOD.VBO || DrawMethod == Hy3DOglAux.DRAW_METHOD.LIST)
                {
                    Single[] newVertices = null;
                    Single[] newNormals = null;

                    // Indexed mesh: every index becomes its own vertex. For example, two triangles
                    // sharing an edge, with 4 vertices and 6 indices, give 18 vertex floats and 18
                    // normal floats, up from 12 vertex floats.
                    if (indices != null && indices.Length > 0)
                    {
                        Int32 len = indices.Length * 3;
                        newVertices = new Single[len];
                        newNormals = new Single[len];
                        // Per-vertex colours and texture coordinates of the indexed vertices are
                        // expanded with them, so they stay one per vertex.
                        Single[] colors = GetColors();
                        Single[] texCoords = GetTexCoords();
                        // Colours and texture coordinates are expanded only when they hold exactly
                        // one entry per original vertex; 4 vertices, for example, need 4 times
                        // COLOR_COMP_COUNT colour floats. Any other length, such as per-face data,
                        // is left as it is.
                        Single[] newColors = (colors != null && colors.Length == vertices.Length / 3 * Hy3DMesh.COLOR_COMP_COUNT) ? new Single[indices.Length * Hy3DMesh.COLOR_COMP_COUNT] : null;
                        Single[] newTexCoords = (texCoords != null && texCoords.Length == vertices.Length / 3 * Hy3DMesh.TEXCOORD_COMP_COUNT) ? new Single[indices.Length * Hy3DMesh.TEXCOORD_COMP_COUNT] : null;

                        // mArrFaceNormals is read below with three floats per triangle in index
                        // order, so triangle t's normal starts at float 3t.
                        MakeFaceNormals();

                        for (Int32 i = 0; i < indices.Length; i++)
                        {
                            // id selects the source vertex and k the destination slot; j is id
                            // times three, the source vertex's first float.
                            UInt32 id = indices[i];
                            Int32 k = i * 3;
                            UInt32 j = id * 3;

                            newVertices[k] = vertices[j];
                            newVertices[k + 1] = vertices[j + 1];
                            newVertices[k + 2] = vertices[j + 2];

                            // (i / 3) * 3 is the first float of the normal of the triangle
                            // containing index i. Indices 0 to 2 use floats 0 to 2, and indices 3
                            // to 5 use floats 3 to 5.
                            Int32 triId = (i / 3) * 3;
                            newNormals[k] = mArrFaceNormals[triId];
                            newNormals[k + 1] = mArrFaceNormals[triId + 1];
                            newNormals[k + 2] = mArrFaceNormals[triId + 2];

                            if (newColors != null)
                            {
                                // The source offset is the original vertex's colour; the
                                // destination is the colour of expanded vertex i.
                                Array.Copy(colors, id * Hy3DMesh.COLOR_COMP_COUNT, newColors, i * Hy3DMesh.COLOR_COMP_COUNT, Hy3DMesh.COLOR_COMP_COUNT);
                            }
                            if (newTexCoords != null)
                            {
                                Array.Copy(texCoords, id * Hy3DMesh.TEXCOORD_COMP_COUNT, newTexCoords, i * Hy3DMesh.TEXCOORD_COMP_COUNT, Hy3DMesh.TEXCOORD_COMP_COUNT);
                            }
                        }

                        // Replaces the vertices (and colours and texture coordinates) with the
                        // expanded copy. The indices are cleared further down, because they no
                        // longer match the new vertex layout.
                        SetVertices(newVertices);
                        // Left unchanged when they were not per-vertex.
                        if (newColors != null)
                        {
                            SetColors(newColors);
                        }
                        if (newTexCoords != null)
                        {
                            SetTexCoords(newTexCoords);
                        }
                    }
                    else
                    {
                        // Unindexed: vertices are already one per corner, so only the face normal
                        // has to be repeated per vertex. The normals array has the vertex array's
                        // length and stays zero for draw modes not handled below.
                        MakeFaceNormals();
                        newNormals = new Single[vertices.Length];

                        if (DrawMode == BeginMode.Triangles)
                        {
                            // Nine floats per triangle: triangle i's normal (floats 3i to 3i+2) is
                            // copied to all three of its vertices.
                            for (Int32 i = 0; i < vertices.Length / 9; i++)
                            {
                                Int32 id = i * 3;
                                Int32 idn = i * 9;
                                newNormals[idn] = mArrFaceNormals[id];
                                newNormals[idn + 1] = mArrFaceNormals[id + 1];
                                newNormals[idn + 2] = mArrFaceNormals[id + 2];

                                newNormals[idn + 3] = mArrFaceNormals[id];
                                newNormals[idn + 4] = mArrFaceNormals[id + 1];
                                newNormals[idn + 5] = mArrFaceNormals[id + 2];

                                newNormals[idn + 6] = mArrFaceNormals[id];
                                newNormals[idn + 7] = mArrFaceNormals[id + 1];
                                newNormals[idn + 8] = mArrFaceNormals[id + 2];
                            }
                        }
                        else if (DrawMode == BeginMode.TriangleStrip)
                        {
                            // In a strip the first three vertices form triangle 0, and each later
                            // vertex completes one more triangle. len is the float count after
                            // those first three vertices.
                            Int32 len = vertices.Length - 9;
                            for (Int32 i = 0; i < 3; i++)
                            {
                                newNormals[i * 3] = mArrFaceNormals[0];
                                newNormals[i * 3 + 1] = mArrFaceNormals[1];
                                newNormals[i * 3 + 2] = mArrFaceNormals[2];
                            }

                            // Vertex 3 + i ends triangle i + 1, so it gets that face's normal. For
                            // example, i = 0 writes floats 9 to 11 from face floats 3 to 5.
                            for (Int32 i = 0; i < len / 3; i++)
                            {
                                Int32 id = (i + 1) * 3;
                                Int32 idn = 9 + i * 3;

                                newNormals[idn] = mArrFaceNormals[id];
                                newNormals[idn + 1] = mArrFaceNormals[id + 1];
                                newNormals[idn + 2] = mArrFaceNormals[id + 2];
                            }
                        }
                        else if (DrawMode == BeginMode.Quads)
                        {
                            // Twelve floats per quad: quad i's normal (floats 3i to 3i+2) goes to
                            // all four corners.
                            for (Int32 i = 0; i < vertices.Length / 12; i++)
                            {
                                Int32 id = i * 3;
                                Int32 idn = i * 12;
                                newNormals[idn] = mArrFaceNormals[id];
                                newNormals[idn + 1] = mArrFaceNormals[id + 1];
                                newNormals[idn + 2] = mArrFaceNormals[id + 2];

                                newNormals[idn + 3] = mArrFaceNormals[id];
                                newNormals[idn + 4] = mArrFaceNormals[id + 1];
                                newNormals[idn + 5] = mArrFaceNormals[id + 2];

                                newNormals[idn + 6] = mArrFaceNormals[id];
                                newNormals[idn + 7] = mArrFaceNormals[id + 1];
                                newNormals[idn + 8] = mArrFaceNormals[id + 2];

                                newNormals[idn + 9] = mArrFaceNormals[id];
                                newNormals[idn + 10] = mArrFaceNormals[id + 1];
                                newNormals[idn + 11] = mArrFaceNormals[id + 2];
                            }
                        }
                    }

                    this.ClearIndices();
                    // The result holds exactly one normal per vertex of the final vertex array,
                    // the layout DrawVbo and DrawList read.
                    SetNormals(newNormals);
                }
                else
                {
                    // CLASSIC reads one normal per triangle straight from this array, so face
                    // normals are stored unexpanded.
                    MakeFaceNormals();
                    SetNormals(mArrFaceNormals);
                }
            }
            else
            {
                MakeVertexNormals();
            }
        }

        /// <summary>
        /// Uploads each stream whose data is non-empty and whose bit is pending in mDirtyVboFlag
        /// into its slot of mVboBuffer, then clears that bit. Streams with no data keep their bit,
        /// except indices. It needs mVboBuffer allocated, and AssignVboBuffer and DrawVbo call it
        /// only then.
        /// </summary>
        private void UpdateVbo()
        {
            Single[] vertices = GetVertices();
            UInt32[] indices = GetIndices();
            Single[] normals = GetNormals();
            Single[] colors = GetColors();
            Single[] idcolors = GetIdColors();
            Single[] texcoords = GetTexCoords();

            if (vertices != null && vertices.Length > 0)
            {
                if (IsSetVboFlag(Hy3DMesh.FLAG_DIRTY_VERTEX))
                {
                    // The byte size is the float count times four. For example, 12 vertices are 36
                    // floats and 144 bytes, and mVboVertexLength becomes 12.
                    Int32 sizeInByte = vertices.Length * Marshal.SizeOf(typeof(Single));
                    GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[0]);
                    GL.BufferData<float>(BufferTarget.ArrayBuffer, (IntPtr)sizeInByte, vertices, BufferUsageHint.StaticDraw);

                    ClearVboFlag(Hy3DMesh.FLAG_DIRTY_VERTEX);
                    mVboVertexLength = vertices.Length / 3;

                    // Vertex data is dropped on the CPU side only when the base mesh asks for it.
                    // Normals, face normals, texture coordinates and indices below are dropped
                    // after every upload, while colours and identity colours are kept.
                    if (IsReleaseVertexData())
                    {
                        mArrVertices = null;
                    }
                }
            }

            if (normals != null && normals.Length > 0)
            {
                if (IsSetVboFlag(Hy3DMesh.FLAG_DIRTY_NORMAL))
                {
                    Int32 sizeInByte = normals.Length * Marshal.SizeOf(typeof(Single));
                    GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[1]);
                    GL.BufferData<float>(BufferTarget.ArrayBuffer, (IntPtr)sizeInByte, normals, BufferUsageHint.StaticDraw);

                    ClearVboFlag(Hy3DMesh.FLAG_DIRTY_NORMAL);

                    mVboNormalLength = normals.Length;
                    // Face normals are dropped as well; each FACE branch of MakeNormal recomputes
                    // them through MakeFaceNormals.
                    mArrNormals = null;
                    mArrFaceNormals = null;                    
                }
            }

            if (colors != null && colors.Length > 0)
            {
                if (IsSetVboFlag(Hy3DMesh.FLAG_DIRTY_COLOR))
                {
                    Int32 sizeInByte = 0;
                    if (mColor != null)
                    {
                        sizeInByte = colors.Length * Marshal.SizeOf(typeof(Single));
                    }

                    GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[2]);
                    GL.BufferData<float>(BufferTarget.ArrayBuffer, (IntPtr)sizeInByte, colors, BufferUsageHint.StaticDraw);

                    ClearVboFlag(Hy3DMesh.FLAG_DIRTY_COLOR);

                    mVboColorsLength = colors.Length;
                }
            }

            if (idcolors != null && idcolors.Length > 0)
            {
                if (IsSetVboFlag(Hy3DMesh.FLAG_DIRTY_IDCOLOR))
                {
                    Int32 sizeInByte = idcolors.Length * Marshal.SizeOf(typeof(Single));
                    GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[3]);
                    GL.BufferData<float>(BufferTarget.ArrayBuffer, (IntPtr)sizeInByte, idcolors, BufferUsageHint.StaticDraw);

                    ClearVboFlag(Hy3DMesh.FLAG_DIRTY_IDCOLOR);

                    mVboColorIdLength = idcolors.Length;
                }
            }

            if (texcoords != null && texcoords.Length > 0)
            {
                if (IsSetVboFlag(Hy3DMesh.FLAG_DIRTY_TEXCOORD))
                {
                    Int32 sizeInByte = texcoords.Length * Marshal.SizeOf(typeof(Single));
                    GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[4]);
                    GL.BufferData<float>(BufferTarget.ArrayBuffer, (IntPtr)sizeInByte, texcoords, BufferUsageHint.StaticDraw);

                    ClearVboFlag(Hy3DMesh.FLAG_DIRTY_TEXCOORD);

                    mVboTexCoordsLength = texcoords.Length;
                    mArrTexCoords = null;
                }
            }

            // Indices go to the element target as four-byte unsigned ints, to match
            // DrawElementsType.UnsignedInt in DrawVbo.
            if (indices != null && indices.Length > 0)
            {
                if (IsSetVboFlag(Hy3DMesh.FLAG_DIRTY_INDICE))
                {
                    Int32 sizeInByte = indices.Length * Marshal.SizeOf(typeof(UInt32));
                    GL.BindBuffer(BufferTarget.ElementArrayBuffer, mVboBuffer[5]);
                    GL.BufferData<UInt32>(BufferTarget.ElementArrayBuffer, (IntPtr)sizeInByte, indices, BufferUsageHint.StaticDraw);

                    ClearVboFlag(Hy3DMesh.FLAG_DIRTY_INDICE);

                    mVboIndexLength = indices.Length;
                    mArrIndices = null;
                }
            }
            else if (IsSetVboFlag(Hy3DMesh.FLAG_DIRTY_INDICE))
            {
                ClearVboFlag(Hy3DMesh.FLAG_DIRTY_INDICE);
                mVboIndexLength = 0;
            }
        }

        /// <summary>
        /// Creates all six buffer names in one call and uploads the pending streams at once; does
        /// nothing if names already exist.
        /// </summary>
        private void AssignVboBuffer()
        {
            if (mVboBuffer == null)
            {
                mVboBuffer = new Int32[Hy3DOgl.VBO_MAX];
                GL.GenBuffers(Hy3DOgl.VBO_MAX, mVboBuffer);

                UpdateVbo();
            }
        }

        /// <summary>
        /// Draws from GPU buffers. It first deletes any queued buffer names, then allocates or
        /// refreshes its own buffers. It enables one client array per uploaded stream with a zero
        /// byte offset into the bound buffer, issues the draw, and finally unbinds and disables all
        /// arrays.
        /// </summary>
        private void DrawVbo(Boolean pickingMode, Boolean useTexCoords)
        {
            ReleaseVbo();
            if (mVboBuffer == null)
            {
                AssignVboBuffer();
            }
            else
            {
                UpdateVbo();
            }

            // No vertex buffer is uploaded yet, or the mesh was released: nothing is drawn and no
            // client state has been enabled.
            if (mVboVertexLength == 0)
            {
                return;
            }

            // Vertex Array
            GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[Hy3DOgl.VBO_VERTEX]);
            // Zero stride means tightly packed. The final 0 is a byte offset into the bound
            // buffer, not a client pointer.
            GL.VertexPointer(Hy3DMesh.COORD_COMP_COUNT, VertexPointerType.Float, 0, 0);
            GL.EnableClientState(ArrayCap.VertexArray);

            // Normal Array
            if (mVboNormalLength > 0)
            {
                GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[Hy3DOgl.VBO_NORMAL]);
                GL.NormalPointer(NormalPointerType.Float, 0, 0);
                GL.EnableClientState(ArrayCap.NormalArray);
            }

            // Color Array
            if (pickingMode && UseFacePicking)
            {
                if (mVboColorIdLength > 0)
                {
                    GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[Hy3DOgl.VBO_IDCOLOR]);
                    GL.ColorPointer(Hy3DMesh.COLOR_COMP_COUNT, ColorPointerType.Float, 0, 0);
                    GL.EnableClientState(ArrayCap.ColorArray);
                }
            }
            else
            {
                // Mesh colours are used as an array only for the FACE colour domain; otherwise the
                // single current colour applies.
                if (pickingMode == false && ColorDomain == Hy3DMesh.COLOR_DOMAIN.FACE)
                {
                    if (mVboColorsLength > 0)
                    {
                        GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[Hy3DOgl.VBO_COLOR]);
                        GL.ColorPointer(Hy3DMesh.COLOR_COMP_COUNT, ColorPointerType.Float, 0, 0);
                        GL.EnableClientState(ArrayCap.ColorArray);
                    }
                }
            }

            // Texture Coord Array
            if (mVboTexCoordsLength > 0 & useTexCoords)
            {
                GL.BindBuffer(BufferTarget.ArrayBuffer, mVboBuffer[Hy3DOgl.VBO_TEXCOORD]);
                GL.TexCoordPointer(Hy3DMesh.TEXCOORD_COMP_COUNT, TexCoordPointerType.Float, 0, 0);
                GL.EnableClientState(ArrayCap.TextureCoordArray);
            }

            if (mVboIndexLength > 0)
            {
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, mVboBuffer[Hy3DOgl.VBO_INDEX]);
                // LimitIndex draws a prefix. With 90 indices and LimitIndex 30, only the first 30
                // are drawn; 0, or a value at or above the count, draws everything.
                if (LimitIndex > 0 && LimitIndex < mVboIndexLength)
                {
                    GL.DrawElements(DrawMode, (Int32)LimitIndex, DrawElementsType.UnsignedInt, 0);
                }
                else
                {
                    GL.DrawElements(DrawMode, mVboIndexLength, DrawElementsType.UnsignedInt, 0);
                }

            }
            else
            {
                // Here LimitIndex is compared with the vertex count, not with a float count.
                if (LimitIndex > 0 && LimitIndex < mVboVertexLength)
                {
                    GL.DrawArrays(DrawMode, 0, (Int32)LimitIndex);
                }
                else
                {
                    GL.DrawArrays(DrawMode, 0, mVboVertexLength);
                }
            }


            // While a buffer stays bound, pointers given later to client-array calls such as those
            // in DrawList would be read as offsets into it, so both targets are unbound here.
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
            GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);
            GL.DisableClientState(ArrayCap.ColorArray);
            GL.DisableClientState(ArrayCap.VertexArray);
            GL.DisableClientState(ArrayCap.NormalArray);
            GL.DisableClientState(ArrayCap.TextureCoordArray);
        }

        /// <summary>
        /// Draws from the CPU-side arrays on each call using client vertex arrays, with no upload
        /// or dirty-flag handling. Array choice follows DrawVbo, except that the FACE-domain colour
        /// array is used whenever face picking is not active.
        /// </summary>
        private void DrawList(Boolean pickingMode, Boolean useTexCoords)
        {
            Single[] arrVertices = GetVertices();
            UInt32[] arrIndices = GetIndices();
            Single[] arrNormals = GetNormals();
            Single[] arrColors = GetColors();
            Single[] arrIdColors = GetIdColors();
            Single[] arrTexCoords = GetTexCoords();

            if (arrVertices == null || arrVertices.Length == 0)
            {
                return;
            }

            GL.VertexPointer(Hy3DMesh.COORD_COMP_COUNT, VertexPointerType.Float, 0, arrVertices);
            GL.EnableClientState(ArrayCap.VertexArray);

            if (arrNormals != null && arrNormals.Length > 0)
            {
                GL.NormalPointer(NormalPointerType.Float, 0, arrNormals);
                GL.EnableClientState(ArrayCap.NormalArray);
            }

            if (pickingMode && UseFacePicking)
            {
                if (arrIdColors != null && arrIdColors.Length > 0)
                {
                    GL.ColorPointer(Hy3DMesh.COLOR_COMP_COUNT, ColorPointerType.Float, 0, arrIdColors);
                    GL.EnableClientState(ArrayCap.ColorArray);
                }
            }
            else
            {
                if (ColorDomain == Hy3DMesh.COLOR_DOMAIN.FACE && arrColors != null && arrColors.Length > 0)
                {
                    GL.ColorPointer(Hy3DMesh.COLOR_COMP_COUNT, ColorPointerType.Float, 0, arrColors);
                    GL.EnableClientState(ArrayCap.ColorArray);
                }
            }

            // && binds more loosely than &, so this reads as a null check followed by (non-empty &
            // useTexCoords). The null check still guards the Length access.
            if (arrTexCoords != null && arrTexCoords.Length > 0 & useTexCoords)
            {
                GL.TexCoordPointer(Hy3DMesh.TEXCOORD_COMP_COUNT, TexCoordPointerType.Float, 0, arrTexCoords);
                GL.EnableClientState(ArrayCap.TextureCoordArray);
            }

            if (arrIndices != null && arrIndices.Length > 0)
            {
                if (LimitIndex > 0 && LimitIndex < arrIndices.Length)
                {
                    GL.DrawElements(DrawMode, (Int32)LimitIndex, DrawElementsType.UnsignedInt, arrIndices);
                }
                else
                {
                    GL.DrawElements(DrawMode, arrIndices.Length, DrawElementsType.UnsignedInt, arrIndices);
                }
            }
            else
            {
                // The vertex count is the float count divided by COORD_COMP_COUNT; for example, 36
                // floats give 12 vertices.
                if (LimitIndex > 0 && LimitIndex < arrVertices.Length / Hy3DMesh.COORD_COMP_COUNT)
                {
                    GL.DrawArrays(DrawMode, 0, (Int32)LimitIndex);
                }
                else
                {
                    GL.DrawArrays(DrawMode, 0, arrVertices.Length / Hy3DMesh.COORD_COMP_COUNT);
                }
            }

            // ColorMaterial, which SetupMaterial enables, is switched off here after a LIST draw.
            GL.Disable(EnableCap.ColorMaterial);

            GL.DisableClientState(ArrayCap.TextureCoordArray);
            GL.DisableClientState(ArrayCap.ColorArray);
            GL.DisableClientState(ArrayCap.NormalArray);
            GL.DisableClientState(ArrayCap.VertexArray);
        }

        /// <summary>
        /// Immediate-mode drawing with GL.Begin/GL.End. Vertices are grouped into quads of 4 for
        /// Quads and into groups of 3 for every other draw mode. Only positions are sent, plus one
        /// normal per triangle when flat-shaded; colours and texture coordinates are not. Floats
        /// left over after the last full group are not drawn.
        /// </summary>
        private void DrawClassic(Boolean pickingMode, Boolean useTexCoords)
        {
            Single[] arrVertices = GetVertices();
            UInt32[] arrIndices = GetIndices();
            Single[] arrNormals = GetNormals();
            Single[] arrColors = GetColors();
            Single[] arrIdColors = GetIdColors();
            Single[] arrTexCoords = GetTexCoords();

            if (arrVertices == null || (arrVertices != null && arrVertices.Length == 0))
            {
                return;
            }

            GL.Begin(DrawMode);

            Int32 drawCount = 0;
            Int32 fetchingLength = 9; // BeginMode.Triangles
            if (DrawMode == BeginMode.Quads)
            {
                fetchingLength = 12;
            }
            if (arrIndices != null && arrIndices.Length > 0)
            {
                // With indices, the count is indices divided by vertices per primitive: 12 indices
                // / (9 / 3) = 4 triangles. Without indices, 36 floats / 9 = 4 triangles.
                drawCount = arrIndices.Length / (fetchingLength / Hy3DMesh.COORD_COMP_COUNT);
            }
            else
            {
                drawCount = arrVertices.Length / fetchingLength;
            }

            for (Int32 i = 0; i < drawCount; i++)
            {
                // arrNormals is read as one normal per triangle, the layout MakeNormal stores for
                // CLASSIC. The normal is sent before the triangle's vertices, so all three use it.
                if (NormalType == Hy3DMesh.NORMAL_TYPE.FACE && arrNormals != null && DrawMode == BeginMode.Triangles)
                {
                    // because no indices is used
                    Int32 normalIndex = i * Hy3DMesh.COORD_COMP_COUNT;
                    GL.Normal3(arrNormals[normalIndex], arrNormals[normalIndex + 1], arrNormals[normalIndex + 2]);
                }

                if (arrIndices == null || arrIndices.Length == 0)
                {
                    Int32 vertStart = i * fetchingLength;
                    for (Int32 j = 0; j < fetchingLength / Hy3DMesh.COORD_COMP_COUNT; j++)
                    {
                        Int32 id = j * Hy3DMesh.COORD_COMP_COUNT;
                        GL.Vertex3(arrVertices[vertStart + id],
                                    arrVertices[vertStart + id + 1],
                                        arrVertices[vertStart + id + 2]);
                    }
                }
                else
                {
                    // Indexed: the group's indices start at i times the vertices per primitive,
                    // and each index is scaled by three to reach its first float.
                    Int32 idxStart = i * (fetchingLength / Hy3DMesh.COORD_COMP_COUNT);
                    for (Int32 j = 0; j < fetchingLength / Hy3DMesh.COORD_COMP_COUNT; j++)
                    {
                        Int32 id = (Int32)arrIndices[idxStart + j] * Hy3DMesh.COORD_COMP_COUNT;
                        GL.Vertex3(arrVertices[id],
                                    arrVertices[id + 1],
                                        arrVertices[id + 2]);
                    }
                }
            }

            GL.End();
        }

        /// <summary>
        /// Shared state setup for DrawComplex() and DrawPicking: current colour or face identity
        /// colours, depth test, the no-hiding overrides, face culling, and line or point size.
        /// </summary>
        private void SetupCommon(Single lineWidth, Single pointSize, Hy3DColor color)
        {
            // With face picking the colour comes from per-face identity colours, which are rebuilt
            // here only when DirtyFaceId is set.
            if (UseFacePicking == false)
            {
                GL.Color4(color.R, color.G, color.B, color.A);
            }
            else
            {
                if (DirtyFaceId == true)
                {
                    AssignFaceColorId();
                    DirtyFaceId = false;
                }
            }

            // UseNoHiding forces the depth test on even if UseDepthTest is off.
            if (UseDepthTest || UseNoHiding)
            {
                GL.Enable(EnableCap.DepthTest);
                GL.DepthFunc(DepthFunction);
            }
            else
            {
                GL.Disable(EnableCap.DepthTest);
            }

            if (UseNoHiding)
            {
                // DepthRange(0, 0) maps every fragment to depth 0, the nearest value, before the
                // DepthFunction comparison. The alpha test then discards fragments with alpha at
                // or below 0.1. ReleaseCommonSetup restores the range and the alpha test but
                // leaves blending on.
                GL.DepthRange(0, 0);
                GL.Enable(EnableCap.Blend);
                GL.Enable(EnableCap.AlphaTest);
                GL.AlphaFunc(AlphaFunction.Greater, 0.1f);
            }

            if (UseDrawingTwoSides)
            {
                GL.Disable(EnableCap.CullFace);
            }
            else
            {
                GL.Enable(EnableCap.CullFace);
                // Flip culls front faces instead of back ones; the back-face pass in DrawModel and
                // Draw toggles Flip to draw the other side.
                if (Flip)
                {
                    GL.CullFace(CullFaceMode.Front);
                }
                else
                {
                    GL.CullFace(CullFaceMode.Back);
                }
            }

            // Line width is set only for line modes and point size only for the Points mode.
            if (DrawMode == BeginMode.Lines || DrawMode == BeginMode.LineLoop || DrawMode == BeginMode.LineStrip)
            {
                GL.LineWidth(LineWidth);
            }

            if (DrawMode == BeginMode.Points)
            {
                GL.PointSize(PointSize);
            }
        }

        /// <summary>
        /// Undoes only the no-hiding changes of SetupCommon; culling, depth test and blending stay
        /// as set.
        /// </summary>
        private void ReleaseCommonSetup()
        {
            if (UseNoHiding)
            {
                GL.DepthRange(0, 1);
                GL.Disable(EnableCap.AlphaTest);
            }
        }

        /// <summary>
        /// Dispatches to the draw routine for the shared DrawMethod. Only the VBO path needs the
        /// dirty flags moved first, because LIST and CLASSIC read the current arrays on every call.
        /// An UNKNOWN method draws nothing.
        /// </summary>
        private void PerformDraw(Boolean pickingMode, Boolean useTexcoord)
        {
            if (DrawMethod == Hy3DOglAux.DRAW_METHOD.VBO)
            {
                if (IsSetFlag(Hy3DMesh.FLAG_DIRTY_MAX) == true)
                {
                    UpdateDrawLists();
                }

                DrawVbo(pickingMode, useTexcoord);
            }
            else if (DrawMethod == Hy3DOglAux.DRAW_METHOD.LIST)
            {
                DrawList(pickingMode, useTexcoord);
            }
            else if (DrawMethod == Hy3DOglAux.DRAW_METHOD.CLASSIC)
            {
                DrawClassic(pickingMode, useTexcoord);
            }
        }

        /// <summary>
        /// Draws the mesh in its identity colour for picking. Lighting, colour material, texturing
        /// and antialiasing are turned off, so the colour written is mIdColor as set, or the
        /// per-face identity colours with face picking. Texture coordinates are never sent.
        /// </summary>
        private void DrawPicking()
        {
            GL.Disable(EnableCap.Lighting);
            GL.Disable(EnableCap.ColorMaterial);
            GL.Disable(EnableCap.Texture2D);

            Hy3DOglAux.DisableAntialiasing();
            Single scale = 1.0f;
            SetupCommon(scale * LineWidth, scale * PointSize, mIdColor);
            PerformDraw(true, false);
            ReleaseCommonSetup();
        }

        /// <summary>
        /// Parameterless pass used by DrawModel. A call DrawComplex() binds here rather than to
        /// DrawComplex(bool) with its default, because C# prefers the overload that needs no
        /// default arguments. It sets blending, antialiasing, material, lighting, texturing and
        /// stipple from the mesh properties, then runs SetupCommon, the draw and
        /// ReleaseCommonSetup.
        /// </summary>
        private void DrawComplex()
        {
            Boolean blend;
            // The current blend state is read so blending is disabled only when it was on and this
            // mesh needs none. For example, alpha 0.5 enables it, while alpha 1.0 with no blending
            // or antialiasing turns it off.
            GL.GetBoolean(GetPName.Blend, out blend);
            if (mColor.A < 1.0f || UseBlending || UseAntialiasing)
            {
                Hy3DOglAux.ApplyBlending();
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);

                if (UseAntialiasing)
                {
                    Hy3DOglAux.ApplyLineAntialiasing();
                }
            }
            else
            {
                if (blend)
                {
                    GL.Disable(EnableCap.Blend);
                }
            }
            
            if (!UseAntialiasing)
            {
                Hy3DOglAux.DisableAntialiasing();
            }

            if (UseMaterial)
            {
                SetupMaterial();
            }
            else
            {
                GL.Disable(EnableCap.ColorMaterial);
            }

            if (ReceiveLight)
            {
                GL.Enable(EnableCap.Lighting);
            }
            else
            {
                GL.Disable(EnableCap.Lighting);
            }

            // Texturing is enabled whatever UseTexture says; texture coordinates are passed only
            // when UseTexture is true.
            GL.Enable(EnableCap.Texture2D);

            if (UseStipple)
            {
                GL.LineStipple(1, StipplePattern);
                GL.Enable(EnableCap.LineStipple);
            }

            SetupCommon(LineWidth, PointSize, mColor);

            PerformDraw(false, UseTexture);

            ReleaseCommonSetup();

            // Stipple is switched off again so it does not apply to later lines.
            if (UseStipple)
            {
                GL.Disable(EnableCap.LineStipple);
            }
        }

        /// <summary>
        /// Multi-pass rendering without picking, built on DrawComplex(). Shaded-family modes draw
        /// an optional back-face pass, the main pass and an optional stencil border. The edge and
        /// point modes then add an unlit overlay pass. Edge and Point modes skip the shaded passes
        /// and draw only the overlay.
        /// </summary>
        private void DrawModel()
        {
            Boolean bPolyOffsetFill = false;

            if (RenderingMode == RenderingMode.Shaded ||
                RenderingMode == RenderingMode.ShadedEdge ||
                RenderingMode == RenderingMode.ShadedPoint ||
                RenderingMode == RenderingMode.LinePoint)
            {
                if (RenderingMode == RenderingMode.ShadedEdge ||
                        RenderingMode == RenderingMode.Edge ||
                        RenderingMode == RenderingMode.Point ||
                        RenderingMode == RenderingMode.ShadedPoint ||
                        RenderingMode == RenderingMode.LinePoint)
                {
                    // Whenever an edge or point overlay follows, the filled pass gets polygon
                    // offset; a plain Shaded mode uses it only if UsePolygonOffsetFill is set.
                    Hy3DOglAux.ApplyPolygonOffsetFill();
                    bPolyOffsetFill = true;
                }
                else
                {
                    if (UsePolygonOffsetFill)
                    {
                        Hy3DOglAux.ApplyPolygonOffsetFill();
                        bPolyOffsetFill = true;
                    }
                    else
                    {
                        Hy3DOglAux.DisablePolygonOffsetFill();
                    }
                }

                if (UseBorder)
                {
                    // All attributes are pushed so PopAttrib undoes the stencil, polygon mode and
                    // line width changes of the border pass. The main pass writes 1 into the
                    // stencil buffer wherever it draws.
                    GL.PushAttrib(AttribMask.AllAttribBits);

                    GL.Enable(EnableCap.StencilTest);
                    GL.StencilFunc(StencilFunction.Always, 1, 0xffff);
                    GL.StencilOp(StencilOp.Replace, StencilOp.Replace, StencilOp.Incr);
                }

                // Back faces are drawn first in BackFaceColor by flipping the culled side. Flip
                // and the colour are restored before the main pass.
                if (VisibleBackFace == true)
                {
                    Hy3DColor oldColor = GetColor();
                    SetColor(Hy3DMesh.BackFaceColor);

                    Flip = !Flip;
                    DrawComplex();
                    Flip = !Flip;

                    SetColor(oldColor);
                }

                DrawComplex();

                if (UseBorder)
                {
                    // The border pass draws the mesh as thick wireframe only where the stencil is
                    // not 1, that is outside the filled area. This leaves an unlit outline of
                    // BorderThickness in BorderColor.
                    GL.StencilFunc(StencilFunction.Notequal, 1, 0xffff);
                    GL.StencilOp(StencilOp.Replace, StencilOp.Replace, StencilOp.Incr);

                    GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
                    GL.LineWidth(BorderThickness);

                    Hy3DColor oldColor = GetColor();
                    Boolean oldLightning = ReceiveLight;
                    SetColor(BorderColor);
                    ReceiveLight = false;
                    DrawComplex();
                    GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
                    GL.PopAttrib();

                    SetColor(oldColor);
                    ReceiveLight = oldLightning;

                    GL.Disable(EnableCap.StencilTest);
                }

                if (bPolyOffsetFill)
                {
                    Hy3DOglAux.DisablePolygonOffsetFill();
                }
            }

            // Unlit overlay pass. ShadedEdge and Edge draw front faces as black lines, and
            // ShadedPoint and Point draw front-face vertices as yellow points. LinePoint instead
            // switches DrawMode to Points for the pass, so the vertices of the line geometry
            // become points, and restores it afterwards.
            if (RenderingMode == RenderingMode.ShadedEdge ||
                RenderingMode == RenderingMode.Edge ||
                RenderingMode == RenderingMode.Point ||
                RenderingMode == RenderingMode.ShadedPoint ||
                RenderingMode == RenderingMode.LinePoint)
            {
                Hy3DColor oldColor = GetColor();
                Boolean oldLightning = ReceiveLight;
                ReceiveLight = false;

                BeginMode oldDrawMode = DrawMode;
                if (RenderingMode == RenderingMode.ShadedEdge ||
                    RenderingMode == RenderingMode.Edge)
                {
                    GL.LineWidth(LineWidth);
                    SetColor(0.0f, 0.0f, 0.0f, 1.0f);
                    GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
                }
                else
                {
                    GL.PointSize(PointSize);
                    SetColor(1.0f, 1.0f, 0.0f, 1.0f);

                    if (RenderingMode == RenderingMode.LinePoint)
                    {
                        DrawMode = BeginMode.Points;
                    }
                    else
                    {
                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Point);
                    }
                }

                DrawComplex();

                if (RenderingMode == RenderingMode.LinePoint)
                {
                    DrawMode = oldDrawMode; // restore
                }

                // Polygon mode, lighting and colour are put back so later draws are filled and lit
                // as before.
                GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);

                ReceiveLight = oldLightning;
                SetColor(oldColor);

            }
        }

        /// <summary>
        /// Single pass with all state set inline. Picking mode selects identity colours and turns
        /// off blending, lighting and texturing, and the mesh is then drawn with the shared
        /// DrawMethod. It returns at once when the mesh has no vertices. Afterwards it resets
        /// two-sided lighting and disables texturing and colour material; lighting and culling stay
        /// as set.
        /// </summary>
        public void DrawComplex(Boolean pickingMode = false)
        {
            if (GetVertices() == null || GetVertices().Length == 0)
            {
                return;
            }

            if (UseFacePicking == true)
            {
                if (DirtyFaceId == true)
                {
                    AssignFaceColorId();
                    DirtyFaceId = false;
                }
            }

            Hy3DColor drawColor = mColor;
            // Picking without face picking colours the whole mesh with mIdColor. With face
            // picking, the identity colour array enabled by DrawVbo or DrawList overrides this
            // current colour.
            if (pickingMode == true && UseFacePicking == false)
            {
                drawColor = mIdColor;
            }
            GL.Color4(drawColor.R, drawColor.G, drawColor.B, drawColor.A);

            Boolean blend;
            GL.GetBoolean(GetPName.Blend, out blend);
            // Blending is never enabled in picking, so identity colours are written unmixed. It is
            // disabled only if it was on.
            if (pickingMode == false && (mColor.A < 1.0f || UseBlending || UseAntialiasing))
            {
                Hy3DOglAux.ApplyBlending();
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);

                if (UseAntialiasing)
                {
                    Hy3DOglAux.ApplyLineAntialiasing();
                }
            }
            else
            {
                if (blend)
                {
                    GL.Disable(EnableCap.Blend);
                }
            }

            if (!UseAntialiasing)
            {
                Hy3DOglAux.DisableAntialiasing();
            }

            if (UseMaterial)
            {
                SetupMaterial();
            }
            else
            {
                GL.Disable(EnableCap.ColorMaterial);
            }

            if (UseDepthTest || UseNoHiding)
            {
                GL.Enable(EnableCap.DepthTest);
                GL.DepthFunc(DepthFunction);
            }
            else
            {
                GL.Disable(EnableCap.DepthTest);
            }

            if (UseNoHiding)
            {
                GL.DepthRange(0, 0);
                GL.Enable(EnableCap.Blend);
                GL.Enable(EnableCap.AlphaTest);
                GL.AlphaFunc(AlphaFunction.Greater, 0.1f);
            }

            Boolean bLight;
            // Lighting is toggled only when the wanted state differs from GL's current one;
            // picking always turns it off.
            GL.GetBoolean(GetPName.Lighting, out bLight);
            if (ReceiveLight == true && pickingMode == false && bLight == false)
            {
                GL.Enable(EnableCap.Lighting);
            }
            else if ((ReceiveLight == false && bLight == true) || pickingMode == true)
            {
                GL.Disable(EnableCap.Lighting);
            }

            // The cull side is set before culling is switched; with two-sided drawing it stays set
            // but has no effect.
            if (Flip)
            {
                GL.CullFace(CullFaceMode.Front);
            }
            else
            {
                GL.CullFace(CullFaceMode.Back);
            }

            if (UseDrawingTwoSides)
            {
                GL.Disable(EnableCap.CullFace);
            }
            else
            {
                GL.Enable(EnableCap.CullFace);
            }

            GL.Enable(EnableCap.Texture2D);

            if (DrawMode == BeginMode.Lines || DrawMode == BeginMode.LineLoop || DrawMode == BeginMode.LineStrip)
            {
                GL.LineWidth(LineWidth);
            }

            if (DrawMode == BeginMode.Points)
            {
                GL.PointSize(PointSize);
            }

            if (UseStipple)
            {
                GL.LineStipple(1, StipplePattern);
                GL.Enable(EnableCap.LineStipple);
            }

            Boolean useTexture = UseTexture;
            if (pickingMode == true)
            {
                useTexture = false;
            }

            if (DrawMethod == Hy3DOglAux.DRAW_METHOD.VBO)
            {
                if (IsSetFlag(Hy3DMesh.FLAG_DIRTY_MAX) == true)
                {
                    UpdateDrawLists();
                }

                DrawVbo(pickingMode, useTexture);
            }
            else if (DrawMethod == Hy3DOglAux.DRAW_METHOD.LIST)
            {
                DrawList(pickingMode, useTexture);
            }
            else if (DrawMethod == Hy3DOglAux.DRAW_METHOD.CLASSIC)
            {
                DrawClassic(pickingMode, useTexture);
            }

            if (UseNoHiding)
            {
                GL.DepthRange(0, 1);
                GL.Disable(EnableCap.AlphaTest);
            }

            if (UseStipple)
            {
                GL.Disable(EnableCap.LineStipple);
            }

            // Resets what SetupMaterial may have switched on, so the next mesh starts with
            // one-sided lighting and no colour material.
            GL.LightModel(LightModelParameter.LightModelTwoSide, 0);
            GL.Disable(EnableCap.Texture2D);
            GL.Disable(EnableCap.ColorMaterial);
        }

        /// <summary>
        /// Minimal draw: sets the current colour, moves the dirty flags and draws, without touching
        /// any other GL state, which stays as the caller left it. Flags are moved for every draw
        /// method, though only the VBO path reads them.
        /// </summary>
        public override void DrawFast()
        {
            GL.Color4(mColor.R, mColor.G, mColor.B, mColor.A);

            if (IsSetFlag(Hy3DMesh.FLAG_DIRTY_MAX))
            {
                UpdateDrawLists();
            }

            Boolean pickingMode = false;
            if (DrawMethod == Hy3DOglAux.DRAW_METHOD.VBO)
            {
                DrawVbo(pickingMode, UseTexture);
            }
            else if (DrawMethod == Hy3DOglAux.DRAW_METHOD.LIST)
            {
                DrawList(pickingMode, UseTexture);
            }
            else if (DrawMethod == Hy3DOglAux.DRAW_METHOD.CLASSIC)
            {
                DrawClassic(pickingMode, UseTexture);
            }
        }

        /// <summary>
        /// Public multi-pass entry point, built on DrawComplex(bool), running the same passes as
        /// DrawModel when pickingMode is false. In picking mode the back-face, border and overlay
        /// passes are skipped. Only the main pass of the shaded-family modes then writes identity
        /// colours, and Edge or Point modes draw nothing.
        /// </summary>
        public override void Draw(Boolean pickingMode = false)
        {
            Boolean bPolyOffsetFill = false;

            if (RenderingMode == RenderingMode.Shaded ||
                RenderingMode == RenderingMode.ShadedEdge ||
                RenderingMode == RenderingMode.ShadedPoint ||
                RenderingMode == RenderingMode.LinePoint)
            {
                if (RenderingMode == RenderingMode.ShadedEdge ||
                        RenderingMode == RenderingMode.Edge ||
                        RenderingMode == RenderingMode.Point ||
                        RenderingMode == RenderingMode.ShadedPoint ||
                        RenderingMode == RenderingMode.LinePoint)
                {
                    Hy3DOglAux.ApplyPolygonOffsetFill();
                    bPolyOffsetFill = true;
                }
                else
                {
                    if (UsePolygonOffsetFill)
                    {
                        Hy3DOglAux.ApplyPolygonOffsetFill();
                        bPolyOffsetFill = true;
                    }
                    else
                    {
                        Hy3DOglAux.DisablePolygonOffsetFill();
                    }
                }

                if (UseBorder && pickingMode == false)
                {
                    GL.PushAttrib(AttribMask.AllAttribBits);

                    GL.Enable(EnableCap.StencilTest);
                    GL.StencilFunc(StencilFunction.Always, 1, 0xffff);
                    GL.StencilOp(StencilOp.Replace, StencilOp.Replace, StencilOp.Incr);
                }

                if (VisibleBackFace == true && pickingMode == false)
                {
                    Hy3DColor oldColor = GetColor();
                    SetColor(Hy3DMesh.BackFaceColor);

                    Flip = !Flip;
                    DrawComplex(pickingMode);
                    Flip = !Flip;

                    SetColor(oldColor);
                }

                DrawComplex(pickingMode);

                // Stencil outline as in DrawModel: the wireframe pass draws only where the main
                // pass left no stencil value of 1.
                if (UseBorder && pickingMode == false)
                {
                    GL.StencilFunc(StencilFunction.Notequal, 1, 0xffff);
                    GL.StencilOp(StencilOp.Replace, StencilOp.Replace, StencilOp.Incr);

                    GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
                    GL.LineWidth(BorderThickness);

                    Hy3DColor oldColor = GetColor();
                    Boolean oldLightning = ReceiveLight;
                    SetColor(BorderColor);
                    ReceiveLight = false;
                    DrawComplex(pickingMode);
                    GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
                    GL.PopAttrib();

                    SetColor(oldColor);
                    ReceiveLight = oldLightning;

                    GL.Disable(EnableCap.StencilTest);
                }

                // Polygon offset is turned off after the shaded passes, so the overlay pass below
                // draws without it.
                if (bPolyOffsetFill)
                {
                    Hy3DOglAux.DisablePolygonOffsetFill();
                }
            }

            // Overlay pass as in DrawModel, run only outside picking.
            if (pickingMode == false)
            {
                if (RenderingMode == RenderingMode.ShadedEdge ||
                    RenderingMode == RenderingMode.Edge ||
                    RenderingMode == RenderingMode.Point ||
                    RenderingMode == RenderingMode.ShadedPoint ||
                    RenderingMode == RenderingMode.LinePoint)
                {
                    Hy3DColor oldColor = GetColor();
                    Boolean oldLightning = ReceiveLight;
                    ReceiveLight = false;

                    BeginMode oldDrawMode = DrawMode;
                    if (RenderingMode == RenderingMode.ShadedEdge ||
                        RenderingMode == RenderingMode.Edge)
                    {
                        GL.LineWidth(LineWidth);
                        SetColor(0.0f, 0.0f, 0.0f, 1.0f);
                        GL.PolygonMode(MaterialFace.Front, PolygonMode.Line);
                    }
                    else
                    {
                        GL.PointSize(PointSize);
                        SetColor(1.0f, 1.0f, 0.0f, 1.0f);

                        if (RenderingMode == RenderingMode.LinePoint)
                        {
                            DrawMode = BeginMode.Points;
                        }
                        else
                        {
                            GL.PolygonMode(MaterialFace.Front, PolygonMode.Point);
                        }
                    }

                    DrawComplex(pickingMode);

                    if (RenderingMode == RenderingMode.LinePoint)
                    {
                        DrawMode = oldDrawMode; // restore
                    }

                    GL.PolygonMode(MaterialFace.Front, PolygonMode.Fill);

                    ReceiveLight = oldLightning;
                    SetColor(oldColor);
                }
            }
        }
    }
}
