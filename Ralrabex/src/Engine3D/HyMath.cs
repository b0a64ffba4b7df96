/*
 * Static geometry helpers built on OpenTK matrices and the project's RHVector3: screen-to-world
 * unprojection, line-plane intersection, point-in-triangle picking, 2D segment intersection on
 * integer Points, and rotation matrices made from Euler angles, axis-angle pairs or vector pairs,
 * along with their decomposition. Picking runs TriangleCollision into TriCollision, which finds
 * the plane hit with FindCrossPointOfLineAndPlane and compares areas from GetQuadArea.
 * MakeRotationMatrix, CalcAngle and GetRotatedVector work in degrees, while RotateVector,
 * RotatePointOnAxis and GetMatrixFromAxisAngle take radians.
 */
using System;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System.Drawing;
using Ralrabex.ThirdParty.Util;
using Ralrabex.Engine3D.Model3D;
using Boolean = System.Boolean;

namespace Ralrabex.Engine3D
{
    class HyMath
    {
        /// <summary>
        /// Single-precision pi; ToRadian and ToDegree use it, so their conversions carry float
        /// rounding.
        /// </summary>
        public static float PI = 3.14159265f;

         /*	col-major * row-vector */
        public static RHVector3 TransformVector(OpenTK.Matrix4 mat, RHVector3 v)
        {
            // Each component is the dot product of one matrix column with v in four-component
            // form; the fourth column is never read, so no perspective divide is applied.
            float x = (float)Vector4.Dot(mat.Column0, v.asVector4());
            float y = (float)Vector4.Dot(mat.Column1, v.asVector4());
            float z = (float)Vector4.Dot(mat.Column2, v.asVector4());

            return new RHVector3(x, y, z);
        }

        public static RHVector3 Unproject(RHVector3 p, Boolean inPerspective)
		{
            OpenTK.Matrix4 eGLProjectionMatrix;
			int[] viewPort = new int[4];
			
            RHVector3 result = new RHVector3(0,0,0) ;

			// The viewport and projection matrix come from current OpenGL state, so a GL context
			// must be current on the calling thread.
			GL.GetInteger(GetPName.Viewport,viewPort);
			GL.GetFloat(GetPName.ProjectionMatrix,out eGLProjectionMatrix);

			if (inPerspective == true)
			{
				// Offset of p from the viewport centre, scaled into view space through the
				// projection terms; with viewport 0,0,800,600 a p.X of 400 gives X 0. Z stays 0 in
				// both branches.
				result.X =	((p.X - (viewPort[0] + viewPort[2]/2f))		* (-2 * (float)eGLProjectionMatrix.M34))
									/	(viewPort[2] * (float)eGLProjectionMatrix.M11);

				result.Y =	((p.Y - (viewPort[1] + viewPort[3]/2f)) 		* (2 * (float)eGLProjectionMatrix.M34))	
									/	(viewPort[3] * (float)eGLProjectionMatrix.M22);
			}
			else
			{
                var scaleFactor = 0.0015f;

                // The orthographic branch negates the Y offset, which the perspective branch does
                // not, and multiplies both axes by the fixed scaleFactor.
                result.X = ((p.X - (viewPort[0] + viewPort[2] / 2f)) 	* (2 * (float)eGLProjectionMatrix.M44))	
                                    /	(viewPort[2] * (float)eGLProjectionMatrix.M11) * scaleFactor;
				result.Y = (-(p.Y - (viewPort[1] + viewPort[3] / 2f))   * (2 * (float)eGLProjectionMatrix.M44))	
                                    /	(viewPort[3] * (float)eGLProjectionMatrix.M22) * scaleFactor;
			}
			
            return result;
		}

