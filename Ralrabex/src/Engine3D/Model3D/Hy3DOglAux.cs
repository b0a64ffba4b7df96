/*
 * Static OpenGL helpers for an OpenTK renderer. They pick a drawing path from a stored mode and
 * the detected GL version, and set light, material, blending and polygon-offset state. They also
 * project world points to window pixels, build billboard and pick matrices, and read depth,
 * projection and viewport back from the current context. Everything acts on the current GL
 * context, so callers must have one bound.
 */
using System;
using System.Linq;
using System.Drawing;

using OpenTK.Graphics.OpenGL;
using OpenTK;


using Ralrabex.ThirdParty.Platform;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// 3D Util functions.
    /// </summary>
    public class Hy3DOglAux
    {
        /// <summary>
        /// The integer codes used by CurrentDrawMethod do not follow these ordinals: 1 is VBO, 2 is
        /// LIST and 3 is CLASSIC.
        /// </summary>
        public enum DRAW_METHOD
        {
            CLASSIC,
            LIST,
            VBO,
            UNKNOWN
        };

        /// <summary>
        /// 0 means choose automatically in DetectDrawingMethod, and 1 to 3 force a method.
        /// </summary>
        static int _CurrentDrawMethod;
        internal static int CurrentDrawMethod
        {
            get { return Hy3DOglAux._CurrentDrawMethod; }
            set { Hy3DOglAux._CurrentDrawMethod = value; }
        }
        /// <summary>
        /// Depending on OpenGL implementation, DRAW_METHOD
        /// is determimed.
        /// </summary>
        public static DRAW_METHOD DetectDrawingMethod()
        {
            DRAW_METHOD method = DRAW_METHOD.VBO;

            // Any value outside 0 to 3 falls through and keeps the VBO default.
            switch (CurrentDrawMethod)
            {
                case 0:
                    // The thresholds sit just under 1.5 and 1.1 so that versions reported as those
                    // exact floats pass. For example, version 1.4 with USE_VBOS set yields LIST.
                    if (Applicable3DFeatures.USE_VBOS && 1.499 <= Applicable3DFeatures.OPENGL_VERSION)
                    {
                        method = DRAW_METHOD.VBO;
                    }
                    else if (1.099 <= Applicable3DFeatures.OPENGL_VERSION)
                    {
                        method = DRAW_METHOD.LIST;
                    }
                    else
                    {
                        method = DRAW_METHOD.CLASSIC;
                    }
                    break;
                case 1:
                    method = DRAW_METHOD.VBO;
                    break;
                case 2:
                    method = DRAW_METHOD.LIST;
                    break;
                case 3:
                    method = DRAW_METHOD.CLASSIC;
                    break;
            }
            return method;
        }


        /// <summary>
        /// Sets the Light parameter
        /// </summary>
        public static void SetLightAttribute(LightName lightName, float[] ambient, float[] diffuse, float[] specular)
        {
            GL.Light(lightName, LightParameter.Ambient, ambient);
            GL.Light(lightName, LightParameter.Diffuse, diffuse);
            GL.Light(lightName, LightParameter.Specular, specular);
        }

        /// <summary>
        /// sets the material attribute.
        /// </summary>
        /// <remarks>Deprecated from OpenGL 3.0</remarks>
        public static void SetupMaterialAttribute(float[] ambient, float[] diffuse, float[] specular)
        {
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Ambient, ambient);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Diffuse, diffuse);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Specular, specular);
        }

        public static void ApplyLineAntialiasing()
        {
            ApplyBlending();
        }

        public static void DisableAntialiasing()
        {
            GL.Disable(EnableCap.LineSmooth);
        }

        public static void ApplyBlending()
        {
            // Sets standard alpha blending, where the result is src*alpha + dst*(1-alpha). Blend
            // is enabled only if it is currently off.
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
            bool blend = false;
            GL.GetBoolean(GetPName.Blend, out blend);
            if (!blend)
            {
                GL.Enable(EnableCap.Blend);
            }
        }

        /// <summary>
        /// Enables GL_POLYGON_OFFSET_FILL
        /// </summary>
        public static void ApplyPolygonOffsetFill()
        {
            GL.Enable(EnableCap.PolygonOffsetFill);
            // Pushes filled polygons slightly away in depth so that lines drawn over the same
            // surface win the depth test.
            GL.PolygonOffset(1.0f, 1.0f);
        }

        /// <summary>
        /// Disables GL_POLYGON_OFFSET_FILL
        /// </summary>
        public static void DisablePolygonOffsetFill()
        {
            GL.Disable(EnableCap.PolygonOffsetFill);
        }

        /// <summary>
        /// Enables GL_POLYGON_OFFSET_LINE
        /// </summary>
        public static void ApplyPolygonOffsetLine()
        {
            GL.Enable(EnableCap.PolygonOffsetLine);
            // The negative offset pulls lines toward the viewer. The PolygonOffset factors are
            // shared GL state, so the last Apply call sets them for both fill and line.
            GL.PolygonOffset(-1.0f, -1.0f);
        }

        /// <summary>
        /// Disables GL_POLYGON_OFFSET_LINE
        /// </summary>
        public static void DisablePolygonOffsetLine()
        {
            GL.Disable(EnableCap.PolygonOffsetLine);
        }

        /// <summary>
        /// Converts a World 3D coordinate into screen coordinate.
        /// Should project_matrix be a composite of projection * view matrices. 
        /// i.e. projection_matrix = proj_mat * view_mat; Otherwise give us two matrices
        /// for view and projection, respectively.
        /// </summary>
        public static Point ConvertWindowsCoordinate(RHVector3 point3D, Matrix4 viewMatrix, Matrix4 projectionMatrix, int scrWidth, int scrHeight)
        {
            // Under OpenTK's row-vector convention, this product applies the view matrix before
            // the projection.
            Matrix4 projection_matrix = Matrix4.Mult(viewMatrix, projectionMatrix);
            return ConvertWindowsCoordinate(point3D, projection_matrix, scrWidth, scrHeight);
        }
        public static Point ConvertWindowsCoordinate(RHVector3 point3D, Matrix4 viewProjectionMatrix, int scrWidth, int scrHeight)
        {
            Vector4 v4;
            v4 = new Vector4();
            Vector4 r = point3D.asVector4();
            Vector4.Transform(ref r, ref viewProjectionMatrix, out v4);

            // A point with W of zero cannot be divided, so it maps to the window origin.
            if (v4.W == 0.0f) return new Point(0, 0);

            v4.X /= v4.W;
            v4.Y /= v4.W;
            // Normalized device coordinates -1..1 map linearly to 0..size. With a width of 800,
            // X=0 gives 400. Y is not flipped, so NDC -1 is pixel row 0.
            int windowsX = (int)(scrWidth * (v4.X + 1) / 2);
            int windowsY = (int)(scrHeight * (v4.Y + 1) / 2);

            return new Point(windowsX, windowsY);
        }

        /// <summary>
        /// Applies Billboard technique 
        /// <remarks>Transpose prodcues same results when the matrix was inverted and it was orthogonal.</remarks>
        /// </summary>
        public static void ApplyBillboard(Matrix4 modelView)
        {
            Matrix4 m = modelView;
            // For an orthonormal rotation, the transpose equals the inverse, so multiplying it in
            // cancels the camera rotation and later geometry faces the viewer.
            m.Transpose();
            // Clears the translation held in Row3 and the W column, so that only the inverse
            // rotation is applied.
            m.Row3.X = m.Row3.Y = m.Row3.Z = 0;
            m.Row3.W = 1;
            m.Row0.W = m.Row1.W = m.Row2.W = 0;
            GL.MultMatrix(ref m);
        }

        /// <summary>
        /// Calculates the scale factor by the position from the camrea and window heigth.
        /// </summary>
        public static float CalcFixedScaleFactor(ref Matrix4 modelView, float screenHeight, float viewAngle)
        {
            // Transforms the origin by the model-view matrix, giving the object's offset from the
            // camera.
            RHVector3 tranformedPos = HyMath.TransformVector(modelView, new RHVector3(0, 0, 0));
            // This is the eye distance at which one unit spans one pixel, with viewAngle in
            // radians. For example, a height of 600 and tan(viewAngle)=1 give 300, and a distance
            // of 30 returns 0.1.
            float halfOfScreen = screenHeight / 2 / (float)Math.Tan(viewAngle);
            return tranformedPos.Length / halfOfScreen;
        }

        /// <summary>
        /// Reads window coordinate's depth value.
        /// </summary>
        /// <param name="x">x coord.</param>
        /// <param name="y">y coord.</param>
        public static float GetDepthValue(int x, int y)
        {
            const int SIZE = 1;
            float[] value = new float[SIZE];

            // Reads a single pixel's depth from the current framebuffer at window coordinates,
            // where y counts from the bottom row.
            GL.ReadPixels<float>(x, y, SIZE, SIZE, PixelFormat.DepthComponent, PixelType.Float, value);
            return value[0];
        }

        public static Matrix4 GluPickMatrix(float x, float y, float width, float height, int[] viewport)
        {
            Matrix4 m = Matrix4.Identity;
            // A zero or negative pick region returns the identity matrix unchanged.
            if (width <= 0 || height <= 0) return m;

            //tranlate
            float tx = (viewport[2] - 2 * (x - viewport[0])) / width;
            float ty = (viewport[3] - 2 * (y - viewport[1])) / height;
            // For example, with a viewport of (0,0,800,600), x=400, y=300 and a 10x10 region,
            // tx=ty=0, sx=80 and sy=60, so the region fills clip space.
            m = Matrix4.Mult(Matrix4.CreateTranslation(tx, ty, 0), m);

            //scale
            float sx = viewport[2] / width;
            float sy = viewport[3] / height;
            m = Matrix4.Mult(Matrix4.Scale(sx, sy, 1.0f), m);

            return m;
        }

        /// <summary>
        /// Returns current openGL projection matrix.
        /// </summary>
        public static Matrix4 GetProjectionMatrix()
        {
            Matrix4 projection;
            GL.GetFloat(GetPName.ProjectionMatrix, out projection);

            return projection;
        }

        /// <summary>
        /// Returns current viewport.
        /// </summary>
        public static int[] GetViewport()
        {
            int[] viewport = new int[4];
            // The viewport array holds x, y, width and height, which is the order GluPickMatrix
            // indexes.
            GL.GetInteger(GetPName.Viewport,viewport);

            return viewport;
        }
    }
}
