/*
 * Formats trace messages written with C-style specifications. sprintf replaces each regex match in
 * order, taking arguments through a counter shared by the replacement callback, so they are used
 * left to right. Each value is converted by its type letter with the invariant culture, then gets
 * an optional plus sign, then is padded to the width. A format with no specification goes to
 * string.Format instead, so callers may use either style.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Ralrabex.UICore
{
    partial class HyTrace
    {
        /// <summary>
        /// The trace messages are written with C-style format strings ("%s", "%d", "%5.2f", "%X").
        /// </summary>
        public static class Tools
        {
            /// <summary>
            /// Groups: 1 flags, 2 width, 3 precision after a dot, 4 type letter. Length modifiers
            /// such as "l" are not in the pattern, so "%ld" does not match and stays as written.
            /// </summary>
            private static readonly Regex m_Spec = new Regex(@"%([-+ 0#]*)(\d+)?(?:\.(\d+))?([sdiufFeExXc%])");

            /// <summary>
            /// Fills each % specification with the next argument. A format without any takes .NET
            /// "{0}" placeholders instead.
            /// </summary>
            public static string sprintf(string format, params object[] args)
            {
                if (format == null)
                    return string.Empty;
                // Without arguments the format comes back unchanged, so "%%" also stays doubled.
                if (args == null || args.Length == 0)
                    return format;
                // A bad .NET format raises FormatException here, which HyTraceForEnUS.Write
                // catches.
                if (!m_Spec.IsMatch(format))
                    return string.Format(format, args);

                int nArg = 0;
                return m_Spec.Replace(format, m =>
                {
                    char cType = m.Groups[4].Value[0];
                    // "%%" consumes no argument.
                    if (cType == '%')
                        return "%";
                    // When there are more specifications than arguments, the extra specifications
                    // are left as written.
                    if (nArg >= args.Length)
                        return m.Value;

                    object oArg = args[nArg++];
                    string strFlags = m.Groups[1].Value;
                    int nPrecision = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : -1;
                    string strText;
                    switch (cType)
                    {
                        case 'd':
                        case 'i':
                        case 'u':
                            strText = Convert.ToInt64(oArg, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                            break;
                        case 'f':
                        case 'F':
                            // Precision defaults to 6, as in C; "%.1f" with 3.14159 gives "3.1".
                            strText = Convert.ToDouble(oArg, CultureInfo.InvariantCulture).ToString("F" + (nPrecision < 0 ? 6 : nPrecision), CultureInfo.InvariantCulture);
                            break;
                        case 'e':
                        case 'E':
                            // The case of the type letter sets the case of the exponent marker.
                            strText = Convert.ToDouble(oArg, CultureInfo.InvariantCulture).ToString((cType == 'e' ? "e" : "E") + (nPrecision < 0 ? 6 : nPrecision), CultureInfo.InvariantCulture);
                            break;
                        case 'x':
                        case 'X':
                            strText = Convert.ToInt64(oArg, CultureInfo.InvariantCulture).ToString(cType == 'x' ? "x" : "X", CultureInfo.InvariantCulture);
                            break;
                        case 'c':
                            strText = Convert.ToChar(oArg).ToString();
                            break;
                        default:
                            // A null argument becomes an empty string. Precision cuts strings
                            // short, so "%.2s" with "hello" gives "he".
                            strText = Convert.ToString(oArg, CultureInfo.InvariantCulture);
                            if (nPrecision >= 0 && strText.Length > nPrecision)
                                strText = strText.Substring(0, nPrecision);
                            break;
                    }

                    // The plus flag applies only to numeric output that is not already negative,
                    // so "%+d" with 7 gives "+7".
                    if (strFlags.Contains("+") && cType != 's' && cType != 'c' && !strText.StartsWith("-"))
                        strText = "+" + strText;

                    int nWidth = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0;
                    if (strText.Length < nWidth)
                    {
                        // Left-justify wins over zero fill. Zero fill keeps the sign in front, so
                        // "%05d" with -42 gives "-0042". Strings and characters are padded with
                        // spaces.
                        if (strFlags.Contains("-"))
                            strText = strText.PadRight(nWidth);
                        else if (strFlags.Contains("0") && cType != 's' && cType != 'c')
                            strText = strText.StartsWith("-") || strText.StartsWith("+") ? strText[0] + strText.Substring(1).PadLeft(nWidth - 1, '0') : strText.PadLeft(nWidth, '0');
                        else
                            strText = strText.PadLeft(nWidth);
                    }
                    return strText;
                });
            }
        }
    }
}