        public static RHVector3 Unproject(RHVector3 winPos, Matrix4 modelViewMatrix, Matrix4 prjMatrix, int[] viewport)
        {
            // In OpenTK's row-vector order this applies modelView and then projection; its inverse
            // maps clip space back to object space.
            Matrix4 finalMatrix = Matrix4.Mult(modelViewMatrix, prjMatrix);
            finalMatrix.Invert();

            // Window coordinates become normalized device coordinates: x across the viewport maps
            // to -1..1, and so does depth 0..1; a viewport width of 800 with X 600 gives 0.5.
            OpenTK.Vector4 _in = new OpenTK.Vector4 { X = (winPos.X - viewport[0]) / viewport[2] * 2.0f - 1.0f, Y = (winPos.Y - viewport[1]) / viewport[3] * 2.0f - 1.0f, Z = 2.0f * winPos.Z - 1.0f, W = 1.0f };
            Vector4 _out = Vector4.Transform(_in, finalMatrix);

            // A zero W cannot be divided out, so null is returned instead of a point.
            if (_out.W == 0f)
                return null;

            var resultPoint = new RHVector3(
                        _out.X / _out.W,
                        _out.Y / _out.W,
                        _out.Z / _out.W
                    );

            return resultPoint;
        } 


		public static RHVector3 CrossProduct(RHVector3 a, RHVector3 b)
        {
            return a.CrossProduct(b);
        }

        public static float DotProduct(RHVector3 a, RHVector3 b)
        {
            return a.DotProduct(b);
        } 

        public static RHVector3 CalcFootOfPerpendicular(RHVector3 p0, RHVector3 p1, RHVector3 point)
        {
            // Projects point onto the infinite line through p0 and p1. Example: p0 (0,0,0), p1
            // (2,0,0) and point (1,3,0) give t 1 and foot (1,0,0).
            RHVector3 vDir = p1.Sub(p0);
            vDir.NormalizeSafe();
            // Uses point - p0, the usual projection of point - p0 onto the line.
            float t = point.Sub(p0).DotProduct(vDir) / (vDir.X * vDir.X + vDir.Y * vDir.Y + vDir.Z * vDir.Z);
            RHVector3 foot = p0.Add(vDir.Mul(t));
            return foot;
        }

		public static RHVector3 FindCrossPointOfLineAndPlane(RHVector3 hit, RHVector3[] pPlane3p, RHVector3 org)
		{
			RHVector3 normalVector	= new RHVector3	();
			RHVector3 crossPoint	= new RHVector3	();
			
			// The line runs from org through hit, and ratio counts multiples of that segment from
			// org. Example: the plane through (0,0,0), (1,0,0), (0,1,0) has normal (0,0,1); org
			// (0,0,4) and hit (0,0,2) give s1 -4, s2 -2, ratio 2 and the point (0,0,0).
			RHVector3 vDir = hit.Sub(org);
			
			normalVector = CrossProduct(pPlane3p[1].Sub(pPlane3p[0]), pPlane3p[2].Sub(pPlane3p[1]));
			
			float s1 = DotProduct(pPlane3p[0].Sub(org), normalVector);
			float s2 = DotProduct(vDir, normalVector);
			
			// A line parallel to the plane (s2 0) or an org on the plane (s1 0) gives ratio 0, so
			// org itself is returned.
			float ratio = (s1 == 0 || s2 == 0) ? 0 : s1 / s2;
			
			crossPoint.Set(org.X + ratio * vDir.X, org.Y + ratio * vDir.Y, org.Z + ratio * vDir.Z);

			return crossPoint;
		}

