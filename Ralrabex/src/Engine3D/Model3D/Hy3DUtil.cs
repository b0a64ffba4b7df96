/*
 * Static helpers for the 3D engine that keep no state of their own. They convert points and
 * rectangles between window pixels, screen-centred coordinates and the -1..1 normalized range, and
 * choose scale factors so a print model fits a build volume or reaches a target size. They also
 * flatten vector lists into float buffers and join buffers, and build triangle data such as
 * reversed windings, side walls between two outlines, ellipses, rectangles and line models. Other
 * helpers merge vertices on a grid, find faces that share vertices or edges, and convert colours
 * between HSL, RGB and packed ids. CalcScale chains ScaledFixedRatio into CalcMatchScale, and
 * BuildVertexTopology's outputs have the shape MakeNeighborFaceOfVertex takes, whose list in turn
 * feeds FindNeighborFaceOfEdge.
 */
using System;
using OpenTK;
using System.Drawing;
using System.Collections.Generic;
using OpenTK.Graphics.OpenGL;

namespace Ralrabex.Engine3D.Model3D {
    /// <summary>
    /// 좌표변환등 3차원공간에 대한 함수
    /// </summary>
    internal partial class Hy3DUtil {
        #region Private
        ////////////////////////////////////////////////////////////////////////
        // Convert

        public static OpenTK.Graphics.Color4 ConvertColor(Color col) {
            // The four System.Drawing byte channels go straight into Color4's byte constructor.
            return new OpenTK.Graphics.Color4(col.R, col.G, col.B, col.A);
        }

        public static Matrix4 CloneMatrix(Matrix4 m) {
            return new Matrix4(m.Row0, m.Row1, m.Row2, m.Row3);
        }

        /// <param name="maxSize">출력물의 최대 사이즈</param>
        /// <param name="pm">출력바운더리에 따른 모델객체의 사이즈</param>
        /// <returns>축소 비율</returns>
        public static float CalcMaximumModelScale(RHVector3 maxSize, Hy3DPrintModel pm, float margin = 0f) {
            // Returns the smallest of the three per-axis fit ratios, so the model fits on every
            // axis; a result above 1 means it can grow. The full margin is taken off X and Y but
            // only half of it off Z, and a positive SinkObject is added to both the Z room and the
            // model height. Example: maxSize (200,200,100), margin 10, a 100x50x200 model and no
            // sink give X 190/100 = 1.9, Y 190/50 = 3.8 and Z 95/200 = 0.475, so 0.475 is
            // returned.
            if (pm == null) return 1f;
            float mMin = float.MaxValue;
            float res = 1f;
            res = (maxSize.X - margin) / pm.Width;
            if (res < mMin) {
                mMin = res;
            }
            res = (maxSize.Y - margin) / pm.Depth;
            if (res < mMin) {
                mMin = res;
            }
            if (pm.SinkObject > 0) {
                res = (maxSize.Z - margin / 2f + pm.SinkObject) / (pm.Height + pm.SinkObject);
            } else {
                res = (maxSize.Z - margin / 2f) / pm.Height;
            }
            if (res < mMin) {
                mMin = res;
            }
            res = mMin;
            return res;
        }

        public static float[] ConvertToArray(List<RHVector3> list) {
            // Packs each vector as three consecutive floats, X Y Z, so element i starts at index
            // 3*i.
            float[] vertices = new float[list.Count * 3];
            for (int i = 0; i < list.Count; i++) {
                int index = i * 3;
                vertices[index] = (float)(list[i].X);
                vertices[index + 1] = (float)(list[i].Y);
                vertices[index + 2] = (float)(list[i].Z);
            }
            return vertices;
        }

        public static float[] ConvertToFloatArray(RHVector3[] v_arr) {
            float[] vertices = new float[v_arr.Length * 3];
            for (int i = 0; i < v_arr.Length; i++) {
                int index = i * 3;
                vertices[index] = (float)(v_arr[i].X);
                vertices[index + 1] = (float)(v_arr[i].Y);
                vertices[index + 2] = (float)(v_arr[i].Z);
            }
            return vertices;
        }

        private static void CopyToArray2(List<Vector2> list, float[] array) {
            // The CopyToArray helpers write 2, 3 or 4 floats per element into a caller-supplied
            // array, which must already hold at least Count times that many floats.
            for (int i = 0; i < list.Count; i++) {
                array[i * 2] = (float)(list[i].X);
                array[i * 2 + 1] = (float)(list[i].Y);
            }
        }

