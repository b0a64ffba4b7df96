/*
 * Estimates print time by reading a G-code file line by line and logging the total. HyParsedGcode
 * turns one tokenized line into X, Y, Z, E and F values, using NaN for an axis that is absent.
 * AnalyzerGCode keeps the previous parsed line and the last feedrate, adds XY distance over speed
 * for each G0/G1 move, or extrusion distance for E-only moves, and handles G92 by resetting the E
 * position.
 */
using System;
using System.Globalization;
using System.IO;
using Ralrabex.UICore;

namespace Ralrabex.ThirdParty.GCode
{
    class HyParsedGcode
    {
        /// <summary>
        /// A line without F keeps this value, and AnalyzerGCode uses it as the marker for "no new
        /// speed".
        /// </summary>
        public static float DEFAULT_FEEDRATE = 1000.0f; // mm/minutes
        /// <summary>
        /// NaN marks an axis the line did not give. Comparisons with NaN are false, and arithmetic
        /// on NaN gives NaN.
        /// </summary>
        public static float UNDEF = float.NaN;

        public HyGCodeType GCode = 0;
        public float X = 0;
        public float Y = 0;
        public float Z = 0;
        public float E = 0;
        public float F = 0;


        public HyParsedGcode(string[] arrArgument)
        {
            X = UNDEF;
            Y = UNDEF;
            Z = UNDEF;
            E = UNDEF;
            F = DEFAULT_FEEDRATE;

            // A null token array yields an all-undefined line, which the analyzer uses as its
            // starting previous position.
            if (arrArgument == null)
            {
                return;
            }
            foreach (string arg in arrArgument)
            {
                // The code token is skipped because 'G' is not handled. Empty tokens from
                // doubled spaces are skipped. A malformed number throws here, and AnalyzerGCode
                // does not catch it.
                if (arg.Length == 0)
                    continue;
                switch (arg[0])
                {
                    case 'X': X = Single.Parse(arg.Substring(1), CultureInfo.InvariantCulture); break;
                    case 'Y': Y = Single.Parse(arg.Substring(1), CultureInfo.InvariantCulture); break;
                    case 'E': E = Single.Parse(arg.Substring(1), CultureInfo.InvariantCulture); break;
                    case 'Z': Z = Single.Parse(arg.Substring(1), CultureInfo.InvariantCulture); break;
                    case 'F': F = Single.Parse(arg.Substring(1), CultureInfo.InvariantCulture); break;
                }
            }
        }
    }