		public static RHVector3 FindCrossPointOfLineAndPlaneAnywhere(RHVector3 hit, RHVector3[] pPlane3p, RHVector3 org)
		{
			RHVector3 vDir = hit.Sub(org);
			RHVector3 crossPoint	= new RHVector3	();

			RHVector3 normalVector = CrossProduct(pPlane3p[1].Sub(pPlane3p[0]), pPlane3p[2].Sub(pPlane3p[1]));
			RHVector3 p3 = pPlane3p[0];
			// s1 is minus the normal's dot product with hit - p3, so ratio counts segment lengths
			// from hit rather than from org. With the same plane, org (0,0,4) and hit (0,0,2) give
			// s1 -2, s2 -2 and ratio 1, reaching (0,0,0).
			float s1 = -normalVector.X * (hit.X - p3.X) - normalVector.Y * (hit.Y - p3.Y) - normalVector.Z * (hit.Z - p3.Z);
			float s2 = normalVector.DotProduct(vDir );
			// A line parallel to the plane leaves s2 at 0, so ratio becomes infinite or NaN.
			float ratio = s1 / s2;

			// Along any axis where the line does not move, hit's coordinate is kept instead of
			// using ratio.
			crossPoint.X = vDir.X == 0 ? hit.X : (float)(ratio * vDir.X + hit.X);
			crossPoint.Y = vDir.Y == 0 ? hit.Y : (float)(ratio * vDir.Y + hit.Y);
			crossPoint.Z = vDir.Z == 0 ? hit.Z : (float)(ratio * vDir.Z + hit.Z);

			return crossPoint;
		}
		public static float GetQuadArea(RHVector3 p1, RHVector3 p2,RHVector3 p3)
        {
             // The cross product's length is the parallelogram area, twice the triangle's;
             // GetTriArea halves it.
             return (float)(p2.Sub(p1).CrossProduct(p3.Sub(p2))).Length;
        }

        public static float GetTriArea(RHVector3 p1, RHVector3 p2,RHVector3 p3)
        {
            return GetQuadArea(p1, p2, p3) / 2.0f;
        }

		
        public static Boolean TriCollision(RHVector3 hit, RHVector3 org, RHVector3[] pPv3,RHVector3 crossPoint,
			float toleranceRatio = 1500000.0f)
		{
			float A,A1,A2,A3,diff;
			
			// The plane hit is copied into crossPoint whenever one is passed, whether or not the
			// test succeeds.
			RHVector3 cp = FindCrossPointOfLineAndPlane(hit, pPv3, org);
			if(crossPoint != null)
				crossPoint.Set(cp);

			// When cp lies inside the triangle the three sub-areas add up to the whole; outside,
			// they exceed it.
			A1 = GetQuadArea(cp, pPv3[0], pPv3[1]);
            A2 = GetQuadArea(cp, pPv3[1], pPv3[2]);
            A3 = GetQuadArea(cp, pPv3[2], pPv3[0]);
			A = GetQuadArea(pPv3[0], pPv3[1], pPv3[2]);

			// All four values are doubled areas, so diff is the mismatch in triangle-area units;
			// with A 3 and the default tolerance of 1500000, a hit needs diff below 0.000002.
			diff = (A - A1 - A2 - A3) / 2.0f;

			if(diff < 0) diff *= -1;

			if (diff < A / toleranceRatio)
				return true;
			else
				return false;
		}

        /// <summary>
        /// Same-side test: each cross product points along the triangle's normal when p is on the
        /// inner side of that edge, so every pairwise dot product is non-negative inside; a point
        /// on an edge gives a zero vector and passes.
        /// </summary>
        public static Boolean IsInsideTriangle(RHVector3 p, RHVector3 a, RHVector3 b, RHVector3 c)
		{
			// cross product
			RHVector3 v1 = CrossProduct(b.Sub(a), p.Sub(a));
			RHVector3 v2 = CrossProduct(c.Sub(b), p.Sub(b));
			RHVector3 v3 = CrossProduct(a.Sub(c), p.Sub(c));
			
			// inner product
			return DotProduct(v1, v2)>=0 && DotProduct(v2, v3)>=0 && DotProduct(v3, v1)>=0;
		}

		public static Boolean TriangleCollision(RHVector3 point, RHVector3 org, RHVector3[] pv3, RHVector3 crossPoint)
		{
			// A null triangle returns false; otherwise TriCollision runs with its default
			// tolerance.
			if (pv3 == null) return false;
			return TriCollision(point, org, pv3, crossPoint);
		}