        private static void CopyToArray3(List<RHVector3> list, float[] array) {
            for (int i = 0; i < list.Count; i++) {
                array[i * 3] = (float)(list[i].X);
                array[i * 3 + 1] = (float)(list[i].Y);
                array[i * 3 + 2] = (float)(list[i].Z);
            }
        }

        private static void CopyToArray4(List<Vector4> list, float[] array) {
            for (int i = 0; i < list.Count; i++) {
                array[i * 4] = (float)(list[i].X);
                array[i * 4 + 1] = (float)(list[i].Y);
                array[i * 4 + 2] = (float)(list[i].Z);
                array[i * 4 + 3] = (float)(list[i].W);
            }
        }

        ////////////////////////////////////////////////////////////////////////
        // Array

        public static float[] Combine(float[] a, float[] b) {
            // Buffer.BlockCopy counts bytes, not elements, so every length and offset is
            // multiplied by sizeof(float); b lands right after a.
            float[] c = new float[a.Length + b.Length];
            Buffer.BlockCopy(a, 0, c, 0, a.Length * sizeof(float));
            Buffer.BlockCopy(b, 0, c, a.Length * sizeof(float), b.Length * sizeof(float));
            return c;
        }

        public static float[] Combine(List<float[]> arrayList) {
            // The first pass sums the lengths so the result is allocated once; the second pass
            // copies each array in list order, with offset kept in floats and turned into bytes
            // for BlockCopy.
            int sizeOfAllArray = 0;
            for (int i = 0; i < arrayList.Count; i++) {
                sizeOfAllArray += arrayList[i].Length;
            }
            float[] combined = new float[sizeOfAllArray];

            int offset = 0;
            for (int i = 0; i < arrayList.Count; i++) {
                float[] array = arrayList[i];
                Buffer.BlockCopy(array, 0, combined, offset * sizeof(float), array.Length * sizeof(float));
                offset += array.Length;
            }

            return combined;
        }

        #endregion Private


        public static RHVector3 Get3DCoordinate(Point point) {
            // The window point goes to HyMath.Unproject with depth 0, and whatever Z comes back is
            // replaced by -1.
            RHVector3 v = HyMath.Unproject(new RHVector3((float)point.X, (float)point.Y, 0), true);
            v.Z = -1;
            return v;
        }

        public static RHVector3 GetScreenPoint(System.Drawing.Point point, float screenWidth, float screenHeight) {
            RHVector3 v = new RHVector3();      // 화면 상의 점의 좌표
            // Maps pixels to the -1..1 range, with Y flipped because window Y grows downward.
            // Example: on an 800x600 screen, point (200,150) gives X = 2*0.25-1 = -0.5 and Y =
            // 2*(1-0.25)-1 = 0.5.
            v.X = ((float)2 * (point.X / screenWidth)) - 1;
            v.Y = ((float)2 * (1 - point.Y / screenHeight)) - 1;
            return v;
        }

        public static RectangleF ConvertWindowsCoordinateFromFixedRatioScreen(RectangleF rt, float screenWidth, float screenHeight) {
            // Inverse of GetScreenPoint for a rectangle in the -1..1 range: top works out to
            // screenHeight*(1-Top)/2, and because Y is flipped a positive input Height yields a
            // negative pixel height. Example: on 800x600, rect (-0.5, 0.5, 1, 1) gives left 200,
            // top 150, width 400 and height -300.
            float left = ((screenWidth * (rt.Left + 1)) / 2f);
            float top = (-1f * ((rt.Top + 1) / 2f - 1f)) * screenHeight;
            float width = (screenWidth * rt.Width) / 2f;
            float height = (-1f * rt.Height) / 2f * screenHeight;
            return new RectangleF(left, top, width, height);
        }

        public static RHVector3 GetGlScreenPoint(System.Drawing.Point point, float screenWidth, float screenHeight) {
            // 3차원공간에서의 화면 중심점
            float r_x = screenWidth / 2.0f;
            float r_y = screenHeight / 2.0f;
            RHVector3 v = new RHVector3();      // 화면 상의 점의 좌표
            // Moves the origin to the screen centre with Y pointing up. Example: on an 800x600
            // screen, point (500,100) becomes (100,200).
            v.X = point.X - r_x;
            v.Y = r_y - point.Y;
            return v;
        }

