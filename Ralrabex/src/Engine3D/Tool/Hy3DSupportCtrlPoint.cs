/*
 * Defines a pickable support control point that carries a SupportCtrlType. The constructor
 * allocates an id, gives the mesh a single vertex at the local origin, and turns off depth testing
 * for that mesh. The type can be read or replaced later through CtrlType.
 */
using OpenTK.Graphics.OpenGL;

using Ralrabex.UICore;

using Ralrabex.Engine3D.Core;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
using Ralrabex.Engine3D.ModelTemplate3D;

namespace Ralrabex.Engine3D.Tool
{
    /// <summary>
    /// Support control point
    /// </summary>
    public class Hy3DSupportCtrlPoint : Hy3DPoint
    {
        private SupportCtrlType mType;

        /// <summary>
        /// make a point
        /// </summary>
        /// <param name="context"></param>
        /// <param name="name"></param>
        public Hy3DSupportCtrlPoint(object context,string name, SupportCtrlType type)
            : base(context, name)
        {
            mType = type;
            
            // The id is allocated when the point is created, before any mesh setup.
            AllocateId();

            // Three zero floats form one vertex at the local origin; the point is moved through
            // its transform, not through this array.
            float[] vertices = new float[3];
            
            Mesh.SetVertices(vertices);

            // With depth testing off, the point is not hidden by nearer geometry.
            Mesh.UseDepthTest = false;
        }

        public SupportCtrlType CtrlType
        {
            get { return mType; }
            set { mType = value; }
        }

    }
}
