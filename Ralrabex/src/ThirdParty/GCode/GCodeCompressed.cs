using System;
using System.Text;

namespace Ralrabex.ThirdParty.GCode
{
    /// <summary>
    /// gcode를 압축한다
    /// </summary>
    public class GCodeCompressed
    {
        /// <summary>
        /// 압축할 gcode
        /// </summary>
        private byte[] data;

        public static UTF8Encoding enc = new UTF8Encoding();

        /// <summary>
        /// 생성자
        /// 주어진 코드로 새로운 압축을 만든다.
        /// 주석은 제거한다.
        /// </summary>
        public GCodeCompressed(GCode c)
        {
            int idx = c.orig.IndexOf(';');
            string s = (idx >= 0 ? c.orig.Substring(0, idx) : c.orig).Trim();
            // A comment-only line stores zero bytes.
            this.data = enc.GetBytes(s);
        }

        /// <summary>
        /// 생성자
        /// 데이터를 압축한다.
        /// </summary>
        public GCodeCompressed(string c)
        {
            int idx = c.IndexOf(';');
            // Without a ';' the line is kept untouched. With one, only the spaces before the
            // comment are trimmed, unlike the GCode constructor, which trims both ends.
            string gcode = idx >= 0 ? c.Substring(0, idx).TrimEnd() : c;
            this.data = enc.GetBytes(gcode);
        }

        /// <summary>
        /// gcode로 만들어서 반환
        /// </summary>
        public GCode getCode()
        {
            return new GCode(enc.GetString(this.data));
        }

        /// <summary>
        /// gcode 명령을 반환
        /// </summary>
        public string getCommand()
        {
            return enc.GetString(this.data);
        }
    }
}
