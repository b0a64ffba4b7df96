/*
 * Holds process-wide switches for the 3D renderer: vertex buffer and frame buffer use, draw
 * method, assumed OpenGL level and occlusion queries.
 */
namespace Ralrabex.ThirdParty.Platform
{
    class Applicable3DFeatures
    {
        internal static bool USE_VBOS = true;
        internal static bool USE_FrameBuffer = false;
        internal static Ralrabex.Engine3D.Model3D.Hy3DOglAux.DRAW_METHOD DRAW_METHOD = Ralrabex.Engine3D.Model3D.Hy3DOglAux.DRAW_METHOD.CLASSIC;
        internal static float OPENGL_VERSION = 2;
        internal static bool USE_OCCLUSION_QUERY = false;
    }
}
