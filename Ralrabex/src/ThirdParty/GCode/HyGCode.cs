/*
 * Holds one G-code line as a code enum plus a list of typed parameters, and turns it back into
 * text. Parsing runs from the string constructor or from SetGCode through ParseGCode. ParseGCode
 * marks ';' lines as comments, keeps the text of a few M-codes as one string parameter, and
 * otherwise turns each letter-prefixed token into a float or int parameter. ToString rebuilds the
 * line from the code name and the parameters in stored order, and GetParamValue reads int-valued
 * parameters back. Parse errors are logged through HyTrace and not rethrown, so a caller may get a
 * partly filled object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Ralrabex.ThirdParty.Util;
using Ralrabex.UICore;

namespace Ralrabex.ThirdParty.GCode
{
    /*
     * 
     *      HyGCode는 G-Code와 Parameter(모터 엑스턴드 스피드 등등)를 하나로 통합하여 표시해준다.
     *      
     *      응용 프로그램이나 장치에서 GCode를 관리할 때는 이 객체를 사용한다.
     * 
     */

    /// <summary>
    /// gcode를 확장하여 갖고 있다(매개변수 포함)
    /// </summary>
    public class HyGCode
    {
        /// <summary>
        /// 현재 gcode에 포함되어 있는 g-code
        /// </summary>
        private HyGCodeType m_GCode;

        /// <summary>
        /// gcode가 갖고 있는 매개변수를 관리하는 리스트
        /// </summary>
        private List<HyPair<HyGCodeParamType, object>> m_ArrParam;

        /// <summary>
        /// 코멘트가 있는지 판단
        /// </summary>
        public bool IsComment;

        /// <summary>
        /// Gcode에 포함된 parameter
        /// </summary>
        public List<HyPair<HyGCodeParamType, object>> ParamArray
        {
            get
            {
                // The live list is returned, so callers that add to or remove from it change what
                // ToString and GetParamValue see.
                return m_ArrParam;
            }
        }

        public HyGCode(string strGCode)
        {
            // The list is created before parsing so that AddParam calls made during ParseGCode
            // have somewhere to go.
            this.m_ArrParam = new List<HyPair<HyGCodeParamType, object>>();

            try
            {
                ParseGCode(strGCode);
            }
            catch (Exception exc)
            {
                // An exception thrown while parsing is logged and swallowed, and the object keeps
                // whatever parameters were added before the failure.
                HyTrace.WriteLineError(exc);
            }

        }

        public HyGCode(HyGCodeType gcode)
        {
            this.m_GCode = gcode;

            // A value cast from a number outside the enum is flagged as a comment, so ToString
            // leaves out the code name and prints only the parameters.
            if (!Enum.IsDefined(typeof(HyGCodeType), gcode))
            {
                IsComment = true;
            }

            this.m_ArrParam = new List<HyPair<HyGCodeParamType, object>>();
        }

        public void SetGCode(string strGCode)
        {
            // Clearing the parameters and IsComment lets one object be reused. GCode is
            // overwritten only if parsing reaches the enum step, so an empty string or a ';' line
            // keeps the previous code.
            this.m_ArrParam.Clear();
            this.IsComment = false;
            try
            {
                ParseGCode(strGCode);
            }
            catch (Exception exc)
            {
                HyTrace.WriteLineError(exc);
            }
        }

        /// <summary>
        /// gcode에 매개변수 추가
        /// </summary>
        public void AddParam(HyPair<HyGCodeParamType, object> param)
        {
            this.m_ArrParam.Add(param);
        }

        private bool ParseStringParam(HyGCodeType eType, string strValue)
        {
            // Start Initialize Value
            switch (eType)
            {
                // These M-codes take free text, so the whole remainder after the code, spaces
                // included, is stored as a single PARAM_STRING and is not split into letter
                // parameters.
                case HyGCodeType.M902:
                case HyGCodeType.M910:
                case HyGCodeType.M911:
                case HyGCodeType.M915:
                case HyGCodeType.M117:
                    AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_STRING, strValue));
                    return true;
            }

            // Returning false tells ParseGCode to go on and parse letter parameters.
            return false;
        }

        /// <summary>
        /// GCode를 파싱하여 세부 조절할 데이터를 만든다
        /// </summary>
        /// <param name="strGCode">G코드, 문자열</param>
        /// <returns>해석 결과</returns>
        private bool ParseGCode(string strGCode)
        {
            if (string.IsNullOrEmpty(strGCode))
                return false;

            // Trimming first lets an indented ';' line be caught as a comment and keeps the space
            // split from starting with an empty token.
            strGCode = strGCode.Trim();

            // if comment~~!
            if (strGCode.StartsWith(";", StringComparison.Ordinal))
            {
                // The whole trimmed line, ';' included, is stored, and ToString relies on this to
                // give the comment back.
                AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_COMMENT, strGCode));
                IsComment = true;
                return true;
            }

            string[] gcodes = strGCode.Split(' ');
            if (gcodes.Length < 1)
                return false;

            // GCode 가져오기
            Enum.TryParse(gcodes[0], out m_GCode);
            // Enum.TryParse also accepts numeric text such as "5" that names no member, and it
            // leaves the default value on failure. IsDefined rejects any result that is not a
            // declared member, and such a line then gets no parameters.
            if (!Enum.IsDefined(typeof(HyGCodeType), m_GCode))
            {
                return false;
            }

            // 스트링을 파라미터로 갖는 G코드를 먼저 체크한다
            string strValue = gcodes.Length > 1 ? strGCode.Remove(0, gcodes[0].Length + 1) : "";
            // strValue is everything after the code token and one space; for "M117 Hello world" it
            // is "Hello world", and for a line with only a code it is empty.
            if (ParseStringParam(m_GCode, strValue))
            {
                return true;
            }

            // 파라미터를 파싱하여 가져오기
            for (int i = 1; i < gcodes.Length; ++i)
            {
                string strParam = gcodes[i];
                // Two spaces in a row in the input give empty tokens, which are skipped.
                if (string.IsNullOrEmpty(strParam))
                    continue;

                switch (strParam[0])
                {
                    // G, H, U, V and W tokens are matched but add no parameter. Tokens starting
                    // with any other unlisted character, such as a trailing ';' comment, are
                    // dropped as well.
                    case 'G':
                        break;
                    case 'H':
                        break;
                    case 'U':
                        break;
                    case 'V':
                        break;
                    case 'W':
                        break;
                    // X, Y, Z, E, F and S all work the same way: the letter is stripped and the
                    // rest is parsed as a float in invariant culture.
                    case 'X': // X 축
                        {
                            float nXValue = 0;
                            // Exponents and thousands separators are accepted, so "X1,200.5" gives
                            // 1200.5. A failed parse still adds the parameter, with value 0.
                            float.TryParse(strParam.Substring(1), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out nXValue);
                            AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_X, nXValue));
                        }
                        break;
                    case 'Y': // Y 축
                        {
                            float fYValue = 0;
                            float.TryParse(strParam.Substring(1), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fYValue);
                            AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_Y, fYValue));
                        }
                        break;
                    case 'Z': // Z 축
                        {
                            float fZValue = 0;
                            float.TryParse(strParam.Substring(1), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fZValue);
                            AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_Z, fZValue));
                        }
                        break;
                    case 'E':// Extrude
                        {
                            float nValue = 0;
                            float.TryParse(strParam.Substring(1), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out nValue);
                            AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_E, nValue));
                        }
                        break;
                    case 'F':// Feed
                        {
                            float nValue = 0;
                            float.TryParse(strParam.Substring(1), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out nValue);
                            AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_F, nValue));
                        }
                        break;
                    case 'S':// Value or Exposure Time
                        {
                            float nValue = 0;
                            float.TryParse(strParam.Substring(1), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out nValue);
                            AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_S, nValue));
                        }
                        break;
                    case 'T': // Extruder Flag
                        {
                            int nValue = 0;
                            int.TryParse(strParam.Substring(1), out nValue);
                            AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_T, nValue));
                        }
                        break;
                    case 'I':
                        {
                            // Image Value
                            int nIntValue = 0;
                            int.TryParse(strParam.Substring(1), out nIntValue);
                            AddParam(new HyPair<HyGCodeParamType, object>(HyGCodeParamType.PARAM_I, nIntValue));
                        }
                        break;
                }
            }

            return true;
        }

        public HyGCodeType GCode
        {
            get
            {
                return m_GCode;
            }
        }

        /// <summary>
        /// The search is linear and stops at the first entry of the requested type. It returns
        /// false, with value 0, when there is none.
        /// </summary>
        public bool GetParamValue(HyGCodeParamType type, out int value)
        {
            value = 0;

            foreach (HyPair<HyGCodeParamType, object> x in ParamArray)
            {
                if (x.Key == type)
                {
                    // The value is unboxed as int, which matches only what the parser stores for T
                    // and I.
                    value = (int)x.Value;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gcode를 문자열로 반환한다.
        /// </summary>
        public override string ToString()
        {
            string strGcode = "";
            string strParamCode = "";

            // A comment line skips the code name because its stored comment parameter already
            // carries the full text.
            if (IsComment == false)
                strGcode = GCode.ToString();

            foreach (HyPair<HyGCodeParamType, object> val in ParamArray)
            {
                // Every parameter, the first one included, gets one space in front. A G1 with X10
                // and Y5 prints as "G1 X10 Y5", and a comment prints as " ;text" with a leading
                // space.
                strParamCode += " ";
                switch (val.Key)
                {
                    case HyGCodeParamType.PARAM_COMMENT:
                        // Each cast expects the boxed type the parser stores: string for comments
                        // and free text, float for X through S, and int for T and I.
                        strParamCode += (string)val.Value;
                        break;
                    case HyGCodeParamType.PARAM_STRING:
                        strParamCode += (string)val.Value;
                        break;
                    case HyGCodeParamType.PARAM_X:
                        // Invariant formatting keeps '.' as the decimal separator whatever the
                        // current culture, so 10.5 prints as "X10.5".
                        strParamCode += string.Format(CultureInfo.InvariantCulture, "X{0}", (float)val.Value);
                        break;
                    case HyGCodeParamType.PARAM_Y:
                        strParamCode += string.Format(CultureInfo.InvariantCulture, "Y{0}", (float)val.Value);
                        break;
                    case HyGCodeParamType.PARAM_Z:
                        strParamCode += string.Format(CultureInfo.InvariantCulture, "Z{0}", (float)val.Value);
                        break;
                    case HyGCodeParamType.PARAM_E:
                        strParamCode += string.Format(CultureInfo.InvariantCulture, "E{0}", (float)val.Value);
                        break;
                    case HyGCodeParamType.PARAM_F:
                        strParamCode += string.Format(CultureInfo.InvariantCulture, "F{0}", (float)val.Value);
                        break;
                    case HyGCodeParamType.PARAM_S:
                        strParamCode += string.Format(CultureInfo.InvariantCulture, "S{0}", (float)val.Value);
                        break;
                    case HyGCodeParamType.PARAM_T:
                        strParamCode += string.Format("T{0}", (int)val.Value);
                        break;
                    case HyGCodeParamType.PARAM_I:
                        strParamCode += string.Format("I{0}", (int)val.Value);
                        break;
                }
            }

            return string.Format("{0}{1}", strGcode, strParamCode);
        }
    }
}