    public class HyTimeEstimate
    {
        public void AnalyzerGCode(string strPath)
        {
            if (!File.Exists(strPath))
                return;

            string[] strLines = File.ReadAllLines(strPath);
            HyParsedGcode prev = new HyParsedGcode(null);

            float lastSpeed = HyParsedGcode.DEFAULT_FEEDRATE; // per minutes

            float fePostion = 0.0f;
            double totalTime = 0;

            // Feedrates are in mm per minute. Dividing by 60 gives mm per second, so segment times
            // come out in seconds.
            float factor = 60.0f;

            foreach (string item in strLines)
            {
                if (item.StartsWith("G92", StringComparison.Ordinal))
                {
                    HyParsedGcode reset = new HyParsedGcode(item.Split(' '));
                    // Only E is taken from G92. Both the extrusion baseline and prev.E move to the
                    // new value, so the next E is measured from it.
                    if (!float.IsNaN(reset.E))
                        fePostion = prev.E = reset.E;
                    continue;
                }

                string[] strGcodeParams = ParseLine(item);

                if (strGcodeParams == null)
                    continue;

                // The first token, such as "G1", is parsed into the code enum by name.
                HyGCodeType gCode = (HyGCodeType)Enum.Parse(typeof(HyGCodeType), strGcodeParams[0]);
                HyParsedGcode parsedGcode = new HyParsedGcode(strGcodeParams);
                parsedGcode.GCode = gCode;

                double segmentTime = 0.0;

                // Only an F that differs from 1000 updates lastSpeed, and the speed then carries
                // over to later lines that have no F.
                if (parsedGcode.F != HyParsedGcode.DEFAULT_FEEDRATE)
                    lastSpeed = parsedGcode.F;

                float fDistanceX = Math.Abs(parsedGcode.X - prev.X);
                float fDistanceY = Math.Abs(parsedGcode.Y - prev.Y);
                // If either E is NaN the difference is NaN and the comparison is false, so a line
                // without E, or one that follows a line without E, never counts as extruding.
                bool isExtrude = Math.Abs(parsedGcode.E - prev.E) > 0;


                bool isXExist = false;
                bool isYExist = false;
                // prev carries the last known X and Y. Travel time counts when the line carries
                // X or Y and a previous position is known for that axis.
                if (!float.IsNaN(parsedGcode.X) && !float.IsNaN(prev.X))
                {
                    isXExist = true;
                }
                if (!float.IsNaN(parsedGcode.Y) && !float.IsNaN(prev.Y))
                {
                    isYExist = true;
                }

                if (isXExist | isYExist)
                {
                    // Moving from (0,0) to (30,40) at F1200 covers 50 mm at 20 mm/s, which is 2.5
                    // s.
                    segmentTime = Math.Sqrt((isXExist ? fDistanceX * fDistanceX : 0) + (isYExist ? fDistanceY * fDistanceY : 0)) / (lastSpeed / factor);
                }
                else if (isExtrude)
                {
                    // An E-only move is timed by its filament length; a 5 mm retract at F1800
                    // takes 5 / 30, about 0.17 s.
                    segmentTime = (double)Math.Abs(parsedGcode.E - fePostion) / (lastSpeed / factor);
                }

                if (isExtrude)
                    fePostion = parsedGcode.E;

                if (segmentTime > 0)
                    totalTime += segmentTime;

                // X and Y are carried forward so the next line is measured against the last known
                // position. E, Z and F are not carried.
                if (float.IsNaN(parsedGcode.X))
                    parsedGcode.X = prev.X;
                if (float.IsNaN(parsedGcode.Y))
                    parsedGcode.Y = prev.Y;
                prev = parsedGcode;
            }

            int hour, min, sec;
            double fTime = totalTime;
            // The seconds are split into whole hours, minutes and seconds; 3725 s gives 1, 2 and
            // 5.
            hour = (int)(fTime / 60 / 60);
            min = (int)((fTime / 60) % 60);
            sec = (int)(fTime % 60);

            HyTrace.WriteLineInfo("<*** %s ***>", Path.GetFileNameWithoutExtension(strPath));

            HyTrace.WriteLineInfo("TotalTime = %f", totalTime);
            HyTrace.WriteLineInfo("%d::%d::%d", hour, min, sec);
        }

        /// <summary>
        /// With constant acceleration a from start speed v over distance d, the end speed is
        /// sqrt(v² + 2ad) and the time is the speed gain over a. For v=10, a=2 and d=24 this gives
        /// (14 - 10) / 2 = 2. With a=0 the result is 0/0, which is NaN.
        /// </summary>
        private double CalcTimeWithAccel(double accele, double speed, double distance)
        {
            double final_speed = Math.Sqrt((speed * speed) + (2 * accele * distance));
            return (final_speed - speed) / accele;
        }

        string[] ParseLine(String strCmd)
        {
            // This is a prefix match, so any line starting with "G0" or "G1" is tokenized on
            // single spaces. Every other line returns null and is skipped.
            if (strCmd.StartsWith(HyGCodeType.G0.ToString(), StringComparison.Ordinal) || strCmd.StartsWith(HyGCodeType.G1.ToString(), StringComparison.Ordinal))
            {
                return strCmd.Split(' ');
            }
            return null;
        }
    }

}