        public static Boolean IsPointInLine(Point a, Point b, Point p)
        { 
		
		    // ap spans a to b, pb spans p to a, and pc spans p to b; p counts as on the segment
		    // when the length of ab equals the sum of the other two within 0.2. With a (0,0) and b
		    // (10,0), p (5,1) gives 10 against 10.198 and passes, while p (5,2) gives 10.77 and
		    // fails.
		    Point ap = new Point(a.X - b.X, a.Y - b.Y);
		    Point pb = new Point (a.X - p.X, a.Y - p.Y);
		
		    float lenAP = (float)Math.Sqrt(ap.X * ap.X + ap.Y * ap.Y); 
		    float lenPB = (float)Math.Sqrt(pb.X * pb.X + pb.Y * pb.Y); 
			Point pc = new Point (b.X - p.X, b.Y - p.Y);
		    float lenPC = (float)Math.Sqrt(pc.X * pc.X + pc.Y * pc.Y); 

            if (Math.Abs(lenAP - (lenPB + lenPC)) < 0.2f)
            return true; 
            else return false; 
        } 


		public static Point CalcLineCrossPoint(float dx, float a, float b, float a1, float b1, Point p, Point s)
        {
            Point cp;
            cp = new Point();

            // dx 0 means the first segment is vertical, so x is its x and y comes from the other
            // line's slope a1 and intercept b1; otherwise the first segment is horizontal, and a
            // zero a1 marks the other line as vertical, whose x comes from s.X.
            if (dx == 0)
            { 
                cp.X = p.X; 
                cp.Y = (int)(a1 * cp.X + b1); 
            } 
            else 
            { 
                cp.Y = p.Y; 
                cp.X = a1 == 0 ? s.X : (int)((cp.Y - b1)/a1); 
            } 
            return cp; 
        }

        private static Boolean OverlapedLineCollision(int a, int b, int c, int d)
		{
			// True when the ranges a..b and c..d overlap by more than a point or share their upper
			// end; ranges that meet at only one end, such as 0..5 and 5..9, give false.
			int maxab = Math.Max(a, b);
			int maxcd = Math.Max(c, d);

			if(maxab > maxcd)
			{
				if(Math.Min(a,b) < maxcd) return true;
			}
			else if(maxcd > maxab)
			{
				if(Math.Min(c,d) < maxab) return true;
			}
			else if(maxab == maxcd) return true;
			
			return false;
		}


