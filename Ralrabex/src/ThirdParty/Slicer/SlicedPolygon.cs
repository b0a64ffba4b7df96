/*
 * Holds one slice layer: its height, thickness and type, a list of outline part groups, and a flat
 * list of segment end points. Optimize removes repeated vertices from the outlines, and
 * GetSegmentVertices turns the segment points into x, y, z float triples.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClipperLib;

namespace Ralrabex.ThirdParty.Slicer
{
    public class SlicedPolygon
    {
        private float mZ;
        private LayerType mType;
        private List<Polygons> mPartList = new List<Polygons>();
        //ConstantPressureOverflow Optimizingにより一直線に結ぶ座標のリスト
        //二点のペアでセグメントを表す
        public List<IntPoint> mSegments = new List<IntPoint>();

        public SlicedPolygon()
        {
        }
        //入力値
        public float Thickness { get; set; }
        public LayerType Type
        {
            get { return mType; }
            set { mType = value; }
        }
        //内部生成値
        public float Z
        {
            get { return mZ; }
            set { mZ = value; }
        }

        public void Add(Polygons outlines)
        {
            mPartList.Add(outlines);
        }

        public Polygons this[int index]
        {
            get { return mPartList[index]; }
        }

        public int Count { get { return mPartList.Count; } }

        /// <summary>
        /// Polygon輪郭上で、直前の座標と座標が同じ要素を削除する。
        /// </summary>
        public void Optimize()
        {
            // Removes only consecutive duplicates. The first vertex is seeded before the loop, so
            // pid 0 matches it and is skipped, and the last vertex is never compared with the
            // first.
            for (int i = 0; i < Count; i++)
            {
                Polygons polys = mPartList[i];
                for (int j = 0; j < polys.Count; j++)
                {
                    PolygonRef part = polys[j];
                    List<IntPoint> list = new List<IntPoint>();
                    list.Add(part[0]);
                    for (int pid = 0; pid < part.Count; pid++)
                    {
                        IntPoint last = list.Last();
                        IntPoint p = part[pid];
                        if (p.X - last.X != 0 || p.Y - last.Y != 0)
                            list.Add(p);
                    }
                    // A contour is rewritten only when at least one vertex was removed.
                    if (list.Count != part.Count)
                    {
                        part.SetPolygon(list);
                    }
                }
            }
        }

        public void AddSegment(IntPoint p)
        {
            mSegments.Add(p);
        }
        public float[] GetSegmentVertices()
        {
            // Three floats per stored point: each coordinate is divided by 1000 and the layer Z is
            // used as z for every point, so X 1500 at Z 200 gives x 1.5 and z 0.2.
            float[] ret = new float[mSegments.Count * 3];
            for(int i = 0; i < mSegments.Count; i++)
            {
                int n = i * 3;
                ret[n] = (float)mSegments[i].X / 1000.0f;
                ret[n+1] = (float)mSegments[i].Y / 1000.0f;
                ret[n+2] = (float)Z / 1000.0f;
            }
            return ret;
        }
    }
}
