using System.Collections.Generic;
using OpenTK;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    /// <summary>
    /// The prime tower of a two-extruder print: a square tube of the given outer size, centred on
    /// its position, whose walls are the given thickness thick (solid when the walls meet).
    /// </summary>
    public class Hy3DPrimeTower : Hy3DModel
    {
        private float mWidth = 10, mDepth = 10, mHeight = 10, mThickness = 0;

        public Hy3DPrimeTower(object context, string name)
            : base(context, name, 0)
        {
            Build();
        }

        public void SetSize(float width, float depth, float height)
        {
            mWidth = width; mDepth = depth; mHeight = height;
            Build();
        }

        public void SetThickness(float thickness)
        {
            mThickness = thickness;
            Build();
        }

        private static void Quad(List<float> v, Vector3 a, Vector3 b, Vector3 c, Vector3 d)
        {
            foreach (Vector3 p in new[] { a, b, c, a, c, d })
            {
                v.Add(p.X); v.Add(p.Y); v.Add(p.Z);
            }
        }

        private void Build()
        {
            float w = mWidth / 2, d = mDepth / 2, h = mHeight / 2;
            bool hollow = mThickness > 0 && mThickness * 2 < mWidth && mThickness * 2 < mDepth;
            float iw = hollow ? w - mThickness : 0, id = hollow ? d - mThickness : 0;

            // corners counter-clockwise seen from above: outer o[0..3], inner n[0..3]
            Vector3[] ob = { new Vector3(-w, -d, -h), new Vector3(w, -d, -h), new Vector3(w, d, -h), new Vector3(-w, d, -h) };
            Vector3[] ot = { new Vector3(-w, -d, h), new Vector3(w, -d, h), new Vector3(w, d, h), new Vector3(-w, d, h) };
            Vector3[] nb = { new Vector3(-iw, -id, -h), new Vector3(iw, -id, -h), new Vector3(iw, id, -h), new Vector3(-iw, id, -h) };
            Vector3[] nt = { new Vector3(-iw, -id, h), new Vector3(iw, -id, h), new Vector3(iw, id, h), new Vector3(-iw, id, h) };

            List<float> v = new List<float>();
            for (int i = 0; i < 4; i++)
            {
                int j = (i + 1) % 4;
                Quad(v, ob[i], ob[j], ot[j], ot[i]);            // outer wall, facing out
                Quad(v, ot[i], ot[j], nt[j], nt[i]);            // top ring
                Quad(v, ob[j], ob[i], nb[i], nb[j]);            // bottom ring
                if (hollow)
                    Quad(v, nb[j], nb[i], nt[i], nt[j]);        // inner wall, facing in
            }
            Mesh.SetVertices(v.ToArray());
            Mesh.MakeNormal();
        }
    }
}
