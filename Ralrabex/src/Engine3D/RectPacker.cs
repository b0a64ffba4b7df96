using System.Collections.Generic;

namespace Ralrabex.Engine3D
{
    /// <summary>A rectangle to pack, with the object it stands for; x and y are set when it is placed.</summary>
    public class PackerRect
    {
        public int x, y, w, h;
        public object obj;

        public PackerRect(int x, int y, int w, int h, object obj)
        {
            this.x = x;
            this.y = y;
            this.w = w;
            this.h = h;
            this.obj = obj;
        }

        public bool Overlaps(PackerRect o)
        {
            return x < o.x + o.w && o.x < x + w && y < o.y + o.h && o.y < y + h;
        }
    }

    /// <summary>
    /// Packs rectangles into an area that starts at w x h and grows as they are added, never
    /// beyond the given maximum. Each rectangle goes to the free corner (right of or above one
    /// already placed, or the origin) that keeps the packed area smallest.
    /// </summary>
    public class RectPacker
    {
        public int w, h;
        public List<PackerRect> vRects = new List<PackerRect>();

        public RectPacker(int w, int h)
        {
            this.w = w;
            this.h = h;
        }

        /// <summary>Places rect; false (and nothing placed) when it cannot fit within maxWidth x maxHeight.</summary>
        public bool addAtEmptySpotAutoGrow(PackerRect rect, int maxWidth, int maxHeight)
        {
            List<int[]> spots = new List<int[]> { new[] { 0, 0 } };
            foreach (PackerRect r in vRects)
            {
                spots.Add(new[] { r.x + r.w, r.y });
                spots.Add(new[] { r.x, r.y + r.h });
            }

            long bestArea = long.MaxValue;
            int[] best = null;
            foreach (int[] s in spots)
            {
                if (s[0] + rect.w > maxWidth || s[1] + rect.h > maxHeight)
                    continue;
                PackerRect trial = new PackerRect(s[0], s[1], rect.w, rect.h, null);
                bool free = true;
                foreach (PackerRect r in vRects)
                    if (trial.Overlaps(r)) { free = false; break; }
                if (!free)
                    continue;
                long area = (long)System.Math.Max(w, s[0] + rect.w) * System.Math.Max(h, s[1] + rect.h);
                if (area < bestArea || (area == bestArea && (s[1] < best[1] || (s[1] == best[1] && s[0] < best[0]))))
                {
                    bestArea = area;
                    best = s;
                }
            }
            if (best == null)
                return false;

            rect.x = best[0];
            rect.y = best[1];
            vRects.Add(rect);
            w = System.Math.Max(w, rect.x + rect.w);
            h = System.Math.Max(h, rect.y + rect.h);
            return true;
        }
    }
}
