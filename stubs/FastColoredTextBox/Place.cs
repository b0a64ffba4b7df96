// Stand-in for the FastColoredTextBox control: a position in its text, as a character of a line.
using System;

namespace FastColoredTextBoxNS
{
    /// <summary>A character position: iChar in line iLine, both from 0. Places compare by line, then by character.</summary>
    public struct Place : IEquatable<Place>
    {
        public int iChar;
        public int iLine;

        public Place(int iChar, int iLine)
        {
            this.iChar = iChar;
            this.iLine = iLine;
        }

        public bool Equals(Place other)
        {
            return iChar == other.iChar && iLine == other.iLine;
        }

        public override bool Equals(object obj)
        {
            return obj is Place && Equals((Place)obj);
        }

        public override int GetHashCode()
        {
            return iLine * 31 + iChar;
        }

        public static bool operator ==(Place p1, Place p2) { return p1.Equals(p2); }
        public static bool operator !=(Place p1, Place p2) { return !p1.Equals(p2); }

        public static bool operator <(Place p1, Place p2)
        {
            return p1.iLine < p2.iLine || (p1.iLine == p2.iLine && p1.iChar < p2.iChar);
        }

        public static bool operator >(Place p1, Place p2) { return p2 < p1; }
        public static bool operator <=(Place p1, Place p2) { return !(p2 < p1); }
        public static bool operator >=(Place p1, Place p2) { return !(p1 < p2); }

        public override string ToString()
        {
            return "(" + iChar + "," + iLine + ")";
        }
    }
}
