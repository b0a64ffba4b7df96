using System.Collections.Generic;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// Face Group - Merged Faces
    /// </summary>
    public class FaceGroup
    {
        // This will contain the face numbers of each mesh face that share this vertex as part of their triangle.
        private List<uint> mSharedFaces = new List<uint>();

        public FaceGroup()
        { }

        public void AddFace(uint faceIndex)
        {
            this.mSharedFaces.Add(faceIndex);
        }

        public RHVector3 CalcNormal(float[] refFaceNormals)
        {
            RHVector3 ret = new RHVector3(0, 0, 0);

            // refFaceNormals holds x, y, z per face, so face i sits at 3i..3i+2. Each face counts
            // equally: (0,0,1) plus (1,0,0) normalizes to about (0.707, 0, 0.707).
            for (int i = 0; i < mSharedFaces.Count; i++)
            {
                uint faceIdx = mSharedFaces[i] * 3;
                ret.AddInternal(new RHVector3(refFaceNormals[faceIdx], refFaceNormals[faceIdx + 1], refFaceNormals[faceIdx + 2]));
            }

            ret.NormalizeSafe();
            return ret;
        }

        public List<uint> FaceList
        {
            // Returns the live list, so changes through it alter this group.
            get{ return this.mSharedFaces; }
        }
    };
}
