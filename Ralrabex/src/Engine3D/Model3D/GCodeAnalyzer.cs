/*
 * Reads G-code text one line at a time and tracks the machine state: position, extruder value,
 * feed, tool, path type and layer. Each G0/G1 move that travels or extrudes raises Move, and it
 * also adds to the running totals for filament, time, height and top speed. Analyze calls Reset
 * and then feeds every line to AnalyzeLine. A caller that drives AnalyzeLine directly must call
 * Reset itself. Once a ";LAYER:" comment has been seen, layers are counted from those comments
 * instead of from rises in Z.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Ralrabex.ThirdParty.GCode;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// Follows a G-code program line by line the way a printer would: absolute or relative
    /// positions (G90/G91, M82/M83), G92 resets, the tool (T0/T1), the feed rate, and the layer
    /// and path type comments that slicers write (";LAYER:n", counted in order, ";TYPE:..."). Each move is handed
    /// to the Move callback with its feed (per minute); the totals (filament, time, layers, top speed) are kept
    /// for the slice summary.
    /// </summary>
    public class GCodeAnalyzer
    {
        /// <summary>
        /// e is the extruder's absolute value after the move, speed is the feed per minute and
        /// layer is a 0-based index.
        /// </summary>
        public delegate void MoveHandler(int line, RHVector3 from, RHVector3 to, float e, float speed, SegmentType type, ExtruderType extruder, int layer);

        public event MoveHandler Move;

        public RHVector3 Position { get; private set; }
        public float E { get; private set; }
        public float Feed { get; private set; }
        public int Layer { get; private set; }
        /// <summary>
        /// This is 1 even when no layer was seen.
        /// </summary>
        public int LayerCount { get { return Layer + 1; } }
        public float FilamentUsed { get; private set; }
        public double PrintTime { get; private set; }
        /// <summary>The fastest move's speed in mm/s.</summary>
        public float MaxSpeed { get; private set; }
        public float FirstLayerHeight { get; private set; }
        public float LayerHeight { get; private set; }
        public float MaxZ { get; private set; }
        public int GCodeCount { get; private set; }

        /// <summary>
        /// mLayerComments is set by the first ";LAYER:" comment. From then on Z rises no longer
        /// start layers.
        /// </summary>
        private bool mRelative, mRelativeE, mLayerComments;
        /// <summary>
        /// mLastLayerZ is the Z of the last extruding move that started a layer. It is used only
        /// when the G-code has no layer comments.
        /// </summary>
        private float mLastLayerZ;
        private SegmentType mType;
        private ExtruderType mExtruder;

        public GCodeAnalyzer()
        {
            Reset();
        }

        public void Reset()
        {
            Position = new RHVector3();
            // The feed starts at 1800 per minute, which is 30 mm/s, until an F word is read.
            E = 0; Feed = 1800; Layer = 0;
            FilamentUsed = 0; PrintTime = 0; MaxSpeed = 0; FirstLayerHeight = 0; LayerHeight = 0; MaxZ = 0; GCodeCount = 0;
            mRelative = mRelativeE = mLayerComments = false;
            mLastLayerZ = 0;
            mType = SegmentType.UNKNOWN;
            mExtruder = ExtruderType.SINGLE;
        }

        /// <summary>Runs a whole program; returns false when the worker asked to stop.</summary>
        public bool Analyze(IList<string> lines, Func<bool> cancelled = null)
        {
            Reset();
            for (int i = 0; i < lines.Count; i++)
            {
                if (cancelled != null && (i & 0x3FF) == 0 && cancelled())
                    return false;
                AnalyzeLine(i, lines[i]);
            }
            return true;
        }

        private static SegmentType TypeOf(string name)
        {
            // A name that is not listed, such as a custom type, maps to UNKNOWN. DoMove then
            // counts extruding moves of that type as INFILL.
            switch (name.Trim().ToUpperInvariant())
            {
                case "WALL-OUTER": return SegmentType.OUTERWALL;
                case "WALL-INNER": return SegmentType.INNERWALL;
                case "FILL": return SegmentType.INFILL;
                case "SKIN": case "TOP/BOTTOM": return SegmentType.SKIN;
                case "SUPPORT": case "PRIME-TOWER": return SegmentType.SUPPORT;
                case "SUPPORT-INTERFACE": return SegmentType.SUPPORT_INTERFACE;
                case "SKIRT": return SegmentType.SKIRT;
                case "RAFT": return SegmentType.RAFT;
                default: return SegmentType.UNKNOWN;
            }
        }

        public void AnalyzeLine(int lineNo, string raw)
        {
            string line = raw.Trim();
            int sc = line.IndexOf(';');
            if (sc >= 0)
            {
                string comment = line.Substring(sc + 1);
                // Only the text after the first ';' is checked for comments, and it is cut off
                // afterwards so that "G1 X10 ;TYPE:FILL" still moves.
                if (comment.StartsWith("LAYER:"))
                {
                    int n;
                    // each layer comment starts the next layer, a raft's too (numbered below 0, with gaps)
                    if (int.TryParse(comment.Substring(6), NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
                    {
                        // The first comment sets Layer to 0 whatever its number. Each later one
                        // adds 1, so ";LAYER:-2", ";LAYER:-1", ";LAYER:0" give layers 0, 1 and 2.
                        // The number only has to parse.
                        Layer = mLayerComments ? Layer + 1 : 0;
                        mLayerComments = true;
                    }
                }
                else if (comment.StartsWith("TYPE:"))
                    mType = TypeOf(comment.Substring(5));
                line = line.Substring(0, sc).Trim();
            }
            // Blank and comment-only lines are not added to GCodeCount.
            if (line.Length == 0)
                return;
            GCodeCount++;

            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            string code = words[0].ToUpperInvariant();
            float? x = null, y = null, z = null, e = null, f = null;
            for (int i = 1; i < words.Length; i++)
            {
                float v;
                // Words shorter than two characters or without a number are skipped. Letters other
                // than X, Y, Z, E and F are ignored, and a repeated letter keeps its last value.
                if (words[i].Length < 2 || !float.TryParse(words[i].Substring(1), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                    continue;
                switch (char.ToUpperInvariant(words[i][0]))
                {
                    case 'X': x = v; break;
                    case 'Y': y = v; break;
                    case 'Z': z = v; break;
                    case 'E': e = v; break;
                    case 'F': f = v; break;
                }
            }

            switch (code)
            {
                case "G0":
                case "G1":
                    DoMove(lineNo, code == "G0", x, y, z, e, f);
                    break;
                case "G28":
                    {
                        // homing: the named axes (all when none is named) go to 0
                        bool all = !x.HasValue && !y.HasValue && !z.HasValue;
                        // "G28 X" homes only X, while a plain "G28" homes all three axes.
                        Position = new RHVector3(all || x.HasValue ? 0 : Position.X, all || y.HasValue ? 0 : Position.Y, all || z.HasValue ? 0 : Position.Z);
                    }
                    break;
                case "G90": mRelative = false; mRelativeE = false; break;
                // G91 also makes E relative; a later M82 or M83 changes E alone.
                case "G91": mRelative = true; mRelativeE = true; break;
                case "M82": mRelativeE = false; break;
                case "M83": mRelativeE = true; break;
                case "G92":
                    // G92 only resets the counters. It raises no Move and leaves FilamentUsed
                    // unchanged.
                    if (e.HasValue) E = e.Value;
                    if (x.HasValue) Position.X = x.Value;
                    if (y.HasValue) Position.Y = y.Value;
                    if (z.HasValue) Position.Z = z.Value;
                    break;
                case "T0": mExtruder = ExtruderType.SINGLE; break;
                case "T1": mExtruder = ExtruderType.DUAL; break;
            }
        }

        private void DoMove(int lineNo, bool rapid, float? x, float? y, float? z, float? e, float? f)
        {
            // An F of 0 or below is ignored, and the feed carries over to later lines.
            if (f.HasValue && f.Value > 0)
                Feed = f.Value;
            RHVector3 from = new RHVector3(Position);
            RHVector3 to = new RHVector3(
                x.HasValue ? (mRelative ? from.X + x.Value : x.Value) : from.X,
                y.HasValue ? (mRelative ? from.Y + y.Value : y.Value) : from.Y,
                z.HasValue ? (mRelative ? from.Z + z.Value : z.Value) : from.Z);
            // With E at 5, relative "E2" gives newE 7 and dE 2, while absolute "E2" gives newE 2
            // and dE -3, which is a retraction.
            float newE = e.HasValue ? (mRelativeE ? E + e.Value : e.Value) : E;
            float dE = newE - E;

            SegmentType type;
            // A falling E is a retraction even on G0, and a G0 that extrudes still counts as
            // travel.
            if (dE < 0)
                type = SegmentType.RETRACTION;
            else if (dE == 0 || rapid)
                type = SegmentType.TRAVEL;
            else
                type = mType == SegmentType.UNKNOWN ? SegmentType.INFILL : mType;

            // a retraction takes its filament back, so the prime after it is not counted twice
            FilamentUsed += dE;
            if (type != SegmentType.TRAVEL && type != SegmentType.RETRACTION)
            {
                // Without layer comments, the first rise to Z 0.2 keeps Layer at 0, and the next
                // extruding move at Z 0.4 makes it 1.
                if (!mLayerComments && to.Z > mLastLayerZ + 0.0001f)
                {
                    if (mLastLayerZ > 0)
                        Layer++;
                    mLastLayerZ = to.Z;
                }
                // Extruding moves at Z 0.3 and then 0.5 give a first layer height of 0.3 and a
                // layer height of 0.2.
                if (FirstLayerHeight == 0 && to.Z > 0)
                    FirstLayerHeight = to.Z;
                else if (LayerHeight == 0 && to.Z > FirstLayerHeight + 0.0001f)
                    LayerHeight = to.Z - FirstLayerHeight;
                MaxZ = Math.Max(MaxZ, to.Z);
            }

            float dist = to.Sub(from).Length;
            // A 10 mm move at F1800 runs at 30 mm/s and takes about 0.33 s. A move that only
            // retracts is timed by |dE| instead of by distance.
            float speed = Feed / 60f;   // mm/s
            if (speed > 0)
                PrintTime += Math.Max(dist, Math.Abs(dE)) / speed;

            Position = to;
            E = newE;
            // A move that neither travels nor extrudes raises no event. MaxSpeed counts travel
            // moves too.
            if (dist > 0 || dE != 0)
            {
                MaxSpeed = Math.Max(MaxSpeed, speed);
                if (Move != null)
                    Move(lineNo, from, to, newE, Feed, type, mExtruder, Layer);
            }
        }
    }
}