        public static RectangleF ConvertWindowsCoordinate(RectangleF rt, float screenWidth, float screenHeight) {
            // 3차원공간에서의 화면 중심점
            float r_x = screenWidth / 2.0f;
            float r_y = screenHeight / 2.0f;
            // Adds the centre back and flips Y, so the returned height equals the input's Top
            // minus its Bottom, which is negative for a rectangle with positive height.
            float left = rt.Left + r_x;
            float top = r_y - rt.Top;
            float right = rt.Right + r_x;
            float bottom = r_y - rt.Bottom;

            float width = right - left;
            float h = bottom - top;

            return new RectangleF(left, top, width, h);
        }

        public static bool IsBiggerThan(RHVector3 boundary1, RHVector3 boundary2) {
            int d = 3;
            // Only boundary2 is rounded to three decimals before comparing, so it must exceed
            // boundary1 by more than about 0.0005 on some axis. With boundary1.X at 100, a value
            // of 100.0004 rounds to 100 and is not bigger, while 100.0006 rounds to 100.001 and
            // is.
            if (Math.Round(boundary2.X, d) > boundary1.X) return true;
            if (Math.Round(boundary2.Y, d) > boundary1.Y) return true;
            if (Math.Round(boundary2.Z, d) > boundary1.Z) return true;
            return false;
        }

        public static bool IsInside(RHBoundary boundary, RHVector3 point) {
            // All six faces are inclusive, so a point lying exactly on the boundary counts as
            // inside; Z is compared with BOTTOM/TOP, X with LEFT/RIGHT and Y with FRONT/BACK.
            if (point.Z < boundary.BOTTOM || point.Z > boundary.TOP) return false;
            if (point.X < boundary.LEFT || point.X > boundary.RIGHT) return false;
            if (point.Y < boundary.FRONT || point.Y > boundary.BACK) return false;
            return true;
        }

        public static RHVector3[] MakePlane(RHVector3 a, RHVector3 b, float thickness) {
            // Returns four points: two from GetRotatedVector with arguments (a, b) at +90 and -90
            // degrees, then two with (b, a), all at the same thickness.
            return new RHVector3[]
            {
                    HyMath.GetRotatedVector(a, b, 90f, thickness),
                    HyMath.GetRotatedVector(a, b, -90f, thickness),
                    HyMath.GetRotatedVector(b, a, 90f, thickness),
                    HyMath.GetRotatedVector(b, a, -90f, thickness),
            };
        }

        public static float CalcLineAngle(RHVector3 a, RHVector3 b, RHVector3 c) {
            RHVector3 perpendicular1 = HyMath.RotateVector(b, a, HyMath.ToRadian(-90f));
            RHVector3 perpendicular2 = HyMath.RotateVector(b, c, HyMath.ToRadian(90f));
            perpendicular1.NormalizeSafe();
            perpendicular2.NormalizeSafe();
            RHVector3 vDivider = perpendicular1.Add(perpendicular2);

            // The signed angle about (0,0,-1) is folded into 0..180. A negative value is first
            // wrapped into 0..360, then anything over 180 is mirrored, so -30 becomes 330 and then
            // 30, and 200 becomes 160.
            float angle = HyMath.CalcSignedAngle(perpendicular1, perpendicular2, new RHVector3(0, 0, -1));
            if (angle < 0) {
                angle = 360f + angle;
            }
            if (angle > 180f) {
                angle = 360f - angle;
            }
            return angle;
        }

        public static RHVector3[] CalcMiddlePerpendicular(RHVector3 a, RHVector3 b, RHVector3 c, float halfWidth) {
            RHVector3[] outVectors = new RHVector3[2];

            RHVector3 perpendicular1 = HyMath.RotateVector(b, a, HyMath.ToRadian(-90f));
            RHVector3 perpendicular2 = HyMath.RotateVector(b, c, HyMath.ToRadian(90f));
            perpendicular1.NormalizeSafe();
            perpendicular2.NormalizeSafe();
            RHVector3 vDivider = perpendicular1.Add(perpendicular2);

            float angle = HyMath.CalcSignedAngle(perpendicular1, perpendicular2, new RHVector3(0, 0, -1));
            if (angle < 0) angle = 360f + angle;
            if (angle > 180f) angle = 360f - angle;

            // The offset distance is halfWidth/cos(angle/2), capped at twice halfWidth; at 180 the
            // formula would divide by cos(90°) = 0, so halfWidth is used instead. Example: with
            // halfWidth 1, angle 90 gives 1/cos45 ≈ 1.414, and angle 150 gives about 3.86, which
            // is cut to 2.
            float hw = (angle == 0 || angle == 180f) ? halfWidth : halfWidth / (float)Math.Cos(HyMath.ToRadian(angle / 2.0f));
            float maxdistance = halfWidth * 2.0f;
            if (hw > maxdistance) hw = maxdistance;

            vDivider.NormalizeSafe();
            // The two results sit on either side of b, at distance hw along the normalized sum of
            // the two perpendiculars.
            outVectors[0] = b.Add(vDivider.Mul(hw));
            outVectors[1] = b.Add(vDivider.Invert().Mul(hw));

            return outVectors;
        }

