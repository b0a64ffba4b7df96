using System.Drawing;
namespace ElreVan
{
    public static class HYExtentions
    {
        /// <summary>
        /// Unity OPenGl Viewer에서 사용하는 OpenGl color 리스트로 가져온다. 0.0f~1.0f 값
        /// </summary>
        public static float[] toGLColor(this Color c)
        {
            // Alpha is always 1 regardless of the colour's own alpha; channels map 0..255 to 0..1,
            // e.g. 128 becomes about 0.502.
            var color = new float[4] { 0, 0, 0, 1f };
            color[0] = c.R / 255.0f;
            color[1] = c.G / 255.0f;
            color[2] = c.B / 255.0f;
            return color;
        }
    }
}