		public static Boolean LineCollisionTest(Point p1, Point p2, Point s1, Point s2)
        {
            // a, b and e, f are the two segments' x and y spans; a segment of zero length never
            // collides.
            float a = p2.X - p1.X;
            float b = p2.Y - p1.Y;

            if (a == 0 && b == 0)
                return false; 
		
 
            // c and g are slopes, with 0 standing for both horizontal and vertical segments; d and
            // h are the matching y-intercepts. The a == 0 and b == 0 blocks below tell those two
            // cases apart.
            float c = a == 0 || b == 0 ? 0 : b / a; 
		    float d = p1.Y - c * p1.X;  

             float e = s2.X  - s1.X;
             float f = s2.Y  - s1.Y;

            if (e == 0 && f == 0)
                return false; 
            float g = e == 0 || f == 0 ? 0 : f / e;
            float h = s1.Y - g * s1.X; 


            // Vertical first segment: collinear verticals compare their y ranges, separate
            // verticals never meet, and a horizontal second segment meets it at (p1.X, s1.Y) if
            // that point lies on both; a slanted second segment falls through to the general path.
            if (a == 0)
            {
                if (e == 0 && p1.X == s1.X)
                {
                    return OverlapedLineCollision(p1.Y, p2.Y, s1.Y, s2.Y);
                }
                else if (e == 0 && p1.X != s1.X) return false;
                else if (f == 0)
                {
                    Point cp = new Point(p1.X, s1.Y);
                    return IsPointInLine(p1, p2, cp) && IsPointInLine(s1, s2, cp);
                }
            }

            if (b == 0)
            {
                if (f == 0 && p1.Y == s1.Y)
                {
                    return OverlapedLineCollision(p1.X, p2.X, s1.X, s2.X);
                }
                else if (f == 0 && p1.Y != s1.Y) return false;
                else if (e == 0)
                {
                    Point cp = new Point(s1.X, p1.Y);
                    return IsPointInLine(p1, p2, cp) && IsPointInLine(s1, s2, cp);
                }
            }
		
		    // Same slope and intercept: true when both ends of the second segment lie on the
		    // first; otherwise the crossing computation below still runs.
		    if (c == g && d == h)
	        {
                if (IsPointInLine(p1, p2, s1) && IsPointInLine(p1, p2, s2))
                return true;
		    }

            Point pc;
            pc = new Point();
            // When one segment is axis-aligned its slope is 0, and CalcLineCrossPoint solves with
            // the other line's equation; otherwise the two line equations are set equal. The
            // result is truncated to integers and must then lie on both segments within
            // IsPointInLine's 0.2 tolerance.
            if (c == 0) pc = CalcLineCrossPoint(a, c, d, g, h, p1, s1);
            else if (g == 0) pc = CalcLineCrossPoint(e, g, h, c, d, s1, p1);
            else
            {
                pc.X = (int)((d - h) / (g - c));
                pc.Y = (int)(c * pc.X + d);
            }
            if (IsPointInLine(p1, p2, pc) && IsPointInLine(s1, s2, pc))
                return true;

            return false; 
        }

		public static Matrix4 MakeRotationMatrix(float rx,float ry,float rz)
        {
            // Angles are in degrees. In OpenTK's row-vector order the product applies Z first,
            // then Y, then X, the order DecomposeRotation expects.
            var xMat = Matrix4.CreateRotationX(ToRadian(rx));
            var yMat = Matrix4.CreateRotationY(ToRadian(ry));
            var zMat =Matrix4.CreateRotationZ(ToRadian(rz));
            return Matrix4.Mult(Matrix4.Mult(Matrix4.Mult(Matrix4.Identity, zMat), yMat), xMat);
        }

		
        // 두 vector3 과의 각도를 구하는 메서드
        public static float CalcAngle(RHVector3 v0, RHVector3 v1)
        {
            float dot = v0.DotProduct(v1);
            float lenV0 = (float)v0.Length;
            float lenV1 = (float)v1.Length;
            // The clamps absorb rounding that pushes the cosine just outside -1..1; a zero-length
            // vector makes term NaN, which passes both clamps, so the result is NaN.
            double term = dot / (lenV0 * lenV1);
            if (term > 1.0)
                term = 1.0;
            if (term < -1.0)
                term = -1.0;

            var angle = (float)Math.Acos(term);

            return (float)ToDegree((float)angle);
        }

        public static float CalcAngle(RHVector3 p0, RHVector3 p1, RHVector3 p2)
        {
            // Angle at vertex p1 between the rays to p0 and p2, in degrees from 0 to 180.
            return CalcAngle(p0.Sub(p1),p2.Sub(p1));
        }

        public static float CalcSignedAngle(RHVector3 v0, RHVector3 v1, RHVector3 n)
        {
            if (null == n)
                return 0f;
            float theta = HyMath.CalcAngle(v0, v1);
            
            // The sign is positive when v0 × v1 points along n: v0 (1,0,0), v1 (0,1,0) and n
            // (0,0,1) give +90.
            float sign = Math.Sign(n.DotProduct(HyMath.CrossProduct(v0, v1)));
            // Parallel vectors have a zero cross product: opposite ones keep a positive 180.
            if (sign == 0)
                sign = 1;
            return theta * sign;
        }