        public static RHVector3 CalcMatchScale(RHVector3 curScale, RHVector3 curSize, RHVector3 destSize) {
            // Each factor is 1 + (dest-cur)/cur, which equals dest/cur. The equal-size case,
            // including both sizes being zero, is forced to 1 so no division happens. Example:
            // scale 1, current size 50 and target 75 give 1 + 25/50 = 1.5.
            float mult_x = (destSize.X - curSize.X);
            if (mult_x != 0) {
                mult_x = 1 + (mult_x / curSize.X);
            } else {
                mult_x = 1;
            }
            float mult_y = (destSize.Y - curSize.Y);
            if (mult_y != 0) {
                mult_y = 1 + (mult_y / curSize.Y);
            } else {
                mult_y = 1;
            }
            float mult_z = (destSize.Z - curSize.Z);
            if (mult_z != 0) {
                mult_z = 1 + (mult_z / curSize.Z);
            } else {
                mult_z = 1;
            }
            return curScale.Mul(new RHVector3(mult_x, mult_y, mult_z));
        }

        public static RHVector3 ScaledFixedRatio(AXIS axis, float destSize, RHVector3 curSize, bool uniform) {
            // The chosen axis is set to destSize; when uniform is true, the other two keep their
            // ratio to it. Example: curSize (10,20,40), axis X and destSize 5 give (5,10,20) when
            // uniform, or (5,20,40) otherwise.
            RHVector3 result = new RHVector3(curSize);
            if (axis == AXIS.X) {
                float ratioY = curSize.Y / curSize.X;
                float ratioZ = curSize.Z / curSize.X;
                result.X = destSize;
                if (uniform) {
                    result.Y = destSize * ratioY;
                    result.Z = destSize * ratioZ;
                }
            }
            if (axis == AXIS.Y) {
                float ratioX = curSize.X / curSize.Y;
                float ratioZ = curSize.Z / curSize.Y;
                result.Y = destSize;
                if (uniform) {
                    result.X = destSize * ratioX;
                    result.Z = destSize * ratioZ;
                }
            }
            if (axis == AXIS.Z) {
                float ratioY = curSize.Y / curSize.Z;
                float ratioX = curSize.X / curSize.Z;
                result.Z = destSize;
                if (uniform) {
                    result.Y = destSize * ratioY;
                    result.X = destSize * ratioX;
                }
            }
            return result;
        }

        public static RHVector3 CalcScale(AXIS axis, float dest, RHVector3 curSize, RHVector3 modelScale, bool uniform) {
            // Continuing the example above with modelScale (1,1,1), the target (5,10,20) compared
            // with (10,20,40) yields a new scale of (0.5,0.5,0.5).
            RHVector3 desitionSize = ScaledFixedRatio(axis, dest, curSize, uniform);
            return CalcMatchScale(modelScale, curSize, desitionSize);
        }

        /// <summary>
        /// 3차원 공간상의 한 점이 주어진 2차원 영역안에 포함되는지의 여부
        /// </summary>
        /// <param name="rt">영역</param>
        /// <param name="p">3차원 공간상의 한점</param>
        /// <param name="viewPrjMat">원근행렬</param>
        /// <param name="scrWidth">화면 넓이</param>
        /// <param name="scrHeight">화면 높이</param>
        /// <param name="winPoint">윈도우에서의 한점</param>
        /// <returns>결과</returns>
        public static bool IsInsideInRect(RectangleF rt, RHVector3 p, Matrix4 viewPrjMat, int scrWidth, int scrHeight, out Point winPoint) {
            //한점을 윈도우 공간으로 변환
            Point wndPt = Hy3DOglAux.ConvertWindowsCoordinate(p, viewPrjMat, scrWidth, scrHeight);

            //윈도우 좌표 변환
            wndPt.Y = scrHeight - wndPt.Y;

            //전달하기
            winPoint = wndPt;

            //영역판단
            if (rt.Left <= wndPt.X && wndPt.X <= rt.Right && rt.Top <= wndPt.Y && wndPt.Y <= rt.Bottom) {
                // The test is inclusive on all four edges and uses the Y already flipped against
                // scrHeight. winPoint is set before the test, so it holds the window point whether
                // the result is true or false.
                return true;
            }
            return false;
        }

