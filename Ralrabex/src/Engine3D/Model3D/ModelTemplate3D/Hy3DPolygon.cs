/*
 * Draws outlines as unlit line meshes without material, fed by flat x, y, z float arrays.
 * Make3DPolygon turns a slicer Polygons set into a group with one LineLoop child per polygon, all
 * at the given height.
 */
using Ralrabex.ThirdParty.Slicer;
using OpenTK.Graphics.OpenGL;
using System.Collections.Generic;

namespace Ralrabex.Engine3D.Model3D.ModelTemplate3D
{
    public class Hy3DPolygon : Hy3DModel
    {
        public Hy3DPolygon(object context, string name, uint id = 0) : base(context, name, id)
        {
            // LineStrip leaves the path open; Make3DPolygon switches its children to LineLoop so
            // each outline closes.
            Mesh.DrawMode = BeginMode.LineStrip;
            Mesh.ReceiveLight = false;
            Mesh.UseMaterial = false;
        }

        public void SetClosedPath(List<float> pointList)
        {
            SetClosedPath(pointList.ToArray());
        }
        public void SetClosedPath(float[] arrPoints)
        {
            Mesh.SetVertices(arrPoints);
        }

        public static Hy3DPolygon Make3DPolygon(object context, Polygons polygons, float zPos)
        {
            // The group itself holds no vertices, so an empty Polygons set returns an empty group.
            Hy3DPolygon retVal = new Hy3DPolygon(context, "polygonGroup", NO_IDMODEL);

            for (int i = 0; i < polygons.Count; i++)
            {
                Hy3DPolygon pgon = new Hy3DPolygon(context, "polygon_part", NO_IDMODEL);
                pgon.SetColor(new Hy3DColor(0, 0, 1, 1));
                pgon.Mesh.DrawMode = BeginMode.LineLoop;
                pgon.Mesh.LineWidth = 2f;
                pgon.Mesh.PointSize = 2f;
                pgon.Mesh.ReceiveLight = false;
                // Each child gets its own x, y, z array with zPos as the height of every point.
                float[] list = polygons[i].Get3DPointsAsMiliFloatArray(zPos);
                pgon.SetClosedPath(list);
                retVal.AddChild(pgon);

            }
            return retVal;
        }

    }
}