       public static float CalcSignedDistance(RHVector3 p0, RHVector3 p1, RHVector3 refV, RHVector3 n)
       {
           RHVector3 refLine = p1.Sub(p0);
           if (refLine.Length == 0f)
                return 0f;
           // ratio falls linearly with the angle, 1 at 0°, 0 at 90° and -1 at 180°, rather than
           // following its cosine: length 10 at 45° gives 5. A null n makes the angle 0 and
           // returns the full length.
           float theta = CalcSignedAngle(refLine, refV, n);
            theta = Math.Abs(theta);
            float ratio = 0f;
            if (theta <= 90f)
                ratio = 1f- theta / 90f;
            else
            {
                theta -= 90f;
                ratio = 0f - theta / 90f;
            }
            return (float)refLine.Length * ratio;
           
       }

        public static float ToRadian(float deg)
        {
            return HyMath.PI * deg / 180f;
        }
        public static float ToDegree(float rad)
        {
            return rad * 180f / HyMath.PI;
        }


        public static RHVector3 CalcNormal(RHVector3 p0, RHVector3 p1, RHVector3 p2)
        {
            // For (0,0,0), (1,0,0), (0,1,0) this gives (0,0,1): points in counter-clockwise order
            // seen from the normal's side produce it.
            var u = p0.Sub(p1);
            var v = p1.Sub(p2);

            var n = u.CrossProduct(v);
            n.NormalizeSafe();
            return n;
        }

        public static RHVector3 RotateVector(RHVector3 a, RHVector3 b, float radian) 
        { // radian means CCW
            // Only the offset b - a is rotated about Z and returned; a is not added back.
            RHVector3 v = b.Sub(a); // relative dir

            return TransformVector(Matrix4.CreateRotationZ(radian), v);
        }

        public static RHVector3 RotatePointOnAxis(float angle, RHVector3 p, RHVector3 axisP, RHVector3 normal)
        {
            // m turns normal onto +Z, and m1 first moves axisP to the origin; m2 applies m1,
            // rotates by angle radians about Z, then undoes m1, making it a rotation about the
            // line through axisP along normal.
            Matrix4 m = GetRotationMatrix(normal, new RHVector3(0, 0, 1));
            Matrix4 m1 = Matrix4.Mult(Matrix4.CreateTranslation(axisP.Inverted().asVector3()), m);
            Matrix4 m3 = Matrix4.Mult(m1, Matrix4.CreateRotationZ(angle));
            Matrix4 m2 = Matrix4.Mult(m3, m1.Inverted());
            RHVector3 p0 = TransformVector(m2, p);

            return p0;
        }

        public static RHVector3 GetRotatedVector(RHVector3 org, RHVector3 end, float angle, float distance) {

		        // angle is in degrees; the rotated offset is rescaled to distance and placed from
		        // org. Example: org at the origin, end (1,0,0), angle 90 and distance 2 give
		        // (0,2,0).
		        RHVector3 result = RotateVector(org, end, ToRadian(angle));
		        result.NormalizeSafe();
		        result.MulInternal(distance);

		        return org.Add(result);
	    }
		
		public static Matrix4 MulRSMatrix(Matrix4 rotMat, Matrix4 scaMat, bool scaleOnLocalAxis)
		{
			Matrix4 mat;
			// With row vectors, scaMat first scales along the object's own axes before rotating;
			// otherwise the scaling acts along the already rotated, world axes.
			if (scaleOnLocalAxis)
			{
                mat = Matrix4.Mult(scaMat, rotMat);
			}
			else
			{
                mat = Matrix4.Mult(rotMat, scaMat);
			}
			
			return mat;
		}