        public static int HBytes(int w, int b) {
            // Bits per row are rounded up to a multiple of 32, then converted to bytes. Example: w
            // 10 and b 24 give 240+31 = 271, masked to 256 bits, which is 32 bytes.
            return (((w) * (b) + 31) & (~31)) / 8;
        }

        public static Color ConvertIdToColor(uint id) {
            // Only the low 24 bits are used, one byte per channel. The top byte of id is dropped
            // and FromArgb(r, g, b) gives full alpha, so GetIdFromColor restores only ids below
            // 2^24. Example: 0x123456 gives R 0x12, G 0x34 and B 0x56.
            byte r = (byte)((id & 0x00FF0000) >> 16);
            byte g = (byte)((id & 0x0000FF00) >> 8);
            byte b = (byte)((id & 0x000000FF));
            return Color.FromArgb(r, g, b);
        }

        public static uint GetIdFromColor(byte r, byte g, byte b) {
            return b | (uint)(g << 8) | (uint)(r << 16);
        }

        public static Hy3DColor HslToRgba(Vector4 hsl) {
            float r;
            float g;
            float b;
            float h = hsl.X;
            float s = hsl.Y;
            float l = hsl.Z;
            // Hue, saturation and lightness are expected in 0..1, and W is passed through as
            // alpha. Example: for (0, 1, 0.5), q = 1 and p = 0. Red gets HueToRgb at t = 1/3,
            // which returns q = 1; green at t = 0 returns 0; blue at t = -1/3 wraps to 2/3 and
            // returns p = 0, giving pure red.
            if (s == 0) {
                r = g = b = l; // achromatic
            } else {
                float q = l < 0.5f ? l * (1f + s) : l + s - l * s;
                float p = 2f * l - q;
                r = HueToRgb(p, q, h + 1f / 3f);
                g = HueToRgb(p, q, h);
                b = HueToRgb(p, q, h - 1f / 3f);
            }
            return new Hy3DColor(r, g, b, hsl.W);
        }

        private static float HueToRgb(float p, float q, float t) {
            // t is wrapped only once, which covers the h ± 1/3 offsets for h in 0..1. The four
            // bands then ramp up, hold at q, ramp down and hold at p.
            if (t < 0f) t += 1f;
            if (t > 1f) t -= 1f;
            if (t < 1f / 6f) return p + (q - p) * 6f * t;
            if (t < 1f / 2f) return q;
            if (t < 2f / 3f) return p + (q - p) * (2f / 3f - t) * 6f;
            return p;
        }

        public static Vector4 RgbaToHsl(Color rgba) {
            float r = rgba.R / 255.0f;
            float g = rgba.G / 255.0f;
            float b = rgba.B / 255.0f;
            // Ties fall to the later channel: when R equals G and both are largest, max is taken
            // from g and the hue uses the green branch. Example: pure red (255,0,0) gives l 0.5, s
            // 1 and h 0.
            float max = r > g && r > b ? r : g > b ? g : b;
            float min = r < g && r < b ? r : g < b ? g : b;
            float l = (max + min) / 2;
            float h;
            float s;
            s = h = l;
            if (max != min) {
                float d = max - min;
                s = l > 0.5f ? d / (2 - max - min) : d / (max + min);
                if (r > g && r > b) {
                    h = (g - b) / d + (g < b ? 6 : 0);
                } else if (g > b) {
                    h = (b - r) / d + 2;
                } else {
                    h = (r - g) / d + 4;
                }
                h /= 6;
            } else {
                // Grey input, where max equals min, gets hue and saturation 0.
                h = 0.0f;
                s = 0.0f;
            }
            return new Vector4(h, s, l, rgba.A / 255.0f);
        }

        public static float[] FlipTriangles(float[] vertices) {
            int dim = 3;
            int block = 3 * dim;
            float[] reversed = new float[vertices.Length];
            // Each 9-float triangle has its vertex order reversed, so (v0,v1,v2) becomes
            // (v2,v1,v0), which flips its winding; offse3 picks vertex 2, 1 and 0 as i runs 0, 1
            // and 2. Floats past the last whole triangle stay 0 in the result.
            for (int x = 0; x < vertices.Length / block; x++) {
                int offset = x * block;
                for (int i = 0; i < 3; i++) {
                    int offset2 = i * dim;
                    int offse3 = block - dim - offset2;
                    reversed[offset + offset2] = vertices[offset + offse3];
                    reversed[offset + offset2 + 1] = vertices[offset + offse3 + 1];
                    reversed[offset + offset2 + 2] = vertices[offset + offse3 + 2];
                }
            }
            return reversed;
        }

