/*
 * Holds the float 3D vector used by the model code. Each arithmetic operation comes in two forms:
 * one returns a new vector, and the other writes into this one and returns it so calls can chain.
 * Doubles and OpenTK Vector3 values become floats on construction. asVector3 and asVector4 convert
 * back, and asVector4 sets w to 1 so a 4x4 transform applies its translation.
 */
using System;
using OpenTK;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// A mutable 3D vector of floats. Methods without the Internal suffix return a new vector;
    /// the *Internal ones change this vector in place and return it.
    /// </summary>
    public class RHVector3
    {
        /// <summary>
        /// The settable components make every shared instance mutable, so Clone a vector that
        /// another object also holds before changing it.
        /// </summary>
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }

        public RHVector3() { }
        public RHVector3(float x, float y, float z) { Set(x, y, z); }
        /// <summary>
        /// The values are narrowed to float, so precision beyond about seven significant digits is
        /// lost.
        /// </summary>
        public RHVector3(double x, double y, double z) { Set((float)x, (float)y, (float)z); }
        public RHVector3(RHVector3 v) { Set(v); }
        public RHVector3(Vector3 v) { Set(v.X, v.Y, v.Z); }

        public float Length
        {
            get { return (float)Math.Sqrt(X * X + Y * Y + Z * Z); }
        }

        public RHVector3 Set(float x, float y, float z)
        {
            X = x; Y = y; Z = z;
            return this;
        }

        public RHVector3 Set(RHVector3 v)
        {
            // The components are copied, so this vector does not alias v afterwards. A null v
            // throws.
            return Set(v.X, v.Y, v.Z);
        }

        public RHVector3 Add(RHVector3 v) { return new RHVector3(X + v.X, Y + v.Y, Z + v.Z); }
        public RHVector3 Sub(RHVector3 v) { return new RHVector3(X - v.X, Y - v.Y, Z - v.Z); }
        public RHVector3 Mul(float f) { return new RHVector3(X * f, Y * f, Z * f); }
        public RHVector3 Mul(RHVector3 v) { return new RHVector3(X * v.X, Y * v.Y, Z * v.Z); }
        public RHVector3 Div(float f) { return new RHVector3(X / f, Y / f, Z / f); }
        /// <summary>
        /// Division is component-wise. A zero divisor gives infinity or NaN under float rules
        /// rather than an exception.
        /// </summary>
        public RHVector3 Div(RHVector3 v) { return new RHVector3(X / v.X, Y / v.Y, Z / v.Z); }
        public RHVector3 Inverted() { return new RHVector3(-X, -Y, -Z); }

        public RHVector3 AddInternal(RHVector3 v) { return Set(X + v.X, Y + v.Y, Z + v.Z); }
        /// <summary>
        /// The same scalar is added to all three components.
        /// </summary>
        public RHVector3 AddInternal(float f) { return Set(X + f, Y + f, Z + f); }
        public RHVector3 SubInternal(RHVector3 v) { return Set(X - v.X, Y - v.Y, Z - v.Z); }
        public RHVector3 MulInternal(float f) { return Set(X * f, Y * f, Z * f); }
        public RHVector3 MulInternal(RHVector3 v) { return Set(X * v.X, Y * v.Y, Z * v.Z); }
        public RHVector3 DivInternal(float f) { return Set(X / f, Y / f, Z / f); }
        /// <summary>Turns this vector round (in place).</summary>
        public RHVector3 Invert() { return Set(-X, -Y, -Z); }

        /// <summary>Scales to unit length; a zero vector is left as it is.</summary>
        public RHVector3 NormalizeSafe()
        {
            float len = Length;
            // Zero length is skipped, because dividing by it would turn every component into NaN.
            if (len > 0)
                DivInternal(len);
            return this;
        }

        /// <summary>A unit-length copy (a zero vector stays zero).</summary>
        public RHVector3 Normalized() { return Clone().NormalizeSafe(); }

        public float DotProduct(RHVector3 v)
        {
            return X * v.X + Y * v.Y + Z * v.Z;
        }

        public RHVector3 CrossProduct(RHVector3 v)
        {
            // This is the right-handed cross product, so (1,0,0) x (0,1,0) gives (0,0,1).
            return new RHVector3(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        }

        public float Distance(RHVector3 v)
        {
            return Sub(v).Length;
        }

        public Vector3 asVector3() { return new Vector3(X, Y, Z); }
        public Vector4 asVector4() { return new Vector4(X, Y, Z, 1f); }
        public float[] ToArray() { return new float[] { X, Y, Z }; }

        public RHVector3 Clone() { return new RHVector3(this); }

        public override bool Equals(object obj)
        {
            RHVector3 v = obj as RHVector3;
            // The comparison is exact, so vectors that differ only by rounding are unequal, and a
            // vector holding NaN is not equal to itself.
            return v != null && v.X == X && v.Y == Y && v.Z == Z;
        }

        public override int GetHashCode()
        {
            // The shifts spread Y and Z apart, so swapped components usually hash differently.
            // Because the components are settable, changing a vector used as a dictionary key
            // changes its hash.
            return X.GetHashCode() ^ (Y.GetHashCode() << 7) ^ (Z.GetHashCode() << 14);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", X, Y, Z);
        }
    }
}
