using System;
using System.Globalization;
using System.IO;

namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// A StreamWriter that writes numbers the English way (a point before the decimals) whatever
    /// the user's locale, as model files need.
    /// </summary>
    public class EnglishStreamWriter : StreamWriter
    {
        public EnglishStreamWriter(Stream stream)
            : base(stream)
        {
        }

        public override IFormatProvider FormatProvider
        {
            get { return CultureInfo.InvariantCulture; }
        }
    }
}
