/*
 * Holds one renderable triangle mesh as flat arrays and answers geometry questions about it: face
 * counts, per-face colors, face and vertex normals, mirroring, ray picking, screen-rectangle hits
 * and growth of a patch of similarly facing faces. Every method reads faces in one of two layouts:
 * with an index array, three indices per face each naming a vertex of three floats; without one,
 * nine consecutive vertex floats per face. Setters store the caller's array and raise a bit in a
 * shared dirty byte that derived classes can test and clear through protected helpers. Picking
 * takes two steps: a MakePickingData variant fills the lock-guarded picking lists, then
 * GetHitPointList or IsHit tests a ray against them. Drawing and normal generation are left to
 * subclasses through the abstract Draw and MakeNormal.
 */
using System;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using BeginMode = OpenTK.Graphics.OpenGL.BeginMode;
using DepthFunction = OpenTK.Graphics.OpenGL.DepthFunction;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// 3DMeshģɿ
    /// </summary>
    public abstract class Hy3DMesh
    {
        /// <summary>
        /// FACE is declared equal to EDGE, so both hold the same value and code cannot tell them
        /// apart; SMOOTH is the only distinct value.
        /// </summary>
        public enum NORMAL_TYPE
        {
            EDGE,
            SMOOTH,
            FACE = EDGE,
        }

        /// <summary>
        /// Explicit values 0, 1 and 2; the mesh field defaults to MESH, not to the zero value NONE.
        /// </summary>
        public enum COLOR_DOMAIN
        {
            NONE = 0,
            FACE = 1,
            MESH = 2					//ģ
        }

        /// <summary>
        /// One triangle of an indexed mesh as GetFaceData fills it: Index is the face number, and
        /// A, B and C are vertex numbers read from the index array, not float offsets.
        /// </summary>
        public class FaceData
        {
            public uint Index;
            public uint A;
            public uint B;
            public uint C;
        }

        /// <summary>
        /// Each flag is a distinct bit of mDirtyFlag, so several can be raised at once and tested
        /// together.
        /// </summary>
        public const byte FLAG_VERTEX = 0x1;
        public const byte FLAG_NORMAL = 0x2;
        public const byte FLAG_COLOR = 0x4;
        public const byte FLAG_TEXCOORD = 0x8;
        public const byte FLAG_INDEX = 0x10;
        public const byte FLAG_IDCOLOR = 0x20;
        // the same bits under the names the OpenGL mesh (Hy3DOgl) reads them by; MAX tests any of them
        public const byte FLAG_DIRTY_VERTEX = FLAG_VERTEX, FLAG_DIRTY_NORMAL = FLAG_NORMAL, FLAG_DIRTY_COLOR = FLAG_COLOR,
            FLAG_DIRTY_TEXCOORD = FLAG_TEXCOORD, FLAG_DIRTY_INDICE = FLAG_INDEX, FLAG_DIRTY_IDCOLOR = FLAG_IDCOLOR, FLAG_DIRTY_MAX = 0x3F;
        /// <summary>
        /// Floats per element in the parallel arrays: a vertex or normal takes 3, a color 4, a
        /// texture coordinate 2. The methods in this class write the same strides as literals (3,
        /// 4, and the per-triangle 9 and 12).
        /// </summary>
        public const int COORD_COMP_COUNT = 3, COLOR_COMP_COUNT = 4, TEXCOORD_COMP_COUNT = 2;

        
        public abstract void Draw(bool pickingMode = false);

        public abstract void MakeNormal();

        /// <summary>
        /// Ǯģ
        /// </summary>
        public virtual void DrawFast() { }

        /// <summary>
        /// Flat x, y, z floats; without indices every nine floats are one triangle, with indices
        /// the array is a vertex pool addressed by index times three.
        /// </summary>
        protected float[] mArrVertices;				// Vertices
        protected float[]	mArrNormals;				// Normals
        /// <summary>
        /// One normal of three floats per face, in face order, as MakeFaceNormals lays it out;
        /// MakeVertexNormals reads it by face number.
        /// </summary>
        protected float[] mArrFaceNormals;			// body's face Normals
        /// <summary>
        /// Four floats (r, g, b, a) per vertex; the face-color methods keep it only if its length
        /// is vertices.Length / 3 * 4 and replace it with a zeroed array otherwise.
        /// </summary>
        protected float[]	mArrColors;					// Colors
        /// <summary>
        /// Same per-vertex RGBA layout as mArrColors, but holding the per-face picking colors
        /// written by AssignFaceColorId.
        /// </summary>
        protected float[] mArrIdColors;
        protected float[]	mArrTexCoords;				// TexCoords
        /// <summary>
        /// Three entries per triangle, each a vertex number; null or empty switches every method to
        /// the non-indexed reading of mArrVertices.
        /// </summary>
        protected uint[]	mArrIndices;				// Indices

        private BeginMode mDrawMode = BeginMode.Triangles;			// Begin Mode
        
        /// <summary>
        /// Whole-mesh color, opaque mid grey; the SetColor overloads copy into this instance rather
        /// than replacing it, and GetColor hands out a copy.
        /// </summary>
        protected Hy3DColor mColor = new Hy3DColor(0.5f, 0.5f, 0.5f, 1.0f);

        private COLOR_DOMAIN mColorDomain = COLOR_DOMAIN.MESH;			//Color Domain
        private NORMAL_TYPE mNormalType;				// edge, smooth
        private bool mUseMaterial = true;
        /// <summary>
        /// Single picking color for the whole mesh, set from a numeric id by SetPickingId.
        /// </summary>
        protected Hy3DColor mIdColor = new Hy3DColor(0f, 0f, 0f, 1f);
        /// <summary>
        /// Last color passed to ClearAllFaceColor; stays opaque black until then.
        /// </summary>
        private Hy3DColor mClearFaceColor = new Hy3DColor(0f, 0f, 0f, 1f);				// worldclearface
        /// <summary>
        /// Bit set of the FLAG_ constants; raised by the Set... methods and AllocColors, tested by
        /// IsSetFlag and lowered only by ClearFlag.
        /// </summary>
        private byte mDirtyFlag = 0;

        private bool mUseAntialiasing;
        private bool mUseDrawing2Sides;			// 2 sides
        private bool mUsePolygonOffsetFill;		// Polygon Offset fill
        private bool mUseBlending;				// transparancy enable
        protected bool mUseNoHiding;				// hidden test
        private bool mFlip;						// flip normal and winding way

        /// <summary>
        /// Raised when per-face picking colors need rebuilding: by SetVertices while face picking
        /// is on, and by toggling face picking while no id colors exist. Nothing in this class
        /// lowers it.
        /// </summary>
        private bool mDirtyFaceId = false;
        private bool mUseFacePicking;			// face pick enable
        private uint mLimitIndex = 0;				// draw range

        private RenderingMode mRenderingMode;

        private bool mVisibleBackFace;
        /// <summary>
        /// Static, so one back-face color is shared by every mesh.
        /// </summary>
        private static Hy3DColor mBackFaceColor = new Hy3DColor(0.8f, 0, 0.6f, 1);

        private bool mUseBorder;
        protected bool mUseStipple;
        protected ushort mStipplePattern = 0xFFFF;
        protected bool mReleaseVertexData;

        /// <summary>
        /// Corners of the faces kept by the last MakePickingData run, three per face; its lock also
        /// guards mPickingIndex.
        /// </summary>
        private List<RHVector3> mPickingVertices = new List<RHVector3>();
        /// <summary>
        /// Mesh face number for each triangle in mPickingVertices; entry i belongs to corners 3i to
        /// 3i + 2.
        /// </summary>
        private List<uint> mPickingIndex = new List<uint>();			// Origin index

        #region Serialize Items.
        //
        // These values are serializing. Therefore, please keep in mind if you modify these values.
        //

        protected float[] mMatDiffuse = new float[] { 0.7f, 0.7f, 0.7f, 1.0f };
        /// <summary>
        /// Material colors are RGBA arrays of four floats; the SetMat methods replace them with
        /// clones rather than writing into them.
        /// </summary>
        protected float[] mMatAmbient = new float[] { 0.2f, 0.2f, 0.2f, 1.0f };
        protected float[] mMatSpecular = new float[] { 0.8f, 0.8f, 0.8f, 1.0f };
        protected float[] mMatEmission = new float[4] { 0, 0, 0, 0 };
        protected float mMatShininess = 10.0f;

        private float mLineWidth = 1.0f;
        private float mPointSize = 1.0f;
        private bool mReceiveLighting = true;			// Lighting Sample (set true)
        private bool mUseDepthTest = true;				// Depth test
        protected bool mUseTexture = true;				// texturing only if set true and TexCoord is valid
        DepthFunction mDepthFunction = DepthFunction.Less;
        #endregion

        ~Hy3DMesh()
        {
        }

        /// <summary>
        ///  ѹ ؼdata ʱ ȭ մϴ.
        /// </summary>
        public void InitializeForSerialize()
        {
            // Puts a new one-element array into each of the seven geometry fields so none of them
            // is null; any geometry held before is dropped, and the dirty flags are left as they
            // are.
            this.mArrVertices = new float[1];
            this.mArrNormals = new float[1];
            this.mArrFaceNormals = new float[1];
            this.mArrColors = new float[1];
            this.mArrIdColors = new float[1];
            this.mArrTexCoords = new float[1];
            this.mArrIndices = new uint[1];
        }

        public virtual void SetupMaterial()
        {
        }

        /// <summary>
        /// Get/Set DrawMode
        /// </summary>
        public virtual BeginMode DrawMode { get { return mDrawMode; } set { mDrawMode = value; } }

        private float mBorderThickness = 2.0f;
        private Hy3DColor mBorderColor = new Hy3DColor(1f, 1f, 1f, 1f);

        public bool UseAntialiasing { get { return mUseAntialiasing; } set { mUseAntialiasing = value; } }
        public bool ReceiveLight { get { return mReceiveLighting; } set { mReceiveLighting = value; } }
        public bool UseMaterial { get { return mUseMaterial; } set { mUseMaterial = value; } }
        public bool UseDepthTest { get { return mUseDepthTest; } set { mUseDepthTest = value; } }
        public virtual DepthFunction DepthFunction { get { return mDepthFunction; } set { mDepthFunction = value; } }
        public bool UseDrawingTwoSides { get { return mUseDrawing2Sides; } set { mUseDrawing2Sides = value; } }
        /// <summary>
        /// Z-Fighting Filling,  sample
        /// </summary>
        public bool UsePolygonOffsetFill { get { return mUsePolygonOffsetFill; } set { mUsePolygonOffsetFill = value; } }
        public bool UseBlending { get { return mUseBlending; } set { mUseBlending = value; } }
        
        public bool UseTexture { get { return mUseTexture; } set { mUseTexture = value; } }
        
        /// <summary>
        /// grid, oneframe, compass, billgoard, text ɿܴ          ä  
        /// </summary>
        public bool UseNoHiding { get { return mUseNoHiding; } set { mUseNoHiding = value; } }
        
        /// <summary>
        /// Toggling face picking flags the face ids dirty only when no id-color array exists yet;
        /// an existing array is kept unchanged either way.
        /// </summary>
        public bool UseFacePicking 
        { 
            get { return mUseFacePicking; } 
            set 
            {
                mUseFacePicking = value;
                if (GetIdColors() == null)
                    mDirtyFaceId = true;
			} 
		}

        public RenderingMode RenderingMode 
        { get { return mRenderingMode; } set { mRenderingMode = value; } }

        public bool Flip { get { return mFlip; } set { mFlip = value; } }
        
        public NORMAL_TYPE NormalType { get { return mNormalType; } set { mNormalType = value; } }

        public bool UseStipple { get { return mUseStipple; } set { mUseStipple = value; } }
        public ushort StipplePattern { get { return mStipplePattern; } set { mStipplePattern = value; } }
        public bool UseBorder { get { return mUseBorder; } set { mUseBorder = value; } }
        public float BorderThickness { get { return mBorderThickness; } set { mBorderThickness = value; } }
        public Hy3DColor BorderColor { get { return mBorderColor; } set { mBorderColor = value; } }

        /// <summary>
        /// All three SetColor overloads copy channels into the existing mColor, so the instance
        /// itself is never replaced.
        /// </summary>
        public void SetColor(System.Drawing.Color color)
        {
            mColor.Set(color);
        }

		//    ȭ  Ѿ ̹  ȭ
		public void SetColor(Hy3DColor color)
		{
			mColor.Set(color);
		}

        public void SetColor(float r, float g, float b, float a)
        {
            mColor.Set(r, g, b, a);
        }

        /// <summary>
        /// Returns a copy, so changing it does not recolor the mesh.
        /// </summary>
        public Hy3DColor GetColor()
        {
            return new Hy3DColor(mColor);
        }

        /// <summary>
        /// Copy of the color recorded by the last ClearAllFaceColor call.
        /// </summary>
        public Hy3DColor GetClearFaceColor()
        {
            return new Hy3DColor(mClearFaceColor);
        }

        public COLOR_DOMAIN ColorDomain { get { return mColorDomain; } set { mColorDomain = value; } }
        public bool VisibleBackFace { get { return mVisibleBackFace; } set { mVisibleBackFace = value; } }

        /// <summary>
        /// The getter returns a copy and the setter copies into the shared static instance, so a
        /// change applies to every mesh at once.
        /// </summary>
        public static Hy3DColor BackFaceColor { get { return new Hy3DColor(mBackFaceColor); } set { mBackFaceColor.Set(value); } }

        public float LineWidth { get { return mLineWidth; } set { mLineWidth = value; } }
        public float PointSize { get { return mPointSize; } set { mPointSize = value; } }

        /// <summary>
        /// Maps the id to a System.Drawing.Color through Hy3DUtil.ConvertIdToColor and stores it as
        /// the whole-mesh picking color.
        /// </summary>
        public void SetPickingId(uint id)
        {
            System.Drawing.Color color = Hy3DUtil.ConvertIdToColor(id);
            mIdColor.Set(color);
        }


        /// <summary>
        /// Drops the vertex, normal, face-normal, color, texture and index arrays and the picking
        /// vertex list; mArrIdColors, mPickingIndex and the dirty flags keep their values.
        /// </summary>
        public virtual void Release()
        {
            mArrVertices = null;
            mPickingVertices = null;
            mArrNormals = null;
            mArrFaceNormals = null;
            mArrColors = null;
            mArrTexCoords = null;
            mArrIndices = null;
        }

        public uint LimitIndex { get { return mLimitIndex; } set { mLimitIndex = value; } }

        /// <summary>
        /// Counts three floats per vertex, rounding down; e.g. 10 floats give 3 vertices, and a
        /// null array gives 0.
        /// </summary>
        public int GetTotalVertex()
        {
            if (GetVertices() != null)
                return GetVertices().Length / 3;
            else
                return 0;
        }
        /// <summary>
        /// Prefers the index array: 36 indices give 12 faces. Without indices it counts nine floats
        /// per face, so 108 floats also give 12; leftover floats are dropped by integer division.
        /// </summary>
        public int GetTotalFace()
        {
            uint[] indices = GetIndices();
            float[] vts = GetVertices();

            if (indices != null && indices.Length > 0)
                return indices.Length / 3;
            else if (vts != null && vts.Length > 0)
                return vts.Length / 9;
            
            return 0;
        }

        /// <summary>
        /// Stores a clone, so later edits to the caller's array do not reach the material; a null
        /// argument throws on Clone.
        /// </summary>
        public void SetMatDiffuse(float[] diffuse)
        {
            mMatDiffuse = (float[])diffuse.Clone();
        }

        public void SetMatAmbient(float[] ambient)
        {
            mMatAmbient = (float[])ambient.Clone();
        }

        public void SetMatSpecular(float[] specular)
        {
            mMatSpecular = (float[])specular.Clone();
        }

        public void SetMatEmission(float[] emission)
        {
            mMatEmission = (float[])emission.Clone();
        }

        /// <summary>
        /// The float overloads build a new four-element array and go through the array setter, so
        /// the same cloning applies.
        /// </summary>
        public void SetMatDiffuse(float r, float g, float b, float a)
        {
            float[] diffuse = new float[4] { r, g, b, a };
            SetMatDiffuse(diffuse);
        }

        public void SetMatAmbient(float r, float g, float b, float a)
        {
            float[] ambient = new float[4] { r, g, b, a };
            SetMatAmbient(ambient);
        }

        public void SetMatSpecular(float r, float g, float b, float a)
        {
            float[] specular = new float[4] { r, g, b, a };
            SetMatSpecular(specular);
        }

        public void SetMatEmission(float r, float g, float b, float a)
        {
            float[] emission = new float[4] { r, g, b, a };
            SetMatEmission(emission);
        }

        public void SetMatShininess(float shininess)
        {
            mMatShininess = shininess;
        }

        /// <summary>
        /// ORs the bits in; raising a bit that is already set changes nothing.
        /// </summary>
        protected void SetFlag(byte flag)
        {
            mDirtyFlag |= flag;
        }

        /// <summary>
        /// Clears only the given bits; the cast back to byte is needed because ~ on a byte yields
        /// an int.
        /// </summary>
        protected void ClearFlag(byte flag)
        {
            mDirtyFlag &= (byte)(~flag);
        }

        /// <summary>
        /// True when at least one of the given bits is set, not only when all are; e.g. FLAG_VERTEX
        /// | FLAG_NORMAL tests true with just the normal bit raised.
        /// </summary>
        protected bool IsSetFlag(byte flag)
        {
            if ((mDirtyFlag & flag) > 0)
                return true;

            return false;
        }

        public bool DirtyFaceId { get { return mDirtyFaceId; } set { mDirtyFaceId = value; } }			// save
        /// <summary>
        /// Stores the array itself, not a copy, so later writes by the caller reach the mesh
        /// without raising the flag again.
        /// </summary>
        public void SetVertices(float[] vertices)
        {
            mArrVertices = vertices;
            SetFlag(FLAG_VERTEX);

            // New geometry invalidates per-face picking colors, which are laid out by face and
            // vertex.
            if (UseFacePicking == true)
                DirtyFaceId = true;
        }

        public void SetNormals(float[] normals)
        {
            mArrNormals = normals;
            SetFlag(FLAG_NORMAL);
        }

        /// <summary>
        ///           ˴ϴ.    MakeWorldPickingData ȣ Ǯ ̰ ִ.
        /// </summary>
        /// <param name="normals"></param>
        public void SetFaceNormals(float[] normals)
        {
            mArrFaceNormals = normals;
            // Face normals share FLAG_NORMAL with vertex normals, so the flag alone cannot say
            // which of the two changed.
            SetFlag(FLAG_NORMAL);
        }

        public void SetColors(float[] colors)
        {
            mArrColors = colors;
            SetFlag(FLAG_COLOR);
        }

        /// <summary>
        /// Private: the id-color array is replaced only through AllocColors(false).
        /// </summary>
        void SetIdColors(float[] colors)
        {
            mArrIdColors = colors;
            SetFlag(FLAG_IDCOLOR);
        }

        public void SetTexCoords(float[] texCoords)
        {
            mArrTexCoords = texCoords;
            SetFlag(FLAG_TEXCOORD);
        }

        public void SetIndices(uint[] indexArray)
        {
            mArrIndices = indexArray;
            SetFlag(FLAG_INDEX);
        }
        
        /// <summary>
        /// Writes RGBA into four consecutive floats starting at float offset curIndex; a null array
        /// is skipped, while an offset past the end throws.
        /// </summary>
        void SetArrayColor(float[] arr, uint curIndex, Hy3DColor color)
        {
            if (arr != null)
            {
                arr[curIndex] = color.R;
                arr[curIndex + 1] = color.G;
                arr[curIndex + 2] = color.B;
                arr[curIndex + 3] = color.A;
            }
        }

        /// <summary>
        /// Reads four floats at the given float offset, not a face number; a null array yields
        /// opaque black.
        /// </summary>
        Hy3DColor GetArrayColor(float[] arr, uint face)
        {
            Hy3DColor color = new Hy3DColor(0f, 0f, 0f, 1f);

            if (arr != null)
            {
                color.R = arr[face];
                color.G = arr[face + 1];
                color.B = arr[face + 2];
                color.A = arr[face + 3];
            }

            return color;
        }

        /// <summary>
        /// Fills the three corners of a face and returns true, or returns false with zero vectors
        /// when there are no vertices or face fails the range guard.
        /// </summary>
        public bool GetFaceVertices(uint face, out RHVector3 p0, out RHVector3 p1, out RHVector3 p2)
        {
            p0 = new RHVector3(0, 0, 0);
            p1 = new RHVector3(0, 0, 0);
            p2 = new RHVector3(0, 0, 0);

            float[] vertices = GetVertices();
            uint[] indices = GetIndices();

            // The guard uses the non-indexed face count vertices.Length / 9 in both layouts.
            if (vertices == null || face > vertices.Length / 9)
                return false;

            bool indexType = (indices != null && indices.Length > 0) ? true : false;

            uint idx0, idx1, idx2;
            if (indexType)
            {
                // Each index names a vertex, so it is multiplied by three to get a float offset;
                // e.g. index 5 starts at float 15.
                idx0 = indices[face * 3] * 3;
                idx1 = indices[face * 3 + 1] * 3;
                idx2 = indices[face * 3 + 2] * 3;
            }
            else
            {
                // Non-indexed: face 2 starts at float 18, with corners at 18, 21 and 24.
                idx0 = face * 9;
                idx1 = idx0 + 3;
                idx2 = idx0 + 6;
            }

            p0 = new RHVector3(vertices[idx0], vertices[idx0 + 1], vertices[idx0 + 2]);
            p1 = new RHVector3(vertices[idx1], vertices[idx1 + 1], vertices[idx1 + 2]);
            p2 = new RHVector3(vertices[idx2], vertices[idx2 + 1], vertices[idx2 + 2]);
            return true;
        }

        /// <summary>
        /// Face  Color  
        /// </summary>
        /// <param name="faceType"></param>
        /// <param name="face"></param>
        /// <param name="color"></param>
        void SetFaceColor(FaceType faceType, uint face, Hy3DColor color)
        {
            // Paints all three corners of one face in the draw-color or picking-color array.
            // Colors are stored per vertex, so in an indexed mesh a vertex shared by several faces
            // keeps the color of whichever face was painted last.
            float[] vertices = GetVertices();
            uint[] indices = GetIndices();

            // Faces beyond GetTotalFace are ignored without an error.
            if (face > GetTotalFace())
                return;

            bool indexType = (indices != null && indices.Length > 0) ? true : false;

            uint idx0, idx1, idx2;
            if (indexType)
            {
                // Color offsets use four floats per vertex; e.g. index 5 gives float 20.
                idx0 = indices[face * 3] * 4;
                idx1 = indices[face * 3 + 1] * 4;
                idx2 = indices[face * 3 + 2] * 4;
            }
            else
            {
                // Non-indexed face 2 has corners at vertices 6, 7 and 8, so color offsets 24, 28
                // and 32.
                idx0 = face * 12;
                idx1 = idx0 + 4;
                idx2 = idx0 + 8;
            }

            // DRAW_FACE selects the drawn colors and any other FaceType the id colors; a missing
            // array turns the writes below into no-ops.
            float[] colors = (faceType == FaceType.DRAW_FACE) ? this.GetColors() : this.GetIdColors();
            SetArrayColor(colors, idx0, color);
            SetArrayColor(colors, idx1, color);
            SetArrayColor(colors, idx2, color);
            // FLAG_COLOR is raised even when the id-color array was the one written; FLAG_IDCOLOR
            // is raised only when AllocColors replaces that array.
            SetFlag(FLAG_COLOR);
        }

        /// <summary>
        /// Returns the color stored at the first corner of the face, relying on SetFaceColor having
        /// painted all three alike. It needs a non-null vertex array (GetSpecificFaceColor checks
        /// this first) and returns null for a face beyond vertices.Length / 9.
        /// </summary>
        Hy3DColor GetFaceColor(FaceType faceType, uint face)
        {
            float[] vertices = GetVertices();
            uint[] indices = GetIndices();

            if (face > vertices.Length / 9)
                return null;

            bool indexType = (indices != null && indices.Length > 0) ? true : false;

            uint idx;
            if (indexType)
                idx = indices[face * 3] * 4;
            else
                idx = face * 12;

            float[] colors = (faceType == FaceType.DRAW_FACE) ? this.GetColors() : this.GetIdColors();
            return GetArrayColor(colors, idx);
        }


		/// <summary>
		/// Replaces the draw or id color array with a zeroed one of four floats per vertex and,
		/// through the setter, raises the matching flag; e.g. 27 vertex floats (9 vertices) give 36
		/// color floats. Existing colors are discarded, and nothing happens without vertices.
		/// </summary>
		void AllocColors(bool faceColor = true)
		{
			float[] vertices = GetVertices();
			uint[] indices = GetIndices();

			if (vertices == null || vertices.Length == 0)
				return;

			float[] color = new float[vertices.Length / 3 * 4];

			if (faceColor)
				this.SetColors(color);
			else
				this.SetIdColors(color);
		}

        /// <summary>
        /// Drops the index array without raising FLAG_INDEX, so every method switches to the
        /// non-indexed reading of the vertices.
        /// </summary>
        public void ClearIndices()
        {
            mArrIndices = null;
        }

        /// <summary>
        /// The getters return the stored arrays themselves; writing into them changes the mesh
        /// without touching the dirty flags.
        /// </summary>
        public float[] GetVertices()
        {
            return mArrVertices;
        }

        public float[] GetNormals()
        {
            return mArrNormals;
        }

        public float[] GetFaceNormals()
        {
            return mArrFaceNormals;
        }

        public float[] GetColors()
        {
            return mArrColors;
        }

        public float[] GetIdColors()
        {
            return mArrIdColors;
        }

        public float[] GetTexCoords()
        {
            return mArrTexCoords;
        }

        public uint[] GetIndices()
        {
            return mArrIndices;
        }

        /// <summary>
        /// Reads vertex number index at float offset index * 3; with no vertices it returns a
        /// freshly constructed RHVector3, and an index past the end throws.
        /// </summary>
        public RHVector3 GetVertex(int index)
        {
            float[] vertices = this.GetVertices();
            RHVector3 vt = new RHVector3();

            if (vertices != null && vertices.Length > 0)
            {
                int ind = index * 3;
                vt.Set(vertices[ind], vertices[ind + 1], vertices[ind + 2]);
            }

            return vt;
        }

        /// <summary>
        /// Mirrors a non-indexed triangle list across the plane of the given axis by negating that
        /// coordinate, transforms each corner by mat, and swaps the second and third corners of
        /// every triangle. A reflection reverses the winding, so the swap restores the original
        /// winding order. Indices are ignored; for any axis other than X, Y or Z the result stays
        /// all zeros.
        /// </summary>
        public float[] GetMirroredVertices(AXIS axis, Matrix4 mat)
        {
            // The result has the same length as the input, so floats past the last whole triangle
            // remain zero; a null vertex array throws here.
            float[] mirroredVertices = new float[this.GetVertices().Length];
            float[] vertices = this.GetVertices();

            if (axis == AXIS.X)
            {
                for (int i = 0; i < vertices.Length / 9; i++)
                {
                    int ind = i * 9;
                    RHVector3 v1 = new RHVector3(-vertices[ind], vertices[ind + 1], vertices[ind + 2]);
                    v1 = HyMath.TransformVector(mat, v1);
                    mirroredVertices[ind] = v1.X;
                    mirroredVertices[ind + 1] = v1.Y;
                    mirroredVertices[ind + 2] = v1.Z;

                    // The third input corner (floats 6 to 8) goes to the second output slot, and
                    // the second input corner below goes to the third.
                    RHVector3 v2 = new RHVector3(-vertices[ind + 6], vertices[ind + 7], vertices[ind + 8]);
                    v2 = HyMath.TransformVector(mat, v2);
                    mirroredVertices[ind + 3] = v2.X;
                    mirroredVertices[ind + 4] = v2.Y;
                    mirroredVertices[ind + 5] = v2.Z;

                    RHVector3 v3 = new RHVector3(-vertices[ind + 3], vertices[ind + 4], vertices[ind + 5]);
                    v3 = HyMath.TransformVector(mat, v3);
                    mirroredVertices[ind + 6] = v3.X;
                    mirroredVertices[ind + 7] = v3.Y;
                    mirroredVertices[ind + 8] = v3.Z;
                }
            }
            else if (axis == AXIS.Y)
            {
                for (int i = 0; i < vertices.Length / 9; i++)
                {
                    int ind = i * 9;
                    RHVector3 v1 = new RHVector3(vertices[ind], -vertices[ind + 1], vertices[ind + 2]);
                    v1 = HyMath.TransformVector(mat, v1);
                    mirroredVertices[ind] = v1.X;
                    mirroredVertices[ind + 1] = v1.Y;
                    mirroredVertices[ind + 2] = v1.Z;

                    RHVector3 v2 = new RHVector3(vertices[ind + 6], -vertices[ind + 7], vertices[ind + 8]);
                    v2 = HyMath.TransformVector(mat, v2);
                    mirroredVertices[ind + 3] = v2.X;
                    mirroredVertices[ind + 4] = v2.Y;
                    mirroredVertices[ind + 5] = v2.Z;

                    RHVector3 v3 = new RHVector3(vertices[ind + 3], -vertices[ind + 4], vertices[ind + 5]);
                    v3 = HyMath.TransformVector(mat, v3);
                    mirroredVertices[ind + 6] = v3.X;
                    mirroredVertices[ind + 7] = v3.Y;
                    mirroredVertices[ind + 8] = v3.Z;                    
                }
            }
            else if (axis == AXIS.Z)
            {
                for (int i = 0; i < vertices.Length / 9; i++)
                {
                    int ind = i * 9;
                    RHVector3 v1 = new RHVector3(vertices[ind], vertices[ind + 1], -vertices[ind + 2]);
                    v1 = HyMath.TransformVector(mat, v1);
                    mirroredVertices[ind] = v1.X;
                    mirroredVertices[ind + 1] = v1.Y;
                    mirroredVertices[ind + 2] = v1.Z;

                    RHVector3 v2 = new RHVector3(vertices[ind + 6], vertices[ind + 7], -vertices[ind + 8]);
                    v2 = HyMath.TransformVector(mat, v2);
                    mirroredVertices[ind + 3] = v2.X;
                    mirroredVertices[ind + 4] = v2.Y;
                    mirroredVertices[ind + 5] = v2.Z;

                    RHVector3 v3 = new RHVector3(vertices[ind + 3], vertices[ind + 4], -vertices[ind + 5]);
                    v3 = HyMath.TransformVector(mat, v3);
                    mirroredVertices[ind + 6] = v3.X;
                    mirroredVertices[ind + 7] = v3.Y;
                    mirroredVertices[ind + 8] = v3.Z;                    
                }
            }

            return mirroredVertices;
        }

        /// <summary>
        /// Computes one normal per face with HyMath.CalcNormal into mArrFaceNormals. Indexed meshes
        /// use the index triples; otherwise the layout follows DrawMode: separate triangles, a
        /// strip, or quads. Any other mode, or a mesh with no vertices, leaves the face normals
        /// null. Unlike SetFaceNormals it raises no dirty flag.
        /// </summary>
        protected virtual void MakeFaceNormals()
        {
            // Cleared first so that an unsupported mode or empty mesh ends with null rather than
            // stale normals.
            this.mArrFaceNormals = null;

            float[] vertices = GetVertices();
            uint[] indices = GetIndices();

            if (indices != null && indices.Length > 0)
            {
                int prime = indices.Length / 3;
                mArrFaceNormals = new float[prime * 3];

                for (int i = 0; i < prime; i++)
                {
                    uint ind0 = indices[i * 3] * 3;
                    uint ind1 = indices[i * 3 + 1] * 3;
                    uint ind2 = indices[i * 3 + 2] * 3;

                    RHVector3 p0 = new RHVector3(vertices[ind0], vertices[ind0 + 1], vertices[ind0 + 2]);
                    RHVector3 p1 = new RHVector3(vertices[ind1], vertices[ind1 + 1], vertices[ind1 + 2]);
                    RHVector3 p2 = new RHVector3(vertices[ind2], vertices[ind2 + 1], vertices[ind2 + 2]);

                    //normal 
                    RHVector3 normal = HyMath.CalcNormal(p0, p1, p2);

                    mArrFaceNormals[i * 3] = normal.X;
                    mArrFaceNormals[i * 3 + 1] = normal.Y;
                    mArrFaceNormals[i * 3 + 2] = normal.Z;
                }
            }
            else if (vertices != null && vertices.Length > 0)
            {
                if (this.DrawMode == BeginMode.Triangles)
                {
                    int prime = vertices.Length / 9;
                    mArrFaceNormals = new float[prime * 3];

                    for (int i = 0; i < prime; i++)
                    {
                        int ind = i * 9;
                        RHVector3 p0 = new RHVector3(vertices[ind], vertices[ind + 1], vertices[ind + 2]);
                        RHVector3 p1 = new RHVector3(vertices[ind + 3], vertices[ind + 4], vertices[ind + 5]);
                        RHVector3 p2 = new RHVector3(vertices[ind + 6], vertices[ind + 7], vertices[ind + 8]);

                        //normal 
                        RHVector3 normal = HyMath.CalcNormal(p0, p1, p2);

                        ind = i * 3;
                        mArrFaceNormals[ind] = normal.X;
                        mArrFaceNormals[ind + 1] = normal.Y;
                        mArrFaceNormals[ind + 2] = normal.Z;
                    }
                }
                //Strip
                else if (this.DrawMode == BeginMode.TriangleStrip)
                {
                    // A strip of n vertices holds n - 2 triangles, triangle i using vertices i, i
                    // + 1 and i + 2; e.g. 5 vertices give 3 triangles.
                    int prime = vertices.Length / 3 - 2;
                    mArrFaceNormals = new float[prime * 3];

                    for (int i = 0; i < prime; i++)
                    {
                        int ind = (i + 2) * 3;
                        RHVector3 p0 = new RHVector3(vertices[ind - 6], vertices[ind - 5], vertices[ind - 4]);
                        RHVector3 p1 = new RHVector3(vertices[ind - 3], vertices[ind - 2], vertices[ind - 1]);
                        RHVector3 p2 = new RHVector3(vertices[ind], vertices[ind + 1], vertices[ind + 2]);
                        // Every second strip triangle is wound the other way, so swapping its
                        // first two corners gives all normals the same orientation; e.g. triangle
                        // 1 becomes (v2, v1, v3).
                        if (i % 2 == 1)
                        {
                            RHVector3 tmp = p0;
                            p0 = p1;
                            p1 = tmp;
                        }

                        //normal 
                        RHVector3 normal = HyMath.CalcNormal(p0, p1, p2);

                        ind = i * 3;
                        mArrFaceNormals[ind] = normal.X;
                        mArrFaceNormals[ind + 1] = normal.Y;
                        mArrFaceNormals[ind + 2] = normal.Z;
                    }
                }
                //Quads
                else if (this.DrawMode == BeginMode.Quads)
                {
                    // Each quad spans 12 floats; its normal comes from the first three corners
                    // only, so the fourth corner has no effect on it.
                    int prime = vertices.Length / 12;
                    mArrFaceNormals = new float[prime * 3];

                    for (int i = 0; i < prime; i++)
                    {
                        int ind = i * 12;
                        RHVector3 p0 = new RHVector3(vertices[ind], vertices[ind + 1], vertices[ind + 2]);
                        RHVector3 p1 = new RHVector3(vertices[ind + 3], vertices[ind + 4], vertices[ind + 5]);
                        RHVector3 p2 = new RHVector3(vertices[ind + 6], vertices[ind + 7], vertices[ind + 8]);

                        //normal 
                        RHVector3 normal = HyMath.CalcNormal(p0, p1, p2);

                        ind = i * 3;
                        mArrFaceNormals[ind] = normal.X;
                        mArrFaceNormals[ind + 1] = normal.Y;
                        mArrFaceNormals[ind + 2] = normal.Z;
                    }
                }
            }
        }
        
        /// <summary>
        /// faces normal   (Smoothing Normal)
        /// </summary>
        protected virtual void MakeVertexNormals()
        {
            // Smooth normals: for each vertex, FaceGroup.CalcNormal combines the normals of the
            // faces listed for it, and the result goes through SetNormals so FLAG_NORMAL is
            // raised. Requires a non-null vertex array. Face normals that already exist are used
            // unchanged, so after moving geometry MakeFaceNormals must run first for them to
            // match.
            float[] vertices = GetVertices();
            uint[] indices = GetIndices();
            float[] faceNormals = GetFaceNormals();            

            // One FaceGroup per vertex, indexed by vertex number.
            List<FaceGroup> neighborfaceList = new List<FaceGroup>(vertices.Length / 3);
            for (int v = 0; v < vertices.Length / 3; v++)
                neighborfaceList.Add(new FaceGroup());
            
            // Face normals are built when missing and read again so CalcNormal gets the new ones.
            if (faceNormals == null || faceNormals.Length == 0)
            {
                MakeFaceNormals();
                faceNormals = GetFaceNormals();
            }

            // Indexed: each face is listed at its three corner vertices, so a vertex used by four
            // faces collects four face numbers.
            if (indices != null && indices.Length > 0)
            {
                uint prime = (uint)indices.Length / 3;

                for (uint aFace = 0; aFace < prime; aFace++)
                {
                    uint ind = 3 * aFace;
                    int ind0 = (int)indices[ind];
                    int ind1 = (int)indices[ind + 1];
                    int ind2 = (int)indices[ind + 2];

                    neighborfaceList[ind0].AddFace(aFace);
                    neighborfaceList[ind1].AddFace(aFace);
                    neighborfaceList[ind2].AddFace(aFace);
                }
            }
            else
            {
                // One entry per vertex; every three consecutive vertices form one face.
                uint prime = (uint)(vertices.Length / 3);
                for (uint i = 0; i < prime; i++)
                {
                    neighborfaceList[(int)i].AddFace(i / 3);
                }
            }

            // Same length as the vertex array: three normal floats per vertex.
            float[] _normals = new float[vertices.Length];

            for (int i = 0; i < neighborfaceList.Count; i++)
            {
                RHVector3 normal = neighborfaceList[i].CalcNormal(faceNormals);

                int ind = i * 3;
                _normals[ind] = (float)normal.X;
                _normals[ind + 1] = (float)normal.Y;
                _normals[ind + 2] = (float)normal.Z;
            }
            
            // SetNormals stores the new array and raises FLAG_NORMAL.
            SetNormals(_normals);
        }

        /// <summary>
        /// Draw    size    Sampling  
        /// </summary>
        /// <param name="p0"></param>
        /// <param name="p1"></param>
        /// <param name="dist"></param>
        /// <returns>  Sampling </returns>
        List<RHVector3> GetSamplePoint(RHVector3 p0, RHVector3 p1, float dist)
        {
            // Returns points starting at p0 and stepping dist toward p1. The count is the ceiling
            // of length / dist because an int counter is compared with a float; e.g. length 12 and
            // dist 5 give 2.4, so points at 0, 5 and 10. A segment no longer than dist gives an
            // empty list, and p1 itself is never included.
            List<RHVector3> ret = new List<RHVector3>();

            RHVector3 dir = p1.Sub(p0);
            float sz = dir.Length;
            if (sz > dist)
            {
                dir.NormalizeSafe();

                float prime = sz / dist;
                for (int i = 0; i < prime; i++)
                {
                    ret.Add(p0.Add(dir.Mul(dist * i)));
                }
            }
            return ret;
        }

        /// <summary>
        /// localpicking   PickingData  
        /// </summary>
        /// <param name="pickingDirInLocal"></param>
        /// <param name="cutOffViewAngle"> face viewdir      </param>
        /// <param name="orgInLocal"></param>
        /// <param name="beamAngle">face  beam      </param>
        public virtual void MakePickingData(RHVector3 pickingDirInLocal, float cutOffViewAngle, RHVector3 orgInLocal, float beamAngle)
        {
            // Rebuilds the picking lists from faces that pass two optional filters, each disabled
            // by passing -1: a view filter keeping faces whose normal makes an angle below
            // cutOffViewAngle with the picking direction, and a beam filter keeping faces with at
            // least one sample point seen from orgInLocal within beamAngle of that direction.
            // Without vertices it returns before touching the lists, so earlier picking data
            // survives.
            float[] vertices = GetVertices();
            uint[] indices = GetIndices();

            if (vertices == null || vertices.Length <= 0)
                return;

            // Both lists are cleared and refilled while this lock is held, so GetHitPointList
            // waits rather than reading a half-built set.
            lock (this.mPickingVertices)
            {
                this.mPickingVertices.Clear();
                this.mPickingIndex.Clear();

                bool indexType = (indices != null && indices.Length > 0) ? true : false;

                uint totalFace;
                if (indexType)
                    totalFace = (uint)indices.Length / 3;
                else
                    totalFace = (uint)vertices.Length / 9;

                for (uint i = 0; i < totalFace; i++)
                {
                    uint idx0, idx1, idx2;
                    if (indexType)
                    {
                        idx0 = indices[i * 3] * 3;
                        idx1 = indices[i * 3 + 1] * 3;
                        idx2 = indices[i * 3 + 2] * 3;
                    }
                    else
                    {
                        idx0 = i * 9;
                        idx1 = idx0 + 3;
                        idx2 = idx0 + 6;
                    }

                    RHVector3 p0 = new RHVector3(vertices[idx0], vertices[idx0 + 1], vertices[idx0 + 2]);
                    RHVector3 p1 = new RHVector3(vertices[idx1], vertices[idx1 + 1], vertices[idx1 + 2]);
                    RHVector3 p2 = new RHVector3(vertices[idx2], vertices[idx2 + 1], vertices[idx2 + 2]);
                    RHVector3 faceNormal = HyMath.CalcNormal(p0, p1, p2);

                    // Angles come from HyMath.CalcAngle and are compared with the cutoff as given,
                    // so both must be in the same unit.
                    float viewAngle = (cutOffViewAngle == -1)? -1 :  HyMath.CalcAngle(pickingDirInLocal, faceNormal);

                    //cutOffViewAngle==-1.0f         face viewdir      check
                    if (cutOffViewAngle == -1.0f || viewAngle < cutOffViewAngle)
                    {
                        bool faceCheck = false;
                        //beam  
                        if (beamAngle != -1.0f)
                        {
                            // Samples are the centroid, the three corners, and points every
                            // sampleDist along each centroid-to-corner segment, so a large face is
                            // tested at many places while a small one is tested at its centroid
                            // and corners only.
                            RHVector3 ptCenter = new RHVector3((p0.X + p1.X + p2.X) / 3.0f, (p0.Y + p1.Y + p2.Y) / 3.0f, (p0.Z + p1.Z + p2.Z) / 3.0f);
                            List<RHVector3> samplePoint = new List<RHVector3>();
                            samplePoint.Add(ptCenter);
                            samplePoint.Add(p0);
                            samplePoint.Add(p1);
                            samplePoint.Add(p2);

                            float sampleDist = 5;   //5mm
                            samplePoint.AddRange(GetSamplePoint(ptCenter, p0, sampleDist));
                            samplePoint.AddRange(GetSamplePoint(ptCenter, p1, sampleDist));
                            samplePoint.AddRange(GetSamplePoint(ptCenter, p2, sampleDist));

                            for (int j = 0; j < samplePoint.Count; j++)
                            {
                                // Direction from the sample toward the picking origin; the face
                                // passes as soon as one sample lies within beamAngle, inclusive.
                                var toPickPt = orgInLocal.Sub(samplePoint[j]);
                                toPickPt.NormalizeSafe();
                                viewAngle = HyMath.CalcAngle(toPickPt, pickingDirInLocal);
                                if (viewAngle <= beamAngle)
                                {
                                    faceCheck = true;
                                    break;
                                }
                            }
                        }
                        else
                            faceCheck = true;

                        if (faceCheck)
                        {
                            // Corners and face number are appended together, keeping triangle i of
                            // mPickingVertices paired with mPickingIndex[i].
                            this.mPickingVertices.Add(p0);
                            this.mPickingVertices.Add(p1);
                            this.mPickingVertices.Add(p2);
                            this.mPickingIndex.Add(i);
                        }
                     }
                }
            }
        }

        /// <summary>Picking data seen from a point in local space (rather than the camera), with a narrow beam.</summary>
        public virtual void MakePickingData1(RHVector3 pickingDirInLocal, RHVector3 pointInLocal, float beamAngle, float cutOffViewAngle)
        {
            // Reorders the arguments into the parallel builder's order, so pointInLocal becomes
            // the origin the beam is measured from.
            MakePickingData_Parallel(pickingDirInLocal, cutOffViewAngle, pointInLocal, beamAngle);
        }

        /// <summary>
        /// localpicking   PickingData   (           ʿ     1ؽ   2mov ĥ    2mov  locking    ۾ 둿    lock    1큧 غ)
        /// </summary>
        /// <param name="pickingDirInLocal"></param>
        /// <param name="cutOffViewAngle"> face viewdir      </param>
        /// <param name="orgInLocal"></param>
        /// <param name="beamAngle"></param>
        public virtual void MakePickingData_Parallel(RHVector3 pickingDirInLocal, float cutOffViewAngle, RHVector3 orgInLocal, float beamAngle)
        {
            // Same filters and output as MakePickingData, with the faces split among one worker
            // per processor. Triangles are appended in whatever order the workers reach them, so
            // picking order is not face order, but each face's corners and number still stay
            // paired.
            float[] vertices = GetVertices();
            uint[] indices = GetIndices();

            if (vertices == null || vertices.Length <= 0)
                return;

            // This thread holds the outer lock for the whole Parallel.For, which returns only
            // after every worker has finished, so readers wait for the complete result.
            lock (this.mPickingVertices)
            {
                this.mPickingVertices.Clear();
                this.mPickingIndex.Clear();

                bool indexType = (indices != null && indices.Length > 0) ? true : false;

                uint totalFace;
                if (indexType)
                    totalFace = (uint)indices.Length / 3;
                else
                    totalFace = (uint)vertices.Length / 9;

                int procCount = Environment.ProcessorCount;
                System.Threading.Tasks.Parallel.For(0, procCount, (workerId) =>
                {
                    //process

                    var startIdxRange = (ulong)totalFace * (ulong)workerId / (ulong)procCount;
                    // Each worker takes a contiguous face range; the products are computed in
                    // ulong so totalFace * workerId cannot overflow. E.g. 10 faces on 4 workers
                    // give ranges 0–2, 2–5, 5–7 and 7–10, covering every face once.
                    var toIdxRange = (ulong)totalFace * ((ulong)workerId + 1) / (ulong)procCount;

                    for (uint i = (uint)startIdxRange; i < toIdxRange; i++)
                    {
                        uint idx0, idx1, idx2;
                        if (indexType)
                        {
                            idx0 = indices[i * 3] * 3;
                            idx1 = indices[i * 3 + 1] * 3;
                            idx2 = indices[i * 3 + 2] * 3;
                        }
                        else
                        {
                            idx0 = i * 9;
                            idx1 = idx0 + 3;
                            idx2 = idx0 + 6;
                        }

                        RHVector3 p0 = new RHVector3(vertices[idx0], vertices[idx0 + 1], vertices[idx0 + 2]);
                        RHVector3 p1 = new RHVector3(vertices[idx1], vertices[idx1 + 1], vertices[idx1 + 2]);
                        RHVector3 p2 = new RHVector3(vertices[idx2], vertices[idx2 + 1], vertices[idx2 + 2]);
                        RHVector3 faceNormal = HyMath.CalcNormal(p0, p1, p2);

                        float viewAngle = (cutOffViewAngle == -1.0f) ? -1.0f : HyMath.CalcAngle(pickingDirInLocal, faceNormal);

                        //cutOffViewAngle==-1.0f       face viewdir      check
                        if (cutOffViewAngle == -1.0f || viewAngle < cutOffViewAngle)
                        {
                            bool faceCheck = false;
                            //beam           
                            if (beamAngle != -1.0f)
                            {
                                RHVector3 ptCenter = new RHVector3((p0.X + p1.X + p2.X) / 3.0f, (p0.Y + p1.Y + p2.Y) / 3.0f, (p0.Z + p1.Z + p2.Z) / 3.0f);
                                List<RHVector3> samplePoint = new List<RHVector3>();
                                samplePoint.Add(ptCenter);
                                samplePoint.Add(p0);
                                samplePoint.Add(p1);
                                samplePoint.Add(p2);
                                float sampleDist = 5;   //5mm
                                samplePoint.AddRange(GetSamplePoint(ptCenter, p0, sampleDist));
                                samplePoint.AddRange(GetSamplePoint(ptCenter, p1, sampleDist));
                                samplePoint.AddRange(GetSamplePoint(ptCenter, p2, sampleDist));
                                for (int j = 0; j < samplePoint.Count; j++)
                                {
                                    var toPickPt = orgInLocal.Sub(samplePoint[j]);
                                    toPickPt.NormalizeSafe();
                                    viewAngle = HyMath.CalcAngle(toPickPt, pickingDirInLocal);
                                    if (viewAngle <= beamAngle)
                                    {
                                        faceCheck = true;
                                        break;
                                    }
                                }

                            }
                            else
                                faceCheck = true;

                            if (faceCheck)
                            {
                                // Workers append under a lock on mPickingIndex so the three
                                // corners and the face number of one face land at matching
                                // positions.
                                lock (mPickingIndex)
                                {
                                    this.mPickingVertices.Add(p0);
                                    this.mPickingVertices.Add(p1);
                                    this.mPickingVertices.Add(p2);
                                    this.mPickingIndex.Add(i);
                                }

                            }
                        }
                    }
                });

            }
        }

        /// <summary>
        /// face   picking        
        ///    selectmodel   
        ///             ȯ      pointInWorld   camera.Eye .                    picking ̰       ϴ
        /// </summary>
        /// <param name="modelview"></param>
        /// <param name="pointInWorld"></param>
        /// <param name="orgInWorld"></param>
        /// <param name="sort"></param>
        /// <param name="onlyOne"></param>
        /// <returns>   </returns>
        public List<CollisionInfo> GetHitPointList(Matrix4 modelview, RHVector3 pointInWorld, RHVector3 orgInWorld, bool sort = true, bool onlyOne = false)
        {   //    model   ̹Ƿ   modelview modelinv  model 
            // Moves the ray into the mesh's local space with the inverse modelview, since picking
            // triangles are stored in local coordinates; hit points are moved back with modelview.
            Matrix4 modelinv = Matrix4.Invert(modelview);
            RHVector3 orgInLocal = HyMath.TransformVector(modelinv, orgInWorld);
            RHVector3 pointInLocal = HyMath.TransformVector(modelinv, pointInWorld);

            RHVector3[] triangle = new RHVector3[3];

            List<CollisionInfo> collisionList = new List<CollisionInfo>();
            RHVector3 crossPoint = new RHVector3();

            // Reads under the same lock the builders hold; with no picking data the result is an
            // empty list.
            lock (this.mPickingVertices)
            {
                if (this.mPickingVertices.Count > 0)
                {
                    for (int i = 0; i < this.mPickingVertices.Count / 3; i++)
                    {
                        int int_face = i * 3;
                        triangle[0] = this.mPickingVertices[int_face];
                        triangle[1] = this.mPickingVertices[int_face + 1];
                        triangle[2] = this.mPickingVertices[int_face + 2];

                        // crossPoint is one object handed to TriangleCollision for every triangle;
                        // its value after a hit is the one transformed below.
                        if (HyMath.TriangleCollision(pointInLocal, orgInLocal, triangle, crossPoint))
                        {
                            //Cross Point in World
                            CollisionInfo collisionInfo = new CollisionInfo(null, null, null, 0, 0f);

                            collisionInfo.Org = orgInWorld;
                            collisionInfo.CrossPoint = HyMath.TransformVector(modelview, crossPoint);
                            // Index is the mesh face number recorded by the builder, not the
                            // position in the picking list.
                            collisionInfo.Index = (int)this.mPickingIndex[i];
                            if (collisionInfo.Distance > 0)   //picking  emulator  (onlyone=true)         picking    
                            {
                                collisionList.Add(collisionInfo);

                                // Only hits with a positive Distance are kept; with onlyOne the
                                // loop stops at the first kept hit in picking-list order, which
                                // need not be the nearest.
                                if (onlyOne)
                                    break;
                            }
                        }
                    }

                    // Sorting by CollisionInfo.CompareDistance happens after the loop, so with
                    // onlyOne there is at most one entry to order.
                    if (sort)
                        collisionList.Sort(CollisionInfo.CompareDistance);
                }
            }

            return collisionList;
        }
        
        /// <summary>
        /// face picking  (old function)
        /// </summary>
        /// <param name="modelview"></param>
        /// <param name="point"></param>
        /// <param name="pickingOrgInWorld"></param>
        /// <param name="crossPoint"></param>
        /// <param name="hitIndex"></param>
        /// <returns></returns>
        public bool IsHit(Matrix4 modelview, RHVector3 point, RHVector3 pickingOrgInWorld, RHVector3 crossPoint, int hitIndex)
        {
            // Uses the default sort, so list[0] is the first hit after ordering by
            // CompareDistance; picking data must have been built beforehand.
            var list = this.GetHitPointList(modelview, point, pickingOrgInWorld);

            if (list.Count > 0)
            {
                // The cross point is copied into the caller's object with Set, so the caller must
                // pass a non-null vector.
                crossPoint.Set(list[0].CrossPoint);
                hitIndex = list[0].Index;

                return true;
            }

            return false;
        }

        public virtual bool GetFaceHitPoint(uint face, Matrix4 modelView, RHVector3 point, RHVector3 cameraPos, RHVector3 crossP = null)
        {
            // Tests one face against a ray without the picking lists: the triangle is moved into
            // modelView space, so point and cameraPos must already be in that space, the reverse
            // of GetHitPointList, which moves the ray instead.
            float[] vertices = GetVertices();
            uint[] indices = GetIndices();

            if (vertices == null || vertices.Length == 0 || face > vertices.Length / 9)
                return false;

            RHVector3[] triangle = new RHVector3[3];
            RHVector3 crossPoint = new RHVector3();

            bool typeIndices;
            if (indices == null || indices.Length == 0)
                typeIndices = false;
            else
                typeIndices = true;

            uint idx0, idx1, idx2;

            if (typeIndices)
            {
                idx0 = indices[face * 3] * 3;
                idx1 = indices[face * 3 + 1] * 3;
                idx2 = indices[face * 3 + 2] * 3;
            }
            else
            {
                idx0 = face * 9;
                idx1 = idx0 + 3;
                idx2 = idx0 + 6;
            }

            RHVector3 t0 = new RHVector3(vertices[idx0], vertices[idx0 + 1], vertices[idx0 + 2]);
            RHVector3 t1 = new RHVector3(vertices[idx1], vertices[idx1 + 1], vertices[idx1 + 2]);
            RHVector3 t2 = new RHVector3(vertices[idx2], vertices[idx2 + 1], vertices[idx2 + 2]);

            triangle[0] = HyMath.TransformVector(modelView, t0);
            triangle[1] = HyMath.TransformVector(modelView, t1);
            triangle[2] = HyMath.TransformVector(modelView, t2);

            bool ret = HyMath.TriangleCollision(point, cameraPos, triangle, crossPoint);

            // The optional crossP receives the intersection; the collision result is returned
            // whether or not it is given.
            if (crossP != null) 
                crossP.Set(crossPoint);

            return ret;
        }

        /// <summary>
        /// face   
        /// </summary>
        public void AssignFaceColorId()
        {
            // Gives each face a picking color from its number: face i gets the color of id i from
            // Hy3DUtil.ConvertIdToColor, written into the id-color array. Colors are stored per
            // vertex, so this gives one id per face only in the non-indexed layout; in an indexed
            // mesh a shared vertex keeps the id of the highest-numbered face that uses it.
            float[] vertices = GetVertices();
            uint[] indices = GetIndices();

            if (vertices == null || vertices.Length == 0)
                return;

            float[] colors = GetIdColors();

            // The id-color array is reallocated when missing or not four floats per vertex; e.g.
            // 27 vertex floats need 36.
            if (colors == null || vertices.Length / 3 * 4 != colors.Length)
            {
                AllocColors(false);
                colors = GetIdColors();
            }

            uint wholeFace;

            //    --value    
            bool indexType = (indices != null && indices.Length > 0) ? true : false;

            uint curId = 0;

            if (!indexType)
                wholeFace = (uint)vertices.Length / 9;
            else
            {
                wholeFace = (uint)indices.Length / 3;
            }

            //      color   
            for (uint i = 0; i < wholeFace; i++)
            {
                // Ids start at 0 and rise by one per face, matching the face numbers GetTotalFace
                // counts.
                Color color = Hy3DUtil.ConvertIdToColor(curId++);

                // The byte channels of the System.Drawing.Color are passed as they are, with alpha
                // 255.
                Hy3DColor c = new Hy3DColor(color.R, color.G, color.B, 255);
                SetFaceColor(FaceType.PICKING_FACE, i, c);
            }
        }

        /// <summary>
        /// Colors each face red when its normal lies strictly within limitAngle of baseNormal and
        /// opaque black otherwise. It writes into the existing draw-color array without allocating
        /// one, so with no color array nothing is painted.
        /// </summary>
        void TestFaceColor(RHVector3 baseNormal, float limitAngle)
        {
            float[] vertices = GetVertices();
            uint[] indices = GetIndices();

            if (vertices == null || vertices.Length == 0)
                return;

            bool indexType = (indices != null && indices.Length > 0) ? true : false;

            uint totalFace;
            if (indexType)
                totalFace = (uint)indices.Length / 3;
            else
                totalFace = (uint)vertices.Length / 9;

            for (uint i = 0; i < totalFace; i++)
            {
                uint idx0, idx1, idx2;
                if (indexType)
                {
                    idx0 = indices[i * 3] * 3;
                    idx1 = indices[i * 3 + 1] * 3;
                    idx2 = indices[i * 3 + 2] * 3;
                }
                else
                {
                    idx0 = i * 9;
                    idx1 = idx0 + 3;
                    idx2 = idx0 + 6;
                }

                RHVector3 p0 = new RHVector3(vertices[idx0], vertices[idx0 + 1], vertices[idx0 + 2]);
                RHVector3 p1 = new RHVector3(vertices[idx1], vertices[idx1 + 1], vertices[idx1 + 2]);
                RHVector3 p2 = new RHVector3(vertices[idx2], vertices[idx2 + 1], vertices[idx2 + 2]);
                RHVector3 faceNormal = HyMath.CalcNormal(p0, p1, p2);

                float angle = HyMath.CalcAngle(baseNormal, faceNormal);
                Hy3DColor color = new Hy3DColor(0f, 0f, 0f, 1f);
                if (angle < limitAngle)
                    color.Set(1f, 0f, 0f, 1f);

                SetFaceColor(FaceType.DRAW_FACE, i, color);
            }
        }

        /// <summary>
        /// Records the color, makes sure a draw-color array of four floats per vertex exists, then
        /// paints every face with it.
        /// </summary>
        public void ClearAllFaceColor(Hy3DColor color)
        {
            float[] vertices = GetVertices();
            uint[] indices = GetIndices();

            if (vertices == null || vertices.Length == 0)
                return;

            // Recorded before painting so GetClearFaceColor reports it afterwards.
            mClearFaceColor.Set(color);

            float[] colors = GetColors();

            // A wrong-sized array, e.g. one left from before SetVertices changed the vertex count,
            // is replaced by a zeroed one before painting.
            if (colors == null || vertices.Length / 3 * 4 != colors.Length)
            {
                AllocColors(true);
                colors = GetColors();
            }

            uint wholeFace;
            bool indexType = (indices != null && indices.Length > 0) ? true : false;

            if (indexType)
                wholeFace = (uint)indices.Length / 3;
            else
                wholeFace = (uint)vertices.Length / 9;

            for (uint i = 0; i < wholeFace; i++)
                SetFaceColor(FaceType.DRAW_FACE, i, color);       //    ٸ storage 
        }

		/// <summary>
		/// Paints one face in the draw colors; no-op without vertices or for a face beyond
		/// GetTotalFace.
		/// </summary>
		public void SetSpecificFaceColor(uint face, Hy3DColor color)
		{
			float[] vertices = GetVertices();

			if (vertices == null || vertices.Length == 0)
				return;

			Hy3DColor clearColor = GetColor();
			if (color.R == clearColor.R && color.G == clearColor.G && color.B == clearColor.B)
			{
				clearColor = GetColor();
			}

			SetFaceColor(FaceType.DRAW_FACE, face, color);       //    ٸ storage 
		}

		/// <summary>
		/// Color of the face's first corner, or null when there are no vertices or the face is
		/// beyond vertices.Length / 9.
		/// </summary>
		public Hy3DColor GetSpecificFaceColor(uint face)
		{
			float[] vertices = GetVertices();

			if (vertices == null || vertices.Length == 0)
				return null;

			return GetFaceColor(FaceType.DRAW_FACE, face);       //    ٸ storage 
		}

        /// <summary>
        /// Screen-space bounding rectangle of the mesh: each vertex, or each corner of every whole
        /// indexed face, is projected with modelView and the current projection and converted to
        /// window coordinates by Hy3DOglAux, and the extremes form the rectangle. Unlike IsInside
        /// it does not flip Y. With no vertices it returns an empty rectangle at the origin.
        /// </summary>
        public System.Drawing.Rectangle GetDrawArea(Matrix4 modelView)
        {
            float[] vertices = GetVertices();
            uint[] indices = GetIndices();

            //  tessellator  boundingbox     ҿ      null   ũ    ϰ        
            if (vertices == null)
                return new Rectangle(0, 0, 0, 0);

            RHBoundingBox bound = new RHBoundingBox();

            Matrix4 currentProjection = Hy3DOglAux.GetProjectionMatrix();
            int[] viewportArr = Hy3DOglAux.GetViewport();
            // Entries 2 and 3 of the viewport array are used as width and height.
            int scrWidth = viewportArr[2];
            int scrHeight = viewportArr[3];

            RHVector3 pt = new RHVector3();
            // OpenTK multiplies row vectors on the left, so Mult(modelView, projection) applies
            // modelView first.
            Matrix4 viewPrjMat = Matrix4.Mult(modelView, currentProjection);
            if (indices != null && indices.Length > 0)
            {
                // Each corner of every whole face is projected and added to the bounds.
                for (int i = 0; i < indices.Length / 3 * 3; i++)
                {
                    uint ind = indices[i] * 3;

                    pt.Set(vertices[ind], vertices[ind + 1], vertices[ind + 2]);
                    Point pt2 = Hy3DOglAux.ConvertWindowsCoordinate(pt, viewPrjMat, scrWidth, scrHeight);
                    bound.Add(new RHVector3(pt2.X, pt2.Y, 0));
                }
            }
            else
            {
                for (uint i = 0; i < vertices.Length / 3; i++)
                {
                    uint ind = i * 3;

                    pt.Set(vertices[ind], vertices[ind + 1], vertices[ind + 2]);
                    Point pt2 = Hy3DOglAux.ConvertWindowsCoordinate(pt, viewPrjMat, scrWidth, scrHeight);
                    bound.Add(new RHVector3(pt2.X, pt2.Y, 0));
                }
            }

            float xMin = (float)bound.xMin;
            float xMax = (float)bound.xMax;
            float yMin = (float)bound.yMin;
            float yMax = (float)bound.yMax;

            // Bounds are truncated to int, so e.g. xMin 10.7 and xMax 20.2 give x 10 and width 9.
            return new System.Drawing.Rectangle((int)xMin, (int)yMin, (int)(xMax - xMin), (int)(yMax - yMin));
        }

        /// <summary>
        /// Projects both ends of one edge, given as float offsets into the vertices, to window
        /// coordinates with Y flipped to a top-left origin like rt. Returns true once an end lies
        /// inside rt, edges included; otherwise appends both ends to lineList as a pair for the
        /// later crossing test. pointDic caches projections by offset, so each corner is projected
        /// once though two edges of its face use it.
        /// </summary>
        private bool CheckLineCollision(uint beginIdx, uint endIdx, ref System.Drawing.RectangleF rt, ref Matrix4 viewPrjMat, int scrWidth, int scrHeight, ref List<Point> lineList, ref HashSet<string> lineHash, ref Dictionary<uint, Point> pointDic)
        {
            float[] vertices = GetVertices();
            RHVector3 p0 = new RHVector3(vertices[beginIdx], vertices[beginIdx + 1], vertices[beginIdx + 2]);
            RHVector3 p1 = new RHVector3(vertices[endIdx], vertices[endIdx + 1], vertices[endIdx + 2]);

            Point v0;
            if (pointDic.ContainsKey(beginIdx))
            {
                pointDic.TryGetValue(beginIdx, out v0);
            }
            else
            {
                v0 = Hy3DOglAux.ConvertWindowsCoordinate(p0, viewPrjMat, scrWidth, scrHeight);
                v0.Y = scrHeight - v0.Y;
                pointDic.Add(beginIdx, v0);
            }

            //pt 
            if (rt.Left <= v0.X && v0.X <= rt.Right &&
                rt.Top <= v0.Y && v0.Y <= rt.Bottom)
            {
                return true;
            }

            Point v1;
            if (pointDic.ContainsKey(endIdx))
            {
                pointDic.TryGetValue(endIdx, out v1);
            }
            else
            {
                v1 = Hy3DOglAux.ConvertWindowsCoordinate(p1, viewPrjMat, scrWidth, scrHeight);
                v1.Y = scrHeight - v1.Y;
                pointDic.Add(endIdx, v1);
            }

            //pt 
            if (rt.Left <= v1.X && v1.X <= rt.Right &&
                rt.Top <= v1.Y && v1.Y <= rt.Bottom)
            {
                return true;
            }

            // Pairs are appended begin then end, so entries 2k and 2k + 1 form one segment.
            lineList.Add(v0);
            lineList.Add(v1);
            return false;
        }

        /// <param name="modelView"></param>
        /// <param name="rt">2D </param>
        /// <returns></returns>
        public bool IsInside1(Matrix4 modelView, System.Drawing.RectangleF rt, RHVector3 viewDirInLocal, float cutOffViewAngle)
        {
            // Reports whether any face of a non-indexed mesh reaches the screen rectangle rt:
            // first by a projected corner inside rt, then by a face edge crossing one of rt's four
            // sides. Faces can be culled by angle to viewDirInLocal, with -1 disabling that. A
            // mesh with an index array skips both tests and returns false.
            float[] vertices = GetVertices();
            uint[] indices = GetIndices();

            if (vertices == null)
                return false;

            RHBoundingBox bound = new RHBoundingBox();

            Matrix4 currentProjection = Hy3DOglAux.GetProjectionMatrix();
            int[] viewportArr = Hy3DOglAux.GetViewport();
            int scrWidth = viewportArr[2];
            int scrHeight = viewportArr[3];

            RHVector3[] triangle = new RHVector3[3];
            triangle[0] = new RHVector3();
            triangle[1] = new RHVector3();
            triangle[2] = new RHVector3();
            Matrix4 viewPrjMat = Matrix4.Mult(modelView, currentProjection);

            //point cache
            List<Point> points = new List<Point>();
            HashSet<string> lineHash = new HashSet<string>();
            Dictionary<uint, Point> pointDic = new Dictionary<uint, Point>();

            // index가  
            if (indices == null || indices.Length <= 0)
            {
                for (uint i = 0; i < vertices.Length / 9; i++)
                {
                    {
                        uint ind = i * 9;
                        uint idx0 = ind;
                        uint idx1 = ind + 3;
                        uint idx2 = ind + 6;



                        triangle[0].Set(vertices[idx0], vertices[idx0 + 1], vertices[idx0 + 2]);
                        triangle[1].Set(vertices[idx1], vertices[idx1 + 1], vertices[idx1 + 2]);
                        triangle[2].Set(vertices[idx2], vertices[idx2 + 1], vertices[idx2 + 2]);

                        var faceNormal = HyMath.CalcNormal(triangle[0], triangle[1], triangle[2]);

                        //cutOffViewAngle==-1.0f         face viewdir      check
                        float viewAngle = (cutOffViewAngle == -1) ? -1 : HyMath.CalcAngle(viewDirInLocal, faceNormal);
                        if (cutOffViewAngle == -1.0f || viewAngle < cutOffViewAngle)
                        {
                            // The method returns at the first corner found inside rt, so later
                            // faces are never projected.
                            if (CheckLineCollision(idx0, idx1, ref rt, ref viewPrjMat, scrWidth, scrHeight, ref points, ref lineHash, ref pointDic))
                                return true;
                            if (CheckLineCollision(idx1, idx2, ref rt, ref viewPrjMat, scrWidth, scrHeight, ref points, ref lineHash, ref pointDic))
                                return true;
                            if (CheckLineCollision(idx2, idx0, ref rt, ref viewPrjMat, scrWidth, scrHeight, ref points, ref lineHash, ref pointDic))
                                return true;
                        }

                    }
                }

                // Rectangle corners in order around its border, so consecutive pairs, wrapping
                // from the fourth back to the first, are its four sides.
                Point[] crossTest = new Point[]
                {
                    new Point((int)rt.Left, (int)rt.Top),
                    new Point((int)rt.Left, (int)rt.Bottom),
                    new Point((int)rt.Right, (int)rt.Bottom),
                    new Point((int)rt.Right, (int)rt.Top),
                };

                //point    ִٸ   
                for (int k = 0; k < points.Count / 2; k++)
                {
                    int ind = k * 2;

                    Point lineBegin = points[ind];
                    Point lineEnd = points[ind + 1];

                    //line 
                    for (int ind2 = 0; ind2 < 4; ind2++)
                    {
                        // ind2 % 4 equals ind2 here; only (ind2 + 1) % 4 wraps, pairing the last
                        // corner with the first.
                        int idx1 = ind2 % 4;
                        int idx2 = (ind2 + 1) % 4;

                        if (HyMath.LineCollisionTest(lineBegin, lineEnd, crossTest[idx1], crossTest[idx2]))
                            return true;
                    }

                } //for end
                
            }

            return false;
        }
        
        /// <param name="modelView"></param>
        /// <param name="rt">2D </param>
        /// <returns></returns>
        public bool IsInside(Matrix4 modelView, System.Drawing.RectangleF rt, RHVector3 viewDirInLocal, float cutOffViewAngle)
        {
            // Same question as IsInside1 but for both layouts and with each face's projected
            // corners gathered together: a corner inside rt returns true at once, otherwise every
            // collected face's three edges are tested against rt's four sides.
            float[] vertices = GetVertices();
            uint[] indices = GetIndices();

            if (vertices == null)
                return false;

            RHBoundingBox bound = new RHBoundingBox();

            Matrix4 currentProjection = Hy3DOglAux.GetProjectionMatrix();
            int[] viewportArr = Hy3DOglAux.GetViewport();
            int scrWidth = viewportArr[2];
            int scrHeight = viewportArr[3];

            RHVector3[] triangle = new RHVector3[3];
            triangle[0] = new RHVector3();
            triangle[1] = new RHVector3();
            triangle[2] = new RHVector3();
            Matrix4 viewPrjMat = Matrix4.Mult(modelView, currentProjection);

            //point cache
            List<Point> points = new List<Point>();

            // index가  
            if (indices != null && indices.Length > 0)
            {
                // Indexed faces: index times three gives the float offset of each corner.
                for (int i = 0; i < indices.Length / 3; i++)
                {
                    uint ind0 = indices[i * 3] * 3;
                    uint ind1 = indices[i * 3 + 1] * 3;
                    uint ind2 = indices[i * 3 + 2] * 3;

                    triangle[0].Set(vertices[ind0], vertices[ind0 + 1], vertices[ind0 + 2]);
                    triangle[1].Set(vertices[ind1], vertices[ind1 + 1], vertices[ind1 + 2]);
                    triangle[2].Set(vertices[ind2], vertices[ind2 + 1], vertices[ind2 + 2]);

                    var faceNormal = HyMath.CalcNormal(triangle[0], triangle[1], triangle[2]);

                    //cutOffViewAngle==-1.0f         face viewdir      check
                    float viewAngle = (cutOffViewAngle == -1.0f) ? -1.0f : HyMath.CalcAngle(viewDirInLocal, faceNormal);
                    if (cutOffViewAngle == -1.0f || viewAngle < cutOffViewAngle)
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            Point convert = Hy3DOglAux.ConvertWindowsCoordinate(triangle[k], viewPrjMat, scrWidth, scrHeight);
                            // Window Y is flipped against the viewport height so the corner and rt
                            // share a top-left origin.
                            convert.Y = scrHeight - convert.Y;

                            if (rt.Left <= convert.X && convert.X <= rt.Right &&
                                rt.Top <= convert.Y && convert.Y <= rt.Bottom)
                            {
                                return true;
                            }

                            // A face gets here only while none of its corners has been inside, so
                            // points grows in complete triples, one per face that passed the view
                            // filter.
                            points.Add(convert);
                        }
                    }
                }
            }
            else
            //   index    Ҷ
            {
                for (uint i = 0; i < vertices.Length / 9; i++)
                {
                    uint ind0 = i * 9;
                    uint ind1 = ind0 + 3;
                    uint ind2 = ind0 + 6;

                    triangle[0].Set(vertices[ind0], vertices[ind0 + 1], vertices[ind0 + 2]);
                    triangle[1].Set(vertices[ind1], vertices[ind1 + 1], vertices[ind1 + 2]);
                    triangle[2].Set(vertices[ind2], vertices[ind2 + 1], vertices[ind2 + 2]);

                    var faceNormal = HyMath.CalcNormal(triangle[0], triangle[1], triangle[2]);

                    //cutOffViewAngle==-1.0f         face viewdir      check
                    float viewAngle = (cutOffViewAngle == -1.0f) ? -1.0f : HyMath.CalcAngle(viewDirInLocal, faceNormal);
                    if (cutOffViewAngle == -1.0f || viewAngle < cutOffViewAngle)
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            Point convert = Hy3DOglAux.ConvertWindowsCoordinate(triangle[k], viewPrjMat, scrWidth, scrHeight);
                            convert.Y = scrHeight - convert.Y;

                            if (rt.Left <= convert.X && convert.X <= rt.Right &&
                                rt.Top <= convert.Y && convert.Y <= rt.Bottom)
                            {
                                return true;
                            }

                            points.Add(convert);
                        }
                    }
                }
            }

            Point[] crossTest = new Point[]
            {
                new Point((int)rt.Left, (int)rt.Top),
                new Point((int)rt.Left, (int)rt.Bottom),
                new Point((int)rt.Right, (int)rt.Bottom),
                new Point((int)rt.Right, (int)rt.Top),
            };

            //Q. triangle을 이루는 line이 사각형과 겹치는가?
            for (int k = 0; k < points.Count / 3; k++)
            {
                // Triple k holds the three projected corners of one face, in corner order.
                int ind = k * 3;

                Point p0 = points[ind];
                Point p1 = points[ind + 1];
                Point p2 = points[ind + 2];

                // 각 면을 그리는 선이 Rectangle과 겹치는 지 판정
                for (int ind2 = 0; ind2 < 4; ind2++)
                {
                    int idx1 = ind2 % 4;
                    int idx2 = (ind2 + 1) % 4;

                    // Twelve segment tests per face: each of its three edges against each of rt's
                    // four sides.
                    if (HyMath.LineCollisionTest(p0, p1, crossTest[idx1], crossTest[idx2]))
                        return true;
                    if (HyMath.LineCollisionTest(p1, p2, crossTest[idx1], crossTest[idx2]))
                        return true;
                    if (HyMath.LineCollisionTest(p2, p0, crossTest[idx1], crossTest[idx2]))
                        return true;
                } //for end                
            } //for end
            
            return false;
        }



        /// <summary>
        /// Vertex by number from an explicit array, so the neighbour search can read the topology
        /// arrays rather than the mesh's own.
        /// </summary>
        RHVector3 GetVertex(float[] vertices, uint index)
        {
            uint ind = index * 3;
            return new RHVector3(vertices[ind], vertices[ind + 1], vertices[ind + 2]);
        }

        /// <summary>
        /// 2. 01    meshßߴ      triangle   index buffer   vertex     ü index   ϴ  ٲپ մϴ.
        /// </summary>
        /// <returns></returns>
        public List<RHVector3> GetVerticesAsVectorList()
        {
            // One vector per three floats, in array order; leftover floats are dropped and a null
            // vertex array throws.
            List<RHVector3> ret = new List<RHVector3>();
            float[] vertices = GetVertices();

            for (int i = 0; i < vertices.Length / 3; i++)
            {
                ret.Add(new RHVector3(vertices[i * 3], vertices[i * 3 + 1], vertices[i * 3 + 2]));
            }
            return ret;
        }

        /// <summary>
        /// Returns the faces in faceList not yet in map and adds them to map, so map acts as the
        /// visited set of the whole search: a face is handed out once even if it is rejected later.
        /// </summary>
        List<uint> MergedUniqueFaceId(List<uint> faceList, Dictionary<int, uint> map)
        {
            List<uint> retList = new List<uint>();
            for (int i = 0; i < faceList.Count; i++)
            {
                uint value = faceList[i];
                if (!map.ContainsKey((int)value))
                {
                    map.Add((int)value, value);
                    retList.Add(value);
                }
            }

            return retList;
        }
        /// <summary>
        /// Unvisited faces around corners A, B and C in that order; the shared map keeps a face
        /// touching two corners from appearing twice.
        /// </summary>
        List<uint> GetFaceNeighbor(List<FaceGroup> neighborFaceList, FaceData face, Dictionary<int, uint> map)
        {
            var ret = MergedUniqueFaceId(neighborFaceList[(int)face.A].FaceList, map);
            ret.AddRange(MergedUniqueFaceId(neighborFaceList[(int)face.B].FaceList, map));
            ret.AddRange(MergedUniqueFaceId(neighborFaceList[(int)face.C].FaceList, map));

            return ret;
        }

        /// <summary>
        /// Normal of a face given by vertex numbers, computed by HyMath.CalcNormal.
        /// </summary>
        RHVector3 GetFaceNormal(float[] vertices, FaceData face)
        {
            RHVector3 A = GetVertex(vertices, face.A);
            RHVector3 B = GetVertex(vertices, face.B);
            RHVector3 C = GetVertex(vertices, face.C);

            return HyMath.CalcNormal(A, B, C);
        }

        /// <summary>
        /// Reads the vertex numbers of face number face at index positions 3 * face to 3 * face +
        /// 2; e.g. face 4 reads indices 12, 13 and 14.
        /// </summary>
        public static FaceData GetFaceData(uint[] indices, uint face)
        {
            FaceData ret = new FaceData();
            ret.Index = face;

            uint ind = face * 3;
            ret.A = indices[ind];
            ret.B = indices[ind + 1];
            ret.C = indices[ind + 2];

            return ret;
        }

        public void SetReleaseVertexData(bool value)
        {
            mReleaseVertexData = value;
        }

        public bool IsReleaseVertexData()
        {
            return mReleaseVertexData;
        }


        /// <summary>
        /// Grows rstFacelist breadth first: the loop walks the list while appending to it, so every
        /// added face is expanded in turn and the search ends when a pass adds nothing. A neighbour
        /// is added when its normal is within angle of baseNormal, inclusive, and, if distance is
        /// not -1, its centroid lies closer than distance to baseCenter.
        /// </summary>
        void GatherFace(List<FaceGroup> neighborFaceList, float[] vertices, uint[] indices, RHVector3 baseNormal, RHVector3 baseCenter, float angle, float distance, Dictionary<int, uint> map, List<uint> rstFacelist)
        {
            for (int i = 0; i < rstFacelist.Count; i++)  //  size  rstFacelist             Ҿ    
            {
                //    face       
                uint attr = rstFacelist[i];
                // Faces are read from the topology index array passed in, not from the mesh's own
                // indices.
                Hy3DMesh.FaceData face = Hy3DMesh.GetFaceData(indices, attr);

                //face         face list  
                List<uint> neighborFace = GetFaceNeighbor(neighborFaceList, face, map);

                for (int j = 0; j < neighborFace.Count; j++)
                {
                    face = Hy3DMesh.GetFaceData(indices, neighborFace[j]);

                    RHVector3 p0 = GetVertex(vertices, face.A);
                    RHVector3 p1 = GetVertex(vertices, face.B);
                    RHVector3 p2 = GetVertex(vertices, face.C);

                    var normal = HyMath.CalcNormal(p0, p1, p2);

                    float gatherDistance = 0;
                    //distance       ϸ   ؽ    Ÿ    
                    if (distance != -1)
                    {
                        RHVector3 tmp = new RHVector3(p0);
                        // Distance from the neighbour's centroid to baseCenter; e.g. corners
                        // (0,0,0), (3,0,0) and (0,3,0) give the centroid (1,1,0).
                        gatherDistance = tmp.Add(p1).Add(p2).Div(3).Sub(baseCenter).Length;
                    }

                    //1. angle         찡      face   basci face normal    example 30  
                    //2. distance       찡       ϸ     ؽ    Ÿ      distance 
                    //&& + - 巹   ¸ ϴ  Ƿ     Ȯϼ
                    if (HyMath.CalcAngle(baseNormal, normal) <= angle)
                    {                        
                        // A neighbour failing either test is still marked in map, so it is never
                        // reconsidered through another face.
                        if (distance == -1 || (distance != -1 && gatherDistance < distance))
                            rstFacelist.Add(neighborFace[j]);
                    }
                }
            }

        }
        /// <summary>
        /// angle face  base face normal          face   Ÿ  
        /// </summary>
        /// <param name="face"></param>
        /// <param name="angle"></param>
        /// <param name="distance"></param>
        /// <returns>  face ι         </returns>
        public List<uint> FindNeighborFace(uint faceIndex, float angle, float distance = -1, RHVector3 compareNormal = null)
        {
            // Returns face numbers of a connected patch that starts at faceIndex and spreads
            // across shared vertices while faces stay within angle of the base normal and, if
            // distance is not -1, within distance of the base face's centroid. The flat vertices
            // are welded into a topology by Hy3DUtil.BuildVertexTopology, and only a mesh without
            // an index array is searched; an indexed mesh gets an empty list.
            var ret = new List<uint>();
            var fv = GetVertices();

            float[] vertices;
            uint[] indices;

            uint[] uniqueIndices = GetIndices();

            Hy3DUtil.BuildVertexTopology(fv, out vertices, out indices);
            //     ʿ     
            if (uniqueIndices == null || uniqueIndices.Length == 0)
            {
                Dictionary<int, uint> map = new Dictionary<int, uint>();

                //    vertex    face   map drawing  vertex
                var neighborFaceList = Hy3DUtil.MakeNeighborFaceOfVertex(vertices, indices);

                // faceIndex is looked up in the topology's index array.
                var face = Hy3DMesh.GetFaceData(indices, faceIndex);

                //base face     
                RHVector3 p0 = GetVertex(vertices, face.A);
                RHVector3 p1 = GetVertex(vertices, face.B);
                RHVector3 p2 = GetVertex(vertices, face.C);

                //      Ÿ  
                RHVector3 baseCenter = new RHVector3(p0);
                // baseCenter becomes the centroid only when a distance limit is set; otherwise it
                // stays at p0 and GatherFace does not read it.
                if (distance != -1)

                    baseCenter = baseCenter.Add(p1).Add(p2).Div(3);

                // A caller-supplied compareNormal replaces the base face's own normal as the
                // reference for every angle test.
                RHVector3 baseNormal = compareNormal;
                if (compareNormal == null)
                    baseNormal = HyMath.CalcNormal(p0, p1, p2);
                
                // The start face goes in first so GatherFace expands from it; it is not entered
                // into map here.
                ret.Add(faceIndex);

                //return된 face list의 size가 변하지 않을 때까지 돌린다
                GatherFace(neighborFaceList, vertices, indices, baseNormal, baseCenter, angle, distance, map, ret);
            }

            return ret;
        }
    }
}