        public static RHVector3 GenerateBaseNormal(Hy3DPrintModel oTargetModel, bool bInverse = false) {
            // The origin and the point (0,0,-1), or (0,0,1) when bInverse is set, are both mapped
            // through the inverse of TransformMatrix and then subtracted. The part of the mapping
            // shared by both points cancels and only a direction remains, which is then
            // normalized.
            Matrix4 inv = Matrix4.Invert(oTargetModel.TransformMatrix);
            RHVector3 vOrigin = HyMath.TransformVector(inv, new RHVector3(0, 0, 0));
            RHVector3 vSurfaceNormal = HyMath.TransformVector(inv, new RHVector3(0, 0, (bInverse) ? 1f : -1f)).Sub(vOrigin);
            vSurfaceNormal.NormalizeSafe();
            return vSurfaceNormal;
        }

        public static void DrawShadowedText(Graphics g, Brush brush, string str, Font font, PointF position) {
            float fShadowXVal = 0f;
            float fShadowYVal = 2f;
            // The black copy is drawn first, 2 pixels lower, so the real text painted afterwards
            // sits on top of it.
            PointF pShadow = new PointF(position.X + fShadowXVal, position.Y + fShadowYVal);
            g.DrawString(str, font, Brushes.Black, pShadow);
            g.DrawString(str, font, brush, position);
        }

        // 좌표 배열의 차례를 뒤집음
        public static float[] ReversePolygon(float[] arrPolygon, int dimension) {
            List<float> list = new List<float>();
            // Walks the points from last to first, keeping each point's components in order;
            // trailing floats that do not fill a whole point are dropped. Example: with dimension
            // 2, [1,2,3,4,5,6] becomes [5,6,3,4,1,2].
            for (int i = arrPolygon.Length / dimension - 1; i >= 0; i--) {
                int idx = i * dimension;
                for (int d = 0; d < dimension; d++) {
                    list.Add(arrPolygon[idx + d]);
                }
            }

            return list.ToArray();
        }

        // 2차원 폴리곤 좌표(2,3)에 대해 이동된 폴리곤 좌표를 만듬
        private static float[] OffsetPointArray(int destDimension, float[] arrClosedPolygon2D, int dimension, RHVector3 offset = null) {
            // Both dimensions must be 2 or 3, otherwise null is returned; a null offset means no
            // shift.
            if (destDimension > 3 || destDimension < 2) {
                return null;
            }
            if (dimension > 3 || dimension < 2) {
                return null;
            }
            if (offset == null) {
                offset = new RHVector3();
            }

            int len = arrClosedPolygon2D.Length;
            float[] arrResult = new float[len / dimension * destDimension];
            int s = 0;
            int d = 0;
            while (s < len) {
                arrResult[d] = arrClosedPolygon2D[s] + offset.X;
                arrResult[d + 1] = arrClosedPolygon2D[s + 1] + offset.Y;
                // Going from 2 to 3 components, Z is set to offset.Z; from 3 to 3 it is shifted by
                // offset.Z; going to 2, the source Z is skipped. Example: source dimension 2,
                // target 3 and offset (1,2,5) turn point (0,0) into (1,2,5).
                if (destDimension == 3) {
                    if (dimension == 2) {
                        arrResult[d + 2] = offset.Z;
                    }
                    else if (dimension == 3) {
                        arrResult[d + 2] = arrClosedPolygon2D[s + 2] + offset.Z;
                    }
                }

                s += dimension;
                d += destDimension;
            }
            return arrResult;
        }