		public static Matrix4 GetRotationMatrix(RHVector3 curV, RHVector3 dstV)
        {
            curV.NormalizeSafe();
            dstV.NormalizeSafe();

			RHVector3 axis = curV.CrossProduct(dstV);
		    // Clamping keeps rounding from pushing the value outside Acos's domain, where it
		    // returns NaN.
		    double val = curV.DotProduct(dstV) / (curV.Length * dstV.Length);
			if (val > 1.0)
				val = 1.0;
			else  if (val < -1.0)
				val = -1.0;
			double radian = Math.Acos(val);
            Matrix4 rot;
            // Opposite vectors give a zero cross product and so no axis; a 180° turn about X is
            // used instead, which maps +Z to -Z.
            if ((radian == Math.PI) && (axis.Length == 0))
            {
                rot = Matrix4.CreateRotationX(ToRadian(180f));
                return rot;
            }

            // Equal directions give Acos(1) = 0 and the identity.
            if (radian == 0)
				rot =Matrix4.Identity;
			else
                rot = Matrix4.CreateFromAxisAngle(axis.asVector3(), (float)radian);

			return rot;
		}

        public static Matrix4 GetRotationMatrixOfVector(RHVector3 vector)
        {
             // Rotation that takes +Z onto vector.
             return GetRotationMatrix(new RHVector3(0,0,1),vector);
        }
		
		
		public static Matrix4 GetMatrixFromAxisAngle(RHVector3 axis, float angle)
        {
            // angle is in radians and axis is taken as unit length; only the upper 3×3 receives
            // the axis-angle (Rodrigues) terms, so the matrix has no translation.
            double cs = Math.Cos(angle);
            double sn = Math.Sin(angle);
            double oneMinCos = 1.0 - cs;
            Matrix4 result = Matrix4.Identity;

            result.M11 = (float)(cs + axis.X * axis.X * oneMinCos);
            result.M22 = (float)(cs + axis.Y * axis.Y * oneMinCos);
            result.M33 = (float)(cs + axis.Z * axis.Z * oneMinCos);

            double _term1 = axis.X * axis.Y * oneMinCos;
            double _term2 = axis.Z * sn;
            result.M21 = (float)(_term1 + _term2);
            result.M12 = (float)(_term1 - _term2);

            _term1 = axis.X * axis.Z * oneMinCos;
            _term2 = axis.Y * sn;
            result.M31 = (float)(_term1 - _term2);
            result.M13 = (float)(_term1 + _term2);

            _term1 =(float) (axis.Y * axis.Z * oneMinCos);
            _term2 = axis.X * sn;
            result.M32 = (float)(_term1+ _term2);
            result.M23 = (float)(_term1 - _term2);
            return result;
        }

        public static RHVector3 DecomposeScale(Matrix4 matrix)
        {
            // Each axis's scale is the length of one of the first three rows; a pure scale of 2 on
            // X gives (2,1,1).
            RHVector3 result = new RHVector3(1f, 1f, 1f);
            RHVector3 X = new RHVector3(matrix.M11, matrix.M12, matrix.M13);
            RHVector3 Y = new RHVector3(matrix.M21, matrix.M22, matrix.M23);
            RHVector3 Z = new RHVector3(matrix.M31, matrix.M32, matrix.M33);
            result.Set(X.Length, Y.Length, Z.Length);
            return result;
        }

        /// <summary>
        /// Assumes unit scale and MakeRotationMatrix's Z-Y-X order; M31 outside [-1, 1] makes Asin
        /// return NaN.
        /// </summary>
        public static RHVector3 DecomposeRotation(Matrix4 matrix)
        {
            RHVector3 result = new RHVector3(1f, 1f, 1f);
            // Results are returned in degrees as (X, Y, Z); the starting (1,1,1) is always
            // overwritten.
            double rZ = Math.Atan2(-matrix.M21, matrix.M11);
            double rY = Math.Asin(matrix.M31);
            double rX = Math.Atan2(-matrix.M32, matrix.M33);
            result.Set(HyMath.ToDegree((float)rX),
                       HyMath.ToDegree((float)rY),
                       HyMath.ToDegree((float)rZ));
            return result;
        }
    }
}
