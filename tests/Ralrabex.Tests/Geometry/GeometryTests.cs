/*
 * Checks the slicer's 2D polygon geometry and the slicing of closed and open meshes, building
 * squares and cubes in integer units and judging most results by area. Square and Cube make the
 * inputs, and Area sums Clipper's signed path areas, so holes wound the other way subtract. The
 * tests cover boolean operations, offsets, splitting into parts, triangulation and layer slicing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClipperLib;
using Ralrabex.Engine3D.Core;
using Ralrabex.ThirdParty.Slicer;
using Xunit;

namespace Ralrabex.Tests.Geometry
{
    public class GeometryTests
    {
        static Polygons Square(long x, long y, long size, bool hole = false)
        {
            var path = new List<IntPoint> { new IntPoint(x, y), new IntPoint(x + size, y), new IntPoint(x + size, y + size), new IntPoint(x, y + size) };
            // The corners run counterclockwise, so Clipper.Area is positive; reversing them makes
            // a hole with negative area.
            if (hole) path.Reverse();
            var ret = new Polygons();
            ret.Add(path);
            return ret;
        }

        /// <summary>
        /// A 10000 outline with a 4000 hole sums to 100e6 - 16e6 = 84e6.
        /// </summary>
        static double Area(Polygons p) { return p.polygons.Sum(path => Clipper.Area(path)); }

        [Fact]
        public void ClippingAndOffsetGiveTheExpectedAreas()
        {
            Polygons a = Square(0, 0, 10000), b = Square(5000, 5000, 10000);
            // Each square is 100e6 and they overlap over 5000 x 5000 = 25e6, giving a union of
            // 200e6 - 25e6 and a difference of 100e6 - 25e6.
            Assert.Equal(175e6, Area(a.UnionPolygons(b)));
            Assert.Equal(75e6, Area(a.Difference(b)));
            Assert.Equal(25e6, Area(a.Intersection(b)));
            // Miter joins keep the square's corners square.
            Assert.Equal(144e6, Area(a.Offset(1000)));
            // Moving each side in by 1000 leaves 8000 x 8000 = 64e6; outward the side is 12000, or
            // 144e6.
            Assert.Equal(64e6, Area(a.Offset(-1000)));
        }

        [Fact]
        public void SplitIntoPartsKeepsEachHoleWithItsOutline()
        {
            Polygons shape = Square(0, 0, 10000);
            // This inner square keeps the outline's winding, yet the asserts below expect it back
            // as a hole of opposite orientation.
            shape.Add(Square(3000, 3000, 4000));
            // This square lies apart from the first and forms the second part.
            shape.Add(Square(20000, 0, 1000));

            List<Polygons> parts = shape.SplitIntoParts();

            Assert.Equal(2, parts.Count);
            Polygons ring = parts.Single(p => p.Count == 2);
            Assert.True(ring[0].Orientation());
            Assert.False(ring[1].Orientation());
            Assert.Equal(84e6, Area(ring));
        }

        [Fact]
        public void TriangulationCoversTheOutlineLessItsHole()
        {
            Polygons shape = Square(0, 0, 10000);
            shape.Add(Square(3000, 3000, 4000, hole: true));

            List<float> t = Hy3DTessellation.TriangulatePolygons2D(shape, 2f);

            Assert.Equal(0, t.Count % 9);
            double area = 0;
            for (int i = 0; i < t.Count; i += 9)
            {
                Assert.Equal(2f, t[i + 2]);
                // Half the cross product of the edges from vertex 0 to vertices 1 and 2, where
                // each triangle takes 9 floats (x, y, z three times).
                area += Math.Abs((t[i + 3] - t[i]) * (t[i + 7] - t[i + 1]) - (t[i + 6] - t[i]) * (t[i + 4] - t[i + 1])) / 2;
            }
            // 84e6 square units arrive as 84, so the triangles' coordinates are the inputs divided
            // by 1000.
            Assert.Equal(84.0, area, 3);
        }

        [Fact]
        public void AnOutlineThatCannotBeTriangulatedLeavesTheOthersTheirTriangles()
        {
            // a flat outline (all three points on one line) comes first, then a square
            var flat = new Polygons();
            flat.Add(new List<IntPoint> { new IntPoint(0, 0), new IntPoint(5000, 0), new IntPoint(10000, 0) });
            flat.Add(Square(20000, 0, 10000));

            // The flat outline yields no triangles, while the square still yields two of 9 floats
            // each.
            Assert.Equal(2 * 9, Hy3DTessellation.TriangulatePolygons2D(flat, 0f).Count);
        }

        static List<Point3> Cube(int s, bool withoutFront = false)
        {
            int[][] c = { new[] { 0, 0, 0 }, new[] { s, 0, 0 }, new[] { s, s, 0 }, new[] { 0, s, 0 }, new[] { 0, 0, s }, new[] { s, 0, s }, new[] { s, s, s }, new[] { 0, s, s } };
            int[] faces = { 0, 2, 1, 0, 3, 2, 4, 5, 6, 4, 6, 7, 0, 1, 5, 0, 5, 4, 1, 2, 6, 1, 6, 5, 2, 3, 7, 2, 7, 6, 3, 0, 4, 3, 4, 7 };
            // Skipping 18 indices drops the bottom, top and y=0 faces, and the first 12 are
            // appended again, so only the y=0 face is missing.
            return faces.Skip(withoutFront ? 18 : 0).Concat(withoutFront ? faces.Take(12) : new int[0])
                .Select(i => new Point3(c[i][0], c[i][1], c[i][2])).ToList();
        }

        [Fact]
        public void SlicingACubeGivesOneSquareOutlinePerLayer()
        {
            var slicer = new HySlicer(new OptimizedVolume(Cube(10000)), 300, 0, 0, 200, false, false);

            // Layers run from 300 in steps of 200: (9900 - 300) / 200 + 1 = 49.
            Assert.Equal(49, slicer.LayerCount);
            Assert.Equal(300, slicer[0].Z);
            Assert.Equal(9900, slicer[48].Z);
            foreach (SlicedPolygon layer in slicer)
            {
                Assert.Single(layer[0].polygons);
                Assert.Equal(100e6, Area(layer[0]));
            }
        }

        [Fact]
        public void AnOpenMeshIsStitchedShutOrDropped()
        {
            // The front face is missing: the slice is a U whose ends are 5 mm apart.
            SlicedPolygon small = HySlicer.SliceModelAt(new OptimizedVolume(Cube(5000, withoutFront: true)), 2500, false, false);
            // Closing the U restores the full 5000 square, or 25e6.
            Assert.Equal(25e6, Area(small[0]));

            // 20 mm apart is too far to bridge: dropped, unless kept open.
            var wide = new OptimizedVolume(Cube(20000, withoutFront: true));
            Assert.Empty(HySlicer.SliceModelAt(wide, 2500, false, false)[0].polygons);
            // With the third argument true, the open U is kept as one path.
            Assert.Single(HySlicer.SliceModelAt(wide, 2500, true, false)[0].polygons);
        }
    }
}