        // 두 다각형의 좌표배열을 바닥과 윗면으로하여 옆면을 만듬
        private static float[] MakeBody(float[] arrTopPolygon, float[] arrBottomPolygon) {
            // Both outlines must be 3D with the same number of points. Each point i and the next
            // form one side quad, emitted as triangles (bottom i, bottom i+1, top i+1) and (top
            // i+1, top i, bottom i), 18 floats per point. Example: 4 points give 4 quads, 8
            // triangles and 72 floats.
            int numPoints = arrTopPolygon.Length / 3;
            int outputSize = numPoints * 2 * 3 * 3;
            float[] arrOutput = new float[outputSize];

            int k = 0, d = 0, s;
            for (s = 0; k < numPoints; ++k, s += 3, d += 3 * 3 * 2) {
                int x = s;
                // For the last point x becomes -3, so x + 3 indexes point 0 and the wall closes
                // back to the start.
                if (s + 3 == arrTopPolygon.Length) {
                    x = -3;
                }

                // bottom
                arrOutput[d + 0] = arrBottomPolygon[s + 0];
                arrOutput[d + 1] = arrBottomPolygon[s + 1];
                arrOutput[d + 2] = arrBottomPolygon[s + 2];

                arrOutput[d + 3] = arrBottomPolygon[x + 3 + 0];
                arrOutput[d + 4] = arrBottomPolygon[x + 3 + 1];
                arrOutput[d + 5] = arrBottomPolygon[x + 3 + 2];

                arrOutput[d + 6] = arrTopPolygon[x + 3 + 0];
                arrOutput[d + 7] = arrTopPolygon[x + 3 + 1];
                arrOutput[d + 8] = arrTopPolygon[x + 3 + 2];

                // top
                arrOutput[d + 9] = arrTopPolygon[x + 3 + 0];
                arrOutput[d + 10] = arrTopPolygon[x + 3 + 1];
                arrOutput[d + 11] = arrTopPolygon[x + 3 + 2];

                arrOutput[d + 12] = arrTopPolygon[s + 0];
                arrOutput[d + 13] = arrTopPolygon[s + 1];
                arrOutput[d + 14] = arrTopPolygon[s + 2];

                arrOutput[d + 15] = arrBottomPolygon[s + 0];
                arrOutput[d + 16] = arrBottomPolygon[s + 1];
                arrOutput[d + 17] = arrBottomPolygon[s + 2];
            }
            return arrOutput;
        }

        ////////////////////////////////////////////////////////////////////////
        // 최적화된 폴리곤 만들기
        // 같은 좌표를 가진 점을 합침

        public static void BuildVertexTopology(float[] vertices, out float[] topoVertices, out uint[] topoIndex) {
            List<float> topoVert = new List<float>();
            List<uint> topoIdx = new List<uint>();
            Dictionary<Tuple<int, int, int>, uint> dict = new Dictionary<Tuple<int, int, int>, uint>();

            // Coordinates are truncated to thousandths, then grouped into cells 30 wide with (n +
            // 15) / 30. Vertices whose three cell numbers match are merged and keep the first
            // one's exact coordinates. Merging is by grid cell, not distance: ix 14 gives 29/30 =
            // 0 but ix 16 gives 31/30 = 1, so they stay apart. Integer division truncates toward
            // zero, so the zero cell spans ix -44 to 14, wider than the others.
            int tolerance = 30;
            for (uint i = 0; i < vertices.Length / 3; i++) {
                uint index = i * 3;
                float x = vertices[index + 0];
                float y = vertices[index + 1];
                float z = vertices[index + 2];
                RHVector3 v = new RHVector3(x, y, z);

                int ix = (int)(v.X * 1000f);
                int iy = (int)(v.Y * 1000f);
                int iz = (int)(v.Z * 1000f);
                Tuple<int, int, int> key = Tuple.Create((ix + tolerance / 2) / tolerance, (iy + tolerance / 2) / tolerance, (iz + tolerance / 2) / tolerance);

                uint foundIndex;
                if (dict.ContainsKey(key)) {
                    dict.TryGetValue(key, out foundIndex);
                }
                else {
                    // A new position gets the next index in topoVert. Every input vertex gets one
                    // index entry, so topoIndex has as many entries as there were input vertices.
                    foundIndex = (uint)topoVert.Count / 3;
                    topoVert.Add(x);
                    topoVert.Add(y);
                    topoVert.Add(z);
                    dict.Add(key, foundIndex);
                }

                topoIdx.Add(foundIndex);
            }
            dict.Clear();

            topoVertices = topoVert.ToArray();
            topoIndex = topoIdx.ToArray();
        }

        public static List<FaceGroup> MakeNeighborFaceOfVertex(float[] optimizedVertices, uint[] optimizedIndice) {
            int vertexCount = optimizedVertices.Length / 3;
            List<FaceGroup> neighborFaceList = new List<FaceGroup>();   // 버텍스를 공유하는 페이스

            // Creates one FaceGroup per unique vertex, then adds each triangle's index x to the
            // groups of its three vertices; every index must be below the vertex count.
            for (int x = 0; x < vertexCount; x++) {
                neighborFaceList.Add(new FaceGroup());
            }

            for (uint x = 0; x < optimizedIndice.Length / 3; x++) {
                uint i = x * 3;
                int index1 = (int)optimizedIndice[i + 0];
                int index2 = (int)optimizedIndice[i + 1];
                int index3 = (int)optimizedIndice[i + 2];
                neighborFaceList[index1].AddFace(x);
                neighborFaceList[index2].AddFace(x);
                neighborFaceList[index3].AddFace(x);
            }

            return neighborFaceList;
        }

