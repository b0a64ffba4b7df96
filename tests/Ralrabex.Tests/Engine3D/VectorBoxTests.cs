/*
 * Checks the engine's vector, bounding-box and matrix helpers against hand-worked values. It
 * covers cross and dot products, safe normalizing, the copying and in-place vector forms, box
 * growth and overlap, a picking ray against a triangle, and the rotation and transform used to
 * turn models. Each test builds its own values and uses no shared state.
 */
using OpenTK;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using Xunit;

namespace Ralrabex.Tests.Engine3D
{
    public class VectorBoxTests
    {
        [Fact]
        public void CrossProductIsRightHandedAndNormalizeLeavesZeroAlone()
        {
            // (1,0,0)×(0,1,0) gives +Z, which is the right-handed order; with the operands swapped
            // the result would be (0,0,-1).
            RHVector3 z = new RHVector3(1, 0, 0).CrossProduct(new RHVector3(0, 1, 0));
            Assert.Equal(new RHVector3(0, 0, 1), z);
            // 1·3 + 2·0 + 3·(-1) = 0, so these two vectors are perpendicular.
            Assert.Equal(0f, new RHVector3(1, 2, 3).DotProduct(new RHVector3(3, 0, -1)));

            // A zero-length vector has no direction, and dividing by its length 0 would fill it
            // with NaN; the safe form must avoid that.
            RHVector3 zero = new RHVector3().NormalizeSafe();
            Assert.False(float.IsNaN(zero.X));
            // (3,4,0) has length 5, so its unit vector is (0.6,0.8,0). The length is checked to
            // five decimals.
            Assert.Equal(1f, new RHVector3(3, 4, 0).NormalizeSafe().Length, 5);

            // the *Internal forms change the vector itself, the others leave it as it is
            RHVector3 v = new RHVector3(1, 1, 1);
            // Add returns its sum and leaves v unchanged, so X is still 1. AddInternal below
            // changes v itself.
            v.Add(new RHVector3(1, 0, 0));
            Assert.Equal(1f, v.X);
            v.AddInternal(new RHVector3(1, 0, 0));
            Assert.Equal(2f, v.X);
        }

        [Fact]
        public void BoundingBoxGrowsAndIntersects()
        {
            // A new box holds no points. It has zero size and does not even intersect itself.
            RHBoundingBox box = new RHBoundingBox(null);
            Assert.True(box.IsEmpty);
            Assert.Equal(0f, box.Size.Length);
            Assert.False(box.IntersectsBox(box));

            box.Add(new RHVector3(-1, -2, 0));
            box.Add(new RHVector3(3, 2, 4));
            // Size is max minus min per axis: (3-(-1), 2-(-2), 4-0) = (4,4,4). The center is the
            // midpoint (1,0,2).
            Assert.Equal(new RHVector3(4, 4, 4), box.Size);
            Assert.Equal(new RHVector3(1, 0, 2), box.Center);

            RHBoundingBox other = new RHBoundingBox();
            other.Add(new RHVector3(3, 2, 4));
            other.Add(new RHVector3(5, 5, 5));
            Assert.True(box.IntersectsBox(other));   // touching counts
            other.Clear();
            // After Clear, the single point x=3.1 lies just past box's xMax of 3, so the boxes no
            // longer meet.
            other.Add(new RHVector3(3.1f, 0, 0));
            Assert.False(box.IntersectsBox(other));

            // Adding a box widens this one to cover it, so xMax moves from 3 to 3.1.
            box.Add(other);
            Assert.Equal(3.1, box.xMax, 5);
        }

        [Fact]
        public void PickingRayMeetsTheTriangleItCrosses()
        {
            RHVector3[] tri = { new RHVector3(0, 0, 0), new RHVector3(4, 0, 0), new RHVector3(0, 4, 0) };
            RHVector3 cross = new RHVector3();
            // Both points lie above z=0, yet the test expects a hit, so the two points define a
            // line that is followed down to the triangle's plane. It meets z=0 at (1,1,0), which
            // is inside since 1+1 < 4. The hit point is written into cross.
            Assert.True(HyMath.TriangleCollision(new RHVector3(1, 1, 5), new RHVector3(1, 1, 10), tri, cross));
            Assert.Equal(new RHVector3(1, 1, 0), cross);
            // (3,3) has x+y = 6 > 4, which puts it beyond the hypotenuse from (4,0) to (0,4), so
            // there is no hit.
            Assert.False(HyMath.TriangleCollision(new RHVector3(3, 3, 5), new RHVector3(3, 3, 10), tri, cross));
        }

        /// <summary>
        /// The last two cases are the ones where the cross product of the two normals is zero
        /// (antiparallel and equal), so no rotation axis can come from it.
        /// </summary>
        [Theory]
        [InlineData(1, 0, 0, 0, 0, -1)]    // a side face onto the bed
        [InlineData(0, 0, 1, 0, 0, -1)]    // the top face onto the bed: opposite normals
        [InlineData(0, 1, 0, 0, 1, 0)]     // already there
        public void RotationMatrixTurnsTheFaceNormalOntoTheTarget(float ax, float ay, float az, float bx, float by, float bz)
        {
            // orient on surface turns the model by this matrix, applied after its own RS matrix
            Matrix4 rot = HyMath.GetRotationMatrix(new RHVector3(ax, ay, az), new RHVector3(bx, by, bz));
            RHVector3 r = HyMath.TransformVector(rot, new RHVector3(ax, ay, az));
            Assert.Equal(bx, r.X, 4);
            Assert.Equal(by, r.Y, 4);
            Assert.Equal(bz, r.Z, 4);
        }

        [Fact]
        public void TransformVectorAppliesRotationScaleThenTranslation()
        {
            // OpenTK multiplies row vectors, so a product applies its matrices left to right: here
            // rotate, then scale, then translate.
            Matrix4 m = Matrix4.CreateRotationZ((float)System.Math.PI / 2) * Matrix4.Scale(2);
            RHVector3 p = HyMath.TransformVector(m * Matrix4.CreateTranslation(1, 2, 3), new RHVector3(1, 0, 0));
            Assert.Equal(1f, p.X, 4);   // (1,0,0) turned onto +Y, doubled, then moved by (1,2,3)
            Assert.Equal(4f, p.Y, 4);
            Assert.Equal(3f, p.Z, 4);
        }
    }
}
