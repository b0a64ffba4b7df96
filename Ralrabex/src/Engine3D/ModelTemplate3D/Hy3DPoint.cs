/*
 * Point model drawn as yellow markers with lighting off, UseNoHiding set and the mesh draw mode
 * switched to points.
 */
using Ralrabex.Engine3D.Model3D;

namespace Ralrabex.Engine3D.ModelTemplate3D
{
    public class Hy3DPoint : Hy3DModel
    {
        public Hy3DPoint(object context, string name) : base(context, name, 0xFFFFFFFF)
        {
            SetColor(Hy3DColor.Yellow);
            Mesh.ReceiveLight = false;
            Mesh.UseNoHiding = true;
            Mesh.DrawMode = OpenTK.Graphics.OpenGL.BeginMode.Points;
        }
    }
}
