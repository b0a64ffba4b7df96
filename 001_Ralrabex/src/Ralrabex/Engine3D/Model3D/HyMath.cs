/*
 * Geometry helpers for a 3D editor built on OpenTK and OpenGL. They cover mapping screen positions
 * back into view or world space, intersecting rays with triangle planes, testing hits on triangles
 * and 2D segments, and building or decomposing rotation and scale matrices. Picking typically runs
 * Unproject, then TriangleCollision, which calls TriCollision; that intersects the ray with the
 * triangle's plane and compares areas to decide whether the point lies inside. All members are
 * static and keep no state beyond the PI constant, so the only order that matters is that the
 * GL-reading Unproject runs with a current GL context.
 */
using System;
using System.Drawing;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace Ralrabex.Engine3D.Model3D
{
	/// <summary>
	/// Stateless collection of static math routines working on RHVector3, OpenTK Matrix4 and
	/// System.Drawing Point.
	/// </summary>
	class HyMath
	{
		public static float PI = (float)Math.PI;

		/// <summary>
		/// Each output component is the dot product of a matrix column with the vector widened to
		/// four components, so only the first three columns are used and the result's w is dropped.
		/// </summary>
		public static RHVector3 TransformVector( Matrix4 mat, RHVector3 v )
		{			
			float x = Vector4.Dot( mat.Column0, v.asVector4() );
			float y = Vector4.Dot( mat.Column1, v.asVector4() );
			float z = Vector4.Dot( mat.Column2, v.asVector4() );

			return new RHVector3( x,y,z );
		}
		
		/// <summary>
		/// Turns a window position into an offset from the viewport centre in view units, using the
		/// current GL viewport and projection matrix; Z of the result stays 0, so this is a planar
		/// displacement, not a full unprojection.
		/// </summary>
		public static RHVector3 Unproject( RHVector3 p, bool inPerspective )
		{
			Matrix4 prjMat;
			int[] viewMat = new int[4];
			RHVector3 dp = new RHVector3(0f, 0f, 0f);
			
			GL.GetInteger(GetPName.Viewport, viewMat);
			GL.GetFloat( GetPName.ProjectionMatrix, out prjMat );
			
			if ( inPerspective )
			{
				// The perspective branch scales by M34 and puts the minus sign on X, while the
				// orthographic branch below scales by M44 and negates Y instead.
				dp.X = ( p.X - ( viewMat[0] + viewMat[2] / 2f ) ) * ( -2.0f * prjMat.M34 ) / ( (float)viewMat[2] * prjMat.M11 );
				dp.Y = ( p.Y - ( viewMat[1] + viewMat[3] / 2f ) ) * (  2.0f * prjMat.M34 ) / ( (float)viewMat[3] * prjMat.M22 );
			}
			else
			{
				dp.X = ( p.X - ( viewMat[0] + viewMat[2] / 2f ) ) * ( 2.0f * prjMat.M44 ) / ( (float)viewMat[2] * prjMat.M11 );
				dp.Y = -( p.Y - ( viewMat[1] + viewMat[3] / 2f ) ) * ( 2.0f * prjMat.M44 ) / ( (float)viewMat[3] * prjMat.M22 );
			}

			return dp;
		}
		
		/// <summary>
		/// Window coordinates go to normalized device coordinates in [-1, 1], through the inverted
		/// model-view-projection product, then through the perspective divide. Example: viewport
		/// (0,0,800,600) and winPos (400,300,0.5) give NDC (0,0,0).
		/// </summary>
		public static RHVector3 Unproject( RHVector3 winPos, Matrix4 modelViewMatrix, Matrix4 prjMatrix, int[] viewport )
		{
			Matrix4 mat = Matrix4.Mult( modelViewMatrix, prjMatrix );
			mat.Invert();

			Vector4 pos = new Vector4();
			pos.X = ( winPos.X - viewport[0] ) / (float)viewport[2] * 2f - 1f;
			pos.Y = ( winPos.Y - viewport[1] ) / (float)viewport[3] * 2f - 1f;
			pos.Z = 2f * winPos.Z - 1f;
			pos.W = 1.0f;
		
			Vector4 rhV = Vector4.Transform( pos, mat );
			
			// A zero W would make the divide undefined, so callers must handle a null result.
			if ( rhV.W == 0 )
				return null; 
			else
				return new RHVector3( rhV.X / rhV.W, rhV.Y / rhV.W, rhV.Z / rhV.W );
		}
		
		public static RHVector3 CrossProduct( RHVector3 a, RHVector3 b )
		{
			return a.CrossProduct(b);
		}
		
		public static float DotProduct( RHVector3 a, RHVector3 b )
		{
			return a.DotProduct(b);
		}

		/// <summary>
		/// Projects point onto the infinite line p0-p1. Because a is normalized first, the divisor
		/// is its squared length, 1 for a non-degenerate line.
		/// </summary>
		public static RHVector3 CalcFootOfPerpendicular( RHVector3 p0, RHVector3 p1, RHVector3 point )
		{
			RHVector3 a = p1.Sub(p0);
			a.NormalizeSafe();
			float ratio = point.Sub(p0).DotProduct(a) / ( a.X * a.X + a.Y * a.Y + a.Z * a.Z );
			return p0.Add(a.Mul(ratio));
		}
	
		// 平面との交点を求める、交点は平面の延長線上にあっても良い
		public static RHVector3 FindCrossPointOfLineAndPlane( RHVector3 hit, RHVector3[] pPlane3p, RHVector3 org )
		{
			// The ray runs from org through hit, and t scales dir from org; the plane normal comes
			// from the first three points of pPlane3p, so their winding sets its sign but not the
			// result.
			RHVector3 normal = new RHVector3();
			RHVector3 cp = new RHVector3();
			RHVector3 dir = hit.Sub(org);
			
			normal = CrossProduct( pPlane3p[1].Sub(pPlane3p[0]), pPlane3p[2].Sub(pPlane3p[1]) );
			
			float dna = DotProduct(pPlane3p[0].Sub(org), normal);
			float dnb = DotProduct(dir, normal);
			
			// When the ray is parallel to the plane (dnb zero) or org already lies on it (dna
			// zero), t becomes 0 and the returned point is org itself.
			float t = (dna == 0 || dnb == 0) ? 0f : dna / dnb;
			   
			cp.Set( org.X + t*dir.X, org.Y + t*dir.Y, org.Z + t*dir.Z );
			  
			return cp;
		}

		// 平面との交点を求める
		public static RHVector3 FindCrossPointOfLineAndPlaneAnywhere( RHVector3 hit, RHVector3[] pPlane3p, RHVector3 org )
		{
			// Unlike the previous method, the line is parameterised from hit: t = -n·(hit - p0) /
			// n·(hit - org), and cp = hit + t·r1.
			RHVector3 r1 = hit.Sub(org);
			RHVector3 cp = new RHVector3();
			
			RHVector3 normal = CrossProduct( pPlane3p[1].Sub(pPlane3p[0]), pPlane3p[2].Sub(pPlane3p[1]));

			RHVector3 hitVector = pPlane3p[0];
			float vp = -normal.X*(hit.X - hitVector.X) - normal.Y*(hit.Y - hitVector.Y) - normal.Z*(hit.Z - hitVector.Z);
			
			float dp = normal.DotProduct(r1);
			float t = vp / dp;

			// Any axis along which the direction has no extent keeps hit's coordinate unchanged.
			cp.X = r1.X==0f ? hit.X : t*r1.X + hit.X;
			cp.Y = r1.Y==0f ? hit.Y : t*r1.Y + hit.Y;
			cp.Z = r1.Z==0f ? hit.Z : t*r1.Z + hit.Z;
			
			return cp;
		}

		/// <summary>
		/// Length of the cross product of two edges, i.e. the area of the parallelogram they span.
		/// Example: (0,0,0),(2,0,0),(2,3,0) give cross (0,0,6), area 6, and GetTriArea returns 3.
		/// </summary>
		public static float GetQuadArea( RHVector3 p1, RHVector3 p2, RHVector3 p3 )
		{
			return (float)p2.Sub(p1).CrossProduct( p3.Sub(p2) ).Length;
		}
		
		public static float GetTriArea( RHVector3 p1, RHVector3 p2, RHVector3 p3 )
		{
			return GetQuadArea( p1, p2, p3 ) / 2f;
		}

		/// <summary>
		/// Inside-test by areas: the three sub-areas from the cross point to each edge sum to the
		/// whole area only when the point lies in the triangle. The difference is halved, made
		/// positive and accepted when below A / toleranceRatio.
		/// </summary>
		public static bool TriCollision( RHVector3 hit, RHVector3 org, RHVector3[] pPv3, RHVector3 crossPoint, float toleranceRatio = 1.5e+6f )
		{
			float A, Aa, Ab, Ac;
			RHVector3 cp = null;
			
			cp = FindCrossPointOfLineAndPlane( hit, pPv3, org );
			
			// The intersection is copied into the caller's object, so a non-null crossPoint
			// receives the plane hit even when the test returns false.
			if ( crossPoint != null )
				crossPoint.Set( cp );
			
			Aa 		= GetQuadArea( cp, pPv3[0], pPv3[1] );
			Ab	= GetQuadArea( cp, pPv3[1], pPv3[2] );
			Ac	= GetQuadArea( cp, pPv3[2], pPv3[0] );
						
			A	= GetQuadArea( pPv3[0], pPv3[1], pPv3[2] );
			
			Aa	= (A - Aa - Ab - Ac)/2f;

			if ( Aa < 0 ) Aa *= -1f;
			
			return ( Aa < A / toleranceRatio ) ? true : false;
		}
		
		/// <summary>
		/// Same-side test: p is inside or on an edge when all three edge cross products point the
		/// same way, so every pairwise dot product is non-negative.
		/// </summary>
		public static bool IsInsideTriangle( RHVector3 p, RHVector3 a, RHVector3 b, RHVector3 c )
		{
			RHVector3 cross1 = p.Sub(a).CrossProduct( b.Sub(a) );
			RHVector3 cross2 = p.Sub(b).CrossProduct( c.Sub(b) );
			RHVector3 cross3 = p.Sub(c).CrossProduct( a.Sub(c) );
			
			return (cross1.DotProduct(cross2) >= 0 && cross2.DotProduct(cross3) >= 0 && cross3.DotProduct(cross1) >= 0);
		}
		
		public static bool TriangleCollision( RHVector3 point, RHVector3 org, RHVector3[] pv3, RHVector3 crossPoint )
		{
			if ( pv3 == null )
				return false;
			else
				return TriCollision( point, org, pv3, crossPoint );
		}
		
		/// <summary>
		/// Treats p as on segment a-b when the distances a-p plus p-b exceed the segment length by
		/// less than 0.2 pixels.
		/// </summary>
		public static bool IsPointInLine( Point a, Point b, Point p )
		{
			Point ap = new Point(a.X - b.X, a.Y - b.Y);
			Point pa = new Point(p.X - a.X, p.Y - a.Y);
			Point pb = new Point(p.X - b.X, p.Y - b.Y);

			float leng1 = (float)Math.Sqrt(ap.X * ap.X + ap.Y * ap.Y);
			float leng2 = (float)Math.Sqrt(pa.X * pa.X + pa.Y * pa.Y);
			float leng3 = (float)Math.Sqrt(pb.X * pb.X + pb.Y * pb.Y);

			if ( Math.Abs( leng1 - (leng2 + leng3) ) < 0.2f )
				return true;
			return false;
		}
		
		/// <summary>
		/// Helper for LineCollisionTest when one line has slope 0. If that line is vertical (dx
		/// zero), its X is fixed and Y comes from the other line; otherwise it is horizontal, its Y
		/// is fixed and X is solved from the other line, falling back to s.X.
		/// </summary>
		public static Point CalcLineCrossPoint( float dx, float a, float b, float a1, float b1, Point p, Point s )
		{
			Point cp = new Point();
			
			if ( dx == 0f) 
			{
				cp.X = p.X;
				cp.Y = (int)( a1 * cp.X + b1 );
			}
			else 
			{
				cp.Y = p.Y;
				cp.X = ( a1 == 0f ) ? s.X : (int)( ( cp.Y - b1 ) / a1 );
			}
			return cp;
		}

		/// <summary>
		/// Reports whether the 1D ranges [min(a,b), max(a,b)] and [min(c,d), max(c,d)] overlap.
		/// Example: (0,5) and (3,8) give true, while (0,3) and (3,8) give false because the ranges
		/// only touch; equal maxima always count.
		/// </summary>
		private static bool OverlapedLineCollision( int a, int b, int c, int d )
		{
			int max1, max2;
			
			max1 = Math.Max( a, b );
			max2 = Math.Max( c, d );
			
			if (max1 > max2) 
			{
				if ( Math.Min( a, b ) < max2 ) return true;
			} 
			else if ( max2 > max1 ) 
			{
				if ( Math.Min( c, d ) < max1 ) return true;
			} 
			else if ( max1 == max2 )
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Segment intersection with slope-intercept forms. A slope of 0 stands for both horizontal
		/// and vertical lines, so the branches below use dx and dy to tell them apart.
		/// </summary>
		public static bool LineCollisionTest( Point p1, Point p2, Point s1, Point s2 )
		{
			float dx0 = (float)(p2.X - p1.X);
			float dy0 = (float)(p2.Y - p1.Y);
			
			// A zero-length segment never collides.
			if ( dx0==0f && dy0 == 0f ) return false;
					
			float a0 = ( dx0 == 0f || dy0 == 0f ) ? 0f : dy0 / dx0;
			float b0 = (float)p1.Y - a0 * p1.X;
			
			float dx1 = (float)(s2.X - s1.X);
			float dy1 = (float)(s2.Y - s1.Y);

			if ( dx1==0f && dy1 == 0f ) return false;
			
			float a1 = ( dx1 == 0f || dy1 == 0f ) ? 0f : dy1 / dx1;
			float b1 = (float)s1.Y - a1 * s1.X;
			
			// Vertical first segment: a vertical partner collides only when it is on the same X
			// with overlapping Y ranges, and a horizontal partner is checked at their corner
			// point.
			if ( dx0 == 0f )
			{
				if ( dx1 == 0f && p1.X == s1.X )
					return OverlapedLineCollision( p1.Y, p2.Y, s1.Y, s2.Y );
				else if ( dx1 == 0f && p1.X != s1.X )
					return false;
					
				if ( dy1 == 0f )
				{
					Point scp = new Point(p1.X, s1.Y);

					return (IsPointInLine( p1, p2, scp) && IsPointInLine( s1, s2, scp )) ? true : false;
				}
			}
			if ( dy0 == 0f )
			{
				if ( dy1 == 0f && p1.Y == s1.Y )
					return OverlapedLineCollision( p1.X, p2.X, s1.X, s2.X );
				else if ( dy1 == 0f && p1.Y != s1.Y )
					return false;
					
				if ( dx1 == 0f )
				{
					Point scp = new Point(s1.X, p1.Y);

					return (IsPointInLine( p1, p2, scp) && IsPointInLine( s1, s2, scp )) ? true : false;
				}
			}
			
			
			// Collinear segments hit when both ends of the second lie on the first; otherwise the
			// crossing point is tested below.
			if ( (a0 == a1) && (b0 == b1)	)
			{
				if ( IsPointInLine( p1, p2, s1 ) && IsPointInLine( p1, p2, s2 ) )
					return true;
			}
			
			Point cp = new Point();
			
			if ( a0 == 0f )
			{
				cp = CalcLineCrossPoint( dx0, a0, b0, a1, b1, p1, s1 );
			}
			else if ( a1 == 0f )
			{
				cp = CalcLineCrossPoint( dx1, a1, b1, a0, b0, s1, p1 );
			}
			else
			{
				// General case, truncated to integers. Example: (0,0)-(10,10) has a0=1, b0=0 and
				// (0,10)-(10,0) has a1=-1, b1=10, so cp.X = (0-10)/(-2) = 5 and cp.Y = 5.
				cp.X = (int)( (b0 - b1) / (a1 - a0) );
				cp.Y = (int)( a0 * cp.X + b0 );
			}
			
			if ( IsPointInLine( p1, p2, cp ) && IsPointInLine( s1, s2, cp ) )
				return true;

			return false;
		}
		
		public static float ToRadian( float deg )
		{
			return deg * PI / 180f;
		}
		
		public static float ToDegree( float rad )
		{
			return rad * 180f / PI;
		}
		
		public static Matrix4 MakeRotationMatrix( float rx, float ry, float rz )
		{
			Matrix4 rot_x = Matrix4.CreateRotationX( ToRadian(rx) );
			Matrix4 rot_y = Matrix4.CreateRotationY( ToRadian(ry) );
			Matrix4 rot_z = Matrix4.CreateRotationZ( ToRadian(rz) );
			
			// Under OpenTK's row-vector convention the product applies Z, then Y, then X to a
			// vector; angles are in degrees.
			return Matrix4.Mult( Matrix4.Mult( Matrix4.Mult( Matrix4.Identity, rot_z ), rot_y ), rot_x );
		}

		
		public static float CalcAngle( RHVector3 v0, RHVector3 v1 )
		{
			float d = DotProduct( v0, v1 );
			float v0l = (float)v0.Length;
			float v1l = (float)v1.Length;
			// Rounding can push the ratio slightly past ±1, where Acos returns NaN; the result is
			// in degrees, 0 to 180.
			double ratio = d / ( v0l * v1l );		// クランプ
			if ( ratio > 1 )
				ratio = 1;
			if ( ratio < -1 )
				ratio = -1;
			
			float rad = (float)Math.Acos( ratio );
			
			return (float)ToDegree( rad );
		}
		
		public static float CalcSignedAngle( RHVector3 v0, RHVector3 v1, RHVector3 n )
		{
			// Without a reference normal there is no sign to derive, so 0 is returned.
			if ( n == null ) return 0;

			float ang = CalcAngle( v0, v1 );
			
			// The sign comes from which side of n the cross product points; same-direction vectors
			// give angle 0 and opposite vectors a positive 180.
			float sign = Math.Sign( DotProduct( n, CrossProduct( v0, v1 ) ) );
			if ( sign == 0 ) sign = 1;
			
			return ang * sign;
		}
		
		/// <summary>
		/// Signed length of p1-p0 along refV, scaled linearly by angle instead of cosine. Example:
		/// length 10 at 45° gives 5, at 90° gives 0, and at 135° gives -5.
		/// </summary>
		public static float CalcSignedDistance( RHVector3 p0, RHVector3 p1, RHVector3 refV, RHVector3 n )
		{
			RHVector3 p01 = p1.Sub(p0);
			
			if ( p01.Length == 0f ) return 0f;
			
			float ang = CalcSignedAngle( p01, refV, n );
			
			ang = Math.Abs( ang );
			
			float ratio = 0f;
			
			if ( ang <= 90 )
			{
				ratio = 1 - ang / 90f;
			}
			else
			{
				ang -= 90;
				ratio = -ang / 90f;
			}
			
			return (float)p01.Length * ratio;
		}		

		/// <summary>
		/// Unit normal of the triangle from (p0-p1) × (p1-p2); reversing the point order flips it.
		/// </summary>
		public static RHVector3 CalcNormal( RHVector3 p0, RHVector3 p1, RHVector3 p2 )
		{
			RHVector3 a = p0.Sub(p1);
			RHVector3 b = p1.Sub(p2);
			RHVector3 n = a.CrossProduct(b);
			
			n.NormalizeSafe();
			
			return n;
		}		
		
		/// <summary>
		/// Rotates the direction b-a about the Z axis and returns a direction, not a point.
		/// </summary>
		public static RHVector3 RotateVector( RHVector3 a, RHVector3 b, float radian )
		{
			RHVector3 v = b.Sub(a);

			return TransformVector( Matrix4.CreateRotationZ(radian), v );
		}
		
		/// <summary>
		/// Returns the point at distance from org along end-org rotated about Z by angle degrees;
		/// distance is kept exact by normalizing first.
		/// </summary>
		public static RHVector3 GetRotatedVector( RHVector3 org, 
												RHVector3 end, 
												float angle, 
												float distance )
		{
			RHVector3 rot_v1 = RotateVector( org, end, ToRadian(angle) );
			rot_v1.NormalizeSafe();
			rot_v1.MulInternal(distance);
			
			return org.Add(rot_v1);
		}
		
		/// <summary>
		/// With row vectors, Mult(scale, rot) scales before rotating, so scaling follows the
		/// object's local axes; the other order scales along world axes after rotation.
		/// </summary>
		public static Matrix4 MulRSMatrix( Matrix4 rotMat, Matrix4 scaMat, bool scaleOnLocalAxis )
		{
			Matrix4 ret_rsm;
			
			if ( scaleOnLocalAxis )
			{
				ret_rsm = Matrix4.Mult( scaMat, rotMat );
			}
			else
			{
				ret_rsm = Matrix4.Mult( rotMat, scaMat );
			}
			
			return ret_rsm;
		}
		
		/// <summary>
		/// Both arguments are normalized in place, so the caller's vectors change. Opposite vectors
		/// have a zero cross product and no usable axis, so a 180° turn about X is used; identical
		/// vectors give identity.
		/// </summary>
		public static Matrix4 GetRotationMatrix( RHVector3 curV, RHVector3 dstV )
		{
			curV.NormalizeSafe();
			dstV.NormalizeSafe();
			
			RHVector3 raxis = curV.CrossProduct(dstV);
			double cosAngle = curV.DotProduct(dstV) / ( curV.Length * dstV.Length );
			
			if ( cosAngle > 1 )
				cosAngle = 1;
			else if ( cosAngle < -1 )
				cosAngle = -1;
				
			double angle = Math.Acos( cosAngle );
			
			Matrix4 mat;
			
			if ( angle == Math.PI && raxis.Length == 0f )	
			{
				mat = Matrix4.CreateRotationX( ToRadian(180) );
			}
			else if ( angle == 0.0 )
			{
				mat = Matrix4.Identity;
			}
			else
			{
				mat = Matrix4.CreateFromAxisAngle( raxis.asVector3(), (float)angle );
			}

			return mat;
		}

		/// <summary>
		/// Rodrigues rotation matrix filling only the upper 3×3, with the rest left as identity;
		/// the formula assumes axis is unit length and angle is in radians.
		/// </summary>
		public static Matrix4 GetMatrixFromAxisAngle( RHVector3 axis, float angle )
		{
			double c = Math.Cos( (double)angle );
			double s = Math.Sin( (double)angle );
			
			double t = 1.0 - c;
			
			Matrix4 mat = Matrix4.Identity;
			mat.M11 = (float)( c + axis.X * axis.X * t );
			mat.M22 = (float)( c + axis.Y * axis.Y * t );
			mat.M33 = (float)( c + axis.Z * axis.Z * t );
			
			double tmp1 = axis.X * axis.Y * t;
			double tmp2 = axis.Z * s;
			mat.M21 = (float)( tmp1 + tmp2 );
			mat.M12 = (float)( tmp1 - tmp2 );
			
			tmp1 = axis.X * axis.Z * t;
			tmp2 = axis.Y * s;
			mat.M31 = (float)( tmp1 - tmp2 );
			mat.M13 = (float)( tmp1 + tmp2 );
			
			tmp1 = (float)( axis.Y * axis.Z * t );
			tmp2 = axis.X * s;
			mat.M32 = (float)( tmp1 + tmp2 );
			mat.M23 = (float)( tmp1 - tmp2 );
			
			return mat;
		}
		
		/// <summary>
		/// Scale per axis is the length of each row of the upper 3×3; the initial (1,1,1) is always
		/// overwritten.
		/// </summary>
		public static RHVector3 DecomposeScale( Matrix4 matrix )
		{
			RHVector3 sVec = new RHVector3(1,1,1);
			RHVector3 xVec = new RHVector3( matrix.M11, matrix.M12, matrix.M13 );
			RHVector3 yVec = new RHVector3( matrix.M21, matrix.M22, matrix.M23 );
			RHVector3 zVec = new RHVector3( matrix.M31, matrix.M32, matrix.M33 );
			sVec.Set( xVec.Length, yVec.Length, zVec.Length );
			
			return sVec;
		}

		public static RHVector3 DecomposeRotation( Matrix4 matrix )
		{
			RHVector3 rVec = new RHVector3(1,1,1);
			
			// Euler angles in degrees are read from the rotation part, assuming the matrix holds
			// no scale; Z comes from the first column's top two entries.
			double rz = ToDegree((float)Math.Atan2(-matrix.M21, matrix.M11));
			// Asin is valid only while M31 stays within ±1; near 90 degrees pitch the other two
			// angles become ambiguous.
			double ry = ToDegree((float)Math.Asin(matrix.M31));
			double rx = ToDegree((float)Math.Atan2(-matrix.M32, matrix.M33));
			
			rVec.Set( rx, ry, rz );
			
			return rVec;
		}
	}
}
