using Ralrabex.Engine3D.Model3D;

namespace ElreVan
{
    /// <summary>
    /// Static switches, so changing one affects every thumbnail rendered in the process.
    /// </summary>
    class Applicable3DFeatures
    {
        //USE_VBOS 이용하면 셀프 그림자 오류 발생함. OGL2.0에서만 발생하는거로 추정
        internal static bool USE_VBOS = true;
        internal static bool USE_FrameBuffer = false;
        internal static Hy3DOglAux.DRAW_METHOD DRAW_METHOD = Hy3DOglAux.DRAW_METHOD.CLASSIC;
        internal static float OPENGL_VERSION = 2.0f;
        internal static bool USE_OCCLUSION_QUERY = false;
    }
}
