namespace Ralrabex.ThirdParty.GCode
{
    /// <summary>
    /// The G-code commands the program writes and reads. HyGCode and HyTimeEstimate parse a
    /// line's first token by name (Enum.TryParse / Enum.Parse), so each member is named exactly as
    /// the command is written ("G1", "M104"); a token that is not a member is not a known code. No
    /// member is 0, so the value that a failed parse leaves is not a known code either.
    /// </summary>
    public enum HyGCodeType
    {
        G0 = 100,
        G1 = 101,
        G2 = 102,
        G3 = 103,
        G4 = 104,
        G20 = 120,
        G21 = 121,
        G28 = 128,
        G90 = 190,
        G91 = 191,
        G92 = 192,
        M0 = 1000,
        M1 = 1001,
        M18 = 1018,
        M20 = 1020,
        M24 = 1024,
        M25 = 1025,
        M82 = 1082,
        M83 = 1083,
        M84 = 1084,
        M104 = 1104,
        M105 = 1105,
        M106 = 1106,
        M107 = 1107,
        M109 = 1109,
        M114 = 1114,
        M115 = 1115,
        M117 = 1117,
        M140 = 1140,
        M141 = 1141,
        M190 = 1190,
        M204 = 1204,
        M205 = 1205,
        M900 = 1900,
        M902 = 1902,
        M905 = 1905,
        M910 = 1910,
        M911 = 1911,
        M912 = 1912,
        M913 = 1913,
        M914 = 1914,
        M915 = 1915,
    }

    /// <summary>
    /// The nozzle a G-code segment is printed with. SINGLE is the first extruder and DUAL the
    /// second; the layer keys them as "0" and "1" and casts those numbers back, so the values 0 and
    /// 1 are fixed. NORMAL_NOZZLE is the first (left) nozzle under the name the segments use.
    /// NONE asks about no particular extruder.
    /// </summary>
    public enum ExtruderType
    {
        NONE = -1,
        SINGLE = 0,
        NORMAL_NOZZLE = SINGLE,
        DUAL = 1,
    }

    /// <summary>
    /// One G-code line as read, for the analyzers' position events and for GCodeCompressed.
    /// </summary>
    public class GCode
    {
        /// <summary>
        /// The line as it was given, comment included.
        /// </summary>
        public string orig;

        public GCode(string line)
        {
            orig = line ?? "";
        }

        public override string ToString()
        {
            return orig;
        }
    }

    /// <summary>
    /// A G-code line kept as its text, as a host print sends it.
    /// </summary>
    public class GCodeShort
    {
        public string text;

        public GCodeShort(string line)
        {
            text = line;
        }
    }
}
