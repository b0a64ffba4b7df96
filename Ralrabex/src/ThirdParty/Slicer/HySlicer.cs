/*
 * Cuts a triangle mesh into horizontal layers and turns each layer into unioned outline polygons.
 * SliceModel first lays out the layer heights. It then walks every face once and, for each layer
 * height the face spans, has MakeSegment intersect the face with that plane through project2D,
 * storing the segment in that layer's SlicerLayer. Each SlicerLayer then joins its segments in
 * MakePolygons, and ConvertToSlicedPolygon unions the resulting parts into a SlicedPolygon.
 * SliceModelAt does the same for a single height, while a HySlicer instance only holds and
 * enumerates the layers produced.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using OpenTK;
using ClipperLib;

namespace Ralrabex.ThirdParty.Slicer
{
    /// <summary>
    /// One crossing of a mesh face with a slice plane: the 2D start and end points at the slice
    /// height, the index of the face it came from, and a flag that MakeSegment resets to false.
    /// </summary>
    public class SlicerSegment
    {
        public IntPoint start;
        public IntPoint end;
        public int faceIndex;
        public bool addedToPolygon;
    }

    /// <summary>
    /// 複数パートの作成最適化
    /// </summary>
    internal class GapCloserResult
    {
        public long len;
        public int polygonIdx;
        public int pointIdxA;
        public int pointIdxB;
        public bool AtoB; //!< Whether the path from A to B (or B to A) is shorter.
    }

    /// <summary>
    /// 連続したポリゴンの作成に使用する。
    /// </summary>
    internal class ClosePolygonResult
    {
        public IntPoint intersectionPoint;
        public int polygonIdx;
        public int pointIdx;
    }

    /// <summary>
    /// モデルスライサ
    /// SlicedPolygon生成処理を呼ぶ
    /// </summary>
    public class HySlicer :IEnumerable<SlicedPolygon>
    {
        //ModelSize
        Point3 mModelSize;
        Point3 mModelMin;

        //SlicedPolygon
        List<SlicedPolygon> mLayerList = new List<SlicedPolygon>();
        
        /// <summary>
        /// Copies the model's size and minimum and slices the whole model immediately, so every
        /// layer exists once the constructor returns.
        /// </summary>
        public HySlicer(OptimizedVolume ov, int initialThickness, int secondThickness, 
            int secondPartCount, int thickness, bool keepNoneClosed, bool extensiveStitching)
        {
            //モデルサイズ取得
            mModelSize = ov.Model.ModelSize;
            mModelMin = ov.Model.ModelMin;

            //スライス断面処理
            mLayerList = SliceModel(ov,initialThickness, secondThickness, secondPartCount, thickness, keepNoneClosed, extensiveStitching);
        }
        /// <summary>
        /// Empty slicer, meant to be filled layer by layer through AddSlicedPolygon.
        /// </summary>
        public HySlicer()
        {
        }

        public void AddSlicedPolygon(SlicedPolygon oData)
        {
            mLayerList.Add(oData);
        }

        /// <summary>
        /// Yields layers in stored order, which for a sliced model is increasing Z; adding a layer
        /// while enumerating makes the List enumerator throw.
        /// </summary>
        public IEnumerator<SlicedPolygon> GetEnumerator()
        {
            foreach (SlicedPolygon itr in mLayerList)
            {
                yield return itr;
            }
        }
        /// <summary>
        /// レイヤ―情報イテレータの取得
        /// ※　インタフェース実装上必要.
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (SlicedPolygon itr in mLayerList)
            {
                yield return itr;
            }
        }

        /// <summary>
        /// スライス断面数
        /// </summary>
        public int LayerCount
        {
            get { return mLayerList.Count; }
        }
        
        
        public SlicedPolygon this[int index]
        {
            get { return mLayerList[index]; }
        }

        //b線分の算出
        //s1s2を通過する平面に、P0をマッピングしたベクトル始点を算出する。
        private static SlicerSegment project2D(Point3 p0, Point3 p1, Point3 p2, int z)
        {
            // Linear interpolation along edge p0→p1 for start and edge p0→p2 for end at height z,
            // multiplying in long so large coordinates cannot overflow int before the division.
            // MakeSegment always passes a p0 on the other side of z from p1 and p2, so neither
            // divisor is zero. Example: p0=(0,0,0), p1=(100,0,200), z=50 gives start.X = 0 +
            // 100*50/200 = 25.
            SlicerSegment seg = new SlicerSegment();
            seg.start.X = p0.X + (long)(p1.X - p0.X) * (long)(z - p0.Z) / (p1.Z - p0.Z);
            seg.start.Y = p0.Y + (long)(p1.Y - p0.Y) * (long)(z - p0.Z) / (p1.Z - p0.Z);
            seg.end.X = p0.X + (long)(p2.X - p0.X) * (long)(z - p0.Z) / (p2.Z - p0.Z);
            seg.end.Y = p0.Y + (long)(p2.Y - p0.Y) * (long)(z - p0.Z) / (p2.Z - p0.Z);
            return seg;
        }

        /// <summary>
        /// スライスにセグメントを作成する。
        /// ※ セグメントとは、三点間から算出されるベクトル。
        ///   SlicerSegmentの内容は、
        ///   3点間からの高さsを通過する平面に対し、
        ///   もっとも高い点をマッピングしたベクトル始点と、
        ///   マッピングした2点（もっとも低い点以外の2点）によって形成される2個のベクトル始点から成る。
        /// </summary>
        /// <param name="p0"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="z"></param>
        /// <param name="faceIndex"></param>
        /// <returns></returns>
        private static SlicerSegment MakeSegment(Point3 p0, Point3 p1, Point3 p2, int z, int faceIndex)
        {
            // At most one case can match. Either a lone vertex is strictly below z with the other
            // two at or above it, or a lone vertex is strictly above z with the other two strictly
            // below. A vertex exactly at z counts as upper, so a face with no vertex below z, or
            // with two below and the third exactly at z, yields null.
            SlicerSegment ret = null;
            if (p0.Z < z && p1.Z >= z && p2.Z >= z)
            {
                // The above cases keep the face's cyclic vertex order and the below cases reverse
                // it, swapping start and end, so segment direction follows the face winding and
                // not the side the lone vertex is on.
                ret = project2D(p0, p2, p1, z);
            }
            else if (p0.Z > z && p1.Z < z && p2.Z < z)
            {
                ret = project2D(p0, p1, p2, z);
            }
            else if (p1.Z < z && p0.Z >= z && p2.Z >= z)
            {
                ret = project2D(p1, p0, p2, z);
            }
            else if (p1.Z > z && p0.Z < z && p2.Z < z)
            {
                ret = project2D(p1, p2, p0, z);
            }
            else if (p2.Z < z && p1.Z >= z && p0.Z >= z)
            {
                ret = project2D(p2, p1, p0, z);
            }
            else if (p2.Z > z && p1.Z < z && p0.Z < z)
            {
                ret = project2D(p2, p0, p1, z);
            }
            if (ret != null)
            {
                ret.faceIndex = faceIndex;
                ret.addedToPolygon = false;
            }
            return ret;
        }

        /// <summary>
        /// モデルのinAz～inBz で指定したスライスポイントとスライスポイントの間で、モデルが占める範囲ZRangeを算出する。
        /// inAz ＜ 返却された範囲ZRange.minZ　＜　返却された範囲ZRange.maxZ ＜ inBz であればOK。
        /// </summary>
        /// <param name="p0"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="minZ"></param>
        /// <param name="maxZ"></param>
        private static void GetZRange(Point3 p0, Point3 p1, Point3 p2, out int minZ, out int maxZ)
        {
            // Plain min/max of the three vertex Z values; callers use it to skip faces that cannot
            // reach a slice plane.
            minZ = p0.Z;
            maxZ = p0.Z;
            if (p1.Z < minZ) minZ = p1.Z;
            if (p2.Z < minZ) minZ = p2.Z;
            if (p1.Z > maxZ) maxZ = p1.Z;
            if (p2.Z > maxZ) maxZ = p2.Z;
        }

        /// <summary>
        /// 指定高さsliceZのスライスにおいて、面積のあるインデクスを算出する　→　スライスSlicedPolygonを作成する。
        /// </summary>
        /// <param name="ov"></param>
        /// <param name="sliceZ"></param>
        /// <param name="keepNoneClosed"></param>
        /// <param name="extensiveStitching"></param>
        /// <returns></returns>
        public static SlicedPolygon SliceModelAt(OptimizedVolume ov, int sliceZ, bool keepNoneClosed, bool extensiveStitching)
        {
            // Slices one height without SliceModel's layer layout; the result carries only Z and
            // the unioned outline, leaving Thickness and Type at their defaults.
            SlicerLayer layer = new SlicerLayer();
            Point3 modelSize = ov.Model.ModelSize;

            List<OptimizedPoint3> points = ov.Points;
            List<OptimizedFace> faces = ov.Faces;
            int z = sliceZ;
            for (int i = 0; i < faces.Count; i++)
            {
                Point3 p0 = points[faces[i].index[0]].P;
                Point3 p1 = points[faces[i].index[1]].P;
                Point3 p2 = points[faces[i].index[2]].P;
                int minZ, maxZ;
                GetZRange(p0, p1, p2, out minZ, out maxZ);
                // Faces wholly above the plane are skipped here; faces wholly below reach
                // MakeSegment, which returns null for them.
                if (z < minZ) continue;
                SlicerSegment seg = MakeSegment(p0, p1, p2, z, i);
                if (seg == null) { continue; }
                // faceToSegmentIndex maps the face to the position the segment is about to occupy,
                // so it must be set before the Add.
                layer.faceToSegmentIndex[i] = layer.segmentList.Count;
                layer.segmentList.Add(seg);
            }

            //各ポリゴンの結合を行う。
            layer.MakePolygons(ov, keepNoneClosed, extensiveStitching);
            // The joined parts are unioned into a single Polygons entry of the result.
            return ConvertToSlicedPolygon(layer);
        }



        /// <summary>
        /// 全てのスライスSlicedPolygonを取得する
        /// </summary>
        /// <param name="ov"></param>
        /// <param name="initialThickness"></param>
        /// <param name="secondThickness"></param>
        /// <param name="secondPartCount"></param>
        /// <param name="thickness"></param>
        /// <param name="keepNoneClosed"></param>
        /// <param name="extensiveStitching"></param>
        /// <returns></returns>
        public static List<SlicedPolygon> SliceModel(OptimizedVolume ov,
            int initialThickness, int secondThickness, int secondPartCount, int thickness,
            bool keepNoneClosed, bool extensiveStitching
        )
        {
            List<SlicerLayer> layers = new List<SlicerLayer>();
            Point3 modelSize = ov.Model.ModelSize;
            int layerNumber = 0;

            // Determine the nr. of layers.
            if (secondThickness <= 0 || secondPartCount <= 0)
            {
                // A non-positive value in either second-phase setting disables that phase
                // entirely, so both are zeroed and the later arithmetic sees no second layers.
                secondThickness = 0;
                secondPartCount = 0;
            }
            int secondSize = 0;
            if (secondThickness > 0 && secondPartCount > 0) secondSize = secondThickness * secondPartCount;
            int initialThicknessSize = 0;
            // The initial layer, when present, is always exactly one layer regardless of its
            // thickness.
            if (initialThickness > 0) initialThicknessSize = 1;

            // The layout is one initial layer, then secondPartCount second-phase layers, then as
            // many full normal layers as fit in the remaining height; integer division drops any
            // partial layer at the top. Example: Z size 10000, initial 300, second 200×2,
            // thickness 100 gives (10000-300-400)/100 + 1 + 2 = 96 layers.
            int totalLayers = (modelSize.Z - initialThickness - secondSize) / thickness + initialThicknessSize + secondPartCount;
            layers.Capacity = totalLayers;
            for (int layer = 0; layer < totalLayers; layer++)
            {
                layers.Add(new SlicerLayer());
                LayerType layerType = LayerType.NormalLayer;

                int thicknessForLayer = thickness;
                if (layer == 0 && initialThicknessSize > 0)
                {
                    // Z is the cumulative top of each layer. Continuing the example: layer 0 is at
                    // 300, layers 1 and 2 at 500 and 700, layer 3 at 800, and layer 95 at 10000.
                    layerNumber = initialThickness;
                    layerType = LayerType.InitialLayer;
                    thicknessForLayer = initialThickness;
                }
                else if (layer < initialThicknessSize + secondPartCount && secondSize > 0)
                {
                    layerNumber += secondThickness;
                    layerType = LayerType.FirstLayer;
                    thicknessForLayer = secondThickness;
                }
                else
                {
                    layerNumber += thickness;
                }
                layers[layer].Z = layerNumber;
                layers[layer].Type = layerType;
                layers[layer].Thickness = thicknessForLayer;
            }

            // Go trough all the faces of the 3D model, and check if it's affect any of the X/Y layers.
            List<OptimizedPoint3> points = ov.Points;
            List<OptimizedFace> faces = ov.Faces;

            // Height where normal-thickness layers begin, 700 in the example.
            int initialLayerHeight = initialThickness + secondSize;
            int firstLayerHeight = layers[0].Z;
            for (int i = 0; i < faces.Count; i++)
            {
                Point3 p0 = points[faces[i].index[0]].P;
                Point3 p1 = points[faces[i].index[1]].P;
                Point3 p2 = points[faces[i].index[2]].P;
                int minZ, maxZ;
                GetZRange(p0, p1, p2, out minZ, out maxZ);
                if (maxZ < firstLayerHeight) continue; // The face is not in any layer, staying under the first layer.

                int layerMin = 0;
                // Below initialLayerHeight the spacing is irregular, so the first layer with Z
                // above minZ is found by scanning. Above it the spacing is uniform and the index
                // is computed directly: minZ 850 gives 3 + (850-700)/100 = 4, the layer at Z 900.
                // Layers at exactly minZ can be passed over because MakeSegment gives no segment
                // there.
                if (minZ < initialLayerHeight)
                {
                    // Initial thickness.
                    for (int n = 0; n < initialThicknessSize + secondPartCount; n++)
                    {
                        if (layers[n].Z > minZ)
                        {
                            layerMin = n;
                            break;
                        }
                    }
                }
                else
                {
                    // Normal thickness.
                    layerMin = initialThicknessSize + secondPartCount + ((minZ - initialLayerHeight) / thickness);
                }

                //ポリゴン結合
                int layer = layerMin;
                // Walks upward from layerMin, stopping after the top layer or once Z exceeds maxZ,
                // and adds one segment for each layer the face crosses.
                do
                {
                    if (layer == totalLayers) break;
                    int z = layers[layer].Z;
                    if (z >= minZ)
                    {
                        if (z > maxZ) break;
                        SlicerSegment seg = MakeSegment(p0, p1, p2, z, i);
                        if (seg != null)
                        {
                            layers[layer].faceToSegmentIndex[i] = layers[layer].segmentList.Count;
                            layers[layer].segmentList.Add(seg);
                        }
                    }
                    layer++;
                } while (true);
            }

            List<SlicedPolygon> ret = new List<SlicedPolygon>();
            for (int n = 0; n < layers.Count; n++)
            {
                // Joining happens only after every face has been distributed, because a layer's
                // outlines need segments from all faces.
                layers[n].MakePolygons(ov, keepNoneClosed, extensiveStitching);
                SlicedPolygon layerData = ConvertToSlicedPolygon(layers[n]);
                // The integer thickness is divided by 1000 for the float Thickness, so 200 becomes
                // 0.2.
                layerData.Thickness = (float)layers[n].Thickness / 1000.0f;
                layerData.Type = layers[n].Type;
                ret.Add(layerData);

                //CPO機能については、今は有効ではないが、将来のための実装
                for (int i = 0; i < layers[n].segmentList.Count; i++)
                {
                    // Start then end are appended, so each two consecutive entries of mSegments
                    // form one segment.
                    List<SlicerSegment> segmentList = layers[n].segmentList;
                    layerData.AddSegment(segmentList[i].start);
                    layerData.AddSegment(segmentList[i].end);
                }
            }

            return ret;
        }

        /// <summary>
        /// ポリゴンを追加する。
        /// </summary>
        /// <param name="outlineList"></param>
        /// <param name="layer"></param>
        /// <param name="unionAllType"></param>
        private static void CreateLayerWithParts(SlicedPolygon outlineList, SlicerLayer layer, int unionAllType)
        {
            List<Polygons> partList;
            int i;
            Polygons part;
            Polygons partPolys;
            Polygons outline;

            // unionAllType is a bit mask. Bit value 2 reverses every part whose Orientation() is
            // true before splitting, and bit value 8 fuses nearby contours.
            if ((unionAllType & 2) > 0)
            {
                for (i = 0; i < layer.Parts.Count; i++)
                {
                    if (layer.Parts[i].Orientation())
                        layer.Parts[i].Reverse();
                }
            }

            if ((unionAllType & 8) > 0)
            {
                // Growing every contour by 1000 before the nonzero union fuses contours separated
                // by gaps up to about 2000 units into one part. Each part then keeps only its
                // outer contour, dropping holes, and is shrunk back by 1000.
                partList = layer.Parts.Offset(1000).SplitIntoParts(true);
            }
            else
            {
                partList = layer.Parts.SplitIntoParts();
            }
            outline = new Polygons();
            for (i = 0; i < partList.Count; i++)
            {
                part = new Polygons();
                partPolys = partList[i];
                if ((unionAllType & 8) > 0)
                {
                    part.Add(partPolys[0]);
                    part = part.Offset(-1000);
                }
                else
                {
                    part = partPolys;
                }
                // Every part goes into one Polygons, so each call adds a single entry to
                // outlineList.
                outline.Add(part);
            }
            outlineList.Add(outline);
        }

        /// <summary>
        /// OutlineSlicerへ生成ポリゴン情報を追加する
        /// </summary>
        /// <param name="layers"></param>
        /// <param name="unionAllType"></param>
        private static List<SlicedPolygon> CreateLayerParts(List<SlicerLayer> layers, int unionAllType)
        {
            List<SlicedPolygon> outlineList = new List<SlicedPolygon>();
            for (int i = 0; i < layers.Count; i++)
            {
                // One SlicedPolygon per layer in the same order, carrying the layer's Z;
                // outlineList.Last() is the entry just added.
                SlicedPolygon sp = new SlicedPolygon();
                outlineList.Add(sp);
                outlineList[i].Z = layers[i].Z;
                CreateLayerWithParts(outlineList.Last(), layers[i], unionAllType);
            }
            return outlineList;
        }

        private static SlicedPolygon ConvertToSlicedPolygon(SlicerLayer layer)
        {
            // Only Z and the unioned parts are set here; Thickness and Type are left to the
            // caller, as SliceModel does.
            SlicedPolygon part = new SlicedPolygon();
            part.Z = layer.Z;
            part.Add(layer.Parts.UnionPolygon);
            return part;
        }
    }
}
