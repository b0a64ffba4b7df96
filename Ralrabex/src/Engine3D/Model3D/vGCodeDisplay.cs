/*
 * Parses G-code text into per-layer lists of extrusion points for display. GCodeDisplay reads the
 * file line by line, opens a GCodeLayer at each layer marker and tracks the current feature type
 * from ";TYPE:" comments; each G0 or G1 line then goes to that layer's AddAndAnalyzeCode, which
 * parses X, Y, Z and E and appends a GCodeLine. A layer's Z carries over from its earlier lines,
 * and a missing X or Y comes from the layer's previous stored point.
 */
using System;
using OpenTK;
using OpenTK.Graphics;

using System.IO;
using System.Globalization;
using OpenTK.Graphics.OpenGL;
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.Engine3D.Model3D
{
    public class GCodeLine
    {
        public float X = 0;
        public float Y = 0;
        public float E = 0;
        public float Z = 0;
        GCodeType Type = GCodeType.DEFAULT;

        public GCodeLine (GCodeType _type, float _x, float _y, float _e, float _z)
        {
            Type = _type;
            X = _x;
            Y = _y;
            E = _e;
            Z = _z;
        }
    }

    public class GCodeLayer
    {
        public float Z = 0;

        public System.Collections.Generic.List<GCodeLine> GCodeLines
            = new System.Collections.Generic.List<GCodeLine>();
        public System.Collections.Generic.List<GCodeLine> TravelLines
            = new System.Collections.Generic.List<GCodeLine>();

        public void AddAndAnalyzeCode(string _code, GCodeType _type)
        {
            // Text after ';' is cut off; lines without a comment are not trimmed, and the empty
            // tokens left by extra spaces are skipped below.
            int _index_comment = _code.IndexOf(';');
            if (_index_comment >= 0)
                _code = _code.Substring(0,_index_comment).Trim();
            string[] _commands = _code.Split(' ');

            float _x = 0;
            float _y = 0;
            float _z = 0;
            float _e = 0;
            bool _has_x = false, _has_y = false;

            // Index 0 holds the command word such as G1, so parsing starts at 1. Only uppercase
            // axis letters are recognized, and a failed parse leaves that value 0; "G1 X10.5 Y20
            // E1.2" yields X 10.5, Y 20 and E 1.2.
            for (int _command_index = 1; _command_index <= _commands.Length - 1; _command_index++)
            {
                if (_commands[_command_index].Length == 0)
                    continue;
                if (_commands[_command_index].Substring(0, 1) == "X")
                    _has_x = float.TryParse(_commands[_command_index].Substring(1), NumberStyles.Float, CultureInfo.InvariantCulture, out _x);
                if (_commands[_command_index].Substring(0, 1) == "Y")
                    _has_y = float.TryParse(_commands[_command_index].Substring(1), NumberStyles.Float, CultureInfo.InvariantCulture, out _y);
                if (_commands[_command_index].Substring(0, 1) == "Z")
                    float.TryParse(_commands[_command_index].Substring(1), NumberStyles.Float, CultureInfo.InvariantCulture, out _z);
                if (_commands[_command_index].Substring(0, 1) == "E")
                    float.TryParse(_commands[_command_index].Substring(1), NumberStyles.Float, CultureInfo.InvariantCulture, out _e);
            }

            // Z applies to this move and the layer's later ones only when positive; E is stored as
            // given on each line and never carried over.
            if (_z > 0)
                this.Z = _z;

            // A move is stored only when X, Y or E is positive; a move to X0 Y0 with no extrusion,
            // or a Z-only move, is dropped. Axes missing from the line take the previous position
            // stored on this layer, or 0 when there is none.
            if (_x > 0 || _y > 0 || _e > 0)
            {
                if (GCodeLines.Count > 0)
                {
                    // Example: after a stored point at X 10, "G1 Y30 E2" is stored as X 10, Y 30,
                    // E 2.
                    if (!_has_x) _x = GCodeLines[GCodeLines.Count - 1].X;
                    if (!_has_y) _y = GCodeLines[GCodeLines.Count - 1].Y;
                }
                var _gcode = new GCodeLine(_type, _x, _y, _e, this.Z);
                GCodeLines.Add(_gcode);
            }
        }
    }

    public class GCodeDisplay
    {
        /// <summary>
        /// Not reset between calls, so parsing a second file continues after the first file's
        /// layers.
        /// </summary>
        int Index_CurLayer = -1;
        GCodeLayer[] Layers = null;

        public float[] positions;
        public float[] normals;
        public float[] colors;
        public int[] elements;

        /// <summary>
        /// Layers is sized once from the ";Layer count: " header, and every ";LAYER:" line after it
        /// opens the next slot. A file with no header leaves Layers null; more layer markers than
        /// slots grow the array.
        /// </summary>
        public void OpenAndParseFromFile(string _file)
        {
            var _lines = File.ReadAllLines(_file);

            int _layer_count = 0;
            GCodeType _curType = GCodeType.DEFAULT;

            for (int index = 0; index <= _lines.Length - 1; index++)
            {
                if (_lines[index].Trim() == "")
                continue;

                // The header's number sets the slot count, and index++ makes the rest of this pass
                // inspect the line after the header.
                if (_lines[index].IndexOf(";Layer count: ") != -1)
                {
                    int.TryParse(_lines[index].Replace(";Layer count: ", ""), out _layer_count);
                    index++;
                }

                // The 4 extra slots change the allocation only when ";LAYER:-5" is the line right
                // after the header, because Layers is created in that same pass; later markers
                // rely on the resize below.
                if (_layer_count > 0 && _lines[index].IndexOf(";LAYER:-5") != -1)
                _layer_count += 4;
                if (_layer_count > 0 && Layers == null)
                Layers = new GCodeLayer[_layer_count];

                if (_layer_count > 0 && _lines[index].IndexOf(";LAYER:") != -1)
                {
                    // Each marker starts a fresh layer, and once the header count is used up the
                    // array grows one slot per marker.
                    Index_CurLayer++;
                    if (Index_CurLayer >= Layers.Length)
                        Array.Resize(ref Layers, Index_CurLayer + 1);
                    Layers[Index_CurLayer] = new GCodeLayer();
                }

                // The type stays in effect across layers until another ";TYPE:" comment changes
                // it; other type names leave it unchanged.
                if (_lines[index].IndexOf(";TYPE:SKIRT") != -1)
                _curType = GCodeType.SKIRT;
                if (_lines[index].IndexOf(";TYPE:RAFT") != -1)
                _curType = GCodeType.RAFT;
                if (_lines[index].IndexOf(";TYPE:WALL-INNER") != -1)
                _curType = GCodeType.WALL_INNER;
                if (_lines[index].IndexOf(";TYPE:WALL-OUTER") != -1)
                _curType = GCodeType.WALL_OUTER;
                if (_lines[index].IndexOf(";TYPE:SKIN") != -1)
                _curType = GCodeType.SKIN;
                if (_lines[index].IndexOf(";TYPE:FILL") != -1)
                _curType = GCodeType.INFILL;
                if (_lines[index].IndexOf(";TYPE:SUPPORT") != -1)
                _curType = GCodeType.SUPPORT;
                if (_lines[index].IndexOf(";TYPE:INTERFACE") != -1)
                _curType = GCodeType.SUPPORT_INTERFACE;

                        
                // Moves before the first layer marker are ignored. A one-character line that
                // survives the blank-line check is not a move.
                if (Index_CurLayer > -1
                    && (_lines[index].StartsWith("G0", StringComparison.Ordinal)
                     || _lines[index].StartsWith("G1", StringComparison.Ordinal)))
                {
                    // The untrimmed line is passed on, and only the most recent layer receives
                    // moves.
                    Layers[Index_CurLayer].AddAndAnalyzeCode(_lines[index], _curType);
                }
            }
        }
    }
}