        public static int FindNeighborFaceOfEdge(List<FaceGroup> neighborFaceList, int vertexIndex0, int vertexIndex1) {
            // 모서리를 공유하는 페이스 색출
            for (int i = 0; i < neighborFaceList[vertexIndex0].FaceList.Count; i++) {
                uint senderFaceIdx = neighborFaceList[vertexIndex0].FaceList[i];
                for (int j = 0; j < neighborFaceList[vertexIndex1].FaceList.Count; j++) {
                    if (senderFaceIdx == neighborFaceList[vertexIndex1].FaceList[j]) {
                        return (int)senderFaceIdx;
                    }
                }
            }
            return -1;
        }

        public static float[] MakeEllipse(PointF pointCenter, float fWidth, float fHeight, int sides) {
            List<PointF> arrPoints = new List<PointF>();

            double m_1 = fWidth / 2;
            double m_2 = fHeight / 2;
            double nPoints = HyMath.PI * 2;
            // theta steps by 2π/sides from 0, so points run in order of increasing angle, starting
            // at (centre.X + fWidth/2, centre.Y); the result is flat x,y pairs.
            for (double theta = 0; theta < nPoints; theta += nPoints / sides) {
                PointF pf = new PointF();
                pf.X = pointCenter.X + (float)(m_1 * Math.Cos(theta));
                pf.Y = pointCenter.Y + (float)(m_2 * Math.Sin(theta));
                arrPoints.Add(pf);
            }
            float[] result = new float[arrPoints.Count * 2];
            for (int i = 0; i < arrPoints.Count; i++) {
                PointF pf = arrPoints[i];
                result[i * 2] = pf.X;
                result[i * 2 + 1] = pf.Y;
            }
            return result;
        }

        public static float[] MakeRectangle(PointF pointCenter, float fWidth, float fHeight) {
            float[] arrPoints = new float[8];

            float m_w = fWidth / 2;
            float m_h = fHeight / 2;
            // Corners go (minX,minY), (maxX,minY), (maxX,maxY), (minX,maxY), each rounded to three
            // decimals. Example: centre (0,0), width 2 and height 1 give [-1,-0.5, 1,-0.5, 1,0.5,
            // -1,0.5].
            arrPoints[0] = ((float)Math.Round((pointCenter.X - m_w), 3));
            arrPoints[1] = ((float)Math.Round((pointCenter.Y - m_h), 3));
            arrPoints[2] = ((float)Math.Round((pointCenter.X + m_w), 3));
            arrPoints[3] = ((float)Math.Round((pointCenter.Y - m_h), 3));
            arrPoints[4] = ((float)Math.Round((pointCenter.X + m_w), 3));
            arrPoints[5] = ((float)Math.Round((pointCenter.Y + m_h), 3));
            arrPoints[6] = ((float)Math.Round((pointCenter.X - m_w), 3));
            arrPoints[7] = ((float)Math.Round((pointCenter.Y + m_h), 3));

            return arrPoints;
        }

        public static RHVector3 GenRandVector() {
            Random r = new Random();
            // Each component is drawn from -0.5 to 0.499 in steps of 0.001, and then the vector is
            // normalized.
            RHVector3 v = new RHVector3(r.Next(1000) / 1000.0f - 0.5f, r.Next(1000) / 1000.0f - 0.5f, r.Next(1000) / 1000.0f - 0.5f);
            v.NormalizeSafe();
            return v;
        }

        public static Hy3DModel CreateRandomLine(Hy3DControl ctrl, RHVector3 p0, RHVector3 p1) {
            // Builds a two-vertex model drawn as Lines, yellow and unlit, created with id 0.
            Hy3DModel m = new Hy3DModel(ctrl, "noname_mesh", 0u);
            float[] v = new float[6] {
                    p0.X, p0.Y, p0.Z,
                    p1.X, p1.Y, p1.Z,
                };

            m.Mesh.SetVertices(v);
            m.Mesh.DrawMode = BeginMode.Lines;
            m.SetColor(Hy3DColor.Yellow);
            m.Mesh.ReceiveLight = false;

            return m;
        }
    }
}
