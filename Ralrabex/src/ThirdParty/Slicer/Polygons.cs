/*
 * Wraps a list of integer point contours and runs ClipperLib operations on it: union, difference,
 * intersection, offsetting and splitting into outer-contour-plus-holes parts. The boolean methods
 * build a fresh Clipper, feed it this object's contours and another's, and return a new Polygons,
 * leaving both inputs unchanged. The point-transform and Reverse methods instead edit contours in
 * place. Contours added as a Polygons or as a raw list are shared, not copied, so in-place edits
 * show up in every Polygons that holds the same list.
 */
using ClipperLib;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralrabex.ThirdParty.Slicer
{
    public class Polygons
    {
        /// <summary>
        /// Each inner list is one closed contour of IntPoint vertices.
        /// </summary>
        public List<List<IntPoint>> mPolygons = new List<List<IntPoint>>();

        public Polygons() { }
        /// <summary>
        /// Copies only the outer list; the contour lists themselves stay shared with the source.
        /// </summary>
        public Polygons(Polygons polygons) { Add(polygons); }

        /// <summary>
        /// Polygons データ参照
        /// </summary>
        public List<List<IntPoint>> polygons { get { return mPolygons; } }

        /// <summary>
        /// 座標リスト数取得
        /// </summary>
        public int Count
        {
            get { return polygons.Count; }
        }
        /// <summary>
        /// 座標リストアクセス
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public PolygonRef this[int index]
        {
            // Wraps the stored list; the setter replaces the stored contour with the list that
            // value holds.
            get { return new PolygonRef(mPolygons[index]); }
            set { mPolygons[index] = value.Polygon; }
        }

        /// <summary>
        /// 座標リスト削除
        /// </summary>
        /// <param name="index"></param>
        public void Remove(int index) { polygons.RemoveAt(index); }

        /// <summary>
        /// ポリゴンをクリア
        /// </summary>
        public void Clear()
        {
            polygons.Clear();
        }

        /// <summary>
        /// ポリゴンの追加
        /// </summary>
        /// <param name="poly"></param>
        public void Add(PolygonRef poly)
        {
            // Unlike the other Add overloads, this one copies the points, so later changes to poly
            // do not reach this collection.
            polygons.Add(new List<IntPoint>(poly.Polygon));
        }
        /// <summary>
        /// ポリゴンの追加
        /// </summary>
        /// <param name="other"></param>
        public void Add(Polygons other) { polygons.AddRange(other.mPolygons); }

        /// <summary>
        /// Stores path itself, not a copy.
        /// </summary>
        public void Add(List<IntPoint> path) { polygons.Add(path); }

        /// <summary>
        /// 新規ポリゴンの追加
        /// </summary>
        /// <returns></returns>
        public PolygonRef NewPoly()
        {
            // Appends an empty contour and returns a reference through which it can be filled.
            polygons.Add(new List<IntPoint>());
            return new PolygonRef(polygons[polygons.Count - 1]);
        }

        /// <summary>
        /// 結合後ポリゴンデータの取得
        /// </summary>
        /// <returns></returns>
        public Polygons UnionPolygon
        {
            get
            {
                // Union of an empty set with this one under nonzero fill, so overlapping or nested
                // same-direction contours merge into non-overlapping outlines.
                Polygons ret = new Polygons();
                ret = ret.UnionPolygons(this);
                return ret;
            }
        }
        /// <summary>
        /// 差分取得
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public Polygons Difference(Polygons other)
        {
            // Subtracts other from this; the short Execute overload applies Clipper's default
            // even-odd fill to both sets.
            Polygons ret = new Polygons();
            Clipper clpr = new Clipper(0);
            clpr.AddPaths(polygons, PolyType.ptSubject, true);
            clpr.AddPaths(other.polygons, PolyType.ptClip, true);
            clpr.Execute(ClipType.ctDifference, ret.polygons);
            return ret;
        }
        /// <summary>
        /// 結合ポリゴン取得
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public Polygons UnionPolygons(Polygons other)
        {
            Polygons ret = new Polygons();
            Clipper clpr = new Clipper(0);
            clpr.AddPaths(polygons, PolyType.ptSubject, true);
            clpr.AddPaths(other.polygons, PolyType.ptSubject, true);
            clpr.Execute(ClipType.ctUnion, ret.polygons, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
            return ret;
        }

        /// <summary>
        /// Region common to both sets, using the same even-odd fill as Difference.
        /// </summary>
        public Polygons Intersection(Polygons other)
        {
            Polygons ret = new Polygons();
            Clipper clpr = new Clipper(0);
            clpr.AddPaths(polygons, PolyType.ptSubject, true);
            clpr.AddPaths(other.polygons, PolyType.ptClip, true);
            clpr.Execute(ClipType.ctIntersection, ret.polygons);
            return ret;
        }

        /// <summary>
        /// ポリゴンオフセット処理
        /// </summary>
        /// <param name="distance"></param>
        /// <returns></returns>
        public Polygons Offset(int distance)
        {
            Polygons ret = new Polygons();
            // Miter limit 2 and arc tolerance 0.25. A positive distance grows contours and a
            // negative one shrinks them, and corners sharper than the limit are squared off at
            // twice the offset distance.
            ClipperOffset offsetter = new ClipperOffset(2.0, 100 * 0.0025);

            offsetter.AddPaths(polygons, JoinType.jtMiter, EndType.etClosedPolygon);
            offsetter.MiterLimit = 2.0;
            // ClipperOffset writes the result straight into ret's list through the ref parameter.
            offsetter.Execute(ref ret.mPolygons, distance);

            return ret;
        }


        /// <summary>
        /// 位置移動
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void SetOffsetXY(int x, int y)
        {
            for (int i = 0; i < polygons.Count; i++)
            {
                List<IntPoint> poly = polygons[i];
                for (int j = 0; j < poly.Count; j++)
                {
                    // IntPoint is a struct, so the changed copy must be written back into the
                    // list.
                    IntPoint p = poly[j];
                    p.X += x;
                    p.Y += y;
                    poly[j] = p;
                }
            }
        }

        /// <summary>
        /// Unions the contours into a PolyTree, with nonzero fill when unionAll is set and even-odd
        /// otherwise. It returns one Polygons per outer contour, holding that contour followed by
        /// its direct holes.
        /// </summary>
        public List<Polygons> SplitIntoParts(bool unionAll = false)
        {
            List<Polygons> ret = new List<Polygons>();

            Clipper clipper = new Clipper(0);
            PolyTree resultPolyTree = new PolyTree();

            clipper.AddPaths(polygons, PolyType.ptSubject, true);
            
            if (unionAll)
            {
                clipper.Execute(ClipType.ctUnion, resultPolyTree,
                    PolyFillType.pftNonZero, PolyFillType.pftNonZero);
            }
            else
            {
                clipper.Execute(ClipType.ctUnion, resultPolyTree);
            }
            _ProcessPolyTreeNode(resultPolyTree, ret);
            return ret;
        }

        private void _ProcessPolyTreeNode(PolyNode node, List<Polygons> ret)
        {
            // Children of an outer contour are holes, and children of a hole are islands that are
            // recursed into as new parts; those islands reach ret before the part that encloses
            // them.
            for (int n = 0; n < node.ChildCount; n++)
            {
                PolyNode child = node.Childs[n];
                Polygons polygons = new Polygons();

                polygons.Add(child.Contour);
                for (int i = 0; i < child.ChildCount; i++)
                {
                    polygons.Add(child.Childs[i].Contour);
                    _ProcessPolyTreeNode(child.Childs[i], ret);
                }
                ret.Add(polygons);
            }
        }

        /// <summary>
        /// 面レイヤーの算出
        /// </summary>
        /// <returns></returns>
        public Polygons ProcessEvenOdd()
        {
            Polygons ret = new Polygons();

            // The same union as UnionPolygon but with the default even-odd fill, so regions
            // covered an even number of times drop out.
            Clipper clipper = new Clipper(0);
            clipper.AddPaths(polygons, PolyType.ptSubject, true);
            clipper.Execute(ClipType.ctUnion, ret.polygons);
            return ret;
        }

        /// <summary>
        /// 外周サイズ取得
        /// </summary>
        /// <returns></returns>
        public long PolygonLength()
        {
            long ret = 0;
            for (int i = 0; i < polygons.Count; i++)
            {
                // Starting from the last vertex makes the first step the closing edge, so each
                // contour is measured as a closed loop; a square of side 10 gives 40.
                IntPoint p0 = polygons[i][polygons[i].Count() - 1];
                for (int j = 0; j < polygons[i].Count; j++)
                {
                    IntPoint p1 = polygons[i][j];
                    ret += Util.Length(new IntPoint(p0.X - p1.X, p0.Y - p1.Y));
                    p0 = p1;
                }
            }
            return ret;
        }

        /// <summary>
        /// 拡大設定
        /// </summary>
        /// <param name="matrix"></param>
        public void ApplyMatrix(PointMatrix matrix)
        {
            for (int i = 0; i < polygons.Count; i++)
            {
                for (int j = 0; j < polygons[i].Count; j++)
                {
                    // Each point is replaced in place by matrix.apply; UnapplyMatrix does the same
                    // with matrix.unapply.
                    polygons[i][j] = matrix.apply(polygons[i][j]);
                }
            }
        }
        /// <summary>
        /// 縮小設定
        /// </summary>
        /// <param name="matrix"></param>
        public void UnapplyMatrix(PointMatrix matrix)
        {
            for (int i = 0; i < polygons.Count; i++)
            {
                for (int j = 0; j < polygons[i].Count; j++)
                {
                    polygons[i][j] = matrix.unapply(polygons[i][j]);
                }
            }
        }

        /// <summary>
        /// 反転
        /// </summary>
        public void Reverse()
        {
            for (int i = 0; i < polygons.Count; i++)
            {
                // Reverses point order in place, which flips each contour's winding direction.
                polygons[i].Reverse();
            }
        }

        /// <summary>
        /// 反転
        /// </summary>
        public Polygons ReversedPolygons()
        {
            // Every contour is copied before reversing, so this object keeps its original order.
            Polygons ret = new Polygons();
            for (int i = 0; i < polygons.Count; i++)
            {
                ret.Add(new List<IntPoint>(polygons[i]));
            }
            ret.Reverse();
            return ret;
        }
    }
}
